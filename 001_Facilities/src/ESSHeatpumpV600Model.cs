/*
 * Holds the readings of a heat pump as display text for a view to bind to, along with two run
 * flags and a layout selection. The setters compare and then notify under their own names, while
 * SetModel, ModelDataUpdate and Init each raise a single notification with an empty name instead.
 * Init writes straight to the fields, bypassing the setters, and relies on that one notification
 * at its end to refresh everything at once. Because the setters already notify individually,
 * ModelDataUpdate adds a further full refresh on top of the per-property ones after a batch of
 * writes.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the ESS heat pump view: the layout mode
    /// (SetModel) and the values each layout shows. The view keeps it as its "model" resource; each
    /// setter raises a change notification for its own property when the value differs.
    /// </summary>
    public class ESSHeatpumpV600Model : BaseViewModel
    {
        /// <summary>
        /// The layouts the view can show; SetModel picks one before the values are filled.
        /// </summary>
        public enum eModeRunMode
        {
            /// <summary>
            /// The members have no explicit values, so they are numbered from 0 in order: AW_Cool
            /// is 0, Cooling is 3 and Mode_W_HC is 16, seventeen members in all.
            /// </summary>
            AW_Cool, AW_Heat, WW_Heat,
            Cooling, Heating, Hybrid,
            ColdWater, HotWater,
            OAWS, OAWB, WAWS,
            eCoolingWater, eHeatingWater, eHeatsource,
            Mode_A_HC, Mode_A_HB, Mode_W_HC
        }

        /// <summary>
        /// Starting at Cooling rather than the enum default (AW_Cool, value 0) means a new model
        /// and a model after Init both hold Cooling, so SetModel(Cooling) on either raises no
        /// notification.
        /// </summary>
        private eModeRunMode _runMode = eModeRunMode.Cooling;

        /// <summary>
        /// Most values are text supplied by the caller; only _runCoil and _runComp below are bools.
        /// </summary>
        private string _coilIN;
        private string _coilOUT;
        private string _compHP;
        private string _compIN;
        private string _compLP;
        private string _compOUT;
        /// <summary>
        /// Five water circuits each get an IN, an OUT and a PHE value: CoolWater, HeatSourceWater,
        /// HeatWater, LoadSourceWater and plain Water.
        /// </summary>
        private string _coolWaterIN;
        private string _coolWaterOUT;
        private string _coolWaterPHE;
        private string _fourWay;
        private string _heatSourceWaterIN;
        private string _heatSourceWaterOUT;
        private string _heatSourceWaterPHE;
        private string _heatWaterIN;
        private string _heatWaterOUT;
        private string _heatWaterPHE;
        private string _loadSourceWaterIN;
        private string _loadSourceWaterOUT;
        private string _loadSourceWaterPHE;
        private string _oATemp;
        /// <summary>
        /// Both run flags start false, so a new model shows the coil and the compressor stopped.
        /// </summary>
        private bool _runCoil;
        private bool _runComp;
        private string _superheat;
        private string _waterIN;
        private string _waterOUT;
        private string _waterPHE;

        public string CoilIN
        {
            get { return _coilIN; }
            set
            {
                // This is the compare-then-notify shape of every setter here: with "7.0" stored,
                // writing "7.0" again raises nothing, while writing null stores it and raises
                // CoilIN.
                if (_coilIN != value)
                {
                    _coilIN = value;
                    NotifyPropertyChanged("CoilIN");
                }
            }
        }

        public string CoilOUT
        {
            get { return _coilOUT; }
            set
            {
                if (_coilOUT != value)
                {
                    _coilOUT = value;
                    NotifyPropertyChanged("CoilOUT");
                }
            }
        }

        public string CompHP
        {
            get { return _compHP; }
            set
            {
                if (_compHP != value)
                {
                    _compHP = value;
                    NotifyPropertyChanged("CompHP");
                }
            }
        }

        public string CompIN
        {
            get { return _compIN; }
            set
            {
                if (_compIN != value)
                {
                    _compIN = value;
                    NotifyPropertyChanged("CompIN");
                }
            }
        }

        public string CompLP
        {
            get { return _compLP; }
            set
            {
                if (_compLP != value)
                {
                    _compLP = value;
                    NotifyPropertyChanged("CompLP");
                }
            }
        }

        public string CompOUT
        {
            get { return _compOUT; }
            set
            {
                if (_compOUT != value)
                {
                    _compOUT = value;
                    NotifyPropertyChanged("CompOUT");
                }
            }
        }

        public string CoolWaterIN
        {
            get { return _coolWaterIN; }
            set
            {
                if (_coolWaterIN != value)
                {
                    _coolWaterIN = value;
                    NotifyPropertyChanged("CoolWaterIN");
                }
            }
        }

        public string CoolWaterOUT
        {
            get { return _coolWaterOUT; }
            set
            {
                if (_coolWaterOUT != value)
                {
                    _coolWaterOUT = value;
                    NotifyPropertyChanged("CoolWaterOUT");
                }
            }
        }

        public string CoolWaterPHE
        {
            get { return _coolWaterPHE; }
            set
            {
                if (_coolWaterPHE != value)
                {
                    _coolWaterPHE = value;
                    NotifyPropertyChanged("CoolWaterPHE");
                }
            }
        }

        /// <summary>
        /// FourWay is text rather than a bool, so whatever state string the caller gives is what
        /// the view receives.
        /// </summary>
        public string FourWay
        {
            get { return _fourWay; }
            set
            {
                if (_fourWay != value)
                {
                    _fourWay = value;
                    NotifyPropertyChanged("FourWay");
                }
            }
        }

        public string HeatSourceWaterIN
        {
            get { return _heatSourceWaterIN; }
            set
            {
                if (_heatSourceWaterIN != value)
                {
                    _heatSourceWaterIN = value;
                    NotifyPropertyChanged("HeatSourceWaterIN");
                }
            }
        }

        public string HeatSourceWaterOUT
        {
            get { return _heatSourceWaterOUT; }
            set
            {
                if (_heatSourceWaterOUT != value)
                {
                    _heatSourceWaterOUT = value;
                    NotifyPropertyChanged("HeatSourceWaterOUT");
                }
            }
        }

        public string HeatSourceWaterPHE
        {
            get { return _heatSourceWaterPHE; }
            set
            {
                if (_heatSourceWaterPHE != value)
                {
                    _heatSourceWaterPHE = value;
                    NotifyPropertyChanged("HeatSourceWaterPHE");
                }
            }
        }

        public string HeatWaterIN
        {
            get { return _heatWaterIN; }
            set
            {
                if (_heatWaterIN != value)
                {
                    _heatWaterIN = value;
                    NotifyPropertyChanged("HeatWaterIN");
                }
            }
        }

        public string HeatWaterOUT
        {
            get { return _heatWaterOUT; }
            set
            {
                if (_heatWaterOUT != value)
                {
                    _heatWaterOUT = value;
                    NotifyPropertyChanged("HeatWaterOUT");
                }
            }
        }

        public string HeatWaterPHE
        {
            get { return _heatWaterPHE; }
            set
            {
                if (_heatWaterPHE != value)
                {
                    _heatWaterPHE = value;
                    NotifyPropertyChanged("HeatWaterPHE");
                }
            }
        }

        public string LoadSourceWaterIN
        {
            get { return _loadSourceWaterIN; }
            set
            {
                if (_loadSourceWaterIN != value)
                {
                    _loadSourceWaterIN = value;
                    NotifyPropertyChanged("LoadSourceWaterIN");
                }
            }
        }

        public string LoadSourceWaterOUT
        {
            get { return _loadSourceWaterOUT; }
            set
            {
                if (_loadSourceWaterOUT != value)
                {
                    _loadSourceWaterOUT = value;
                    NotifyPropertyChanged("LoadSourceWaterOUT");
                }
            }
        }

        public string LoadSourceWaterPHE
        {
            get { return _loadSourceWaterPHE; }
            set
            {
                if (_loadSourceWaterPHE != value)
                {
                    _loadSourceWaterPHE = value;
                    NotifyPropertyChanged("LoadSourceWaterPHE");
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

        public bool RunCoil
        {
            get { return _runCoil; }
            set
            {
                // RunCoil and RunComp change independently; nothing in the model links one to the
                // other or to the selected layout.
                if (_runCoil != value)
                {
                    _runCoil = value;
                    NotifyPropertyChanged("RunCoil");
                }
            }
        }

        public bool RunComp
        {
            get { return _runComp; }
            set
            {
                if (_runComp != value)
                {
                    _runComp = value;
                    NotifyPropertyChanged("RunComp");
                }
            }
        }

        public string Superheat
        {
            get { return _superheat; }
            set
            {
                if (_superheat != value)
                {
                    _superheat = value;
                    NotifyPropertyChanged("Superheat");
                }
            }
        }

        public string WaterIN
        {
            get { return _waterIN; }
            set
            {
                if (_waterIN != value)
                {
                    _waterIN = value;
                    NotifyPropertyChanged("WaterIN");
                }
            }
        }

        public string WaterOUT
        {
            get { return _waterOUT; }
            set
            {
                if (_waterOUT != value)
                {
                    _waterOUT = value;
                    NotifyPropertyChanged("WaterOUT");
                }
            }
        }

        public string WaterPHE
        {
            get { return _waterPHE; }
            set
            {
                if (_waterPHE != value)
                {
                    _waterPHE = value;
                    NotifyPropertyChanged("WaterPHE");
                }
            }
        }

        /// <summary>
        /// Selects the layout; every bound value is refreshed, since each layout shows a different set.
        /// </summary>
        public void SetModel(eModeRunMode mode)
        {
            // The guard stops a repeated SetModel with the current layout from refreshing every
            // binding. For example, with Heating stored, SetModel(Heating) returns without
            // notifying, while SetModel(Hybrid) stores Hybrid and raises the empty-name
            // notification.
            if (_runMode != mode)
            {
                _runMode = mode;
                NotifyPropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Called once the caller has set all values of a poll: refreshes every binding together
        /// (an empty property name means all properties to WPF).
        /// </summary>
        public void ModelDataUpdate()
        {
            // It notifies unconditionally, even if no value has changed since the last call, so
            // every binding is re-read on each call after the setters' own notifications have
            // already gone out.
            NotifyPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Back to the state of a new model: no values, everything off.
        /// </summary>
        public void Init()
        {
            // _runMode is reset directly rather than through SetModel, so this step raises nothing
            // by itself; the closing notification covers it.
            _runMode = eModeRunMode.Cooling;
            // Writing the fields directly skips the setters, so none of these 26 clearings raises
            // its own notification.
            _coilIN = null;
            _coilOUT = null;
            _compHP = null;
            _compIN = null;
            _compLP = null;
            _compOUT = null;
            _coolWaterIN = null;
            _coolWaterOUT = null;
            _coolWaterPHE = null;
            _fourWay = null;
            _heatSourceWaterIN = null;
            _heatSourceWaterOUT = null;
            _heatSourceWaterPHE = null;
            _heatWaterIN = null;
            _heatWaterOUT = null;
            _heatWaterPHE = null;
            _loadSourceWaterIN = null;
            _loadSourceWaterOUT = null;
            _loadSourceWaterPHE = null;
            _oATemp = null;
            // The run flags go back to false, their initial values, so after the refresh the view
            // shows the coil and the compressor stopped.
            _runCoil = false;
            _runComp = false;
            _superheat = null;
            _waterIN = null;
            _waterOUT = null;
            _waterPHE = null;
            // Without this line the view would keep showing the old values, since none of the
            // writes above went through a setter.
            NotifyPropertyChanged(string.Empty);
        }
    }
}
