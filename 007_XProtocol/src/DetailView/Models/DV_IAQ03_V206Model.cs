/*
 * Decodes a raw byte buffer into the readings, states, alarm flags and formatted settings of a
 * device with PM channels and a VOC channel. The data sits in private arrays that the public
 * properties expose slot by slot. Update first resolves the VOC unit from address 278, then reads
 * addresses 207 through 272 through CalAddress. It uses 16-bit reads for most values and the
 * Int32CDAB read, called with an extra 200, for the VOC values, and appends the unit to every VOC
 * string. Init clears all arrays and the unit. Both methods finish with one notification that
 * covers all properties.
 */
using System;

using XLanguage;
using Util;

using XProtocol.DetailView.Models.Converters;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Same layout as DV_IAQ03_V102Model with VOC entries inserted, so the slot numbers after each
    /// VOC entry shift. For example, Alarm_PMSensor_End is index 7 here but index 5 there.
    /// </summary>
    public class DV_IAQ03_V206Model : DetailViewModelBase
    {
        /// <summary>
        /// Readings AO1, PM10, PM25 and PM100 come from the signed 16-bit reads at 207 to 210, and
        /// VOC comes from the 32-bit read at 211. All are NaN after Init.
        /// </summary>
        private double[] d_inst_values = new double[5];
        /// <summary>
        /// States for PM1.0, PM2.5, PM10 and VOC, read from addresses 216 to 219.
        /// </summary>
        private IAQState.STATE[] status = new IAQState.STATE[4];
        /// <summary>
        /// Thirteen alarm flags from the word at address 214. Indexes 0 to 6 follow bits 0 to 6 and
        /// indexes 7 to 12 follow bits 8 to 13, so bit 7 is not read.
        /// </summary>
        private bool[] alarm_values = new bool[13];
        private string[] duration_values = new string[1];
        private bool[] system_values = new bool[1];
        /// <summary>
        /// Nine strings: the sampling count, three ㎍/㎥ values, a VOC value with VOC_Unit, then four
        /// factors scaled by 0.01.
        /// </summary>
        private string[] Sensor_values = new string[9];
        /// <summary>
        /// Three PM limits in ㎍/㎥ and one VOC limit in VOC_Unit. Each is replaced by the "unused"
        /// text when the read is not positive.
        /// </summary>
        private string[] alarmsetting_values = new string[4];
        /// <summary>
        /// The AO1 type, two volt values, six PM range ends in ㎍/㎥ and two VOC range ends in
        /// VOC_Unit.
        /// </summary>
        private string[] analog_values = new string[11];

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

        public double VOC
        {
            get{
                return d_inst_values[4];
            }
            set { d_inst_values[4] = value; }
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

        public IAQState.STATE State_VOC
        {
            get {
                return status[3];
            }
            set { status[3] = value; }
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

        public bool Alarm_VOC_Comm
        {
            get {
                bool value = alarm_values[2];
                return value;
            }
            set { alarm_values[2] = value; }
        }
        
        public bool Alarm_PM10_Max
        {
            get {
                bool value = alarm_values[3];
                return value;
            }
            set { alarm_values[3] = value; }
        }

        public bool Alarm_PM25_Max
        {
            get {
                bool value = alarm_values[4];
                return value;
            }
            set { alarm_values[4] = value; }
        }

        public bool Alarm_PM100_Max
        {
            get {
                bool value = alarm_values[5];
                return value;
            }
            set { alarm_values[5] = value; }
        }
        
        public bool Alarm_VOC_Max
        {
            get {
                bool value = alarm_values[6];
                return value;
            }
            set { alarm_values[6] = value; }
        }

        public bool Alarm_PMSensor_End
        {
            get {
                bool value = alarm_values[7];
                return value;
            }
            set { alarm_values[7] = value; }
        }

        public bool Alarm_EEPROM
        {
            get {
                bool value = alarm_values[8];
                return value;
            }
            set { alarm_values[8] = value; }
        }

        public bool Alarm_InSensorModule_FanHigh
        {
            get {
                bool value = alarm_values[9];
                return value;
            }
            set { alarm_values[9] = value; }
        }

        public bool Alarm_InSensorModule_FanLow
        {
            get {
                bool value = alarm_values[10];
                return value;
            }
            set { alarm_values[10] = value; }
        }

        public bool Alarm_InSensorModule_TempHigh
        {
            get {
                bool value = alarm_values[11];
                return value;
            }
            set { alarm_values[11] = value; }
        }

        public bool Alarm_InSensorModule_TempLow
        {
            get {
                bool value = alarm_values[12];
                return value;
            }
            set { alarm_values[12] = value; }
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

        public string SensorCal_VOC
        {
            get
            {
                return Sensor_values[4];
            }
            set { Sensor_values[4] = value; }
        }

        public string SensorCal_PM10_S
        {
            get
            {
                return Sensor_values[5];
            }
            set { Sensor_values[5] = value; }
        }

        public string SensorCal_PM25_S
        {
            get
            {
                return Sensor_values[6];
            }
            set { Sensor_values[6] = value; }
        }

        public string SensorCal_PM100_S
        {
            get
            {
                return Sensor_values[7];
            }
            set { Sensor_values[7] = value; }
        }

        public string SensorCal_VOC_S
        {
            get
            {
                return Sensor_values[8];
            }
            set { Sensor_values[8] = value; }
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

        public string AlarmSetting_VOC_Max
        {
            get
            {
                return alarmsetting_values[3];
            }
            set { alarmsetting_values[3] = value; }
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

        public string Analog_VOC_Min
        {
            get
            {
                return analog_values[9];
            }
            set { analog_values[9] = value; }
        }

        public string Analog_VOC_Max
        {
            get
            {
                return analog_values[10];
            }
            set { analog_values[10] = value; }
        }

        /// <summary>
        /// Unit suffix for every VOC string. Update sets it from the code at address 278 and Init
        /// empties it. As an auto-property, its setter raises no notification of its own.
        /// </summary>
        public string VOC_Unit { get; set; }

        /// <summary>
        /// Same mapping as in DV_IAQ03_V102Model plus code 4 for VOC. Code 0 gives the Res2Str
        /// "unused" text, and any code outside 0 to 4 gives "unknown".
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
                case 4:
                    return "VOC";
                default:
                    return "unknown";
            }
        }
        /// <summary>
        /// A null or empty buffer returns before any slot or the unit changes, and without
        /// notifying.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // value_d takes the 32-bit VOC reads; the other locals are reused across groups as in
            // DV_IAQ03_V102Model.
            double value_d = 0;
            UInt16 value_u = 0;
            Int16 value_s = 0;
            int value_i = 0;

            // The unit must be resolved first, because the VOC calibration, limit and analog
            // strings below append it. Codes 0, 1 and 2 give ppb, ppm and ㎍/㎥. Any other code
            // leaves the previous unit in place, which right after Init is the empty string, so
            // those strings then carry no unit.
            value_i = CalAddress.mGetConverterAddrToInt16(data, 278);
            switch (value_i) 
            {
                case 0:
                    VOC_Unit = "ppb";
                    break;
                case 1:
                    VOC_Unit = "ppm";
                    break;
                case 2:
                    VOC_Unit = "㎍/㎥";
                    break;
                default:
                    break;
            }        

            d_inst_values[0] = CalAddress.mGetConverterAddrToInt16(data, 207);
            d_inst_values[1] = CalAddress.mGetConverterAddrToInt16(data, 208);
            d_inst_values[2] = CalAddress.mGetConverterAddrToInt16(data, 209);
            d_inst_values[3] = CalAddress.mGetConverterAddrToInt16(data, 210);
            // The VOC reading comes from the Int32CDAB converter, called with 200 as well as
            // address 211, instead of the 16-bit read used for the PM readings.
            d_inst_values[4] = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 211);
            
            // States are read with the high bit ignored, and Value2State turns codes above 3 into
            // GOOD.
            status[0] = Value2State(CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 216));
            status[1] = Value2State(CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 217));
            status[2] = Value2State(CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 218));
            status[3] = Value2State(CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 219));

            // Bits 0 to 6 map straight to indexes 0 to 6, bit 7 is skipped, and bits 8 to 13 map
            // to indexes 7 to 12. For example, 0x0140 has bits 6 and 8 set, so it sets
            // Alarm_VOC_Max and Alarm_PMSensor_End.
            value_i = CalAddress.mGetConverterAddrToInt16(data, 214);

            alarm_values[0] = (value_i & (1 << 0)) > 0;
            alarm_values[1] = (value_i & (1 << 1)) > 0;
            alarm_values[2] = (value_i & (1 << 2)) > 0;
            alarm_values[3] = (value_i & (1 << 3)) > 0;
            alarm_values[4] = (value_i & (1 << 4)) > 0;
            alarm_values[5] = (value_i & (1 << 5)) > 0;
            alarm_values[6] = (value_i & (1 << 6)) > 0;
            // From here each index is one below its bit number, so alarm_values[12] reads bit 13.
            alarm_values[7] = (value_i & (1 << 8)) > 0;
            alarm_values[8] = (value_i & (1 << 9)) > 0;
            alarm_values[9] = (value_i & (1 << 10)) > 0;
            alarm_values[10] = (value_i & (1 << 11)) > 0;
            alarm_values[11] = (value_i & (1 << 12)) > 0;
            alarm_values[12] = (value_i & (1 << 13)) > 0;

            // Unsigned day count with the Res2Str "day2" text appended, so 14 becomes 14 and then
            // that text.
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 228);
            duration_values[0] = string.Format("{0}{1}", value_u, Res2Str("day2"));

            // Only bit 11 counts. 0x0800, or any word with that bit set, sets
            // System_Sensor_Warmingup.
            value_i = CalAddress.mGetConverterAddrToInt16(data, 239);
            system_values[0] = (value_i & (1 << 11)) > 0;

            value_u = CalAddress.mGetConverterAddrToUInt16(data, 244);
            Sensor_values[0] = string.Format("{0}{1}", value_u, Res2Str("count"));
            value_s = CalAddress.mGetConverterAddrToInt16(data, 245);
            Sensor_values[1] = string.Format("{0}㎍/㎥", value_s);
            value_s = CalAddress.mGetConverterAddrToInt16(data, 246);
            Sensor_values[2] = string.Format("{0}㎍/㎥", value_s);
            value_s = CalAddress.mGetConverterAddrToInt16(data, 247);
            Sensor_values[3] = string.Format("{0}㎍/㎥", value_s);
            // The VOC calibration value is signed and carries VOC_Unit instead of ㎍/㎥, so -4 with
            // unit ppb becomes -4ppb.
            value_s = CalAddress.mGetConverterAddrToInt16(data, 248);
            Sensor_values[4] = string.Format("{0}{1}", value_s, VOC_Unit);
            // Unsigned hundredths shown with two decimals, so 98 becomes 0.98 followed by the
            // Res2Str "x_" text.
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 250);
            Sensor_values[5] = string.Format("{0:F2}{1}", value_u * 0.01, Res2Str("x_"));
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 251);
            Sensor_values[6] = string.Format("{0:F2}{1}", value_u * 0.01, Res2Str("x_"));
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 252);
            Sensor_values[7] = string.Format("{0:F2}{1}", value_u * 0.01, Res2Str("x_"));
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 253);
            Sensor_values[8] = string.Format("{0:F2}{1}", value_u * 0.01, Res2Str("x_"));

            // A PM limit of zero or below shows the "unused" text. A positive value shows in ㎍/㎥,
            // so 50 gives 50㎍/㎥.
            value_i = CalAddress.mGetConverterAddrToInt16(data, 255);
            alarmsetting_values[0] = value_i <= 0 ? Res2Str("unused") : string.Format("{0}㎍/㎥", value_i);
            value_i = CalAddress.mGetConverterAddrToInt16(data, 256);
            alarmsetting_values[1] = value_i <= 0 ? Res2Str("unused") : string.Format("{0}㎍/㎥", value_i);
            value_i = CalAddress.mGetConverterAddrToInt16(data, 257);
            alarmsetting_values[2] = value_i <= 0 ? Res2Str("unused") : string.Format("{0}㎍/㎥", value_i);

            // The VOC limit uses the 32-bit read with the same rule for values that are not
            // positive. A positive value prints in the default double format followed by the unit,
            // so 400 with ppb gives 400ppb.
            value_d = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 258);
            alarmsetting_values[3] = value_d <= 0 ? Res2Str("unused") : string.Format("{0}{1}", value_d, VOC_Unit);

            // The type code goes through AOSetting, then come unsigned volt and ㎍/㎥ range ends
            // with no scaling.
            value_i = CalAddress.mGetConverterAddrToInt16(data, 261);
            analog_values[0] = AOSetting(value_i);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 262);
            analog_values[1] = string.Format("{0}V", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 263);
            analog_values[2] = string.Format("{0}V", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 264);
            analog_values[3] = string.Format("{0}㎍/㎥", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 265);
            analog_values[4] = string.Format("{0}㎍/㎥", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 266);
            analog_values[5] = string.Format("{0}㎍/㎥", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 267);
            analog_values[6] = string.Format("{0}㎍/㎥", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 268);
            analog_values[7] = string.Format("{0}㎍/㎥", value_u);
            value_u = CalAddress.mGetConverterAddrToUInt16(data, 269);
            analog_values[8] = string.Format("{0}㎍/㎥", value_u);
            
            // The VOC range ends use the 32-bit read and VOC_Unit. Unlike the limit above they
            // have no "unused" case, so zero prints as 0 with the unit.
            value_d = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 270);
            analog_values[9] = string.Format("{0}{1}", value_d, VOC_Unit);
            
            value_d = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 272);
            analog_values[10] = string.Format("{0}{1}", value_d, VOC_Unit);

            // By INotifyPropertyChanged convention, an empty name signals that every property may
            // have changed. That includes VOC_Unit, which was set without a notice of its own.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Same mapping as in DV_IAQ03_V102Model: 0 to 3 give GOOD, NORMAL, BAD and SHIT, and
        /// anything else gives GOOD.
        /// </summary>
        private IAQState.STATE Value2State(UInt16 value)
        {
            switch (value)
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
        /// Clears every array, with readings set to NaN and states to NORMAL, then notifies once.
        /// It also empties VOC_Unit, so a VOC string built before the next known unit code has no
        /// suffix.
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

            VOC_Unit = string.Empty;

            OnPropertyChanged("");
        }
    }
}
