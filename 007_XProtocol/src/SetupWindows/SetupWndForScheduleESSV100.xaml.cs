/*
 * A WPF dialog for editing a schedule: it shows the model passed to its constructor through the
 * DataContext of LayoutRoot and passes button clicks to subscribers. Each click is reported as an
 * eBtnType value, plus a slot index from 1 to 5 for the start and end time buttons. The window
 * does not change the model itself; subscribers do. Its width follows the model's ShowHumi
 * property, and Button_Click closes it with DialogResult set to true.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// Interaction logic for SetupWndForScheduleESSV100.xaml
    /// </summary>
    public partial class SetupWndForScheduleESSV100 : Window
    {
        /// <summary>
        /// Tells subscribers which button was clicked; values start at 0 with Use and count up in
        /// declaration order.
        /// </summary>
        public enum eBtnType
        {
            Use =0,
            Step,
            Finish,
            Temp,
            Humi,
            StartTime,
            EndTime,
        };

        public delegate void SetBtnClickDelegate(object sender, eBtnType type);
        public delegate void SetBtnClickArrayDelegate(object sender, eBtnType type,int arrayindex);
        /// <summary>
        /// Backing multicast delegates for the two events; they are null while nobody subscribes,
        /// so every click handler checks before invoking.
        /// </summary>
        SetBtnClickDelegate btnClickHandler = null;
        SetBtnClickArrayDelegate btnArrayClickHandler = null;
        /// <summary>
        /// Static, so it is loaded on the first construction and the same dictionary object is
        /// merged into every later window.
        /// </summary>
        static System.Windows.ResourceDictionary resource = null;

        public event SetBtnClickDelegate SetBtnHandler
        {
            add { btnClickHandler += value; }
            remove { btnClickHandler -= value; }
        }

        public event SetBtnClickArrayDelegate SetBtnArrayHandler
        {
            add { btnArrayClickHandler += value; }
            remove { btnArrayClickHandler -= value; }
        }

        public SetupWndForScheduleESSV100(XControls.BaseNotifyPropertyChanged model)
        {
            InitializeComponent();

            if (resource == null)
            {
                resource = new System.Windows.ResourceDictionary();
                resource.Source = new Uri(
                    "pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml",
                UriKind.RelativeOrAbsolute);
            }
            this.Resources.MergedDictionaries.Add(resource);

            // Merged after the global dictionary; for duplicate keys WPF uses the later merged
            // dictionary, so language entries take precedence.
            SetLanguage();


            this.LayoutRoot.DataContext = model;

            Binding binding = new Binding()
            {
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            // Width comes from ShowHumi through the converter: true gives 650 and false gives 500.
            binding = new Binding("ShowHumi")
            {
                Converter = new BoolToDoubleConverterESSV100()
                {
                    OnValue2 = 650,
                    OffValue2 = 500
                }
            };
            // The source is set directly, so the binding reads the model even though the
            // DataContext is set only on LayoutRoot.
            binding.Source = model;
            this.MainWnd.SetBinding(Window.WidthProperty, binding);
        }

        /// <summary>
        /// Each call adds one more dictionary and removes none, so repeated calls stack entries and
        /// the latest one wins on duplicate keys.
        /// </summary>
        public void SetLanguage()
        {
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }


        //---------------EventHandler-----------
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        public string Res2Str(string key)
        {
            // The key is trimmed first, so " Title " and "Title" look up the same entry; a null
            // key throws before any lookup.
            return XLanguage.XLang.Instance.Res2Str(key.Trim());
        }

        private void UseSchedule_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber the click does nothing.
            if (btnClickHandler != null) btnClickHandler(sender, eBtnType.Use);
        }

        private void SetStep_Click(object sender, RoutedEventArgs e)
        {
            if (btnClickHandler != null) btnClickHandler(sender, eBtnType.Step);
        }

        private void SetFinishTyep_Click(object sender, RoutedEventArgs e)
        {
            if (btnClickHandler != null) btnClickHandler(sender, eBtnType.Finish);
        }

        private void btnRunTime01_Click(object sender, RoutedEventArgs e)
        {
            // Start time buttons report a 1-based slot index, here slot 1 of 5.
            if (btnArrayClickHandler != null) btnArrayClickHandler(sender, eBtnType.StartTime, 1);
        }

        private void btnRunTime02_Click(object sender, RoutedEventArgs e)
        {
            if (btnArrayClickHandler != null) btnArrayClickHandler(sender, eBtnType.StartTime, 2);
        }

        private void btnRunTime03_Click(object sender, RoutedEventArgs e)
        {
            if (btnArrayClickHandler != null) btnArrayClickHandler(sender, eBtnType.StartTime, 3);
        }

        private void btnRunTime04_Click(object sender, RoutedEventArgs e)
        {
            if (btnArrayClickHandler != null) btnArrayClickHandler(sender, eBtnType.StartTime, 4);
        }

        private void btnRunTime05_Click(object sender, RoutedEventArgs e)
        {
            if (btnArrayClickHandler != null) btnArrayClickHandler(sender, eBtnType.StartTime, 5);
        }

       
        /// <summary>
        /// End time buttons reuse the same indices 1 to 5, so subscribers tell start from end only
        /// by the eBtnType value.
        /// </summary>
        private void btnEndTime01_Click(object sender, RoutedEventArgs e)
        {
            if (btnArrayClickHandler != null) btnArrayClickHandler(sender, eBtnType.EndTime, 1);
        }

        private void btnEndTime02_Click(object sender, RoutedEventArgs e)
        {
            if (btnArrayClickHandler != null) btnArrayClickHandler(sender, eBtnType.EndTime, 2);
        }

        private void btnEndTime03_Click(object sender, RoutedEventArgs e)
        {
            if (btnArrayClickHandler != null) btnArrayClickHandler(sender, eBtnType.EndTime, 3);
        }

        private void btnEndTime04_Click(object sender, RoutedEventArgs e)
        {
            if (btnArrayClickHandler != null) btnArrayClickHandler(sender, eBtnType.EndTime, 4);
        }

        private void btnEndTime05_Click(object sender, RoutedEventArgs e)
        {
            if (btnArrayClickHandler != null) btnArrayClickHandler(sender, eBtnType.EndTime, 5);
        }


    }

    //----------Converter------------
    public class BoolToDoubleConverterESSV100 : IValueConverter
    {
        public object On { get; set; }
        public object On2 { get; set; }
        /// <summary>
        /// Value returned for true; the window sets it to 650.
        /// </summary>
        public double OnValue2 { get; set; }

        public object Off { get; set; }
        public object Off2 { get; set; }
        public double OffValue2 { get; set; }

        public object Convert(object value, Type targetType,
                              object parameter, CultureInfo culture)
        {
            // Unboxes directly: a non-bool value throws InvalidCastException and null throws
            // NullReferenceException.
            if ((bool)value)
                return OnValue2;
            return OffValue2;
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            // Uses exact double equality: with OnValue2 at 650, a width of 650 gives true and 600
            // gives false.
            var result = (double)value == OnValue2 ? true : false;
            return result;
        }
    }
}
