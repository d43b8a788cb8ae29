/*
 * Turns a register snapshot from a two-pressure controller into numbers, formatted text and flags
 * for a detail view. Update first asks Util_MPC4HLO_20170412 for the pressure unit and its scale
 * factor. It derives a decimal count from that scale and uses the count to format every pressure
 * value, both readings and settings. Other registers become output and sensor-alarm flags,
 * calibration values, mode labels and delays, with the refrigerant name supplied by
 * Util_DPC3HL_20160317. Init resets everything, setting the numeric readings to NaN, and both
 * methods end with one change notification.
 */
namespace XProtocol.DetailView.Models
{
    class DV_DPC3HL_20160317Model: DetailViewModelBase
    {
        /// <summary>
        /// Before Init runs, the flags start false, the numbers 0.0 and the strings null. Init
        /// later replaces the numeric readings with NaN. The setters raise no events.
        /// </summary>
        private bool _Output_HPAlarm = false;
        public bool Output_HPAlarm
        {
            get { return _Output_HPAlarm; }
            set { _Output_HPAlarm = value; }
        }

        private bool _Output_LPAlarm = false;
        public bool Output_LPAlarm
        {
            get { return _Output_LPAlarm; }
            set { _Output_LPAlarm = value; }
        }

        private bool _Output_HPFan = false;
        public bool Output_HPFan
        {
            get { return _Output_HPFan; }
            set { _Output_HPFan = value; }
        }

        private bool _Alarm_LPSensor = false;
        public bool Alarm_LPSensor
        {
            get { return _Alarm_LPSensor; }
            set { _Alarm_LPSensor = value; }
        }

        private bool _Alarm_HPSensor = false;
        public bool Alarm_HPSensor
        {
            get { return _Alarm_HPSensor; }
            set { _Alarm_HPSensor = value; }
        }

        /// <summary>
        /// LP and HP hold the raw register value multiplied by Pressure_Scale, so they are already
        /// in the unit named by Setting_PressureUnit.
        /// </summary>
        private double _LP = 0.0;
        public double LP
        {
            get { return _LP; }
            set { _LP = value; }
        }

        private double _HP = 0.0;
        public double HP
        {
            get { return _HP; }
            set { _HP = value; }
        }

        /// <summary>
        /// Both gas temperatures hold the raw register value with no scaling.
        /// Setting_RefrigerantGasTempUnit says separately whether the value is in ℃ or ℉.
        /// </summary>
        private double _LPRefrigerantGasTemp = 0.0;
        public double LPRefrigerantGasTemp
        {
            get { return _LPRefrigerantGasTemp; }
            set { _LPRefrigerantGasTemp = value; }
        }

        private double _HPRefrigerantGasTemp = 0.0;
        public double HPRefrigerantGasTemp
        {
            get { return _HPRefrigerantGasTemp; }
            set { _HPRefrigerantGasTemp = value; }
        }


        //=================

        private string _LPString;
        public string LPString
        {
            get { return _LPString; }
            set { _LPString = value; }
        }

        private string _HPString;
        public string HPString
        {
            get { return _HPString; }
            set { _HPString = value; }
        }

        private string _Setting_HPCal;
        public string Setting_HPCal
        {
            get { return _Setting_HPCal; }
            set { _Setting_HPCal = value; }
        }

        private string _Setting_LPCal;
        public string Setting_LPCal
        {
            get { return _Setting_LPCal; }
            set { _Setting_LPCal = value; }
        }

        private string _Setting_LPOnOffTimerMode;
        public string Setting_LPOnOffTimerMode
        {
            get { return _Setting_LPOnOffTimerMode; }
            set { _Setting_LPOnOffTimerMode = value; }
        }

        private string _Setting_PressureUnit;
        public string Setting_PressureUnit
        {
            get { return _Setting_PressureUnit; }
            set { _Setting_PressureUnit = value; }
        }

        private string _Setting_RefrigerantGas;
        public string Setting_RefrigerantGas
        {
            get { return _Setting_RefrigerantGas; }
            set { _Setting_RefrigerantGas = value; }
        }

        //============================================
        //============================================
        private string _Setting_RefrigerantGasTempUnit;
        public string Setting_RefrigerantGasTempUnit
        {
            get { return _Setting_RefrigerantGasTempUnit; }
            set { _Setting_RefrigerantGasTempUnit = value; }
        }

        private string _Setting_HPAlarmRecoveryMode;
        public string Setting_HPAlarmRecoveryMode
        {
            get { return _Setting_HPAlarmRecoveryMode; }
            set { _Setting_HPAlarmRecoveryMode = value; }
        }

        private string _Setting_HPAlarmPressure;
        public string Setting_HPAlarmPressure
        {
            get { return _Setting_HPAlarmPressure; }
            set { _Setting_HPAlarmPressure = value; }
        }

        private string _Setting_HPAlarmDelay;
        public string Setting_HPAlarmDelay
        {
            get { return _Setting_HPAlarmDelay; }
            set { _Setting_HPAlarmDelay = value; }
        }

