/*
 * WPF control that animates an air-conditioning unit. A fan and an arrow storyboard move together,
 * while cooling, heating and Humi indicators are shown or collapsed through bindable Visibility
 * properties. Callers drive everything through Run, for motion only, or through ControlByString
 * with a property name. The flags bFan and bArrow remember the last requested state, so repeating
 * a request does nothing.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Facilities
{
    /// <summary>
    /// Aircon.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Aircon : BaseAnimation, INotifyPropertyChanged
    {
        /// <summary>
        /// Both flags start false, so the first Run(true) actually starts the fan and arrow.
        /// </summary>
        private bool bFan                           = false;
        private bool bArrow                         = false;
        private Storyboard sbArrow;
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string info)
        {
            // Copying the delegate to a local keeps it from turning null between the check and the
            // call if a handler unsubscribes meanwhile.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// Collapsed by default, so each indicator stays hidden until ControlByString switches it
        /// on.
        /// </summary>
        private Visibility _isCooling               = Visibility.Collapsed;
        public  Visibility IsCooling
        {
            get
            {
                return _isCooling;
            }
            set
            {
                _isCooling = value;
                OnPropertyChanged("IsCooling");
            }
        }
        private Visibility _isHeating               = Visibility.Collapsed;
        public Visibility IsHeating
        {
            get
            {
                return _isHeating;
            }
            set
            {
                _isHeating = value;
                OnPropertyChanged("IsHeating");
            }
        }
        private Visibility _isHumi                  = Visibility.Collapsed;
        public Visibility IsHumi
        {
            get
            {
                return _isHumi;
            }
            set
            {
                _isHumi = value;
                OnPropertyChanged("IsHumi");
            }
        }
        public Aircon()
        {
            InitializeComponent();
            // Binding to itself lets XAML bindings on IsCooling, IsHeating and IsHumi resolve
            // against this instance.
            this.DataContext                        = this;
            AniName                                 = "항온항습기";
            // The resource key "ani_arrow" must exist in this control's resources for Ani_Arrow to
            // work.
            sbArrow                                 = (Storyboard)this.Resources["ani_arrow"];
            VarDictionary.Add("Fan", "Fan");
        }
        private void Ani_Fan(bool bRun)
        {
            if (bFan != bRun)
            {
                if (bRun == true)
                {
                    Fan.Run();
                }
                else
                {
                    Fan.Stop();
                }
                bFan                                = bRun;
            }
        }
        public void Ani_Arrow(bool bRun)
        {
            // The state guard matters because calling Begin again on a running storyboard restarts
            // it from the start.
            if (bArrow != bRun)
            {
                if (bRun == true)
                {
                    sbArrow.Begin();
                }
                else
                {
                    sbArrow.Stop();
                }
                bArrow                              = bRun;
            }
        }
        /// <summary>
        /// Run starts or stops the fan and arrow only, and leaves the indicator visibilities
        /// unchanged.
        /// </summary>
        override public void Run(bool bRun)
        {
            Ani_Fan(bRun);
            Ani_Arrow(bRun);
        }
        override public void ControlByString(string prop, bool bRun)
        {
            // This first switch filters names: Fan is handled here and returns, unknown names
            // return with no change, and only the three indicator names reach the second switch.
            switch (prop)
            {
                case "Fan":
                    Ani_Fan(bRun);
                    Ani_Arrow(bRun);
                    return;
                case "Cooling":
                case "Heating":
                case "Humi":
                    break;
                default:
                    return;
            }
            switch (prop)
            {
                // For example, ControlByString("Cooling", true) sets IsCooling to Visible and
                // raises PropertyChanged("IsCooling"), so the bound element appears.
                case "Cooling":
                    if (bRun == true)
                    {
                        IsCooling = Visibility.Visible;
                    }
                    else
                    {
                        IsCooling = Visibility.Collapsed;
                    }
                    break;
                case "Heating":
                    if (bRun == true)
                    {
                        IsHeating = Visibility.Visible;
                    }
                    else
                    {
                        IsHeating = Visibility.Collapsed;
                    }
                    break;
                case "Humi":
                    if (bRun == true)
                    {
                        IsHumi = Visibility.Visible;
                    }
                    else
                    {
                        IsHumi = Visibility.Collapsed;
                    }
                    break;
            }
        }
    }
}
