/*
 * Holds bindable status for one unit: ten on/off flags and a current and set temperature. Each
 * setter stores the value and then raises NotifyPropertyChanged with the property's own name, so a
 * bound view refreshes. The notification is raised on every assignment, even when the new value
 * equals the old one. The names are passed as string literals, so renaming a property without
 * changing its literal leaves bindings to it without updates.
 */
namespace HVACControlLibrary.ViewModels
{
    public class JalmenexUCDual_1Model : BaseViewModel
    {
        #region FIELD

        /// <summary>
        /// Every flag starts false until a value is pushed in through its property.
        /// </summary>
        private bool _IsRun1;
        private bool _IsFan1;
        private bool _IsCool1;
        private bool _IsHeat1;

        private bool _IsDefrost1;
        private bool _IsAlarm1;
        private bool _IsRemoteStop1;
        private bool _IsSystemAlarm1;
        private bool _IsDoorOpen1;
        private bool _IsLock1;

        /// <summary>
        /// Temperatures are kept as text, so the model shows them exactly as given, with no
        /// parsing, rounding or range check, and they stay null until first set.
        /// </summary>
        private string _CurTemp1;
        private string _SetTemp1;

        #endregion

        #region PROPERTY

        public bool IsRun1
        {
            get { return _IsRun1; }
            // No equality check comes before the notification, so setting IsRun1 to true twice
            // raises two change events.
            set { _IsRun1 = value; NotifyPropertyChanged("IsRun1"); }
        }

        public bool IsFan1
        {
            get { return _IsFan1; }
            set { _IsFan1 = value; NotifyPropertyChanged("IsFan1"); }
        }

        public bool IsCool1
        {
            get { return _IsCool1; }
            set { _IsCool1 = value; NotifyPropertyChanged("IsCool1"); }
        }

        public bool IsHeat1
        {
            get { return _IsHeat1; }
            set { _IsHeat1 = value; NotifyPropertyChanged("IsHeat1"); }
        }

        public bool IsDefrost1
        {
            get { return _IsDefrost1; }
            set { _IsDefrost1 = value; NotifyPropertyChanged("IsDefrost1"); }
        }

        public bool IsAlarm1
        {
            get { return _IsAlarm1; }
            set { _IsAlarm1 = value; NotifyPropertyChanged("IsAlarm1"); }
        }

        public bool IsRemoteStop1
        {
            get { return _IsRemoteStop1; }
            set { _IsRemoteStop1 = value; NotifyPropertyChanged("IsRemoteStop1"); }
        }

        public bool IsSystemAlarm1
        {
            get { return _IsSystemAlarm1; }
            set { _IsSystemAlarm1 = value; NotifyPropertyChanged("IsSystemAlarm1"); }
        }

        public bool IsDoorOpen1
        {
            get { return _IsDoorOpen1; }
            set { _IsDoorOpen1 = value; NotifyPropertyChanged("IsDoorOpen1"); }
        }

        public bool IsLock1
        {
            get { return _IsLock1; }
            // The literal must match the property name exactly, because a mismatch raises the
            // event for a name the view does not bind to.
            set { _IsLock1 = value; NotifyPropertyChanged("IsLock1"); }
        }

        public string CurTemp1
        {
            get { return _CurTemp1; }
            set { _CurTemp1 = value; NotifyPropertyChanged("CurTemp1"); }
        }

        public string SetTemp1
        {
            get { return _SetTemp1; }
            set { _SetTemp1 = value; NotifyPropertyChanged("SetTemp1"); }
        }

        #endregion
    }
}
