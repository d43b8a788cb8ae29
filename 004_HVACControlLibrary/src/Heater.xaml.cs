/*
 * Animates a heater while it runs. IsRun toggles the sb_Run storyboard from the control's XAML
 * resources through the overridden Run and Stop methods. The bRun flag guards both, so a repeated
 * start or stop does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class Heater : HVACControl
    {

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }

        public static readonly DependencyProperty IsRunProperty =
            DependencyProperty.Register("IsRun", typeof(bool), typeof(Heater),
            new FrameworkPropertyMetadata(
                new PropertyChangedCallback(OnIsRunPropertyChanged)));

        /// <summary>
        /// Invoked only on an actual value change, so true starts the animation and false stops it.
        /// </summary>
        static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Heater Heater = d as Heater;
            bool bNew = (bool)e.NewValue;

            if (bNew == true)
                Heater.Run();
            else
                Heater.Stop();
        }


        Storyboard sbRun;

        bool bRun = false;

        public Heater()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which loads the resource dictionary holding
            // sb_Run.
            sbRun = (Storyboard)this.Resources["sb_Run"];
        }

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
