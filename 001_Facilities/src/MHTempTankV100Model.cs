/*
 * Holds a set of values meant for data binding: four string readings (upper and lower for a "High"
 * and a "Mid" tank), four matching on/off flags, and an integer state. Every setter compares the
 * new value with the stored one, stores it, and only then raises PropertyChanged with the
 * property's own name. Listeners are therefore told only about real changes, and no setter checks
 * or converts values.
 */
using System.ComponentModel;

namespace Facilities
{
    public class MHTempTankV100Model : INotifyPropertyChanged
    {          
        /// <summary>
        /// The empty constructor leaves strings null, flags false and TankState 0, and raises no
        /// events.
        /// </summary>
        public MHTempTankV100Model()
        {
          
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            // With no subscribers, a change is stored silently.
            if (PropertyChanged != null)
            {
                // Listeners match on this string, so it must equal the property name exactly, or
                // updates for that property are missed.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        private string _highTempTankUpper;
        public string HighTempTankUpper
        {
            get
            {
                return _highTempTankUpper;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string raises
                // nothing, while going from null to any text counts as a change.
                if (_highTempTankUpper != value)
                {
                    _highTempTankUpper = value;
                    NotifyPropertyChanged("HighTempTankUpper");
                }
            }
        }
        private string _highTempTankLower;
        public string HighTempTankLower
        {
            get
            {
                return _highTempTankLower;
            }
            set
            {
                if (_highTempTankLower != value)
                {
                    _highTempTankLower = value;
                    NotifyPropertyChanged("HighTempTankLower");
                }
            }
        }
        private string _midTempTankUpper;
        public string MidTempTankUpper
        {
            get
            {
                return _midTempTankUpper;
            }
            set
            {
                if (_midTempTankUpper != value)
                {
                    _midTempTankUpper = value;
                    NotifyPropertyChanged("MidTempTankUpper");
                }
            }
        }

        private string _midTempTankLower;
        public string MidTempTankLower
        {
            get
            {
                return _midTempTankLower;
            }
            set
            {
                if (_midTempTankLower != value)
                {
                    _midTempTankLower = value;
                    NotifyPropertyChanged("MidTempTankLower");
                }
            }
        }
        /// <summary>
        /// The field name differs from the property name, but the event must carry the property
        /// name, as it does below.
        /// </summary>
        private bool _bUseMidUpperTemp;
        public bool IsUseMidUpperTemp
        {
            get
            {
                return _bUseMidUpperTemp;
            }
            set
            {
                // Setting false on a new object matches the default, so no event fires.
                if (_bUseMidUpperTemp != value )
                {
                    _bUseMidUpperTemp = value;
                    NotifyPropertyChanged("IsUseMidUpperTemp");                   
                }
            }
        }

        private bool _bUseMidLowerTemp;
        public bool IsUseMidLowerTemp
        {
            get
            {
                return _bUseMidLowerTemp;
            }
            set
            {
                if (_bUseMidLowerTemp != value )
                {
                    _bUseMidLowerTemp = value;
                    NotifyPropertyChanged("IsUseMidLowerTemp");
                }
            }
        }
        private bool _bUseHighUpperTemp;
        public bool IsUseHighUpperTemp
        {
            get
            {
                return _bUseHighUpperTemp;
            }
            set
            {
                if (_bUseHighUpperTemp != value)
                {
                    _bUseHighUpperTemp = value;
                    NotifyPropertyChanged("IsUseHighUpperTemp");
                }
            }
        }
        private bool _bUseHighLowerTemp;
        public bool IsUseHighLowerTemp
        {
            get
            {
                return _bUseHighLowerTemp;
            }
            set
            {
                if (_bUseHighLowerTemp != value)
                {
                    _bUseHighLowerTemp = value;
                    NotifyPropertyChanged("IsUseHighLowerTemp");
                }
            }
        }
        private int _tankState;
        /// <summary>
        /// Accepts any int without range checks.
        /// </summary>
        public int TankState
        {
            get
            {
                return _tankState;
            }
            set
            {
                // On a new object, setting 0 raises nothing because 0 is the default.
                if(_tankState != value)
                {
                    _tankState = value;
                    NotifyPropertyChanged("TankState");
                }
            }
        }   
       
    }
}
