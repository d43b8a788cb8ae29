/*
 * Holds bindable run and alarm flags plus current temperature, humidity and dew point readings as
 * text, the same members as SydeviaDPStatusModel. Each setter stores the value and raises
 * NotifyPropertyChanged with the property's name on every assignment.
 */
namespace HVACControlLibrary.ViewModels
{
    public class SydeviaTempHumiStatusModel : BaseViewModel
    {
        #region FIELD

        private bool _Run;      // 운전
        private bool _Alarm;    // 알람

        /// <summary>
        /// Each reading stays null until first set, and it is shown as passed in, with no parsing
        /// or range check.
        /// </summary>
        private string _curdp;
        private string _curhumi;
        private string _curtemp;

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

        public bool IsRun
        {
            get { return _Run; }
            set
            {
                _Run = value;
                NotifyPropertyChanged("IsRun");
            }
        }

        public string CurTemp
        {
            get { return _curtemp; }
            set { _curtemp = value; NotifyPropertyChanged("CurTemp"); }
        }

        public string CurHumi
        {
            get { return _curhumi; }
            set { _curhumi = value; NotifyPropertyChanged("CurHumi"); }
        }

        public string CurDP
        {
            get { return _curdp; }
            set { _curdp = value; NotifyPropertyChanged("CurDP"); }
        }

        #endregion
    }
}
