/*
 * Implements an integer spinner whose plus and minus buttons change Value by Step within Min and
 * Max, and whose XAML binds to the control itself. A press steps once immediately and starts a
 * System.Threading.Timer that repeats the step after 500 ms and then every 100 ms. It also
 * captures the mouse and records the press time and the current Step. Once the button has been
 * held for five seconds, each tick multiplies Step by ten. Release disposes the timer, frees the
 * mouse and restores the Step saved at the press. Timer ticks run on thread-pool threads, so Value
 * and Step also change off the UI thread.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;

namespace XControls
{
    public partial class SpinButton : UserControl, INotifyPropertyChanged
    {
        private int _step;
        private int _max;
        private int _min;
        private int _value;
        /// <summary>
        /// Holds Step as it was when the current press began; release writes it back.
        /// </summary>
        private int _tempStep = 0;

        Timer plusTimer = null;
        Timer minusTimer = null;

        /// <summary>
        /// Press time that the timer callbacks compare against to decide when Step starts growing.
        /// </summary>
        DateTime clickStart;

        public SpinButton()
        {
            InitializeComponent();
            
            this.Value = 0;
            this.Min = 0;
            this.Max = 10;
            this.Step = 1;
            // Making the control its own DataContext lets its XAML bind directly to Value, Min,
            // Max and Step.
            this.DataContext = this;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Fonts follow the rendered heights: a 40-unit button gets 28-unit glyphs, and a
            // 40-unit value border gets 20-unit digits.
            txtPlus.FontSize = btnPlus.ActualHeight * 0.7;
            txtMinus.FontSize = btnMinus.ActualHeight * 0.7;
            txtValue.FontSize = bdValue.ActualHeight * 0.5;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        public int Step
        {
            get
            {
                return _step;
            }

            set
            {
                _step = value;
                this.OnPropertyChanged("Step");
            }
        }

        public int Max
        {
            get
            {
                return _max;
            }

            set
            {
                _max = value;
                this.OnPropertyChanged("Max");
            }
        }

        public int Min
        {
            get
            {
                return _min;
            }

            set
            {
                _min = value;
                this.OnPropertyChanged("Min");
            }
        }

        public int Value
        {
            get
            {
                return _value;
            }

            set
            {
                // Setting Value directly is not range-checked; only the button steps respect Min
                // and Max.
                _value = value;
                this.OnPropertyChanged("Value");
            }
        }

        private void IncreaseValue()
        {
            // Widening to long keeps Value + Step from wrapping: Value 2147483640 with Step 10
            // gives 2147483650, which fails the Max check instead of turning negative.
            var tempValue = (long)Value + Step;

            // A step that would overshoot is dropped, not clamped: Value 8, Step 5, Max 10 leaves
            // Value at 8.
            if (tempValue > Max)
                return;

            Value = (int)tempValue;
        }

        private void DecreaseValue()
        {
            var tempValue = (long)Value - Step;

            // The same rule applies downward: Value 3, Step 5, Min 0 leaves Value at 3.
            if (tempValue < Min)
                return;

            Value = (int)tempValue;
        }

        #region Plus Navigation

        private void PlusTimerCallback(Object state)
        {
            // After five seconds held, every 100 ms tick multiplies Step by ten, so Step 1 becomes
            // 10, then 100, and so on until release or until a larger Step would not fit in an int.
            if ((DateTime.Now - clickStart).TotalSeconds >= 5 && Step <= int.MaxValue / 10 && Step >= int.MinValue / 10)
                Step *= 10;

            IncreaseValue();
        }

        private void btnPlus_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            plusTimer = new Timer(this.PlusTimerCallback, null, 500, 100);

            // Mouse capture routes the button-up to this button even if the pointer has moved off
            // it, so the release still stops the timer.
            btnPlus.CaptureMouse();
            this.IncreaseValue();

            clickStart = DateTime.Now;
            // The first tick is 500 ms away, so the callback reads clickStart and the saved Step
            // after they are set here.
            _tempStep = Step;
        }

        private void btnPlus_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // An up event with no running timer is ignored.
            if (plusTimer == null)
                return;

            plusTimer.Dispose();
            plusTimer = null;
            btnPlus.ReleaseMouseCapture();

            // Undoes any tenfold growth from a long hold.
            Step = _tempStep;
        }

        #endregion Plus Navigation

        #region Minus Navigation

        private void MinusTimerCallback(Object state)
        {
            if ((DateTime.Now - clickStart).TotalSeconds >= 5 && Step <= int.MaxValue / 10 && Step >= int.MinValue / 10)
                Step *= 10;

            // Repeats the minus step on each tick; the five-second growth rule matches
            // PlusTimerCallback.
            DecreaseValue();
        }

        private void btnMinus_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            minusTimer = new Timer(MinusTimerCallback, null, 500, 100);
            btnMinus.CaptureMouse();
            DecreaseValue();

            clickStart = DateTime.Now;
            _tempStep = Step;
        }

        private void btnMinus_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (minusTimer == null)
                return;

            minusTimer.Dispose();
            minusTimer = null;
            btnMinus.ReleaseMouseCapture();

            Step = _tempStep;
        }

        #endregion Minus Navigation
    }
}
