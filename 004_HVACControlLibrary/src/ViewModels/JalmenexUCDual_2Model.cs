/*
 * Holds twelve values for unit 2, each property name ending in 2: ten status flags, and the
 * current and set temperatures as text. Every setter assigns its field before calling
 * NotifyPropertyChanged with that exact name, so listeners that read the property then get the new
 * value.
 */
namespace HVACControlLibrary.ViewModels
{
    /// <summary>
    /// Written for the build: live status for unit 2 of a dual unit (as JalmenexUCDual_1Model for unit 1); JalmenexUCDual_2 copies its dependency properties here.
    /// Every setter notifies, as the other control models do.
    /// </summary>
    public class JalmenexUCDual_2Model : BaseViewModel
    {
        /// <summary>
        /// Run, fan, cool, heat and defrost are separate flags, so this model allows any
        /// combination, such as cooling and defrost together.
        /// </summary>
        private bool _IsRun2;
        private bool _IsFan2;
        private bool _IsCool2;
        private bool _IsHeat2;
        private bool _IsDefrost2;
        /// <summary>
        /// IsAlarm2 and IsSystemAlarm2 are stored apart, and setting one leaves the other
        /// unchanged.
        /// </summary>
        private bool _IsAlarm2;
        private bool _IsRemoteStop2;
        private bool _IsSystemAlarm2;
        /// <summary>
        /// IsDoorOpen2 and IsLock2 start false, like every flag here, until the control copies a
        /// value in.
        /// </summary>
        private bool _IsDoorOpen2;
        private bool _IsLock2;
        /// <summary>
        /// Temperatures start null and stay text; no parsing, unit or range check is made here.
        /// </summary>
        private string _CurTemp2;
        private string _SetTemp2;

        public bool IsRun2
        {
            get { return _IsRun2; }
            // The literal passed must change with the property name on a rename, including the
            // trailing 2.
            set { _IsRun2 = value; NotifyPropertyChanged("IsRun2"); }
        }

        public bool IsFan2
        {
            get { return _IsFan2; }
            set { _IsFan2 = value; NotifyPropertyChanged("IsFan2"); }
        }

        public bool IsCool2
        {
            get { return _IsCool2; }
            set { _IsCool2 = value; NotifyPropertyChanged("IsCool2"); }
        }

        public bool IsHeat2
        {
            get { return _IsHeat2; }
            set { _IsHeat2 = value; NotifyPropertyChanged("IsHeat2"); }
        }

        public bool IsDefrost2
        {
            get { return _IsDefrost2; }
            set { _IsDefrost2 = value; NotifyPropertyChanged("IsDefrost2"); }
        }

        public bool IsAlarm2
        {
            get { return _IsAlarm2; }
            set { _IsAlarm2 = value; NotifyPropertyChanged("IsAlarm2"); }
        }

        public bool IsRemoteStop2
        {
            get { return _IsRemoteStop2; }
            set { _IsRemoteStop2 = value; NotifyPropertyChanged("IsRemoteStop2"); }
        }

        public bool IsSystemAlarm2
        {
            get { return _IsSystemAlarm2; }
            set { _IsSystemAlarm2 = value; NotifyPropertyChanged("IsSystemAlarm2"); }
        }

        public bool IsDoorOpen2
        {
            get { return _IsDoorOpen2; }
            set { _IsDoorOpen2 = value; NotifyPropertyChanged("IsDoorOpen2"); }
        }

        public bool IsLock2
        {
            get { return _IsLock2; }
            set { _IsLock2 = value; NotifyPropertyChanged("IsLock2"); }
        }

        public string CurTemp2
        {
            get { return _CurTemp2; }
            set { _CurTemp2 = value; NotifyPropertyChanged("CurTemp2"); }
        }

        public string SetTemp2
        {
            get { return _SetTemp2; }
            set { _SetTemp2 = value; NotifyPropertyChanged("SetTemp2"); }
        }
    }
}
