/*
 * Holds the live state of one multi unit cooler tile as bindable properties. Each field backs
 * exactly one public property, whose setter stores the value and then raises the OnPropertyChanged
 * it inherits, passing the property's own name. There is no logic between the properties: the
 * average, the in-use flags and the heating and cooling states are each set on their own by
 * whoever fills the item.
 */
namespace XControls
{
    /// <summary>
    /// Item of a multi unit cooler: up to six temperature sensors with their in-use flags, their
    /// average, the current and set humidity, the CP01 in-use flag and the cooling and heating
    /// states. Everything else comes from ControllerItem.
    /// </summary>
    public class MultiUnitCoolerControllerItem : ControllerItem
    {
        /// <summary>
        /// Raw sensor readings, stored exactly as set: nothing here rounds, clamps or checks them.
        /// </summary>
        private double _TemperatureSenser1;
        private double _TemperatureSenser2;
        private double _TemperatureSenser3;
        private double _TemperatureSenser4;
        private double _TemperatureSenser5;
        private double _TemperatureSenser6;
        /// <summary>
        /// Stored and not computed; it is not derived from the six sensor fields or their in-use
        /// flags.
        /// </summary>
        private double _TemperAvg;
        private double _Currtemper;
        private double _CurrHumi;
        private double _SettingHumi;
        private bool _IsCP01Use;
        /// <summary>
        /// Nothing here links these flags to the readings. A sensor marked unused keeps whatever
        /// value was last written to it.
        /// </summary>
        private bool _IsSenser1Use;
        private bool _IsSenser2Use;
        private bool _IsSenser3Use;
        private bool _IsSenser4Use;
        private bool _IsSenser5Use;
        private bool _IsSenser6Use;
        private bool _IsCooling;
        private bool _IsHeating;

        /// <summary>
        /// Each setter raises the notification on every write, even when the value is unchanged.
        /// The name string must match the property name exactly, or bound views will not refresh;
        /// renaming a property means editing its string too.
        /// </summary>
        public double TemperatureSenser1
        {
            get { return _TemperatureSenser1; }
            set { _TemperatureSenser1 = value; OnPropertyChanged("TemperatureSenser1"); }
        }

        public double TemperatureSenser2
        {
            get { return _TemperatureSenser2; }
            set { _TemperatureSenser2 = value; OnPropertyChanged("TemperatureSenser2"); }
        }

        public double TemperatureSenser3
        {
            get { return _TemperatureSenser3; }
            set { _TemperatureSenser3 = value; OnPropertyChanged("TemperatureSenser3"); }
        }

        public double TemperatureSenser4
        {
            get { return _TemperatureSenser4; }
            set { _TemperatureSenser4 = value; OnPropertyChanged("TemperatureSenser4"); }
        }

        public double TemperatureSenser5
        {
            get { return _TemperatureSenser5; }
            set { _TemperatureSenser5 = value; OnPropertyChanged("TemperatureSenser5"); }
        }

        public double TemperatureSenser6
        {
            get { return _TemperatureSenser6; }
            set { _TemperatureSenser6 = value; OnPropertyChanged("TemperatureSenser6"); }
        }

        /// <summary>
        /// Whoever fills the item must compute the average. If it should skip sensors whose
        /// IsSenserNUse is false, that has to happen in the caller.
        /// </summary>
        public double TemperAvg
        {
            get { return _TemperAvg; }
            set { _TemperAvg = value; OnPropertyChanged("TemperAvg"); }
        }

        /// <summary>
        /// Kept separately from the six sensor readings and from TemperAvg; none of them feeds this
        /// value.
        /// </summary>
        public double Currtemper
        {
            get { return _Currtemper; }
            set { _Currtemper = value; OnPropertyChanged("Currtemper"); }
        }

        public double CurrHumi
        {
            get { return _CurrHumi; }
            set { _CurrHumi = value; OnPropertyChanged("CurrHumi"); }
        }

        public double SettingHumi
        {
            get { return _SettingHumi; }
            set { _SettingHumi = value; OnPropertyChanged("SettingHumi"); }
        }

        public bool IsCP01Use
        {
            get { return _IsCP01Use; }
            set { _IsCP01Use = value; OnPropertyChanged("IsCP01Use"); }
        }

        public bool IsSenser1Use
        {
            get { return _IsSenser1Use; }
            set { _IsSenser1Use = value; OnPropertyChanged("IsSenser1Use"); }
        }

        public bool IsSenser2Use
        {
            get { return _IsSenser2Use; }
            set { _IsSenser2Use = value; OnPropertyChanged("IsSenser2Use"); }
        }

        public bool IsSenser3Use
        {
            get { return _IsSenser3Use; }
            set { _IsSenser3Use = value; OnPropertyChanged("IsSenser3Use"); }
        }

        public bool IsSenser4Use
        {
            get { return _IsSenser4Use; }
            set { _IsSenser4Use = value; OnPropertyChanged("IsSenser4Use"); }
        }

        public bool IsSenser5Use
        {
            get { return _IsSenser5Use; }
            set { _IsSenser5Use = value; OnPropertyChanged("IsSenser5Use"); }
        }

        public bool IsSenser6Use
        {
            get { return _IsSenser6Use; }
            set { _IsSenser6Use = value; OnPropertyChanged("IsSenser6Use"); }
        }

        /// <summary>
        /// IsCooling and IsHeating are independent fields. Nothing here stops both from being true
        /// at once, or both false.
        /// </summary>
        public bool IsCooling
        {
            get { return _IsCooling; }
            set { _IsCooling = value; OnPropertyChanged("IsCooling"); }
        }

        public bool IsHeating
        {
            get { return _IsHeating; }
            set { _IsHeating = value; OnPropertyChanged("IsHeating"); }
        }
    }
}
