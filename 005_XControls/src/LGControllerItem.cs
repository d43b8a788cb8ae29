/*
 * Holds the display data for one controller as a bindable item. ControllerItem keeps the header
 * data and readings 1 to 4 of the first group; this class adds readings 5 and 6 to that group,
 * plus three more groups with B, C and D property prefixes of six readings each. Each reading is a
 * name string, a current-value string and a show flag. Values come in through one of three
 * constructors or later through the property setters, and each setter calls the base's
 * OnPropertyChanged with its own property name. InitDataForNoReply runs the base reset and then
 * blanks every current value this class adds, keeping names and show flags.
 */
using System;
using System.Windows.Controls;

namespace XControls
{
    /// <summary>
    /// Passes the converter and controller ids, the controller name, readings 1 to 4, the show
    /// count and the warning, connected and running flags to ControllerItem through its
    /// constructors. This class only stores and exposes the extra readings on top of that.
    /// </summary>
    public class LGControllerItem : ControllerItem
    {
        /// <summary>
        /// Readings 5 and 6 of the first group; readings 1 to 4 are passed to ControllerItem. A
        /// reading's name and current value are separate strings, so a new value can replace the
        /// current one while its label stays.
        /// </summary>
        string _value5Name;
        string _value5Current;
        string _value6Name;
        string _value6Current;

        /// <summary>
        /// No constructor assigns any show flag in this class, so every flag starts false and
        /// changes only through its IsShow property. InitDataForNoReply does not touch the flags
        /// either, so visibility survives a reset.
        /// </summary>
        bool _bShowValue5;
        bool _bShowValue6;

        /// <summary>
        /// Group B backing fields, reached through the BValue and BIsShowValue properties. The
        /// numeric prefix maps to the property prefix: _2 is B, _3 is C and _4 is D. Fields are
        /// declared in pairs of readings, each followed by the pair's two show flags.
        /// </summary>
        string _2value1Name;
        string _2value1Current;
        string _2value2Name;
        string _2value2Current;

        bool _2bShowValue1;
        bool _2bShowValue2;

        /// <summary>
        /// Readings 3 and 4 of group B, followed by their show flags, in the same pair layout as
        /// readings 1 and 2.
        /// </summary>
        string _2value3Name;
        string _2value3Current;
        string _2value4Name;
        string _2value4Current;

        bool _2bShowValue3;
        bool _2bShowValue4;

        /// <summary>
        /// Readings 5 and 6 of group B; with these the group reaches six readings, two more than
        /// the first group keeps in ControllerItem.
        /// </summary>
        string _2value5Name;
        string _2value5Current;
        string _2value6Name;
        string _2value6Current;

        bool _2bShowValue5;
        bool _2bShowValue6;

        /// <summary>
        /// Group C backing fields behind the C-prefixed properties, with the same pair layout as
        /// group B.
        /// </summary>
        string _3value1Name;
        string _3value1Current;
        string _3value2Name;
        string _3value2Current;

        bool _3bShowValue1;
        bool _3bShowValue2;

        string _3value3Name;
        string _3value3Current;
        string _3value4Name;
        string _3value4Current;

        bool _3bShowValue3;
        bool _3bShowValue4;

        string _3value5Name;
        string _3value5Current;
        string _3value6Name;
        string _3value6Current;

        bool _3bShowValue5;
        bool _3bShowValue6;

        /// <summary>
        /// Group D backing fields behind the D-prefixed properties, with the same pair layout as
        /// group B.
        /// </summary>
        string _4value1Name;
        string _4value1Current;
        string _4value2Name;
        string _4value2Current;

        bool _4bShowValue1;
        bool _4bShowValue2;

        string _4value3Name;
        string _4value3Current;
        string _4value4Name;
        string _4value4Current;

        bool _4bShowValue3;
        bool _4bShowValue4;

        string _4value5Name;
        string _4value5Current;
        string _4value6Name;
        string _4value6Current;

        bool _4bShowValue5;
        bool _4bShowValue6;


        /// <summary>
        /// Sets every string field of this class to empty, so bound text starts blank rather than
        /// null. The base part comes from ControllerItem's parameterless constructor, which runs
        /// implicitly before this body. The show flags keep their default false.
        /// </summary>
        public LGControllerItem()
           
