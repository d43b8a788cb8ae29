namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: state shown by HVAC_BrivitoPreCooling: HVAC_BGModel plus the return fan and the damper.
    /// Every setter notifies, as the other control models do.
    /// </summary>
    public class HVAC_BrivitoPreCoolingModel : HVAC_BGModel
    {
        private bool _IsRunRF;
        private bool _IsShowRF;
        private bool _IsOpenDamper;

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

        public bool IsOpenDamper
        {
            get { return _IsOpenDamper; }
            set { _IsOpenDamper = value; NotifyPropertyChanged("IsOpenDamper"); }
        }
    }
}
