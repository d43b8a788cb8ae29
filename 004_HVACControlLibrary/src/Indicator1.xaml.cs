/*
 * Shows a run state and a warning state on one indicator, each backed by its own storyboard from
 * the XAML resources. IsRun drives Run and Stop, and IsWarning drives WarningRun and WarningStop.
 * The two pairs share no state, so both animations can play at once. Each pair has its own flag,
 * so a repeated start or stop is ignored whether it comes from a property or a direct call.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class Indicator1: HVACControl
    {

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }

        public bool IsWarning
        {
            get { return (bool)GetValue(IsWarningProperty); }
            set { SetValue(IsWarningProperty, value); }
        }

        public static readonly DependencyProperty IsWarningProperty =
            DependencyProperty.Register("IsWarning", typeof(bool), typeof(Indicator1),
            new FrameworkPropertyMetadata(
                new PropertyChangedCallback(OnIsWarningPropertyChanged)));

        /// <summary>
        /// Neither property sets a default in its metadata, so both start as false and the first
        /// set to true triggers its callback.
        /// </summary>
        public static readonly DependencyProperty IsRunProperty =
            DependencyProperty.Register("IsRun", typeof(bool), typeof(Indicator1),
            new FrameworkPropertyMetadata(
                new PropertyChangedCallback(OnIsRunPropertyChanged)));



        static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Indicator1 indicator1 = d as Indicator1;
            bool bNew = (bool)e.NewValue;

            if (bNew == true)
                indicator1.Run();
            else
                indicator1.Stop();
        }
        static void OnIsWarningPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Indicator1 indicator1 = d as Indicator1;
            bool bNew = (bool)e.NewValue;

            if (bNew == true)
                indicator1.WarningRun();
            else
                indicator1.WarningStop();
        }

        Storyboard sbRun;
        Storyboard sbWarning;

        /// <summary>
        /// Each flag records whether its storyboard was begun by this control, and changes only
        /// inside the matching start and stop methods.
        /// </summary>
        bool bRun = false;
        bool bWarning = false;

        public Indicator1()
        {
            InitializeComponent();
            sbRun = (Storyboard)this.Resources["sb_Run"];
            sbWarning = (Storyboard)this.Resources["sb_Warning"];
        }

        public void WarningRun()
        {
            if (bWarning == false)
            {
                sbWarning.Begin();
                bWarning = true;
            }
        }

        public void WarningStop()
        {
            if (bWarning == true)
            {
                sbWarning.Stop();
                bWarning = false;
            }
        }

        /// <summary>
        /// Overrides the base run method. When bRun is already true, a second call leaves the
        /// running animation alone instead of restarting it.
        /// </summary>
        public override void Run()
        {
            if (bRun == false)
            {
                sbRun.Begin();
                bRun = true;
            }
        }

        public override void Stop()
        {
            if (bRun == true)
            {
                sbRun.Stop();
                bRun = false;
            }
        }
    }
}
