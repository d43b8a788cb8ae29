/*
 * Turns one block of controller data into display-ready state for a detail view: status bits, live
 * readings, setpoints, option settings, alarm delays, run-hour counters and a compressor naming
 * table. Update reads 16-bit values by address through the Util.CalAddress helpers and reads bit
 * flags from the two bytes at an address's byte position. It writes everything into private arrays
 * grouped by kind, and the public properties are thin accessors onto fixed slots of those arrays.
 * Update then derives compressor names and the pre/after cooling animation flags from the step
 * settings and output bits, and raises one change notification at the end. Init blanks most arrays
 * and also notifies.
 */
namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Holds no logic beyond Update, Init and their helpers; every property either forwards to one
    /// array slot or to a plain field, so an index change in Update must be matched by the property
    /// that reads that slot.
    /// </summary>
    internal class DV_HVACDDC470PreCoolingMidARPre6After6V101Model : DetailViewModelBase
    {
        #region field


        /// <summary>
        /// Twenty output flags: indices 0–7 come from address 207, 8–15 from 208 and 16–19 from the
        /// low four bits of 209. The compressor loops at the end of Update also read them by
        /// computed index.
        /// </summary>
        private bool[] _outputs = new bool[20];
        /// <summary>
        /// Six display names built at the end of Update: A/C names first, then P/C names, then the
        /// "reserve" text in any slot still left. No property exposes this array.
        /// </summary>
        private string[] _compName = new string[6];
        /// <summary>
        /// Formatted reading strings that pair with _nInstant by index for 0–25. Slots 26 and 27
        /// are written through the Blackoutreturnremaining and Remaintimestopdelay setters and have
        /// no numeric twin.
        /// </summary>
        private string[] _instant = new string[29];
        /// <summary>
        /// Numeric readings. Slots 0, 1 and 22–25 keep the raw value in tenths, while slots 10–15
        /// and 21 keep the value already multiplied by 0.1, so the scale depends on the slot.
        /// </summary>
        private double[] _nInstant = new double[26];
        /// <summary>
        /// Nine system-state flags. Slots 0–6 come from bits of address 244, and slots 7 and 8 come
        /// from the whole values at addresses 378 and 379.
        /// </summary>
        private bool[] _systems = new bool[9];
        /// <summary>
        /// Thirty-two alarm flags, taken from the two bytes of address 245 (slots 0–15) and address
        /// 246 (slots 16–31).
        /// </summary>
        private bool[] _alarms = new bool[32];
        /// <summary>
        /// Temperature, humidity and outside-air temperature setpoints, stored as formatted strings
        /// with one decimal.
        /// </summary>
        private string[] _settings = new string[3];
        /// <summary>
        /// Deviation settings. Slots 0–3 come from addresses 261–264 and slots 4–5 from 366–367.
        /// </summary>
        private string[] _dev = new string[6];
        /// <summary>
        /// Damper percentages in the order OA, EA, RA, SA. Update reads them from addresses 345–348
        /// in the order OA, RA, EA, SA, so slot and address order differ.
        /// </summary>
        private string[] _damper = new string[4];
        /// <summary>
        /// Parameter strings. Slot 3 is filled from address 369; the other slots come from
        /// addresses 248–253 and 258.
        /// </summary>
        private string[] _param = new string[8];
        /// <summary>
        /// Operation-setting labels, each decoded from a small code through a switch or a helper;
        /// slot 1 comes from address 368.
        /// </summary>
        private string[] _os = new string[9];
        /// <summary>
        /// Numeric step counts. Slot 0 is clamped so that only 1–6 survive, and anything else
        /// becomes 0. Slot 1 keeps the raw value. Both drive the compressor naming loops.
        /// </summary>
        private int[] _osStep = new int[2];
        /// <summary>
        /// Contact type for each input: "N.O" when its bit is set, "N.C" when clear. Slots 0–15
        /// come from address 292 and slots 16–17 from 293.
        /// </summary>
        private string[] _cp = new string[18];
        /// <summary>
        /// Alarm delay and limit strings. The slot order follows the properties, not the addresses:
        /// for example address 303 goes to slot 12 and address 304 to slot 10.
        /// </summary>
        private string[] _setAlarm = new string[23];
        /// <summary>
        /// Record limits in the order temp upper, temp lower, humi upper, humi lower. The addresses
        /// supply lower before upper.
        /// </summary>
        private string[] _record = new string[4];

        /// <summary>
        /// Sensor-in-use flags. Slots 0–3 are true only when the setting equals 1, while slots 4–6
        /// (AI2–AI4) are true for any value above 0.
        /// </summary>
        private bool[] _sensor = new bool[7];
        /// <summary>
        /// Text label for each _sensor slot, built from the same setting value as the flag.
        /// </summary>
        private string[] _sSensor = new string[7];
        /// <summary>
        /// Calibration offsets. Slots 0–8 carry a ℃ or % unit, and slots 9–11 (AI2–AI4) are shown
        /// with one decimal and no unit.
        /// </summary>
        private string[] _sensorCal = new string[12];

        /// <summary>
        /// Analog output settings. Slots 0–3 hold the function label from AO2String, and slots 4–7
        /// hold calibration percentages.
        /// </summary>
        private string[] _setAO = new string[8];
        /// <summary>
        /// Digital output role labels for DO3–DO8. An unmatched code leaves the previous string in
        /// place.
        /// </summary>
        private string[] _setDO = new string[6];
        /// <summary>
        /// Used/unused label for each of the five humidifier ports, taken from bits 0–4 of address
        /// 371.
        /// </summary>
        private string[] _humiport = new string[5];
        /// <summary>
        /// Hour counters. Slots 0–10 come from addresses 314–324 through the Int16 reader, and
        /// slots 11–15 from addresses 380–384 through the UInt16 reader.
        /// </summary>
        private string[] _runtime = new string[16];
        /// <summary>
        /// Formatted controller clock text, rebuilt from addresses 200–206 on every Update.
        /// </summary>
        private string _clock;

        /// <summary>
        /// True whenever the pre-heating proportional reading at address 240 is above 0.
        /// </summary>
        private bool _aniPreHeating;

        /// <summary>
        /// Slot 0 is set when any P/C output counted in Update is on, and slot 1 when any A/C
        /// output counted is on.
        /// </summary>
        private bool[] _aniCooling = new bool[2];
        /// <summary>
        /// How many P/C outputs (slot 0) and A/C outputs (slot 1) were counted as on in the last
        /// Update.
        /// </summary>
        private int[] _coolingCount = new int[2];
        #endregion

        #region property

        /// <summary>
        /// Set only by Update and Init; the setter lets other code overwrite it until the next
        /// Update.
        /// </summary>
        public string Clock { get { return _clock; } set { _clock = value; } }

      /// <summary>
      /// Each Output_ property maps one fixed _outputs slot; setting one changes only the cached
      /// flag and raises no notification.
      /// </summary>
      public bool Output_SF
        {
            get { bool b = _outputs[0]; return b; }
            set { _outputs[0] = value; }
        }
        public bool Output_RF
        {
            get { bool b = _outputs[1]; return b; }
            set { _outputs[1] = value; }
        }
        public bool Output_Comp1
        {
            get { bool b = _outputs[2]; return b; }
            set { _outputs[2] = value; }
        }
        public bool Output_Comp2
        {
            get { bool b = _outputs[3]; return b; }
            set { _outputs[3] = value; }
        }
        public bool Output_Comp3
        {
            get { bool b = _outputs[4]; return b; }
            set { _outputs[4] = value; }
        }
        public bool Output_Comp4
        {
            get { bool b = _outputs[5]; return b; }
            set { _outputs[5] = value; }
        }
        public bool Output_Comp5
        {
            get { bool b = _outputs[6]; return b; }
            set { _outputs[6] = value; }
        }
        public bool Output_Comp6
        {
            get { bool b = _outputs[7]; return b; }
            set { _outputs[7] = value; }
        }
        public bool Output_RH1
        {
            get { bool b = _outputs[8]; return b; }
            set { _outputs[8] = value; }
        }
        public bool Output_RH2
        {
            get { bool b = _outputs[9]; return b; }
            set { _outputs[9] = value; }
        }
        public bool Output_RH3
        {
            get { bool b = _outputs[10]; return b; }
            set { _outputs[10] = value; }
        }
        public bool Output_RH4
        {
            get { bool b = _outputs[11]; return b; }
            set { _outputs[11] = value; }
        }
        public bool Output_RH5
        {
            get { bool b = _outputs[12]; return b; }
            set { _outputs[12] = value; }
        }
        public bool Output_HH1
        {
            get { bool b = _outputs[13]; return b; }
            set { _outputs[13] = value; }
        }
        public bool Output_HH2
        {
            get { bool b = _outputs[14]; return b; }
            set { _outputs[14] = value; }
        }
        public bool Output_HH3
        {
            get { bool b = _outputs[15]; return b; }
            set { _outputs[15] = value; }
        }
        public bool Output_HH4
        {
            get { bool b = _outputs[16]; return b; }
            set { _outputs[16] = value; }
        }
        public bool Output_HH5
        {
            get { bool b = _outputs[17]; return b; }
            set { _outputs[17] = value; }
        }
        public bool Output_Dehumi
        {
            get { bool b = _outputs[18]; return b; }
            set { _outputs[18] = value; }
        }
        /// <summary>
        /// Slot 19 comes from bit 0x08 in the second byte of address 209.
        /// </summary>
        public bool Output_Alarm
        {
            get { bool b = _outputs[19]; return b; }
            set { _outputs[19] = value; }
        }

        /// <summary>
        /// Temp shows raw×0.1 with one decimal, while Numeric_Temp keeps the raw tenths, so 235
        /// reads as "23.5℃" but Numeric_Temp is 235.
        /// </summary>
        public string Temp { get { return _instant[0]; } set { _instant[0] = value; } }
        public double Numeric_Temp { get { return _nInstant[0]; } set { _nInstant[0] = value; } }
        public string Humi { get { return _instant[1]; } set { _instant[1] = value; } }
        public double Numeric_Humi { get { return _nInstant[1]; } set { _nInstant[1] = value; } }
        /// <summary>
        /// The AO1–AO4 strings show the raw value followed by %, and the numeric value is the same
        /// raw number.
        /// </summary>
        public string AO1 { get { return _instant[2]; } set { _instant[2] = value; } }
        public double Numeric_AO1 { get { return _nInstant[2]; } set { _nInstant[2] = value; } }
        public string AO2 { get { return _instant[3]; } set { _instant[3] = value; } }
        public double Numeric_AO2 { get { return _nInstant[3]; } set { _nInstant[3] = value; } }
        public string AO3 { get { return _instant[4]; } set { _instant[4] = value; } }
        public double Numeric_AO3 { get { return _nInstant[4]; } set { _nInstant[4] = value; } }
        public string AO4 { get { return _instant[5]; } set { _instant[5] = value; } }
        public double Numeric_AO4 { get { return _nInstant[5]; } set { _nInstant[5] = value; } }
        /// <summary>
        /// Step strings join the raw count with the text Res2Str returns for "step"; the numeric
        /// value is the count itself.
        /// </summary>
        public string DehumiStep { get { return _instant[6]; } set { _instant[6] = value; } }
        public double Numeric_DehumiStep { get { return _nInstant[6]; } set { _nInstant[6] = value; } }
        public string CoolingStep { get { return _instant[7]; } set { _instant[7] = value; } }
        public double Numeric_CoolingStep { get { return _nInstant[7]; } set { _nInstant[7] = value; } }
        public string HeatingStep { get { return _instant[8]; } set { _instant[8] = value; } }
        public double Numeric_HeatingStep { get { return _nInstant[8]; } set { _nInstant[8] = value; } }
        public string HumiStep { get { return _instant[9]; } set { _instant[9] = value; } }
        public double Numeric_HumiStep { get { return _nInstant[9]; } set { _nInstant[9] = value; } }
        /// <summary>
        /// Unlike Temp, the OA, EA and Mix numeric values are stored already scaled, so a raw 123
        /// gives Numeric_OATemp 12.3.
        /// </summary>
        public string OATemp { get { return _instant[10]; } set { _instant[10] = value; } }
        public double Numeric_OATemp { get { return _nInstant[10]; } set { _nInstant[10] = value; } }
        public string OAHumi { get { return _instant[11]; } set { _instant[11] = value; } }
        public double Numeric_OAHumi { get { return _nInstant[11]; } set { _nInstant[11] = value; } }
        public string EATemp { get { return _instant[12]; } set { _instant[12] = value; } }
        public double Numeric_EATemp { get { return _nInstant[12]; } set { _nInstant[12] = value; } }
        public string EAHumi { get { return _instant[13]; } set { _instant[13] = value; } }
        public double Numeric_EAHumi { get { return _nInstant[13]; } set { _nInstant[13] = value; } }
        public string MixTemp { get { return _instant[14]; } set { _instant[14] = value; } }
        public double Numeric_MixTemp { get { return _nInstant[14]; } set { _nInstant[14] = value; } }
        public string MixHumi { get { return _instant[15]; } set { _instant[15] = value; } }
        public double Numeric_MixHumi { get { return _nInstant[15]; } set { _nInstant[15] = value; } }
        /// <summary>
        /// The proportional outputs at addresses 236–240 are shown as raw percentages with no
        /// scaling.
        /// </summary>
        public string CoolingProp { get { return _instant[16]; } set { _instant[16] = value; } }
        public double Numeric_CoolingProp { get { return _nInstant[16]; } set { _nInstant[16] = value; } }
        public string HeatingProp { get { return _instant[17]; } set { _instant[17] = value; } }
        public double Numeric_HeatingProp { get { return _nInstant[17]; } set { _nInstant[17] = value; } }
        public string HumiProp { get { return _instant[18]; } set { _instant[18] = value; } }
        public double Numeric_HumiProp { get { return _nInstant[18]; } set { _nInstant[18] = value; } }
        public string DehumiProp { get { return _instant[19]; } set { _instant[19] = value; } }
        public double Numeric_DehumiProp { get { return _nInstant[19]; } set { _nInstant[19] = value; } }
        /// <summary>
        /// Besides its own value, Update uses this reading to set AniPreHeating whenever it is
        /// above 0.
        /// </summary>
        public string PreHeatingProp { get { return _instant[20]; } set { _instant[20] = value; } }
        public double Numeric_PreHeatingProp { get { return _nInstant[20]; } set { _nInstant[20] = value; } }
        /// <summary>
        /// Stored scaled by 0.1, like the OA and EA readings.
        /// </summary>
        public string PreOATemp { get { return _instant[21]; } set { _instant[21] = value; } }
        public double Numeric_PreOATemp { get { return _nInstant[21]; } set { _nInstant[21] = value; } }
        /// <summary>
        /// AI1 is always shown as tenths of ℃. AI2–AI4 are formatted according to their sensor
        /// setting by AI2ValueBySetting.
        /// </summary>
        public string AI1 { get { return _instant[22]; } set { _instant[22] = value; } }
        public double Numeric_AI1 { get { return _nInstant[22]; } set { _nInstant[22] = value; } }
        public string AI2 { get { return _instant[23]; } set { _instant[23] = value; } }
        public double Numeric_AI2 { get { return _nInstant[23]; } set { _nInstant[23] = value; } }
        public string AI3 { get { return _instant[24]; } set { _instant[24] = value; } }
        public double Numeric_AI3 { get { return _nInstant[24]; } set { _nInstant[24] = value; } }
        public string AI4 { get { return _instant[25]; } set { _instant[25] = value; } }
        public double Numeric_AI4 { get { return _nInstant[25]; } set { _nInstant[25] = value; } }
        /// <summary>
        /// Both countdown strings end in the "sec" text and are written only through these setters;
        /// Init clears them along with the rest of _instant.
        /// </summary>
        public string Blackoutreturnremaining { get { return _instant[26]; } set { _instant[26] = value; } }
        public string Remaintimestopdelay { get { return _instant[27]; } set { _instant[27] = value; } }


        /// <summary>
        /// The System_ flags for run, cooling, heating, humi and dehumi are bits 0x01–0x10 of the
        /// second byte at address 244.
        /// </summary>
        public bool System_Run
        {
            get { bool b = _systems[0]; return b; }
            set { _systems[0] = value; }
        }
        public bool System_Cooling
        {
            get { bool b = _systems[1]; return b; }
            set { _systems[1] = value; }
        }
        public bool System_Heating
        {
            get { bool b = _systems[2]; return b; }
            set { _systems[2] = value; }
        }
        public bool System_Humi
        {
            get { bool b = _systems[3]; return b; }
            set { _systems[3] = value; }
        }
        public bool System_Dehumi
        {
            get { bool b = _systems[4]; return b; }
            set { _systems[4] = value; }
        }
        /// <summary>
        /// PreCooling and PreHeating come from bits 0x08 and 0x10 of the first byte at address 244,
        /// not the second.
        /// </summary>
        public bool System_PreCooling
        {
            get { bool b = _systems[5]; return b; }
            set { _systems[5] = value; }
        }
        public bool System_PreHeating
        {
            get { bool b = _systems[6]; return b; }
            set { _systems[6] = value; }
        }
        /// <summary>
        /// Halon and RemoteStop are true when the whole value at address 378 or 379 is above 0.
        /// </summary>
        public bool System_Halon
        {
            get { bool b = _systems[7]; return b; }
            set { _systems[7] = value; }
        }
        public bool System_RemoteStop
        {
            get { bool b = _systems[8]; return b; }
            set { _systems[8] = value; }
        }

        /// <summary>
        /// The alarm slots follow the bit layout, not the property names: slots 2 and 3 are Comp5
        /// and Comp6, while Comp1–Comp4 sit at 10–13.
        /// </summary>
        public bool Alarm_SF
        {
            get { bool b = _alarms[0];return b; }
            set { _alarms[0] = value; }
        }
        public bool Alarm_RF
        {
            get { bool b = _alarms[1]; return b; }
            set { _alarms[1] = value; }
        }
        public bool Alarm_Comp5
        {
            get { bool b = _alarms[2]; return b; }
            set { _alarms[2] = value; }
        }
        public bool Alarm_Comp6
        {
            get { bool b = _alarms[3]; return b; }
            set { _alarms[3] = value; }
        }
        public bool Alarm_AI1_Sensor
        {
            get { bool b = _alarms[4]; return b; }
            set { _alarms[4] = value; }
        }
        public bool Alarm_AI2_Sensor
        {
            get { bool b = _alarms[5]; return b; }
            set { _alarms[5] = value; }
        }
        public bool Alarm_AI3_Sensor
        {
            get { bool b = _alarms[6]; return b; }
            set { _alarms[6] = value; }
        }
        public bool Alarm_AI4_Sensor
        {
            get { bool b = _alarms[7]; return b; }
            set { _alarms[7] = value; }
        }
        /// <summary>
        /// Slots 8–15 come from the first byte of address 245, bit 0x01 upward.
        /// </summary>
        public bool Alarm_TempSensor
        {
            get { bool b = _alarms[8]; return b; }
            set { _alarms[8] = value; }
        }
        public bool Alarm_HumiSensor
        {
            get { bool b = _alarms[9]; return b; }
            set { _alarms[9] = value; }
        }
        public bool Alarm_Comp1
        {
            get { bool b = _alarms[10]; return b; }
            set { _alarms[10] = value; }
        }
        public bool Alarm_Comp2
        {
            get { bool b = _alarms[11]; return b; }
            set { _alarms[11] = value; }
        }
        public bool Alarm_Comp3
        {
            get { bool b = _alarms[12]; return b; }
            set { _alarms[12] = value; }
        }
        public bool Alarm_Comp4
        {
            get { bool b = _alarms[13]; return b; }
            set { _alarms[13] = value; }
        }
        public bool Alarm_Heater
        {
            get { bool b = _alarms[14]; return b; }
            set { _alarms[14] = value; }
        }
        public bool Alarm_Humidifier1
        {
            get { bool b = _alarms[15]; return b; }
            set { _alarms[15] = value; }
        }

        /// <summary>
        /// Slots 16–23 come from the second byte of address 246, and slots 24–31 from its first
        /// byte.
        /// </summary>
        public bool Alarm_WaterLeak
        {
            get { bool b = _alarms[16]; return b; }
            set { _alarms[16] = value; }
        }
        public bool Alarm_Humidifier2
        {
            get { bool b = _alarms[17]; return b; }
            set { _alarms[17] = value; }
        }
        public bool Alarm_Humidifier3
        {
            get { bool b = _alarms[18]; return b; }
            set { _alarms[18] = value; }
        }
        public bool Alarm_TempLow
        {
            get { bool b = _alarms[19]; return b; }
            set { _alarms[19] = value; }
        }
        public bool Alarm_TempHigh
        {
            get { bool b = _alarms[20]; return b; }
            set { _alarms[20] = value; }
        }
        public bool Alarm_HumiLow
        {
            get { bool b = _alarms[21]; return b; }
            set { _alarms[21] = value; }
        }
        public bool Alarm_HumiHigh
        {
            get { bool b = _alarms[22]; return b; }
            set { _alarms[22] = value; }
        }
        public bool Alarm_WaterSupply
        {
            get { bool b = _alarms[23]; return b; }
            set { _alarms[23] = value; }
        }
        public bool Alarm_DP
        {
            get { bool b = _alarms[24]; return b; }
            set { _alarms[24] = value; }
        }
        public bool Alarm_Comm
        {
            get { bool b = _alarms[25]; return b; }
            set { _alarms[25] = value; }
        }
        public bool Alarm_OATempSensor
        {
            get { bool b = _alarms[26]; return b; }
            set { _alarms[26] = value; }
        }
        public bool Alarm_OAHumiSensor
        {
            get { bool b = _alarms[27]; return b; }
            set { _alarms[27] = value; }
        }
        public bool Alarm_EATempSensor
        {
            get { bool b = _alarms[28]; return b; }
            set { _alarms[28] = value; }
        }
        public bool Alarm_Humidifier4
        {
            get { bool b = _alarms[29]; return b; }
            set { _alarms[29] = value; }
        }
        public bool Alarm_Humidifier5
        {
            get { bool b = _alarms[30]; return b; }
            set { _alarms[30] = value; }
        }
        public bool Alarm_MixHumiSensor
        {
            get { bool b = _alarms[31]; return b; }
            set { _alarms[31] = value; }
        }

        /// <summary>
        /// Setpoints come from addresses 259, 260 and 365 as raw tenths, so raw 245 shows "24.5℃".
        /// </summary>
        public string Setting_Temp { get { return _settings[0]; } set { _settings[0] = value; } }
        public string Setting_Humi { get { return _settings[1]; } set { _settings[1] = value; } }
        public string Setting_OATemp { get { return _settings[2]; } set { _settings[2] = value; } }

        /// <summary>
        /// The cooling and heating deviations show ℃, and the humi and dehumi deviations show %;
        /// all are raw tenths.
        /// </summary>
        public string SettingDev_Cooling { get { return _dev[0]; } set { _dev[0] = value; } }
        public string SettingDev_Heating { get { return _dev[1]; } set { _dev[1] = value; } }
        public string SettingDev_Humi { get { return _dev[2]; } set { _dev[2] = value; } }
        public string SettingDev_Dehumi { get { return _dev[3]; } set { _dev[3] = value; } }
        public string SettingDev_OACooling { get { return _dev[4]; } set { _dev[4] = value; } }
        public string SettingDev_OAHeating { get { return _dev[5]; } set { _dev[5] = value; } }

        /// <summary>
        /// Raw percentages with no scaling or sentinel check.
        /// </summary>
        public string SettingDamper_OA { get { return _damper[0]; } set { _damper[0] = value; } }
        public string SettingDamper_EA { get { return _damper[1]; } set { _damper[1] = value; } }
        public string SettingDamper_RA { get { return _damper[2]; } set { _damper[2] = value; } }
        public string SettingDamper_SA { get { return _damper[3]; } set { _damper[3] = value; } }

        //numeric 265
        public string SettingOS_AC { get { return _os[0]; } set { _os[0] = value; } }
        /// <summary>
        /// The numeric A/C step count from address 265. It is 0 for the unused, direct or inverse
        /// modes and for any value outside 1–6.
        /// </summary>
        public int SettingOS_AC_Numeric { get { return _osStep[0]; } set { _osStep[0] = value; } }
        //numeric 368
        public string SettingOS_PC { get { return _os[1]; } set { _os[1] = value; } }
        /// <summary>
        /// The unclamped value from address 368, so it can hold values that the string shows as
        /// "unknown".
        /// </summary>
        public int SettingOS_PC_Numeric { get { return _osStep[1]; } set { _osStep[1] = value; } }

        /// <summary>
        /// Heating and humi step settings are mapped through their own switches; any unlisted code
        /// shows the literal "unknown".
        /// </summary>
        public string SettingOS_HeatingStep { get { return _os[2]; } set { _os[2] = value; } }
        public string SettingOS_HumiStep { get { return _os[3]; } set { _os[3] = value; } }
        public string SettingOS_CoolingSwitch { get { return _os[4]; } set { _os[4] = value; } }
        public string SettingOS_HumiSwitch { get { return _os[5]; } set { _os[5] = value; } }
        public string SettingOS_DehumiType { get { return _os[6]; } set { _os[6] = value; } }
        public string SettingOS_HumiOnCooling { get { return _os[7]; } set { _os[7] = value; } }
        public string SettingOS_DO18 { get { return _os[8]; } set { _os[8] = value; } }
      
        /// <summary>
        /// Each delay shows the "unused" text when the raw value is exactly 0, otherwise the value
        /// followed by the "sec" text.
        /// </summary>
        public string SettingParam_OutageRecovery { get { return _param[0]; } set { _param[0] = value; } }
        public string SettingParam_StopDelay { get { return _param[1]; } set { _param[1] = value; } }
        public string SettingParam_ACDelay { get { return _param[2]; } set { _param[2] = value; } }
        //numeric 369
        public string SettingParam_PCDelay { get { return _param[3]; } set { _param[3] = value; } }


        public string SettingParam_HeatingDelay { get { return _param[4]; } set { _param[4] = value; } }
        public string SettingParam_HumiDelay { get { return _param[5]; } set { _param[5] = value; } }
        public string SettingParam_PumpDown { get { return _param[6]; } set { _param[6] = value; } }
        /// <summary>
        /// Shows "unused" when the scaled value is 0, otherwise one decimal with ℃.
        /// </summary>
        public string SettingParam_DehumiStopTemp { get { return _param[7]; } set { _param[7] = value; } }

        /// <summary>
        /// Reads "N.O" or "N.C" from the contact bits; Init sets the slot to an empty string until
        /// the next Update.
        /// </summary>
        public string SettingCP_SF { get { return _cp[0]; } set { _cp[0] = value; } }
        public string SettingCP_RF { get { return _cp[1]; } set { _cp[1] = value; } }
        public string SettingCP_Comp1 { get { return _cp[2]; } set { _cp[2] = value; } }
        public string SettingCP_Comp2 { get { return _cp[3]; } set { _cp[3] = value; } }
        public string SettingCP_Comp3 { get { return _cp[4]; } set { _cp[4] = value; } }
        public string SettingCP_Comp4 { get { return _cp[5]; } set { _cp[5] = value; } }
        public string SettingCP_Comp5 { get { return _cp[6]; } set { _cp[6] = value; } }
        public string SettingCP_Comp6 { get { return _cp[7]; } set { _cp[7] = value; } }
        public string SettingCP_RHOHTC { get { return _cp[8]; } set { _cp[8] = value; } }
        public string SettingCP_Halon { get { return _cp[9]; } set { _cp[9] = value; } }
        public string SettingCP_Warterleak { get { return _cp[10]; } set { _cp[10] = value; } }
        public string SettingCP_Attach { get { return _cp[11]; } set { _cp[11] = value; } }
        public string SettingCP_Remote { get { return _cp[12]; } set { _cp[12] = value; } }
        public string SettingCP_HH1 { get { return _cp[13]; } set { _cp[13] = value; } }
        public string SettingCP_HH2 { get { return _cp[14]; } set { _cp[14] = value; } }
        public string SettingCP_HH3 { get { return _cp[15]; } set { _cp[15] = value; } }
        public string SettingCP_HH4 { get { return _cp[16]; } set { _cp[16] = value; } }
        public string SettingCP_HH5 { get { return _cp[17]; } set { _cp[17] = value; } }

        /// <summary>
        /// Alarm delays in seconds, with a raw 0 shown as the "unused" text.
        /// </summary>
        public string SettingAlarm_SF { get { return _setAlarm[0]; } set { _setAlarm[0] = value; } }
        public string SettingAlarm_RF { get { return _setAlarm[1]; } set { _setAlarm[1] = value; } }
        public string SettingAlarm_Comp1 { get { return _setAlarm[2]; } set { _setAlarm[2] = value; } }
        public string SettingAlarm_Comp2 { get { return _setAlarm[3]; } set { _setAlarm[3] = value; } }
        public string SettingAlarm_Comp3 { get { return _setAlarm[4]; } set { _setAlarm[4] = value; } }
        public string SettingAlarm_Comp4 { get { return _setAlarm[5]; } set { _setAlarm[5] = value; } }
        public string SettingAlarm_Comp5 { get { return _setAlarm[6]; } set { _setAlarm[6] = value; } }
        public string SettingAlarm_Comp6 { get { return _setAlarm[7]; } set { _setAlarm[7] = value; } }
        public string SettingAlarm_Heater { get { return _setAlarm[8]; } set { _setAlarm[8] = value; } }
        /// <summary>
        /// Slots 10–13 are filled from addresses 304, 305, 303 and 306 respectively, so the address
        /// order is not the slot order.
        /// </summary>
        public string SettingAlarm_WaterLeak { get { return _setAlarm[10]; } set { _setAlarm[10] = value; } }
        public string SettingAlarm_DP { get { return _setAlarm[11]; } set { _setAlarm[11] = value; } }
        public string SettingAlarm_Halon { get { return _setAlarm[12]; } set { _setAlarm[12] = value; } }
        public string SettingAlarm_Remote { get { return _setAlarm[13]; } set { _setAlarm[13] = value; } }
        /// <summary>
        /// The temperature limits treat a scaled value of -20.1 as "unused", and the humidity
        /// limits treat -0.1 as "unused".
        /// </summary>
        public string SettingAlarm_TempLow { get { return _setAlarm[14]; } set { _setAlarm[14] = value; } }
        public string SettingAlarm_TempHigh { get { return _setAlarm[15]; } set { _setAlarm[15] = value; } }
        public string SettingAlarm_HumiLow { get { return _setAlarm[16]; } set { _setAlarm[16] = value; } }
        public string SettingAlarm_HumiHigh { get { return _setAlarm[17]; } set { _setAlarm[17] = value; } }
        public string SettingAlarm_Humid1 { get { return _setAlarm[18]; } set { _setAlarm[18] = value; } }
        public string SettingAlarm_Humid2 { get { return _setAlarm[19]; } set { _setAlarm[19] = value; } }
        public string SettingAlarm_Humid3 { get { return _setAlarm[20]; } set { _setAlarm[20] = value; } }
        public string SettingAlarm_Humid4 { get { return _setAlarm[21]; } set { _setAlarm[21] = value; } }
        public string SettingAlarm_Humid5 { get { return _setAlarm[22]; } set { _setAlarm[22] = value; } }

        /// <summary>
        /// Record limits are raw tenths with one decimal and have no "unused" sentinel.
        /// </summary>
        public string SettingRecord_TempUpper { get { return _record[0]; } set { _record[0] = value; } }
        public string SettingRecord_TempLower { get { return _record[1]; } set { _record[1] = value; } }
        public string SettingRecord_HumiUpper { get { return _record[2]; } set { _record[2] = value; } }
        public string SettingRecord_HumiLower { get { return _record[3]; } set { _record[3] = value; } }

        /// <summary>
        /// The OA, EA, Mix and PreOA flags are true only for a setting of exactly 1; a setting of 2
        /// gives false and the "unknown" label.
        /// </summary>
        public bool SettingSensor_OA { get { bool b = _sensor[0]; return b; } set { _sensor[0] = value; } }
        public string SettingSensor_Str_OA { get { return _sSensor[0]; } set { _sSensor[0] = value; } }
        public bool SettingSensor_EA { get { bool b = _sensor[1]; return b; } set { _sensor[1] = value; } }
        public string SettingSensor_Str_EA { get { return _sSensor[1]; } set { _sSensor[1] = value; } }
        public bool SettingSensor_Mix { get { bool b = _sensor[2]; return b; } set { _sensor[2] = value; } }
        public string SettingSensor_Str_Mix { get { return _sSensor[2]; } set { _sSensor[2] = value; } }
        public bool SettingSensor_PreOA { get { bool b = _sensor[3]; return b; } set { _sensor[3] = value; } }
        public string SettingSensor_Str_PreOA { get { return _sSensor[3]; } set { _sSensor[3] = value; } }
        /// <summary>
        /// The AI2–AI4 flags are true for any setting above 0, and the label shows the sensor type
        /// (temper/pressure) rather than used/unused.
        /// </summary>
        public bool SettingSensor_AI2 { get { bool b = _sensor[4]; return b; } set { _sensor[4] = value; } }
        public string SettingSensor_Str_AI2 { get { return _sSensor[4]; } set { _sSensor[4] = value; } }
        public bool SettingSensor_AI3 { get { bool b = _sensor[5]; return b; } set { _sensor[5] = value; } }
        public string SettingSensor_Str_AI3 { get { return _sSensor[5]; } set { _sSensor[5] = value; } }
        public bool SettingSensor_AI4 { get { bool b = _sensor[6]; return b; } set { _sensor[6] = value; } }
        public string SettingSensor_Str_AI4 { get { return _sSensor[6]; } set { _sSensor[6] = value; } }

        /// <summary>
        /// Calibration offsets are raw tenths shown with one decimal; these property names keep
        /// their triple-t spelling.
        /// </summary>
        public string SetttingSC_Temp { get { return _sensorCal[0]; } set { _sensorCal[0] = value; } }
        public string SetttingSC_Humi { get { return _sensorCal[1]; } set { _sensorCal[1] = value; } }
        public string SetttingSC_OATemp { get { return _sensorCal[2]; } set { _sensorCal[2] = value; } }
        public string SetttingSC_OAHumi { get { return _sensorCal[3]; } set { _sensorCal[3] = value; } }
        public string SetttingSC_EATemp { get { return _sensorCal[4]; } set { _sensorCal[4] = value; } }
        public string SetttingSC_EAHumi { get { return _sensorCal[5]; } set { _sensorCal[5] = value; } }
        public string SetttingSC_MixTemp { get { return _sensorCal[6]; } set { _sensorCal[6] = value; } }
        public string SetttingSC_MixHumi { get { return _sensorCal[7]; } set { _sensorCal[7] = value; } }
        public string SetttingSC_PreOATemp { get { return _sensorCal[8]; } set { _sensorCal[8] = value; } }
        /// <summary>
        /// The AI2–AI4 offsets carry no unit because the sensor type may be temperature or
        /// pressure.
        /// </summary>
        public string SetttingSC_AI2 { get { return _sensorCal[9]; } set { _sensorCal[9] = value; } }
        public string SetttingSC_AI3 { get { return _sensorCal[10]; } set { _sensorCal[10] = value; } }
        public string SetttingSC_AI4 { get { return _sensorCal[11]; } set { _sensorCal[11] = value; } }

        /// <summary>
        /// AO function labels come from AO2String codes 0–9; any other code shows "unknown".
        /// </summary>
        public string SettingAO_AO1 { get { return _setAO[0]; } set { _setAO[0] = value; } }
        public string SettingAO_AO2 { get { return _setAO[1]; } set { _setAO[1] = value; } }
        public string SettingAO_AO3 { get { return _setAO[2]; } set { _setAO[2] = value; } }
        public string SettingAO_AO4 { get { return _setAO[3]; } set { _setAO[3] = value; } }        
        /// <summary>
        /// AO calibration values are raw percentages.
        /// </summary>
        public string SettingAO_AO1Cal { get { return _setAO[4]; } set { _setAO[4] = value; } }
        public string SettingAO_AO2Cal { get { return _setAO[5]; } set { _setAO[5] = value; } }
        public string SettingAO_AO3Cal { get { return _setAO[6]; } set { _setAO[6] = value; } }
        public string SettingAO_AO4Cal { get { return _setAO[7]; } set { _setAO[7] = value; } }
        /// <summary>
        /// Role labels from addresses 385–390: 0 gives unused, 1 gives after, 2 gives pre. Any
        /// other code keeps the previous text.
        /// </summary>
        public string SettingDO_DO3 { get { return _setDO[0]; } set { _setDO[0] = value; } }
        public string SettingDO_DO4 { get { return _setDO[1]; } set { _setDO[1] = value; } }
        public string SettingDO_DO5 { get { return _setDO[2]; } set { _setDO[2] = value; } }
        public string SettingDO_DO6 { get { return _setDO[3]; } set { _setDO[3] = value; } }
        public string SettingDO_DO7 { get { return _setDO[4]; } set { _setDO[4] = value; } }
        public string SettingDO_DO8 { get { return _setDO[5]; } set { _setDO[5] = value; } }
        /// <summary>
        /// Set from bits 0–4 of address 371 to the "used" or "unused" text.
        /// </summary>
        public string Humi1 { get { return _humiport[0]; } set { _humiport[0] = value; } }
        public string Humi2 { get { return _humiport[1]; } set { _humiport[1] = value; } }
        public string Humi3 { get { return _humiport[2]; } set { _humiport[2] = value; } }
        public string Humi4 { get { return _humiport[3]; } set { _humiport[3] = value; } }
        public string Humi5 { get { return _humiport[4]; } set { _humiport[4] = value; } }
        /// <summary>
        /// Hour counters read as signed 16-bit values followed by the "hours" text.
        /// </summary>
        public string Runtime_AC1 { get { return _runtime[0]; } set { _runtime[0] = value; } }
        public string Runtime_AC2 { get { return _runtime[1]; } set { _runtime[1] = value; } }
        public string Runtime_AC3 { get { return _runtime[2]; } set { _runtime[2] = value; } }
        public string Runtime_PC1 { get { return _runtime[3]; } set { _runtime[3] = value; } }
        public string Runtime_PC2 { get { return _runtime[4]; } set { _runtime[4] = value; } }
        public string Runtime_PC3 { get { return _runtime[5]; } set { _runtime[5] = value; } }
        public string Runtime_Humi1 { get { return _runtime[6]; } set { _runtime[6] = value; } }
        public string Runtime_Humi2 { get { return _runtime[7]; } set { _runtime[7] = value; } }
        public string Runtime_Humi3 { get { return _runtime[8]; } set { _runtime[8] = value; } }
        public string Runtime_Humi4 { get { return _runtime[9]; } set { _runtime[9] = value; } }
        public string Runtime_Humi5 { get { return _runtime[10]; } set { _runtime[10] = value; } }
        /// <summary>
        /// Integrated humidifier hours come from the UInt16 reader instead of the Int16 one used
        /// for the other counters.
        /// </summary>
        public string Humi1_integratedtime { get { return _runtime[11]; } set { _runtime[11] = value; } }
        public string Humi2_integratedtime { get { return _runtime[12]; } set { _runtime[12] = value; } }
        public string Humi3_integratedtime { get { return _runtime[13]; } set { _runtime[13] = value; } }
        public string Humi4_integratedtime { get { return _runtime[14]; } set { _runtime[14] = value; } }
        public string Humi5_integratedtime { get { return _runtime[15]; } set { _runtime[15] = value; } }
     

        /// <summary>
        /// The pre-heating animation flag, true when the pre-heating proportional value is above 0.
        /// </summary>
        public bool AniPreHeating { get { return _aniPreHeating; } set { _aniPreHeating = value; } }

        /// <summary>
        /// True when at least one P/C compressor output counted by Update is on.
        /// </summary>
        public bool AniPreCooling { get { bool b = _aniCooling[0]; return b; } set { _aniCooling[0] = value; } }

        /// <summary>
        /// The number of P/C outputs found on; it can range from 0 to 6.
        /// </summary>
        public int PreCoolingCount { get { return _coolingCount[0]; } set { _coolingCount[0] = value; } }

        /// <summary>
        /// True when at least one A/C compressor output counted by Update is on.
        /// </summary>
        public bool AniAfterCooling { get { bool b = _aniCooling[1]; return b; } set { _aniCooling[1] = value; } }

        /// <summary>
        /// The number of A/C outputs found on; it can range from 0 to 6.
        /// </summary>
        public int AfterCoolingCount { get { return _coolingCount[1]; } set { _coolingCount[1] = value; } }


        #endregion

        /// <summary>
        /// Decodes the whole block in a fixed order and then notifies once. Later steps depend on
        /// earlier ones: the AI formatting needs its setting value already read, and the compressor
        /// loops need _osStep and _outputs already filled.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty block returns without changing any field or raising a notification,
            // so the previous values stay shown.
            if (data == null) return;

            if (data.Length == 0) return;

            // Year is the value at 205 plus 2000, then month 204, day 203, hour 200, minute 201,
            // second 202, and the weekday text from 206. D2 pads, so a month of 3 shows as "03".
            _clock = string.Format("{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}({6})",
                Util.CalAddress.mGetConverterAddrToInt16(data, 205)+2000,
                Util.CalAddress.mGetConverterAddrToInt16(data, 204),
                Util.CalAddress.mGetConverterAddrToInt16(data, 203),
                Util.CalAddress.mGetConverterAddrToInt16(data, 200),
                Util.CalAddress.mGetConverterAddrToInt16(data, 201),
                Util.CalAddress.mGetConverterAddrToInt16(data, 202),
                Value2WeekDay(Util.CalAddress.mGetConverterAddrToInt16(data, 206))
                );

            // This one scratch variable is reused for every setting read below, so each read must
            // come right before the code that uses it.
            int value;
            // The byte position of address 207. Bit flags are read from data[wStart+1] (the first
            // eight flags) and data[wStart+0] (the next eight).
            int wStart = Util.CalAddress.mGetConverterAddressPos(207);

            // SF, RF and Comp1–Comp6 take bits 0x01–0x80 in order.
            _outputs[0] = (data[wStart + 1] & 0x01) > 0;
            _outputs[1] = (data[wStart + 1] & 0x02) > 0;
            _outputs[2] = (data[wStart + 1] & 0x04) > 0;
            _outputs[3] = (data[wStart + 1] & 0x08) > 0;
            _outputs[4] = (data[wStart + 1] & 0x10) > 0;
            _outputs[5] = (data[wStart + 1] & 0x20) > 0;
            _outputs[6] = (data[wStart + 1] & 0x40) > 0;
            _outputs[7] = (data[wStart + 1] & 0x80) > 0;

            // RH1–RH5 and HH1–HH3 take the eight bits of address 208.
            wStart = Util.CalAddress.mGetConverterAddressPos(208);

            _outputs[8] = (data[wStart + 1] & 0x01) > 0;
            _outputs[9] = (data[wStart + 1] & 0x02) > 0;
            _outputs[10] = (data[wStart + 1] & 0x04) > 0;
            _outputs[11] = (data[wStart + 1] & 0x08) > 0;
            _outputs[12] = (data[wStart + 1] & 0x10) > 0;
            _outputs[13] = (data[wStart + 1] & 0x20) > 0;
            _outputs[14] = (data[wStart + 1] & 0x40) > 0;
            _outputs[15] = (data[wStart + 1] & 0x80) > 0;


            // Only bits 0x01–0x08 of address 209 are used, for HH4, HH5, Dehumi and Alarm.
            wStart = Util.CalAddress.mGetConverterAddressPos(209);

            _outputs[16] = (data[wStart + 1] & 0x01) > 0;
            _outputs[17] = (data[wStart + 1] & 0x02) > 0;
            _outputs[18] = (data[wStart + 1] & 0x04) > 0;
            _outputs[19] = (data[wStart + 1] & 0x08) > 0;

            // The raw tenths are stored and only the display string is scaled, so raw 235 becomes
            // "23.5℃".
            _nInstant[0] = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            _instant[0] = string.Format("{0:F1}℃", _nInstant[0] * 0.1);

            _nInstant[1] = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            _instant[1] = string.Format("{0:F1}%", _nInstant[1] * 0.1);     

            // The AO readings are shown as whole percentages without scaling.
            _nInstant[2] = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            _instant[2] = string.Format("{0}%", _nInstant[2]);

            _nInstant[3] = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            _instant[3] = string.Format("{0}%", _nInstant[3]);

            _nInstant[4] = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            _instant[4] = string.Format("{0}%", _nInstant[4]);

            _nInstant[5] = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            _instant[5] = string.Format("{0}%", _nInstant[5]);

            // The remaining time after a power outage, shown in seconds through the property
            // setter into _instant[26].
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 219);
            Blackoutreturnremaining = string.Format("{0}{1}", value, Res2Str("sec"));

            // AI1 is formatted as tenths of ℃ with no sensor-setting check.
            _nInstant[22] = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            _instant[22] = string.Format("{0:F1}℃", _nInstant[22] * 0.1);
            // The AI2 sensor setting (address 350) must be read before the AI2 value, because
            // AI2ValueBySetting below formats that value according to this setting.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
            _sensor[4] = (value > 0);
            _sSensor[4] = Value2UsingSensor(value);

            // With setting 2 and raw 35 this shows "3.5bar"; with setting 0 it shows the "unused"
            // text whatever the raw value.
            _nInstant[23] = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            _instant[23] = AI2ValueBySetting(value, _nInstant[23]);

            // The same pattern for AI3: setting at 351, value at 222.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 351);
            _sensor[5] = (value > 0);
            _sSensor[5] = Value2UsingSensor(value);

            _nInstant[24] = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            _instant[24] = AI2ValueBySetting(value, _nInstant[24]);

            // The same pattern for AI4: setting at 352, value at 223.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 352);
            _sensor[6] = (value > 0);
            _sSensor[6] = Value2UsingSensor(value);

            _nInstant[25] = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            _instant[25] = AI2ValueBySetting(value, _nInstant[25]);

            // Dehumi, cooling, heating and humi step counts from addresses 226–229, each followed
            // by the "step" text.
            _nInstant[6] = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            _instant[6] = string.Format("{0}{1}", _nInstant[6],Res2Str("step"));

            _nInstant[7] = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            _instant[7] = string.Format("{0}{1}", _nInstant[7], Res2Str("step"));

            _nInstant[8] = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            _instant[8] = string.Format("{0}{1}", _nInstant[8], Res2Str("step"));

            _nInstant[9] = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            _instant[9] = string.Format("{0}{1}", _nInstant[9], Res2Str("step"));

            // These values are scaled before storage, so the format uses the stored value
            // directly.
            _nInstant[10] = Util.CalAddress.mGetConverterAddrToInt16(data, 230) * 0.1;
            _instant[10] = string.Format("{0:F1}℃", _nInstant[10]);

            _nInstant[11] = Util.CalAddress.mGetConverterAddrToInt16(data, 231) * 0.1;
            _instant[11] = string.Format("{0:F1}%", _nInstant[11]);

            _nInstant[12] = Util.CalAddress.mGetConverterAddrToInt16(data, 232) * 0.1;
            _instant[12] = string.Format("{0:F1}℃", _nInstant[12]);

            _nInstant[13] = Util.CalAddress.mGetConverterAddrToInt16(data, 233) * 0.1;
            _instant[13] = string.Format("{0:F1}%", _nInstant[13]);

            _nInstant[14] = Util.CalAddress.mGetConverterAddrToInt16(data, 234) * 0.1;
            _instant[14] = string.Format("{0:F1}℃", _nInstant[14]);

            _nInstant[15] = Util.CalAddress.mGetConverterAddrToInt16(data, 235) * 0.1;
            _instant[15] = string.Format("{0:F1}%", _nInstant[15]);

            // The proportional outputs are kept as raw whole percentages.
            _nInstant[16] = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            _instant[16] = string.Format("{0}%", _nInstant[16]);

            _nInstant[17] = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            _instant[17] = string.Format("{0}%", _nInstant[17]);

            _nInstant[18] = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            _instant[18] = string.Format("{0}%", _nInstant[18]);

            _nInstant[19] = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            _instant[19] = string.Format("{0}%", _nInstant[19]);

            _nInstant[20] = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            _instant[20] = string.Format("{0}%", _nInstant[20]);
            // The pre-heating animation follows this percentage, so any value above 0, even 1%,
            // turns it on.
            _aniPreHeating = (_nInstant[20] > 0);

            _nInstant[21] = Util.CalAddress.mGetConverterAddrToInt16(data, 241) * 0.1;
            _instant[21] = string.Format("{0:F1}℃", _nInstant[21]);

            // The stop-delay countdown uses the UInt16 reader, unlike the blackout countdown at
            // 219.
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            Remaintimestopdelay = string.Format("{0}{1}", value, Res2Str("sec"));
            
            // Run, cooling, heating, humi and dehumi come from the second byte of address 244.
            wStart = Util.CalAddress.mGetConverterAddressPos(244);

            _systems[0] = (data[wStart + 1] & 0x01) > 0;
            _systems[1] = (data[wStart + 1] & 0x02) > 0;
            _systems[2] = (data[wStart + 1] & 0x04) > 0;
            _systems[3] = (data[wStart + 1] & 0x08) > 0;
            _systems[4] = (data[wStart + 1] & 0x10) > 0;
            // PreCooling and PreHeating sit in the first byte of the same address, at bits 0x08
            // and 0x10.
            _systems[5] = (data[wStart + 0] & 0x08) > 0;
            _systems[6] = (data[wStart + 0] & 0x10) > 0;

            // The second byte of address 245 holds SF, RF, Comp5, Comp6 and the AI1–AI4 sensor
            // alarms.
            wStart = Util.CalAddress.mGetConverterAddressPos(245);
            _alarms[0] = (data[wStart + 1] & 0x01) > 0;
            _alarms[1] = (data[wStart + 1] & 0x02) > 0;
            _alarms[2] = (data[wStart + 1] & 0x04) > 0;
            _alarms[3] = (data[wStart + 1] & 0x08) > 0;
            _alarms[4] = (data[wStart + 1] & 0x10) > 0;
            _alarms[5] = (data[wStart + 1] & 0x20) > 0;
            _alarms[6] = (data[wStart + 1] & 0x40) > 0;
            _alarms[7] = (data[wStart + 1] & 0x80) > 0;

            // The first byte of address 245 holds the temp and humi sensor alarms, Comp1–Comp4,
            // the heater and Humidifier1.
            _alarms[8] = (data[wStart + 0] & 0x01) > 0;
            _alarms[9] = (data[wStart + 0] & 0x02) > 0;
            _alarms[10] = (data[wStart + 0] & 0x04) > 0;
            _alarms[11] = (data[wStart + 0] & 0x08) > 0;
            _alarms[12] = (data[wStart + 0] & 0x10) > 0;
            _alarms[13] = (data[wStart + 0] & 0x20) > 0;
            _alarms[14] = (data[wStart + 0] & 0x40) > 0;
            _alarms[15] = (data[wStart + 0] & 0x80) > 0;

            // Address 246 holds the water, limit, DP, comm, outside/exhaust/mix sensor and
            // humidifier 2–5 alarms.
            wStart = Util.CalAddress.mGetConverterAddressPos(246);

            _alarms[16] = (data[wStart + 1] & 0x01) > 0;
            _alarms[17] = (data[wStart + 1] & 0x02) > 0;
            _alarms[18] = (data[wStart + 1] & 0x04) > 0;
            _alarms[19] = (data[wStart + 1] & 0x08) > 0;
            _alarms[20] = (data[wStart + 1] & 0x10) > 0;
            _alarms[21] = (data[wStart + 1] & 0x20) > 0;
            _alarms[22] = (data[wStart + 1] & 0x40) > 0;
            _alarms[23] = (data[wStart + 1] & 0x80) > 0;

            _alarms[24] = (data[wStart + 0] & 0x01) > 0;
            _alarms[25] = (data[wStart + 0] & 0x02) > 0;
            _alarms[26] = (data[wStart + 0] & 0x04) > 0;
            _alarms[27] = (data[wStart + 0] & 0x08) > 0;
            _alarms[28] = (data[wStart + 0] & 0x10) > 0;
            _alarms[29] = (data[wStart + 0] & 0x20) > 0;
            _alarms[30] = (data[wStart + 0] & 0x40) > 0;
            _alarms[31] = (data[wStart + 0] & 0x80) > 0;

            // Addresses 248–253 fill _param slots 0, 1, 2, 4, 5 and 6. Slot 3 is skipped here and
            // filled from address 369 further down.
            _param[0] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 248), 0, Res2Str("unused"), Res2Str("sec"), 0);
            _param[1] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 249), 0, Res2Str("unused"), Res2Str("sec"), 0);
            _param[2] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 250), 0, Res2Str("unused"), Res2Str("sec"), 0);
            _param[4] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 251), 0, Res2Str("unused"), Res2Str("sec"), 0);
            _param[5] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 252), 0, Res2Str("unused"), Res2Str("sec"), 0);
            _param[6] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 253), 0, Res2Str("unused"), Res2Str("sec"), 0);
            
            // The high-temperature limit is compared after scaling. A raw value that scales to
            // exactly -20.1 shows "unused"; raw 350 shows "35.0℃".
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            _setAlarm[15] = SingleMatchedValue(value * 0.1, -20.1, Res2Str("unused"), "℃", 1);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            // The low-temperature limit at 255 goes to slot 14 and uses the same -20.1 sentinel.
            _setAlarm[14] = SingleMatchedValue(value * 0.1, -20.1, Res2Str("unused"), "℃", 1);

            // The humidity limits use a -0.1 sentinel. Address 256 fills the high limit (slot 17)
            // and 257 the low limit (slot 16).
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            _setAlarm[17] = SingleMatchedValue(value * 0.1, -0.1, Res2Str("unused"), "%", 1);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            _setAlarm[16] = SingleMatchedValue(value*0.1, -0.1, Res2Str("unused"), "%", 1);

            // The dehumidifier stop temperature shows "unused" only when the scaled value is
            // exactly 0.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            _param[7] = SingleMatchedValue(value * 0.1, 0 , Res2Str("unused"), "℃", 1);

            // Setpoints and deviations are raw tenths formatted with one decimal and a ℃ or %
            // unit.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            _settings[0] = string.Format("{0:F1}℃", value*0.1);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            _settings[1] = string.Format("{0:F1}%", value * 0.1);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            _dev[0] = string.Format("{0:F1}℃", value * 0.1);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            _dev[1] = string.Format("{0:F1}℃", value * 0.1);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            _dev[2] = string.Format("{0:F1}%", value * 0.1);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            _dev[3] = string.Format("{0:F1}%", value * 0.1);

            // The A/C step setting doubles as a mode code: 1–6 are step counts, 0 means unused,
            // and 7 and 8 select the proportional modes.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 265);

            // Only 1–6 count as steps for the naming loop, so 7 yields 0 steps even though it is a
            // valid mode.
            _osStep[0] = value > 0 && value < 7 ? value : 0;

            // For example, 4 gives "4" plus the "step" text, and 7 gives the direct_prop text.
            // Negative values or values above 8 also fall to the default step text.
            switch (value)
            {
                case 0: _os[0] = Res2Str("unused");break;
                case 7: _os[0] = Res2Str("direct_prop"); break;
                case 8: _os[0] = Res2Str("inverse_prop"); break;
                default:
                    _os[0] = string.Format("{0}{1}", value, Res2Str("step"));
                    break;
            }

            // The dehumidifier type code; unlisted codes get the literal "unknown", which does not
            // go through Res2Str.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            switch (value)
            {
                case 0: _os[6] = Res2Str("unused");break;
                case 1: _os[6] = Res2Str("cooling");break;
                case 2: _os[6] = Res2Str("heating");break;
                default:
                    _os[6] = "unknown";
                    break;
            }

            // The heating step mode: 1 means staged and 2–3 mean proportional.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            switch (value)
            {
                case 0: _os[2] =Res2Str("unused");break;
                case 1: _os[2] = Res2Str("step1_3");break;
                case 2: _os[2] = Res2Str("direct_prop"); break;
                case 3: _os[2] = Res2Str("inverse_prop"); break;
                default:
                    _os[2] = "unknown";
                    break;
            }

            // The humi step mode has two staged options (1, 2) before the proportional codes 3 and
            // 4.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            switch (value)
            {
                case 0: _os[3] =Res2Str("unused");break;
                case 1: _os[3] = Res2Str("step1_3");break;
                case 2: _os[3] = Res2Str("step2_3");break;
                case 3: _os[3] = Res2Str("direct_prop");break;
                case 4: _os[3] = Res2Str("inverse_prop");break;
                default:
                    _os[3] = "unknown";
                    break;
            }

            // Whether humidification is allowed during cooling: 0 means unused and 1 means used.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            switch (value)
            {
                case 0: _os[7] = Res2Str("unused");break;
                case 1: _os[7] = Res2Str("used");break;
                default:
                    _os[7] = "unknown";
                    break;
            }
            
            // Bits of address 292 give the contact type of each input: a set bit means "N.O", a
            // clear bit "N.C".
            wStart = Util.CalAddress.mGetConverterAddressPos(292);

            _cp[0] = (data[wStart + 1] & 0x01) > 0 ? "N.O" : "N.C";
            _cp[1] = (data[wStart + 1] & 0x02) > 0 ? "N.O" : "N.C";
            _cp[2] = (data[wStart + 1] & 0x04) > 0 ? "N.O" : "N.C";
            _cp[3] = (data[wStart + 1] & 0x08) > 0 ? "N.O" : "N.C";
            _cp[4] = (data[wStart + 1] & 0x10) > 0 ? "N.O" : "N.C";
            _cp[5] = (data[wStart + 1] & 0x20) > 0 ? "N.O" : "N.C";
            _cp[6] = (data[wStart + 1] & 0x40) > 0 ? "N.O" : "N.C";
            _cp[7] = (data[wStart + 1] & 0x80) > 0 ? "N.O" : "N.C";

            // The first byte covers RHOHTC, Halon, water leak, attach, remote and HH1–HH3.
            _cp[8] = (data[wStart + 0] & 0x01) > 0 ? "N.O" : "N.C";
            _cp[9] = (data[wStart + 0] & 0x02) > 0 ? "N.O" : "N.C";
            _cp[10] = (data[wStart + 0] & 0x04) > 0 ? "N.O" : "N.C";
            _cp[11] = (data[wStart + 0] & 0x08) > 0 ? "N.O" : "N.C";
            _cp[12] = (data[wStart + 0] & 0x10) > 0 ? "N.O" : "N.C";
            _cp[13] = (data[wStart + 0] & 0x20) > 0 ? "N.O" : "N.C";
            _cp[14] = (data[wStart + 0] & 0x40) > 0 ? "N.O" : "N.C";
            _cp[15] = (data[wStart + 0] & 0x80) > 0 ? "N.O" : "N.C";

            // Only bits 0x01 and 0x02 of address 293 are used, for HH4 and HH5.
            wStart = Util.CalAddress.mGetConverterAddressPos(293);

            _cp[16] = (data[wStart + 1] & 0x01) > 0 ? "N.O" : "N.C";
            _cp[17] = (data[wStart + 1] & 0x02) > 0 ? "N.O" : "N.C";

            // Alarm delay values in seconds, where 0 means unused. Addresses 294–302 map in order
            // to slots 0–8.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 294);
            _setAlarm[0] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 295);
            _setAlarm[1] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 296);
            _setAlarm[2] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 297);
            _setAlarm[3] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 298);
            _setAlarm[4] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 299);
            _setAlarm[5] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 300);
            _setAlarm[6] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 301);
            _setAlarm[7] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 302);
            _setAlarm[8] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            // From here the slot order differs from the addresses: 303 goes to Halon (12), 304 to
            // WaterLeak (10), 305 to DP (11) and 306 to Remote (13).
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 303);
            _setAlarm[12] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 304);
            _setAlarm[10] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 305);
            _setAlarm[11] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 306);
            _setAlarm[13] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            // Addresses 307–311 map to the Humid1–Humid5 delay slots 18–22.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 307);
            _setAlarm[18] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            _setAlarm[19] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 309);
            _setAlarm[20] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            _setAlarm[21] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            _setAlarm[22] = SingleMatchedValue(value, 0, Res2Str("unused"), Res2Str("sec"), 0);

            // The temperature and humidity calibration offsets in tenths.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            _sensorCal[0] = string.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            _sensorCal[1] = string.Format("{0:F1}%", value * 0.1);
            // Addresses 314–324 fill run-hour slots 0–10 in order: AC1–3, PC1–3, then Humi1–5.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 314);
            _runtime[0] = string.Format("{0}{1}", value,Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 315);
            _runtime[1] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 316);
            _runtime[2] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
            _runtime[3]= string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 318);
            _runtime[4] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 319);
            _runtime[5]= string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            _runtime[6] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            _runtime[7]= string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            _runtime[8] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            _runtime[9] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            _runtime[10] = string.Format("{0}{1}", value, Res2Str("hours"));

            // Addresses 325–328 hold the function codes of AO1–AO4, mapped to labels by AO2String.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            _setAO[0] = AO2String(value);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            _setAO[1] = AO2String(value);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            _setAO[2] = AO2String(value);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 328);
            _setAO[3] = AO2String(value);
            // Addresses 329–332 hold the AO calibration percentages.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            _setAO[4] = string.Format("{0}%", value);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
            _setAO[5] = string.Format("{0}%", value);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
            _setAO[6] = string.Format("{0}%", value);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
            _setAO[7] = string.Format("{0}%", value);

            // Address 333 is the lower temperature record limit and 334 the upper; the humidity
            // pair at 335 and 336 follows the same lower-then-upper order.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
            _record[1] = string.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            _record[0] = string.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            _record[3] = string.Format("{0:F1}%", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            _record[2] = string.Format("{0:F1}%", value * 0.1);

            // The DO18 role: 0 selects the "wl" text and 1 the dehumi text.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            switch (value)
            {
                case 0: _os[8] =Res2Str("wl");break;
                case 1: _os[8] = Res2Str("dehumi");break;
                default: _os[8] = "unknown"; break;
            }

            // The cooling and humi switching modes are read from addresses 339 and 341, through
            // Value2Switch.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 339);
            _os[4] = Value2Switch(value);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
            _os[5] = Value2Switch(value);

            // Address 346 feeds the RA slot and 347 the EA slot, so the slot indices do not follow
            // address order.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 345);
            _damper[0] = string.Format("{0}%", value);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 346);
            _damper[2] = string.Format("{0}%", value);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            _damper[1] = string.Format("{0}%", value);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
            _damper[3] = string.Format("{0}%", value);

            // Sensor-use settings for PreOA (349), OA (353), EA (354) and Mix (355); only the
            // value 1 sets the flag.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
            _sSensor[3] =Value2Using(value);
            _sensor[3] = (value == 1);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
            _sSensor[0] =Value2Using(value);
            _sensor[0] = (value == 1);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
            _sSensor[1] = Value2Using(value);
            _sensor[1] = (value == 1);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
            _sSensor[2] = Value2Using(value);
            _sensor[2] = (value == 1);

            // Calibration offsets for the OA, EA and Mix temperature/humidity pairs, in tenths.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            _sensorCal[2] = string.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            _sensorCal[3] = string.Format("{0:F1}%", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            _sensorCal[4] = string.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            _sensorCal[5] = string.Format("{0:F1}%", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            _sensorCal[6] = string.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            _sensorCal[7] = string.Format("{0:F1}%", value * 0.1);

            // The outside-air setpoint and its cooling and heating deviations, in tenths of ℃.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            _settings[2] = string.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            _dev[4] = string.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            _dev[5] = string.Format("{0:F1}℃", value * 0.1);

            // The P/C step count is stored unclamped. 0 shows unused, up to 6 shows the count (a
            // negative value also lands here), and anything higher shows "unknown".
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            _osStep[1] = value;
            if (value == 0) _os[1] = Res2Str("unused");
            else if (value <= 6) _os[1] = string.Format("{0}{1}", value, Res2Str("step"));
            else _os[1] = "unknown";

            // The P/C delay fills the _param slot skipped earlier; 0 shows unused, otherwise
            // seconds.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            if (value == 0) _param[3] = Res2Str("unused");
            else _param[3] = string.Format("{0}{1}", value, Res2Str("sec"));

            // Bits 0x01–0x10 of address 371 set whether each humidifier port 1–5 is used.
            wStart = Util.CalAddress.mGetConverterAddressPos(371);

            _humiport[0] = (data[wStart + 1] & 0x01) > 0 ? Res2Str("used") :Res2Str("unused");
            _humiport[1] = (data[wStart + 1] & 0x02) > 0 ? Res2Str("used") :Res2Str("unused");
            _humiport[2] = (data[wStart + 1] & 0x04) > 0 ? Res2Str("used") : Res2Str("unused");
            _humiport[3] = (data[wStart + 1] & 0x08) > 0 ? Res2Str("used") : Res2Str("unused");
            _humiport[4] = (data[wStart + 1] & 0x10) > 0 ? Res2Str("used") : Res2Str("unused");

            // The PreOA offset carries ℃, while the AI2–AI4 offsets have no unit because their
            // sensor type varies.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            _sensorCal[8] = string.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            _sensorCal[9] = string.Format("{0:F1}", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            _sensorCal[10] = string.Format("{0:F1}", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            _sensorCal[11] = string.Format("{0:F1}", value * 0.1);

            // Halon and remote stop are whole-value flags: any value above 0 means active.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 378);
            _systems[7] = value > 0;

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 379);
            _systems[8] = value > 0;

            // The integrated humidifier hours at 380–384 are read as unsigned values.
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 380);
            _runtime[11] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 381);
            _runtime[12] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 382);
            _runtime[13] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 383);
            _runtime[14] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 384);
            _runtime[15] = string.Format("{0}{1}", value, Res2Str("hours"));

            // DO role codes; there is no default case, so codes other than 0–2 leave the earlier
            // string in place (an empty string after Init).
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            switch (value)
            {
                case 0: _setDO[0] = Res2Str("unused"); break;
                case 1: _setDO[0] = Res2Str("after");break;
                case 2: _setDO[0] = Res2Str("pre");break;
            }

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            switch (value)
            {
                case 0: _setDO[1] = Res2Str("unused"); break;
                case 1: _setDO[1] = Res2Str("after");break;
                case 2: _setDO[1] = Res2Str("pre");break;
            }

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 387);
            switch (value)
            {
                case 0: _setDO[2] = Res2Str("unused"); break;
                case 1: _setDO[2] = Res2Str("after"); break;
                case 2: _setDO[2] = Res2Str("pre"); break;
            }

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 388);
            switch (value)
            {
                case 0: _setDO[3] = Res2Str("unused"); break;
                case 1: _setDO[3] = Res2Str("after"); break;
                case 2: _setDO[3] = Res2Str("pre"); break;
            }

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 389);
            switch (value)
            {
                case 0: _setDO[4] = Res2Str("unused"); break;
                case 1: _setDO[4] = Res2Str("after"); break;
                case 2: _setDO[4] = Res2Str("pre"); break;
            }

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 390);
            switch (value)
            {
                case 0: _setDO[5] = Res2Str("unused"); break;
                case 1: _setDO[5] = Res2Str("after"); break;
                case 2: _setDO[5] = Res2Str("pre"); break;
            }

            // acCount counts every name slot filled by both loops, prc counts P/C outputs that are
            // on, and safc counts A/C outputs that are on.
            int acCount = 0;
            int pcCount = 0;
            int prc = 0;
            int safc = 0;

            // Names the first _osStep[0] slots "A/C1", "A/C2", and so on, and counts how many of
            // their outputs are on.
            if (_osStep[0] > 0)
            {
                for (int i = 0; i < _osStep[0]; i++)
                {
                    _compName[i] = string.Format("A/C{0}", i + 1);
                    acCount++;

                    // Checks outputs at index 3 + 2·i, so with _osStep[0] = 3 it reads slots 3, 5
                    // and 7.
                    if (_outputs[3 + i * 2]) safc++;
                }
            }


            // Continues naming right after the A/C slots with "P/C1", "P/C2", and so on.
            if (_osStep[1] > 0)
            {
                // The second condition stops at the sixth name slot. With _osStep[0] = 4 and
                // _osStep[1] = 5, only P/C1 and P/C2 get names.
                for (int i = 0; i < _osStep[1] && _osStep[0] + i < _compName.Length; i++)
                {
                    _compName[_osStep[0] + i] = string.Format("P/C{0}", i + 1);
                    acCount++;
                    // The P/C output index continues from the A/C ones. For _osStep[0] = 2 it
                    // checks index 7 for i = 0 and 9 for i = 1.
                    if (_outputs[3 + _osStep[0] * 2 + i * 2]) prc++;
                }
            }
            // Fills every name slot not used by A/C or P/C with the "reserve" text, so all six
            // slots are set on each Update.
            for (int i = acCount; i < 6; i++)
            {
                _compName[i] = Res2Str("reserve");
            }

            // Pre-cooling animation follows the P/C count and after-cooling follows the A/C count.
            _aniCooling[0] = prc > 0;
            _aniCooling[1] = safc > 0;

            _coolingCount[0] = prc;
            _coolingCount[1] = safc;




            // The single notification comes after every field above has been written.
            OnPropertyChanged("");
        }
        

        /// <summary>
        /// Maps the AI2–AI4 sensor setting: 0 gives unused, 1 gives temper, 2 gives pressure, and
        /// anything else the literal "unknown".
        /// </summary>
        private string Value2UsingSensor(int nValue)
        {
            switch (nValue)
            {
                case 0:return Res2Str("unused");
                case 1:return Res2Str("temper");
                case 2: return Res2Str("pressure");         
                default: return "unknown";
            }
        }

        /// <summary>
        /// Maps 0 and 1 to the unused/used texts; any other value gives the literal "unknown".
        /// </summary>
        private string Value2Using(int nValue)
        {
            switch (nValue)
            {
                case 0: return Res2Str("unused");
                case 1: return Res2Str("used");
                default: return "unknown";
            }
        }

        /// <summary>
        /// Maps 0 to the "sequencial" text and 1 to "runtime"; other values give "unknown".
        /// </summary>
        private string Value2Switch(int nValue)
        {
            switch (nValue)
            {
                case 0: return Res2Str("sequencial");
                case 1: return Res2Str("runtime");
                default: return "unknown";
            }
        }
        /// <summary>
        /// Translates an analog output function code 0–9 into its label text.
        /// </summary>
        private string AO2String(int nValue)
        {
            switch (nValue)
            {
                case 0: return Res2Str("cooling_prop");
                case 1: return Res2Str("heating_prop");
                case 2: return Res2Str("humi_prop");
                case 3: return Res2Str("temper_prop");
                case 4: return Res2Str("humidity_prop");
                case 5: return Res2Str("oa_damper");
                case 6: return Res2Str("ea_damper");
                case 7: return Res2Str("ra_damper");
                case 8: return Res2Str("sa_damper");
                case 9: return Res2Str("pre_heating");
                default: return "unknown";
            }            
        }
       

        /// <summary>
        /// Returns single_match_value_str when value equals single_match_value, otherwise the value
        /// with unit, using decimal_count places when that is above 0.
        /// </summary>
        private string SingleMatchedValue(double value, double single_match_value, string single_match_value_str, string unit, int decimal_count)
        {
            // An exact double comparison, so callers pass the value and sentinel built with the
            // same arithmetic (raw×0.1 against a literal such as -20.1).
            if (value == single_match_value) return single_match_value_str;
            else
            {
                if (decimal_count > 0)
                {
                    // Builds a format like "{0:F1}{1}" for decimal_count 1, so 23.45 with "℃"
                    // becomes "23.5℃" under standard rounding.
                    string strFormat = string.Format("{{0:F{0}}}{{1}}", decimal_count);
                    return string.Format(strFormat, value, unit);
                }
                else return string.Format("{0}{1}", value, unit);
            }
        }
        /// <summary>
        /// Formats an AI reading according to its sensor setting: 1 means tenths of ℃ and 2 means
        /// tenths of bar. Setting 1 with raw 215 gives "21.5℃".
        /// </summary>
        private string AI2ValueBySetting(int setting, double value)
        {
            switch (setting)
            {
                case 0: return Res2Str("unused");
                case 1: return string.Format("{0:F1}℃", value*0.1);
                case 2: return string.Format("{0:F1}bar", value*0.1);
                default: return "unknown;";
            }           
        }
        /// <summary>
        /// Uses the same code-to-label mapping as Value2UsingSensor.
        /// </summary>
        private string AI2String(int value)
        {
            switch (value)
    
            {
                case 0: return Res2Str("unused");
                case 1: return Res2Str("temper");
                case 2: return Res2Str("pressure");
                default: return "unknown;";
            }
        }
        /// <summary>
        /// Maps 1 through 7 to Sunday through Saturday texts; any other value gives an empty
        /// weekday in the clock string.
        /// </summary>
        private string Value2WeekDay(int value)
        {
            switch (value)
            {
                case 1: return Res2Str("sunday");
                case 2: return Res2Str("monday");
                case 3: return Res2Str("tuesday");
                case 4: return Res2Str("wednesday");
                case 5: return Res2Str("thursday");
                case 6: return Res2Str("friday");
                case 7: return Res2Str("saturday");
                default:return string.Empty;
            }
        }

        /// <summary>
        /// Returns the model to a blank state and notifies. The _sSensor, _compName, _osStep and
        /// animation fields keep the values Update last wrote.
        /// </summary>
        public  void Init()
        {
            _clock = string.Empty;
           
            for (int i = 0; i < _outputs.Length; i++)
            {
                _outputs[i] = false;
            }
            for (int i = 0; i < _instant.Length; i++)
            {
                _instant[i] = string.Empty;
            }
            // Numeric readings start at double.MinValue, a value no 16-bit reading or its tenth
            // can produce, so an unread slot differs from a real 0.
            for (int i = 0; i < _nInstant.Length; i++)
            {
                _nInstant[i] = double.MinValue;
            }

            for (int i = 0; i < _systems.Length; i++)
            {
                _systems[i] = false;
            }
            for (int i = 0; i < _alarms.Length; i++)
            {
                _alarms[i] = false;
            }
            for (int i = 0; i < _settings.Length; i++)
            {
                _settings[i] = string.Empty;
            }
            for (int i = 0; i < _dev.Length; i++)
            {
                _dev[i] = string.Empty;
            }
            for (int i = 0; i < _damper.Length; i++)
            {
                _damper[i] = string.Empty;
            }
            for (int i = 0; i < _param.Length; i++)
            {
                _param[i] = string.Empty;
            }
            for (int i = 0; i < _humiport.Length; i++)
            {
                _humiport[i] = string.Empty;
            }
            for (int i = 0; i < _os.Length; i++)
            {
                _os[i] = string.Empty;
            }
            for (int i = 0; i < _cp.Length; i++)
            {
                _cp[i] = string.Empty;
            }
            for (int i = 0; i < _setAlarm.Length; i++)
            {
                _setAlarm[i] = string.Empty;
            }
            for (int i = 0; i < _record.Length; i++)
            {
                _record[i] = string.Empty;
            }
            for (int i = 0; i < _sensor.Length; i++)
            {
                _sensor[i] = false;
            }
            for (int i = 0; i < _sensorCal.Length; i++)
            {
                _sensorCal[i] = string.Empty;
            }
            for (int i = 0; i < _setAO.Length; i++)
            {
                _setAO[i] = string.Empty;
            }
            for (int i = 0; i < _setDO.Length; i++)
            {
                _setDO[i] = string.Empty;
            }
            for (int i = 0; i < _runtime.Length; i++)
            {
                _runtime[i] = string.Empty;
            }
            // Notifies once after all resets, matching the end of Update.
            OnPropertyChanged("");
        }
    }
}
