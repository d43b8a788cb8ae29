/*
 * A half-circle gauge control that sets its own DataContext so its XAML binds to the properties
 * below, and each setter raises PropertyChanged under the property's name. Setting GaugeValue
 * moves the end point of the arc named arcGauge through RenderGauge. Setting SetupValue turns the
 * value into a pointer angle read through SetupPointerAngle. Both conversions read Min and Max
 * when they run, so Min and Max should be set first. Changing Min or Max afterwards leaves the arc
 * and the setup angle as they were until those values are set again.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace XProtocol.FPContainer
{
    public partial class RadialGauge : UserControl, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Length of half gauge, used for pointer calc.
        /// </summary>
        private const double FULLRANGE_ANGLE = 180;
        /// <summary>
        /// Angle offset to start drawing the gauge
        /// </summary>
        private const double START_ANGLE_OFFSET = 180;
        /// <summary>
        /// Width of gauge area for pointer calc.
        /// </summary>
		private const double GAUGE_AREA_WIDTH = 240;

        /// <summary>
        /// Unit of gauge
        /// </summary>
        private string _GaugeUnit;
        /// <summary>
        /// Max. value of gauge
        /// </summary>
        private double _Max;
        /// <summary>
        /// Min. value of gauge
        /// </summary>
        private double _Min;
        /// <summary>
        /// Current value of gauge
        /// </summary>
        private double _GaugeValue;

        /// <summary>
        /// Setup/Target value of gauge
        /// </summary>
        private double _SetupValue;
        /// <summary>
        /// Angle of Setup/Target value pointer
        /// </summary>
        private double _SetupValuePointer;

        /// <summary>
        /// Background color of gauge
        /// </summary>
        private Brush _BackgroundGaugeColor;
        /// <summary>
        /// Foreground color of gauge
        /// </summary>
        private Brush _ForegroundGaugeColor;
        /// <summary>
        /// Setup/Target value pointer color
        /// </summary>
        private Brush _SetupValuePointerColor;
        /// <summary>
        /// Marker color
        /// </summary>
        private Brush _MarkerColor;
        /// <summary>
        /// Value color
        /// </summary>
        private Brush _ValueColor;
        #endregion

        #region Properties
        public string GaugeUnit
        {
            get { return this._GaugeUnit; }
            set { this._GaugeUnit = value; OnPropertyChanged("GaugeUnit"); }
        }

        public double Max
        {
            get { return this._Max; }
            set { this._Max = value; OnPropertyChanged("Max"); }
        }

        public double Min
        {
            get { return this._Min; }
            set { this._Min = value; OnPropertyChanged("Min"); }
        }

        public double GaugeValue
        {
            get { return this._GaugeValue; }
            // Redraws after notifying, so the arc always follows the newest value, even when the
            // value is unchanged.
            set { 
                this._GaugeValue = value; OnPropertyChanged("GaugeValue");
                RenderGauge();
            }
        }

        public double SetupValue
        {
            get { return this._SetupValue; }
            set {
                this._SetupValue = value;
                // Maps Min..Max linearly onto 0..180 degrees, e.g. Min 0, Max 200, SetupValue 50
                // gives 180 / 200 * 50 = 45. Values outside the range are not clamped, and Max
                // equal to Min divides by zero, which for doubles gives infinity or NaN, not an
                // exception.
                this._SetupValuePointer = FULLRANGE_ANGLE / (this._Max - this._Min) * (this._SetupValue - this._Min);
                OnPropertyChanged("SetupValue");
                // SetupPointerAngle has no setter, so its change is announced here for bindings
                // that read it.
                OnPropertyChanged("SetupPointerAngle");
            }
        }

        /// <summary>
        /// Read-only angle in degrees, from 0 at Min to 180 at Max, computed in the SetupValue
        /// setter.
        /// </summary>
        public double SetupPointerAngle
        {
            get { return this._SetupValuePointer; }
        }

        public Brush BackgroundGaugeColor
        {
            get { return this._BackgroundGaugeColor; }
            set { this._BackgroundGaugeColor = value; OnPropertyChanged("BackgroundGaugeColor"); }
        }

        public Brush ForegroundGaugeColor
        {
            get { return this._ForegroundGaugeColor; }
            set { this._ForegroundGaugeColor = value; OnPropertyChanged("ForegroundGaugeColor"); }
        }

        public Brush SetupValuePointerColor
        {
            get { return this._SetupValuePointerColor; }
            set { this._SetupValuePointerColor = value; OnPropertyChanged("SetupValuePointerColor"); }
        }

        public Brush MarkerColor
        {
            get { return this._MarkerColor; }
            set { this._MarkerColor = value; OnPropertyChanged("MarkerColor"); }
        }

        public Brush ValueColor
        {
            get { return this._ValueColor; }
            set { this._ValueColor = value; OnPropertyChanged("ValueColor"); }
        }
        #endregion

        #region Event handlers
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string info)
        {
            // Copies the delegate before testing it, so a handler removed on another thread
            // between the test and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region Constructors
        public RadialGauge()
        {
            this.InitializeComponent();
            // Self as DataContext lets the control's XAML bind straight to these properties.
            this.DataContext = this;

            // Runs with every field at 0, so GaugeValue >= Max holds and the arc starts at the
            // right-hand end point.
            this.RenderGauge();
        }
        #endregion

        #region Methods

        private void RenderGauge()
        {
            Point currentGaugeRenderPoint;

            // Clamps out-of-range values to the fixed end points. These equal the formula's
            // results at 0 and 180 degrees when bgPath has a stroke thickness of 120, giving 60 +
            // 480 = 540 and 60 + 240 = 300.
            if (this.GaugeValue >= this.Max)
            {
                currentGaugeRenderPoint = new Point(540, 300);
            }
            else if (GaugeValue <= this.Min)
            {
                currentGaugeRenderPoint = new Point(60, 300);
            }
            else
            {
                var gaugeValueAngle = FULLRANGE_ANGLE / (Max - Min) * (GaugeValue - Min);
                // Adds 180 degrees so the sweep starts on the left. Because WPF's y axis points
                // down, the sweep passes over the top. For example, with Min 0 and Max 100, a
                // value of 50 gives 90 + 180 = 270 degrees, which is straight up.
                var pointerAngle = Math.PI / 180 * (gaugeValueAngle + START_ANGLE_OFFSET);
                // Centre is offset by half the stroke so the arc lies inside the stroke. At 270
                // degrees, x = 0 + 240 + t/2 and y = -240 + 240 + t/2 = t/2, where t is the
                // thickness.
                var x = GAUGE_AREA_WIDTH * Math.Cos(pointerAngle) + GAUGE_AREA_WIDTH + this.bgPath.StrokeThickness / 2;
                var y = GAUGE_AREA_WIDTH * Math.Sin(pointerAngle) + GAUGE_AREA_WIDTH + this.bgPath.StrokeThickness / 2;

                currentGaugeRenderPoint = new Point(x, y);
            }

            // Only the arc's end point moves. Its start point and size come from the XAML.
            this.arcGauge.Point = currentGaugeRenderPoint;
        }

        #endregion
    }
}
