/*
 * Shows or hides a warning ellipse on a damper control through a bindable IsWarning property. Each
 * change of that property calls Visible or Collapsed, which switch the ellipse only when the
 * private flag says it is in the other state.
 */
using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for Damper3.xaml
    /// </summary>
    public partial class Damper3 : HVACControl
    {
        /// <summary>
        /// The metadata gives no default, so IsWarning starts false, and the callback runs only
        /// when the new value differs from the old one.
        /// </summary>
        public static readonly DependencyProperty IsWarningProperty =
            DependencyProperty.Register("IsWarning", typeof(bool), typeof(Damper3),
            new FrameworkPropertyMetadata(OnIsWarningPropertyChanged));

        /// <summary>
        /// Remembers the state last set by Visible or Collapsed, so calling either twice in a row
        /// changes nothing.
        /// </summary>
        private bool bWarning = false;

        public bool IsWarning
        {
            get { return (bool)GetValue(IsWarningProperty); }
            set { SetValue(IsWarningProperty, value); }
        }

        private static void OnIsWarningPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            Damper3 damper = d as Damper3;
            bool warning = (bool)e.NewValue;
            if (warning)
            {
                damper.Visible();
            }
            else
            {
                damper.Collapsed();
            }
        }

        public Damper3()
        {
            InitializeComponent();
        }

        public void Visible()
        {
            if(!bWarning)
            {
                elpWarning.Visibility = Visibility.Visible;
                bWarning = true;
            }
        }

        public void Collapsed()
        {
            if(bWarning)
            {
                elpWarning.Visibility = Visibility.Collapsed;
                bWarning = false;
            }
        }
    }
}
