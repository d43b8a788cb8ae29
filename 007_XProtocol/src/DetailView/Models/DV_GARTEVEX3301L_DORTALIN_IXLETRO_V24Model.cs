/*
 * Decodes one snapshot of device register data into display values: set points, settings, coded
 * parameter choices, status flags, alarm flags and the measured temperature. Update reads fixed
 * register addresses from the byte array through the Util.CalAddress converters. It scales tenths
 * to degrees, maps coded numbers to localized text through Res2Str and splits two bit words into
 * separate flags. Init returns every decoded value to an empty state. Property setters only store
 * values, so Update and Init each raise one change notification with an empty name after all
 * fields are written.
 */
namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// All properties are plain get/set pairs over private fields. None of the setters raise a
    /// change notification, so assigning a property outside Update or Init does not refresh a bound
    /// view until OnPropertyChanged is called.
    /// </summary>
    class DV_GARTEVEX3301L_DORTALIN_IXLETRO_V24Model : DetailViewModelBase
    {
        /// <summary>
        /// System_Run through System_RoomHeater mirror bits 0x1 through 0x40 of the status word at
        /// address 215, in declaration order.
        /// </summary>
        public bool System_Run
        {
            get
            {
                return _system_Run;
            }

            set
            {
                _system_Run = value;
            }
        }

        public bool System_Defrost
        {
            get
            {
                return _system_Defrost;
            }

            set
            {
                _system_Defrost = value;
            }
        }

        public bool System_Sol
        {
            get
            {
                return _system_Sol;
            }

            set
            {
                _system_Sol = value;
            }
        }

        public bool System_Comp
        {
            get
            {
                return _system_Comp;
            }

            set
            {
                _system_Comp = value;
            }
        }

        public bool System_Fan
        {
            get
            {
                return _system_Fan;
            }

            set
            {
                _system_Fan = value;
            }
        }

        public bool System_DefrostHeater
        {
            get
            {
                return _system_DefrostHeater;
            }

            set
            {
                _system_DefrostHeater = value;
            }
        }

        public bool System_RoomHeater
        {
            get
            {
                return _system_RoomHeater;
            }

            set
            {
                _system_RoomHeater = value;
            }
        }

        /// <summary>
        /// Set from address 225 rather than from the status word; any nonzero reading makes it
        /// true.
        /// </summary>
        public bool System_Remote
        {
            get
            {
                return _system_Remote;
            }

            set
            {
                _system_Remote = value;
            }
        }

        /// <summary>
        /// The alarm flags come from the word at address 216; only bits 0x1, 0x10, 0x20, 0x40,
        /// 0x80, 0x1000 and 0x8000 are decoded.
        /// </summary>
        public bool Alarm_Sensor
        {
            get
            {
                return _alarm_Sensor;
            }

            set
            {
                _alarm_Sensor = value;
            }
        }

        public bool Alarm_LowTemp
        {
            get
            {
                return _alarm_LowTemp;
            }

            set
            {
                _alarm_LowTemp = value;
            }
        }

        public bool Alarm_HighTemp
        {
            get
            {
                return _alarm_HighTemp;
            }

            set
            {
                _alarm_HighTemp = value;
            }
        }

        public bool Alarm_Comp
        {
            get
            {
                return _alarm_Comp;
            }

            set
            {
                _alarm_Comp = value;
            }
        }

        public bool Alarm_Fan
        {
            get
            {
                return _alarm_Fan;
            }

            set
            {
                _alarm_Fan = value;
            }
        }

        public bool Alarm_LP
        {
            get
            {
                return _alarm_LP;
            }

            set
            {
                _alarm_LP = value;
            }
        }

        public bool Alarm_LPUnstable
        {
            get
            {
                return _alarm_LPUnstable;
            }

            set
            {
                _alarm_LPUnstable = value;
            }
        }

        /// <summary>
        /// Holds either a labeled text, which is the localized airblow_delay label, " : ", a count
        /// and the seconds unit, or an empty string while defrosting or when the register reads
        /// zero or less.
        /// </summary>
        public string AirBlowDelay
        {
            get
            {
                return _airBlowDelay;
            }

            set
            {
                _airBlowDelay = value;
            }
        }

        public string CoolingDelay
        {
            get
            {
                return _coolingDelay;
            }

            set
            {
                _coolingDelay = value;
            }
        }

        /// <summary>
        /// Kept as a number in degrees, unlike most settings, which are stored as preformatted
        /// text; Init sets it to NaN.
        /// </summary>
        public double SettingTemp
        {
            get
            {
                return _settingTemp;
            }

            set
            {
                _settingTemp = value;
            }
        }

        public double Temp
        {
            get
            {
                return _temp;
            }

            set
            {
                _temp = value;
            }
        }

        public string Settnig_TempDeviation
        {
            get
            {
                return _settnig_TempDeviation;
            }

            set
            {
                _settnig_TempDeviation = value;
            }
        }

        public string Setting_DefrostCycle
        {
            get
            {
                return _setting_DefrostCycle;
            }

            set
            {
                _setting_DefrostCycle = value;
            }
        }

        public string Setting_DefrostTime
        {
            get
            {
                return _setting_DefrostTime;
            }

            set
            {
                _setting_DefrostTime = value;
            }
        }

        public string Setting_CoolingDelayAfterDefrosting
        {
            get
            {
                return _setting_CoolingDelayAfterDefrosting;
            }

            set
            {
                _setting_CoolingDelayAfterDefrosting = value;
            }
        }

        public string Setting_AirBlowAfterDefrosting
        {
            get
            {
                return _setting_AirBlowAfterDefrosting;
            }

            set
            {
                _setting_AirBlowAfterDefrosting = value;
            }
        }

        public string Setting_HeatingDeviation
        {
            get
            {
                return _setting_HeatingDeviation;
            }

            set
            {
                _setting_HeatingDeviation = value;
            }
        }

        public string Param_LowTemp
        {
            get
            {
                return _param_LowTemp;
            }

            set
            {
                _param_LowTemp = value;
            }
        }

        public string Param_HighTemp
        {
            get
            {
                return _param_HighTemp;
            }

            set
            {
                _param_HighTemp = value;
            }
        }

        public string Param_DefrostType
        {
            get
            {
                return _param_DefrostType;
            }

            set
            {
                _param_DefrostType = value;
            }
        }

        public string Param_AirBlowControl_Cooling
        {
            get
            {
                return _param_AirBlowControl_Cooling;
            }

            set
            {
                _param_AirBlowControl_Cooling = value;
            }
        }

        public string Param_PumpDown
        {
            get
            {
                return _param_PumpDown;
            }

            set
            {
                _param_PumpDown = value;
            }
        }

        public string Param_SensorDeviation
        {
            get
            {
                return _param_SensorDeviation;
            }

            set
            {
                _param_SensorDeviation = value;
            }
        }

        public string Param_IN1
        {
            get
            {
                return _param_IN1;
            }

            set
            {
                _param_IN1 = value;
            }
        }

        public string Param_LowTempAlarmDelay
        {
            get
            {
                return _param_LowTempAlarmDelay;
            }

            set
            {
                _param_LowTempAlarmDelay = value;
            }
        }

        public string Param_HighTempAlarmDelay
        {
            get
            {
                return _param_HighTempAlarmDelay;
            }

            set
            {
                _param_HighTempAlarmDelay = value;
            }
        }

        /// <summary>
        /// Neither Update nor Init writes this flag, so it keeps whatever value a caller last
        /// assigned.
        /// </summary>
        public bool ShowWarning
        {
            get
            {
                return _showWarning;
            }

            set
            {
                _showWarning = value;
            }
        }

        /// <summary>
        /// Decodes one register snapshot in place. A null or empty array returns before any field
        /// changes and without a notification, so the view keeps the previous values.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Registers hold tenths of a degree: a reading of 235 gives SettingTemp 23.5, and -50
            // gives -5.0.
            int val = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            SettingTemp = (val * 0.1);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            // F1 keeps one decimal place, so a reading of 15 becomes "1.5℃".
            Settnig_TempDeviation = string.Format("{0:F1}℃", val * 0.1);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            // Only an exact zero counts as unused here. A reading of 6 gives 6 followed by the
            // localized hours unit, and a negative reading is also formatted as a number.
            if (val == 0)
                Setting_DefrostCycle = Res2Str("unused");
            else
                Setting_DefrostCycle = string.Format("{0}{1}", val, Res2Str("hours"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            // Follows the same rule as the defrost cycle, with minutes as the unit.
            if (val == 0)
                Setting_DefrostTime = Res2Str("unused");
            else
                Setting_DefrostTime = string.Format("{0}{1}", val, Res2Str("minute"));


            // Read through the SByte helper instead of the Int16 converter used for its
            // neighbours, then scaled by 0.1 like the other temperatures.
            val = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 204);
            Param_SensorDeviation = string.Format("{0:F1}℃", val * 0.1);


            val = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            // Both zero and negative values show as unused; a reading of 30 shows as "3.0℃".
            if (val <= 0)
                Param_LowTemp = Res2Str("unused");
            else
                Param_LowTemp = string.Format("{0:F1}℃", val * 0.1);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            if (val <= 0)
                Param_HighTemp = Res2Str("unused");
            else
                Param_HighTemp = string.Format("{0:F1}℃", val * 0.1);


            val = Util.CalAddress.mGetConverterAddrToInt16(data, 208);
            // Codes other than 0 and 1 fall to the literal "unknown", which is not passed through
            // Res2Str.
            switch (val)
            {
                case 0:
                    Param_DefrostType = Res2Str("natural");
                    break;
                case 1:
                    Param_DefrostType = Res2Str("heater");
                    break;
                default:
                    Param_DefrostType = "unknown";
                    break;
            }


            val = Util.CalAddress.mGetConverterAddrToInt16(data, 209);
            // Zero or less means unused; a reading of 5 gives 5 followed by the localized minute
            // unit.
            if (val <= 0)
                Setting_CoolingDelayAfterDefrosting = Res2Str("unused");
            else
                Setting_CoolingDelayAfterDefrosting = string.Format("{0}{1}", val, Res2Str("minute"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            if (val <= 0)
                Setting_AirBlowAfterDefrosting = Res2Str("unused");
            else
                Setting_AirBlowAfterDefrosting = string.Format("{0}{1}", val, Res2Str("minute"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            switch (val)
            {
                case 0:
                    Param_AirBlowControl_Cooling = Res2Str("manual");
                    break;
                case 1:
                    Param_AirBlowControl_Cooling = Res2Str("auto");
                    break;
                default:
                    Param_AirBlowControl_Cooling = "unknown";
                    break;
            }

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            // Zero or less shows the fixed text LP instead of a time; a reading of 30 gives 30
            // followed by the localized seconds unit.
            if (val <= 0)
                Param_PumpDown = "LP";
            else
                Param_PumpDown = string.Format("{0}{1}", val, Res2Str("sec"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            // Code 0 maps to the same fixed LP text used for pump-down, while 1 and 2 map to
            // localized labels.
            switch (val)
            {
                case 0:
                    Param_IN1 = "LP";
                    break;
                case 1:
                    Param_IN1 = Res2Str("defrost");
                    break;
                case 2:
                    Param_IN1 = Res2Str("remote");
                    break;
                default:
                    Param_IN1 = "unknown";
                    break;
            }

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            // The cutoff here is 1, not 0: a reading of 1 (0.1℃) still shows unused, while 2 shows
            // "0.2℃".
            if (val <= 1)
                Setting_HeatingDeviation = Res2Str("unused");
            else
                Setting_HeatingDeviation = string.Format("{0:F1}℃", val * 0.1);


            // Each flag tests one bit of the status word. For 0x19, Run, Comp and Fan become true
            // and the rest false; bit 0x80 and above are ignored.
            val = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            System_Run = ((val & 0x1) == 0x1) ? true : false;
            System_Defrost = ((val & 0x2) == 0x2) ? true : false;
            System_Sol = ((val & 0x4) == 0x4) ? true : false;
            System_Comp = ((val & 0x8) == 0x8) ? true : false;
            System_Fan = ((val & 0x10) == 0x10) ? true : false;
            System_DefrostHeater = ((val & 0x20) == 0x20) ? true : false;
            System_RoomHeater = ((val & 0x40) == 0x40) ? true : false;


            // The alarm word goes through the unsigned converter, and its top bit 0x8000 maps to
            // Alarm_LPUnstable. For example, 0x1001 sets Alarm_Sensor and Alarm_LP and clears the
            // others.
            val = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            Alarm_Sensor = ((val & 0x1) == 0x1) ? true : false;
            Alarm_LowTemp = ((val & 0x10) == 0x10) ? true : false;
            Alarm_HighTemp = ((val & 0x20) == 0x20) ? true : false;
            Alarm_Comp = ((val & 0x40) == 0x40) ? true : false;
            Alarm_Fan = ((val & 0x80) == 0x80) ? true : false;
            Alarm_LP = ((val & 0x1000) == 0x1000) ? true : false;
            Alarm_LPUnstable = ((val & 0x8000) == 0x8000) ? true : false;


            // The measured temperature uses the same tenths scaling as SettingTemp.
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            Temp = val * 0.1;



            // This test relies on System_Defrost having been decoded from address 215 earlier in
            // this same call. Placed before that block, it would test the previous snapshot's
            // flag. While defrosting, address 221 is not read at all.
            if (System_Defrost)
            {
                AirBlowDelay = ""; //미사용
            }
            else
            {
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
                // A positive count such as 12 gives the airblow_delay label, " : 12" and the
                // seconds unit; zero or negative clears the text.
                if (val > 0)
                    AirBlowDelay = string.Format("{0} : {1}{2}", Res2Str("airblow_delay"), val, Res2Str("sec"));
                else
                    AirBlowDelay = "";  //미동작
            }

            // Uses the same defrost gating as AirBlowDelay, reading address 222 and the
            // cooling_delay label instead.
            if (System_Defrost)
            {
                CoolingDelay = "";  //미사용
            }
            else
            {
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
                if (val > 0)
                    CoolingDelay = string.Format("{0} : {1}{2}", Res2Str("cooling_delay"), val, Res2Str("sec"));
                else
                    CoolingDelay = "";  //미동작
            }

            // Zero or less means unused here, whereas the high-temperature delay below treats only
            // an exact zero as unused.
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            if (val <= 0)
                Param_LowTempAlarmDelay = Res2Str("unused");
            else
                Param_LowTempAlarmDelay = string.Format("{0}{1}", val, Res2Str("minute"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            if (val == 0)
                Param_HighTempAlarmDelay = Res2Str("unused");
            else
                Param_HighTempAlarmDelay = string.Format("{0}{1}", val, Res2Str("minute"));

            val = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            System_Remote = val > 0 ? true : false;

            // The setters raise nothing, so this single call is what tells a bound view the values
            // changed. Under the usual INotifyPropertyChanged convention, an empty property name
            // stands for all properties.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Resets every decoded value to an empty state; ShowWarning is left unchanged.
        /// </summary>
        public void Init()
        {
            System_Run = false;
            System_Defrost = false;
            System_Sol = false;
            System_Comp = false;
            System_Fan = false;
            System_DefrostHeater = false;
            System_RoomHeater = false;
            System_Remote = false;
            Alarm_Sensor = false;
            Alarm_LowTemp = false;
            Alarm_HighTemp = false;
            Alarm_Comp = false;
            Alarm_Fan = false;
            Alarm_LP = false;
            Alarm_LPUnstable = false;
            AirBlowDelay = string.Empty;
            CoolingDelay = string.Empty;
            // NaN instead of 0 keeps a missing reading apart from a real 0.0℃. The field
            // initializers use 0.0, so these read as 0 until the first Init or Update.
            SettingTemp = double.NaN;
            Temp = double.NaN;
            Settnig_TempDeviation = string.Empty;
            Setting_DefrostCycle = string.Empty;
            Setting_DefrostTime = string.Empty;
            Setting_CoolingDelayAfterDefrosting = string.Empty;
            Setting_AirBlowAfterDefrosting = string.Empty;
            Setting_HeatingDeviation = string.Empty;
            Param_LowTemp = string.Empty;
            Param_HighTemp = string.Empty;
            Param_DefrostType = string.Empty;
            Param_AirBlowControl_Cooling = string.Empty;
            Param_PumpDown = string.Empty;
            Param_SensorDeviation = string.Empty;
            Param_IN1 = string.Empty;
            Param_LowTempAlarmDelay = string.Empty;
            Param_HighTempAlarmDelay = string.Empty;

            OnPropertyChanged("");
        }

        /// <summary>
        /// The flags start false, and the string fields start null until Init or Update assigns
        /// them.
        /// </summary>
        private bool _system_Run = false;
        private bool _system_Defrost = false;
        private bool _system_Sol = false;
        private bool _system_Comp = false;
        private bool _system_Fan = false;
        private bool _system_DefrostHeater = false;
        private bool _system_RoomHeater = false;
        private bool _system_Remote = false;
        private bool _alarm_Sensor = false;
        private bool _alarm_LowTemp = false;
        private bool _alarm_HighTemp = false;
        private bool _alarm_Comp = false;
        private bool _alarm_Fan = false;
        private bool _alarm_LP = false;
        private bool _alarm_LPUnstable = false;
        private string _airBlowDelay;
        private string _coolingDelay;
        private double _settingTemp = 0.0;
        private double _temp = 0.0;
        private string _settnig_TempDeviation;
        private string _setting_DefrostCycle;
        private string _setting_DefrostTime;
        private string _setting_CoolingDelayAfterDefrosting;
        private string _setting_AirBlowAfterDefrosting;
        private string _setting_HeatingDeviation;
        
        private string _param_LowTemp;
        private string _param_HighTemp;
        private string _param_DefrostType;
        private string _param_AirBlowControl_Cooling;
        private string _param_PumpDown;
        private string _param_SensorDeviation;
        private string _param_IN1;
        private string _param_LowTempAlarmDelay;
        private string _param_HighTempAlarmDelay;
        private bool _showWarning = false;
    }
}
