/*
 * Setup dialog that shows a caller-supplied model. It merges a shared global resource dictionary
 * and the language dictionary, makes the model the layout's data context, and binds the MainWnd
 * element's width to it. Each of the twenty-four setting buttons forwards its click to
 * SetBtnArrayHandler subscribers with a fixed index, so the owner decides what each one does. The
 * OK handler sets DialogResult to true and closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using XControls;
using XLanguage;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// setupwndevrizo_single.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SetupWndEVRIZO_Single : Window
    {
        /// <summary>
        /// Static, so it is built on the first construction and the same instance is merged into
        /// every later window of this type.
        /// </summary>
        private static ResourceDictionary resource = null;

        public SetupWndEVRIZO_Single(BaseNotifyPropertyChanged model)
        {
            InitializeComponent();
            if (resource == null)
            {
                resource = new ResourceDictionary();
                // Setting Source loads the XAML from the XControls assembly through a pack URI; if
                // that resource cannot be found, it throws inside this constructor.
                resource.Source = new Uri("pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml", UriKind.RelativeOrAbsolute);
            }
            this.Resources.MergedDictionaries.Add(resource);
            // Merged after the global dictionary, so for a key defined in both, the language entry
            // wins, because later merged dictionaries take precedence.
            SetLanguage();

            LayoutRoot.DataContext = model;
            // No Path is set, so the bound value is the model object itself, not one of its
            // properties.
            Binding bind = new Binding();
            bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            bind.Source = model;
            BindingOperations.SetBinding(MainWnd, FrameworkElement.WidthProperty, bind);


        }
        public void SetLanguage()
        {
            this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
        }
        void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Trims the key first, so " Title " and "Title" find the same entry.
        /// </summary>
        public string Res2Str(string key)
        {
            return XLang.Instance.Res2Str(key.Trim());
        }

        /// <summary>
        /// The int identifies which button was pressed, using the ranges the click handlers below
        /// pass.
        /// </summary>
        public delegate void SetBtnClickArrayDelegate(object sender, int arrayindex);

        /// <summary>
        /// Custom accessors keep subscribers in the private swt field, which the click handlers
        /// invoke directly.
        /// </summary>
        public event SetBtnClickArrayDelegate SetBtnArrayHandler
        {
            add { swt += value; }
            remove { swt -= value; }
        }
        #region Button Event - SetTime

        /// <summary>
        /// Indices 1 to 6 go to the used buttons. With no subscriber, a click does nothing.
        /// </summary>
        private void btnSetUsed1_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 1); }
        private void btnSetUsed2_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 2); }
        private void btnSetUsed3_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 3); }
        private void btnSetUsed4_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 4); }
        private void btnSetUsed5_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 5); }
        private void btnSetUsed6_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 6); }

        /// <summary>
        /// Temperature buttons continue from 7, so button n passes n + 6; for example, btnSetTemp3
        /// passes 9.
        /// </summary>
        private void btnSetTemp1_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 7); }
        private void btnSetTemp2_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 8); }
        private void btnSetTemp3_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 9); }
        private void btnSetTemp4_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 10); }
        private void btnSetTemp5_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 11); }
        private void btnSetTemp6_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 12); }

        /// <summary>
        /// Start times take 13 to 18 (n + 12) and end times take 19 to 24 (n + 18); for example,
        /// btnSetEndTime2 passes 20.
        /// </summary>
        private void btnSetStrtTime1_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 13); }
        private void btnSetStrtTime2_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 14); }
        private void btnSetStrtTime3_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 15); }
        private void btnSetStrtTime4_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 16); }
        private void btnSetStrtTime5_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 17); }
        private void btnSetStrtTime6_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 18); }
        private void btnSetEndTime1_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 19); }
        private void btnSetEndTime2_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 20); }
        private void btnSetEndTime3_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 21); }
        private void btnSetEndTime4_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 22); }
        private void btnSetEndTime5_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 23); }
        private void btnSetEndTime6_Click(object sender, RoutedEventArgs e) { if (swt != null) swt(sender, 24); }

        #endregion

        /// <summary>
        /// Null until the first subscription, and null again once the last one is removed, which is
        /// why every handler checks it before calling.
        /// </summary>
        private SetBtnClickArrayDelegate swt = null;
    }
}
