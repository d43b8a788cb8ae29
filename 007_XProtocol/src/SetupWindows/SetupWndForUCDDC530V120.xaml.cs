/*
 * A WPF dialog that shows a settings model bound to its layout root and turns each setup button
 * click into an event. Single buttons report only a button kind, and per-row buttons also report a
 * row number from 1 to 10. The window edits nothing itself: subscribers to SetBtnHandler and
 * SetBtnArrayHandler decide what each click does. The constructor loads a shared global resource
 * dictionary once per process, merges it and the current language dictionary into the window's
 * resources, then binds the window width to the model's ShowHumi value.
 */
using System.Windows;
using XLanguage;
using XControls;
using XProtocol.SetupWindows;


namespace XProtocol.SetupWindows
{
    /// <summary>
    /// SetupWndForUCDDC530V120.xaml 的交互逻辑
    /// </summary>
    public partial class SetupWndForUCDDC530V120 : Window
    {
        /// <summary>
        /// Button kinds sent to subscribers: Use, Step and Finish go through SetBtnHandler, while
        /// Temp, Humi and Time go through SetBtnArrayHandler together with a row index.
        /// </summary>
        public enum eBtnType : int
        {
            /// <summary>
            /// Explicit values keep each member's integer fixed, so casting a kind to int gives the
            /// same number even if members are reordered.
            /// </summary>
            Use = 0,Step = 1,Finish = 2,Temp = 3,Humi = 4,Time = 5
        }
        /// <summary>
        /// Signature for single-button clicks; sender is the control that raised the routed click.
        /// </summary>
        public delegate void SetBtnClickDelegate(object sender, eBtnType type);
        /// <summary>
        /// With no subscriber attached, every click handler below checks for null and does nothing.
        /// </summary>
        public event SetBtnClickDelegate SetBtnHandler;

        /// <summary>
        /// arrayindex is 1-based and runs from 1 to 10, equal to the two-digit suffix of the click
        /// handler that raises it.
        /// </summary>
        public delegate void SetBtnClickArrayDelegate(object sender, eBtnType type, int arrayindex);
        public event SetBtnClickArrayDelegate SetBtnArrayHandler;

        /// <summary>
        /// The model serves both as the layout root's data context and as the width binding's
        /// source, so it must expose ShowHumi for the width to follow it.
        /// </summary>
        public SetupWndForUCDDC530V120(BaseNotifyPropertyChanged model)
        {
            InitializeComponent();
            // The dictionary is static, so only the first window built loads it, and later windows
            // merge that same instance.
            if (resource == null)
            {
                resource = new ResourceDictionary();
                // Pack URI for GlobalResourceDictionary.xaml inside the XControls assembly.
                resource.Source = new System.Uri("pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml", System.UriKind.RelativeOrAbsolute);
            }
            // The global dictionary is merged before the language dictionary; WPF searches later
            // merged dictionaries first, so language entries win for any key defined in both.
            this.Resources.MergedDictionaries.Add(resource);
            SetLanguage();
            // Set after the resources are merged, so bindings under LayoutRoot resolve resource
            // keys and model properties together.
            LayoutRoot.DataContext = model;

            System.Windows.Data.Binding objBinding = new System.Windows.Data.Binding();
            objBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            // The converter receives ShowHumi and is configured with 650 and 500 as its on and off
            // values; its result becomes the Width of MainWnd.
            objBinding = new System.Windows.Data.Binding("ShowHumi") { Converter = new BoolToDoubleConverterESSV100() { OnValue2 = 650, OffValue2 = 500 } };
            // The source is set explicitly, so this binding does not depend on MainWnd's own
            // DataContext; only LayoutRoot gets the model.
            objBinding.Source = model;
            System.Windows.Data.BindingOperations.SetBinding(MainWnd, System.Windows.FrameworkElement.WidthProperty, objBinding);
        }

