using System.Windows;

namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: the power-factor gauge of the meter views. Its scale runs from Minimum
    /// to CenterValue (the meter views default them to 0.5 and 1); CurrentValue is the reading.
    /// </summary>
    public partial class PFGaugeControl : HVACControl
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(PFGaugeControl), new FrameworkPropertyMetadata(0.5));
        public static readonly DependencyProperty CenterValueProperty = DependencyProperty.Register("CenterValue", typeof(double), typeof(PFGaugeControl), new FrameworkPropertyMetadata(1.0));
        public static readonly DependencyProperty CurrentValueProperty = DependencyProperty.Register("CurrentValue", typeof(double), typeof(PFGaugeControl), new FrameworkPropertyMetadata(0.0));

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double CenterValue
        {
            get { return (double)GetValue(CenterValueProperty); }
            set { SetValue(CenterValueProperty, value); }
        }

        public double CurrentValue
        {
            get { return (double)GetValue(CurrentValueProperty); }
            set { SetValue(CurrentValueProperty, value); }
        }

        public PFGaugeControl()
        {
            InitializeComponent();
        }
    }
}
