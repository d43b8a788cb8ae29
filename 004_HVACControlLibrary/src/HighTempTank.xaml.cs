/*
 * Lets a host set a tank control's upper and lower temperature texts and whether each limit is in
 * use, and passes each change on to a model object kept in the control's own XAML resources. Each
 * of the four dependency properties registers a static change callback. WPF calls that callback
 * with the control instance and the new value, and the callback copies the value to the matching
 * model property. The model is fetched in the constructor after InitializeComponent, and the
 * callbacks write through it.
 */
using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    public partial class HighTempTank : UserControl
    {
        /// <summary>
        /// Registered as a string with no default, so TempUpper reads null until it is set. The
        /// callback runs whenever the effective value changes, including through bindings or styles
        /// that bypass the CLR setter.
        /// </summary>
        public static readonly DependencyProperty TempUpperProperty =
            DependencyProperty.Register("TempUpper", typeof(string), typeof(HighTempTank),
            new FrameworkPropertyMetadata(new PropertyChangedCallback(OnTempUpperPropertyChanged)));

        public string TempUpper
        {
            get { return (string)GetValue(TempUpperProperty); }
            // Skips SetValue when the value is unchanged; WPF also raises the callback only on an
            // actual change.
            set { if (TempUpper != value) { SetValue(TempUpperProperty, value); } }
        }

        private static void OnTempUpperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared, so the instance comes from d; the cast matches
            // because HighTempTank is the registered owner type.
            HighTempTank c = d as HighTempTank;
            string s = (string)e.NewValue;
            c.model.TempUpper = s;
        }

        public static readonly DependencyProperty TempLowerProperty =
            DependencyProperty.Register("TempLower", typeof(string), typeof(HighTempTank),
            new FrameworkPropertyMetadata(new PropertyChangedCallback(OnTempLowerPropertyChanged)));

        public string TempLower
        {
            get { return (string)GetValue(TempLowerProperty); }
            set { if (TempLower != value) { SetValue(TempLowerProperty, value); } }
        }

        private static void OnTempLowerPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HighTempTank c = d as HighTempTank;
            string s = (string)e.NewValue;
            c.model.TempLower = s;
        }

        /// <summary>
        /// A bool property defaults to false, so the model is not told of that initial value,
        /// because the callback fires only when the value changes.
        /// </summary>
        public static readonly DependencyProperty IsUseUpperTempProperty =
            DependencyProperty.Register("IsUseUpperTemp", typeof(bool), typeof(HighTempTank),
            new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsUseUpperTempPropertyChanged)));

        public bool IsUseUpperTemp
        {
            get { return (bool)GetValue(IsUseUpperTempProperty); }
            set { if (IsUseUpperTemp != value) { SetValue(IsUseUpperTempProperty, value); } }
        }

        private static void OnIsUseUpperTempPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HighTempTank c = d as HighTempTank;
            bool b = (bool)e.NewValue;
            c.model.IsUseUpperTemp = b;
        }

        public static readonly DependencyProperty IsUseLowerTempProperty =
            DependencyProperty.Register("IsUseLowerTemp", typeof(bool), typeof(HighTempTank),
            new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsUseLowerTempPropertyChanged)));

        public bool IsUseLowerTemp
        {
            get { return (bool)GetValue(IsUseLowerTempProperty); }
            set { if (IsUseLowerTemp != value) { SetValue(IsUseLowerTempProperty, value); } }
        }

        private static void OnIsUseLowerTempPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HighTempTank c = d as HighTempTank;
            bool b = (bool)e.NewValue;
            c.model.IsUseLowerTemp = b;
        }

        /// <summary>
        /// Set once in the constructor to the instance under the MHTempTankModelDataSource resource
        /// key; all four callbacks write through it.
        /// </summary>
        private MHTempTankModel model;

        public HighTempTank()
        {
            this.InitializeComponent();
            // InitializeComponent fills Resources from the markup, so this lookup has to come
            // after it.
            model = this.Resources["MHTempTankModelDataSource"] as MHTempTankModel;
        }
    }
}
