/*
 * Holds the readings of the newer BrireRix view. These are analog outputs as percent text, each
 * with a fan flag of the same number, plus EA and OA damper flags and two OAFAN flags per number.
 * It also keeps temperature and humidity text and an operating mode text. Text fields start as
 * formatted zeros and OPMode as "unknown", so a binding has something to read before the first
 * poll. A setter that receives a different value stores it and passes its own name to
 * NotifyPropertyChanged, while an equal value is dropped. Nothing here ties a fan flag to its
 * output or any property to another, so the caller keeps them consistent.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the newer BrireRix view: analog outputs and
    /// their fans, dampers, outdoor fans, temperatures and humidities. The view keeps it as its "model"
    /// resource; each setter raises a change notification for its own property when the value differs.
    /// </summary>
    public class BrireRixnewModel : BaseViewModel
    {
        /// <summary>
        /// Each AO text field sits next to its AOnFAN flag; the two are stored and notified
        /// separately, so a caller that changes one must also write the other if both are to agree.
        /// </summary>
        private string _aO1 = "0%";
        /// <summary>
        /// Fan flags start false, so a binding reads each AO fan flag as false until the first
        /// write.
        /// </summary>
        private bool _aO1FAN;
        private string _aO2 = "0%";
        private bool _aO2FAN;
        private string _aO3 = "0%";
        private bool _aO3FAN;
        private string _aO4 = "0%";
        private bool _aO4FAN;
        private string _aO5 = "0%";
        private bool _aO5FAN;
        private string _aO6 = "0%";
        private bool _aO6FAN;
        private string _aO7 = "0%";
        private bool _aO7FAN;
        private string _aO8 = "0%";
        private bool _aO8FAN;
        /// <summary>
        /// EA1Damper to EA4Damper and OA1Damper to OA4Damper are independent flags; writing one
        /// never changes another.
        /// </summary>
        private bool _eA1Damper;
        private bool _eA2Damper;
        private bool _eA3Damper;
        private bool _eA4Damper;
        /// <summary>
        /// Humidity defaults are "0.0%" with one decimal while AO defaults are "0%"; the two kinds
        /// of text share a percent sign but not a format.
        /// </summary>
        private string _humi1 = "0.0%";
        private string _humi2 = "0.0%";
        private string _humi3 = "0.0%";
        private string _humi4 = "0.0%";
        private bool _oA1Damper;
        private bool _oA2Damper;
        private bool _oA3Damper;
        private bool _oA4Damper;
        /// <summary>
        /// The OAFAN flags come in _1 and _2 pairs per number, eight in all, each with its own
        /// setter and notice; there is no flag for a pair as a whole.
        /// </summary>
        private bool _oAFAN1_1;
        private bool _oAFAN1_2;
        private bool _oAFAN2_1;
        private bool _oAFAN2_2;
        private bool _oAFAN3_1;
        private bool _oAFAN3_2;
        private bool _oAFAN4_1;
        private bool _oAFAN4_2;
        private string _oATemp = "0.0℃";
        /// <summary>
        /// OPMode starts as "unknown" rather than empty, so a binding reads that text until the
        /// caller writes a mode; the setter accepts any string, null included.
        /// </summary>
        private string _oPMode = "unknown";
        private string _temp1 = "0.0℃";
        private string _temp2 = "0.0℃";
        private string _temp3 = "0.0℃";
        /// <summary>
        /// Temperature defaults include the ℃ sign; the caller's written text replaces the whole
        /// string, unit included, so a value written without the sign is read without it.
        /// </summary>
        private string _temp4 = "0.0℃";

        public string AO1
        {
            get { return _aO1; }
            set
            {
                // Text compare: "0%" written over "0%" does nothing; "12%" written over "0%"
                // stores "12%" and raises AO1 once.
                if (_aO1 != value)
                {
                    _aO1 = value;
                    NotifyPropertyChanged("AO1");
                }
            }
        }

        public bool AO1FAN
        {
            get { return _aO1FAN; }
            set
            {
                // Example: AO1FAN going from false to true raises AO1FAN; a later true is dropped;
                // false raises it again.
                if (_aO1FAN != value)
                {
                    _aO1FAN = value;
                    NotifyPropertyChanged("AO1FAN");
                }
            }
        }

        public string AO2
        {
            get { return _aO2; }
            set
            {
                if (_aO2 != value)
                {
                    _aO2 = value;
                    NotifyPropertyChanged("AO2");
                }
            }
        }

        public bool AO2FAN
        {
            get { return _aO2FAN; }
            set
            {
                if (_aO2FAN != value)
                {
                    _aO2FAN = value;
                    NotifyPropertyChanged("AO2FAN");
                }
            }
        }

        public string AO3
        {
            get { return _aO3; }
            set
            {
                if (_aO3 != value)
                {
                    _aO3 = value;
                    NotifyPropertyChanged("AO3");
                }
            }
        }

        public bool AO3FAN
        {
            get { return _aO3FAN; }
            set
            {
                if (_aO3FAN != value)
                {
                    _aO3FAN = value;
                    NotifyPropertyChanged("AO3FAN");
                }
            }
        }

        public string AO4
        {
            get { return _aO4; }
            set
            {
                if (_aO4 != value)
                {
                    _aO4 = value;
                    NotifyPropertyChanged("AO4");
                }
            }
        }

        /// <summary>
        /// AO4FAN is stored apart from AO4; a fan flag can be true while its output text reads "0%"
        /// if the caller writes them so.
        /// </summary>
        public bool AO4FAN
        {
            get { return _aO4FAN; }
            set
            {
                if (_aO4FAN != value)
                {
                    _aO4FAN = value;
                    NotifyPropertyChanged("AO4FAN");
                }
            }
        }

        public string AO5
        {
            get { return _aO5; }
            set
            {
                if (_aO5 != value)
                {
                    _aO5 = value;
                    NotifyPropertyChanged("AO5");
                }
            }
        }

        public bool AO5FAN
        {
            get { return _aO5FAN; }
            set
            {
                if (_aO5FAN != value)
                {
                    _aO5FAN = value;
                    NotifyPropertyChanged("AO5FAN");
                }
            }
        }

        public string AO6
        {
            get { return _aO6; }
            set
            {
                // AO6 and its AO6FAN neighbour follow the same pattern as AO1; copying a block to
                // add an output needs both literals renamed.
                if (_aO6 != value)
                {
                    _aO6 = value;
                    NotifyPropertyChanged("AO6");
                }
            }
        }

        public bool AO6FAN
        {
            get { return _aO6FAN; }
            set
            {
                if (_aO6FAN != value)
                {
                    _aO6FAN = value;
                    NotifyPropertyChanged("AO6FAN");
                }
            }
        }

        public string AO7
        {
            get { return _aO7; }
            set
            {
                if (_aO7 != value)
                {
                    _aO7 = value;
                    NotifyPropertyChanged("AO7");
                }
            }
        }

        public bool AO7FAN
        {
            get { return _aO7FAN; }
            set
            {
                if (_aO7FAN != value)
                {
                    _aO7FAN = value;
                    NotifyPropertyChanged("AO7FAN");
                }
            }
        }

        public string AO8
        {
            get { return _aO8; }
            set
            {
                if (_aO8 != value)
                {
                    _aO8 = value;
                    NotifyPropertyChanged("AO8");
                }
            }
        }

        public bool AO8FAN
        {
            get { return _aO8FAN; }
            set
            {
                if (_aO8FAN != value)
                {
                    _aO8FAN = value;
                    NotifyPropertyChanged("AO8FAN");
                }
            }
        }

        /// <summary>
        /// The EA damper flags start false; a poll that writes the same state each time raises
        /// notices only on the polls where the state flips.
        /// </summary>
        public bool EA1Damper
        {
            get { return _eA1Damper; }
            set
            {
                if (_eA1Damper != value)
                {
                    _eA1Damper = value;
                    NotifyPropertyChanged("EA1Damper");
                }
            }
        }

        public bool EA2Damper
        {
            get { return _eA2Damper; }
            set
            {
                if (_eA2Damper != value)
                {
                    _eA2Damper = value;
                    NotifyPropertyChanged("EA2Damper");
                }
            }
        }

        public bool EA3Damper
        {
            get { return _eA3Damper; }
            set
            {
                if (_eA3Damper != value)
                {
                    _eA3Damper = value;
                    NotifyPropertyChanged("EA3Damper");
                }
            }
        }

        public bool EA4Damper
        {
            get { return _eA4Damper; }
            set
            {
                if (_eA4Damper != value)
                {
                    _eA4Damper = value;
                    NotifyPropertyChanged("EA4Damper");
                }
            }
        }

        /// <summary>
        /// Humi1 replaces "0.0%" with the caller's text; the model does not parse it, so any string
        /// is stored and passed on as readily as "41.5%".
        /// </summary>
        public string Humi1
        {
            get { return _humi1; }
            set
            {
                if (_humi1 != value)
                {
                    _humi1 = value;
                    NotifyPropertyChanged("Humi1");
                }
            }
        }

        /// <summary>
        /// Humi2 to Humi4 copy Humi1's rule; each default is its own "0.0%" literal, so changing
        /// the default text means editing all four fields.
        /// </summary>
        public string Humi2
        {
            get { return _humi2; }
            set
            {
                if (_humi2 != value)
                {
                    _humi2 = value;
                    NotifyPropertyChanged("Humi2");
                }
            }
        }

        public string Humi3
        {
            get { return _humi3; }
            set
            {
                if (_humi3 != value)
                {
                    _humi3 = value;
                    NotifyPropertyChanged("Humi3");
                }
            }
        }

        public string Humi4
        {
            get { return _humi4; }
            set
            {
                if (_humi4 != value)
                {
                    _humi4 = value;
                    NotifyPropertyChanged("Humi4");
                }
            }
        }

        /// <summary>
        /// OA1Damper follows the same equal-value guard as the EA flags; its literal "OA1Damper"
        /// must equal the property name, since it is the only name passed on.
        /// </summary>
        public bool OA1Damper
        {
            get { return _oA1Damper; }
            set
            {
                if (_oA1Damper != value)
                {
                    _oA1Damper = value;
                    NotifyPropertyChanged("OA1Damper");
                }
            }
        }

        public bool OA2Damper
        {
            get { return _oA2Damper; }
            set
            {
                if (_oA2Damper != value)
                {
                    _oA2Damper = value;
                    NotifyPropertyChanged("OA2Damper");
                }
            }
        }

        public bool OA3Damper
        {
            get { return _oA3Damper; }
            set
            {
                if (_oA3Damper != value)
                {
                    _oA3Damper = value;
                    NotifyPropertyChanged("OA3Damper");
                }
            }
        }

        /// <summary>
        /// OA4Damper closes the OA damper flags; OA and EA flags share no field, so an EA damper
        /// change never raises an OA notice.
        /// </summary>
        public bool OA4Damper
        {
            get { return _oA4Damper; }
            set
            {
                if (_oA4Damper != value)
                {
                    _oA4Damper = value;
                    NotifyPropertyChanged("OA4Damper");
                }
            }
        }

        /// <summary>
        /// OAFAN1_1 and OAFAN1_2 are written and notified separately; changing both in one poll
        /// raises two notices, one per changed flag.
        /// </summary>
        public bool OAFAN1_1
        {
            get { return _oAFAN1_1; }
            set
            {
                if (_oAFAN1_1 != value)
                {
                    _oAFAN1_1 = value;
                    NotifyPropertyChanged("OAFAN1_1");
                }
            }
        }

        public bool OAFAN1_2
        {
            get { return _oAFAN1_2; }
            set
            {
                if (_oAFAN1_2 != value)
                {
                    _oAFAN1_2 = value;
                    NotifyPropertyChanged("OAFAN1_2");
                }
            }
        }

        /// <summary>
        /// OAFAN2_1 has its own guard too; toggling it alone leaves OAFAN2_2 and its notice
        /// untouched.
        /// </summary>
        public bool OAFAN2_1
        {
            get { return _oAFAN2_1; }
            set
            {
                if (_oAFAN2_1 != value)
                {
                    _oAFAN2_1 = value;
                    NotifyPropertyChanged("OAFAN2_1");
                }
            }
        }

        public bool OAFAN2_2
        {
            get { return _oAFAN2_2; }
            set
            {
                if (_oAFAN2_2 != value)
                {
                    _oAFAN2_2 = value;
                    NotifyPropertyChanged("OAFAN2_2");
                }
            }
        }

        /// <summary>
        /// OAFAN3_1 and OAFAN3_2 start false like every bool field here, so the pair reads false
        /// before the first write.
        /// </summary>
        public bool OAFAN3_1
        {
            get { return _oAFAN3_1; }
            set
            {
                if (_oAFAN3_1 != value)
                {
                    _oAFAN3_1 = value;
                    NotifyPropertyChanged("OAFAN3_1");
                }
            }
        }

        public bool OAFAN3_2
        {
            get { return _oAFAN3_2; }
            set
            {
                if (_oAFAN3_2 != value)
                {
                    _oAFAN3_2 = value;
                    NotifyPropertyChanged("OAFAN3_2");
                }
            }
        }

        public bool OAFAN4_1
        {
            get { return _oAFAN4_1; }
            set
            {
                if (_oAFAN4_1 != value)
                {
                    _oAFAN4_1 = value;
                    NotifyPropertyChanged("OAFAN4_1");
                }
            }
        }

        /// <summary>
        /// OAFAN4_2 is the last fan flag; adding more fans here means a new field, property and
        /// matching name literal, with no list to extend.
        /// </summary>
        public bool OAFAN4_2
        {
            get { return _oAFAN4_2; }
            set
            {
                if (_oAFAN4_2 != value)
                {
                    _oAFAN4_2 = value;
                    NotifyPropertyChanged("OAFAN4_2");
                }
            }
        }

        /// <summary>
        /// OATemp has no humidity counterpart and, unlike Temp1 to Temp4, no number; it starts at
        /// "0.0℃" like them.
        /// </summary>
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

        /// <summary>
        /// Example: OPMode goes from "unknown" to "X", which stores "X" and raises OPMode. Writing
        /// "X" again is dropped, and writing "unknown" raises it again, since the model keeps no
        /// history.
        /// </summary>
        public string OPMode
        {
            get { return _oPMode; }
            set
            {
                if (_oPMode != value)
                {
                    _oPMode = value;
                    NotifyPropertyChanged("OPMode");
                }
            }
        }

        /// <summary>
        /// Temp1 to Temp4 pair with Humi1 to Humi4 only by number; the caller writes each
        /// separately, so between writes the two may come from different polls.
        /// </summary>
        public string Temp1
        {
            get { return _temp1; }
            set
            {
                if (_temp1 != value)
                {
                    _temp1 = value;
                    NotifyPropertyChanged("Temp1");
                }
            }
        }

        public string Temp2
        {
            get { return _temp2; }
            set
            {
                if (_temp2 != value)
                {
                    _temp2 = value;
                    NotifyPropertyChanged("Temp2");
                }
            }
        }

        public string Temp3
        {
            get { return _temp3; }
            set
            {
                if (_temp3 != value)
                {
                    _temp3 = value;
                    NotifyPropertyChanged("Temp3");
                }
            }
        }

        /// <summary>
        /// Temp4 ends the class; as everywhere here, the guard compares the new string with the
        /// stored one by text, so the ℃ sign is part of what must match.
        /// </summary>
        public string Temp4
        {
            get { return _temp4; }
            set
            {
                if (_temp4 != value)
                {
                    _temp4 = value;
                    NotifyPropertyChanged("Temp4");
                }
            }
        }
    }
}
