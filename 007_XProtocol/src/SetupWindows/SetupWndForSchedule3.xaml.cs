/*
 * Hosts a schedule setup dialog whose layout binds to a model supplied by the caller, and turns
 * each button click into an event for the caller to handle. The constructor first merges a shared
 * global resource dictionary and then the language dictionary. It then makes the model the data
 * context of LayoutRoot and binds the width of MainWnd to the model's ShowHumi value. Per-row
 * buttons for run time, temperature and stop raise SetBtnArrayHandler with a row index from 1 to
 * 10, while the use, step and finish buttons raise SetBtnHandler without an index. The only
 * handler that sets a dialog result is Button_Click, and it sets true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using XControls;

namespace XProtocol.SetupWindows
{
    public partial class SetupWndForSchedule3 : Window
    {
        /// <summary>
        /// [1]  = 사용여부, [2]  = step, 
        /// [3]  = Finish_Type, [4]  = 온도, 
        /// [5]  = 습도,, [6]  = run time, 
        /// [7]  = Stop, 
        /// </summary>
        public enum eBtnType
        {
            /// <summary>
            /// The underlying values run from Use = 0 to Stop = 6, not the bracketed numbers in the
            /// summary. Use, Step and Finish reach subscribers through SetBtnHandler, Time, Temp
            /// and Stop reach them through SetBtnArrayHandler, and no handler in this class raises
            /// Humi.
            /// </summary>
            Use, 
            Step,
            Finish,

            Temp,
            Humi,

            Time,
            Stop
        }

        /// <summary>
        /// Signature for clicks that apply to the whole schedule; sender is the clicked control
        /// exactly as WPF passed it to the click handler.
        /// </summary>
        public delegate void SetBtnClickDelegate(object sender, eBtnType type);
        /// <summary>
        /// Signature for per-row clicks; arrayindex is one-based, from 1 to 10 in this class, so a
        /// subscriber indexing a zero-based array needs arrayindex minus one.
        /// </summary>
        public delegate void SetBtnClickArrayDelegate(object sender, eBtnType type, int arrayindex);
        /// <summary>
        /// Both events start with no subscriber, and a click that arrives while nothing is attached
        /// is dropped without any effect.
        /// </summary>
        public event SetBtnClickDelegate SetBtnHandler = null;
        public event SetBtnClickArrayDelegate SetBtnArrayHandler = null;

        /// <summary>
        /// Static, so every instance shares it: the first constructor call loads it, and later
        /// windows merge that same dictionary object.
        /// </summary>
        static ResourceDictionary resource = null;

        public SetupWndForSchedule3(BaseNotifyPropertyChanged model)
        {
            InitializeComponent();

            // Setting Source loads the dictionary right away from the XControls assembly through a
            // pack URI, so this happens only on the first construction.
            if (resource is null)
            {
                resource = new ResourceDictionary();
                resource.Source = new Uri(@"pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml", UriKind.RelativeOrAbsolute);
            }

            // Merged before the language dictionary, so for any key that both define, the language
            // entry wins, because WPF searches later merged dictionaries first.
            this.Resources.MergedDictionaries.Add(resource);
            SetLanguage();

            // The caller's model becomes the binding source for everything under LayoutRoot, and
            // the window keeps no other reference to it apart from the width binding below.
            LayoutRoot.DataContext = model;

            Binding binding = new Binding();
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // The width follows ShowHumi through BoolToDoubleConverterESSV100 set up with OnValue2
            // 650 and OffValue2 500. Because Source is set directly, this binding does not depend
            // on any data context.
            binding = new Binding("ShowHumi") { Converter = new BoolToDoubleConverterESSV100() { OnValue2 = 650, OffValue2 = 500 } };
            binding.Source = model; ;
            BindingOperations.SetBinding(this.MainWnd, Window.WidthProperty, binding);
        }

        /// <summary>
        /// Appends the dictionary returned by GetLanguageDictionary on every call without removing
        /// earlier ones, so the newest one takes precedence while the older ones stay merged.
        /// </summary>
        public void SetLanguage()
        {
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        /// <summary>
        /// Setting DialogResult to true closes a window opened with ShowDialog and makes that call
        /// return true. It throws InvalidOperationException if the window was opened with Show.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Trims surrounding whitespace from the key before the lookup, so " Temp " and "Temp"
        /// resolve alike; a null key throws NullReferenceException at Trim.
        /// </summary>
        public string Res2Str(string key)
        {
            return XLanguage.XLang.Instance.Res2Str(key.Trim());
        }

        /// <summary>
        /// Each whole-schedule handler checks for a subscriber and forwards the clicked control
        /// with its button type; the window itself changes no model data.
        /// </summary>
        private void UseSchedule_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null)
                SetBtnHandler(sender, eBtnType.Use);
        }

        private void SetStep_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null)
                SetBtnHandler(sender, eBtnType.Step);
        }

        private void SetFinishTyep_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null)
                SetBtnHandler(sender, eBtnType.Finish);
        }

        /// <summary>
        /// The run-time buttons pass their own number as arrayindex, so btnRunTime03 reports row 3
        /// and btnRunTime10 reports row 10.
        /// </summary>
        private void btnRunTime01_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Time, 1);
        }

        private void btnRunTime02_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Time, 2);
        }

        private void btnRunTime03_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Time, 3);
        }

        private void btnRunTime04_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Time, 4);
        }

        private void btnRunTime05_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Time, 5);
        }

        private void btnRunTime06_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Time, 6);
        }

        private void btnRunTime07_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Time, 7);
        }

        private void btnRunTime08_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Time, 8);
        }

        private void btnRunTime09_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Time, 9);
        }

        private void btnRunTime10_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Time, 10);
        }

        /// <summary>
        /// The temperature buttons use the same numbering and raise Temp with indices 1 to 10, from
        /// btnSetTemp01 through btnSetTemp10.
        /// </summary>
        private void btnSetTemp01_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Temp, 1);
        }

        private void btnSetTemp02_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Temp, 2);
        }

        private void btnSetTemp03_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Temp, 3);
        }

        private void btnSetTemp04_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Temp, 4);
        }

        private void btnSetTemp05_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Temp, 5);
        }

        private void btnSetTemp06_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Temp, 6);
        }

        private void btnSetTemp07_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Temp, 7);
        }

        private void btnSetTemp08_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Temp, 8);
        }

        private void btnSetTemp09_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Temp, 9);
        }

        private void btnSetTemp10_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Temp, 10);
        }


        /// <summary>
        /// The stop buttons complete the per-row set and raise Stop with indices 1 to 10; no
        /// handler here covers a row beyond 10.
        /// </summary>
        private void btnSetStop01_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Stop, 1);
        }

        private void btnSetStop02_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Stop, 2);
        }

        private void btnSetStop03_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Stop, 3);
        }

        private void btnSetStop04_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Stop, 4);
        }

        private void btnSetStop05_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Stop, 5);
        }

        private void btnSetStop06_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Stop, 6);
        }

        private void btnSetStop07_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Stop, 7);
        }

        private void btnSetStop08_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Stop, 8);
        }

        private void btnSetStop09_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Stop, 9);
        }

        /// <summary>
        /// Last per-row handler; index 10 is the highest value that any handler in this class
        /// passes to SetBtnArrayHandler.
        /// </summary>
        private void btnSetStop10_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnArrayHandler != null)
                SetBtnArrayHandler(sender, eBtnType.Stop, 10);
        }




    }
}
