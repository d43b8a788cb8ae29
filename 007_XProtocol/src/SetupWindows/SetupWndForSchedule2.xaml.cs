/*
 * Hosts a WPF dialog bound to a caller-supplied model. The dialog raises events instead of editing
 * data itself. The constructor merges a shared style dictionary and then the current language
 * dictionary, binds the layout to the model, and ties the window width to the model's ShowHumi
 * property. Three general buttons raise SetBtnHandler with a button type. Thirty per-row buttons
 * raise SetBtnArrayHandler with a type and a row index from 1 to 10. If nobody has subscribed when
 * a button is clicked, the click does nothing, so callers must attach handlers before showing the
 * window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using XControls;
using XLanguage;
using System.Windows.Data;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// Interaction logic for SetupWndForSchedule2.xaml
    /// </summary>
    public partial class SetupWndForSchedule2 : Window
    {
        /// <summary>
        /// Shared by all instances and loaded only by the first constructor call; later windows
        /// merge the same dictionary object instead of reloading the XAML.
        /// </summary>
        private static ResourceDictionary resource = null;

        /// <summary>
        /// Tells subscribers which button was pressed. Use, Step and Finish arrive through
        /// SetBtnHandler, while Temp, Humi and Time arrive through SetBtnArrayHandler together with
        /// a row index.
        /// </summary>
        public enum eBtnType
        {
            Use,
            Step,
            Finish,
            Temp,
            Humi,
            Time,
        }

        public delegate void SetBtnClickDelegate(object sender,eBtnType type);
        /// <summary>
        /// Backing field for SetBtnHandler. It stays null until a handler is added and returns to
        /// null when the last one is removed, which is why every raise site checks for null.
        /// </summary>
        private SetBtnClickDelegate swh = null;
        public event SetBtnClickDelegate SetBtnHandler
        {
            // Delegate.Combine with a null first argument simply returns the added handler, so the
            // first subscription needs no special case.
            add { swh = (SetBtnClickDelegate)Delegate.Combine(swh, value); }
            remove { swh = (SetBtnClickDelegate)Delegate.Remove(swh, value); }
        }

        public delegate void SetBtnClickArrayDelegate(object sender,eBtnType type,int arrayindex);
        /// <summary>
        /// Backing field for SetBtnArrayHandler; it follows the same null rules as swh.
        /// </summary>
        private SetBtnClickArrayDelegate swi = null;
        public event SetBtnClickArrayDelegate SetBtnArrayHandler
        {
            add { swi = (SetBtnClickArrayDelegate)Delegate.Combine(swi, value); }
            remove { swi = (SetBtnClickArrayDelegate)Delegate.Remove(swi, value); }
        }

        #region SetupWndForSchedule

        /// <summary>
        /// The model becomes the binding source for both the layout content and the window width.
        /// </summary>
        public SetupWndForSchedule2(BaseNotifyPropertyChanged model)
        {
            InitializeComponent();

            if (resource == null)
            {
                resource = new ResourceDictionary();
                resource.Source = new Uri("pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml", System.UriKind.RelativeOrAbsolute);
            }
            // Merged before SetLanguage runs, so for any key found in both dictionaries the
            // language dictionary added later takes precedence.
            this.Resources.MergedDictionaries.Add(resource);
            SetLanguage();

            // Only LayoutRoot gets the model as DataContext. Bindings set outside that element,
            // such as the width binding below, need an explicit Source.
            LayoutRoot.DataContext = model;


            Binding bingrid2width = new Binding();
            bingrid2width.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            bingrid2width = new Binding("ShowHumi");
            // Turns the model's ShowHumi value into a width using the converter, which is
            // configured with 650 and 500 as its two widths.
            bingrid2width.Converter = new BoolToDoubleConverterESSV100() { OnValue2 = 650, OffValue2 = 500, };
            // Set explicitly because MainWnd does not inherit LayoutRoot's DataContext.
            bingrid2width.Source = model;
            // Binds Width on the MainWnd element, so changes to ShowHumi resize the window at run
            // time.
            MainWnd.SetBinding(WidthProperty, bingrid2width);
        }

        #endregion

        #region SetLanguage

        /// <summary>
        /// Each call appends another language dictionary, and the most recently added one wins for
        /// duplicate keys, so calling this again after a language switch overrides earlier strings.
        /// </summary>
        public void SetLanguage()
        {
            this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
        }

        #endregion SetLanguage

        #region Button_Click

        /// <summary>
        /// Sets DialogResult to true so the ShowDialog call returns true. Per WPF, setting
        /// DialogResult throws InvalidOperationException when the window was opened with Show
        /// instead of ShowDialog.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        #endregion

        #region Res2Str

        /// <summary>
        /// Trims the key before looking it up, so " Title " and "Title" give the same string. A
        /// null key throws on Trim.
        /// </summary>
        public string Res2Str(string key)
        {
            return XLang.Instance.Res2Str(key.Trim());
        }

        #endregion Res2Str

        #region UseSchedule_Click

        /// <summary>
        /// Passes the clicked control as sender so subscribers can reach the button itself.
        /// </summary>
        private void UseSchedule_Click(object sender, RoutedEventArgs e)
        {
            if (swh != null) swh(sender, eBtnType.Use);
        }

        #endregion

        #region SetStep_Click

        /// <summary>
        /// Same pattern as UseSchedule_Click, raised with Step.
        /// </summary>
        private void SetStep_Click(object sender, RoutedEventArgs e)
        {
            if (swh != null) swh(sender, eBtnType.Step);
        }

        #endregion

        #region SetFinishTyep_Click

        /// <summary>
        /// Raised with Finish, which subscribers use to tell this button apart from Use and Step.
        /// </summary>
        private void SetFinishTyep_Click(object sender, RoutedEventArgs e)
        {
            if (swh != null) swh(sender, eBtnType.Finish);
        }

        #endregion

        #region btnRunTime01_Click

        /// <summary>
        /// The row index is 1-based and fixed per button, so this first run-time button reports 1,
        /// not 0. Subscribers that index a zero-based array must subtract one.
        /// </summary>
        private void btnRunTime01_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Time, 1);
        }

        #endregion

        #region btnRunTime02_Click

        /// <summary>
        /// Run-time row 2; each later handler adds one up to 10.
        /// </summary>
        private void btnRunTime02_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Time, 2);
        }

        #endregion

        #region btnRunTime03_Click

        private void btnRunTime03_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Time, 3);
        }

        #endregion

        #region btnRunTime04_Click

        private void btnRunTime04_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Time, 4);
        }

        #endregion

        #region btnRunTime05_Click

        private void btnRunTime05_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Time, 5);
        }

        #endregion

        #region btnRunTime06_Click

        private void btnRunTime06_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Time, 6);
        }

        #endregion

        #region btnRunTime07_Click

        private void btnRunTime07_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Time, 7);
        }

        #endregion

        #region btnRunTime08_Click

        private void btnRunTime08_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Time, 8);
        }

        #endregion

        #region btnRunTime09_Click

        private void btnRunTime09_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Time, 9);
        }

        #endregion

        #region btnRunTime10_Click

        /// <summary>
        /// Last run-time row, index 10; no handler reports a higher index.
        /// </summary>
        private void btnRunTime10_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Time, 10);
        }

        #endregion

        #region btnSetTemp01_Click

        /// <summary>
        /// Temperature buttons use the same 1-to-10 row numbering as the run-time buttons, so type
        /// plus index identifies a single cell.
        /// </summary>
        private void btnSetTemp01_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Temp, 1);
        }

        #endregion

        #region btnSetTemp02_Click

        private void btnSetTemp02_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Temp, 2);
        }

        #endregion

        #region btnSetTemp03_Click

        private void btnSetTemp03_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Temp, 3);
        }

        #endregion

        #region btnSetTemp04_Click

        private void btnSetTemp04_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Temp, 4);
        }

        #endregion

        #region btnSetTemp05_Click

        private void btnSetTemp05_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Temp, 5);
        }

        #endregion

        #region btnSetTemp06_Click

        private void btnSetTemp06_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Temp, 6);
        }

        #endregion

        #region btnSetTemp07_Click

        private void btnSetTemp07_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Temp, 7);
        }

        #endregion

        #region btnSetTemp08_Click

        private void btnSetTemp08_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Temp, 8);
        }

        #endregion

        #region btnSetTemp09_Click

        private void btnSetTemp09_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Temp, 9);
        }

        #endregion

        #region btnSetTemp10_Click

        private void btnSetTemp10_Click(object sender, RoutedEventArgs e)
        {
            // Last temperature row, index 10.
            if (swi != null) swi(sender, eBtnType.Temp, 10);
        }

        #endregion

        #region btnSetHumi01_Click

        /// <summary>
        /// Humidity buttons follow the same numbering.
        /// </summary>
        private void btnSetHumi01_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Humi, 1);
        }

        #endregion

        #region btnSetHumi02_Click

        private void btnSetHumi02_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Humi, 2);
        }

        #endregion

        #region btnSetHumi03_Click

        private void btnSetHumi03_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Humi, 3);
        }

        #endregion

        #region btnSetHumi04_Click

        private void btnSetHumi04_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Humi, 4);
        }

        #endregion

        #region btnSetHumi05_Click

        private void btnSetHumi05_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Humi, 5);
        }

        #endregion

        #region btnSetHumi06_Click

        private void btnSetHumi06_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Humi, 6);
        }

        #endregion

        #region btnSetHumi07_Click

        private void btnSetHumi07_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Humi, 7);
        }

        #endregion

        #region btnSetHumi08_Click

        private void btnSetHumi08_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Humi, 8);
        }

        #endregion

        #region btnSetHumi09_Click

        private void btnSetHumi09_Click(object sender, RoutedEventArgs e)
        {
            if (swi != null) swi(sender, eBtnType.Humi, 9);
        }

        #endregion

        #region btnSetHumi10_Click

        private void btnSetHumi10_Click(object sender, RoutedEventArgs e)
        {
            // Last humidity row, index 10. Together the three per-row groups give 30 handlers,
            // each raising SetBtnArrayHandler exactly once per click.
            if (swi != null) swi(sender, eBtnType.Humi, 10);
        }

        #endregion
    }
}
