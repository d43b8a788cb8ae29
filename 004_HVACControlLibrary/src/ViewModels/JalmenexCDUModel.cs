/*
 * Holds sixteen values for the condensing unit view: a unit run flag, four compressor flags, three
 * condenser fan flags, four alarm flags, and current and set texts for high and low pressure. Each
 * property is a private field behind a setter that stores the value first and then calls
 * NotifyPropertyChanged with the property's own name. The model keeps no link between values, so
 * an alarm flag does not clear a run flag.
 */
namespace HVACControlLibrary.ViewModels
{
    /// <summary>
    /// Written for the build: state shown by JalmenexCDU, which copies each of its dependency properties here.
    /// Every setter notifies, as the other control models do.
    /// </summary>
    public class JalmenexCDUModel : BaseViewModel
    {
        private bool _IsRun;
        /// <summary>
        /// The numbered compressor and fan flags are independent, and setting one never changes
        /// another.
        /// </summary>
        private bool _IsComp1;
        private bool _IsComp2;
        private bool _IsComp3;
        private bool _IsComp4;
        private bool _IsConFan1;
        private bool _IsConFan2;
        private bool _IsConFan3;
        /// <summary>
        /// Alarm flags are stored apart from the run flags, so a compressor can be both running and
        /// in alarm here.
        /// </summary>
        private bool _IsCompAlarm;
        private bool _IsLPAlarm;
        private bool _IsHPAlarm;
        private bool _IsConFanAlarm;
        /// <summary>
        /// Pressure readings and set points are held as text, not numbers, so this model applies no
        /// unit, no range and no comparison of current against set value.
        /// </summary>
        private string _CurHP;
        private string _SetHP;
        private string _CurLP;
        private string _SetLP;

        public bool IsRun
        {
            get { return _IsRun; }
            // No equality check is made, so assigning the same value again still notifies.
            set { _IsRun = value; NotifyPropertyChanged("IsRun"); }
        }

        public bool IsComp1
        {
            get { return _IsComp1; }
            set { _IsComp1 = value; NotifyPropertyChanged("IsComp1"); }
        }

        public bool IsComp2
        {
            get { return _IsComp2; }
            set { _IsComp2 = value; NotifyPropertyChanged("IsComp2"); }
        }

        public bool IsComp3
        {
            get { return _IsComp3; }
            set { _IsComp3 = value; NotifyPropertyChanged("IsComp3"); }
        }

        public bool IsComp4
        {
            get { return _IsComp4; }
            set { _IsComp4 = value; NotifyPropertyChanged("IsComp4"); }
        }

        public bool IsConFan1
        {
            get { return _IsConFan1; }
            set { _IsConFan1 = value; NotifyPropertyChanged("IsConFan1"); }
        }

        public bool IsConFan2
        {
            get { return _IsConFan2; }
            set { _IsConFan2 = value; NotifyPropertyChanged("IsConFan2"); }
        }

        public bool IsConFan3
        {
            get { return _IsConFan3; }
            set { _IsConFan3 = value; NotifyPropertyChanged("IsConFan3"); }
        }

        public bool IsCompAlarm
        {
            get { return _IsCompAlarm; }
            set { _IsCompAlarm = value; NotifyPropertyChanged("IsCompAlarm"); }
        }

        public bool IsLPAlarm
        {
            get { return _IsLPAlarm; }
            set { _IsLPAlarm = value; NotifyPropertyChanged("IsLPAlarm"); }
        }

        public bool IsHPAlarm
        {
            get { return _IsHPAlarm; }
            set { _IsHPAlarm = value; NotifyPropertyChanged("IsHPAlarm"); }
        }

        public bool IsConFanAlarm
        {
            get { return _IsConFanAlarm; }
            set { _IsConFanAlarm = value; NotifyPropertyChanged("IsConFanAlarm"); }
        }

        public string CurHP
        {
            get { return _CurHP; }
            set { _CurHP = value; NotifyPropertyChanged("CurHP"); }
        }

        public string SetHP
        {
            get { return _SetHP; }
            set { _SetHP = value; NotifyPropertyChanged("SetHP"); }
        }

        public string CurLP
        {
            get { return _CurLP; }
            set { _CurLP = value; NotifyPropertyChanged("CurLP"); }
        }

        public string SetLP
        {
            get { return _SetLP; }
            set { _SetLP = value; NotifyPropertyChanged("SetLP"); }
        }
    }
}