        {
            _value5Name = string.Empty;
            _value5Current = string.Empty;
            _value6Name = string.Empty;
            _value6Current = string.Empty;

            _2value1Name = string.Empty;
            _2value1Current = string.Empty;
            _2value2Name = string.Empty;
            _2value2Current = string.Empty;
           
            _2value3Name = string.Empty;
            _2value3Current = string.Empty;
            _2value4Name = string.Empty;
            _2value4Current = string.Empty;

            _2value5Name = string.Empty;
            _2value5Current = string.Empty;
            _2value6Name = string.Empty;
            _2value6Current = string.Empty;

            _3value1Name = string.Empty;
            _3value1Current = string.Empty;
            _3value2Name = string.Empty;
            _3value2Current = string.Empty;
           
            _3value3Name = string.Empty;
            _3value3Current = string.Empty;
            _3value4Name = string.Empty;
            _3value4Current = string.Empty;

            _3value5Name = string.Empty;
            _3value5Current = string.Empty;
            _3value6Name = string.Empty;
            _3value6Current = string.Empty;


            _4value1Name = string.Empty;
            _4value1Current = string.Empty;
            _4value2Name = string.Empty;
            _4value2Current = string.Empty;
            
            _4value3Name = string.Empty;
            _4value3Current = string.Empty;
            _4value4Name = string.Empty;
            _4value4Current = string.Empty;

            _4value5Name = string.Empty;
            _4value5Current = string.Empty;
            _4value6Name = string.Empty;
            _4value6Current = string.Empty;
        }

        /// <summary>
        /// Copies only readings 5 and 6 of the first group from the ControllerItemSizeUp after the
        /// base copies what it holds. Groups B, C and D are not assigned here and stay null rather
        /// than empty, unlike with the parameterless constructor.
        /// </summary>
        public LGControllerItem(ControllerItemSizeUp item) 
            :base(item)
        {
            _value5Name = item.Value5Name;
            _value5Current = item.Value5Current;
            _value6Name = item.Value6Name;
            _value6Current = item.Value6Current;
        }

