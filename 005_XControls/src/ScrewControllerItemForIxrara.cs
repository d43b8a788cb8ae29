/*
 * Holds fifteen double readings as properties, plus localized caption strings exposed as numbered
 * NamesN properties. During construction, the caption list is resolved through XLang's Res2Str and
 * copied into a dictionary keyed by list position, and each NamesN getter only looks up its own
 * key there. Every reading setter stores the value and then calls the inherited OnPropertyChanged
 * with the property's name. Captions are fixed once the instance is built, so a later language
 * change does not alter an existing instance.
 */
using Common;
using System.Collections.Generic;
using System.Linq;
using XLanguage;

namespace XControls
{
    public class ScrewControllerItemForIxrara : ControllerItem
    {
        /// <summary>
        /// Maps keys "Names0", "Names1" and onward to caption text; it is filled only in the
        /// constructor and read only by the NamesN getters.
        /// </summary>
        private Dictionary<string, string> _dynamicProperties;
        /// <summary>
        /// Resource keys are resolved to text in the current language when this initializer runs,
        /// which is before the constructor body, so the list is ready to enumerate there; its order
        /// decides which caption each NamesN returns.
        /// </summary>
        private IEnumerable<string> propertyNames = new List<string>() { XLang.Instance.Res2Str("inlet_temper"), XLang.Instance.Res2Str("cooling_outlet_temper"), XLang.Instance.Res2Str("outdoor_temper"), XLang.Instance.Res2Str("in_freezer_temper"), XLang.Instance.Res2Str("signal_detection_current"),
            XLang.Instance.Res2Str("discharge_pressure"),XLang.Instance.Res2Str("suction_pressure"),XLang.Instance.Res2Str("refueling_pressure"),XLang.Instance.Res2Str("medium_pressure"),XLang.Instance.Res2Str("discharge_temper")
        ,XLang.Instance.Res2Str("suction_temper"),XLang.Instance.Res2Str("refueling_temper"),XLang.Instance.Res2Str("liquid_outlet_temperature"),XLang.Instance.Res2Str("operating_current"),XLang.Instance.Res2Str("suction_gas_overheating_degree")};
        public ScrewControllerItemForIxrara()
        {
            _dynamicProperties = new Dictionary<string, string>();
            // The lambda captures this counter and post-increments it, so the first caption gets
            // index 0: the inlet_temper text becomes "Names0", outdoor_temper (the third entry)
            // becomes "Names2", and the fifteenth entry becomes "Names14".
            int i = 0;
            propertyNames.ToList().ForEach(propName =>
            {
                var propNameStr = string.Format("Names{0}", i++);
                // Add throws on a duplicate key, but the keys come from a strictly increasing
                // counter, so each one is new; repeated caption texts are allowed as values.
                _dynamicProperties.Add(propNameStr, propName);
            });
        }
        /// <summary>
        /// Each getter reads the caption stored under its own name as key, so the key string and
        /// the list position must stay in step; reordering the resource list changes which caption
        /// a property returns.
        /// </summary>
        public string Names0 { get { return _dynamicProperties["Names0"]; } }
        public string Names1 { get { return _dynamicProperties["Names1"]; } }
        public string Names2 { get { return _dynamicProperties["Names2"]; } }
        public string Names3 { get { return _dynamicProperties["Names3"]; } }
        public string Names4 { get { return _dynamicProperties["Names4"]; } }
        public string Names5 { get { return _dynamicProperties["Names5"]; } }
        public string Names6 { get { return _dynamicProperties["Names6"]; } }
        public string Names7 { get { return _dynamicProperties["Names7"]; } }
        public string Names8 { get { return _dynamicProperties["Names8"]; } }
        public string Names9 { get { return _dynamicProperties["Names9"]; } }
        public string Names10 { get { return _dynamicProperties["Names10"]; } }
        public string Names11 { get { return _dynamicProperties["Names11"]; } }
        public string Names12 { get { return _dynamicProperties["Names12"]; } }
        public string Names13 { get { return _dynamicProperties["Names13"]; } }
        public string Names14 { get { return _dynamicProperties["Names14"]; } }
        public string Names15 { get { return _dynamicProperties["Names15"]; } }
        private double _CoolantInletTemper;
        public double CoolantInletTemper

