/*
 * Backs the round gauge with four WPF dependency properties, so its markup and callers can bind to
 * them. Each CLR property only forwards to GetValue or SetValue, and the constructor loads the
 * markup.
 */
using System.Windows;

namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: the round gauge of the meter, UPS and differential-pressure views.
    /// Callers set the scale (MinValue to MaxValue, also from XAML), the reading (CurrentValue) and
    /// the unit shown after it (CurrentValueTextUnit).
    /// </summary>
    public partial class CircularGaugeControl : HVACControl
    {
        /// <summary>
        /// No coercion or change callback is registered, so a MinValue above MaxValue, or a
        /// CurrentValue outside the scale, is stored as given.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(double), typeof(CircularGaugeControl), new FrameworkPropertyMetadata(0.0));
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(CircularGaugeControl), new FrameworkPropertyMetadata(100.0));
        public static readonly DependencyProperty CurrentValueProperty = DependencyProperty.Register("CurrentValue", typeof(double), typeof(CircularGaugeControl), new FrameworkPropertyMetadata(0.0));
        public static readonly DependencyProperty CurrentValueTextUnitProperty = DependencyProperty.Register("CurrentValueTextUnit", typeof(string), typeof(CircularGaugeControl), new FrameworkPropertyMetadata(""));

        /// <summary>
        /// WPF bindings and XAML set the dependency property directly and skip these setters, so
        /// any check added to a setter would not run for them.
        /// </summary>
        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        /// <summary>
        /// The default of 0.0 equals MinValue's default, so an unset gauge reads at the bottom of
        /// its default 0 to 100 scale.
        /// </summary>
        public double CurrentValue
        {
            get { return (double)GetValue(CurrentValueProperty); }
            set { SetValue(CurrentValueProperty, value); }
        }

        public string CurrentValueTextUnit
        {
            get { return (string)GetValue(CurrentValueTextUnitProperty); }
            set { SetValue(CurrentValueTextUnitProperty, value); }
        }

        public CircularGaugeControl()
        {
            InitializeComponent();
        }
    }
}
