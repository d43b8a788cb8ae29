/*
 * A WPF dialog shows a detail-view model for a 15-step product and turns each set-button click
 * into a register address raised through the SetBtnHandler event. The caller builds the window
 * with a model, fills setTypeAddr, setStepAddr and the two 15-entry address arrays, and subscribes
 * to the event; each click handler then looks up its own fixed address and raises the event with
 * it. A shared global resource dictionary and the current language dictionary are merged into the
 * window's resources. The converter lights an indicator by comparing a bound mode value with the
 * binding's parameter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

using XControls;
using XLanguage;
using XProtocol.DetailView.Models;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// SetupWnd15StepForDV_BRCOILTYPEDDC470V20.xaml 的交互逻辑
    /// 针对V20-(业务：两头小中间大DDC-470、两头大中间小DDC-470)15段烧结产品的设置界面
    /// </summary>
    public partial class SetupWnd15StepForDV_BRCOILTYPEDDC470V20 : Window
    {
        #region delegate

        /// <summary>
        /// The subscriber receives only the address tied to the pressed button and decides what to
        /// do with it.
        /// </summary>
        public delegate void SetBtnClickDelegate(ushort address);

        #endregion

        #region event

        /// <summary>
        /// Every set button raises this with one address; when nothing is subscribed the field is
        /// null and clicks have no effect.
        /// </summary>
        public event SetBtnClickDelegate SetBtnHandler;

        #endregion

        /// <summary>
        /// Address raised by btnSetMode; it stays 0 until the caller assigns it.
        /// </summary>
        public ushort setTypeAddr;
        /// <summary>
        /// Index i holds the address for the temperature button of step i+1, so btnSetTemp01 uses
        /// [0] and btnSetTemp15 uses [14]; a shorter array assigned here would make the higher
        /// buttons throw IndexOutOfRangeException.
        /// </summary>
        public ushort[] setTempAddr = new ushort[15];
        /// <summary>
        /// Same layout as setTempAddr, used by the btnRunTime01 to btnRunTime15 handlers.
        /// </summary>
        public ushort[] setRunTimeAddr = new ushort[15];

        /// <summary>
        /// Address raised by btnSetStep.
        /// </summary>
        public ushort setStepAddr;

        /// <summary>
        /// Static, so the dictionary is loaded once and then shared by every instance of this
        /// window.
        /// </summary>
        private static ResourceDictionary resource = null;

        public SetupWnd15StepForDV_BRCOILTYPEDDC470V20(DetailViewModelBase model)
        {
            InitializeComponent();
            // Only the first construction loads the dictionary; later windows reuse the same
            // instance.
            if (resource == null)
            {
                resource = new ResourceDictionary();
                resource.Source = new Uri("pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml", UriKind.RelativeOrAbsolute);
            }
            this.Resources.MergedDictionaries.Add(resource);
            // The language dictionary is merged after the global one, and WPF searches later
            // merged dictionaries first, so a key defined in both resolves to the language entry.
            SetLanguage();
            // Bindings inside LayoutRoot resolve against the model passed in.
            this.LayoutRoot.DataContext = model;
        }

        public void SetLanguage()
        {
            // Each call appends another dictionary, which then takes precedence over any added
            // before it.
            this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true makes ShowDialog return true to the caller.
            this.DialogResult = true;
            this.Close();
        }

        public String Res2Str(String key)
        {
            // The key is trimmed first, so surrounding whitespace does not change the lookup.
            return XLang.Instance.Res2Str(key.Trim());
        }

        private void btnSetTemp01_Click(object sender, RoutedEventArgs e)
        {
            // Invoking a null event would throw NullReferenceException, hence the check before
            // raising it.
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[0]);
        }

        private void btnSetTemp02_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[1]);
        }

        private void btnSetTemp03_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[2]);
        }

        private void btnSetTemp04_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[3]);
        }

        private void btnSetTemp05_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[4]);
        }

        private void btnSetTemp06_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[5]);
        }

        private void btnSetTemp07_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[6]);
        }

        private void btnSetTemp08_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[7]);
        }

        private void btnSetTemp09_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[8]);
        }

        private void btnSetTemp10_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[9]);
        }

        private void btnSetTemp11_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[10]);
        }

        private void btnSetTemp12_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[11]);
        }

        private void btnSetTemp13_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[12]);
        }

        private void btnSetTemp14_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[13]);
        }

        private void btnSetTemp15_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTempAddr[14]);
        }

        private void btnRunTime01_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[0]);
        }

        private void btnRunTime02_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[1]);
        }

        private void btnRunTime03_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[2]);
        }

        private void btnRunTime04_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[3]);
        }

        private void btnRunTime05_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[4]);
        }

        private void btnRunTime06_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[5]);
        }

        private void btnRunTime07_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[6]);
        }

        private void btnRunTime08_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[7]);
        }

        private void btnRunTime09_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[8]);
        }

        private void btnRunTime10_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[9]);
        }

        private void btnRunTime11_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[10]);
        }

        private void btnRunTime12_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[11]);
        }

        private void btnRunTime13_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[12]);
        }

        private void btnRunTime14_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[13]);
        }

        private void btnRunTime15_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setRunTimeAddr[14]);
        }

        private void btnSetMode_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setTypeAddr);
        }

        private void btnSetStep_Click(object sender, RoutedEventArgs e)
        {
            if (SetBtnHandler != null) SetBtnHandler(setStepAddr);
        }

    }

    /// <summary>
    /// One-way converter for indicator lights: it returns the On brush only when the bound mode
    /// equals the number given as the converter parameter.
    /// </summary>
    [ValueConversion(typeof(int), typeof(Brush))]
    /// <summary>
    /// 当前模式指示灯颜色转换器
    /// </summary>
    class CurrentModeColorChangerConverter : IValueConverter
    {
       
        /// <summary>
        /// Returned on a match; Off is returned in every other case, including a null value or
        /// parameter.
        /// </summary>
        public Brush On { set; get; }
        public Brush Off { set; get; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A missing value or parameter shows the indicator as off, without parsing anything.
            if ((value == null) || (parameter == null))
                return Off;
            
                // The unboxing cast succeeds only when the bound value is a boxed ushort; any
                // other boxed type throws InvalidCastException.
                ushort mode = (ushort)value;

                // The parameter arrives as text from XAML, so ConverterParameter "3" becomes 3;
                // text that is not an integer throws FormatException.
                int cmp = int.Parse(parameter.ToString());

                // With mode 3 and parameter "3" the result is On; with mode 2 and the same
                // parameter it is Off.
                if (mode == cmp)
                    return On;
                else
                    return Off;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The indicator never writes back, so the source value is left unchanged.
            return Binding.DoNothing;
        }
    }
}
