/*
 * A vertical bar gauge control. Each dependency property callback copies its new value into the
 * BarGaugeModel held in the control's resources. Value, Min, Max, UpperAlarm and LowerAlarm also
 * call RenderGauge, which maps them linearly onto the inner height of gauge_base and writes the
 * resulting bar height and bottom margins back into the model. Brush, text size and enable-flag
 * changes only update the model. A resize runs the same mapping again, because the mapping depends
 * on ActualHeight.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using XControls.Models;

namespace XControls
{
    /// <summary>
    /// BarGauge.xaml 的交互逻辑
    /// </summary>
    public partial class BarGauge : UserControl
    {
        /// <summary>
        /// View model fetched from the resource named model; every property callback and
        /// RenderGauge write to it.
        /// </summary>
        private BarGaugeModel model;
        /// <summary>
        /// Border and value-line thicknesses read from resources; RenderGauge uses them to shift
        /// positions past the bottom border and above the upper alarm line.
        /// </summary>
        private double gauge_border_thickness;
        private double gauge_line_thickness;
        /// <summary>
        /// Extra bottom offsets that lift an alarm marker and its text above the alarm line; the
        /// marker offset is applied only to the upper alarm.
        /// </summary>
        private readonly double ALARM_MARKER_BOTTOM_OFFSET = 5;
        private readonly double ALARM_TEXT_BOTTOM_OFFSET = 3;

        public BarGauge()
        {
            InitializeComponent();
            // The as-cast yields null if the resource is not a BarGaugeModel, and the next two
            // casts throw unless those resources are boxed doubles.
            model = this.Resources["model"] as BarGaugeModel;
            gauge_border_thickness = (double)this.Resources["GaugeBorderThickness"];
            gauge_line_thickness = (double)this.Resources["ValueLineThickness"];
        }

        public double UpperAlarm
        {
            get { return (double)this.GetValue(UpperAlarmProperty); }
            set { this.SetValue(UpperAlarmProperty, value); }
        }

        public static readonly DependencyProperty UpperAlarmProperty =
            DependencyProperty.Register("UpperAlarm", typeof(double), typeof(BarGauge),
                new FrameworkPropertyMetadata(OnUpperAlarmPropertyChanged));

        /// <summary>
        /// Stores the new upper limit in the model and then redraws. RenderGauge reads the
        /// dependency properties directly, so the model and the layout stay in step. LowerAlarm,
        /// Value, Min and Max follow the same pattern.
        /// </summary>
        private static void OnUpperAlarmPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            double value = (double)e.NewValue;
            control.model.UpperAlarm = value;
            control.RenderGauge();
        }

        public double LowerAlarm
        {
            get { return (double)this.GetValue(LowerAlarmProperty); }
            set { this.SetValue(LowerAlarmProperty, value); }
        }

        public static readonly DependencyProperty LowerAlarmProperty =
            DependencyProperty.Register("LowerAlarm", typeof(double), typeof(BarGauge),
                new FrameworkPropertyMetadata(OnLowerAlarmPropertyChanged));

        private static void OnLowerAlarmPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            double value = (double)e.NewValue;
            control.model.LowerAlarm = value;
            control.RenderGauge();
        }

        public double Value
        {
            get { return (double)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(BarGauge),
                new FrameworkPropertyMetadata(OnValuePropertyChanged));

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            double value = (double)e.NewValue;
            control.model.Value = value;
            control.RenderGauge();
        }

        public double Min
        {
            get { return (double)this.GetValue(MinProperty); }
            set { this.SetValue(MinProperty, value); }
        }

        public static readonly DependencyProperty MinProperty =
            DependencyProperty.Register("Min", typeof(double), typeof(BarGauge),
                new FrameworkPropertyMetadata(OnMinPropertyChanged));

        private static void OnMinPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            double value = (double)e.NewValue;
            control.model.Min = value;
            control.RenderGauge();
        }

        public double Max
        {
            get { return (double)this.GetValue(MaxProperty); }
            set { this.SetValue(MaxProperty, value); }
        }

        public static readonly DependencyProperty MaxProperty =
            DependencyProperty.Register("Max", typeof(double), typeof(BarGauge),
                new FrameworkPropertyMetadata(OnMaxPropertyChanged));

        private static void OnMaxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            double value = (double)e.NewValue;
            control.model.Max = value;
            control.RenderGauge();
        }

        public Brush AlarmLineColor
        {
            get { return (Brush)this.GetValue(AlarmLineColorProperty); }
            set { this.SetValue(AlarmLineColorProperty, value); }
        }

        public static readonly DependencyProperty AlarmLineColorProperty =
            DependencyProperty.Register("AlarmLineColor", typeof(Brush), typeof(BarGauge),
                new FrameworkPropertyMetadata(OnAlarmLineColorPropertyChanged));

        /// <summary>
        /// Brush changes only update the model and do not call RenderGauge, because no position
        /// depends on them. The other brush, text size and enable-flag callbacks work the same way.
        /// </summary>
        private static void OnAlarmLineColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            Brush value = (Brush)e.NewValue;
            control.model.AlarmLineColor = value;
        }

        public Brush ValueLineColor
        {
            get { return (Brush)this.GetValue(ValueLineColorProperty); }
            set { this.SetValue(ValueLineColorProperty, value); }
        }

        public static readonly DependencyProperty ValueLineColorProperty =
            DependencyProperty.Register("ValueLineColor", typeof(Brush), typeof(BarGauge),
                new FrameworkPropertyMetadata(OnValueLineColorPropertyChanged));

        private static void OnValueLineColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            Brush value = (Brush)e.NewValue;
            control.model.ValueLineColor = value;
        }

        public Brush GaugeBorderColor
        {
            get { return (Brush)this.GetValue(GaugeBorderColorProperty); }
            set { this.SetValue(GaugeBorderColorProperty, value); }
        }

        public static readonly DependencyProperty GaugeBorderColorProperty =
            DependencyProperty.Register("GaugeBorderColor", typeof(Brush), typeof(BarGauge),
                new FrameworkPropertyMetadata(OnGaugeBorderColorPropertyChanged));

        private static void OnGaugeBorderColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            Brush value = (Brush)e.NewValue;
            control.model.GaugeBorderColor = value;
        }

        public Brush GaugeBGColor
        {
            get { return (Brush)this.GetValue(GaugeBGColorProperty); }
            set { this.SetValue(GaugeBGColorProperty, value); }
        }

        public static readonly DependencyProperty GaugeBGColorProperty =
            DependencyProperty.Register("GaugeBGColor", typeof(Brush), typeof(BarGauge),
                new FrameworkPropertyMetadata(OnGaugeBGColorPropertyChanged));

        private static void OnGaugeBGColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            Brush value = (Brush)e.NewValue;
            control.model.GaugeBGColor = value;
        }

        public Brush ValueBarColor
        {
            get { return (Brush)this.GetValue(ValueBarColorProperty); }
            set { this.SetValue(ValueBarColorProperty, value); }
        }

        public static readonly DependencyProperty ValueBarColorProperty =
            DependencyProperty.Register("ValueBarColor", typeof(Brush), typeof(BarGauge),
                new FrameworkPropertyMetadata(OnValueBarColorPropertyChanged));

        private static void OnValueBarColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            Brush value = (Brush)e.NewValue;
            control.model.ValueBarColor = value;
        }

        public double TextSize
        {
            get { return (double)this.GetValue(TextSizeProperty); }
            set { this.SetValue(TextSizeProperty, value); }
        }

        /// <summary>
        /// Defaults to 12.0. The other properties here use their type defaults (0.0, null or
        /// false), so Min and Max both start at 0 until they are set.
        /// </summary>
        public static readonly DependencyProperty TextSizeProperty =
            DependencyProperty.Register("TextSize", typeof(double), typeof(BarGauge),
                new FrameworkPropertyMetadata(12.0, OnTextSizePropertyChanged));

        private static void OnTextSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            double value = (double)e.NewValue;
            control.model.TextSize = value;
        }

        public bool EnableUpperLimit
        {
            get { return (bool)this.GetValue(EnableUpperLimitProperty); }
            set { this.SetValue(EnableUpperLimitProperty, value); }
        }

        public static readonly DependencyProperty EnableUpperLimitProperty =
            DependencyProperty.Register("EnableUpperLimit", typeof(bool), typeof(BarGauge),
                new FrameworkPropertyMetadata(OnEnableUpperLimitPropertyChanged));

        /// <summary>
        /// The flag is only copied to the model; RenderGauge computes the upper-limit margins
        /// whether it is true or false.
        /// </summary>
        private static void OnEnableUpperLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            bool value = (bool)e.NewValue;
            control.model.EnableUpperLimit = value;
        }

        public bool EnableLowerLimit
        {
            get { return (bool)this.GetValue(EnableLowerLimitProperty); }
            set { this.SetValue(EnableLowerLimitProperty, value); }
        }

        public static readonly DependencyProperty EnableLowerLimitProperty =
            DependencyProperty.Register("EnableLowerLimit", typeof(bool), typeof(BarGauge),
                new FrameworkPropertyMetadata(OnEnableLowerLimitPropertyChanged));

        private static void OnEnableLowerLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarGauge control = d as BarGauge;
            bool value = (bool)e.NewValue;
            control.model.EnableLowerLimit = value;
        }

        /// <summary>
        /// Maps values to offsets from the bottom of the gauge. Example: an ActualHeight of 206 and
        /// a border of 3 give h = 200. With Min 0, Max 100 and Value 25, height = 200 / 100 * 25 =
        /// 50, so the value bar's bottom margin is 53. UpperAlarm 80 gives e = 160, a line margin
        /// of 163 and a marker margin of 163 + line thickness + 5. LowerAlarm 20 gives d = 40 and a
        /// line margin of 43.
        /// </summary>
        private void RenderGauge()
        {
            // Before the first layout ActualHeight is 0, so h is negative and every position is
            // meaningless until SizeChanged triggers a new render.
            double h = gauge_base.ActualHeight - gauge_border_thickness * 2;
            // The mapping is linear with no clamping: a Value below Min gives a negative height,
            // and a Value above Max gives more than h. If Max equals Min, as with both defaults of
            // 0, the double division gives Infinity or NaN rather than throwing.
            double height = h / (Max - Min) * (Value - Min);
            model.ValueToGaugeHeight = height;
            model.ValueToBottomMargin = new Thickness(1, 0, 1, height + gauge_border_thickness);

            double e = h / (Max - Min) * (UpperAlarm - Min);
            model.UpperToBottomMargin = new Thickness(1, 0, 1, e + gauge_border_thickness);
            // The marker and the text sit above the upper line, raised by the line thickness plus
            // their own offsets of 5 and 3.
            model.UpperAlarmMarkerMargin = new Thickness(1, 0, 1, e + gauge_border_thickness + gauge_line_thickness + ALARM_MARKER_BOTTOM_OFFSET);
            // Both alarm texts use a right margin of 15, unlike the 1 used for lines and markers.
            model.UpperAlarmTextMargin = new Thickness(1, 0, 15, e + gauge_border_thickness + gauge_line_thickness + ALARM_TEXT_BOTTOM_OFFSET);

            double d = h / (Max - Min) * (LowerAlarm - Min);
            model.LowerToBottomMargin = new Thickness(1, 0, 1, d + gauge_border_thickness);
            // The lower marker shares the lower line's bottom margin, with no line thickness or
            // marker offset added. The lower text adds only the 3-unit text offset.
            model.LowerAlarmMarkerMargin = new Thickness(1, 0, 1, d + gauge_border_thickness);
            model.LowerAlarmTextMargin = new Thickness(1, 0, 15, d + gauge_border_thickness + ALARM_TEXT_BOTTOM_OFFSET);

        }

        /// <summary>
        /// Recomputes all positions when the control is resized, because RenderGauge depends on
        /// gauge_base.ActualHeight, which the property callbacks alone do not follow.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RenderGauge();
        }
    }
}