        /// <summary>
        /// Builds a fully populated item in one call. The first group's readings 1 to 4,
        /// nShowValueCount and the three status flags go to ControllerItem; every argument from
        /// value5Name on is stored here unchanged, so a null argument stays null instead of
        /// becoming an empty string. nShowValueCount sets none of this class's show flags, which
        /// stay false.
        /// </summary>
        public LGControllerItem(UInt16 converter_id, byte controller_id, string controllerName,
            string value1Name, string value1Current, string value2Name, string value2Current,
            string value3Name, string value3Current, string value4Name, string value4Current,
            int nShowValueCount, string value5Name, string value5Current, string value6Name,
            string value6Current,
            string Bvalue1Name, string Bvalue1Current, string Bvalue2Name, string Bvalue2Current, 
            string Bvalue3Name, string Bvalue3Current, string Bvalue4Name, string Bvalue4Current, 
            string Bvalue5Name, string Bvalue5Current, string Bvalue6Name, string Bvalue6Current,
           
            string Cvalue1Name, string Cvalue1Current, string Cvalue2Name, string Cvalue2Current,
            string Cvalue3Name, string Cvalue3Current, string Cvalue4Name, string Cvalue4Current,
            string Cvalue5Name, string Cvalue5Current, string Cvalue6Name, string Cvalue6Current,
            string Dvalue1Name, string Dvalue1Current, string Dvalue2Name, string Dvalue2Current, 
            string Dvalue3Name, string Dvalue3Current, string Dvalue4Name, string Dvalue4Current, 
            string Dvalue5Name, string Dvalue5Current,  string Dvalue6Name, string Dvalue6Current,
            bool bWarning, bool bConnected, bool bRunning
            )
            : base(converter_id, controller_id, controllerName, value1Name, value1Current, value2Name, value2Current,
                value3Name, value3Current, value4Name, value4Current, nShowValueCount, bWarning, bConnected,
                bRunning
            )
        {
            // Writes the fields directly rather than through the properties, so no change
            // notification is raised while the object is being built.
            _value5Name = value5Name;
            _value5Current = value5Current;
            _value6Name = value6Name;
            _value6Current = value6Current;
            
            // B arguments land in the _2 fields, C in _3 and D in _4. All of them are strings
            // passed by position, so a swapped pair of arguments compiles and is stored silently
            // under the wrong reading.
            _2value1Name=Bvalue1Name;
            _2value1Current=Bvalue1Current;
            _2value2Name=Bvalue2Name;
            _2value2Current=Bvalue2Current;
            _2value3Name=Bvalue3Name;
            _2value3Current=Bvalue3Current;
            _2value4Name=Bvalue4Name;
            _2value4Current=Bvalue4Current;
            _2value5Name=Bvalue5Name;
            _2value5Current=Bvalue5Current;
            _2value6Name=Bvalue6Name;
            _2value6Current=Bvalue6Current;

            // Group C arguments, stored in the same order as group B: the name and then the
            // current value for readings 1 to 6.
            _3value1Name=Cvalue1Name;
            _3value1Current=Cvalue1Current;
            _3value2Name=Cvalue2Name;
            _3value2Current=Cvalue2Current;
            _3value3Name=Cvalue3Name;
            _3value3Current=Cvalue3Current;
            _3value4Name=Cvalue4Name;
            _3value4Current=Cvalue4Current;
            _3value5Name=Cvalue5Name;
            _3value5Current=Cvalue5Current;
            _3value6Name=Cvalue6Name;
            _3value6Current=Cvalue6Current;

            // Group D arguments close the list. The three status flags after them were already
            // handed to the base constructor.
            _4value1Name=Dvalue1Name;
            _4value1Current=Dvalue1Current;
            _4value2Name=Dvalue2Name;
            _4value2Current=Dvalue2Current;
            _4value3Name=Dvalue3Name;
            _4value3Current=Dvalue3Current;
            _4value4Name=Dvalue4Name;
            _4value4Current=Dvalue4Current;
            _4value5Name=Dvalue5Name;
            _4value5Current=Dvalue5Current;
            _4value6Name=Dvalue6Name;
            _4value6Current=Dvalue6Current;



        }

        /// <summary>
        /// Each setter in this class stores the value and then always notifies, even when the new
        /// value equals the old one. The string passed to OnPropertyChanged must match the property
        /// name exactly, so renaming a property means changing its literal as well.
        /// </summary>
        public string Value5Name
        {
            get { return _value5Name; }
            set
            {
                _value5Name = value;
                OnPropertyChanged("Value5Name");
            }
        }
        /// <summary>
        /// Current values are plain strings, and any formatting or units are part of the string the
        /// caller supplies. InitDataForNoReply resets this value to empty through this setter.
        /// </summary>
        public string Value5Current
        {
            get { return _value5Current; }
            set
            {
                _value5Current = value;
                OnPropertyChanged("Value5Current");
            }
        }
        public string Value6Name
        {
            get { return _value6Name; }
            set
            {
                _value6Name = value;
                OnPropertyChanged("Value6Name");
            }
        }
        public string Value6Current
        {
            get { return _value6Current; }
            set
            {
                _value6Current = value;
                OnPropertyChanged("Value6Current");
            }
        }
        /// <summary>
        /// Show flags for readings 5 and 6 of the first group. They raise notifications under the
        /// IsShow names, not under the names of the fields behind them.
        /// </summary>
        public bool IsShowValue5
        {
            get { return _bShowValue5; }
            set
            {
                _bShowValue5 = value;
                OnPropertyChanged("IsShowValue5");
            }
        }
        public bool IsShowValue6
        {
            get { return _bShowValue6; }
            set
            {
                _bShowValue6 = value;
                OnPropertyChanged("IsShowValue6");
            }
        }

