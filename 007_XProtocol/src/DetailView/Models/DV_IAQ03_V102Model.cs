/*
 * Holds one detail-view snapshot of a device's readings and settings, decoded from a raw byte
 * buffer into typed arrays that the public properties expose slot by slot. Update reads converter
 * addresses 207 through 256 via CalAddress and turns them into numbers, state values, alarm flags
 * and display strings with units. It then raises one change notification for all properties. Init
 * puts every array back to an empty form (NaN, empty text, NORMAL, false) and also notifies. The
 * properties and both methods share the same private arrays, so the slot index each property reads
 * must match the index Update writes.
 */
using System;

using XLanguage;
using Util;

using XProtocol.DetailView.Models.Converters;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// The properties hold no logic beyond indexing into the arrays. A setter writes its slot
    /// without raising a notification, so a bound view sees that change only after the next Update
    /// or Init.
    /// </summary>
    public class DV_IAQ03_V102Model : DetailViewModelBase
    {
        /// <summary>
        /// Instant readings in the order AO1, PM10, PM25, PM100, taken from the signed 16-bit reads
        /// at addresses 207 to 210. They are NaN after Init.
        /// </summary>
        private double[] d_inst_values = new double[4];
        /// <summary>
        /// Three states behind State_PM_1_0, State_PM_2_5 and State_PM_10_0, filled through
        /// Value2State.
        /// </summary>
        private IAQState.STATE[] status = new IAQState.STATE[3];
        /// <summary>
        /// One flag for each of bits 0 to 10 of the word at address 220; the index equals the bit
        /// number.
        /// </summary>
        private bool[] alarm_values = new bool[11];
        private string[] duration_values = new string[1];
        private bool[] system_values = new bool[1];
        /// <summary>
        /// Seven preformatted strings: a sampling count, three signed values in ㎍/㎥ and three
        /// factors scaled by 0.01.
        /// </summary>
        private string[] Sensor_values = new string[7];
        /// <summary>
        /// Three limit strings, each either a ㎍/㎥ value or the text Res2Str returns for "unused".
        /// </summary>
        private string[] alarmsetting_values = new string[3];
        /// <summary>
        /// Nine strings: the AO1 type label, two volt values and six ㎍/㎥ range ends.
        /// </summary>
        private string[] analog_values = new string[9];

        public double AO1
        {
            get {
                return d_inst_values[0];
            }
            set { d_inst_values[0] = value; }
        }
        public double PM10
        {
            get{
                return d_inst_values[1];
            }
            set { d_inst_values[1] = value; }
        }
        public double PM25
        {
            get{
                return d_inst_values[2];    
            }
            set { d_inst_values[2] = value; }
        }

        public double PM100
        {
            get{
                return d_inst_values[3];
            }
            set { d_inst_values[3] = value; }
        }

        public IAQState.STATE State_PM_1_0
        {
            get {
                return status[0];
            }
            set { status[0] = value; }
        }

        public IAQState.STATE State_PM_2_5
        {
            get {
                return status[1];
            }
            set { status[1] = value; }
        }

        public IAQState.STATE State_PM_10_0
        {
            get {
                return status[2];
            }
            set { status[2] = value; }
        }

        public bool Alarm_SensorComm
        {
            get {
                bool value = alarm_values[0];
                return value;
            }
            set { alarm_values[0] = value; }
        }

        public bool Alarm_Sensor
        {
            get {
                bool value = alarm_values[1];
                return value;
            }
            set { alarm_values[1] = value; }
        }

        public bool Alarm_PM10_Max
        {
            get {
                bool value = alarm_values[2];
                return value;
            }
            set { alarm_values[2] = value; }
        }

        public bool Alarm_PM25_Max
        {
            get {
                bool value = alarm_values[3];
                return value;
            }
            set { alarm_values[3] = value; }
        }

        public bool Alarm_PM100_Max
        {
            get {
                bool value = alarm_values[4];
                return value;
            }
            set { alarm_values[4] = value; }
        }

        public bool Alarm_PMSensor_End
        {
            get {
                bool value = alarm_values[5];
                return value;
            }
            set { alarm_values[5] = value; }
        }

        public bool Alarm_EEPROM
        {
            get {
                bool value = alarm_values[6];
                return value;
            }
            set { alarm_values[6] = value; }
        }

        public bool Alarm_InSensorModule_FanHigh
        {
            get {
                bool value = alarm_values[7];
                return value;
            }
            set { alarm_values[7] = value; }
        }

        public bool Alarm_InSensorModule_FanLow
        {
            get {
                bool value = alarm_values[8];
                return value;
            }
            set { alarm_values[8] = value; }
        }

        public bool Alarm_InSensorModule_TempHigh
        {
            get {
                bool value = alarm_values[9];
                return value;
            }
            set { alarm_values[9] = value; }
        }

        public bool Alarm_InSensorModule_TempLow
        {
            get {
                bool value = alarm_values[10];
                return value;
            }
            set { alarm_values[10] = value; }
        }

        public string Duration_PM
        {
            get {
                return duration_values[0];
            }
            set { duration_values[0] = value; }
        }

        public bool System_Sensor_Warmingup
        {
            get {
                bool value = system_values[0];
                return value;
            }
            set { system_values[0] = value; }
        }

        public string Sensor_SamplingCount
        {
            get
            {
                return Sensor_values[0];
            }
            set { Sensor_values[0] = value; }
        }

        public string SensorCal_PM10
        {
            get
            {
                return Sensor_values[1];
            }
            set { Sensor_values[1] = value; }
        }

        public string SensorCal_PM25
        {
            get
            {
                return Sensor_values[2];
            }
            set { Sensor_values[2] = value; }
        }

        public string SensorCal_PM100
        {
            get
            {
                return Sensor_values[3];
            }
            set { Sensor_values[3] = value; }
        }

        public string SensorCal_PM10_S
        {
            get
            {
                return Sensor_values[4];
            }
            set { Sensor_values[4] = value; }
        }

        public string SensorCal_PM25_S
        {
            get
            {
                return Sensor_values[5];
            }
            set { Sensor_values[5] = value; }
        }

        public string SensorCal_PM100_S
        {
            get
            {
                return Sensor_values[6];
            }
            set { Sensor_values[6] = value; }
        }

        public string AlarmSetting_PM10_Max
        {
            get
            {
                return alarmsetting_values[0];
            }
            set { alarmsetting_values[0] = value; }
        }

        public string AlarmSetting_PM25_Max
        {
            get
            {
                return alarmsetting_values[1];
            }
            set { alarmsetting_values[1] = value; }
        }

        public string AlarmSetting_PM100_Max
        {
            get
            {
                return alarmsetting_values[2];
            }
            set { alarmsetting_values[2] = value; }
        }

        public string Analog_AO1_Type
        {
            get
            {
                return analog_values[0];
            }
            set { analog_values[0] = value; }
        }

        public string Analog_AO1_Min
        {
            get
            {
                return analog_values[1];
            }
            set { analog_values[1] = value; }
        }

        public string Analog_AO1_Max
        {
            get
            {
                return analog_values[2];
            }
            set { analog_values[2] = value; }
        }

        public string Analog_PM10_Min
        {
            get
            {
                return analog_values[3];
            }
            set { analog_values[3] = value; }
        }

        public string Analog_PM10_Max
        {
            get
            {
                return analog_values[4];
            }
            set { analog_values[4] = value; }
        }

        public string Analog_PM25_Min
        {
            get
            {
                return analog_values[5];
            }
            set { analog_values[5] = value; }
        }

        public string Analog_PM25_Max
        {
            get
            {
                return analog_values[6];
            }
            set { analog_values[6] = value; }
        }

        public string Analog_PM100_Min
        {
            get
            {
                return analog_values[7];
            }
            set { analog_values[7] = value; }
        }

        public string Analog_PM100_Max
        {
            get
            {
                return analog_values[8];
            }
            set { analog_values[8] = value; }
        }

        /// <summary>
        /// Maps the code read at address 248 to a label. Code 0 gives the Res2Str "unused" text and
        /// 1 to 3 give fixed PM labels. Any other value, including a negative one, gives "unknown".
        /// </summary>
        private string AOSetting(int value)
        {
            switch (value)
            {
                case 0:
                    return Res2Str("unused");
                case 1:
                    return "PM1.0";
                case 2:
                    return "PM2.5";
                case 3:
                    return "PM10";
                default:
                    return "unknown";
            }
        }
        /// <summary>
        /// Rebuilds every slot from one buffer. A null or empty buffer returns before anything
        /// changes and raises no notification, so the previous values stay in place.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Scratch locals reused across the groups below. value_u takes unsigned reads and
            // value_s signed ones. value_i takes bit masks and values that may be zero or
            // negative.
            UInt16 value_u = 0;
            Int16 value_s = 0;
            int value_i = 0;
            
            // Signed 16-bit results widen to double, so a read of -5 becomes -5.0.
            d_inst_values[0] = CalAddress.mGetConverterAddrToInt16(data, 207);
            d_inst_values[1] = CalAddress.mGetConverterAddrToInt16(data, 208);
            d_inst_values[2] = CalAddress.mGetConverterAddrToInt16(data, 209);
            d_inst_values[3] = CalAddress.mGetConverterAddrToInt16(data, 210);
            
            // Each state word is read with its high bit ignored and then mapped by Value2State.
            // Codes above 3 fall back to GOOD.
            status[0] = Value2State(CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 217));
            status[1] = Value2State(CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 218));
            status[2] = Value2State(CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 219));

            // Bits 0 to 10 of this word become alarm_values[0..10], and higher bits are not read.
            // For example, 0x0005 sets Alarm_SensorComm and Alarm_PM10_Max and clears the rest. A
            // set sign bit does no harm, because every mask is positive.
            value_i = CalAddress.mGetConverterAddrToInt16(data, 220);

            alarm_values[0] = (value_i & (1 << 0)) > 0;
            alarm_values[1] = (value_i & (1 << 1)) > 0;
            alarm_values[2] = (value_i & (1 << 2)) > 0;
            alarm_values[3] = (value_i & (1 << 3)) > 0;
            alarm_values[4] = (value_i & (1 << 4)) > 0;
            alarm_values[5] = (value_i & (1 << 5)) > 0;
            alarm_values[6] = (value_i & (1 << 6)) > 0;
            alarm_values[7] = (value_i & (1 << 7)) > 0;
            alarm_values[8] = (value_i & (1 << 8)) > 0;
            alarm_values[9] = (value_i & (1 << 9)) > 0;
            alarm_values[10] = (value_i & (1 << 10)) > 0;

            // Unsigned count followed directly by the Res2Str "day2" text, so 30 becomes 30 and
            // then that text, with no space between.
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 223);
            duration_values[0] = string.Format("{0}{1}", value_u, Res2Str("day2"));

            // Only bit 11 of this word is used. 0x0800 sets System_Sensor_Warmingup, and any word
            // without that bit clears it.
            value_i = CalAddress.mGetConverterAddrToInt16(data, 233);
            system_values[0] = (value_i & (1 << 11)) > 0;

            value_u = CalAddress.mGetConverterAddrToUInt16(data, 238);
            Sensor_values[0] = string.Format("{0}{1}", value_u, Res2Str("count"));
            // Read signed, so a negative read such as -3 shows as -3㎍/㎥.
            value_s = CalAddress.mGetConverterAddrToInt16(data, 239);
            Sensor_values[1] = string.Format("{0}㎍/㎥", value_s);
            value_s = CalAddress.mGetConverterAddrToInt16(data, 240);
            Sensor_values[2] = string.Format("{0}㎍/㎥", value_s);
            value_s = CalAddress.mGetConverterAddrToInt16(data, 241);
            Sensor_values[3] = string.Format("{0}㎍/㎥", value_s);
            // These three are unsigned hundredths shown with two decimals. For example, 125
            // becomes 1.25 followed by the Res2Str "x_" text. The decimal separator follows the
            // current culture.
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 242);
            Sensor_values[4] = string.Format("{0:F2}{1}", value_u * 0.01, Res2Str("x_"));
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 243);
            Sensor_values[5] = string.Format("{0:F2}{1}", value_u * 0.01, Res2Str("x_"));
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 244);
            Sensor_values[6] = string.Format("{0:F2}{1}", value_u * 0.01, Res2Str("x_"));

            // A read of zero or below shows the "unused" text instead of a limit. For example, 0
            // gives that text and 35 gives 35㎍/㎥.
            value_i = CalAddress.mGetConverterAddrToInt16(data, 245);
            alarmsetting_values[0] = value_i <= 0 ? Res2Str("unused") : string.Format("{0}㎍/㎥", value_i);
            value_i = CalAddress.mGetConverterAddrToInt16(data, 246);
            alarmsetting_values[1] = value_i <= 0 ? Res2Str("unused") : string.Format("{0}㎍/㎥", value_i);
            value_i = CalAddress.mGetConverterAddrToInt16(data, 247);
            alarmsetting_values[2] = value_i <= 0 ? Res2Str("unused") : string.Format("{0}㎍/㎥", value_i);

            // The type code goes through AOSetting. The range ends that follow are unsigned and
            // carry no scaling.
            value_i = CalAddress.mGetConverterAddrToInt16(data, 248);
            analog_values[0] = AOSetting(value_i);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 249);
            analog_values[1] = string.Format("{0}V", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 250);
            analog_values[2] = string.Format("{0}V", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 251);
            analog_values[3] = string.Format("{0}㎍/㎥", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 252);
            analog_values[4] = string.Format("{0}㎍/㎥", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 253);
            analog_values[5] = string.Format("{0}㎍/㎥", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 254);
            analog_values[6] = string.Format("{0}㎍/㎥", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 255);
            analog_values[7] = string.Format("{0}㎍/㎥", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 256);
            analog_values[8] = string.Format("{0}㎍/㎥", value_u);

            // By INotifyPropertyChanged convention, an empty property name signals that all
            // properties may have changed, so this one call covers every slot written above.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Codes 0 to 3 map to GOOD, NORMAL, BAD and SHIT. Any other code maps to GOOD, so an
        /// unexpected value looks the same as 0.
        /// </summary>
        private IAQState.STATE Value2State(UInt16 value)
        {
            switch(value)
            {
                case 0:
                    return IAQState.STATE.GOOD;
                case 1:
                    return IAQState.STATE.NORMAL;
                case 2:
                    return IAQState.STATE.BAD;
                case 3:
                    return IAQState.STATE.SHIT;
                default:
                    return IAQState.STATE.GOOD;
            }
        }

        /// <summary>
        /// Resets every array to its empty form and then notifies once. Readings become NaN so they
        /// differ from a real zero, text becomes empty and flags become false. States become
        /// NORMAL, not GOOD, which is the fallback Update uses.
        /// </summary>
        public void Init()
        {
            int i = 0;

            for (i = 0; i < d_inst_values.Length; i++ )
            {
                d_inst_values[i] = Double.NaN;
            }

            for(i = 0; i < Sensor_values.Length; i++)
            {
                Sensor_values[i] = string.Empty;
            }

            for(i = 0; i < alarmsetting_values.Length; i++)
            {
                alarmsetting_values[i] = string.Empty;
            }

            for(i = 0; i < status.Length; i++)
            {
                status[i] = IAQState.STATE.NORMAL;
            }

            for(i = 0; i < alarm_values.Length; i++)
            {
                alarm_values[i] = false;
            }

            for(i = 0; i < system_values.Length; i++)
            {
                system_values[i] = false;
            }

            for(i = 0; i < analog_values.Length; i++)
            {
                analog_values[i] = string.Empty;
            }

            for(i = 0; i < duration_values.Length; i++)
            {
                duration_values[i] = string.Empty;
            }

            OnPropertyChanged("");
        }
    }
}
