/*
 * Displays ten numbered outputs, each with an integer state (IsOut1–IsOut10) and a text label
 * (Out1Name–Out10Name). These are dependency properties that the control's XAML can bind to
 * through the DataContext set in the constructor. A click never changes a state. Each numbered
 * click handler only reports the output number and its current state through OnChangeOutSign, and
 * any change is left to the subscriber, which may write a new value back into the matching IsOut
 * property. Run(false) clears all ten states to 0, while Run(true) leaves them untouched.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace Facilities
{
    /// <summary>
    /// Carries which output a click refers to and the state it had at that moment. Number runs from
    /// 1 to 10 as set by the OutSignBoard10 handlers. IsOn is the raw integer copied from the
    /// matching IsOut property, not a bool, so any value stored there is passed through unchanged.
    /// </summary>
    public class ChangeOutSignEventArgs : EventArgs
    {
        public int Number { get; set; }
        public int IsOn { get; set; }

        /// <summary>
        /// Stores both arguments as given with no range check; for example, a click on output 3
        /// while IsOut3 holds 1 produces Number 3 and IsOn 1.
        /// </summary>
        public ChangeOutSignEventArgs(int number, int bOn)
        {
            Number = number;
            IsOn = bOn;
        }
    }

    public partial class OutSignBoard10 : BaseAnimation
    {
        /// <summary>
        /// Handler signature for OnChangeOutSign, following the sender-plus-arguments pattern of
        /// standard .NET events.
        /// </summary>
        public delegate void ChangeOutSignEventHandler(Object sender, ChangeOutSignEventArgs e);

        /// <summary>
        /// Raised only from the click handlers below, and only when at least one subscriber is
        /// attached; with no subscriber a click has no effect at all.
        /// </summary>
        public event ChangeOutSignEventHandler OnChangeOutSign;

        /// <summary>
        /// State of output 1, defaulting to 0. Registering it as a dependency property lets XAML
        /// bindings and triggers follow changes to the value, and the same pattern with the same
        /// default repeats for outputs 2 through 10.
        /// </summary>
        public static readonly DependencyProperty IsOut1Property =
            DependencyProperty.Register("IsOut1", typeof(int), typeof(OutSignBoard10), new FrameworkPropertyMetadata(0));

        /// <summary>
        /// Wrapper over the dependency property. It must stay a plain GetValue/SetValue
        /// pass-through, because WPF bindings read and write the dependency property directly and
        /// would skip any extra logic placed here.
        /// </summary>
        public int IsOut1
        {
            get { return (int)GetValue(IsOut1Property); }
            set { SetValue(IsOut1Property, value); }
        }

        public static readonly DependencyProperty IsOut2Property =
            DependencyProperty.Register("IsOut2", typeof(int), typeof(OutSignBoard10), new FrameworkPropertyMetadata(0));

        public int IsOut2
        {
            get { return (int)GetValue(IsOut2Property); }
            set { SetValue(IsOut2Property, value); }
        }

        public static readonly DependencyProperty IsOut3Property =
            DependencyProperty.Register("IsOut3", typeof(int), typeof(OutSignBoard10), new FrameworkPropertyMetadata(0));

        public int IsOut3
        {
            get { return (int)GetValue(IsOut3Property); }
            set { SetValue(IsOut3Property, value); }
        }

        public static readonly DependencyProperty IsOut4Property =
            DependencyProperty.Register("IsOut4", typeof(int), typeof(OutSignBoard10), new FrameworkPropertyMetadata(0));

        public int IsOut4
        {
            get { return (int)GetValue(IsOut4Property); }
            set { SetValue(IsOut4Property, value); }
        }

        public static readonly DependencyProperty IsOut5Property =
            DependencyProperty.Register("IsOut5", typeof(int), typeof(OutSignBoard10), new FrameworkPropertyMetadata(0));

        public int IsOut5
        {
            get { return (int)GetValue(IsOut5Property); }
            set { SetValue(IsOut5Property, value); }
        }

        public static readonly DependencyProperty IsOut6Property =
            DependencyProperty.Register("IsOut6", typeof(int), typeof(OutSignBoard10), new FrameworkPropertyMetadata(0));

        public int IsOut6
        {
            get { return (int)GetValue(IsOut6Property); }
            set { SetValue(IsOut6Property, value); }
        }

        public static readonly DependencyProperty IsOut7Property =
            DependencyProperty.Register("IsOut7", typeof(int), typeof(OutSignBoard10), new FrameworkPropertyMetadata(0));

        public int IsOut7
        {
            get { return (int)GetValue(IsOut7Property); }
            set { SetValue(IsOut7Property, value); }
        }

        public static readonly DependencyProperty IsOut8Property =
            DependencyProperty.Register("IsOut8", typeof(int), typeof(OutSignBoard10), new FrameworkPropertyMetadata(0));

        public int IsOut8
        {
            get { return (int)GetValue(IsOut8Property); }
            set { SetValue(IsOut8Property, value); }
        }

        public static readonly DependencyProperty IsOut9Property =
            DependencyProperty.Register("IsOut9", typeof(int), typeof(OutSignBoard10), new FrameworkPropertyMetadata(0));

        public int IsOut9
        {
            get { return (int)GetValue(IsOut9Property); }
            set { SetValue(IsOut9Property, value); }
        }

        public static readonly DependencyProperty IsOut10Property =
            DependencyProperty.Register("IsOut10", typeof(int), typeof(OutSignBoard10), new FrameworkPropertyMetadata(0));

        public int IsOut10
        {
            get { return (int)GetValue(IsOut10Property); }
            set { SetValue(IsOut10Property, value); }
        }

        /// <summary>
        /// Display label for output 1, defaulting to an empty string. Labels 2 through 10 follow
        /// the same pattern and are never touched by Run or the click handlers.
        /// </summary>
        public static readonly DependencyProperty Out1NameProperty =
            DependencyProperty.Register("Out1Name", typeof(string), typeof(OutSignBoard10), new FrameworkPropertyMetadata(""));

        public string Out1Name
        {
            get { return (string)GetValue(Out1NameProperty); }
            set { SetValue(Out1NameProperty, value); }
        }

        public static readonly DependencyProperty Out2NameProperty =
            DependencyProperty.Register("Out2Name", typeof(string), typeof(OutSignBoard10), new FrameworkPropertyMetadata(""));

        public string Out2Name
        {
            get { return (string)GetValue(Out2NameProperty); }
            set { SetValue(Out2NameProperty, value); }
        }

        public static readonly DependencyProperty Out3NameProperty =
            DependencyProperty.Register("Out3Name", typeof(string), typeof(OutSignBoard10), new FrameworkPropertyMetadata(""));

        public string Out3Name
        {
            get { return (string)GetValue(Out3NameProperty); }
            set { SetValue(Out3NameProperty, value); }
        }

        public static readonly DependencyProperty Out4NameProperty =
            DependencyProperty.Register("Out4Name", typeof(string), typeof(OutSignBoard10), new FrameworkPropertyMetadata(""));

        public string Out4Name
        {
            get { return (string)GetValue(Out4NameProperty); }
            set { SetValue(Out4NameProperty, value); }
        }

        public static readonly DependencyProperty Out5NameProperty =
            DependencyProperty.Register("Out5Name", typeof(string), typeof(OutSignBoard10), new FrameworkPropertyMetadata(""));

        public string Out5Name
        {
            get { return (string)GetValue(Out5NameProperty); }
            set { SetValue(Out5NameProperty, value); }
        }

        public static readonly DependencyProperty Out6NameProperty =
            DependencyProperty.Register("Out6Name", typeof(string), typeof(OutSignBoard10), new FrameworkPropertyMetadata(""));

        public string Out6Name
        {
            get { return (string)GetValue(Out6NameProperty); }
            set { SetValue(Out6NameProperty, value); }
        }

        public static readonly DependencyProperty Out7NameProperty =
            DependencyProperty.Register("Out7Name", typeof(string), typeof(OutSignBoard10), new FrameworkPropertyMetadata(""));

        public string Out7Name
        {
            get { return (string)GetValue(Out7NameProperty); }
            set { SetValue(Out7NameProperty, value); }
        }

        public static readonly DependencyProperty Out8NameProperty =
            DependencyProperty.Register("Out8Name", typeof(string), typeof(OutSignBoard10), new FrameworkPropertyMetadata(""));

        public string Out8Name
        {
            get { return (string)GetValue(Out8NameProperty); }
            set { SetValue(Out8NameProperty, value); }
        }

        public static readonly DependencyProperty Out9NameProperty =
            DependencyProperty.Register("Out9Name", typeof(string), typeof(OutSignBoard10), new FrameworkPropertyMetadata(""));

        public string Out9Name
        {
            get { return (string)GetValue(Out9NameProperty); }
            set { SetValue(Out9NameProperty, value); }
        }

        public static readonly DependencyProperty Out10NameProperty =
            DependencyProperty.Register("Out10Name", typeof(string), typeof(OutSignBoard10), new FrameworkPropertyMetadata(""));

        public string Out10Name
        {
            get { return (string)GetValue(Out10NameProperty); }
            set { SetValue(Out10NameProperty, value); }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates LayoutRoot from the XAML. Setting
        /// LayoutRoot's DataContext to this control afterwards makes relative bindings inside the
        /// layout resolve against the IsOut and OutName properties above.
        /// </summary>
        public OutSignBoard10()
        {
            this.InitializeComponent();
            AniName = "출력상태";

            this.LayoutRoot.DataContext = this;
        }

        /// <summary>
        /// Only the stop case does anything: passing false resets every output state to 0. Passing
        /// true keeps the current states, so a later start does not restore values cleared by an
        /// earlier stop.
        /// </summary>
        override public void Run(bool bRun)
        {
            if (!bRun)
            {
                IsOut1 = 0;
                IsOut2 = 0;
                IsOut3 = 0;
                IsOut4 = 0;
                IsOut5 = 0;
                IsOut6 = 0;
                IsOut7 = 0;
                IsOut8 = 0;
                IsOut9 = 0;
                IsOut10 = 0;
            }
        }

        /// <summary>
        /// Reports output 1 with its current state rather than toggling it. A subscriber that wants
        /// a toggle must compute the new value, for example 1 from 0, and assign IsOut1 itself.
        /// Handlers btn2_Click to btn10_Click differ only in the number and property used.
        /// </summary>
        private void btn1_Click(object sender, RoutedEventArgs e)
        {
            // The null check avoids invoking an event with no subscribers, which would throw a
            // NullReferenceException.
            if (OnChangeOutSign != null)
            {
                OnChangeOutSign(this, new ChangeOutSignEventArgs(1, IsOut1));
            }
        }

        private void btn2_Click(object sender, RoutedEventArgs e)
        {
            if (OnChangeOutSign != null)
            {
                OnChangeOutSign(this, new ChangeOutSignEventArgs(2, IsOut2));
            }
        }

        private void btn3_Click(object sender, RoutedEventArgs e)
        {
            if (OnChangeOutSign != null)
            {
                OnChangeOutSign(this, new ChangeOutSignEventArgs(3, IsOut3));
            }
        }

        private void btn4_Click(object sender, RoutedEventArgs e)
        {
            if (OnChangeOutSign != null)
            {
                OnChangeOutSign(this, new ChangeOutSignEventArgs(4, IsOut4));
            }
        }

        private void btn5_Click(object sender, RoutedEventArgs e)
        {
            if (OnChangeOutSign != null)
            {
                OnChangeOutSign(this, new ChangeOutSignEventArgs(5, IsOut5));
            }
        }

        private void btn6_Click(object sender, RoutedEventArgs e)
        {
            if (OnChangeOutSign != null)
            {
                OnChangeOutSign(this, new ChangeOutSignEventArgs(6, IsOut6));
            }
        }

        private void btn7_Click(object sender, RoutedEventArgs e)
        {
            if (OnChangeOutSign != null)
            {
                OnChangeOutSign(this, new ChangeOutSignEventArgs(7, IsOut7));
            }
        }

        private void btn8_Click(object sender, RoutedEventArgs e)
        {
            if (OnChangeOutSign != null)
            {
                OnChangeOutSign(this, new ChangeOutSignEventArgs(8, IsOut8));
            }
        }

        private void btn9_Click(object sender, RoutedEventArgs e)
        {
            if (OnChangeOutSign != null)
            {
                OnChangeOutSign(this, new ChangeOutSignEventArgs(9, IsOut9));
            }
        }

        private void btn10_Click(object sender, RoutedEventArgs e)
        {
            if (OnChangeOutSign != null)
            {
                // Last of the ten handlers: number 10 pairs with IsOut10, so in every handler the
                // event number matches the property it reads.
                OnChangeOutSign(this, new ChangeOutSignEventArgs(10, IsOut10));
            }
        }
    }
}