        /// <summary>
        /// Group B properties map one-to-one onto the _2 fields. For example, BValue3Current reads
        /// and writes _2value3Current and notifies as "BValue3Current".
        /// </summary>
        public string BValue1Name
        {
            get { return _2value1Name; }
            set
            {
                _2value1Name = value;
                OnPropertyChanged("BValue1Name");
            }
        }
        public string BValue1Current
        {
            get { return _2value1Current; }
            set
            {
                _2value1Current = value;
                OnPropertyChanged("BValue1Current");
            }
        }
        public string BValue2Name
        {
            get { return _2value2Name; }
            set
            {
                _2value2Name = value;
                OnPropertyChanged("BValue2Name");
            }
        }
        public string BValue2Current
        {
            get { return _2value2Current; }
            set
            {
                _2value2Current = value;
                OnPropertyChanged("BValue2Current");
            }
        }
        
        /// <summary>
        /// Show flags for B readings 1 and 2. Setting one raises a notification only for that flag,
        /// not for the reading it belongs to.
        /// </summary>
        public bool BIsShowValue1
        {
            get { return _2bShowValue1; }
            set
            {
                _2bShowValue1 = value;
                OnPropertyChanged("BIsShowValue1");
            }
        }
        public bool BIsShowValue2
        {
            get { return _2bShowValue2; }
            set
            {
                _2bShowValue2 = value;
                OnPropertyChanged("BIsShowValue2");
            }
        }
        public string BValue3Name
        {
            get { return _2value3Name; }
            set
            {
                _2value3Name = value;
                OnPropertyChanged("BValue3Name");
            }
        }
        public string BValue3Current
        {
            get { return _2value3Current; }
            set
            {
                _2value3Current = value;
                OnPropertyChanged("BValue3Current");
            }
        }
        public string BValue4Name
        {
            get { return _2value4Name; }
            set
            {
                _2value4Name = value;
                OnPropertyChanged("BValue4Name");
            }
        }
        public string BValue4Current
        {
            get { return _2value4Current; }
            set
            {
                _2value4Current = value;
                OnPropertyChanged("BValue4Current");
            }
        }
        
        /// <summary>
        /// Show flags for B readings 3 and 4. Like every flag here, they are independent of whether
        /// the matching name or value is empty.
        /// </summary>
        public bool BIsShowValue3
        {
            get { return _2bShowValue3; }
            set
            {
                _2bShowValue3 = value;
                OnPropertyChanged("BIsShowValue3");
            }
        }
        public bool BIsShowValue4
        {
            get { return _2bShowValue4; }
            set
            {
                _2bShowValue4 = value;
                OnPropertyChanged("BIsShowValue4");
            }
        }
        public string BValue5Name
        {
            get { return _2value5Name; }
            set
            {
                _2value5Name = value;
                OnPropertyChanged("BValue5Name");
            }
        }
        public string BValue5Current
        {
            get { return _2value5Current; }
            set
            {
                _2value5Current = value;
                OnPropertyChanged("BValue5Current");
            }
        }
        public string BValue6Name
        {
            get { return _2value6Name; }
            set
            {
                _2value6Name = value;
                OnPropertyChanged("BValue6Name");
            }
        }
        public string BValue6Current
        {
            get { return _2value6Current; }
            set
            {
                _2value6Current = value;
                OnPropertyChanged("BValue6Current");
            }
        }
        
        /// <summary>
        /// Show flags for B readings 5 and 6, the last pair of group B.
        /// </summary>
        public bool BIsShowValue5
        {
            get { return _2bShowValue5; }
            set
            {
                _2bShowValue5 = value;
                OnPropertyChanged("BIsShowValue5");
            }
        }
        public bool BIsShowValue6
        {
            get { return _2bShowValue6; }
            set
            {
                _2bShowValue6 = value;
                OnPropertyChanged("BIsShowValue6");
            }
        }
        /// <summary>
        /// Group C properties map onto the _3 fields in the same way, for example CValue5Name onto
        /// _3value5Name.
        /// </summary>
        public string CValue1Name
        {
            get { return _3value1Name; }
            set
            {
                _3value1Name = value;
                OnPropertyChanged("CValue1Name");
            }
        }
        public string CValue1Current
        {
            get { return _3value1Current; }
            set
            {
                _3value1Current = value;
                OnPropertyChanged("CValue1Current");
            }
        }
        public string CValue2Name
        {
            get { return _3value2Name; }
            set
            {
                _3value2Name = value;
                OnPropertyChanged("CValue2Name");
            }
        }
        public string CValue2Current
        {
            get { return _3value2Current; }
            set
            {
                _3value2Current = value;
                OnPropertyChanged("CValue2Current");
            }
        }

