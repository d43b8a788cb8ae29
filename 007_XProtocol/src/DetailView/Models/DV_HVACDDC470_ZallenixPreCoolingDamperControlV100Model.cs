/*
 * Turns a data array read from a climate-control unit into display properties for a detail view.
 * Update reads fixed addresses through the Util.CalAddress helpers and scales most values by 0.1
 * or 0.01. It unpacks bit words into flags and maps enumerated codes to Res2Str text, then derives
 * compressor labels and animation flags from the outputs and step settings it has just read. Order
 * matters inside Update: the sensor settings come first because the analog-input and AI4
 * calibration texts branch on them, and the cooler step codes come before the compressor naming
 * that uses them. Init returns the properties to a no-data state. Both methods end with one
 * OnPropertyChanged call with an empty name rather than one call per property.
 */
using System;
namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Bindable state for one detail view, filled by Update and cleared by Init; Res2Str and
    /// OnPropertyChanged are not defined here, so they are inherited from DetailViewModelBase.
    /// </summary>
    class DV_HVACDDC470_ZallenixPreCoolingDamperControlV100Model : DetailViewModelBase
    {
        /// <summary>
        /// Measured values in display units: Update multiplies the raw reading by 0.1, so raw 235
        /// becomes 23.5, and Init sets NaN so that a never-updated model holds no number rather
        /// than a zero that looks like a real reading.
        /// </summary>
        public double Temp { get; set; }
        public double Humi { get; set; }
        public double SATemp { get; set; }
        public double SAHumi { get; set; }
        public double EATemp { get; set; }
        public double EAHumi { get; set; }
        public double MATemp { get; set; }
        public double MAHumi { get; set; }
        public double PreTemp { get; set; }
        /// <summary>
        /// Digital output flags, each taken from one bit of the words at addresses 207 to 209 in
        /// Update.
        /// </summary>
        public bool Output_SF { get; set; }
        public bool Output_RF { get; set; }
        public bool Output_SV1 { get; set; }
        public bool Output_Comp1 { get; set; }
        public bool Output_SV2 { get; set; }
        public bool Output_Comp2 { get; set; }
        public bool Output_SV3 { get; set; }
        public bool Output_Comp3 { get; set; }
        public bool Output_SV4 { get; set; }
        public bool Output_Comp4 { get; set; }
        public bool Output_Heater1 { get; set; }
        public bool Output_Heater2 { get; set; }
        public bool Output_Heater3 { get; set; }
        public bool Output_Heater4 { get; set; }
        public bool Output_Heater5 { get; set; }
        public bool Output_Humi1 { get; set; }
        public bool Output_Humi2 { get; set; }
        public bool Output_WL { get; set; }
        public bool Output_WaterSupply { get; set; }

        /// <summary>
        /// Display names for the four compressor outputs, built at the end of Update from the
        /// after-cooler and pre-cooler step counts; a slot that neither count reaches keeps its
        /// plain Res2Str name.
        /// </summary>
        public string DOName_Comp1 { get; set; }
        public string DOName_Comp2 { get; set; }
        public string DOName_Comp3 { get; set; }
        public string DOName_Comp4 { get; set; }

        /// <summary>
        /// Run and mode flags unpacked from bits of address 244, except System_Remote and
        /// System_Halon, which Update takes from whole values at 379 and 378.
        /// </summary>
        public bool System_Run { get; set; }
        public bool System_Cooling { get; set; }
        public bool System_Heating { get; set; }
        public bool System_Humi { get; set; }
        public bool System_Dehumi { get; set; }
        public bool System_PreHeating { get; set; }
        public bool System_PreCooling { get; set; }
        public bool System_Remote { get; set; }
        public bool System_Halon { get; set; }
        public bool System_ReservationRun { get; set; }
        /// <summary>
        /// Alarm flags unpacked bit by bit from the words at addresses 245 and 246.
        /// </summary>
        public bool Alarm_SF { get; set; }
        public bool Alarm_RF { get; set; }
        public bool Alarm_HighAirVolume { get; set; }
        public bool Alarm_LowAirVolume { get; set; }
        public bool Alarm_AI1Sensor { get; set; }
        public bool Alarm_AirVolumeSensor { get; set; }
        public bool Alarm_StaticPressureSensor { get; set; }
        public bool Alarm_AI4Sensor { get; set; }
        public bool Alarm_TemperSensor { get; set; }
        public bool Alarm_HumiSensor { get; set; }
        public bool Alarm_Comp1 { get; set; }
        public bool Alarm_Comp2 { get; set; }
        public bool Alarm_Comp3 { get; set; }
        public bool Alarm_Comp4 { get; set; }
        public bool Alarm_SATempSensor { get; set; }
        public bool Alarm_SAHumiSensor { get; set; }
        public bool Alarm_EATempSensor { get; set; }
        public bool Alarm_EAHumiSensor { get; set; }
        public bool Alarm_MATempSensor { get; set; }
        public bool Alarm_MAHumiSensor { get; set; }
        public bool Alarm_Heater { get; set; }
        public bool Alarm_Humidifier { get; set; }
        public bool Alarm_WaterLeak { get; set; }
        public bool Alarm_WaterLevelBarConnect { get; set; }
        public bool Alarm_LowStaticPressure { get; set; }
        public bool Alarm_HighStaticPressure { get; set; }
        public bool Alarm_WaterSupply { get; set; }
        public bool Alarm_LowTemper { get; set; }
        public bool Alarm_HighTemper { get; set; }
        public bool Alarm_LowHumi { get; set; }
        public bool Alarm_HighHumi { get; set; }
        public bool Alarm_DP { get; set; }

        /// <summary>
        /// AO texts are whole percentages; AI texts carry a unit only when the matching Sensor_
        /// setting enables that input, and otherwise hold the Res2Str unused text.
        /// </summary>
        public string Analog_AO1 { get; set; }
        public string Analog_AO2 { get; set; }
        public string Analog_AO3 { get; set; }
        public string Analog_AO4 { get; set; }
        public string Analog_AI1 { get; set; }
        public string Analog_AI2 { get; set; }
        public string Analog_AI3 { get; set; }
        public string Analog_AI4 { get; set; }

        /// <summary>
        /// Current stage values stored as read from addresses 226 to 229; Step_Heating and
        /// Step_Humi also decide the heating and humidify running flags at the end of Update.
        /// </summary>
        public int Step_Cooling { get; set; }
        public int Step_Heating { get; set; }
        public int Step_Humi { get; set; }
        public int Step_Dehumi { get; set; }
        /// <summary>
        /// Proportional outputs from addresses 236 to 240, formatted as whole percentages with no
        /// scaling.
        /// </summary>
        public string Prop_Cooling { get; set; }
        public string Prop_Heating { get; set; }
        public string Prop_Humi { get; set; }
        public string Prop_Dehumi { get; set; }
        public string Prop_PreHeating { get; set; }

        /// <summary>
        /// Running-hour totals read with the UInt16 reader at addresses 314 to 324 and followed by
        /// the Res2Str hours text.
        /// </summary>
        public string AccumTime_Comp1 { get; set; }
        public string AccumTime_Comp2 { get; set; }
        public string AccumTime_Comp3 { get; set; }
        public string AccumTime_Comp4 { get; set; }
        public string AccumTime_Humi1 { get; set; }
        public string AccumTime_Humi2 { get; set; }
        public string AccumTime_Heating1 { get; set; }
        public string AccumTime_Heating2 { get; set; }
        public string AccumTime_Heating3 { get; set; }
        public string AccumTime_Heating4 { get; set; }
        public string AccumTime_Heating5 { get; set; }
        /// <summary>
        /// Setpoints and deviations formatted from tenths with one decimal and a ℃ or % unit;
        /// Setting_FanRate is the exception, a whole percentage.
        /// </summary>
        public string Setting_Temp { get; set; }
        public string Setting_Humi { get; set; }
        public string Setting_CoolingDev { get; set; }
        public string Setting_HeatingDev { get; set; }
        public string Setting_HumiDev { get; set; }
        public string Setting_DehumiDev { get; set; }
        public string Setting_OATemp { get; set; }
        public string Setting_OACoolingDev { get; set; }
        public string Setting_OAHeatingDev { get; set; }
        public string Setting_FanRate { get; set; }
        public string Damper_Temp { get; set; }
        public string Damper_OpenDev { get; set; }
        public string Damper_CloseDev { get; set; }
        public string Damper_OAMinOut { get; set; }
        public string Damper_OAMaxOut { get; set; }
        /// <summary>
        /// Delay parameters in seconds, where a raw 0 becomes the unused text; Param_DeHumiStopTemp
        /// is a temperature in tenths instead.
        /// </summary>
        public string Param_OutageRecovery { get; set; }
        public string Param_StopDelay { get; set; }
        public string Param_CoolingDelay { get; set; }
        public string Param_HeatingDelay { get; set; }
        public string Param_HumiDelay { get; set; }
        public string Param_PumpDown { get; set; }
        public string Param_DeHumiStopTemp { get; set; }
        public string Param_PreCoolerDelay { get; set; }
        /// <summary>
        /// Operation-setting texts decoded from enumerated codes; any code the mapping does not
        /// list becomes the literal text unknown.
        /// </summary>
        public string OS_AfterCoolerStep { get; set; }
        public string OS_HeatingStep { get; set; }
        public string OS_HumiStep { get; set; }
        public string OS_CoolingAlternation { get; set; }
        public string OS_HeatingAlternation { get; set; }
        public string OS_HumiAlternation { get; set; }
        public string OS_DehumiAlternation { get; set; }
        public string OS_CoolingHumi { get; set; }
        public string OS_DO18 { get; set; }
        public string OS_PreCooler { get; set; }
        public bool OS_RFUse { get; set; }
        /// <summary>
        /// Numeric forms of the step codes, read by the compressor naming and the Ani_Show flags.
        /// Update keeps OS_AfterCoolerStep_Numeric and OS_PreCooler_Numeric within 0 to 4, while
        /// OS_HeatingStep_Numeric and OS_HumiStep_Numeric hold the raw code.
        /// </summary>
        public int OS_AfterCoolerStep_Numeric { get; set; }
        public int OS_PreCooler_Numeric { get; set; }
        public int OS_HeatingStep_Numeric { get; set; }
        public int OS_HumiStep_Numeric { get; set; }

        /// <summary>
        /// Alarm delays in seconds, with 0 meaning unused, plus limit values whose unused marker
        /// depends on the kind: -201 for temperatures, -1 for humidity, 0 for air volume and -901
        /// for static pressure.
        /// </summary>
        public string AlarmSetting_SF { get; set; }
        public string AlarmSetting_RF { get; set; }
        public string AlarmSetting_Comp { get; set; }
        public string AlarmSetting_Heating { get; set; }
        public string AlarmSetting_Humi { get; set; }
        public string AlarmSetting_Leak { get; set; }
        public string AlarmSetting_DP { get; set; }
        public string AlarmSetting_Halon { get; set; }
        public string AlarmSetting_Remote { get; set; }
        public string AlarmSetting_LowTemp { get; set; }
        public string AlarmSetting_HighTemp { get; set; }
        public string AlarmSetting_LowHumi { get; set; }
        public string AlarmSetting_HighHumi { get; set; }
        public string AlarmSetting_WaterLevel { get; set; }
        public string AlarmSetting_LowAirVolume { get; set; }
        public string AlarmSetting_HighAirVolume { get; set; }
        public string AlarmSetting_LowStaticPressure { get; set; }
        public string AlarmSetting_HighStaticPressure { get; set; }

        /// <summary>
        /// Recording limits formatted from tenths, with ℃ for temperature and % for humidity.
        /// </summary>
        public string Record_TempUpperLimit { get; set; }
        public string Record_TempLowerLimit { get; set; }
        public string Record_HumiUpperLimit { get; set; }
        public string Record_HumiLowerLimit { get; set; }

        /// <summary>
        /// Sensor enable flags, set from addresses 349 to 355 before anything else in Update.
        /// Sensor_AI4 holds the Res2Str text for the AI4 type rather than a code, and later steps
        /// compare against that text.
        /// </summary>
        public bool Sensor_SA { get; set; }
        public bool Sensor_EA { get; set; }
        public bool Sensor_MA { get; set; }
        public bool Sensor_AI1 { get; set; }
        public bool Sensor_AirVolume { get; set; }
        public bool Sensor_StaticPressure { get; set; }
        public string Sensor_AI4 { get; set; }
        public string Sensor_AirVolumeInLowerLimit { get; set; }
        public string Sensor_AirVolumeInUpperLimit { get; set; }
        public string Sensor_StaticPressureInLowerLimit { get; set; }
        public string Sensor_StaticPressureInUpperLimit { get; set; }

        /// <summary>
        /// AO_AOn holds the GetAO label for the function assigned to each output; AO_AOnCal is a
        /// whole percentage.
        /// </summary>
        public string AO_AO1 { get; set; }
        public string AO_AO2 { get; set; }
        public string AO_AO3 { get; set; }
        public string AO_AO4 { get; set; }
        public string AO_AO1Cal { get; set; }
        public string AO_AO2Cal { get; set; }
        public string AO_AO3Cal { get; set; }
        public string AO_AO4Cal { get; set; }

        /// <summary>
        /// Calibration offsets formatted from tenths, except air volume, which uses hundredths.
        /// </summary>
        public string SensorCal_Temp { get; set; }
        public string SensorCal_Humi { get; set; }
        public string SensorCal_SATemp { get; set; }
        public string SensorCal_SAHumi { get; set; }
        public string SensorCal_EATemp { get; set; }
        public string SensorCal_EAHumi { get; set; }
        public string SensorCal_MATemp { get; set; }
        public string SensorCal_MAHumi { get; set; }
        public string SensorCal_PreOA { get; set; }
        public string SensorCal_AirVolume { get; set; }
        public string SensorCal_StaticPressure { get; set; }
        public string SensorCal_AI4 { get; set; }

        /// <summary>
        /// Schedule settings. Day is the Res2Str weekday for code 0 (Sunday) through 6 (Saturday),
        /// start and finish hours are stored as read, and each Use_ flag is true only for a
        /// positive raw value.
        /// </summary>
        public bool Use_Schedule { get; set; }
        public string Day { get; set; }
        public int StartHour_Sunday { get; set; }
        public int StartHour_Monday { get; set; }
        public int StartHour_Tuesday { get; set; }
        public int StartHour_Wednesday { get; set; }
        public int StartHour_Thursday { get; set; }
        public int StartHour_Friday { get; set; }
        public int StartHour_Saturday { get; set; }
        public int FinishHour_Sunday { get; set; }
        public int FinishHour_Monday { get; set; }
        public int FinishHour_Tuesday { get; set; }
        public int FinishHour_Wednesday { get; set; }
        public int FinishHour_Thursday { get; set; }
        public int FinishHour_Friday { get; set; }
        public int FinishHour_Saturday { get; set; }
        public bool Use_Sunday { get; set; }
        public bool Use_Monday { get; set; }
        public bool Use_Tuesday { get; set; }
        public bool Use_Wednesday { get; set; }
        public bool Use_Thursday { get; set; }
        public bool Use_Friday { get; set; }
        public bool Use_Saturday { get; set; }

        /// <summary>
        /// Remaining-time text for the stop delay or, when that is not counting, the
        /// outage-recovery delay; empty when neither is counting.
        /// </summary>
        public string Delay { get; set; }

        /// <summary>
        /// Animation state derived at the end of Update. IsRun flags and counts come from which
        /// compressor outputs are on, and Show flags come from whether each stage is configured.
        /// </summary>
        public bool Ani_IsRunAfterCooling { get; set; }
        public bool Ani_IsRunPreCooling { get; set; }
        public bool Ani_IsRunHeating { get; set; }
        public bool Ani_IsRunHumi { get; set; }
        public int Ani_AfterCoolingCount { get; set; }
        public int Ani_PreCoolingCount { get; set; }
        public bool Ani_ShowPreCooling { get; set; }
        public bool Ani_ShowAfterCooling { get; set; }
        public bool Ani_ShowHeating { get; set; }
        public bool Ani_ShowHumi { get; set; }

        /// <summary>
        /// Maps an analog-output function code to its label. Codes 0 to 4 and 9 to 11 go through
        /// Res2Str, 5 to 8 return fixed abbreviations, and any other value, negatives included,
        /// returns the literal unknown. For example, a raw 10 at address 326 sets AO_AO2 to the
        /// Res2Str pre_cooling text.
        /// </summary>
        private string GetAO(int value)
        {
            switch(value)
            {
                case 0:
                    return Res2Str("cooling");
                case 1:
                    return Res2Str("heating");
                case 2:
                    return Res2Str("humidify");
                case 3:
                    return Res2Str("temper");
                case 4:
                    return Res2Str("humi");
                case 5:
                    return "OA";
                case 6:
                    return "EA";
                case 7:
                    return "MIX";
                case 8:
                    return "EAF";
                case 9:
                    return Res2Str("pre_heating");
                case 10:
                    return Res2Str("pre_cooling");
                case 11:
                    return Res2Str("fan_rate");
                default:
                    return "unknown";
            }
        }

        /// <summary>
        /// Scratch copy of the four compressor output flags, indexed 0 to 3 so the naming loops can
        /// test an output by slot number. Update overwrites all four entries before reading any of
        /// them, so nothing carries over between calls.
        /// </summary>
        private bool[] _do_comps = new bool[4];

        /// <summary>
        /// Decodes one data array into the display properties and raises a single change
        /// notification at the end. The blocks run top to bottom and several depend on values set
        /// by earlier blocks, so reordering them can change the results.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty array returns at once without a notification, so the model keeps
            // whatever values it already held.
            if (data == null) return;
            if (data.Length == 0) return;

            // Sensor Setting.
            {
                // Each flag is true only for a raw value above zero, so negative values also read
                // as disabled. These are read first because the AI1 to AI3 readouts further down
                // test them.
                Sensor_AI1 = Util.CalAddress.mGetConverterAddrToInt16(data, 349) > 0;
                Sensor_AirVolume = Util.CalAddress.mGetConverterAddrToInt16(data, 350) > 0;
                Sensor_StaticPressure = Util.CalAddress.mGetConverterAddrToInt16(data, 351) > 0;
                // The AI4 type is kept as display text, and the AI4 readout and AI4 calibration
                // later match against the same Res2Str keys, so this switch and those comparisons
                // must use identical keys. Codes other than 0 to 2 give the literal unknown, which
                // matches neither sensor text and so falls through to the unused branches.
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 352);
                switch(i)
                {
                    case 0:
                        Sensor_AI4 = Res2Str("unused");
                        break;
                    case 1:
                        Sensor_AI4 = Res2Str("temper_sensor");
                        break;
                    case 2:
                        Sensor_AI4 = Res2Str("pressure_sensor");
                        break;
                    default:
                        Sensor_AI4 = "unknown";
                        break;
                }
                Sensor_SA = Util.CalAddress.mGetConverterAddrToInt16(data, 353) > 0;
                Sensor_EA = Util.CalAddress.mGetConverterAddrToInt16(data, 354) > 0;
                Sensor_MA = Util.CalAddress.mGetConverterAddrToInt16(data, 355) > 0;
            }
            // Output State 207~210
            {
                // 207
                {
                    // Bits 0 to 7 of this word map in order to SF, RF, then the SV and Comp pairs
                    // 1 to 3. For example, a value of 0x2C has bits 2, 3 and 5 set, which turns on
                    // Output_SV1, Output_Comp1 and Output_Comp2.
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 207);
                    Output_SF = (i & (1 << 0)) > 0;
                    Output_RF = (i & (1 << 1)) > 0;
                    Output_SV1 = (i & (1 << 2)) > 0;
                    Output_Comp1 = (i & (1 << 3)) > 0;
                    Output_SV2 = (i & (1 << 4)) > 0;
                    Output_Comp2 = (i & (1 << 5)) > 0;
                    Output_SV3 = (i & (1 << 6)) > 0;
                    Output_Comp3 = (i & (1 << 7)) > 0;
                }
                // 208
                {
                    // Continues the output list: bits 0 and 1 are SV4 and Comp4, bits 2 to 6 are
                    // the five heaters, bit 7 is Humi1, and higher bits are ignored.
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
                    Output_SV4 = (i & (1 << 0)) > 0;
                    Output_Comp4 = (i & (1 << 1)) > 0;
                    Output_Heater1 = (i & (1 << 2)) > 0;
                    Output_Heater2 = (i & (1 << 3)) > 0;
                    Output_Heater3 = (i & (1 << 4)) > 0;
                    Output_Heater4 = (i & (1 << 5)) > 0;
                    Output_Heater5 = (i & (1 << 6)) > 0;
                    Output_Humi1 = (i & (1 << 7)) > 0;
                }
                // 209
                {
                    // Only bits 0 to 2 carry outputs in this word.
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
                    Output_Humi2 = (i & (1 << 0)) > 0;
                    Output_WL = (i & (1 << 1)) > 0;
                    Output_WaterSupply = (i & (1 << 2)) > 0;
                }
            }

            //Temp
            {
                // Raw tenths become the reading: raw 235 gives 23.5, and raw -50 gives -5.0.
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
                Temp = (double)i * 0.1;
            }
            //Humi
            {
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
                Humi = (double)i * 0.1;
            }
            //Analog Output
            {
                //AO1
                {
                    // Formatted as a whole number followed by a percent sign with no scaling, so
                    // raw 75 gives 75%.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
                    Analog_AO1 = string.Format("{0}%", i);
                }
                //AO2
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
                    Analog_AO2 = string.Format("{0}%", i);
                }
                //AO3
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
                    Analog_AO3 = string.Format("{0}%", i);
                }
                //AO4
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
                    Analog_AO4 = string.Format("{0}%", i);
                }
            }

            //Analog Input
            {
                //AI1
                {
                    // Shown only when Sensor_AI1 enabled the input; raw 245 gives 24.5℃, and a
                    // disabled input shows the unused text whatever the raw value is.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
                    Analog_AI1 = Sensor_AI1? string.Format("{0:F1}℃", (double)i * 0.1) : Res2Str("unused");
                }
                //AI2
                {
                    // Hundredths with two decimals, so raw 1234 gives 12.34k(㎥/h); shown only when
                    // Sensor_AirVolume is set.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
                    Analog_AI2 = Sensor_AirVolume? string.Format("{0:F2}k(㎥/h)", (double)i * 0.01) : Res2Str("unused");
                }
                //AI3
                {
                    // Tenths of ㎜Aq, shown only when Sensor_StaticPressure is set; raw 152 gives
                    // 15.2㎜Aq.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
                    Analog_AI3 = Sensor_StaticPressure? string.Format("{0:F1}㎜Aq", (double)i * 0.1) : Res2Str("unused");
                }
                //AI4
                {
                    // The unit follows the AI4 type text chosen at the start: ℃ for the
                    // temperature sensor, bar for the pressure sensor, and otherwise the unused
                    // text. Raw 123 with the pressure type gives 12.3bar.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
                    if(Sensor_AI4.Equals(Res2Str("temper_sensor")))
                        Analog_AI4 = string.Format("{0:F1}℃", (double)i * 0.1);
                    else if(Sensor_AI4.Equals(Res2Str("pressure_sensor")))
                        Analog_AI4 = string.Format("{0:F1}bar", (double)i * 0.1);
                    else
                        Analog_AI4 = Res2Str("unused");
                }
            }

            //Current Step
            {
                // Step values are stored as read. The address order differs from the property
                // order: dehumidify comes first at 226, then cooling, heating and humidify.
                Step_Dehumi = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
                Step_Cooling = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
                Step_Heating = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
                Step_Humi = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            }
            //SA
            {
                // The supply, exhaust and mixed air readings at 230 to 235 use the same tenths
                // scaling as Temp and Humi.
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
                SATemp = (double)i * 0.1;
            }
            //SA Humi
            {
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
                SAHumi = (double)i * 0.1;
            }
            //EA
            {
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
                EATemp = (double)i * 0.1;
            }
            //EA Humi
            {
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
                EAHumi = (double)i * 0.1;
            }
            //MA
            {
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
                MATemp = (double)i * 0.1;
            }
            //MA Humi
            {
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
                MAHumi = (double)i * 0.1;
            }
            //Prop Cooling
            {
                // Proportional outputs at 236 to 240 are whole percentages with no scaling.
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
                Prop_Cooling = string.Format("{0}%", i);
            }
            //Prop Heating
            {
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
                Prop_Heating = string.Format("{0}%", i);
            }
            //Prop Humi
            {
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
                Prop_Humi = string.Format("{0}%", i);
            }
            //Prop Dehumi
            {
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
                Prop_Dehumi = string.Format("{0}%", i);
            }
            //Prop Pre_Heating
            {
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
                Prop_PreHeating = string.Format("{0}%", i);
            }
            //Pre Temper
            {
                // Tenths, like the other temperatures.
                int i = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
                PreTemp = (double)i * 0.1;
            }
            //System State 244~248

            //244
            {
                // Bits 0 to 4 carry run, cooling, heating, humidify and dehumidify. Bits 5 to 10
                // are not read, and bits 11 and 12 carry pre-heating and pre-cooling.
                int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
                System_Run = (i & (1 << 0)) > 0;
                System_Cooling = (i & (1 << 1)) > 0;
                System_Heating = (i & (1 << 2)) > 0;
                System_Humi = (i & (1 << 3)) > 0;
                System_Dehumi = (i & (1 << 4)) > 0;
                // UNUSED
                System_PreHeating = (i & (1 << 11)) > 0;
                System_PreCooling = (i & (1 << 12)) > 0;
            }
            //245
            {
                int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
                // All 16 bits are used, and bit 2 is the low air-volume alarm while bit 3 is the
                // high one. Because the test is the masked value being greater than zero, bit 15
                // reads correctly whether the reader returns the word signed or unsigned.
                Alarm_SF = (i & (1 << 0)) > 0;
                Alarm_RF = (i & (1 << 1)) > 0;
                Alarm_LowAirVolume = (i & (1 << 2)) > 0;
                Alarm_HighAirVolume = (i & (1 << 3)) > 0;
                Alarm_AI1Sensor = (i & (1 << 4)) > 0;
                Alarm_AirVolumeSensor = (i & (1 << 5)) > 0;
                Alarm_StaticPressureSensor = (i & (1 << 6)) > 0;
                Alarm_AI4Sensor = (i & (1 << 7)) > 0;
                Alarm_TemperSensor = (i & (1 << 8)) > 0;
                Alarm_HumiSensor = (i & (1 << 9)) > 0;
                Alarm_Comp1 = (i & (1 << 10)) > 0;
                Alarm_Comp2 = (i & (1 << 11)) > 0;
                Alarm_Comp3 = (i & (1 << 12)) > 0;
                Alarm_Comp4 = (i & (1 << 13)) > 0;
                Alarm_Heater = (i & (1 << 14)) > 0;
                Alarm_Humidifier = (i & (1 << 15)) > 0;
            }
            // 246
            {
                // Second alarm word, again using all 16 bits; the low and high static-pressure
                // alarms are not adjacent, at bits 2 and 9.
                int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
                Alarm_WaterLeak = (i & (1 << 0)) > 0;
                Alarm_WaterLevelBarConnect = (i & (1 << 1)) > 0;
                Alarm_LowStaticPressure = (i & (1 << 2)) > 0;
                Alarm_LowTemper = (i & (1 << 3)) > 0;
                Alarm_HighTemper = (i & (1 << 4)) > 0;
                Alarm_LowHumi = (i & (1 << 5)) > 0;
                Alarm_HighHumi = (i & (1 << 6)) > 0;
                Alarm_WaterSupply = (i & (1 << 7)) > 0;
                Alarm_DP = (i & (1 << 8)) > 0;
                Alarm_HighStaticPressure = (i & (1 << 9)) > 0;
                Alarm_SATempSensor = (i & (1 << 10)) > 0;
                Alarm_SAHumiSensor = (i & (1 << 11)) > 0;
                Alarm_EATempSensor = (i & (1 << 12)) > 0;
                Alarm_EAHumiSensor = (i & (1 << 13)) > 0;
                Alarm_MATempSensor = (i & (1 << 14)) > 0;
                Alarm_MAHumiSensor = (i & (1 << 15)) > 0;
            }
            //248~311 알람각 각종 설정
            {
                //Outrage Recovery
                {
                    // A raw 0 means the delay is off and shows the unused text. Any other value is
                    // printed as is, followed by the Res2Str sec text, so 30 gives 30 and then
                    // that text; negative values are printed unchanged.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
                    Param_OutageRecovery = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //Stop Delay
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
                    Param_StopDelay = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //Cooling Delay
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
                    Param_CoolingDelay = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //Heating Delay
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
                    Param_HeatingDelay = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //Humi Delay
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
                    Param_HumiDelay = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //Pump Down
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
                    Param_PumpDown = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //Alarm High Temp
                {
                    // -201 is the unused marker for both temperature alarm limits. Any other value
                    // is shown in tenths, so 280 gives 28.0℃ and -200 gives -20.0℃.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
                    AlarmSetting_HighTemp = (i == -201) ? Res2Str("unused") : string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Alarm Low Temp
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
                    AlarmSetting_LowTemp = (i == -201) ? Res2Str("unused") : string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Alarm High Humi
                {
                    // For humidity limits the unused marker is -1; any other value is shown in
                    // tenths, so 800 gives 80.0%.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
                    AlarmSetting_HighHumi = (i == -1) ? Res2Str("unused") : string.Format("{0:F1}%", (double)i * 0.1);
                }
                //Alarm Low Humi
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
                    AlarmSetting_LowHumi = (i == -1) ? Res2Str("unused") : string.Format("{0:F1}%", (double)i * 0.1);
                }
                //DeHumi Stop Temp
                {
                    // This value has no unused marker, so every value, zero included, is shown in
                    // tenths.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
                    Param_DeHumiStopTemp = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Temp Setting
                {
                    // Setpoints and deviations at 259 to 264 are all tenths with one decimal, with
                    // ℃ for temperature and % for humidity.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
                    Setting_Temp = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Humi Setting
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
                    Setting_Humi = string.Format("{0:F1}%", (double)i * 0.1);
                }
                //Cooling Dev
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
                    Setting_CoolingDev = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Heating Dev
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
                    Setting_HeatingDev = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Humi Dev
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
                    Setting_HumiDev = string.Format("{0:F1}%", (double)i * 0.1);
                }
                //Dehumi Dev
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
                    Setting_DehumiDev = string.Format("{0:F1}%", (double)i * 0.1);
                }
                //After Cooler Step
                {
                    // The after-cooler code drives both the text and the numeric step used for
                    // compressor naming. Codes 1 to 4 give that many steps. The proportional modes
                    // 5 and 6 set the numeric value to 4, so every compressor slot is labelled as
                    // an after-cooler, and 0 or an unrecognised code gives 0, so no slot is. For
                    // example, raw 6 yields the inverse_prop text and numeric 4.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
                    if (i == 0)
                    {
                        OS_AfterCoolerStep = Res2Str("unused");
                        OS_AfterCoolerStep_Numeric = i;
                    }
                    else if (i > 0 && i < 5)
                    {
                        OS_AfterCoolerStep = string.Format("{0}{1}", i, Res2Str("step"));
                        OS_AfterCoolerStep_Numeric = i;
                    }
                    else if (i == 5)
                    { 
                        OS_AfterCoolerStep = Res2Str("direct_prop");
                        OS_AfterCoolerStep_Numeric = 4;
                    }
                    else if (i == 6)
                    { 
                        OS_AfterCoolerStep = Res2Str("inverse_prop");
                        OS_AfterCoolerStep_Numeric = 4;
                    }
                    else
                    {
                        OS_AfterCoolerStep = "unknown";
                        OS_AfterCoolerStep_Numeric = 0;
                    }
                }
                //Dehumi Alternation
                {
                    // Codes 1 and 2 reuse the general cooling and heating texts.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
                    if(i == 0)
                        OS_DehumiAlternation = Res2Str("unused");
                    else if(i == 1)
                        OS_DehumiAlternation = Res2Str("cooling");
                    else if(i == 2)
                        OS_DehumiAlternation = Res2Str("heating");
                    else
                        OS_DehumiAlternation = "unknown";
                }
                //Heating Step
                {
                    // The raw code is kept as the numeric value even when it is unrecognised,
                    // unlike the after-cooler and pre-cooler codes; Ani_ShowHeating later accepts
                    // only 1 to 7. Codes 1 to 5 are step counts, and 6 and 7 are the proportional
                    // modes.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
                    OS_HeatingStep_Numeric = i;
                    if (i == 0)
                        OS_HeatingStep = Res2Str("unused");
                    else if(i > 0 && i < 6)
                        OS_HeatingStep = string.Format("{0}{1}", i, Res2Str("step"));
                    else if(i == 6)
                        OS_HeatingStep = Res2Str("direct_prop");
                    else if(i == 7)
                        OS_HeatingStep = Res2Str("inverse_prop");
                    else
                        OS_HeatingStep = "unknown";
                }
                //Humi Step
                {
                    // Same pattern as heating with a narrower range: 1 and 2 are steps, 3 and 4
                    // are the proportional modes, and Ani_ShowHumi later accepts 1 to 4.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
                    OS_HumiStep_Numeric = i;
                    if (i == 0)
                        OS_HumiStep = Res2Str("unused");
                    else if(i > 0 && i < 3)
                        OS_HumiStep = string.Format("{0}{1}", i, Res2Str("step"));
                    else if(i == 3)
                        OS_HumiStep = Res2Str("direct_prop");
                    else if(i == 4)
                        OS_HumiStep = Res2Str("inverse_prop");
                    else
                        OS_HumiStep = "unknown";
                }
                //Cooling Humi Control
                {
                    // Only 0 and 1 are valid codes; anything else shows unknown.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
                    if (i == 0)
                        OS_CoolingHumi = Res2Str("unused");
                    else if (i == 1)
                        OS_CoolingHumi = Res2Str("used");
                    else
                        OS_CoolingHumi = "unknown";
                }
                //Schedule Day
                {
                    // Weekday codes run from 0 for Sunday to 6 for Saturday, the same order as the
                    // hour and Use_ blocks that follow.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 270);

                    switch (i)
                    {
                        case 0:
                            Day = Res2Str("sunday");
                            break;
                        case 1:
                            Day = Res2Str("monday");
                            break;
                        case 2:
                            Day = Res2Str("tuesday");
                            break;
                        case 3:
                            Day = Res2Str("wednesday");
                            break;
                        case 4:
                            Day = Res2Str("thursday");
                            break;
                        case 5:
                            Day = Res2Str("friday");
                            break;
                        case 6:
                            Day = Res2Str("saturday");
                            break;
                        default:
                            Day = "unknown";
                            break;
                    }
                }

                // Start hours for Sunday to Saturday at 271 to 277 and finish hours at 278 to 284
                // are stored as raw integers with no range check.
                StartHour_Sunday = Util.CalAddress.mGetConverterAddrToInt16(data, 271);
                StartHour_Monday = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
                StartHour_Tuesday = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
                StartHour_Wednesday = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
                StartHour_Thursday = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
                StartHour_Friday = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
                StartHour_Saturday = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
                FinishHour_Sunday = Util.CalAddress.mGetConverterAddrToInt16(data, 278);
                FinishHour_Monday = Util.CalAddress.mGetConverterAddrToInt16(data, 279);
                FinishHour_Tuesday = Util.CalAddress.mGetConverterAddrToInt16(data, 280);
                FinishHour_Wednesday = Util.CalAddress.mGetConverterAddrToInt16(data, 281);
                FinishHour_Thursday = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
                FinishHour_Friday = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
                FinishHour_Saturday = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
                // Each day's enable flag is true only for a positive value.
                Use_Sunday = Util.CalAddress.mGetConverterAddrToInt16(data, 285) > 0;
                Use_Monday = Util.CalAddress.mGetConverterAddrToInt16(data, 286) > 0;
                Use_Tuesday = Util.CalAddress.mGetConverterAddrToInt16(data, 287) > 0;
                Use_Wednesday = Util.CalAddress.mGetConverterAddrToInt16(data, 288) > 0;
                Use_Thursday = Util.CalAddress.mGetConverterAddrToInt16(data, 289) > 0;
                Use_Friday = Util.CalAddress.mGetConverterAddrToInt16(data, 290) > 0;
                Use_Saturday = Util.CalAddress.mGetConverterAddrToInt16(data, 291) > 0;

                //SF Alarm
                {
                    // Alarm delays follow the same rule as the parameters above, where 0 means
                    // unused. Addresses 297 to 299 and 305 are skipped, so the heater delay comes
                    // from 300 and the halon delay from 306.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 294);
                    AlarmSetting_SF = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //RF Alarm
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 295);
                    AlarmSetting_RF = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //Comp Alarm
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 296);
                    AlarmSetting_Comp = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //Heater Alarm
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 300);
                    AlarmSetting_Heating = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //Humi Alarm
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 301);
                    AlarmSetting_Humi = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //Water Leak Alarm
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 302);
                    AlarmSetting_Leak = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //DP Alarm
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 303);
                    AlarmSetting_DP = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //WaterLevel Alarm
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 304);
                    AlarmSetting_WaterLevel = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //Halon Alarm
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 306);
                    AlarmSetting_Halon = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //Remote Alarm
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 307);
                    AlarmSetting_Remote = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
            }//248~311
            //312
            {
                //Temp Sensor Cal
                {
                    // Calibration offsets in tenths, keeping whatever sign the reader returns, so
                    // -15 gives -1.5℃.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
                    SensorCal_Temp = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Humi Sensor Cal
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
                    SensorCal_Humi = string.Format("{0:F1}%", (double)i * 0.1);
                }
                //Comp1 Accum Time
                {
                    // Hour counters use the UInt16 reader, unlike most fields. The total is
                    // printed without scaling, so 1520 gives 1520 followed by the hours text.
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
                    AccumTime_Comp1 = string.Format("{0}{1}", i, Res2Str("hours"));
                }
                //Comp2 Accum Time
                {
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
                    AccumTime_Comp2 = string.Format("{0}{1}", i, Res2Str("hours"));
                }
                //Comp3 Accum Time
                {
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
                    AccumTime_Comp3 = string.Format("{0}{1}", i, Res2Str("hours"));
                }
                //Comp4 Accum Time
                {
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
                    AccumTime_Comp4 = string.Format("{0}{1}", i, Res2Str("hours"));
                }
                //Heating1 Accum Time
                {
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
                    AccumTime_Heating1 = string.Format("{0}{1}", i, Res2Str("hours"));
                }
                //Heating2 Accum Time
                {
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
                    AccumTime_Heating2 = string.Format("{0}{1}", i, Res2Str("hours"));
                }
                //Heating3 Accum Time
                {
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
                    AccumTime_Heating3 = string.Format("{0}{1}", i, Res2Str("hours"));
                }
                //Heating4 Accum Time
                {
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
                    AccumTime_Heating4 = string.Format("{0}{1}", i, Res2Str("hours"));
                }
                //Heating5 Accum Time
                {
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
                    AccumTime_Heating5 = string.Format("{0}{1}", i, Res2Str("hours"));
                }
                //Humi1 Accum Time
                {
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
                    AccumTime_Humi1 = string.Format("{0}{1}", i, Res2Str("hours"));
                }
                //Humi2 Accum Time
                {
                    int i = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
                    AccumTime_Humi2 = string.Format("{0}{1}", i, Res2Str("hours"));
                }
                //AO1
                {
                    // Each AO function code becomes a label through GetAO, so 5 gives OA and 12
                    // gives unknown.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
                    AO_AO1 = GetAO(i);
                }
                //AO2
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
                    AO_AO2 = GetAO(i);
                }
                //AO3
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
                    AO_AO3 = GetAO(i);
                }
                //AO4
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 328);
                    AO_AO4 = GetAO(i);
                }
                //AO1 Calibration
                {
                    // Calibration values are whole percentages with no scaling.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
                    AO_AO1Cal = string.Format("{0}%", i);
                }
                //AO2 Calibration
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
                    AO_AO2Cal = string.Format("{0}%", i);
                }
                //AO3 Calibration
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
                    AO_AO3Cal = string.Format("{0}%", i);
                }
                //AO4 Calibration
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
                    AO_AO4Cal = string.Format("{0}%", i);
                }
                //Record Lower Limit of Temper
                {
                    // Recording limits are in tenths; the lower limit sits at 333, before the
                    // upper limit at 334, and the humidity pair repeats that order.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
                    Record_TempLowerLimit = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Record Upper Limit of Temper
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
                    Record_TempUpperLimit = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Record Lower Limit of Humi
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
                    Record_HumiLowerLimit = string.Format("{0:F1}%", (double)i * 0.1);
                }
                //Record Upper Limit of Humi
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
                    Record_HumiUpperLimit = string.Format("{0:F1}%", (double)i * 0.1);
                }
                //OS_DO18
                {
                    // Only codes 0 and 1 have texts; any other value shows unknown.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
                    if (i == 0)
                        OS_DO18 = Res2Str("wl");
                    else if (i == 1)
                        OS_DO18 = Res2Str("dehumi");
                    else
                        OS_DO18 = "unknown";
                }
                //Cooling Alternation
                {
                    // The cooling, heating and humidify alternation settings at 339 to 341 share
                    // one mapping: 0 is sequencial_switching, 1 is integral_shift, and anything
                    // else is unknown.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 339);
                    if (i == 0)
                        OS_CoolingAlternation = Res2Str("sequencial_switching");
                    else if (i == 1)
                        OS_CoolingAlternation = Res2Str("integral_shift");
                    else
                        OS_CoolingAlternation = "unknown";
                }
                //Heating Alternation
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 340);
                    if (i == 0)
                        OS_HeatingAlternation = Res2Str("sequencial_switching");
                    else if (i == 1)
                        OS_HeatingAlternation = Res2Str("integral_shift");
                    else
                        OS_HeatingAlternation = "unknown";
                }
                //Humi Alternation
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
                    if (i == 0)
                        OS_HumiAlternation = Res2Str("sequencial_switching");
                    else if (i == 1)
                        OS_HumiAlternation = Res2Str("integral_shift");
                    else
                        OS_HumiAlternation = "unknown";
                }
                //Sensor Setting AHU Air Volume In Lower Limit
                {
                    // Input-range limits use the same scales as the live readings: air volume in
                    // hundredths, so 500 gives 5.00k(㎥/h), and static pressure in tenths.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 345);
                    Sensor_AirVolumeInLowerLimit = string.Format("{0:F2}k(㎥/h)", (double)i * 0.01);
                }
                //Sensor Setting AHU Air Volume In Upper Limit
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 346);
                    Sensor_AirVolumeInUpperLimit = string.Format("{0:F2}k(㎥/h)", (double)i * 0.01);
                }
                //Sensor Setting AHU Static Pressure In Lower Limit
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
                    Sensor_StaticPressureInLowerLimit = string.Format("{0:F1}㎜Aq", (double)i * 0.1);
                }
                //Sensor Setting AHU Static Pressure In Upper Limit
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
                    Sensor_StaticPressureInUpperLimit = string.Format("{0:F1}㎜Aq", (double)i * 0.1);
                }
                //Temper Sensor SA Calibration
                {
                    // Per-sensor calibration offsets for the supply, exhaust and mixed air sensors
                    // at 356 to 361, all in tenths.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
                    SensorCal_SATemp = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Humi Sensor SA Calibration
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
                    SensorCal_SAHumi = string.Format("{0:F1}%", (double)i * 0.1);
                }
                //Temper Sensor EA Calibration
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
                    SensorCal_EATemp = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Humi Sensor EA Calibration
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
                    SensorCal_EAHumi = string.Format("{0:F1}%", (double)i * 0.1);
                }
                //Temper Sensor MA Calibration
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
                    SensorCal_MATemp = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Humi Sensor MA Calibration
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
                    SensorCal_MAHumi = string.Format("{0:F1}%", (double)i * 0.1);
                }
                //Schedule Mode
                {
                    // Schedule use is true only for a positive value.
                    Use_Schedule = Util.CalAddress.mGetConverterAddrToInt16(data, 362) > 0;
                }
                //OA Temperature Setting AHU
                {
                    // The outside-air setpoint and its deviations at 365 to 367 are tenths of ℃.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
                    Setting_OATemp = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //OA Cooling Dev AHU
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
                    Setting_OACoolingDev = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //OA Heating Dev AHU
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
                    Setting_OAHeatingDev = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Pre-Cooler Step AHU
                {
                    // Pre-cooler code 0 means none and 1 to 4 give a step count. Any other code
                    // shows unknown and resets the numeric value to 0, so the naming loop and
                    // Ani_ShowPreCooling ignore it.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
                    OS_PreCooler_Numeric = i;
                    if (i == 0)
                        OS_PreCooler = Res2Str("unused");
                    else if (i >= 1 && i <= 4)
                        OS_PreCooler = string.Format("{0}{1}", i, Res2Str("step"));
                    else
                    {
                        OS_PreCooler = "unknown";
                        OS_PreCooler_Numeric = 0;
                    }
                }
                //Pre-Cooler Delay AHU
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
                    // Uses the same seconds format as the other delays, where 0 means unused.
                    Param_PreCoolerDelay = (i == 0) ? Res2Str("unused") : string.Format("{0}{1}", i, Res2Str("sec"));
                }
                //SensorCal_PreOA();
                {
                    // Pre-OA calibration is in tenths of ℃, while the air-volume and
                    // static-pressure calibrations below use the same scales as their live
                    // readings.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
                    SensorCal_PreOA = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //SensorCal_AirVolume();
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
                    SensorCal_AirVolume = string.Format("{0:F2}k(㎥/h)", (double)i * 0.01);
                }
                //SensorCal_StaticPressure();
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
                    SensorCal_StaticPressure = string.Format("{0:F1}㎜Aq", (double)i * 0.1);
                }
                //SensorCal_AI4();
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
                    // The unit comes from the same Sensor_AI4 text comparison that the AI4 readout
                    // uses.
                    if (Sensor_AI4.Equals(Res2Str("temper_sensor")))
                        SensorCal_AI4 = string.Format("{0:F1}℃", (double)i * 0.1);
                    else if (Sensor_AI4.Equals(Res2Str("pressure_sensor")))
                        SensorCal_AI4 = string.Format("{0:F1}bar", (double)i * 0.1);
                    else
                        SensorCal_AI4 = "unused";
                }
                //System_Halon();
                {
                    // Halon and remote are whole-value tests at 378 and 379 rather than bits of
                    // the 244 word; only a positive value counts as set.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 378);
                    System_Halon = i > 0;
                }
                //System_Remote();
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 379);
                    System_Remote = i > 0;
                }
                //AHU Delay()
                {
                    // The stop delay at 376 takes priority, and the outage-recovery time at 377 is
                    // checked only when the stop delay is not positive. When neither is positive,
                    // the text is empty. For example, 376 = 0 and 377 = 45 give the
                    // remain_time_outage_recovery text, a colon, then 45 and the sec text.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
                    if (i > 0)
                    {
                        Delay = string.Format("{0} : {1}{2}", Res2Str("remain_time_stop_delay"), i, Res2Str("sec"));
                    }
                    else
                    {
                        i = Util.CalAddress.mGetConverterAddrToInt16(data, 377);
                        if (i > 0)
                        {
                            Delay = string.Format("{0} : {1}{2}", Res2Str("remain_time_outage_recovery"), i, Res2Str("sec"));
                        }
                        else
                        {
                            Delay = "";
                        }
                    }
                }
                //Setting_FanRate();
                {
                    // Fan rate is a whole percentage with no scaling.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 380);
                    Setting_FanRate = string.Format("{0}%", i);
                }
                //AlarmSetting_LowAirVolume();
                {
                    // For air-volume alarm limits, 0 is the unused marker; any other value is in
                    // hundredths, so 150 gives 1.50k(㎥/h).
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 381);
                    AlarmSetting_LowAirVolume = (i == 0) ? Res2Str("unused") : string.Format("{0:F2}k(㎥/h)", (double)i * 0.01);
                }
                //AlarmSetting_HighAirVolume();
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 382);
                    AlarmSetting_HighAirVolume = (i == 0) ? Res2Str("unused") : string.Format("{0:F2}k(㎥/h)", (double)i * 0.01);
                }
                //AlarmSetting_LowStaticPressure();
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 383);

                    // For static-pressure limits the unused marker is -901; any other value, zero
                    // included, is shown in tenths.
                    if (i == -901)
                    {
                        AlarmSetting_LowStaticPressure = Res2Str("unused");
                    }
                    else
                    {
                        AlarmSetting_LowStaticPressure = string.Format("{0:F1}㎜Aq", (double)i * 0.1);
                    }
                }
                //AlarmSetting_HighStaticPressure();
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 384);
                    if(i == -901)
                        AlarmSetting_HighStaticPressure = Res2Str("unused");
                    else
                        AlarmSetting_HighStaticPressure = string.Format("{0:F1}㎜Aq", (double)i * 0.1);
                }
                //Damper_Temp();
                {
                    // The damper temperature and its open and close deviations are tenths of ℃.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
                    Damper_Temp = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Damper_OpenDev();
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
                    Damper_OpenDev = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Damper_CloseDev();
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 387);
                    Damper_CloseDev = string.Format("{0:F1}℃", (double)i * 0.1);
                }
                //Damper_OAMinOut();
                {
                    // Outside-air damper minimum and maximum outputs are whole percentages.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 388);
                    Damper_OAMinOut = string.Format("{0}%", i);
                }
                //Damper_OAMaxOut();
                {
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 389);
                    Damper_OAMaxOut = string.Format("{0}%", i);
                }

                //OS_RFUse();
                {
                    // True only for a positive value.
                    int i = Util.CalAddress.mGetConverterAddrToInt16(data, 390);
                    OS_RFUse = i > 0;
                }
            }
            #region COMPRESSOR NAME : 각 실외기 명칭 표시
            {
                // Copies the output flags decoded above into an indexable array, so the loops
                // below can test slot i directly.
                _do_comps[0] = Output_Comp1;
                _do_comps[1] = Output_Comp2;
                _do_comps[2] = Output_Comp3;
                _do_comps[3] = Output_Comp4;

                // Default labels for the four slots. The loops overwrite each slot they reach, and
                // a slot that neither loop reaches keeps this default.
                string[] _compressor = new string[] { Res2Str("comp1"), Res2Str("comp2"), Res2Str("comp3"), Res2Str("comp4") };

                //실외기 몇대 구동하고 있는지
                int _tempCount = 0;
                // _tempCount counts running after-cooler slots, _preRunCount counts running
                // pre-cooler slots, and _preCount is the index of the next free slot.
                int _preRunCount = 0;
                int _preCount = 0;

                int i = 0;
                //냉각기 계산
                //냉각기 b/d
                if (OS_AfterCoolerStep_Numeric > 0)
                {
                    // After-coolers take the first slots. With numeric 2, slots 0 and 1 get the
                    // comp text followed by 1(A/C1) and 2(A/C2), each slot whose output is on adds
                    // one to _tempCount, and _preCount ends at 2.
                    if (OS_AfterCoolerStep_Numeric <= 4)
                    {
                        for (i = 0; i < OS_AfterCoolerStep_Numeric; i++)
                        {
                            _compressor[i] = string.Format("{0}{1}(A/C{2})", Res2Str("comp"), i + 1, i + 1);

                            // A slot is counted only when its output flag is set, so
                            // Ani_AfterCoolingCount reports after-coolers that are running, not
                            // the number configured.
                            if (_do_comps[i])
                                _tempCount++;

                            _preCount = i + 1;
                        }
                    }
                    else if (OS_AfterCoolerStep_Numeric >= 5 && OS_AfterCoolerStep_Numeric <= 6)
                    {
                        for (i = 0; i < 4; i++)
                        {
                            _compressor[i] = string.Format("{0}{1}(A/C{2})", Res2Str("comp"), i + 1, i + 1);

                            if (_do_comps[i])
                                _tempCount++;

                            _preCount = i + 1;
                        }
                    }
                }

                //예냉기 모델
                if (_preCount < 4)
                {
                    // Pre-coolers take the slots after the after-coolers and stop at slot 4, even
                    // when more steps are configured. For example, after-cooler numeric 2 and
                    // pre-cooler numeric 3 label slot 2 as P/C1 and slot 3 as P/C2, and the third
                    // pre-cooler gets no slot.
                    if (OS_PreCooler_Numeric > 0)
                    {
                        //예냉기 b/d
                        if (OS_PreCooler_Numeric <= 4)
                        {
                            for (i = 0; i < OS_PreCooler_Numeric && _preCount < 4; i++)
                            {
                                // The compressor number shown is the slot number, while the P/C
                                // number counts only pre-coolers, so slot 2 gets the comp text
                                // followed by 3(P/C1).
                                _compressor[_preCount] = string.Format("{0}{1}(P/C{2})", Res2Str("comp"), _preCount + 1, i + 1);

                                // Only pre-cooler slots whose output is on are counted; in the
                                // example above, with only Comp3 on among those slots,
                                // _preRunCount ends at 1.
                                if (_do_comps[_preCount])
                                    _preRunCount++;

                                _preCount++;
                            }
                        }
                    }

                }

                // Slots map to DOName_Comp1 to DOName_Comp4 in index order.
                DOName_Comp1 = _compressor[0];
                DOName_Comp2 = _compressor[1];
                DOName_Comp3 = _compressor[2];
                DOName_Comp4 = _compressor[3];

                // The cooling running flags come from counts of energised slots, but the heating
                // and humidify running flags come from the current step values read earlier.
                Ani_IsRunAfterCooling = (_tempCount > 0);
                Ani_IsRunPreCooling = (_preRunCount > 0);
                Ani_IsRunHeating = (Step_Heating > 0);
                Ani_IsRunHumi = (Step_Humi > 0);

                Ani_AfterCoolingCount = _tempCount;
                Ani_PreCoolingCount = _preRunCount;

                // Show flags depend only on configuration: after-cooler and pre-cooler numeric
                // values above 0, heating codes 1 to 7 and humidify codes 1 to 4.
                Ani_ShowAfterCooling = (OS_AfterCoolerStep_Numeric > 0);
                Ani_ShowPreCooling = (OS_PreCooler_Numeric > 0);
                Ani_ShowHeating = (OS_HeatingStep_Numeric >= 1) && (OS_HeatingStep_Numeric <= 7);
                Ani_ShowHumi = (OS_HumiStep_Numeric >= 1) && (OS_HumiStep_Numeric <= 4);
            }
            #endregion
            // The auto-properties raise nothing when they are set, so this single call is what
            // tells listeners that values changed; an empty property name conventionally stands
            // for all properties.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Puts the model into its no-data state: measured doubles become NaN, flags false,
        /// counters 0 and texts empty, and then it raises the same single notification as Update.
        /// _do_comps is not cleared here, and Update rewrites it before reading it.
        /// </summary>
        public void Init()
        {
            // NaN rather than 0 keeps a missing reading distinct from a real 0.0 value.
            Temp = double.NaN;
            Humi = double.NaN;
            SATemp = double.NaN;
            SAHumi = double.NaN;
            EATemp = double.NaN;
            EAHumi = double.NaN;
            MATemp = double.NaN;
            MAHumi = double.NaN;
            PreTemp = double.NaN;
            Output_SF = false;
            Output_RF = false;
            Output_SV1 = false;
            Output_Comp1 = false;
            Output_SV2 = false;
            Output_Comp2 = false;
            Output_SV3 = false;
            Output_Comp3 = false;
            Output_SV4 = false;
            Output_Comp4 = false;
            Output_Heater1 = false;
            Output_Heater2 = false;
            Output_Heater3 = false;
            Output_Heater4 = false;
            Output_Heater5 = false;
            Output_Humi1 = false;
            Output_Humi2 = false;
            Output_WL = false;
            Output_WaterSupply = false;
            System_Run = false;
            System_Cooling = false;
            System_Heating = false;
            System_Humi = false;
            System_Dehumi = false;
            System_PreHeating = false;
            System_PreCooling = false;
            System_Remote = false;
            System_Halon = false;
            System_ReservationRun = false;
            Alarm_SF = false;
            Alarm_RF = false;
            Alarm_HighAirVolume = false;
            Alarm_LowAirVolume = false;
            Alarm_AI1Sensor = false;
            Alarm_AirVolumeSensor = false;
            Alarm_StaticPressureSensor = false;
            Alarm_AI4Sensor = false;
            Alarm_TemperSensor = false;
            Alarm_HumiSensor = false;
            Alarm_Comp1 = false;
            Alarm_Comp2 = false;
            Alarm_Comp3 = false;
            Alarm_Comp4 = false;
            Alarm_SATempSensor = false;
            Alarm_SAHumiSensor = false;
            Alarm_EATempSensor = false;
            Alarm_EAHumiSensor = false;
            Alarm_MATempSensor = false;
            Alarm_MAHumiSensor = false;
            Alarm_Heater = false;
            Alarm_Humidifier = false;
            Alarm_WaterLeak = false;
            Alarm_WaterLevelBarConnect = false;
            Alarm_LowStaticPressure = false;
            Alarm_HighStaticPressure = false;
            Alarm_WaterSupply = false;
            Alarm_LowTemper = false;
            Alarm_HighTemper = false;
            Alarm_LowHumi = false;
            Alarm_HighHumi = false;
            Alarm_DP = false;
            // Texts become empty rather than the unused or unknown texts Update would produce, so
            // a cleared model shows blanks.
            Analog_AO1 = string.Empty;
            Analog_AO2 = string.Empty;
            Analog_AO3 = string.Empty;
            Analog_AO4 = string.Empty;
            Analog_AI1 = string.Empty;
            Analog_AI2 = string.Empty;
            Analog_AI3 = string.Empty;
            Analog_AI4 = string.Empty;
            Step_Cooling = 0;
            Step_Heating = 0;
            Step_Humi = 0;
            Step_Dehumi = 0;
            Prop_Cooling = string.Empty;
            Prop_Heating = string.Empty;
            Prop_Humi = string.Empty;
            Prop_Dehumi = string.Empty;
            Prop_PreHeating = string.Empty;
            AccumTime_Comp1 = string.Empty;
            AccumTime_Comp2 = string.Empty;
            AccumTime_Comp3 = string.Empty;
            AccumTime_Comp4 = string.Empty;
            AccumTime_Humi1 = string.Empty;
            AccumTime_Humi2 = string.Empty;
            AccumTime_Heating1 = string.Empty;
            AccumTime_Heating2 = string.Empty;
            AccumTime_Heating3 = string.Empty;
            AccumTime_Heating4 = string.Empty;
            AccumTime_Heating5 = string.Empty;
            Setting_Temp = string.Empty;
            Setting_Humi = string.Empty;
            Setting_CoolingDev = string.Empty;
            Setting_HeatingDev = string.Empty;
            Setting_HumiDev = string.Empty;
            Setting_DehumiDev = string.Empty;
            Setting_OATemp = string.Empty;
            Setting_OACoolingDev = string.Empty;
            Setting_OAHeatingDev = string.Empty;
            Setting_FanRate = string.Empty;
            Damper_Temp = string.Empty;
            Damper_OpenDev = string.Empty;
            Damper_CloseDev = string.Empty;
            Damper_OAMinOut = string.Empty;
            Damper_OAMaxOut = string.Empty;
            Param_OutageRecovery = string.Empty;
            Param_StopDelay = string.Empty;
            Param_CoolingDelay = string.Empty;
            Param_HeatingDelay = string.Empty;
            Param_HumiDelay = string.Empty;
            Param_PumpDown = string.Empty;
            Param_DeHumiStopTemp = string.Empty;
            Param_PreCoolerDelay = string.Empty;
            OS_AfterCoolerStep = string.Empty;
            OS_HeatingStep = string.Empty;
            OS_HumiStep = string.Empty;
            OS_CoolingAlternation = string.Empty;
            OS_HeatingAlternation = string.Empty;
            OS_HumiAlternation = string.Empty;
            OS_DehumiAlternation = string.Empty;
            OS_CoolingHumi = string.Empty;
            OS_DO18 = string.Empty;
            OS_PreCooler = string.Empty;
            OS_RFUse = false;
            OS_AfterCoolerStep_Numeric = 0;
            OS_PreCooler_Numeric = 0;
            AlarmSetting_SF = string.Empty;
            AlarmSetting_RF = string.Empty;
            AlarmSetting_Comp = string.Empty;
            AlarmSetting_Heating = string.Empty;
            AlarmSetting_Humi = string.Empty;
            AlarmSetting_Leak = string.Empty;
            AlarmSetting_DP = string.Empty;
            AlarmSetting_Halon = string.Empty;
            AlarmSetting_Remote = string.Empty;
            AlarmSetting_LowTemp = string.Empty;
            AlarmSetting_HighTemp = string.Empty;
            AlarmSetting_LowHumi = string.Empty;
            AlarmSetting_HighHumi = string.Empty;
            AlarmSetting_WaterLevel = string.Empty;
            AlarmSetting_LowAirVolume = string.Empty;
            AlarmSetting_HighAirVolume = string.Empty;
            AlarmSetting_LowStaticPressure = string.Empty;
            AlarmSetting_HighStaticPressure = string.Empty;
            Record_TempUpperLimit = string.Empty;
            Record_TempLowerLimit = string.Empty;
            Record_HumiUpperLimit = string.Empty;
            Record_HumiLowerLimit = string.Empty;
            Sensor_SA = false;
            Sensor_EA = false;
            Sensor_MA = false;
            Sensor_AI1 = false;
            Sensor_AirVolume = false;
            Sensor_StaticPressure = false;
            Sensor_AI4 = string.Empty;
            Sensor_AirVolumeInLowerLimit = string.Empty;
            Sensor_AirVolumeInUpperLimit = string.Empty;
            Sensor_StaticPressureInLowerLimit = string.Empty;
            Sensor_StaticPressureInUpperLimit = string.Empty;
            AO_AO1 = string.Empty;
            AO_AO2 = string.Empty;
            AO_AO3 = string.Empty;
            AO_AO4 = string.Empty;
            AO_AO1Cal = string.Empty;
            AO_AO2Cal = string.Empty;
            AO_AO3Cal = string.Empty;
            AO_AO4Cal = string.Empty;
            SensorCal_Temp = string.Empty;
            SensorCal_Humi = string.Empty;
            SensorCal_SATemp = string.Empty;
            SensorCal_SAHumi = string.Empty;
            SensorCal_EATemp = string.Empty;
            SensorCal_EAHumi = string.Empty;
            SensorCal_MATemp = string.Empty;
            SensorCal_MAHumi = string.Empty;
            SensorCal_PreOA = string.Empty;
            SensorCal_AirVolume = string.Empty;
            SensorCal_StaticPressure = string.Empty;
            SensorCal_AI4 = string.Empty;
            Use_Schedule = false;
            Day = string.Empty;
            StartHour_Sunday = 0;
            StartHour_Monday = 0;
            StartHour_Tuesday = 0;
            StartHour_Wednesday = 0;
            StartHour_Thursday = 0;
            StartHour_Friday = 0;
            StartHour_Saturday = 0;
            FinishHour_Sunday = 0;
            FinishHour_Monday = 0;
            FinishHour_Tuesday = 0;
            FinishHour_Wednesday = 0;
            FinishHour_Thursday = 0;
            FinishHour_Friday = 0;
            FinishHour_Saturday = 0;
            Use_Sunday = false;
            Use_Monday = false;
            Use_Tuesday = false;
            Use_Wednesday = false;
            Use_Thursday = false;
            Use_Friday = false;
            Use_Saturday = false;
            Delay = string.Empty;
            OS_HeatingStep_Numeric = 0;
            OS_HumiStep_Numeric = 0;
            // Compressor labels are emptied rather than set to the default comp names; the next
            // Update rebuilds them.
            DOName_Comp1 = string.Empty;
            DOName_Comp2 = string.Empty;
            DOName_Comp3 = string.Empty;
            DOName_Comp4 = string.Empty;
            Ani_IsRunAfterCooling = false;
            Ani_IsRunPreCooling = false;
            Ani_IsRunHeating = false;
            Ani_IsRunHumi = false;
            Ani_AfterCoolingCount = 0;
            Ani_PreCoolingCount = 0;
            Ani_ShowPreCooling = false;
            Ani_ShowAfterCooling = false;
            Ani_ShowHeating = false;
            Ani_ShowHumi = false;
            // Same all-properties notification as at the end of Update, so bound views pick up the
            // reset values in one pass.
            OnPropertyChanged("");
        }
    }
}
