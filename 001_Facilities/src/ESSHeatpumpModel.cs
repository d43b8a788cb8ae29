/*
 * Carries the readings of a heat pump as display text for a view to bind to, together with bool
 * run and mode states and a show flag for most readings. Each setter compares the new value with
 * its field and only on a difference stores it and calls NotifyPropertyChanged with its own
 * property name. A caller can therefore write every value on each poll, and only the changed ones
 * are announced. The show flags and the texts are independent: setting a flag to false leaves its
 * reading in place, and clearing a reading leaves its flag. Unlike the heat storage tank model it
 * has no Init or ModelDataUpdate, so a reset means assigning each property.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the ESS heat pump view: compressor, fan,
    /// mode and the sensor values with their show flags. The view keeps it as its "model" resource;
    /// each setter raises a change notification for its own property when the value differs.
    /// </summary>
    public class ESSHeatpumpModel : BaseViewModel
    {
        /// <summary>
        /// Readings are held as strings already formatted by the caller; nothing here parses or
        /// checks them, so any text, including null or empty, is stored as given.
        /// </summary>
        private string _coilIn;
        private string _coilOut;
        private string _compIn;
        private string _compOut;
        /// <summary>
        /// _hP, _lP and _superheatDegree have no show flag of their own; the nine _isShow fields
        /// pair with the other nine readings.
        /// </summary>
        private string _hP;
        /// <summary>
        /// The mode is held in this one bool: heating when true, not heating otherwise, with no
        /// separate cooling field in this model.
        /// </summary>
        private bool _isHeating;
        /// <summary>
        /// Every show flag starts false, so a new model marks each of these readings as not shown
        /// until a caller sets its flag.
        /// </summary>
        private bool _isShowCoilIn;
        private bool _isShowCoilOut;
        private bool _isShowCompIn;
        private bool _isShowCompOut;
        private bool _isShowOATemp;
        private bool _isShowPHEIn;
        private bool _isShowPHEOut;
        private bool _isShowWaterIn;
        private bool _isShowWaterOut;
        private string _lP;
        private string _oATemp;
        private string _pHEIn;
        private string _pHEOut;
        /// <summary>
        /// _runComp and _runFan also start false, so a new model has a stopped compressor and fan.
        /// </summary>
        private bool _runComp;
        private bool _runFan;
        private string _superheatDegree;
        private string _waterIn;
        private string _waterOut;

        public string CoilIn
        {
            get { return _coilIn; }
            set
            {
                // String != compares contents, not references, so a new string with the same text
                // as the stored one (for example "12.5" read again on the next poll) raises no
                // notification; null and "" do count as different values.
                if (_coilIn != value)
                {
                    _coilIn = value;
                    // The literal must stay equal to the property name, since it is the only link
                    // between this change and the property it reports.
                    NotifyPropertyChanged("CoilIn");
                }
            }
        }

        public string CoilOut
        {
            get { return _coilOut; }
            set
            {
                if (_coilOut != value)
                {
                    _coilOut = value;
                    NotifyPropertyChanged("CoilOut");
                }
            }
        }

        public string CompIn
        {
            get { return _compIn; }
            set
            {
                if (_compIn != value)
                {
                    _compIn = value;
                    NotifyPropertyChanged("CompIn");
                }
            }
        }

        public string CompOut
        {
            get { return _compOut; }
            set
            {
                if (_compOut != value)
                {
                    _compOut = value;
                    NotifyPropertyChanged("CompOut");
                }
            }
        }

        public string HP
        {
            get { return _hP; }
            set
            {
                if (_hP != value)
                {
                    _hP = value;
                    NotifyPropertyChanged("HP");
                }
            }
        }

        public bool IsHeating
        {
            get { return _isHeating; }
            set
            {
                // Comparing first means the same mode written on every poll raises nothing; only a
                // switch between true and false does.
                if (_isHeating != value)
                {
                    _isHeating = value;
                    NotifyPropertyChanged("IsHeating");
                }
            }
        }

        public bool IsShowCoilIn
        {
            get { return _isShowCoilIn; }
            set
            {
                // A flag change is reported only as IsShowCoilIn; CoilIn is not announced again,
                // since the two are separate properties with separate notifications.
                if (_isShowCoilIn != value)
                {
                    _isShowCoilIn = value;
                    NotifyPropertyChanged("IsShowCoilIn");
                }
            }
        }

        public bool IsShowCoilOut
        {
            get { return _isShowCoilOut; }
            set
            {
                if (_isShowCoilOut != value)
                {
                    _isShowCoilOut = value;
                    NotifyPropertyChanged("IsShowCoilOut");
                }
            }
        }

        public bool IsShowCompIn
        {
            get { return _isShowCompIn; }
            set
            {
                if (_isShowCompIn != value)
                {
                    _isShowCompIn = value;
                    NotifyPropertyChanged("IsShowCompIn");
                }
            }
        }

        public bool IsShowCompOut
        {
            get { return _isShowCompOut; }
            set
            {
                if (_isShowCompOut != value)
                {
                    _isShowCompOut = value;
                    NotifyPropertyChanged("IsShowCompOut");
                }
            }
        }

        public bool IsShowOATemp
        {
            get { return _isShowOATemp; }
            set
            {
                if (_isShowOATemp != value)
                {
                    _isShowOATemp = value;
                    NotifyPropertyChanged("IsShowOATemp");
                }
            }
        }

        public bool IsShowPHEIn
        {
            get { return _isShowPHEIn; }
            set
            {
                if (_isShowPHEIn != value)
                {
                    _isShowPHEIn = value;
                    NotifyPropertyChanged("IsShowPHEIn");
                }
            }
        }

        public bool IsShowPHEOut
        {
            get { return _isShowPHEOut; }
            set
            {
                if (_isShowPHEOut != value)
                {
                    _isShowPHEOut = value;
                    NotifyPropertyChanged("IsShowPHEOut");
                }
            }
        }

        public bool IsShowWaterIn
        {
            get { return _isShowWaterIn; }
            set
            {
                if (_isShowWaterIn != value)
                {
                    _isShowWaterIn = value;
                    NotifyPropertyChanged("IsShowWaterIn");
                }
            }
        }

        public bool IsShowWaterOut
        {
            get { return _isShowWaterOut; }
            set
            {
                if (_isShowWaterOut != value)
                {
                    _isShowWaterOut = value;
                    NotifyPropertyChanged("IsShowWaterOut");
                }
            }
        }

        public string LP
        {
            get { return _lP; }
            set
            {
                if (_lP != value)
                {
                    _lP = value;
                    NotifyPropertyChanged("LP");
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

        public string PHEIn
        {
            get { return _pHEIn; }
            set
            {
                if (_pHEIn != value)
                {
                    _pHEIn = value;
                    NotifyPropertyChanged("PHEIn");
                }
            }
        }

        public string PHEOut
        {
            get { return _pHEOut; }
            set
            {
                if (_pHEOut != value)
                {
                    _pHEOut = value;
                    NotifyPropertyChanged("PHEOut");
                }
            }
        }

        public bool RunComp
        {
            get { return _runComp; }
            set
            {
                // RunComp and RunFan are set independently; nothing here ties the fan to the
                // compressor, so either can run while the other is stopped.
                if (_runComp != value)
                {
                    _runComp = value;
                    NotifyPropertyChanged("RunComp");
                }
            }
        }

        public bool RunFan
        {
            get { return _runFan; }
            set
            {
                if (_runFan != value)
                {
                    _runFan = value;
                    NotifyPropertyChanged("RunFan");
                }
            }
        }

        public string SuperheatDegree
        {
            get { return _superheatDegree; }
            set
            {
                // SuperheatDegree is text like the other readings, so any unit or rounding is
                // whatever the caller's string carries.
                if (_superheatDegree != value)
                {
                    _superheatDegree = value;
                    NotifyPropertyChanged("SuperheatDegree");
                }
            }
        }

        public string WaterIn
        {
            get { return _waterIn; }
            set
            {
                if (_waterIn != value)
                {
                    _waterIn = value;
                    NotifyPropertyChanged("WaterIn");
                }
            }
        }

        public string WaterOut
        {
            get { return _waterOut; }
            set
            {
                // WaterOut repeats the shape of every property here; a further reading would need
                // the same field, the same comparison and a name string that matches the property
                // exactly.
                if (_waterOut != value)
                {
                    _waterOut = value;
                    NotifyPropertyChanged("WaterOut");
                }
            }
        }
    }
}
