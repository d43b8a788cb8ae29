/*
 * Drives a warning animation for the heat exchanger control. Setting IsWarning to true starts two
 * storyboards taken from the control's XAML resources, and setting it to false stops both. The
 * bWarning flag means a repeated start or stop does nothing, whether it comes through the property
 * or a direct call.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class HeatExchanger4 : HVACControl
    {

        public bool IsWarning
        {
            get { return (bool)GetValue(IsWarningProperty); }
            set { SetValue(IsWarningProperty, value); }
        }

        public static readonly DependencyProperty IsWarningProperty =
            DependencyProperty.Register("IsWarning", typeof(bool), typeof(HeatExchanger4),
            new FrameworkPropertyMetadata(
                new PropertyChangedCallback(OnIsWarningPropertyChanged)));

        /// <summary>
        /// Runs only when the value actually changes: true calls WarningRun and false calls
        /// WarningStop.
        /// </summary>
        static void OnIsWarningPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HeatExchanger4 HeatExchanger4 = d as HeatExchanger4;
            bool bNew = (bool)e.NewValue;

            if (bNew == true)
                HeatExchanger4.WarningRun();
            else
                HeatExchanger4.WarningStop();
        }

        Storyboard sbWarning;
        Storyboard sbWarning2;

        /// <summary>
        /// Records whether both storyboards are running, and starts false to match the property's
        /// default.
        /// </summary>
        bool bWarning = false;

        public HeatExchanger4()
        {
            InitializeComponent();
            // The lookup must follow InitializeComponent, which loads the XAML that defines these
            // resources.
            sbWarning = (Storyboard)this.Resources["sb_Warning"];
            sbWarning2 = (Storyboard)this.Resources["sb_Warning2"];
        }

        public void WarningRun()
        {
            if (bWarning == false)
            {
                sbWarning.Begin();
                sbWarning2.Begin();
                bWarning = true;
            }
        }

        public void WarningStop()
        {
            if (bWarning == true)
            {
                sbWarning.Stop();
                sbWarning2.Stop();
                bWarning = false;
            }
        }
    }
}
