/*
 * Holds a status snapshot for binding: four boolean flags, and six readings kept as already
 * formatted strings. Every setter stores the value and calls NotifyPropertyChanged with the
 * matching property name, with no check for an unchanged value. No property depends on another, so
 * they can be set in any order.
 */
namespace HVACControlLibrary.ViewModels
{
    public class JalreDexStatusModel : BaseViewModel
    {
        /// <summary>
        /// The flags start false, so a view bound before the first update shows nothing as active.
        /// </summary>
        private bool _Alarm = false;
        private bool _Defrost = false;
        private bool _Run = false;
        private bool _Heating = false;

        /// <summary>
        /// The string readings start null until first set, and callers format them before setting,
        /// since the model does no number handling.
        /// </summary>
        private string _setvalue;
        private string _curvalue;
        private string _remaintime;
        private string _airdp;
        private string _tankdp;
        private string _tanktemp;

        public bool IsAlarm
        {
            get { return _Alarm; }
            set { _Alarm = value; NotifyPropertyChanged("IsAlarm"); }
        }

        public bool IsDefrost
        {
            get { return _Defrost; }
            set { _Defrost = value; NotifyPropertyChanged("IsDefrost"); }
        }

        public bool IsHeating
        {
            get { return _Heating; }
            set { _Heating = value; NotifyPropertyChanged("IsHeating"); }
        }

        public bool IsRun
        {
            get { return _Run; }
            set { _Run = value; NotifyPropertyChanged("IsRun"); }
        }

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

        public string RemainTime
        {
            get { return _remaintime; }
            set { _remaintime = value; NotifyPropertyChanged("RemainTime"); }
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
    }
}