        {
            get { return _CoolantInletTemper; }
            // The notification comes after the assignment, so listeners read the new value; it is
            // raised even when the value did not change, and the string must equal the property
            // name.
            set { _CoolantInletTemper = value; OnPropertyChanged("CoolantInletTemper"); }
        }

        private double _CoolantOutletTemper;
        public double CoolantOutletTemper
        {
            get { return _CoolantOutletTemper; }
            set { _CoolantOutletTemper = value; OnPropertyChanged("CoolantOutletTemper"); }
        }

        private double _OutDoorTemper;
        public double OutDoorTemper
        {
            get { return _OutDoorTemper; }
            set { _OutDoorTemper = value; OnPropertyChanged("OutDoorTemper"); }
        }

        private double _InsideTemper;
        public double InsideTemper
        {
            get { return _InsideTemper; }
            set { _InsideTemper = value; OnPropertyChanged("InsideTemper"); }
        }

        private double _SignalDetectCurrent;
        public double SignalDetectCurrent
        {
            get { return _SignalDetectCurrent; }
            set { _SignalDetectCurrent = value; OnPropertyChanged("SignalDetectCurrent"); }
        }

        private double _DischargePressure;
        public double DischargePressure
        {
            get { return _DischargePressure; }
            set { _DischargePressure = value; OnPropertyChanged("DischargePressure"); }
        }

        private double _SuctionPressure;
        public double SuctionPressure
        {
            get { return _SuctionPressure; }
            set { _SuctionPressure = value; OnPropertyChanged("SuctionPressure"); }
        }

        private double _RefuelPressure;
        public double RefuelPressure
        {
            get { return _RefuelPressure; }
            set { _RefuelPressure = value; OnPropertyChanged("RefuelPressure"); }
        }

        private double _MediumPressure;
        public double MediumPressure
        {
            get { return _MediumPressure; }
            set { _MediumPressure = value; OnPropertyChanged("MediumPressure"); }
        }

        /// <summary>
        /// The Unit1 readings follow the same pattern: assign the field, then notify with the
        /// literal property name, which must be updated if the property is renamed.
        /// </summary>
        private double _Unit1DischargeTemper;
        public double Unit1DischargeTemper
        {
            get { return _Unit1DischargeTemper; }
            set { _Unit1DischargeTemper = value; OnPropertyChanged("Unit1DischargeTemper"); }
        }

        private double _Unit1SuctionTemper;
        public double Unit1SuctionTemper
        {
            get { return _Unit1SuctionTemper; }
            set { _Unit1SuctionTemper = value; OnPropertyChanged("Unit1SuctionTemper"); }
        }

        private double _Unit1RefuelTemper;
        public double Unit1RefuelTemper
        {
            get { return _Unit1RefuelTemper; }
            set { _Unit1RefuelTemper = value; OnPropertyChanged("Unit1RefuelTemper"); }
        }

        private double _Unit1LiquidOutletTemper;
        public double Unit1LiquidOutletTemper
        {
            get { return _Unit1LiquidOutletTemper; }
            set { _Unit1LiquidOutletTemper = value; OnPropertyChanged("Unit1LiquidOutletTemper"); }
        }

        private double _Unit1OpCurrent;
        public double Unit1OpCurrent
        {
            get { return _Unit1OpCurrent; }
            set { _Unit1OpCurrent = value; OnPropertyChanged("Unit1OpCurrent"); }
        }

        private double _Unit1IntakeGasSuperheat;
        public double Unit1IntakeGasSuperheat
        {
            get { return _Unit1IntakeGasSuperheat; }
            set { _Unit1IntakeGasSuperheat = value; OnPropertyChanged("Unit1IntakeGasSuperheat"); }
        }
    }
}
