/*
 * Holds every value that BarGauge.xaml binds to for one bar gauge: the reading and its range, the
 * alarm limits with their enable flags, the brushes, the text size, and the bar height and margins
 * that BarGauge works out in RenderGauge. Each setter stores its value and raises
 * NotifyPropertyChanged under its own name, with no check for equality or range, so every write
 * refreshes the bindings. The model does no arithmetic of its own; BarGauge must set the derived
 * sizes again whenever the value, range or limits change.
 */
using System.Windows;
using System.Windows.Media;

namespace XControls.Models
{
    /// <summary>
    /// Binding source of BarGauge.xaml: BarGauge writes the values, colours and the sizes and
    /// margins it works out in RenderGauge, and the rectangles, markers and labels read them.
    /// </summary>
    public class BarGaugeModel : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// The alarm limits are stored as given, so the model does not check them against Min and
        /// Max or against each other.
        /// </summary>
        private double _upperAlarm;
        private double _lowerAlarm;
        private double _value;
        /// <summary>
        /// Min and Max start at 0 and are not checked against each other here, so any check for a
        /// usable range falls to BarGauge.
        /// </summary>
        private double _min;
        private double _max;
        /// <summary>
        /// The brushes start null, and a null brush paints nothing, so the bars, lines and borders
        /// stay invisible until BarGauge assigns them.
        /// </summary>
        private Brush _alarmLineColor;
        private Brush _valueLineColor;
        private Brush _gaugeBorderColor;
        private Brush _gaugeBGColor;
        private Brush _valueBarColor;
        /// <summary>
        /// Text size starts at 12 so the labels have a readable size before anything is set.
        /// </summary>
        private double _textSize = 12.0;
        /// <summary>
        /// Both limit flags start false, so the alarm markers are off until they are turned on.
        /// </summary>
        private bool _enableUpperLimit;
        private bool _enableLowerLimit;
        /// <summary>
        /// The bar height is stored already worked out by BarGauge; this model only passes it to
        /// the bound rectangle.
        /// </summary>
        private double _valueToGaugeHeight;
        /// <summary>
        /// These margins place the value line, the alarm lines, the markers and the labels, and
        /// they are stored as BarGauge computes them.
        /// </summary>
        private Thickness _valueToBottomMargin;
        private Thickness _upperToBottomMargin;
        private Thickness _upperAlarmMarkerMargin;
        private Thickness _upperAlarmTextMargin;
        private Thickness _lowerToBottomMargin;
        private Thickness _lowerAlarmMarkerMargin;
        private Thickness _lowerAlarmTextMargin;

        /// <summary>
        /// Each setter notifies even when the value is unchanged, so writing a limit again still
        /// re-evaluates every binding to it.
        /// </summary>
        public double UpperAlarm
        {
            get { return _upperAlarm; }
            set { _upperAlarm = value; NotifyPropertyChanged("UpperAlarm"); }
        }

        public double LowerAlarm
        {
            get { return _lowerAlarm; }
            set { _lowerAlarm = value; NotifyPropertyChanged("LowerAlarm"); }
        }

        public double Value
        {
            get { return _value; }
            set { _value = value; NotifyPropertyChanged("Value"); }
        }

        /// <summary>
        /// A change to Min or Max alone does not move the bar or the markers; they move only when
        /// BarGauge writes the derived height and margins again.
        /// </summary>
        public double Min
        {
            get { return _min; }
            set { _min = value; NotifyPropertyChanged("Min"); }
        }

        public double Max
        {
            get { return _max; }
            set { _max = value; NotifyPropertyChanged("Max"); }
        }

        public Brush AlarmLineColor
        {
            get { return _alarmLineColor; }
            set { _alarmLineColor = value; NotifyPropertyChanged("AlarmLineColor"); }
        }

        public Brush ValueLineColor
        {
            get { return _valueLineColor; }
            set { _valueLineColor = value; NotifyPropertyChanged("ValueLineColor"); }
        }

        public Brush GaugeBorderColor
        {
            get { return _gaugeBorderColor; }
            set { _gaugeBorderColor = value; NotifyPropertyChanged("GaugeBorderColor"); }
        }

        public Brush GaugeBGColor
        {
            get { return _gaugeBGColor; }
            set { _gaugeBGColor = value; NotifyPropertyChanged("GaugeBGColor"); }
        }

        public Brush ValueBarColor
        {
            get { return _valueBarColor; }
            set { _valueBarColor = value; NotifyPropertyChanged("ValueBarColor"); }
        }

        public double TextSize
        {
            get { return _textSize; }
            set { _textSize = value; NotifyPropertyChanged("TextSize"); }
        }

        /// <summary>
        /// The view reads this flag to show or hide the upper alarm marker, line and label; the
        /// margins for them are kept either way.
        /// </summary>
        public bool EnableUpperLimit
        {
            get { return _enableUpperLimit; }
            set { _enableUpperLimit = value; NotifyPropertyChanged("EnableUpperLimit"); }
        }

        public bool EnableLowerLimit
        {
            get { return _enableLowerLimit; }
            set { _enableLowerLimit = value; NotifyPropertyChanged("EnableLowerLimit"); }
        }

        /// <summary>
        /// Because this and the margins are separate properties, each write raises its own
        /// notification, so the view may briefly show a new height with old margins until all of
        /// them are set.
        /// </summary>
        public double ValueToGaugeHeight
        {
            get { return _valueToGaugeHeight; }
            set { _valueToGaugeHeight = value; NotifyPropertyChanged("ValueToGaugeHeight"); }
        }

        /// <summary>
        /// Thickness is a value type, so each write stores a copy; changing a local Thickness
        /// afterwards does not touch the model until it is assigned again.
        /// </summary>
        public Thickness ValueToBottomMargin
        {
            get { return _valueToBottomMargin; }
            set { _valueToBottomMargin = value; NotifyPropertyChanged("ValueToBottomMargin"); }
        }

        public Thickness UpperToBottomMargin
        {
            get { return _upperToBottomMargin; }
            set { _upperToBottomMargin = value; NotifyPropertyChanged("UpperToBottomMargin"); }
        }

        public Thickness UpperAlarmMarkerMargin
        {
            get { return _upperAlarmMarkerMargin; }
            set { _upperAlarmMarkerMargin = value; NotifyPropertyChanged("UpperAlarmMarkerMargin"); }
        }

        public Thickness UpperAlarmTextMargin
        {
            get { return _upperAlarmTextMargin; }
            set { _upperAlarmTextMargin = value; NotifyPropertyChanged("UpperAlarmTextMargin"); }
        }

        public Thickness LowerToBottomMargin
        {
            get { return _lowerToBottomMargin; }
            set { _lowerToBottomMargin = value; NotifyPropertyChanged("LowerToBottomMargin"); }
        }

        public Thickness LowerAlarmMarkerMargin
        {
            get { return _lowerAlarmMarkerMargin; }
            set { _lowerAlarmMarkerMargin = value; NotifyPropertyChanged("LowerAlarmMarkerMargin"); }
        }

        /// <summary>
        /// This is the last derived margin, for the label of the lower alarm, and it is written the
        /// same way as the upper one.
        /// </summary>
        public Thickness LowerAlarmTextMargin
        {
            get { return _lowerAlarmTextMargin; }
            set { _lowerAlarmTextMargin = value; NotifyPropertyChanged("LowerAlarmTextMargin"); }
        }
    }
}
