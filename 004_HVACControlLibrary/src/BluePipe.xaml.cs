/*
 * Animates flow in a pipe with the sb_Flow storyboard, switched on and off by the bindable IsRun
 * property. Setting IsRun to true or false calls Run or Stop. The publicly readable bRun reports
 * whether the storyboard has been started here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class BluePipe : HVACControl
    {
        public static readonly DependencyProperty IsRunProperty =
            DependencyProperty.Register("IsRun", typeof(bool), typeof(BluePipe),
            new FrameworkPropertyMetadata(OnIsRunPropertyChanged));
        public bool IsRun
        {
            get
            {
                return (bool)GetValue(IsRunProperty);
            }
            set
            {
                SetValue(IsRunProperty, value);
            }
        }

        /// <summary>
        /// Only Run and Stop set this value, and outside code can read it but not change it. It can
        /// differ from IsRun when Run or Stop is called directly.
        /// </summary>
        public bool bRun { get; private set; }

        Storyboard sb;


        public BluePipe():base()
        {
            InitializeComponent();
            sb = (Storyboard)this.Resources["sb_Flow"];
        }


        static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BluePipe us = d as BluePipe;
            bool value = (bool)e.NewValue;
            if (value == true)
            {
                us.Run();
            }
            else
            {
                us.Stop();
            }
        }

        /// <summary>
        /// Begins sb_Flow only when it is not already started, so two Run calls in a row start it
        /// once.
        /// </summary>
        public override void Run()
        {
            if (bRun == false)
            {
                sb.Begin();
                bRun = true;
            }
        }
        /// <summary>
        /// Guarded in the same way as Run, so calling Stop before any Run leaves the storyboard
        /// untouched.
        /// </summary>
        public override void Stop()
        {
            if (bRun)
            {
                sb.Stop();
                bRun = false;
            }
        }
    }
}
