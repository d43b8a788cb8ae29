/*
 * A WPF control that plays or stops the storyboard stored under "sb_Run" in its resources, driven
 * either by binding the IsRun dependency property or by calling Run and Stop directly. The
 * property callback sends true to Run and false to Stop, and the bRun flag makes repeated calls to
 * either one do nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class BrireRixFan : HVACControl
    {
        #region Fields

        private Storyboard sbRun;
        /// <summary>
        /// True between a Begin and the next Stop; guards against restarting a running storyboard.
        /// </summary>
        private bool bRun;

        #endregion

        #region Constructor

        public BrireRixFan()
        {
            this.InitializeComponent();

            // Must follow InitializeComponent, which loads the resources this lookup reads.
            this.sbRun = (Storyboard)this.Resources["sb_Run"];
        }

        #endregion

        #region DependencyProperty

        /// <summary>
        /// No default is given, so IsRun starts false; the callback runs only when the value
        /// actually changes.
        /// </summary>
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(BrireRixFan), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsRunPropertyChanged)));

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }

        #endregion

        #region DependencyPropertyChanged

        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrireRixFan control = d as BrireRixFan;
            bool value_ = (bool)e.NewValue;

            if(value_)
            {
                control.Run();
            }
            else
            {
                control.Stop();
            }
        }

        #endregion

        #region Methods

        public override void Run()
        {
            if(!bRun)
            {
                sbRun.Begin();
                bRun = true;
            }
        }

        public override void Stop()
        {
            if(bRun)
            {
                sbRun.Stop();
                bRun = false;
            }
        }

        #endregion
    }
}
