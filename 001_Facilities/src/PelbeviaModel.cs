/*
 * Holds the display state of a boiler view in sixteen fields. They are run flags for BoilerA,
 * BoilerB and PumpA to PumpC; alarm flags for two boilers, three pumps and four numbered icons;
 * and PV and SV as text. Each setter stores the value and notifies under its own name only when it
 * differs from the stored one. Boilers are lettered A and B while their alarms are numbered 1 and
 * 2. The class links no run flag to any alarm, so any pairing happens outside it.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the boiler view: boilers, pumps, alarms and
    /// the set/present values. The view keeps it as its "model" resource; each setter raises a change
    /// notification for its own property when the value differs.
    /// </summary>
    public class PelbeviaModel : BaseViewModel
    {
        /// <summary>
        /// All alarm flags start false, so nothing reads as alarmed until a caller assigns true.
        /// </summary>
        private bool _alarmBoiler1;
        private bool _alarmBoiler2;
        /// <summary>
        /// The four icon alarms are separate from the boiler and pump alarms. No property sets them
        /// from the others, so each must be assigned on its own.
        /// </summary>
        private bool _alarmIcon1;
        private bool _alarmIcon2;
        private bool _alarmIcon3;
        private bool _alarmIcon4;
        private bool _alarmPumpA;
        private bool _alarmPumpB;
        private bool _alarmPumpC;
        private bool _boilerA;
        private bool _boilerB;
        /// <summary>
        /// PV and SV start as "" and are stored as given, with no parsing. Assigning "" to them
        /// first is silent, while null differs and notifies.
        /// </summary>
        private string _pV = "";
        private bool _pumpA;
        private bool _pumpB;
        private bool _pumpC;
        private string _sV = "";

        /// <summary>
        /// With false stored, assigning false does nothing. Assigning true stores it and notifies
        /// "AlarmBoiler1" once, and a repeated true is silent.
        /// </summary>
        public bool AlarmBoiler1
        {
            get { return _alarmBoiler1; }
            set
            {
                if (_alarmBoiler1 != value)
                {
                    _alarmBoiler1 = value;
                    // The literal must stay equal to the property name; keep both in step when
                    // renaming.
                    NotifyPropertyChanged("AlarmBoiler1");
                }
            }
        }

        public bool AlarmBoiler2
        {
            get { return _alarmBoiler2; }
            set
            {
                if (_alarmBoiler2 != value)
                {
                    _alarmBoiler2 = value;
                    NotifyPropertyChanged("AlarmBoiler2");
                }
            }
        }

        public bool AlarmIcon1
        {
            get { return _alarmIcon1; }
            set
            {
                if (_alarmIcon1 != value)
                {
                    _alarmIcon1 = value;
                    NotifyPropertyChanged("AlarmIcon1");
                }
            }
        }

        public bool AlarmIcon2
        {
            get { return _alarmIcon2; }
            set
            {
                if (_alarmIcon2 != value)
                {
                    _alarmIcon2 = value;
                    NotifyPropertyChanged("AlarmIcon2");
                }
            }
        }

        public bool AlarmIcon3
        {
            get { return _alarmIcon3; }
            set
            {
                if (_alarmIcon3 != value)
                {
                    _alarmIcon3 = value;
                    NotifyPropertyChanged("AlarmIcon3");
                }
            }
        }

        public bool AlarmIcon4
        {
            get { return _alarmIcon4; }
            set
            {
                if (_alarmIcon4 != value)
                {
                    _alarmIcon4 = value;
                    NotifyPropertyChanged("AlarmIcon4");
                }
            }
        }

        public bool AlarmPumpA
        {
            get { return _alarmPumpA; }
            set
            {
                if (_alarmPumpA != value)
                {
                    _alarmPumpA = value;
                    NotifyPropertyChanged("AlarmPumpA");
                }
            }
        }

        public bool AlarmPumpB
        {
            get { return _alarmPumpB; }
            set
            {
                if (_alarmPumpB != value)
                {
                    _alarmPumpB = value;
                    NotifyPropertyChanged("AlarmPumpB");
                }
            }
        }

        public bool AlarmPumpC
        {
            get { return _alarmPumpC; }
            set
            {
                if (_alarmPumpC != value)
                {
                    _alarmPumpC = value;
                    NotifyPropertyChanged("AlarmPumpC");
                }
            }
        }

        public bool BoilerA
        {
            get { return _boilerA; }
            set
            {
                if (_boilerA != value)
                {
                    _boilerA = value;
                    NotifyPropertyChanged("BoilerA");
                }
            }
        }

        public bool BoilerB
        {
            get { return _boilerB; }
            set
            {
                if (_boilerB != value)
                {
                    _boilerB = value;
                    NotifyPropertyChanged("BoilerB");
                }
            }
        }

        /// <summary>
        /// PV is compared by string value. From "", assigning "65.0" notifies "PV" once, while
        /// "65.0" again raises nothing.
        /// </summary>
        public string PV
        {
            get { return _pV; }
            set
            {
                if (_pV != value)
                {
                    _pV = value;
                    NotifyPropertyChanged("PV");
                }
            }
        }

        /// <summary>
        /// Pump flags are independent and not exclusive. Any number of PumpA to PumpC may be true
        /// at once, and setting one does not clear the others.
        /// </summary>
        public bool PumpA
        {
            get { return _pumpA; }
            set
            {
                if (_pumpA != value)
                {
                    _pumpA = value;
                    NotifyPropertyChanged("PumpA");
                }
            }
        }

        public bool PumpB
        {
            get { return _pumpB; }
            set
            {
                if (_pumpB != value)
                {
                    _pumpB = value;
                    NotifyPropertyChanged("PumpB");
                }
            }
        }

        public bool PumpC
        {
            get { return _pumpC; }
            set
            {
                if (_pumpC != value)
                {
                    _pumpC = value;
                    NotifyPropertyChanged("PumpC");
                }
            }
        }

        /// <summary>
        /// SV is a separate text value and is never compared with PV. Reading any difference
        /// between them is left to the caller.
        /// </summary>
        public string SV
        {
            get { return _sV; }
            set
            {
                if (_sV != value)
                {
                    _sV = value;
                    NotifyPropertyChanged("SV");
                }
            }
        }
    }
}
