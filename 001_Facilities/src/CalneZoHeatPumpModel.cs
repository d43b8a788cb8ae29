using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the heat pump view: temperatures and
    /// pressures shown as text. The view keeps it as its "model" resource; each setter raises a change
    /// notification for its own property when the value differs.
    /// </summary>
    public class CalneZoHeatPumpModel : BaseViewModel
    {
        private string _dischargeTemp;
        private string _hP;
        private string _indoorTemp;
        private string _lP;
        private string _oATemp;
        private string _setting_IndoorTemp;

        public string DischargeTemp
        {
            get { return _dischargeTemp; }
            set
            {
                if (_dischargeTemp != value)
                {
                    _dischargeTemp = value;
                    NotifyPropertyChanged("DischargeTemp");
                }
            }
        }

        public string HP
        {
            get { return _hP; }
            set
            {
                if (_hP != value)
                {
                    _hP = value;
                    NotifyPropertyChanged("HP");
                }
            }
        }

        public string IndoorTemp
        {
            get { return _indoorTemp; }
            set
            {
                if (_indoorTemp != value)
                {
                    _indoorTemp = value;
                    NotifyPropertyChanged("IndoorTemp");
                }
            }
        }

        public string LP
        {
            get { return _lP; }
            set
            {
                if (_lP != value)
                {
                    _lP = value;
                    NotifyPropertyChanged("LP");
                }
            }
        }

        public string OATemp
        {
            get { return _oATemp; }
            set
            {
                if (_oATemp != value)
                {
                    _oATemp = value;
                    NotifyPropertyChanged("OATemp");
                }
            }
        }

        public string Setting_IndoorTemp
        {
            get { return _setting_IndoorTemp; }
            set
            {
                if (_setting_IndoorTemp != value)
                {
                    _setting_IndoorTemp = value;
                    NotifyPropertyChanged("Setting_IndoorTemp");
                }
            }
        }

        /// <summary>
        /// Back to the state of a new model: no values, everything off.
        /// </summary>
        public void Init()
        {
            _dischargeTemp = null;
            _hP = null;
            _indoorTemp = null;
            _lP = null;
            _oATemp = null;
            _setting_IndoorTemp = null;
            NotifyPropertyChanged(string.Empty);
        }
    }
}
