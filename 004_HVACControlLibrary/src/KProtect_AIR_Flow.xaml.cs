/*
 * Animated HVAC control that plays the "sb_Run" storyboard while its IsRun dependency property is
 * true and stops it when IsRun is false. A change to IsRun goes through a static callback to Run
 * or Stop, and a private flag keeps the storyboard from being begun or stopped twice. Four polygon
 * properties raise PropertyChanged, and the control is its own DataContext so XAML bindings can
 * read them.
 */
namespace HVACControlLibrary
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using System.Xml.Serialization;

    

    /// <summary>
    /// KProtect AIR Flow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class KProtectAIRFlow : HVACControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The metadata registers OnIsRunPropertyChanged, so a change to IsRun from code, a binding
        /// or a style starts or stops the animation.
        /// </summary>
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(KProtectAIRFlow), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));


        Storyboard sbRun = null;
        /// <summary>
        /// Run and Stop check this flag so that repeated calls do not restart or re-stop sbRun.
        /// </summary>
        private bool bRun = false;

        private System.Windows.Shapes.Polygon frame1;
        private System.Windows.Shapes.Polygon frame2;
        private System.Windows.Shapes.Polygon frame3;
        private System.Windows.Shapes.Polygon frame4;

        public System.Windows.Shapes.Polygon Frame1 {
            get {
                return this.frame1;
            }
            set {
                this.frame1 = value;
                this.OnPropertyChanged("Frame1");
            }
        }

        public System.Windows.Shapes.Polygon Frame2 {
            get {
                return this.frame2;
            }
            set {
                this.frame2 = value;
                this.OnPropertyChanged("Frame2");
            }
        }

        public System.Windows.Shapes.Polygon Frame3 {
            get {
                return this.frame3;
            }
            set {
                this.frame3 = value;
                this.OnPropertyChanged("Frame3");
            }
        }

        public System.Windows.Shapes.Polygon Frame4 {
            get {
                return this.frame4;
            }
            set {
                this.frame4 = value;
                this.OnPropertyChanged("Frame4");
            }
        }

             public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string info)
        {
            
                if ((this.PropertyChanged != null))
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
                }
        }


        public KProtectAIRFlow()
        {
            InitializeComponent();

            // Requires a Storyboard under the key "sb_Run" in the resources that
            // InitializeComponent loads.
            sbRun = (Storyboard)this.Resources["sb_Run"];

            this.DataContext = this;
        }

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }
        static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            KProtectAIRFlow ctl = d as KProtectAIRFlow;

            // WPF calls this only when the value actually changes, so setting IsRun to true twice
            // reaches Run once.
            bool isRun = (bool)e.NewValue;

            if (isRun)
                ctl.Run();
            else
                ctl.Stop();
        }
        public override void Run()
        {

           // An empty property name tells bindings that every property changed, so the Frame
           // bindings refresh on each Run call, even when the storyboard is already running.
           OnPropertyChanged("");
            if (!bRun)
            {

           
                sbRun.Begin();
                bRun = true;
            }
        }
        public override void Stop()
        {
            if (bRun)
            {
                // Clearing the flag afterwards lets a later Run begin the storyboard again.
                sbRun.Stop();

                bRun = false;
            }
        }
    }
}