        /// <summary>
        /// Each call appends another dictionary rather than replacing the previous one, and the
        /// newest copy takes precedence for duplicate keys.
        /// </summary>
        public void SetLanguage()
        {
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        /// <summary>
        /// Setting DialogResult requires the window to have been opened with ShowDialog; the caller
        /// then sees true as the ShowDialog result.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private static System.Windows.ResourceDictionary resource = null;
        /// <summary>
        /// The key is trimmed before lookup, so keys carrying leading or trailing spaces still
        /// match their resource entries.
        /// </summary>
        public string Res2Str(string key)
        {
            return XLanguage.XLang.Instance.Res2Str(key.Trim());
        }

        /// <summary>
        /// Reports the Use kind; no index is involved.
        /// </summary>
        private void UseSchedule_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null)
            { SetBtnHandler(sender, eBtnType.Use); }
        }

        /// <summary>
        /// Reports the Step kind through the single-button event.
        /// </summary>
        private void SetStep_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null)
            { SetBtnHandler(sender, eBtnType.Step); }
        }
        /// <summary>
        /// Reports the Finish kind through the single-button event.
        /// </summary>
        private void SetFinishTyep_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null)
            { SetBtnHandler(sender, eBtnType.Finish); }
        }

        /// <summary>
        /// The ten RunTime handlers report the Time kind, differing only in the index; for example,
        /// btnRunTime03 sends 3.
        /// </summary>
        private void btnRunTime01_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Time, 1); }
        }

        private void btnRunTime02_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Time, 2); }
        }

        private void btnRunTime03_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Time, 3); }
        }

        private void btnRunTime04_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Time, 4); }
        }

        private void btnRunTime05_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Time, 5); }
        }

        private void btnRunTime06_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Time, 6); }
        }

        private void btnRunTime07_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Time, 7); }
        }

        private void btnRunTime08_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Time, 8); }
        }

        private void btnRunTime09_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Time, 9); }
        }

        /// <summary>
        /// Last Time row: index 10, the top of the 1 to 10 range.
        /// </summary>
        private void btnRunTime10_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Time, 10); }
        }

        /// <summary>
        /// The ten SetTemp handlers report the Temp kind with their row number, so one subscriber
        /// method can serve every row.
        /// </summary>
        private void btnSetTemp01_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Temp, 1); }
        }

        private void btnSetTemp02_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Temp, 2); }
        }

        private void btnSetTemp03_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Temp, 3); }
        }

        private void btnSetTemp04_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Temp, 4); }
        }

        private void btnSetTemp05_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Temp, 5); }
        }

        private void btnSetTemp06_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Temp, 6); }
        }

        private void btnSetTemp07_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Temp, 7); }
        }

        private void btnSetTemp08_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Temp, 8); }
        }

        private void btnSetTemp09_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Temp, 9); }
        }

        /// <summary>
        /// Last Temp row: index 10.
        /// </summary>
        private void btnSetTemp10_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Temp, 10); }
        }

        /// <summary>
        /// The ten SetHumi handlers report the Humi kind with their row number, in the same way as
        /// the Temp rows.
        /// </summary>
        private void btnSetHumi01_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Humi, 1); }
        }

        private void btnSetHumi02_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Humi, 2); }
        }

        private void btnSetHumi03_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Humi, 3); }
        }

        private void btnSetHumi04_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Humi, 4); }
        }

        private void btnSetHumi05_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Humi, 5); }
        }

        private void btnSetHumi06_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Humi, 6); }
        }

        private void btnSetHumi07_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Humi, 7); }
        }

        private void btnSetHumi08_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Humi, 8); }
        }

        private void btnSetHumi09_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Humi, 9); }
        }

        /// <summary>
        /// Last Humi row: index 10, closing the set of thirty indexed buttons.
        /// </summary>
        private void btnSetHumi10_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
            { SetBtnArrayHandler(sender, eBtnType.Humi, 10); }
        }
    }
}
