/*
 * A window that starts its Storyboard1 animation when loaded and closes itself once a
 * DispatcherTimer fires. The delay is given in seconds: 3 by default, or the value passed to the
 * constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Animation;

namespace XControls
{
    /// <summary>
    /// AutoCloseWaitWnd.xaml 的交互逻辑
    /// </summary>
    public partial class AutoCloseWaitWnd : Window
    {
        private int interval = 3;
        public AutoCloseWaitWnd()
        {
            InitializeComponent();
        }

        public AutoCloseWaitWnd(int _interval)
        {
            this.InitializeComponent();
            interval = _interval;
        }
        void Window_Loaded(object sender, RoutedEventArgs e)
        {

            // Storyboard1 must be a Storyboard in the window's resources; otherwise b1 is null and
            // Begin throws.
            Storyboard b1 = this.Resources["Storyboard1"] as Storyboard;
            b1.Begin();

            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(interval);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        void timer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer _timer = (DispatcherTimer)sender;
            // Stopping the timer and detaching the handler makes the close run only once;
            // otherwise the timer would keep ticking after the window has closed.
            _timer.Stop();
            _timer.Tick -= new EventHandler(timer_Tick);
            this.Close();
        }
    }
}
