/*
 * Turns one polled register buffer into display-ready properties for eight sensors and five timing
 * settings. Update reads each sensor's unit first, because the limit and calibration texts have
 * that unit appended. It then fills the use flag, reading, limits and calibration, and finally
 * raises one change notification covering every property. Init clears the same set back to empty,
 * false or 0 and notifies the same way. The properties are plain auto-properties, so views see new
 * values only through those closing notifications.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the MC8NT V2.0.0 eight-sensor monitor: sensor use (register 226, one
    /// bit a sensor), readings (240-247, signed tenths) and units (registers 230/231, four bits a
    /// sensor) as the handler reads them; upper/lower limits (200-207/208-215, tenths, -2000
    /// unused), calibrations (216-223), alarm delays (224/225), DI times (228/229) and outage
    /// recovery (234) at the registers the view's setup writes. Sensor names are set by the view.
    /// Nothing gives the sensors' setting ranges (SensorNMin/Max), so they stay at their defaults.
    /// </summary>
    public class DV_MC8NT_V200Model : DetailViewModelBase
    {
        /// <summary>
        /// Each sensor repeats the same nine-property layout for N = 1..8. Neither Update nor Init
        /// ever touches a sensor's Name, Min or Max property.
        /// </summary>
        public string Sensor1Name { get; set; } = string.Empty;
        public string Sensor1Unit { get; set; } = string.Empty;
        public double Sensor1Min { get; set; }
        public double Sensor1Max { get; set; }
        public bool UseSensor1 { get; set; }
        /// <summary>
        /// This is the numeric value, in the sensor's own unit. The three string properties after
        /// it hold text that is already formatted with the unit appended, not numbers.
        /// </summary>
        public double NumericTemp1 { get; set; }
        public string UpperLimitSensor1 { get; set; } = string.Empty;
        public string LowerLimitSensor1 { get; set; } = string.Empty;
        public string CalSensor1 { get; set; } = string.Empty;
        public string Sensor2Name { get; set; } = string.Empty;
        public string Sensor2Unit { get; set; } = string.Empty;
        public double Sensor2Min { get; set; }
        public double Sensor2Max { get; set; }
        public bool UseSensor2 { get; set; }
        public double NumericTemp2 { get; set; }
        public string UpperLimitSensor2 { get; set; } = string.Empty;
        public string LowerLimitSensor2 { get; set; } = string.Empty;
        public string CalSensor2 { get; set; } = string.Empty;
        public string Sensor3Name { get; set; } = string.Empty;
        public string Sensor3Unit { get; set; } = string.Empty;
        public double Sensor3Min { get; set; }
        public double Sensor3Max { get; set; }
        public bool UseSensor3 { get; set; }
        public double NumericTemp3 { get; set; }
        public string UpperLimitSensor3 { get; set; } = string.Empty;
        public string LowerLimitSensor3 { get; set; } = string.Empty;
        public string CalSensor3 { get; set; } = string.Empty;
        public string Sensor4Name { get; set; } = string.Empty;
        public string Sensor4Unit { get; set; } = string.Empty;
        public double Sensor4Min { get; set; }
        public double Sensor4Max { get; set; }
        public bool UseSensor4 { get; set; }
        public double NumericTemp4 { get; set; }
        public string UpperLimitSensor4 { get; set; } = string.Empty;
        public string LowerLimitSensor4 { get; set; } = string.Empty;
        public string CalSensor4 { get; set; } = string.Empty;
        public string Sensor5Name { get; set; } = string.Empty;
        public string Sensor5Unit { get; set; } = string.Empty;
        public double Sensor5Min { get; set; }
        public double Sensor5Max { get; set; }
        public bool UseSensor5 { get; set; }
        public double NumericTemp5 { get; set; }
        public string UpperLimitSensor5 { get; set; } = string.Empty;
        public string LowerLimitSensor5 { get; set; } = string.Empty;
        public string CalSensor5 { get; set; } = string.Empty;
        public string Sensor6Name { get; set; } = string.Empty;
        public string Sensor6Unit { get; set; } = string.Empty;
        public double Sensor6Min { get; set; }
        public double Sensor6Max { get; set; }
        public bool UseSensor6 { get; set; }
        public double NumericTemp6 { get; set; }
        public string UpperLimitSensor6 { get; set; } = string.Empty;
        public string LowerLimitSensor6 { get; set; } = string.Empty;
        public string CalSensor6 { get; set; } = string.Empty;
        public string Sensor7Name { get; set; } = string.Empty;
        public string Sensor7Unit { get; set; } = string.Empty;
        public double Sensor7Min { get; set; }
        public double Sensor7Max { get; set; }
        public bool UseSensor7 { get; set; }
        public double NumericTemp7 { get; set; }
        public string UpperLimitSensor7 { get; set; } = string.Empty;
        public string LowerLimitSensor7 { get; set; } = string.Empty;
        public string CalSensor7 { get; set; } = string.Empty;
        public string Sensor8Name { get; set; } = string.Empty;
        public string Sensor8Unit { get; set; } = string.Empty;
        public double Sensor8Min { get; set; }
        public double Sensor8Max { get; set; }
        public bool UseSensor8 { get; set; }
        public double NumericTemp8 { get; set; }
        public string UpperLimitSensor8 { get; set; } = string.Empty;
        public string LowerLimitSensor8 { get; set; } = string.Empty;
        public string CalSensor8 { get; set; } = string.Empty;

        /// <summary>
        /// Update fills these timing texts from the base class's ValueWithUnused helper, with the
        /// localized seconds label as the unit.
        /// </summary>
        public string HighTempAlarmDelayTime { get; set; } = string.Empty;
        public string LowTempAlarmDelayTime { get; set; } = string.Empty;
        public string ISTDI1 { get; set; } = string.Empty;
        public string ISTDI2 { get; set; } = string.Empty;
        public string ParamOutageRecovery { get; set; } = string.Empty;

        /// <summary>
        /// Same unit decoding as the handler: bits 0-1 of the sensor's nibble mean ℃, bit 2 bar,
        /// bit 3 V.
        /// </summary>
        private string SensorUnit(int value, int bit_shift)
        {
            // Each unit register packs four 4-bit nibbles, so a shift of 0, 4, 8 or 12 picks one
            // sensor's nibble. Example: value 0x0421 with shift 4 gives nibble 0x2.
            int sensor_unit = (value >> bit_shift) & 0x0F;

            // The checks run in this order, so a ℃ bit wins over the higher bits. Nibble 0x2 gives
            // ℃, 0x4 gives bar, 0x8 gives V, 0x0 gives an empty string, and 0x5 gives ℃, not bar.
            if ((sensor_unit & 0x03) > 0)
                return "℃";
            else if ((sensor_unit & 0x04) > 0)
                return "bar";
            else if ((sensor_unit & 0x08) > 0)
                return "V";
            else
                return "";
        }

        /// <summary>
        /// Formats a raw limit held in tenths, appending the unit, or returns the localized unused
        /// text for the -2000 sentinel.
        /// </summary>
        private string LimitText(int value, string unit)
        {
            // The sentinel is compared on the raw integer before any scaling, so only an exact
            // -2000 counts as unused. Raw -1999 prints as -199.9 with the unit.
            if (value == -2000) return Res2Str("unused");
            // F1 gives one decimal place with the current culture's separator. Raw 253 with ℃
            // becomes 25.3℃, and raw -15 becomes -1.5℃.
            return string.Format("{0:F1}{1}", value * 0.1, unit);
        }

        /// <summary>
        /// Decodes every displayed field from one buffer that the CalAddress helpers index by
        /// register number.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty buffer returns before any assignment or notification, so whatever
            // the last Update or Init left stays on screen.
            if (data == null) return;
            if (data.Length == 0) return;

            // Bit 0 is sensor 1, up to bit 7 for sensor 8. For example, use = 0x05 marks sensors 1
            // and 3 as used and the other six as not.
            int use = CalAddress.mGetConverterAddrToUInt16(data, 226);

            // Sensor n takes use bit 1 << (n-1), reading register 239+n, upper limit 199+n, lower
            // limit 207+n and calibration 215+n. Its unit nibble comes from register 230 for
            // sensors 1-4 and from 231 for sensors 5-8. The unit is assigned first because the
            // three texts below append SensorNUnit; assigning it later would tag them with the
            // previous poll's unit.
            Sensor1Unit = SensorUnit(CalAddress.mGetConverterAddrToUInt16(data, 230), 0);
            UseSensor1 = (use & 0x01) > 0;
            // Readings go through the signed helper and are scaled by 0.1, so raw 255 gives 25.5
            // and raw -40 gives -4.0.
            NumericTemp1 = CalAddress.mGetConverterAddrToInt16(data, 240) * 0.1;
            UpperLimitSensor1 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 200), Sensor1Unit);
            LowerLimitSensor1 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 208), Sensor1Unit);
            // Calibration is formatted directly rather than through LimitText, so it has no unused
            // sentinel: raw -2000 here shows as -200.0 with the unit.
            CalSensor1 = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 216) * 0.1, Sensor1Unit);
            Sensor2Unit = SensorUnit(CalAddress.mGetConverterAddrToUInt16(data, 230), 4);
            UseSensor2 = (use & 0x02) > 0;
            NumericTemp2 = CalAddress.mGetConverterAddrToInt16(data, 241) * 0.1;
            UpperLimitSensor2 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 201), Sensor2Unit);
            LowerLimitSensor2 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 209), Sensor2Unit);
            CalSensor2 = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 217) * 0.1, Sensor2Unit);
            Sensor3Unit = SensorUnit(CalAddress.mGetConverterAddrToUInt16(data, 230), 8);
            UseSensor3 = (use & 0x04) > 0;
            NumericTemp3 = CalAddress.mGetConverterAddrToInt16(data, 242) * 0.1;
            UpperLimitSensor3 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 202), Sensor3Unit);
            LowerLimitSensor3 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 210), Sensor3Unit);
            CalSensor3 = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 218) * 0.1, Sensor3Unit);
            Sensor4Unit = SensorUnit(CalAddress.mGetConverterAddrToUInt16(data, 230), 12);
            UseSensor4 = (use & 0x08) > 0;
            NumericTemp4 = CalAddress.mGetConverterAddrToInt16(data, 243) * 0.1;
            UpperLimitSensor4 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 203), Sensor4Unit);
            LowerLimitSensor4 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 211), Sensor4Unit);
            CalSensor4 = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 219) * 0.1, Sensor4Unit);
            // From sensor 5 on, the unit nibbles come from register 231, starting again at shift
            // 0.
            Sensor5Unit = SensorUnit(CalAddress.mGetConverterAddrToUInt16(data, 231), 0);
            UseSensor5 = (use & 0x10) > 0;
            NumericTemp5 = CalAddress.mGetConverterAddrToInt16(data, 244) * 0.1;
            UpperLimitSensor5 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 204), Sensor5Unit);
            LowerLimitSensor5 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 212), Sensor5Unit);
            CalSensor5 = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 220) * 0.1, Sensor5Unit);
            Sensor6Unit = SensorUnit(CalAddress.mGetConverterAddrToUInt16(data, 231), 4);
            UseSensor6 = (use & 0x20) > 0;
            NumericTemp6 = CalAddress.mGetConverterAddrToInt16(data, 245) * 0.1;
            UpperLimitSensor6 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 205), Sensor6Unit);
            LowerLimitSensor6 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 213), Sensor6Unit);
            CalSensor6 = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 221) * 0.1, Sensor6Unit);
            Sensor7Unit = SensorUnit(CalAddress.mGetConverterAddrToUInt16(data, 231), 8);
            UseSensor7 = (use & 0x40) > 0;
            NumericTemp7 = CalAddress.mGetConverterAddrToInt16(data, 246) * 0.1;
            UpperLimitSensor7 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 206), Sensor7Unit);
            LowerLimitSensor7 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 214), Sensor7Unit);
            CalSensor7 = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 222) * 0.1, Sensor7Unit);
            Sensor8Unit = SensorUnit(CalAddress.mGetConverterAddrToUInt16(data, 231), 12);
            UseSensor8 = (use & 0x80) > 0;
            NumericTemp8 = CalAddress.mGetConverterAddrToInt16(data, 247) * 0.1;
            UpperLimitSensor8 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 207), Sensor8Unit);
            LowerLimitSensor8 = LimitText(CalAddress.mGetConverterAddrToInt16(data, 215), Sensor8Unit);
            CalSensor8 = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 223) * 0.1, Sensor8Unit);

            // The five timing registers use the unsigned helper, unlike the signed sensor values.
            // Each becomes text through ValueWithUnused, with 0 as its second and fourth
            // arguments.
            HighTempAlarmDelayTime = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 224), 0, Res2Str("sec"), 0);
            LowTempAlarmDelayTime = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 225), 0, Res2Str("sec"), 0);
            ISTDI1 = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 228), 0, Res2Str("sec"), 0);
            ISTDI2 = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 229), 0, Res2Str("sec"), 0);
            ParamOutageRecovery = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 234), 0, Res2Str("sec"), 0);

            // The empty name is the INotifyPropertyChanged convention for "all properties
            // changed". This call must stay after every assignment, since the auto-properties
            // raise nothing themselves.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Resets every field that Update writes, so the view shows blanks and unchecked sensors
        /// until the next non-empty Update.
        /// </summary>
        public void Init()
        {
            Sensor1Unit = string.Empty;
            UseSensor1 = false;
            NumericTemp1 = 0;
            UpperLimitSensor1 = string.Empty;
            LowerLimitSensor1 = string.Empty;
            CalSensor1 = string.Empty;
            Sensor2Unit = string.Empty;
            UseSensor2 = false;
            NumericTemp2 = 0;
            UpperLimitSensor2 = string.Empty;
            LowerLimitSensor2 = string.Empty;
            CalSensor2 = string.Empty;
            Sensor3Unit = string.Empty;
            UseSensor3 = false;
            NumericTemp3 = 0;
            UpperLimitSensor3 = string.Empty;
            LowerLimitSensor3 = string.Empty;
            CalSensor3 = string.Empty;
            Sensor4Unit = string.Empty;
            UseSensor4 = false;
            NumericTemp4 = 0;
            UpperLimitSensor4 = string.Empty;
            LowerLimitSensor4 = string.Empty;
            CalSensor4 = string.Empty;
            Sensor5Unit = string.Empty;
            UseSensor5 = false;
            NumericTemp5 = 0;
            UpperLimitSensor5 = string.Empty;
            LowerLimitSensor5 = string.Empty;
            CalSensor5 = string.Empty;
            Sensor6Unit = string.Empty;
            UseSensor6 = false;
            NumericTemp6 = 0;
            UpperLimitSensor6 = string.Empty;
            LowerLimitSensor6 = string.Empty;
            CalSensor6 = string.Empty;
            Sensor7Unit = string.Empty;
            UseSensor7 = false;
            NumericTemp7 = 0;
            UpperLimitSensor7 = string.Empty;
            LowerLimitSensor7 = string.Empty;
            CalSensor7 = string.Empty;
            Sensor8Unit = string.Empty;
            UseSensor8 = false;
            NumericTemp8 = 0;
            UpperLimitSensor8 = string.Empty;
            LowerLimitSensor8 = string.Empty;
            CalSensor8 = string.Empty;

            // The timings are cleared to empty strings, not to ValueWithUnused output, so they
            // show blank rather than a formatted value.
            HighTempAlarmDelayTime = string.Empty;
            LowTempAlarmDelayTime = string.Empty;
            ISTDI1 = string.Empty;
            ISTDI2 = string.Empty;
            ParamOutageRecovery = string.Empty;

            OnPropertyChanged("");
        }
    }
}
