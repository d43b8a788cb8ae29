/*
 * Mirrors the readings of the BrireRix view as display strings and damper flags. Every text field
 * starts with a formatted zero, so a binding gets a percent or degree text rather than null before
 * the first poll. A caller formats each reading and writes it. The setter compares the new text
 * with the stored text, and only a difference reaches NotifyPropertyChanged with that property's
 * name. There is no bulk refresh method here, so every change a binding sees has to come through a
 * setter.
 */
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the BrireRix view: analog outputs, dampers,
    /// temperatures and humidities. The view keeps it as its "model" resource; each setter raises a
    /// change notification for its own property when the value differs.
    /// </summary>
    public class BrireRixModel : BaseViewModel
    {
        /// <summary>
        /// The A and C damper flags default to false, so a binding reads every damper flag as false
        /// until the caller writes one.
        /// </summary>
        private bool _a1Damper;
        private bool _a2Damper;
        private bool _a3Damper;
        private bool _a4Damper;
        /// <summary>
        /// Analog outputs are kept as text with a percent sign; "0%" is what a binding reads before
        /// the first write, and the setter stores whatever text it gets, with no check of format or
        /// range.
        /// </summary>
        private string _aO1 = "0%";
        private string _aO2 = "0%";
        private string _aO3 = "0%";
        private string _aO4 = "0%";
        private string _aO5 = "0%";
        private string _aO6 = "0%";
        private string _aO7 = "0%";
        private string _aO8 = "0%";
        private bool _c1Damper;
        private bool _c2Damper;
        private bool _c3Damper;
        private bool _c4Damper;
        /// <summary>
        /// Humidities default to "0.0%", with one decimal, unlike the whole-number "0%" of the
        /// outputs; a caller that writes "0%" here raises a change even though the reading is still
        /// zero.
        /// </summary>
        private string _humi1 = "0.0%";
        private string _humi2 = "0.0%";
        private string _humi3 = "0.0%";
        private string _humi4 = "0.0%";
        /// <summary>
        /// Temperature defaults carry the ℃ sign inside the string, so the unit appears only if the
        /// caller's written text includes it too.
        /// </summary>
        private string _oATemp = "0.0℃";
        private string _temp1 = "0.0℃";
        private string _temp2 = "0.0℃";
        private string _temp3 = "0.0℃";
        private string _temp4 = "0.0℃";

        public bool A1Damper
        {
            get { return _a1Damper; }
            set
            {
                // Equal bools return at once; a true written on every poll raises one notice, only
                // when the flag first turns true.
                if (_a1Damper != value)
                {
                    _a1Damper = value;
                    NotifyPropertyChanged("A1Damper");
                }
            }
        }

        public bool A2Damper
        {
            get { return _a2Damper; }
            set
            {
                if (_a2Damper != value)
                {
                    _a2Damper = value;
                    NotifyPropertyChanged("A2Damper");
                }
            }
        }

        public bool A3Damper
        {
            get { return _a3Damper; }
            set
            {
                if (_a3Damper != value)
                {
                    _a3Damper = value;
                    NotifyPropertyChanged("A3Damper");
                }
            }
        }

        public bool A4Damper
        {
            get { return _a4Damper; }
            set
            {
                if (_a4Damper != value)
                {
                    _a4Damper = value;
                    NotifyPropertyChanged("A4Damper");
                }
            }
        }

        public string AO1
        {
            get { return _aO1; }
            set
            {
                // Example: AO1 holds "0%". Writing "35%" stores it and raises AO1, and writing
                // "35%" again is dropped. Writing null then stores null and raises AO1, after
                // which a binding reads no text.
                if (_aO1 != value)
                {
                    _aO1 = value;
                    NotifyPropertyChanged("AO1");
                }
            }
        }

        /// <summary>
        /// AO2 to AO8 repeat AO1's rule; each literal passed to NotifyPropertyChanged is typed by
        /// hand and must equal its own property's name, not a neighbour's.
        /// </summary>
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

        public string AO6
        {
            get { return _aO6; }
            set
            {
                if (_aO6 != value)
                {
                    _aO6 = value;
                    NotifyPropertyChanged("AO6");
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

        /// <summary>
        /// C1Damper to C4Damper sit apart from A1Damper to A4Damper; nothing in this class links a
        /// C flag to the A flag of the same number.
        /// </summary>
        public bool C1Damper
        {
            get { return _c1Damper; }
            set
            {
                if (_c1Damper != value)
                {
                    _c1Damper = value;
                    NotifyPropertyChanged("C1Damper");
                }
            }
        }

        public bool C2Damper
        {
            get { return _c2Damper; }
            set
            {
                if (_c2Damper != value)
                {
                    _c2Damper = value;
                    NotifyPropertyChanged("C2Damper");
                }
            }
        }

        public bool C3Damper
        {
            get { return _c3Damper; }
            set
            {
                if (_c3Damper != value)
                {
                    _c3Damper = value;
                    NotifyPropertyChanged("C3Damper");
                }
            }
        }

        public bool C4Damper
        {
            get { return _c4Damper; }
            set
            {
                if (_c4Damper != value)
                {
                    _c4Damper = value;
                    NotifyPropertyChanged("C4Damper");
                }
            }
        }

        /// <summary>
        /// Humi1 to Humi4 pair with Temp1 to Temp4 only by number; the class stores them
        /// separately, so the caller must write both to keep them from the same poll.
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
        /// OATemp has no matching humidity property in this model.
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
        /// Temp1 starts at "0.0℃"; a write of "0.00℃" still raises Temp1, since the text differs
        /// even though the value is zero.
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
        /// Temp4 closes the list; adding a Temp5 means a new field, a new property and a literal
        /// that matches its name.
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