        /// <summary>
        /// Show flags for C readings 1 and 2. They start false under every constructor and are
        /// changed only by assigning these properties.
        /// </summary>
        public bool CIsShowValue1
        {
            get { return _3bShowValue1; }
            set
            {
                _3bShowValue1 = value;
                OnPropertyChanged("CIsShowValue1");
            }
        }
        public bool CIsShowValue2
        {
            get { return _3bShowValue2; }
            set
            {
                _3bShowValue2 = value;
                OnPropertyChanged("CIsShowValue2");
            }
        }
        public string CValue3Name
        {
            get { return _3value3Name; }
            set
            {
                _3value3Name = value;
                OnPropertyChanged("CValue3Name");
            }
        }
        public string CValue3Current
        {
            get { return _3value3Current; }
            set
            {
                _3value3Current = value;
                OnPropertyChanged("CValue3Current");
            }
        }
        public string CValue4Name
        {
            get { return _3value4Name; }
            set
            {
                _3value4Name = value;
                OnPropertyChanged("CValue4Name");
            }
        }
        public string CValue4Current
        {
            get { return _3value4Current; }
            set
            {
                _3value4Current = value;
                OnPropertyChanged("CValue4Current");
            }
        }

        /// <summary>
        /// Show flags for C readings 3 and 4.
        /// </summary>
        public bool CIsShowValue3
        {
            get { return _3bShowValue3; }
            set
            {
                _3bShowValue3 = value;
                OnPropertyChanged("CIsShowValue3");
            }
        }
        public bool CIsShowValue4
        {
            get { return _3bShowValue4; }
            set
            {
                _3bShowValue4 = value;
                OnPropertyChanged("CIsShowValue4");
            }
        }
        public string CValue5Name
        {
            get { return _3value5Name; }
            set
            {
                _3value5Name = value;
                OnPropertyChanged("CValue5Name");
            }
        }
        public string CValue5Current
        {
            get { return _3value5Current; }
            set
            {
                _3value5Current = value;
                OnPropertyChanged("CValue5Current");
            }
        }
        public string CValue6Name
        {
            get { return _3value6Name; }
            set
            {
                _3value6Name = value;
                OnPropertyChanged("CValue6Name");
            }
        }
        public string CValue6Current
        {
            get { return _3value6Current; }
            set
            {
                _3value6Current = value;
                OnPropertyChanged("CValue6Current");
            }
        }

        /// <summary>
        /// Show flags for C readings 5 and 6. They are the last of group C; group D follows with
        /// the same layout.
        /// </summary>
        public bool CIsShowValue5
        {
            get { return _3bShowValue5; }
            set
            {
                _3bShowValue5 = value;
                OnPropertyChanged("CIsShowValue5");
            }
        }
        public bool CIsShowValue6
        {
            get { return _3bShowValue6; }
            set
            {
                _3bShowValue6 = value;
                OnPropertyChanged("CIsShowValue6");
            }
        }
        /// <summary>
        /// Group D properties map onto the _4 fields, for example DValue6Current onto
        /// _4value6Current.
        /// </summary>
        public string DValue1Name
        {
            get { return _4value1Name; }
            set
            {
                _4value1Name = value;
                OnPropertyChanged("DValue1Name");
            }
        }
        public string DValue1Current
        {
            get { return _4value1Current; }
            set
            {
                _4value1Current = value;
                OnPropertyChanged("DValue1Current");
            }
        }
        public string DValue2Name
        {
            get { return _4value2Name; }
            set
            {
                _4value2Name = value;
                OnPropertyChanged("DValue2Name");
            }
        }
        public string DValue2Current
        {
            get { return _4value2Current; }
            set
            {
                _4value2Current = value;
                OnPropertyChanged("DValue2Current");
            }
        }

