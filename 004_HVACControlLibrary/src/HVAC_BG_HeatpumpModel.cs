namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: state shown by HVAC_BG_Heatpump: HVAC_BGModel plus the return fan and the EC step.
    /// Every setter notifies, as the other control models do.
    /// </summary>
    public class HVAC_BG_HeatpumpModel : HVAC_BGModel
    {
        private bool _IsRunRF;
        private bool _IsShowRF;
        private bool _IsOnEC;
        private string _CountEC;
        private bool _ShowCountEC;

        public bool IsRunRF
        {
            get { return _IsRunRF; }
            set { _IsRunRF = value; NotifyPropertyChanged("IsRunRF"); }
        }

        public bool IsShowRF
        {
            get { return _IsShowRF; }
            set { _IsShowRF = value; NotifyPropertyChanged("IsShowRF"); }
        }

        public bool IsOnEC
        {
            get { return _IsOnEC; }
            set { _IsOnEC = value; NotifyPropertyChanged("IsOnEC"); }
        }

        public string CountEC
        {
            get { return _CountEC; }
            set { _CountEC = value; NotifyPropertyChanged("CountEC"); }
        }

        public bool ShowCountEC
        {
            get { return _ShowCountEC; }
            set { _ShowCountEC = value; NotifyPropertyChanged("ShowCountEC"); }
        }
    }
}
