/*
 * Converts one register snapshot into the numbers the graph plots and the unit-suffixed strings
 * the setup buttons show. Update reads every value from the same array and then raises one
 * notification. Init sets the readings to 0 and every string to empty, and also notifies once.
 * Each Update replaces every property, so nothing from an earlier snapshot survives it.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for IAQ03 V20. Update reads the four live readings the graph plots
    /// (PM1.0, PM2.5, PM10 at 208 to 210 in ㎍/㎥, VOC at 211 in ppb) and the three calibration
    /// factors the "-S" setup buttons show (249 to 252, hundredths), and the registers the other
    /// setup buttons write, with the unit of each button's call: the sampling count 243, the
    /// calibration offsets 244 to 247 (signed), the alarm limits 254 to 257 (0 unused), the AO1
    /// type 259 (the codes of the view's AO1 type list), the AO1 range 260/261 in volts and the
    /// output ranges 262 to 269; Init blanks them.
    /// </summary>
    public class DV_IAQ03_V20Model : DetailViewModelBase
    {
        /// <summary>
        /// These hold signed 16-bit register values stored as double for plotting, so they are
        /// always whole numbers.
        /// </summary>
        public double PM10 { get; set; }
        public double PM25 { get; set; }
        public double PM100 { get; set; }
        public double VOC { get; set; }

        /// <summary>
        /// Each factor string is the raw value times 0.01 with two decimals, followed by the
        /// Res2Str("x_") text.
        /// </summary>
        public string SensorCal_PM10_S { get; set; }
        public string SensorCal_PM25_S { get; set; }
        public string SensorCal_PM100_S { get; set; }
        public string SensorCal_VOC_S { get; set; }

        public string Sensor_SamplingCount { get; set; }
        public string SensorCal_PM10 { get; set; }
        public string SensorCal_PM25 { get; set; }
        public string SensorCal_PM100 { get; set; }
        public string SensorCal_VOC { get; set; }

        public string AlarmSetting_PM10_Max { get; set; }
        public string AlarmSetting_PM25_Max { get; set; }
        public string AlarmSetting_PM100_Max { get; set; }
        public string AlarmSetting_VOC_Max { get; set; }

        public string Analog_AO1_Type { get; set; }
        public string Analog_AO1_Min { get; set; }
        public string Analog_AO1_Max { get; set; }
        public string Analog_PM10_Min { get; set; }
        public string Analog_PM10_Max { get; set; }
        public string Analog_PM25_Min { get; set; }
        public string Analog_PM25_Max { get; set; }
        public string Analog_PM100_Min { get; set; }
        public string Analog_PM100_Max { get; set; }
        public string Analog_VOC_Min { get; set; }
        public string Analog_VOC_Max { get; set; }

        public void Update(byte[] data)
        {
            // A null or empty snapshot leaves all values from the last call and raises no
            // notification.
            if (data == null) return;
            if (data.Length == 0) return;

            // Read as signed, so a register above 32767 appears as a negative reading rather than
            // a large one.
            PM10 = CalAddress.mGetConverterAddrToInt16(data, 208);
            PM25 = CalAddress.mGetConverterAddrToInt16(data, 209);
            PM100 = CalAddress.mGetConverterAddrToInt16(data, 210);
            VOC = CalAddress.mGetConverterAddrToInt16(data, 211);

            // Read as unsigned and scaled by 0.01: raw 150 gives "1.50" plus the x_ text, with the
            // decimal separator from the current culture.
            SensorCal_PM10_S = string.Format("{0:F2}{1}", CalAddress.mGetConverterAddrToUInt16(data, 249) * 0.01, Res2Str("x_"));
            SensorCal_PM25_S = string.Format("{0:F2}{1}", CalAddress.mGetConverterAddrToUInt16(data, 250) * 0.01, Res2Str("x_"));
            SensorCal_PM100_S = string.Format("{0:F2}{1}", CalAddress.mGetConverterAddrToUInt16(data, 251) * 0.01, Res2Str("x_"));
            SensorCal_VOC_S = string.Format("{0:F2}{1}", CalAddress.mGetConverterAddrToUInt16(data, 252) * 0.01, Res2Str("x_"));

            // The count is unsigned and gets the Res2Str("count") text appended with no space.
            Sensor_SamplingCount = string.Format("{0}{1}", CalAddress.mGetConverterAddrToUInt16(data, 243), Res2Str("count"));
            // Offsets are read as signed, so they can go below zero: raw -3 gives "-3㎍/㎥".
            SensorCal_PM10 = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToInt16(data, 244));
            SensorCal_PM25 = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToInt16(data, 245));
            SensorCal_PM100 = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToInt16(data, 246));
            SensorCal_VOC = string.Format("{0}ppb", CalAddress.mGetConverterAddrToInt16(data, 247));

            // Each limit is passed to ValueWithUnused as a raw unsigned value, with 0 as the
            // second and fourth arguments and the unit between them, and that method decides the
            // resulting text.
            AlarmSetting_PM10_Max = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 254), 0, "㎍/㎥", 0);
            AlarmSetting_PM25_Max = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 255), 0, "㎍/㎥", 0);
            AlarmSetting_PM100_Max = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 256), 0, "㎍/㎥", 0);
            AlarmSetting_VOC_Max = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 257), 0, "ppb", 0);

            // Code 0 shows the Res2Str("unused") text and codes 1 to 4 show a fixed sensor name;
            // any higher code leaves the type empty.
            switch (CalAddress.mGetConverterAddrToUInt16(data, 259))
            {
                case 0: Analog_AO1_Type = Res2Str("unused"); break;
                case 1: Analog_AO1_Type = "PM1.0"; break;
                case 2: Analog_AO1_Type = "PM2.5"; break;
                case 3: Analog_AO1_Type = "PM10"; break;
                case 4: Analog_AO1_Type = "VOC"; break;
                default: Analog_AO1_Type = string.Empty; break;
            }
            // The range values are unsigned whole numbers, so raw 10 gives "10V" with no decimal
            // part.
            Analog_AO1_Min = string.Format("{0}V", CalAddress.mGetConverterAddrToUInt16(data, 260));
            Analog_AO1_Max = string.Format("{0}V", CalAddress.mGetConverterAddrToUInt16(data, 261));
            // Each pair reads min then max from consecutive registers, from 262/263 through
            // 268/269.
            Analog_PM10_Min = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToUInt16(data, 262));
            Analog_PM10_Max = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToUInt16(data, 263));
            Analog_PM25_Min = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToUInt16(data, 264));
            Analog_PM25_Max = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToUInt16(data, 265));
            Analog_PM100_Min = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToUInt16(data, 266));
            Analog_PM100_Max = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToUInt16(data, 267));
            Analog_VOC_Min = string.Format("{0}ppb", CalAddress.mGetConverterAddrToUInt16(data, 268));
            Analog_VOC_Max = string.Format("{0}ppb", CalAddress.mGetConverterAddrToUInt16(data, 269));

            // The empty property name follows the INotifyPropertyChanged convention for "all
            // properties", so one call refreshes every binding.
            OnPropertyChanged("");
        }

        /// <summary>
        /// The string properties are null until this runs or Update fills them; this sets them to
        /// empty and the readings to 0.
        /// </summary>
        public void Init()
        {
            PM10 = 0;
            PM25 = 0;
            PM100 = 0;
            VOC = 0;

            SensorCal_PM10_S = string.Empty;
            SensorCal_PM25_S = string.Empty;
            SensorCal_PM100_S = string.Empty;
            SensorCal_VOC_S = string.Empty;

            Sensor_SamplingCount = string.Empty;
            SensorCal_PM10 = string.Empty;
            SensorCal_PM25 = string.Empty;
            SensorCal_PM100 = string.Empty;
            SensorCal_VOC = string.Empty;

            AlarmSetting_PM10_Max = string.Empty;
            AlarmSetting_PM25_Max = string.Empty;
            AlarmSetting_PM100_Max = string.Empty;
            AlarmSetting_VOC_Max = string.Empty;

            Analog_AO1_Type = string.Empty;
            Analog_AO1_Min = string.Empty;
            Analog_AO1_Max = string.Empty;
            Analog_PM10_Min = string.Empty;
            Analog_PM10_Max = string.Empty;
            Analog_PM25_Min = string.Empty;
            Analog_PM25_Max = string.Empty;
            Analog_PM100_Min = string.Empty;
            Analog_PM100_Max = string.Empty;
            Analog_VOC_Min = string.Empty;
            Analog_VOC_Max = string.Empty;

            OnPropertyChanged("");
        }
    }
}