        private string _Setting_HPFanStartPressure;
        public string Setting_HPFanStartPressure
        {
            get { return _Setting_HPFanStartPressure; }
            set { _Setting_HPFanStartPressure = value; }
        }

        private string _Setting_HPFanStartPressureDev;
        public string Setting_HPFanStartPressureDev
        {
            get { return _Setting_HPFanStartPressureDev; }
            set { _Setting_HPFanStartPressureDev = value; }
        }

        private string _Setting_LPAlarmPressure;
        public string Setting_LPAlarmPressure
        {
            get { return _Setting_LPAlarmPressure; }
            set { _Setting_LPAlarmPressure = value; }
        }

        private string _Setting_LPAlarmPressureDev;
        public string Setting_LPAlarmPressureDev
        {
            get { return _Setting_LPAlarmPressureDev; }
            set { _Setting_LPAlarmPressureDev = value; }
        }

        private string _Setting_LPAlarmDelay;
        public string Setting_LPAlarmDelay
        {
            get { return _Setting_LPAlarmDelay; }
            set { _Setting_LPAlarmDelay = value; }
        }

        /// <summary>
        /// Pressure_Scale is the factor reported with the pressure unit. Pressure_DecimalNumbers is
        /// the number of decimal places needed to show values in steps of that factor.
        /// </summary>
        private double _Pressure_Scale = 0.0;
        public double Pressure_Scale
        {
            get { return _Pressure_Scale; }
            set { _Pressure_Scale = value; }
        }

        private int _Pressure_DecimalNumbers = 0;
        public int Pressure_DecimalNumbers
        {
            get { return _Pressure_DecimalNumbers; }
            set { _Pressure_DecimalNumbers = value; }
        }

        /// <summary>
        /// Builds a composite format string whose doubled braces escape to literal braces. For
        /// example, arguments 0, ":F1" and "kPa" return "{0:F1}kPa", which string.Format then fills
        /// with the value.
        /// </summary>
        private string GetPressureFormatString(int idx_value, string decimal_format, string unit)
        {
            return string.Format("{{{0}{1}}}{2}", idx_value, decimal_format, unit);
        }

        /// <summary>
        /// Reads the pressure unit first, because the scale and decimal format set up here are
        /// needed by every pressure reading and setting below. The remaining registers are then
        /// decoded in a fixed order, followed by one notification.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty array leaves every property unchanged and sends no notification. The
            // array's length is not checked against the highest register read, 35.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            int nReturn;
            // This local starts at 1.0 but is overwritten by the out argument of GetPressureUnit.
            double pressure_scale = 1.0;
            string decimal_format = string.Empty;

            //////////////////////////////////////////
            Setting_PressureUnit = Utility.Util_MPC4HLO_20170412.GetPressureUnit(data, out pressure_scale);

            // The scale is saved to the property before the loop below multiplies the local copy.
            // Pressure_Scale therefore keeps the true factor that the readings are multiplied by.
            Pressure_Scale = pressure_scale;
            Pressure_DecimalNumbers = 0;
            // Counts the factors of ten needed to bring the scale up to at least 1. A scale of 0.1
            // gives one decimal, and a scale of 1.0 or more gives none.
            while (pressure_scale<1.0)
            {
                Pressure_DecimalNumbers += 1;
                pressure_scale *= 10;
            }

            // Produces ":F0", ":F1" and so on, for use inside GetPressureFormatString.
            decimal_format = string.Format(":F{0}", Pressure_DecimalNumbers);

            //////////////////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToUInt16(data, 3, 0);

            // Bits 0, 1 and 2 of register 3 map to the HP alarm, the LP alarm and the HP fan. The
            // shift binds tighter than &, so each test isolates one bit. For example, a value of 5
            // sets Output_HPAlarm and Output_HPFan.
            Output_HPAlarm = ((nReturn & 0x01) > 0);
            Output_LPAlarm = ((nReturn >> 1 & 0x01) > 0);
            Output_HPFan = ((nReturn >> 2 & 0x01) > 0);

            /////////////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToUInt16(data, 4, 0);

            // In register 4, bit 0 is the LP sensor alarm and bit 1 is the HP sensor alarm.
            Alarm_LPSensor = ((nReturn & 0x01) > 0);
            Alarm_HPSensor = ((nReturn >> 1 & 0x01) > 0);
            
