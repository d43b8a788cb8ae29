/*
 * Holds bindable status for one unit: six state flags plus set and current values, a remaining
 * time and several tank and timing readings kept as text. Each setter writes its backing field and
 * then raises NotifyPropertyChanged with the property's name, with no check for an unchanged
 * value. The flags are independent of each other, so nothing keeps run and stop, or cooling and
 * heating, from being true at the same time; whoever fills the model has to set them consistently.
 */
namespace HVACControlLibrary.ViewModels
{
    public class JalreDexStatusModel3 : BaseViewModel
    {
        #region FIELD

        /// <summary>
        /// The backing field names differ from the property names (_Alarm backs IsAlarm), so a
        /// rename must touch the property, its field and the literal passed to
        /// NotifyPropertyChanged.
        /// </summary>
        private bool _Alarm;    // 알람
        private bool _Defrost;  // 제상
        private bool _Cooling;  // 냉각
        private bool _Run;      // 운전
        /// <summary>
        /// _Stop is stored on its own rather than derived as the opposite of _Run, so both can be
        /// false or both true.
        /// </summary>
        private bool _Stop;     // 정지
        private bool _Heating;  // 가열

        /// <summary>
        /// All readings are strings, so any unit or number format comes from the caller, and each
        /// stays null until first set.
        /// </summary>
        private string _setvalue;
        private string _curvalue;
        private string _remaintime;

        private string _steamtime;
        private string _airtime;
        private string _delaytime;
        private string _airdp;
        private string _tankdp;
        private string _tanktemp;



        #endregion

        #region EVENT

        public bool IsAlarm
        {
            get { return _Alarm; }
            set
            {
                _Alarm = value;
                NotifyPropertyChanged("IsAlarm");
            }
        }

        public bool IsDefrost
        {
            get { return _Defrost; }
            set
            {
                _Defrost = value;
                NotifyPropertyChanged("IsDefrost");
            }
        }

        public bool IsCooling
        {
            get { return _Cooling; }
            set
            {
                _Cooling = value;
                NotifyPropertyChanged("IsCooling");
            }
        }

        public bool IsHeating
        {
            get { return _Heating; }
            set
            {
                _Heating = value;
                NotifyPropertyChanged("IsHeating");
            }
        }

        public bool IsRun
        {
            get { return _Run; }
            set
            {
                _Run = value;
                NotifyPropertyChanged("IsRun");
            }
        }

        public bool IsStop
        {
            get { return _Stop; }
            set
            {
                _Stop = value;
                NotifyPropertyChanged("IsStop");
            }
        }

        /// <summary>
        /// Holds the set value as text, next to CurValue, the current reading.
        /// </summary>
        public string SetValue
        {
            get { return _setvalue; }
            set { _setvalue = value; NotifyPropertyChanged("SetValue"); }
        }

        public string CurValue
        {
            get { return _curvalue; }
            set { _curvalue = value; NotifyPropertyChanged("CurValue"); }
        }

        /// <summary>
        /// The time values are passed through unchanged, so the caller chooses their format, such
        /// as seconds or a formatted time.
        /// </summary>
        public string RemainTime
        {
            get { return _remaintime; }
            set { _remaintime = value; NotifyPropertyChanged("RemainTime"); }
        }

        public string SteamTime
        {
            get { return _steamtime; }
            set { _steamtime = value; NotifyPropertyChanged("SteamTime"); }
        }

        public string AirTime
        {
            get { return _airtime; }
            set { _airtime = value; NotifyPropertyChanged("AirTime"); }
        }

        public string DelayTime
        {
            get { return _delaytime; }
            set { _delaytime = value; NotifyPropertyChanged("DelayTime"); }
        }

        public string AirDP
        {
            get { return _airdp; }
            set { _airdp = value; NotifyPropertyChanged("AirDP"); }
        }

        public string TankDP
        {
            get { return _tankdp; }
            set { _tankdp = value; NotifyPropertyChanged("TankDP"); }
        }

        public string TankTemp
        {
            get { return _tanktemp; }
            set { _tanktemp = value; NotifyPropertyChanged("TankTemp"); }
        }



        #endregion
    }
}
