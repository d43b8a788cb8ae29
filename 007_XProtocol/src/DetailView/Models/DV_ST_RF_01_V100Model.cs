/*
 * Turns a raw register snapshot from a radon and formaldehyde measuring device into values a
 * detail view can show directly. Update reads one value per register index through
 * CalAddress.mGetConverterAddrToInt16. It first decodes the unit registers into a multiplier and a
 * format string for each gas, then uses them to scale and format the live readings, calibration
 * values, alarm thresholds and recorded extremes. Because of this, the unit step must stay ahead
 * of every gas-valued field. Init resets all values to NaN, false or empty, and both methods end
 * with a single change notification.
 */
using System;

using Util;


namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Property setters only store values and raise no notification, so changes made outside Update
    /// or Init reach bound views only when one of those two methods later calls OnPropertyChanged.
    /// </summary>
    public class DV_ST_RF_01_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// Analog output levels in the units register 223 and 224 give after scaling by 0.1, e.g.
        /// raw 55 becomes 5.5; Init sets them to NaN.
        /// </summary>
        private double ao1;

        private double ao2;

        /// <summary>
        /// Live gas readings already multiplied by the unit factor chosen in Update, kept as
        /// numbers alongside the formatted strings below.
        /// </summary>
        private double radon;

        private double formaldehyde;

        /// <summary>
        /// Readings formatted with the unit's format string and unit text, e.g. "3.7pCi/L" for raw
        /// 37 with radon unit code 0.
        /// </summary>
        private string strRadon;

        private string strFormaldehyde;

        /// <summary>
        /// One flag per bit of register 227, bits 0 to 11 in the order the fields are declared.
        /// </summary>
        private bool alarmRadonSensor;

        private bool alarmRadonComm;

        private bool alarmFormaldehydeSensor;

        private bool alarmFormaldehydeComm;

        private bool alarmRadonLow;

        private bool alarmRadonHigh;

        private bool alarmFormaldehydeLow;

        private bool alarmFormaldehydeHigh;

        private bool alarmRadonExpired;

        private bool alarmFormaldehydeExpired;

        private bool alarmRtc;

        private bool alarmEeprom;

        /// <summary>
        /// Bits 6 and 7 of register 229; the other bits of that register are not read.
        /// </summary>
        private bool systemRadonWarmup;

        private bool systemFormaldehydeWarmup;

        private string sampling;

        private string radonUnit;

        /// <summary>
        /// Factor turning a raw radon count into the display value: 0.1 for pCi/L, 1 for Bq/㎥.
        /// </summary>
        private double radonMultiply;

        /// <summary>
        /// Reciprocal of radonMultiply, 10 for pCi/L and 1 for Bq/㎥, so a display value times it
        /// gives back the raw count, e.g. 3.7 × 10 = 37.
        /// </summary>
        private double radonSetMultiply;

        /// <summary>
        /// Composite format with {0} as the scaled value and {1} as the unit text; every radon
        /// string in Update is built with it, so it must be set before any of them.
        /// </summary>
        private string radonMultiplyStringConvert;

        private string formaldehydeUnit;

        /// <summary>
        /// 0.1 for ㎍/㎥, 0.0001 for ㎎/㎥, 1 for ppb; formaldehydeSetMultiply holds the matching
        /// reciprocal 10, 10000 or 1.
        /// </summary>
        private double formaldehydeMultiply;

        private double formaldehydeSetMultiply;

        private string formaldehydeMultiplyStringConvert;

        private string radonCal;

        private string formaldehydeCal;

        /// <summary>
        /// Gradient calibrations as percent strings with two decimals, scaled by 0.01 and
        /// independent of the gas unit.
        /// </summary>
        private string radonGradientCal;

        private string formaldehydeGradientCal;

        /// <summary>
        /// Threshold strings; a raw 0 is shown as the "unused" text instead of a value, so a
        /// threshold of exactly zero cannot be displayed.
        /// </summary>
        private string radonLowAlarm;

        private string radonHighAlarm;

        private string formaldehydeLowAlarm;

        private string formaldehydeHighAlarm;

        private string radonRecordLow;

        private string radonRecordHigh;

        private string formaldehydeRecordLow;

        private string formaldehydeRecordHigh;

        /// <summary>
        /// Label for the quantity driving each analog output, mapped from codes 0, 1 and 2 in
        /// Update.
        /// </summary>
        private string ao1ControlType;

        private string ao2ControlType;

        /// <summary>
        /// Output voltage range ends in volts with one decimal.
        /// </summary>
        private string ao1LowVoltage;

        private string ao2LowVoltage;

        private string ao1HighVoltage;

        private string ao2HighVoltage;

        /// <summary>
        /// Usage time in days and replacement cycle in years, each shown as "unused" when the raw
        /// value is 0.
        /// </summary>
        private string radonSensorUsageTime;

        private string formaldehydeSensorUsageTime;

        private string radonSensorReplacementCycle;

        private string formaldehydeSensorReplacementCycle;

        public double AO1
        {
            get
            {
                return ao1;
            }
            set
            {
                ao1 = value;
            }
        }

        public double AO2
        {
            get
            {
                return ao2;
            }
            set
            {
                ao2 = value;
            }
        }

        public double Radon
        {
            get
            {
                return radon;
            }
            set
            {
                radon = value;
            }
        }

        public double Formaldehyde
        {
            get
            {
                return formaldehyde;
            }
            set
            {
                formaldehyde = value;
            }
        }

        public string StrRadon
        {
            get
            {
                return strRadon;
            }
            set
            {
                strRadon = value;
            }
        }

        public string StrFormaldehyde
        {
            get
            {
                return strFormaldehyde;
            }
            set
            {
                strFormaldehyde = value;
            }
        }

        public bool Alarm_RadonSensor
        {
            get
            {
                return alarmRadonSensor;
            }
            set
            {
                alarmRadonSensor = value;
            }
        }

        public bool Alarm_RadonComm
        {
            get
            {
                return alarmRadonComm;
            }
            set
            {
                alarmRadonComm = value;
            }
        }

        public bool Alarm_FormaldehydeSensor
        {
            get
            {
                return alarmFormaldehydeSensor;
            }
            set
            {
                alarmFormaldehydeSensor = value;
            }
        }

        public bool Alarm_FormaldehydeComm
        {
            get
            {
                return alarmFormaldehydeComm;
            }
            set
            {
                alarmFormaldehydeComm = value;
            }
        }

        public bool Alarm_RadonLow
        {
            get
            {
                return alarmRadonLow;
            }
            set
            {
                alarmRadonLow = value;
            }
        }

        public bool Alarm_RadonHigh
        {
            get
            {
                return alarmRadonHigh;
            }
            set
            {
                alarmRadonHigh = value;
            }
        }

        public bool Alarm_FormaldehydeLow
        {
            get
            {
                return alarmFormaldehydeLow;
            }
            set
            {
                alarmFormaldehydeLow = value;
            }
        }

        public bool Alarm_FormaldehydeHigh
        {
            get
            {
                return alarmFormaldehydeHigh;
            }
            set
            {
                alarmFormaldehydeHigh = value;
            }
        }

        public bool Alarm_RadonExpired
        {
            get
            {
                return alarmRadonExpired;
            }
            set
            {
                alarmRadonExpired = value;
            }
        }

        public bool Alarm_FormaldehydeExpired
        {
            get
            {
                return alarmFormaldehydeExpired;
            }
            set
            {
                alarmFormaldehydeExpired = value;
            }
        }

        public bool Alarm_RTC
        {
            get
            {
                return alarmRtc;
            }
            set
            {
                alarmRtc = value;
            }
        }

        public bool Alarm_EEPROM
        {
            get
            {
                return alarmEeprom;
            }
            set
            {
                alarmEeprom = value;
            }
        }

        public bool System_RadonWarmup
        {
            get
            {
                return systemRadonWarmup;
            }
            set
            {
                systemRadonWarmup = value;
            }
        }

        public bool System_FormaldehydeWarmup
        {
            get
            {
                return systemFormaldehydeWarmup;
            }
            set
            {
                systemFormaldehydeWarmup = value;
            }
        }

        public string Sampling
        {
            get
            {
                return sampling;
            }
            set
            {
                sampling = value;
            }
        }

        public string RadonUnit
        {
            get
            {
                return radonUnit;
            }
            set
            {
                radonUnit = value;
            }
        }

        public double RadonMultiply
        {
            get
            {
                return radonMultiply;
            }
            set
            {
                radonMultiply = value;
            }
        }

        /// <summary>
        /// Filled only by Update's unit step, never from a register directly.
        /// </summary>
        public double RadonSetMultiply
        {
            get
            {
                return radonSetMultiply;
            }
            set
            {
                radonSetMultiply = value;
            }
        }

        public string RadonMultiplyStringConvert
        {
            get
            {
                return radonMultiplyStringConvert;
            }
            set
            {
                radonMultiplyStringConvert = value;
            }
        }

        public string FormaldehydeUnit
        {
            get
            {
                return formaldehydeUnit;
            }
            set
            {
                formaldehydeUnit = value;
            }
        }

        public double FormaldehydeMultiply
        {
            get
            {
                return formaldehydeMultiply;
            }
            set
            {
                formaldehydeMultiply = value;
            }
        }

        public double FormaldehydeSetMultiply
        {
            get
            {
                return formaldehydeSetMultiply;
            }
            set
            {
                formaldehydeSetMultiply = value;
            }
        }

        public string FormaldehydeMultiplyStringConvert
        {
            get
            {
                return formaldehydeMultiplyStringConvert;
            }
            set
            {
                formaldehydeMultiplyStringConvert = value;
            }
        }

        public string RadonCal
        {
            get
            {
                return radonCal;
            }
            set
            {
                radonCal = value;
            }
        }

        public string FormaldehydeCal
        {
            get
            {
                return formaldehydeCal;
            }
            set
            {
                formaldehydeCal = value;
            }
        }

        public string RadonGradientCal
        {
            get
            {
                return radonGradientCal;
            }
            set
            {
                radonGradientCal = value;
            }
        }

        public string FormaldehydeGradientCal
        {
            get
            {
                return formaldehydeGradientCal;
            }
            set
            {
                formaldehydeGradientCal = value;
            }
        }

        public string RadonLowAlarm
        {
            get
            {
                return radonLowAlarm;
            }
            set
            {
                radonLowAlarm = value;
            }
        }

        public string RadonHighAlarm
        {
            get
            {
                return radonHighAlarm;
            }
            set
            {
                radonHighAlarm = value;
            }
        }

        public string FormaldehydeLowAlarm
        {
            get
            {
                return formaldehydeLowAlarm;
            }
            set
            {
                formaldehydeLowAlarm = value;
            }
        }

        public string FormaldehydeHighAlarm
        {
            get
            {
                return formaldehydeHighAlarm;
            }
            set
            {
                formaldehydeHighAlarm = value;
            }
        }

        public string RadonRecordLow
        {
            get
            {
                return radonRecordLow;
            }
            set
            {
                radonRecordLow = value;
            }
        }

        public string RadonRecordHigh
        {
            get
            {
                return radonRecordHigh;
            }
            set
            {
                radonRecordHigh = value;
            }
        }

        public string FormaldehydeRecordLow
        {
            get
            {
                return formaldehydeRecordLow;
            }
            set
            {
                formaldehydeRecordLow = value;
            }
        }

        public string FormaldehydeRecordHigh
        {
            get
            {
                return formaldehydeRecordHigh;
            }
            set
            {
                formaldehydeRecordHigh = value;
            }
        }

        public string AO1_ControlType
        {
            get
            {
                return ao1ControlType;
            }
            set
            {
                ao1ControlType = value;
            }
        }

        public string AO2_ControlType
        {
            get
            {
                return ao2ControlType;
            }
            set
            {
                ao2ControlType = value;
            }
        }

        public string AO1_LowVoltage
        {
            get
            {
                return ao1LowVoltage;
            }
            set
            {
                ao1LowVoltage = value;
            }
        }

        public string AO2_LowVoltage
        {
            get
            {
                return ao2LowVoltage;
            }
            set
            {
                ao2LowVoltage = value;
            }
        }

        public string AO1_HighVoltage
        {
            get
            {
                return ao1HighVoltage;
            }
            set
            {
                ao1HighVoltage = value;
            }
        }

        public string AO2_HighVoltage
        {
            get
            {
                return ao2HighVoltage;
            }
            set
            {
                ao2HighVoltage = value;
            }
        }

        public string RadonSensorUsageTime
        {
            get
            {
                return radonSensorUsageTime;
            }
            set
            {
                radonSensorUsageTime = value;
            }
        }

        public string FormaldehydeSensorUsageTime
        {
            get
            {
                return formaldehydeSensorUsageTime;
            }
            set
            {
                formaldehydeSensorUsageTime = value;
            }
        }

        public string RadonSensorReplacementCycle
        {
            get
            {
                return radonSensorReplacementCycle;
            }
            set
            {
                radonSensorReplacementCycle = value;
            }
        }

        public string FormaldehydeSensorReplacementCycle
        {
            get
            {
                return formaldehydeSensorReplacementCycle;
            }
            set
            {
                formaldehydeSensorReplacementCycle = value;
            }
        }

        /// <summary>
        /// Rebuilds every property from one register snapshot. Null or empty data returns before
        /// anything is touched, leaving the previous values and sending no notification. Otherwise
        /// all fields are rewritten and a single notification is raised at the end.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // i is reused for each register read; strData carries the analog output control
            // labels.
            Int32 i = 0;
            string strData = string.Empty;

            // Register 236 picks the radon unit. 0 gives pCi/L with one decimal; any other value,
            // including negative ones, falls to Bq/㎥ with whole numbers.
            i = CalAddress.mGetConverterAddrToInt16(data, 236);
            if (i == 0)
            {
                RadonUnit = "pCi/L";
                RadonMultiply = 0.1;
                RadonSetMultiply = 10;
                RadonMultiplyStringConvert = "{0:F1}{1}";
            }
            else
            {
                RadonUnit = "Bq/㎥";
                RadonMultiply = 1;
                RadonSetMultiply = 1;
                RadonMultiplyStringConvert = "{0}{1}";
            }

            // Register 237 has three cases. 0 gives ㎍/㎥ in tenths, 1 gives ㎎/㎥ in ten-thousandths
            // with four decimals, e.g. raw 123 becomes 0.0123 and "0.0123㎎/㎥", and any other value
            // gives ppb unscaled.
            i = CalAddress.mGetConverterAddrToInt16(data, 237);
            if (i == 0)
            {
                FormaldehydeUnit = "㎍/㎥";
                FormaldehydeMultiply = 0.1;
                FormaldehydeSetMultiply = 10;
                FormaldehydeMultiplyStringConvert = "{0:F1}{1}";
            }
            else if (i == 1)
            {
                FormaldehydeUnit = "㎎/㎥";
                FormaldehydeMultiply = 0.0001;
                FormaldehydeSetMultiply = 10000;
                FormaldehydeMultiplyStringConvert = "{0:F4}{1}";
            }
            else
            {
                FormaldehydeUnit = "ppb";
                FormaldehydeMultiply = 1;
                FormaldehydeSetMultiply = 1;
                FormaldehydeMultiplyStringConvert = "{0}{1}";
            }

            // Analog outputs use a fixed 0.1 scale regardless of gas units and get no formatted
            // string.
            i = CalAddress.mGetConverterAddrToInt16(data, 223);
            AO1 = i * 0.1;

            i = CalAddress.mGetConverterAddrToInt16(data, 224);
            AO2 = i * 0.1;

            // Uses the multiplier and format chosen just above; moved before the unit step, it
            // would format with the previous snapshot's unit, or with a zero factor and an empty
            // format after Init.
            i = CalAddress.mGetConverterAddrToInt16(data, 225);
            Radon = i * RadonMultiply;
            StrRadon = string.Format(RadonMultiplyStringConvert, Radon, RadonUnit);

            i = CalAddress.mGetConverterAddrToInt16(data, 226);
            Formaldehyde = i * FormaldehydeMultiply;
            StrFormaldehyde = string.Format(FormaldehydeMultiplyStringConvert, Formaldehyde, FormaldehydeUnit);

            // Register 227 is a bit field. For example, 0x0021 sets bits 0 and 5, so only
            // Alarm_RadonSensor and Alarm_RadonHigh become true; bits above 11 are ignored.
            i = CalAddress.mGetConverterAddrToInt16(data, 227);
            Alarm_RadonSensor = (i & 0x0001) > 0;
            Alarm_RadonComm = ((i >> 1) & 0x0001) > 0;
            Alarm_FormaldehydeSensor = ((i >> 2) & 0x0001) > 0;
            Alarm_FormaldehydeComm = ((i >> 3) & 0x0001) > 0;
            Alarm_RadonLow = ((i >> 4) & 0x0001) > 0;
            Alarm_RadonHigh = ((i >> 5) & 0x0001) > 0;
            Alarm_FormaldehydeLow = ((i >> 6) & 0x0001) > 0;
            Alarm_FormaldehydeHigh = ((i >> 7) & 0x0001) > 0;
            Alarm_RadonExpired = ((i >> 8) & 0x0001) > 0;
            Alarm_FormaldehydeExpired = ((i >> 9) & 0x0001) > 0;
            Alarm_RTC = ((i >> 10) & 0x0001) > 0;
            Alarm_EEPROM = ((i >> 11) & 0x0001) > 0;

            // Only bits 6 and 7 are used, e.g. 0x00C0 sets both warmup flags and 0x0040 only the
            // radon one.
            i = CalAddress.mGetConverterAddrToInt16(data, 229);
            System_RadonWarmup = ((i >> 6) & 0x0001) > 0;
            System_FormaldehydeWarmup = ((i >> 7) & 0x0001) > 0;

            // Sampling is the raw number followed by the text Res2Str returns for "count", with no
            // scaling.
            i = CalAddress.mGetConverterAddrToInt16(data, 235);
            Sampling = string.Format("{0}{1}", i, Res2Str("count"));

            // Calibration values share the live reading's unit, scale and format, so a change of
            // unit register also changes how they read.
            i = CalAddress.mGetConverterAddrToInt16(data, 238);
            RadonCal = string.Format(RadonMultiplyStringConvert, i * RadonMultiply, RadonUnit);

            i = CalAddress.mGetConverterAddrToInt16(data, 239);
            FormaldehydeCal = string.Format(FormaldehydeMultiplyStringConvert, i * FormaldehydeMultiply, FormaldehydeUnit);

            // Two-decimal percent, e.g. raw 9850 gives 98.50 and "98.50%".
            i = CalAddress.mGetConverterAddrToInt16(data, 240);
            RadonGradientCal = string.Format("{0:F2}%", i * 0.01);

            i = CalAddress.mGetConverterAddrToInt16(data, 241);
            FormaldehydeGradientCal = string.Format("{0:F2}%", i * 0.01);

            // Raw 0 marks the threshold as not set; any other value is scaled and formatted like
            // the live reading.
            i = CalAddress.mGetConverterAddrToInt16(data, 242);
            if (i == 0)
                RadonLowAlarm = Res2Str("unused");
            else
                RadonLowAlarm = string.Format(RadonMultiplyStringConvert, i * RadonMultiply, RadonUnit);

            // Same rule as the low threshold: 0 becomes "unused", otherwise a scaled radon value.
            i = CalAddress.mGetConverterAddrToInt16(data, 243);
            if (i == 0)
                RadonHighAlarm = Res2Str("unused");
            else
                RadonHighAlarm = string.Format(RadonMultiplyStringConvert, i * RadonMultiply, RadonUnit);

            // Formaldehyde thresholds follow the same rule with the formaldehyde multiplier and
            // format.
            i = CalAddress.mGetConverterAddrToInt16(data, 244);
            if (i == 0)
                FormaldehydeLowAlarm = Res2Str("unused");
            else
                FormaldehydeLowAlarm = string.Format(FormaldehydeMultiplyStringConvert, i * FormaldehydeMultiply, FormaldehydeUnit);

            i = CalAddress.mGetConverterAddrToInt16(data, 245);
            if (i == 0)
                FormaldehydeHighAlarm = Res2Str("unused");
            else
                FormaldehydeHighAlarm = string.Format(FormaldehydeMultiplyStringConvert, i * FormaldehydeMultiply, FormaldehydeUnit);

            // These four records are read from registers 247 to 250 and formatted in the current
            // unit. Unlike the threshold strings above, 0 is shown as a number here, not as
            // "unused".
            i = CalAddress.mGetConverterAddrToInt16(data, 247);
            RadonRecordLow = string.Format(RadonMultiplyStringConvert, i * RadonMultiply, RadonUnit);

            i = CalAddress.mGetConverterAddrToInt16(data, 248);
            // Same formatting as RadonRecordLow.
            RadonRecordHigh = string.Format(RadonMultiplyStringConvert, i * RadonMultiply, RadonUnit);

            i = CalAddress.mGetConverterAddrToInt16(data, 249);
            // Formaldehyde records use the formaldehyde multiplier and format, so raw 0 shows as
            // e.g. "0.0㎍/㎥".
            FormaldehydeRecordLow = string.Format(FormaldehydeMultiplyStringConvert, i * FormaldehydeMultiply, FormaldehydeUnit);

            i = CalAddress.mGetConverterAddrToInt16(data, 250);
            FormaldehydeRecordHigh = string.Format(FormaldehydeMultiplyStringConvert, i * FormaldehydeMultiply, FormaldehydeUnit);

            // Codes 0, 1 and 2 map to Res2Str texts; any other code gets the literal "unknown",
            // which does not go through Res2Str.
            i = CalAddress.mGetConverterAddrToInt16(data, 251);
            if (i == 0)
                strData = Res2Str("unused");
            else if (i == 1)
                strData = Res2Str("radon");
            else if (i == 2)
                strData = Res2Str("formaldehyde");
            else
                strData = "unknown";
            AO1_ControlType = strData;

            // Same mapping as AO1, applied to register 252.
            i = CalAddress.mGetConverterAddrToInt16(data, 252);
            if (i == 0)
                strData = Res2Str("unused");
            else if (i == 1)
                strData = Res2Str("radon");
            else if (i == 2)
                strData = Res2Str("formaldehyde");
            else
                strData = "unknown";
            AO2_ControlType = strData;

            // Fixed 0.1 V steps with one decimal, e.g. raw 100 gives "10.0V"; raw 0 shows as
            // "0.0V", not as "unused".
            i = CalAddress.mGetConverterAddrToInt16(data, 253);
            AO1_LowVoltage = string.Format("{0:F1}V", i * 0.1);

            i = CalAddress.mGetConverterAddrToInt16(data, 254);
            AO2_LowVoltage = string.Format("{0:F1}V", i * 0.1);

            i = CalAddress.mGetConverterAddrToInt16(data, 255);
            AO1_HighVoltage = string.Format("{0:F1}V", i * 0.1);

            i = CalAddress.mGetConverterAddrToInt16(data, 256);
            AO2_HighVoltage = string.Format("{0:F1}V", i * 0.1);

            // Raw 0 shows the "unused" text; otherwise the day count is followed by the text for
            // "days", e.g. raw 180 shows 180 and that text.
            i = CalAddress.mGetConverterAddrToInt16(data, 257);
            if (i == 0)
                RadonSensorUsageTime = Res2Str("unused");
            else
                RadonSensorUsageTime = string.Format("{0}{1}", i, Res2Str("days"));

            i = CalAddress.mGetConverterAddrToInt16(data, 258);
            if (i == 0)
                FormaldehydeSensorUsageTime = Res2Str("unused");
            else
                FormaldehydeSensorUsageTime = string.Format("{0}{1}", i, Res2Str("days"));

            // Replacement cycles follow the same pattern with the text for "year", e.g. raw 2
            // shows 2 and that text.
            i = CalAddress.mGetConverterAddrToInt16(data, 259);
            if (i == 0)
                RadonSensorReplacementCycle = Res2Str("unused");
            else
                RadonSensorReplacementCycle = string.Format("{0}{1}", i, Res2Str("year"));

            i = CalAddress.mGetConverterAddrToInt16(data, 260);
            if (i == 0)
                FormaldehydeSensorReplacementCycle = Res2Str("unused");
            else
                FormaldehydeSensorReplacementCycle = string.Format("{0}{1}", i, Res2Str("year"));

            // An empty property name in INotifyPropertyChanged conventionally tells bindings that
            // all properties changed, so the whole view refreshes once after every field is
            // written.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Clears the model to a blank state. Numbers become NaN so a blank is not mistaken for a
        /// zero reading, and flags become false. Multipliers are set to 0 and format strings to
        /// empty, which is harmless because Update sets them again before any formatting.
        /// </summary>
        public void Init()
        {
            // NaN rather than 0, since 0 is a valid reading.
            AO1 = double.NaN;
            AO2 = double.NaN;
            Radon = double.NaN;
            Formaldehyde = double.NaN;
            StrRadon = string.Empty;
            StrFormaldehyde = string.Empty;
            Alarm_RadonSensor = false;
            Alarm_RadonComm = false;
            Alarm_FormaldehydeSensor = false;
            Alarm_FormaldehydeComm = false;
            Alarm_RadonLow = false;
            Alarm_RadonHigh = false;
            Alarm_FormaldehydeLow = false;
            Alarm_FormaldehydeHigh = false;
            Alarm_RadonExpired = false;
            Alarm_FormaldehydeExpired = false;
            Alarm_RTC = false;
            Alarm_EEPROM = false;
            System_RadonWarmup = false;
            System_FormaldehydeWarmup = false;

            Sampling = string.Empty;
            RadonUnit = string.Empty;
            // Update's unit step overwrites these before they are used, so calling Init and then
            // Update needs no extra setup.
            RadonMultiply = 0;
            RadonSetMultiply = 0;
            RadonMultiplyStringConvert = string.Empty;
            FormaldehydeUnit = string.Empty;
            FormaldehydeMultiply = 0;
            FormaldehydeSetMultiply = 0;
            FormaldehydeMultiplyStringConvert = string.Empty;
            RadonCal = string.Empty;
            FormaldehydeCal = string.Empty;
            RadonGradientCal = string.Empty;
            FormaldehydeGradientCal = string.Empty;
            RadonLowAlarm = string.Empty;
            RadonHighAlarm = string.Empty;
            FormaldehydeLowAlarm = string.Empty;
            FormaldehydeHighAlarm = string.Empty;
            RadonRecordLow = string.Empty;
            RadonRecordHigh = string.Empty;
            FormaldehydeRecordLow = string.Empty;
            FormaldehydeRecordHigh = string.Empty;
            AO1_ControlType = string.Empty;
            AO2_ControlType = string.Empty;
            AO1_LowVoltage = string.Empty;
            AO2_LowVoltage = string.Empty;
            AO1_HighVoltage = string.Empty;
            AO2_HighVoltage = string.Empty;
            RadonSensorUsageTime = string.Empty;
            FormaldehydeSensorUsageTime = string.Empty;
            RadonSensorReplacementCycle = string.Empty;
            FormaldehydeSensorReplacementCycle = string.Empty;

            // One refresh for all cleared properties, matching Update.
            OnPropertyChanged("");
        }
    }
}