            ////////////////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 6, 0);
            // LP comes from register 6 and HP from register 5. Each is scaled here and then shown
            // with the unit's decimal count. For example, raw 125 at scale 0.1 gives 12.5 and the
            // text "12.5" followed by the unit.
            LP = nReturn * Pressure_Scale;
            LPString = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), LP);
            
            /////////////////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 5, 0);
            HP = nReturn * Pressure_Scale;
            HPString = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), HP);
            
            //////////////////////////////////
            LPRefrigerantGasTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 10, 0);
            // HP gas temperature comes from register 9 and LP from register 10, both stored as
            // plain raw counts.
            HPRefrigerantGasTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 9, 0);
            /////////////////////////////////
            //HP
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 17, 0);
            // Calibration offsets are in hundredths and always shown with two decimals,
            // independent of the pressure unit. For example, raw -15 gives "-0.15".
            Setting_HPCal = string.Format("{0:F2}", nReturn * 0.01);

            //LP
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 18, 0);
            Setting_LPCal = string.Format("{0:F2}", nReturn * 0.01);
            ///////////////////////////////////
            //LP On/Off Timer
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 19, 0);
            // Only 1 and 0 are recognised, as ON and OFF. Any other code is shown as "unknown"
            // rather than keeping the old text.
            switch (nReturn)
            {
                case 1:
                    Setting_LPOnOffTimerMode = "ON";
                    break;
                case 0:
                    Setting_LPOnOffTimerMode = "OFF";
                    break;

                default:
                    Setting_LPOnOffTimerMode = "unknown";
                    break;
            }

            ////////////////////////////////////
            Setting_RefrigerantGas = Utility.Util_DPC3HL_20160317.GetRefrigerantGas(data);
            /////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 23, 0);
            // Code 0 means ℃ and 1 means ℉. Any other code clears the unit to an empty string,
            // unlike the neighbouring switches, which show "unknown".
            switch (nReturn)
            {
                case 0:
                    Setting_RefrigerantGasTempUnit = "℃";
                    break;
                case 1:
                    Setting_RefrigerantGasTempUnit = "℉";
                    break;
                default:
                    Setting_RefrigerantGasTempUnit = string.Empty;
                    break;
            }

            ////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 24, 0);
            // Codes 0 and 1 map to the "manual" and "auto" resource texts. Anything else shows the
            // literal "unknown".
            switch (nReturn)
            {
                case 0:
                    Setting_HPAlarmRecoveryMode = Res2Str("manual");
                    break;
                case 1:
                    Setting_HPAlarmRecoveryMode = Res2Str("auto");
                    break;
                default:
                    Setting_HPAlarmRecoveryMode = "unknown";
                    break;
            }
            /////////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 27, 0);
            // Pressure settings use the same scale, decimal count and unit as the live readings,
            // so thresholds and readings display alike. For example, raw 250 at scale 0.01 gives
            // "2.50" followed by the unit.
            Setting_HPAlarmPressure = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), nReturn*Pressure_Scale);

            //////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 29, 0);
            // Alarm delays are whole seconds, shown unscaled with the "sec" resource text. The LP
            // delay in register 35 is handled the same way.
            Setting_HPAlarmDelay = string.Format("{0}{1}", nReturn, Res2Str("sec"));

            //////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 30, 0);
            Setting_HPFanStartPressure = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), nReturn * Pressure_Scale);

            ////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 31, 0);
            Setting_HPFanStartPressureDev = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), nReturn * Pressure_Scale);

            //////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 33, 0);
            Setting_LPAlarmPressure = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), nReturn * Pressure_Scale);

            ////////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 34, 0);
            Setting_LPAlarmPressureDev = string.Format(GetPressureFormatString(0, decimal_format, Setting_PressureUnit), nReturn * Pressure_Scale);

            ///////////////////////////////////////
            nReturn = Util.CalAddress.mGetConverterAddrToInt16(data, 35, 0);
            Setting_LPAlarmDelay = string.Format("{0}{1}", nReturn, Res2Str("sec"));

            /////////////////////////////////
            OnPropertyChanged("");
        }//Update()

        /// <summary>
        /// Clears every property and sends one notification. The numeric readings become NaN rather
        /// than 0.0, so a reading that was never loaded stays distinct from a real zero pressure or
        /// temperature.
        /// </summary>
        public void Init()
        {
            Output_HPAlarm = false;
            Output_LPAlarm = false;
            Output_HPFan = false;

            Alarm_LPSensor = false;
            Alarm_HPSensor= false;

            // Pressure_Scale and Pressure_DecimalNumbers are not reset here and keep the values
            // from the last Update.
            LP = double.NaN;
            HP = double.NaN;
            LPRefrigerantGasTemp = double.NaN;
            HPRefrigerantGasTemp = double.NaN;

            LPString = string.Empty;
            HPString = string.Empty;

            Setting_HPCal = string.Empty;
            Setting_LPCal = string.Empty;
            Setting_LPOnOffTimerMode = string.Empty;
            Setting_PressureUnit = string.Empty;
            Setting_RefrigerantGas = string.Empty;

            Setting_RefrigerantGasTempUnit = string.Empty;
            Setting_HPAlarmRecoveryMode = string.Empty;
            Setting_HPAlarmPressure = string.Empty;
            Setting_HPAlarmDelay = string.Empty;

            Setting_HPFanStartPressure = string.Empty;
            Setting_HPFanStartPressureDev = string.Empty;
            Setting_LPAlarmPressure = string.Empty;
            Setting_LPAlarmPressureDev = string.Empty;

            Setting_LPAlarmDelay = string.Empty;

            OnPropertyChanged("");
        }//Init()
    }//class DV_DPC3HL_20160317Model
}//namespace XProtocol.DetailView.Models