        /// <summary>
        /// Show flags for D readings 1 and 2.
        /// </summary>
        public bool DIsShowValue1
        {
            get { return _4bShowValue1; }
            set
            {
                _4bShowValue1 = value;
                OnPropertyChanged("DIsShowValue1");
            }
        }
        public bool DIsShowValue2
        {
            get { return _4bShowValue2; }
            set
            {
                _4bShowValue2 = value;
                OnPropertyChanged("DIsShowValue2");
            }
        }
        public string DValue3Name
        {
            get { return _4value3Name; }
            set
            {
                _4value3Name = value;
                OnPropertyChanged("DValue3Name");
            }
        }
        public string DValue3Current
        {
            get { return _4value3Current; }
            set
            {
                _4value3Current = value;
                OnPropertyChanged("DValue3Current");
            }
        }
        public string DValue4Name
        {
            get { return _4value4Name; }
            set
            {
                _4value4Name = value;
                OnPropertyChanged("DValue4Name");
            }
        }
        public string DValue4Current
        {
            get { return _4value4Current; }
            set
            {
                _4value4Current = value;
                OnPropertyChanged("DValue4Current");
            }
        }

        /// <summary>
        /// Show flags for D readings 3 and 4.
        /// </summary>
        public bool DIsShowValue3
        {
            get { return _4bShowValue3; }
            set
            {
                _4bShowValue3 = value;
                OnPropertyChanged("DIsShowValue3");
            }
        }
        public bool DIsShowValue4
        {
            get { return _4bShowValue4; }
            set
            {
                _4bShowValue4 = value;
                OnPropertyChanged("DIsShowValue4");
            }
        }
        public string DValue5Name
        {
            get { return _4value5Name; }
            set
            {
                _4value5Name = value;
                OnPropertyChanged("DValue5Name");
            }
        }
        public string DValue5Current
        {
            get { return _4value5Current; }
            set
            {
                _4value5Current = value;
                OnPropertyChanged("DValue5Current");
            }
        }
        public string DValue6Name
        {
            get { return _4value6Name; }
            set
            {
                _4value6Name = value;
                OnPropertyChanged("DValue6Name");
            }
        }
        public string DValue6Current
        {
            get { return _4value6Current; }
            set
            {
                _4value6Current = value;
                OnPropertyChanged("DValue6Current");
            }
        }

        /// <summary>
        /// Show flags for D readings 5 and 6, the last flags declared in this class.
        /// </summary>
        public bool DIsShowValue5
        {
            get { return _4bShowValue5; }
            set
            {
                _4bShowValue5 = value;
                OnPropertyChanged("DIsShowValue5");
            }
        }
        public bool DIsShowValue6
        {
            get { return _4bShowValue6; }
            set
            {
                _4bShowValue6 = value;
                OnPropertyChanged("DIsShowValue6");
            }
        }

        /// <summary>
        /// Runs the base reset first, then blanks all twenty current-value properties this class
        /// adds: readings 5 and 6 of the first group and readings 1 to 6 of B, C and D. It goes
        /// through the setters rather than the fields, so each cleared value raises its own
        /// notification and a bound view empties every reading. Names and show flags are left as
        /// they are, so labels and visibility stay in place.
        /// </summary>
        public override void InitDataForNoReply()
        {
            base.InitDataForNoReply();
            // Empty string is used, matching the parameterless constructor, so a reset reading
            // looks the same as one that was never filled.
            Value5Current = string.Empty;
            Value6Current = string.Empty;

            // Group B current values, readings 1 to 6. Each assignment raises its own
            // notification, so this block alone raises six.
            BValue1Current = string.Empty;
            BValue2Current = string.Empty;
            BValue3Current = string.Empty;
            BValue4Current = string.Empty;
            BValue5Current = string.Empty;
            BValue6Current = string.Empty;
            // Group C current values, cleared the same way as group B.
            CValue1Current = string.Empty;
            CValue2Current = string.Empty;
            CValue3Current = string.Empty;
            CValue4Current = string.Empty;
            CValue5Current = string.Empty;
            CValue6Current = string.Empty;
            // Group D current values. These are the last assignments, so by the time the method
            // returns every current value added here is empty.
            DValue1Current = string.Empty;
            DValue2Current = string.Empty;
            DValue3Current = string.Empty;
            DValue4Current = string.Empty;
            DValue5Current = string.Empty;
            DValue6Current = string.Empty;
        }
        
    }
}
