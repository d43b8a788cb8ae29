/*
 * Carries one snapshot of the energy-saving unit for the view: on/off flags for the fans, coil,
 * water valve and humidifier, integer damper openings, and preformatted text for state, step and
 * each air temperature and humidity. A setter stores a changed value and notifies for that
 * property alone; writes of an equal value are dropped. ModelDataUpdate adds a second route: once
 * a caller has written every value of a poll, one call asks bindings to re-read the whole model.
 * The two routes mix freely, because the per-property notices have already fired during the
 * writes. The final call then re-reads those values as well.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the energy-saving air conditioner view:
    /// fans, dampers, coil, humidifier and the air temperatures and humidities. The view keeps it as
    /// its "model" resource; each setter raises a change notification for its own property when the
    /// value differs.
    /// </summary>
    public class BralatecSavingEnergyV100Model : BaseViewModel
    {
        private bool _coil;
        /// <summary>
        /// The text fields have no initializer and start null; a binding reads nothing until the
        /// first non-null write, and writing null while the field is null counts as no change.
        /// </summary>
        private string _curState;
        private string _curStep;
        /// <summary>
        /// Damper openings are plain ints with no range check here; whatever value the caller
        /// passes, negative values included, is stored and passed on as given.
        /// </summary>
        private int _damper1Open;
        private int _damper2Open;
        private int _damper3Open;
        private int _damper4Open;
        private int _damper5Open;
        private string _eAHumi;
        private string _eATemp;
        private bool _humidifier;
        private bool _leftFan;
        private string _mAHumi;
        private string _mATemp;
        private string _oAHumi;
        private string _oATemp;
        private string _rAHumi;
        private string _rATemp;
        /// <summary>
        /// The field and the property keep the spelling RigthFan; the literal in the setter must
        /// equal the property name exactly, since it is the only name passed on with the change.
        /// </summary>
        private bool _rigthFan;
        private string _sAHumi;
        private string _sATemp;
        private bool _waterValve;

        public bool Coil
        {
            get { return _coil; }
            set
            {
                // Bool comparison: setting Coil to its current value returns without raising
                // anything.
                if (_coil != value)
                {
                    _coil = value;
                    NotifyPropertyChanged("Coil");
                }
            }
        }

        /// <summary>
        /// CurState and CurStep hold display text chosen by the caller; the model does not check it
        /// against any set of states.
        /// </summary>
        public string CurState
        {
            get { return _curState; }
            set
            {
                if (_curState != value)
                {
                    _curState = value;
                    NotifyPropertyChanged("CurState");
                }
            }
        }

        public string CurStep
        {
            get { return _curStep; }
            set
            {
                if (_curStep != value)
                {
                    _curStep = value;
                    NotifyPropertyChanged("CurStep");
                }
            }
        }

        public int Damper1Open
        {
            get { return _damper1Open; }
            set
            {
                // Example: Damper1Open goes 0, then 40, then 40 again; the first write raises
                // Damper1Open, and the second is dropped because 40 equals the stored 40.
                if (_damper1Open != value)
                {
                    _damper1Open = value;
                    NotifyPropertyChanged("Damper1Open");
                }
            }
        }

        public int Damper2Open
        {
            get { return _damper2Open; }
            set
            {
                if (_damper2Open != value)
                {
                    _damper2Open = value;
                    NotifyPropertyChanged("Damper2Open");
                }
            }
        }

        public int Damper3Open
        {
            get { return _damper3Open; }
            set
            {
                if (_damper3Open != value)
                {
                    _damper3Open = value;
                    NotifyPropertyChanged("Damper3Open");
                }
            }
        }

        public int Damper4Open
        {
            get { return _damper4Open; }
            set
            {
                if (_damper4Open != value)
                {
                    _damper4Open = value;
                    NotifyPropertyChanged("Damper4Open");
                }
            }
        }

        public int Damper5Open
        {
            get { return _damper5Open; }
            set
            {
                if (_damper5Open != value)
                {
                    _damper5Open = value;
                    NotifyPropertyChanged("Damper5Open");
                }
            }
        }

        public string EAHumi
        {
            get { return _eAHumi; }
            set
            {
                // Strings compare by text with !=, so "45.0" replacing an equal "45.0" from a new
                // parse raises nothing, while "45" counts as a change even though the number is
                // the same.
                if (_eAHumi != value)
                {
                    _eAHumi = value;
                    NotifyPropertyChanged("EAHumi");
                }
            }
        }

        public string EATemp
        {
            get { return _eATemp; }
            set
            {
                if (_eATemp != value)
                {
                    _eATemp = value;
                    NotifyPropertyChanged("EATemp");
                }
            }
        }

        public bool Humidifier
        {
            get { return _humidifier; }
            set
            {
                if (_humidifier != value)
                {
                    _humidifier = value;
                    NotifyPropertyChanged("Humidifier");
                }
            }
        }

        /// <summary>
        /// LeftFan and RigthFan are independent flags; nothing here keeps them in step with each
        /// other or with the dampers.
        /// </summary>
        public bool LeftFan
        {
            get { return _leftFan; }
            set
            {
                if (_leftFan != value)
                {
                    _leftFan = value;
                    NotifyPropertyChanged("LeftFan");
                }
            }
        }

        public string MAHumi
        {
            get { return _mAHumi; }
            set
            {
                if (_mAHumi != value)
                {
                    _mAHumi = value;
                    NotifyPropertyChanged("MAHumi");
                }
            }
        }

        /// <summary>
        /// MATemp and MAHumi are stored as display text like the other readings, so units and
        /// rounding come from the caller that formats them before the write.
        /// </summary>
        public string MATemp
        {
            get { return _mATemp; }
            set
            {
                if (_mATemp != value)
                {
                    _mATemp = value;
                    NotifyPropertyChanged("MATemp");
                }
            }
        }

        public string OAHumi
        {
            get { return _oAHumi; }
            set
            {
                if (_oAHumi != value)
                {
                    _oAHumi = value;
                    NotifyPropertyChanged("OAHumi");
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

        public string RAHumi
        {
            get { return _rAHumi; }
            set
            {
                if (_rAHumi != value)
                {
                    _rAHumi = value;
                    NotifyPropertyChanged("RAHumi");
                }
            }
        }

        public string RATemp
        {
            get { return _rATemp; }
            set
            {
                if (_rATemp != value)
                {
                    _rATemp = value;
                    NotifyPropertyChanged("RATemp");
                }
            }
        }

        /// <summary>
        /// Getter and setter both use _rigthFan; renaming the property without changing the literal
        /// "RigthFan" would send change notices under the old name.
        /// </summary>
        public bool RigthFan
        {
            get { return _rigthFan; }
            set
            {
                if (_rigthFan != value)
                {
                    _rigthFan = value;
                    NotifyPropertyChanged("RigthFan");
                }
            }
        }

        public string SAHumi
        {
            get { return _sAHumi; }
            set
            {
                if (_sAHumi != value)
                {
                    _sAHumi = value;
                    NotifyPropertyChanged("SAHumi");
                }
            }
        }

        /// <summary>
        /// SATemp follows the same text-compare rule: only a change in the string, not in the
        /// measured value, triggers a notice.
        /// </summary>
        public string SATemp
        {
            get { return _sATemp; }
            set
            {
                if (_sATemp != value)
                {
                    _sATemp = value;
                    NotifyPropertyChanged("SATemp");
                }
            }
        }

        public bool WaterValve
        {
            get { return _waterValve; }
            set
            {
                if (_waterValve != value)
                {
                    _waterValve = value;
                    NotifyPropertyChanged("WaterValve");
                }
            }
        }

        /// <summary>
        /// Called once the caller has set all values of a poll: refreshes every binding together
        /// (an empty property name means all properties to WPF).
        /// </summary>
        public void ModelDataUpdate()
        {
            // Sends the notice without touching any field, so it can be called at any time, even
            // when nothing changed; it does not replace the per-setter notices, which have already
            // fired for changed values.
            NotifyPropertyChanged(string.Empty);
        }
    }
}
