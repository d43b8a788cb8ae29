/*
 * Turns one raw register snapshot from a climate-control unit into the strings, flags and numbers
 * that a detail screen binds to. Update is the only way in: it reads 16-bit register values and
 * single bits from the byte buffer through Util.CalAddress, adds units and Res2Str resource text,
 * and writes the results into the private arrays declared at the end of the class. Each public
 * property is a plain get/set on one slot of one of those arrays, so a property's meaning is fixed
 * by the slot that Update writes. Init blanks most of the arrays. Update and Init each end with a
 * single OnPropertyChanged call, made after all of their writes.
 */
using Facilities;
using System;

namespace XProtocol.DetailView.Models
{
    class DV_HVACDDC470PreCoolingPellaRixOEMPre3After3V101Model : DetailViewModelBase
    {
        /// <summary>
        /// Holds the controller clock as display text. Update builds it from seven registers and
        /// Init blanks it.
        /// </summary>
        private string _clock;
        /// <summary>
        /// Update sets this whenever the value it reads into PreHeatingProp is above zero. Unlike
        /// the other animation flags it has no backing array, and Init leaves it as it is.
        /// </summary>
        private bool _aniPreHeating;

        /// <summary>
        /// Text of the form year/xx/xx hh:mm:ss(weekday). Before the first Update or Init the
        /// backing field is null.
        /// </summary>
        public string Clock
        {
            get
            {
                return _clock;
            }
            set
            {
                _clock = value;
            }
        }


        /// <summary>
        /// The Output_ properties expose the 20 slots of _outputs, filled from the bit flags of
        /// words 207 to 209. SF, RF and SV1 are slots 0 to 2. From there on each SV flag is
        /// followed by its Comp flag, so compressor n sits at slot 1 + 2n. Update relies on that
        /// spacing when it counts running units.
        /// </summary>
        public bool Output_SF
        {
            get
            {
                return _outputs[0];
            }
            set
            {
                _outputs[0] = value;
            }
        }
        public bool Output_RF
        {
            get
            {
                return _outputs[1];
            }
            set
            {
                _outputs[1] = value;
            }
        }
        public bool Output_SV1
        {
            get
            {
                return _outputs[2];
            }
            set
            {
                _outputs[2] = value;
            }
        }
        public bool Output_Comp1
        {
            get
            {
                return _outputs[3];
            }
            set
            {
                _outputs[3] = value;
            }
        }
        /// <summary>
        /// Label for the first of six compressor positions. Update rebuilds all six names on every
        /// call from the two unit counts: A/C units first, then P/C units, then the reserve text
        /// for the remaining positions. Init does not clear them.
        /// </summary>
        public string Output_Comp1Name
        {
            get
            {
                return _compName[0];
            }
            set
            {
                _compName[0] = value;
            }
        }
        public bool Output_SV2
        {
            get
            {
                return _outputs[4];
            }
            set
            {
                _outputs[4] = value;
            }
        }
        public bool Output_Comp2
        {
            get
            {
                return _outputs[5];
            }
            set
            {
                _outputs[5] = value;
            }
        }
        public string Output_Comp2Name
        {
            get
            {
                return _compName[1];
            }
            set
            {
                _compName[1] = value;
            }
        }
        public bool Output_SV3
        {
            get
            {
                return _outputs[6];
            }
            set
            {
                _outputs[6] = value;
            }
        }
        public bool Output_Comp3
        {
            get
            {
                return _outputs[7];
            }
            set
            {
                _outputs[7] = value;
            }
        }
        public string Output_Comp3Name
        {
            get
            {
                return _compName[2];
            }
            set
            {
                _compName[2] = value;
            }
        }
        public bool Output_SV4
        {
            get
            {
                return _outputs[8];
            }
            set
            {
                _outputs[8] = value;
            }
        }
        public bool Output_Comp4
        {
            get
            {
                return _outputs[9];
            }
            set
            {
                _outputs[9] = value;
            }
        }
        public string Output_Comp4Name
        {
            get
            {
                return _compName[3];
            }
            set
            {
                _compName[3] = value;
            }
        }
        public bool Output_SV5
        {
            get
            {
                return _outputs[10];
            }
            set
            {
                _outputs[10] = value;
            }
        }
        public bool Output_Comp5
        {
            get
            {
                return _outputs[11];
            }
            set
            {
                _outputs[11] = value;
            }
        }
        public string Output_Comp5Name
        {
            get
            {
                return _compName[4];
            }
            set
            {
                _compName[4] = value;
            }
        }
        public bool Output_SV6
        {
            get
            {
                return _outputs[12];
            }
            set
            {
                _outputs[12] = value;
            }
        }
        public bool Output_Comp6
        {
            get
            {
                return _outputs[13];
            }
            set
            {
                _outputs[13] = value;
            }
        }
        public string Output_Comp6Name
        {
            get
            {
                return _compName[5];
            }
            set
            {
                _compName[5] = value;
            }
        }
        public bool Output_RH
        {
            get
            {
                return _outputs[14];
            }
            set
            {
                _outputs[14] = value;
            }
        }
        public bool Output_HH1
        {
            get
            {
                return _outputs[15];
            }
            set
            {
                _outputs[15] = value;
            }
        }
        public bool Output_HH2
        {
            get
            {
                return _outputs[16];
            }
            set
            {
                _outputs[16] = value;
            }
        }
        public bool Output_WLDH
        {
            get
            {
                return _outputs[17];
            }
            set
            {
                _outputs[17] = value;
            }
        }
        public bool Output_WaterSupply
        {
            get
            {
                return _outputs[18];
            }
            set
            {
                _outputs[18] = value;
            }
        }
        public bool Output_Alarm
        {
            get
            {
                return _outputs[19];
            }
            set
            {
                _outputs[19] = value;
            }
        }

        /// <summary>
        /// Temp, Humi and the other string properties in this block return the formatted text in
        /// their _instant slot. Each Numeric_ twin returns the _nInstant slot with the same index.
        /// Update and Init write both arrays together, so slot n of one always belongs to the same
        /// register as slot n of the other.
        /// </summary>
        public string Temp
        {
            get
            {
                return _instant[0];
            }
            set
            {
                _instant[0] = value;
            }
        }
        /// <summary>
        /// Holds the raw register value, not the scaled one. A reading of 235 is stored here as
        /// 235, while Temp shows 23.5℃. Numeric_Humi works the same way. The outdoor, exhaust, mix
        /// and PreOATemp twins store the already scaled number instead. Init sets every numeric
        /// slot to Double.MinValue.
        /// </summary>
        public Double Numeric_Temp
        {
            get
            {
                return _nInstant[0];
            }
            set
            {
                _nInstant[0] = value;
            }
        }
        public string Humi
        {
            get
            {
                return _instant[1];
            }
            set
            {
                _instant[1] = value;
            }
        }
        public Double Numeric_Humi
        {
            get
            {
                return _nInstant[1];
            }
            set
            {
                _nInstant[1] = value;
            }
        }
        /// <summary>
        /// AO1 to AO4 show the register value unchanged, followed by a percent sign. No scaling is
        /// applied.
        /// </summary>
        public string AO1
        {
            get
            {
                return _instant[2];
            }
            set
            {
                _instant[2] = value;
            }
        }
        public Double Numeric_AO1
        {
            get
            {
                return _nInstant[2];
            }
            set
            {
                _nInstant[2] = value;
            }
        }
        public string AO2
        {
            get
            {
                return _instant[3];
            }
            set
            {
                _instant[3] = value;
            }
        }
        public Double Numeric_AO2
        {
            get
            {
                return _nInstant[3];
            }
            set
            {
                _nInstant[3] = value;
            }
        }
        public string AO3
        {
            get
            {
                return _instant[4];
            }
            set
            {
                _instant[4] = value;
            }
        }
        public Double Numeric_AO3
        {
            get
            {
                return _nInstant[4];
            }
            set
            {
                _nInstant[4] = value;
            }
        }
        public string AO4
        {
            get
            {
                return _instant[5];
            }
            set
            {
                _instant[5] = value;
            }
        }
        public Double Numeric_AO4
        {
            get
            {
                return _nInstant[5];
            }
            set
            {
                _nInstant[5] = value;
            }
        }
        /// <summary>
        /// The four step properties show the register value followed by the localized step text.
        /// </summary>
        public string DehumiStep
        {
            get
            {
                return _instant[6];
            }
            set
            {
                _instant[6] = value;
            }
        }
        public Double Numeric_DehumiStep
        {
            get
            {
                return _nInstant[6];
            }
            set
            {
                _nInstant[6] = value;
            }
        }
        public string CoolingStep
        {
            get
            {
                return _instant[7];
            }
            set
            {
                _instant[7] = value;
            }
        }
        public Double Numeric_CoolingStep
        {
            get
            {
                return _nInstant[7];
            }
            set
            {
                _nInstant[7] = value;
            }
        }
        public string HeatingStep
        {
            get
            {
                return _instant[8];
            }
            set
            {
                _instant[8] = value;
            }
        }
        public Double Numeric_HeatingStep
        {
            get
            {
                return _nInstant[8];
            }
            set
            {
                _nInstant[8] = value;
            }
        }
        public string HumiStep
        {
            get
            {
                return _instant[9];
            }
            set
            {
                _instant[9] = value;
            }
        }
        public Double Numeric_HumiStep
        {
            get
            {
                return _nInstant[9];
            }
            set
            {
                _nInstant[9] = value;
            }
        }
        /// <summary>
        /// Unlike Temp, this value is multiplied by 0.1 before it is stored, so Numeric_OATemp is
        /// 23.5 for a reading of 235.
        /// </summary>
        public string OATemp
        {
            get
            {
                return _instant[10];
            }
            set
            {
                _instant[10] = value;
            }
        }
        /// <summary>
        /// Holds degrees, not tenths. Code that compares it with Numeric_Temp must scale one of the
        /// two values first.
        /// </summary>
        public Double Numeric_OATemp
        {
            get
            {
                return _nInstant[10];
            }
            set
            {
                _nInstant[10] = value;
            }
        }
        public string OAHumi
        {
            get
            {
                return _instant[11];
            }
            set
            {
                _instant[11] = value;
            }
        }
        public Double Numeric_OAHumi
        {
            get
            {
                return _nInstant[11];
            }
            set
            {
                _nInstant[11] = value;
            }
        }
        public string EATemp
        {
            get
            {
                return _instant[12];
            }
            set
            {
                _instant[12] = value;
            }
        }
        public Double Numeric_EATemp
        {
            get
            {
                return _nInstant[12];
            }
            set
            {
                _nInstant[12] = value;
            }
        }
        public string EAHumi
        {
            get
            {
                return _instant[13];
            }
            set
            {
                _instant[13] = value;
            }
        }
        public Double Numeric_EAHumi
        {
            get
            {
                return _nInstant[13];
            }
            set
            {
                _nInstant[13] = value;
            }
        }
        public string MixTemp
        {
            get
            {
                return _instant[14];
            }
            set
            {
                _instant[14] = value;
            }
        }
        public Double Numeric_MixTemp
        {
            get
            {
                return _nInstant[14];
            }
            set
            {
                _nInstant[14] = value;
            }
        }
        public string MixHumi
        {
            get
            {
                return _instant[15];
            }
            set
            {
                _instant[15] = value;
            }
        }
        public Double Numeric_MixHumi
        {
            get
            {
                return _nInstant[15];
            }
            set
            {
                _nInstant[15] = value;
            }
        }
        /// <summary>
        /// The five proportional outputs, from CoolingProp to PreHeatingProp, are shown as raw
        /// percentages.
        /// </summary>
        public string CoolingProp
        {
            get
            {
                return _instant[16];
            }
            set
            {
                _instant[16] = value;
            }
        }
        public Double Numeric_CoolingProp
        {
            get
            {
                return _nInstant[16];
            }
            set
            {
                _nInstant[16] = value;
            }
        }
        public string HeatingProp
        {
            get
            {
                return _instant[17];
            }
            set
            {
                _instant[17] = value;
            }
        }
        public Double Numeric_HeatingProp
        {
            get
            {
                return _nInstant[17];
            }
            set
            {
                _nInstant[17] = value;
            }
        }
        public string HumiProp
        {
            get
            {
                return _instant[18];
            }
            set
            {
                _instant[18] = value;
            }
        }
        public Double Numeric_HumiProp
        {
            get
            {
                return _nInstant[18];
            }
            set
            {
                _nInstant[18] = value;
            }
        }
        public string DehumiProp
        {
            get
            {
                return _instant[19];
            }
            set
            {
                _instant[19] = value;
            }
        }
        public Double Numeric_DehumiProp
        {
            get
            {
                return _nInstant[19];
            }
            set
            {
                _nInstant[19] = value;
            }
        }
        /// <summary>
        /// This reading also drives AniPreHeating: any value above zero turns that flag on during
        /// Update.
        /// </summary>
        public string PreHeatingProp
        {
            get
            {
                return _instant[20];
            }
            set
            {
                _instant[20] = value;
            }
        }
        public Double Numeric_PreHeatingProp
        {
            get
            {
                return _nInstant[20];
            }
            set
            {
                _nInstant[20] = value;
            }
        }
        public string PreOATemp
        {
            get
            {
                return _instant[21];
            }
            set
            {
                _instant[21] = value;
            }
        }
        public Double Numeric_PreOATemp
        {
            get
            {
                return _nInstant[21];
            }
            set
            {
                _nInstant[21] = value;
            }
        }
        /// <summary>
        /// AI1 is always shown as a temperature in tenths of a degree. Unlike AI2 to AI4, it has no
        /// type register.
        /// </summary>
        public string AI1
        {
            get
            {
                return _instant[22];
            }
            set
            {
                _instant[22] = value;
            }
        }
        public Double Numeric_AI1
        {
            get
            {
                return _nInstant[22];
            }
            set
            {
                _nInstant[22] = value;
            }
        }
        /// <summary>
        /// The text for AI2 to AI4 depends on the type register of the same input. Type 0 gives the
        /// unused text, 1 a temperature, 2 a pressure in bar, and any other type the string
        /// "unknown;". The numeric twin keeps the raw reading whatever the type.
        /// </summary>
        public string AI2
        {
            get
            {
                return _instant[23];
            }
            set
            {
                _instant[23] = value;
            }
        }
        public Double Numeric_AI2
        {
            get
            {
                return _nInstant[23];
            }
            set
            {
                _nInstant[23] = value;
            }
        }
        public string AI3
        {
            get
            {
                return _instant[24];
            }
            set
            {
                _instant[24] = value;
            }
        }
        public Double Numeric_AI3
        {
            get
            {
                return _nInstant[24];
            }
            set
            {
                _nInstant[24] = value;
            }
        }
        public string AI4
        {
            get
            {
                return _instant[25];
            }
            set
            {
                _instant[25] = value;
            }
        }
        public Double Numeric_AI4
        {
            get
            {
                return _nInstant[25];
            }
            set
            {
                _nInstant[25] = value;
            }
        }

        /// <summary>
        /// Seven of the System_ flags come from the two bytes of word 244: run, cooling, heating,
        /// humi, dehumi, pre cooling and pre heating. Halon and RemoteStop each come from a
        /// separate register.
        /// </summary>
        public bool System_Run
        {
            get
            {
                return _systems[0];
            }
            set
            {
                _systems[0] = value;
            }
        }
        public bool System_Cooling
        {
            get
            {
                return _systems[1];
            }
            set
            {
                _systems[1] = value;
            }
        }
        public bool System_Heating
        {
            get
            {
                return _systems[2];
            }
            set
            {
                _systems[2] = value;
            }
        }
        public bool System_Humi
        {
            get
            {
                return _systems[3];
            }
            set
            {
                _systems[3] = value;
            }
        }
        public bool System_Dehumi
        {
            get
            {
                return _systems[4];
            }
            set
            {
                _systems[4] = value;
            }
        }
        public bool System_PreCooling
        {
            get
            {
                return _systems[5];
            }
            set
            {
                _systems[5] = value;
            }
        }
        /// <summary>
        /// Pre cooling and pre heating are read from the other byte of word 244, not the byte that
        /// holds the first five flags.
        /// </summary>
        public bool System_PreHeating
        {
            get
            {
                return _systems[6];
            }
            set
            {
                _systems[6] = value;
            }
        }
        /// <summary>
        /// Set when register 378 is above zero, not from a bit in word 244.
        /// </summary>
        public bool System_Halon
        {
            get
            {
                return _systems[7];
            }
            set
            {
                _systems[7] = value;
            }
        }
        public bool System_RemoteStop
        {
            get
            {
                return _systems[8];
            }
            set
            {
                _systems[8] = value;
            }
        }

        /// <summary>
        /// The 32 Alarm_ slots follow the bit layout of words 245 and 246, not a grouping by
        /// device. Each word supplies 16 flags, eight from each of its two bytes.
        /// </summary>
        public bool Alarm_SF
        {
            get
            {
                return _alarms[0];
            }
            set
            {
                _alarms[0] = value;
            }
        }
        public bool Alarm_RF
        {
            get
            {
                return _alarms[1];
            }
            set
            {
                _alarms[1] = value;
            }
        }
        /// <summary>
        /// Sits at slot 2, between the fan alarms and the sensor alarms, because that is the bit it
        /// is read from. Comp1 to Comp4 are at slots 10 to 13.
        /// </summary>
        public bool Alarm_Comp5
        {
            get
            {
                return _alarms[2];
            }
            set
            {
                _alarms[2] = value;
            }
        }
        public bool Alarm_Comp6
        {
            get
            {
                return _alarms[3];
            }
            set
            {
                _alarms[3] = value;
            }
        }
        public bool Alarm_AI1_Sensor
        {
            get
            {
                return _alarms[4];
            }
            set
            {
                _alarms[4] = value;
            }
        }
        public bool Alarm_AI2_Sensor
        {
            get
            {
                return _alarms[5];
            }
            set
            {
                _alarms[5] = value;
            }
        }
        public bool Alarm_AI3_Sensor
        {
            get
            {
                return _alarms[6];
            }
            set
            {
                _alarms[6] = value;
            }
        }
        public bool Alarm_AI4_Sensor
        {
            get
            {
                return _alarms[7];
            }
            set
            {
                _alarms[7] = value;
            }
        }
        /// <summary>
        /// First alarm taken from the byte at the word's own position, not from index + 1.
        /// </summary>
        public bool Alarm_TempSensor
        {
            get
            {
                return _alarms[8];
            }
            set
            {
                _alarms[8] = value;
            }
        }
        public bool Alarm_HumiSensor
        {
            get
            {
                return _alarms[9];
            }
            set
            {
                _alarms[9] = value;
            }
        }
        public bool Alarm_Comp1
        {
            get
            {
                return _alarms[10];
            }
            set
            {
                _alarms[10] = value;
            }
        }
        public bool Alarm_Comp2
        {
            get
            {
                return _alarms[11];
            }
            set
            {
                _alarms[11] = value;
            }
        }
        public bool Alarm_Comp3
        {
            get
            {
                return _alarms[12];
            }
            set
            {
                _alarms[12] = value;
            }
        }
        public bool Alarm_Comp4
        {
            get
            {
                return _alarms[13];
            }
            set
            {
                _alarms[13] = value;
            }
        }
        public bool Alarm_Heater
        {
            get
            {
                return _alarms[14];
            }
            set
            {
                _alarms[14] = value;
            }
        }
        public bool Alarm_Humidifier
        {
            get
            {
                return _alarms[15];
            }
            set
            {
                _alarms[15] = value;
            }
        }
        /// <summary>
        /// Slots 16 to 31 come from word 246: low byte order first, then the byte at the word's
        /// position.
        /// </summary>
        public bool Alarm_WaterLeak
        {
            get
            {
                return _alarms[16];
            }
            set
            {
                _alarms[16] = value;
            }
        }
        public bool Alarm_WaterLevel
        {
            get
            {
                return _alarms[17];
            }
            set
            {
                _alarms[17] = value;
            }
        }
        public bool Alarm_WaterLevelLow
        {
            get
            {
                return _alarms[18];
            }
            set
            {
                _alarms[18] = value;
            }
        }
        public bool Alarm_TempLow
        {
            get
            {
                return _alarms[19];
            }
            set
            {
                _alarms[19] = value;
            }
        }
        public bool Alarm_TempHigh
        {
            get
            {
                return _alarms[20];
            }
            set
            {
                _alarms[20] = value;
            }
        }
        public bool Alarm_HumiLow
        {
            get
            {
                return _alarms[21];
            }
            set
            {
                _alarms[21] = value;
            }
        }
        public bool Alarm_HumiHigh
        {
            get
            {
                return _alarms[22];
            }
            set
            {
                _alarms[22] = value;
            }
        }
        public bool Alarm_WaterSupply
        {
            get
            {
                return _alarms[23];
            }
            set
            {
                _alarms[23] = value;
            }
        }
        public bool Alarm_DP
        {
            get
            {
                return _alarms[24];
            }
            set
            {
                _alarms[24] = value;
            }
        }
        public bool Alarm_Comm
        {
            get
            {
                return _alarms[25];
            }
            set
            {
                _alarms[25] = value;
            }
        }
        public bool Alarm_OATempSensor
        {
            get
            {
                return _alarms[26];
            }
            set
            {
                _alarms[26] = value;
            }
        }
        public bool Alarm_OAHumiSensor
        {
            get
            {
                return _alarms[27];
            }
            set
            {
                _alarms[27] = value;
            }
        }
        public bool Alarm_EATempSensor
        {
            get
            {
                return _alarms[28];
            }
            set
            {
                _alarms[28] = value;
            }
        }
        public bool Alarm_EAHumiSensor
        {
            get
            {
                return _alarms[29];
            }
            set
            {
                _alarms[29] = value;
            }
        }
        public bool Alarm_MixTempSensor
        {
            get
            {
                return _alarms[30];
            }
            set
            {
                _alarms[30] = value;
            }
        }
        public bool Alarm_MixHumiSensor
        {
            get
            {
                return _alarms[31];
            }
            set
            {
                _alarms[31] = value;
            }
        }

        /// <summary>
        /// Setpoints and deviations are stored only as text, with one decimal and a unit. They have
        /// no numeric twin.
        /// </summary>
        public string Setting_Temp
        {
            get
            {
                return _settings[0];
            }
            set
            {
                _settings[0] = value;
            }
        }
        public string Setting_Humi
        {
            get
            {
                return _settings[1];
            }
            set
            {
                _settings[1] = value;
            }
        }
        public string Setting_OATemp
        {
            get
            {
                return _settings[2];
            }
            set
            {
                _settings[2] = value;
            }
        }
        /// <summary>
        /// The cooling and heating deviations use ℃ and the humi and dehumi deviations use %. The
        /// two OA deviations come from registers 366 and 367.
        /// </summary>
        public string SettingDev_Cooling
        {
            get
            {
                return _dev[0];
            }
            set
            {
                _dev[0] = value;
            }
        }
        public string SettingDev_Heating
        {
            get
            {
                return _dev[1];
            }
            set
            {
                _dev[1] = value;
            }
        }
        public string SettingDev_Humi
        {
            get
            {
                return _dev[2];
            }
            set
            {
                _dev[2] = value;
            }
        }
        public string SettingDev_Dehumi
        {
            get
            {
                return _dev[3];
            }
            set
            {
                _dev[3] = value;
            }
        }
        public string SettingDev_OACooling
        {
            get
            {
                return _dev[4];
            }
            set
            {
                _dev[4] = value;
            }
        }
        public string SettingDev_OAHeating
        {
            get
            {
                return _dev[5];
            }
            set
            {
                _dev[5] = value;
            }
        }
        /// <summary>
        /// The four damper values are raw percentages. Registers 345 to 348 map to OA, RA, EA and
        /// SA in that order, so slot 1 (EA) is filled from the third register and slot 2 (RA) from
        /// the second.
        /// </summary>
        public string SettingDamper_OA
        {
            get
            {
                return _damper[0];
            }
            set
            {
                _damper[0] = value;
            }
        }
        public string SettingDamper_EA
        {
            get
            {
                return _damper[1];
            }
            set
            {
                _damper[1] = value;
            }
        }
        public string SettingDamper_RA
        {
            get
            {
                return _damper[2];
            }
            set
            {
                _damper[2] = value;
            }
        }
        public string SettingDamper_SA
        {
            get
            {
                return _damper[3];
            }
            set
            {
                _damper[3] = value;
            }
        }

        /// <summary>
        /// A delay parameter shows the unused text when its register is zero, and otherwise the
        /// whole number of seconds. Slots 0 to 2 and 4 to 6 come from registers 248 to 253 in
        /// order. Slot 3 is filled later, from register 369.
        /// </summary>
        public string SettingParam_OutageRecovery
        {
            get
            {
                return _param[0];
            }
            set
            {
                _param[0] = value;
            }
        }
        public string SettingParam_StopDelay
        {
            get
            {
                return _param[1];
            }
            set
            {
                _param[1] = value;
            }
        }
        public string SettingParam_ACDelay
        {
            get
            {
                return _param[2];
            }
            set
            {
                _param[2] = value;
            }
        }
        /// <summary>
        /// Read from register 369 with an inline zero check instead of SingleMatchedValue. The
        /// visible result is the same: zero gives the unused text and any other value the seconds.
        /// </summary>
        public string SettingParam_PCDelay
        {
            get
            {
                return _param[3];
            }
            set
            {
                _param[3] = value;
            }
        }
        public string SettingParam_HeatingDelay
        {
            get
            {
                return _param[4];
            }
            set
            {
                _param[4] = value;
            }
        }
        public string SettingParam_HumiDelay
        {
            get
            {
                return _param[5];
            }
            set
            {
                _param[5] = value;
            }
        }
        public string SettingParam_PumpDown
        {
            get
            {
                return _param[6];
            }
            set
            {
                _param[6] = value;
            }
        }
        /// <summary>
        /// Temperature in tenths of a degree, shown with one decimal. A register value of zero
        /// gives the unused text.
        /// </summary>
        public string SettingParam_DehumiStopTemp
        {
            get
            {
                return _param[7];
            }
            set
            {
                _param[7] = value;
            }
        }
        /// <summary>
        /// Text for register 265. Zero gives the unused text, 7 and 8 give the direct and inverse
        /// proportional texts, and other values are shown as a step count.
        /// </summary>
        public string SettingOS_AC
        {
            get
            {
                return _os[0];
            }
            set
            {
                _os[0] = value;
            }
        }
        /// <summary>
        /// Unit count taken from register 265, forced to 0 for any value of 7 or more. Update uses
        /// it as the number of A/C units when it names compressors and counts the running ones.
        /// </summary>
        public int SettingOS_AC_Numeric
        {
            get
            {
                return _osStep[0];
            }
            set
            {
                _osStep[0] = value;
            }
        }
        public string SettingOS_PC
        {
            get
            {
                return _os[1];
            }
            set
            {
                _os[1] = value;
            }
        }
        /// <summary>
        /// Taken from register 368 with no limit applied. Update uses it as the number of P/C units
        /// that follow the A/C units in the compressor positions.
        /// </summary>
        public int SettingOS_PC_Numeric
        {
            get
            {
                return _osStep[1];
            }
            set
            {
                _osStep[1] = value;
            }
        }
        /// <summary>
        /// Text for register 267: 0 gives unused, 1 a step text, 2 direct proportional, 3 inverse
        /// proportional, and any other value the literal "unknown".
        /// </summary>
        public string SettingOS_HeatingStep
        {
            get
            {
                return _os[2];
            }
            set
            {
                _os[2] = value;
            }
        }
        public string SettingOS_HumiStep
        {
            get
            {
                return _os[3];
            }
            set
            {
                _os[3] = value;
            }
        }
        /// <summary>
        /// Both switch modes come from Value2Switch: 0 gives the sequencial text and 1 the runtime
        /// text.
        /// </summary>
        public string SettingOS_CoolingSwitch
        {
            get
            {
                return _os[4];
            }
            set
            {
                _os[4] = value;
            }
        }
        public string SettingOS_HumiSwitch
        {
            get
            {
                return _os[5];
            }
            set
            {
                _os[5] = value;
            }
        }
        /// <summary>
        /// Text for register 266: 0 gives unused, 1 cooling, 2 heating, and any other value
        /// "unknown".
        /// </summary>
        public string SettingOS_DehumiType
        {
            get
            {
                return _os[6];
            }
            set
            {
                _os[6] = value;
            }
        }
        public string SettingOS_HumiOnCooling
        {
            get
            {
                return _os[7];
            }
            set
            {
                _os[7] = value;
            }
        }
        /// <summary>
        /// Text for register 337: 0 gives the wl text and 1 the dehumi text.
        /// </summary>
        public string SettingOS_DO18
        {
            get
            {
                return _os[8];
            }
            set
            {
                _os[8] = value;
            }
        }

        /// <summary>
        /// Each contact polarity string is "N.O" when its bit in word 292 is set, and "N.C" when
        /// the bit is clear.
        /// </summary>
        public string SettingCP_SF
        {
            get
            {
                return _cp[0];
            }
            set
            {
                _cp[0] = value;
            }
        }
        public string SettingCP_RF
        {
            get
            {
                return _cp[1];
            }
            set
            {
                _cp[1] = value;
            }
        }
        /// <summary>
        /// Unlike the other contacts, this one tests the mask 0xfc. It therefore reads "N.O" when
        /// any of the six upper bits of its byte is set.
        /// </summary>
        public string SettingCP_Comp
        {
            get
            {
                return _cp[2];
            }
            set
            {
                _cp[2] = value;
            }
        }
        public string SettingCP_Heating
        {
            get
            {
                return _cp[3];
            }
            set
            {
                _cp[3] = value;
            }
        }
        public string SettingCP_Humi
        {
            get
            {
                return _cp[4];
            }
            set
            {
                _cp[4] = value;
            }
        }
        public string SettingCP_WaterLeak
        {
            get
            {
                return _cp[5];
            }
            set
            {
                _cp[5] = value;
            }
        }
        public string SettingCP_DP
        {
            get
            {
                return _cp[6];
            }
            set
            {
                _cp[6] = value;
            }
        }
        public string SettingCP_Halon
        {
            get
            {
                return _cp[7];
            }
            set
            {
                _cp[7] = value;
            }
        }
        public string SettingCP_Remote
        {
            get
            {
                return _cp[8];
            }
            set
            {
                _cp[8] = value;
            }
        }

        /// <summary>
        /// The device alarm delays in slots 0 to 13 are whole seconds, and zero is shown as the
        /// unused text. Slots 0 to 11 come from registers 294 to 305, and slots 12 and 13 from
        /// registers 308 and 309.
        /// </summary>
        public string SettingAlarm_SF
        {
            get
            {
                return _setAlarm[0];
            }
            set
            {
                _setAlarm[0] = value;
            }
        }
        public string SettingAlarm_RF
        {
            get
            {
                return _setAlarm[1];
            }
            set
            {
                _setAlarm[1] = value;
            }
        }
        public string SettingAlarm_Comp1
        {
            get
            {
                return _setAlarm[2];
            }
            set
            {
                _setAlarm[2] = value;
            }
        }
        public string SettingAlarm_Comp2
        {
            get
            {
                return _setAlarm[3];
            }
            set
            {
                _setAlarm[3] = value;
            }
        }
        public string SettingAlarm_Comp3
        {
            get
            {
                return _setAlarm[4];
            }
            set
            {
                _setAlarm[4] = value;
            }
        }
        public string SettingAlarm_Comp4
        {
            get
            {
                return _setAlarm[5];
            }
            set
            {
                _setAlarm[5] = value;
            }
        }
        public string SettingAlarm_Comp5
        {
            get
            {
                return _setAlarm[6];
            }
            set
            {
                _setAlarm[6] = value;
            }
        }
        public string SettingAlarm_Comp6
        {
            get
            {
                return _setAlarm[7];
            }
            set
            {
                _setAlarm[7] = value;
            }
        }
        public string SettingAlarm_Heater
        {
            get
            {
                return _setAlarm[8];
            }
            set
            {
                _setAlarm[8] = value;
            }
        }
        public string SettingAlarm_Humi
        {
            get
            {
                return _setAlarm[9];
            }
            set
            {
                _setAlarm[9] = value;
            }
        }
        public string SettingAlarm_WaterLeak
        {
            get
            {
                return _setAlarm[10];
            }
            set
            {
                _setAlarm[10] = value;
            }
        }
        public string SettingAlarm_DP
        {
            get
            {
                return _setAlarm[11];
            }
            set
            {
                _setAlarm[11] = value;
            }
        }
        public string SettingAlarm_Halon
        {
            get
            {
                return _setAlarm[12];
            }
            set
            {
                _setAlarm[12] = value;
            }
        }
        public string SettingAlarm_Remote
        {
            get
            {
                return _setAlarm[13];
            }
            set
            {
                _setAlarm[13] = value;
            }
        }
        /// <summary>
        /// The four limit alarms use marker values instead of zero. A temperature limit that scales
        /// to exactly -20.1, or a humidity limit that scales to exactly -0.1, shows the unused
        /// text. Register 254 fills TempHigh and register 255 fills TempLow, so the high limit is
        /// read before the low one. The humidity pair follows the same order.
        /// </summary>
        public string SettingAlarm_TempLow
        {
            get
            {
                return _setAlarm[14];
            }
            set
            {
                _setAlarm[14] = value;
            }
        }
        public string SettingAlarm_TempHigh
        {
            get
            {
                return _setAlarm[15];
            }
            set
            {
                _setAlarm[15] = value;
            }
        }
        public string SettingAlarm_HumiLow
        {
            get
            {
                return _setAlarm[16];
            }
            set
            {
                _setAlarm[16] = value;
            }
        }
        public string SettingAlarm_HumiHigh
        {
            get
            {
                return _setAlarm[17];
            }
            set
            {
                _setAlarm[17] = value;
            }
        }

        /// <summary>
        /// Register 334 fills the upper temperature bound and register 333 the lower one. The
        /// humidity bounds are also read lower first, from registers 335 and 336.
        /// </summary>
        public string SettingRecord_TempUpper
        {
            get
            {
                return _record[0];
            }
            set
            {
                _record[0] = value;
            }
        }
        public string SettingRecord_TempLower
        {
            get
            {
                return _record[1];
            }
            set
            {
                _record[1] = value;
            }
        }
        public string SettingRecord_HumiUpper
        {
            get
            {
                return _record[2];
            }
            set
            {
                _record[2] = value;
            }
        }
        public string SettingRecord_HumiLower
        {
            get
            {
                return _record[3];
            }
            set
            {
                _record[3] = value;
            }
        }

        /// <summary>
        /// Each sensor has a bool that says whether it is in use and a text label. OA, EA, Mix and
        /// PreOA count as in use only when their register equals 1. AI2 to AI4 count as in use when
        /// their type register is above zero.
        /// </summary>
        public bool SettingSensor_OA
        {
            get
            {
                return _sensor[0];
            }
            set
            {
                _sensor[0] = value;
            }
        }
        public string SettingSensor_Str_OA
        {
            get
            {
                return _sSensor[0];
            }
            set
            {
                _sSensor[0] = value;
            }
        }
        public bool SettingSensor_EA
        {
            get
            {
                return _sensor[1];
            }
            set
            {
                _sensor[1] = value;
            }
        }
        public string SettingSensor_Str_EA
        {
            get
            {
                return _sSensor[1];
            }
            set
            {
                _sSensor[1] = value;
            }
        }
        public bool SettingSensor_Mix
        {
            get
            {
                return _sensor[2];
            }
            set
            {
                _sensor[2] = value;
            }
        }
        public string SettingSensor_Str_Mix
        {
            get
            {
                return _sSensor[2];
            }
            set
            {
                _sSensor[2] = value;
            }
        }
        /// <summary>
        /// True only when register 349 is exactly 1. A value of 2 or more leaves it false, and the
        /// label then reads "unknown".
        /// </summary>
        public bool SettingSensor_PreOA
        {
            get
            {
                return _sensor[3];
            }
            set
            {
                _sensor[3] = value;
            }
        }
        public string SettingSensor_Str_PreOA
        {
            get
            {
                return _sSensor[3];
            }
            set
            {
                _sSensor[3] = value;
            }
        }
        /// <summary>
        /// The same type code that sets this flag also chooses between temperature and pressure
        /// formatting for the AI2 reading.
        /// </summary>
        public bool SettingSensor_AI2
        {
            get
            {
                return _sensor[4];
            }
            set
            {
                _sensor[4] = value;
            }
        }
        public string SettingSensor_Str_AI2
        {
            get
            {
                return _sSensor[4];
            }
            set
            {
                _sSensor[4] = value;
            }
        }
        public bool SettingSensor_AI3
        {
            get
            {
                return _sensor[5];
            }
            set
            {
                _sensor[5] = value;
            }
        }
        public string SettingSensor_Str_AI3
        {
            get
            {
                return _sSensor[5];
            }
            set
            {
                _sSensor[5] = value;
            }
        }
        public bool SettingSensor_AI4
        {
            get
            {
                return _sensor[6];
            }
            set
            {
                _sensor[6] = value;
            }
        }
        public string SettingSensor_Str_AI4
        {
            get
            {
                return _sSensor[6];
            }
            set
            {
                _sSensor[6] = value;
            }
        }

        /// <summary>
        /// Calibration offsets are scaled by 0.1 and shown with one decimal. Temperature offsets
        /// carry ℃ and humidity offsets carry %.
        /// </summary>
        public string SetttingSC_Temp
        {
            get
            {
                return _sensorCal[0];
            }
            set
            {
                _sensorCal[0] = value;
            }
        }
        public string SetttingSC_Humi
        {
            get
            {
                return _sensorCal[1];
            }
            set
            {
                _sensorCal[1] = value;
            }
        }
        public string SetttingSC_OATemp
        {
            get
            {
                return _sensorCal[2];
            }
            set
            {
                _sensorCal[2] = value;
            }
        }
        public string SetttingSC_OAHumi
        {
            get
            {
                return _sensorCal[3];
            }
            set
            {
                _sensorCal[3] = value;
            }
        }
        public string SetttingSC_EATemp
        {
            get
            {
                return _sensorCal[4];
            }
            set
            {
                _sensorCal[4] = value;
            }
        }
        public string SetttingSC_EAHumi
        {
            get
            {
                return _sensorCal[5];
            }
            set
            {
                _sensorCal[5] = value;
            }
        }
        public string SetttingSC_MixTemp
        {
            get
            {
                return _sensorCal[6];
            }
            set
            {
                _sensorCal[6] = value;
            }
        }
        public string SetttingSC_MixHumi
        {
            get
            {
                return _sensorCal[7];
            }
            set
            {
                _sensorCal[7] = value;
            }
        }
        public string SetttingSC_PreOATemp
        {
            get
            {
                return _sensorCal[8];
            }
            set
            {
                _sensorCal[8] = value;
            }
        }
        /// <summary>
        /// The AI2 to AI4 offsets are shown with one decimal and no unit.
        /// </summary>
        public string SetttingSC_AI2
        {
            get
            {
                return _sensorCal[9];
            }
            set
            {
                _sensorCal[9] = value;
            }
        }
        public string SetttingSC_AI3
        {
            get
            {
                return _sensorCal[10];
            }
            set
            {
                _sensorCal[10] = value;
            }
        }
        public string SetttingSC_AI4
        {
            get
            {
                return _sensorCal[11];
            }
            set
            {
                _sensorCal[11] = value;
            }
        }

        /// <summary>
        /// The AO function names come from AO2String, which maps codes 0 to 9 to resource texts and
        /// any other code to "unknown".
        /// </summary>
        public string SettingAO_AO1
        {
            get
            {
                return _setAO[0];
            }
            set
            {
                _setAO[0] = value;
            }
        }
        public string SettingAO_AO2
        {
            get
            {
                return _setAO[1];
            }
            set
            {
                _setAO[1] = value;
            }
        }
        public string SettingAO_AO3
        {
            get
            {
                return _setAO[2];
            }
            set
            {
                _setAO[2] = value;
            }
        }
        public string SettingAO_AO4
        {
            get
            {
                return _setAO[3];
            }
            set
            {
                _setAO[3] = value;
            }
        }
        /// <summary>
        /// Calibration values are raw percentages, read from registers 329 to 332.
        /// </summary>
        public string SettingAO_AO1Cal
        {
            get
            {
                return _setAO[4];
            }
            set
            {
                _setAO[4] = value;
            }
        }
        public string SettingAO_AO2Cal
        {
            get
            {
                return _setAO[5];
            }
            set
            {
                _setAO[5] = value;
            }
        }
        public string SettingAO_AO3Cal
        {
            get
            {
                return _setAO[6];
            }
            set
            {
                _setAO[6] = value;
            }
        }
        public string SettingAO_AO4Cal
        {
            get
            {
                return _setAO[7];
            }
            set
            {
                _setAO[7] = value;
            }
        }

        /// <summary>
        /// Run-hour counters show the register value followed by the localized hours text. They
        /// cover A/C 1 to 3, P/C 1 to 3, the heater and two humidifiers.
        /// </summary>
        public string Runtime_AC1
        {
            get
            {
                return _runtime[0];
            }
            set
            {
                _runtime[0] = value;
            }
        }
        public string Runtime_AC2
        {
            get
            {
                return _runtime[1];
            }
            set
            {
                _runtime[1] = value;
            }
        }
        public string Runtime_AC3
        {
            get
            {
                return _runtime[2];
            }
            set
            {
                _runtime[2] = value;
            }
        }
        public string Runtime_PC1
        {
            get
            {
                return _runtime[3];
            }
            set
            {
                _runtime[3] = value;
            }
        }
        public string Runtime_PC2
        {
            get
            {
                return _runtime[4];
            }
            set
            {
                _runtime[4] = value;
            }
        }
        public string Runtime_PC3
        {
            get
            {
                return _runtime[5];
            }
            set
            {
                _runtime[5] = value;
            }
        }
        public string Runtime_Heater
        {
            get
            {
                return _runtime[6];
            }
            set
            {
                _runtime[6] = value;
            }
        }
        public string Runtime_Humi1
        {
            get
            {
                return _runtime[7];
            }
            set
            {
                _runtime[7] = value;
            }
        }
        public string Runtime_Humi2
        {
            get
            {
                return _runtime[8];
            }
            set
            {
                _runtime[8] = value;
            }
        }
 
        /// <summary>
        /// Holds at most one countdown message. It shows the stop delay if that counter is
        /// positive, otherwise the outage recovery delay if that counter is positive, and otherwise
        /// an empty string. Init does not reset it.
        /// </summary>
        public string DelayTime
        {
            get
            {
                return _etc[0];
            }
            set
            {
                _etc[0] = value;
            }
        }
        /// <summary>
        /// Unlike AniPreCooling, this is not derived from compressor outputs. It follows the
        /// PreHeatingProp percentage.
        /// </summary>
        public bool AniPreHeating
        {
            get
            {
                return _aniPreHeating;
            }
            set
            {
                _aniPreHeating = value;
            }
        }
        /// <summary>
        /// True when at least one position named P/C had its compressor output on during the last
        /// Update.
        /// </summary>
        public bool AniPreCooling
        {
            get
            {
                return _aniCooling[0];
            }
            set
            {
                _aniCooling[0] = value;
            }
        }
        /// <summary>
        /// Number of P/C compressors whose output flag was on during the last Update.
        /// </summary>
        public int PreCoolingCount
        {
            get
            {
                return _coolingCount[0];
            }
            set
            {
                _coolingCount[0] = value;
            }
        }
        /// <summary>
        /// True when at least one A/C compressor output was on during the last Update. It pairs
        /// with AfterCoolingCount.
        /// </summary>
        public bool AniAfterCooling
        {
            get
            {
                return _aniCooling[1];
            }
            set
            {
                _aniCooling[1] = value;
            }
        }
        /// <summary>
        /// Number of running A/C compressors, counted over the first SettingOS_AC_Numeric
        /// positions.
        /// </summary>
        public int AfterCoolingCount
        {
            get
            {
                return _coolingCount[1];
            }
            set
            {
                _coolingCount[1] = value;
            }
        }

        /// <summary>
        /// Decodes one snapshot. Register values are read by address through
        /// Util.CalAddress.mGetConverterAddrToInt16. Bit fields are read from the two bytes at the
        /// position that mGetConverterAddressPos returns for an address. Fields are written roughly
        /// in register order. The exception is the compressor names and counts, which are built at
        /// the end from values read earlier. The buffer must reach every address read here, up to
        /// 379.
        /// </summary>
        public void Update(byte[] data)
        {
            // Returning here keeps the previous snapshot in place and raises no notification. The
            // same happens for an empty buffer.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // The year register is added to 2000. The next two fields come from registers 204 and
            // 203, and hour, minute and second from registers 200 to 202, each padded to two
            // digits with D2. The weekday name in parentheses comes from register 206.
            _clock = String.Format("{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}({6})", Util.CalAddress.mGetConverterAddrToInt16(data,205)+2000,
                    Util.CalAddress.mGetConverterAddrToInt16(data,204), Util.CalAddress.mGetConverterAddrToInt16(data, 203), Util.CalAddress.mGetConverterAddrToInt16(data, 200), 
                    Util.CalAddress.mGetConverterAddrToInt16(data, 201), Util.CalAddress.mGetConverterAddrToInt16(data, 202), Value2WeekDay(Util.CalAddress.mGetConverterAddrToInt16(data, 206)));


            // Scratch value reused for almost every register below. For AI2 to AI4 it must still
            // hold the input type when the value text is built.
            int iTemp;
            // The 20 output flags are tested only on the byte at index + 1, so word 209 supplies
            // just four of them.
            int index = Util.CalAddress.mGetConverterAddressPos(207);
            _outputs[0] = (data[index + 1] & 1) > 0; //SF
            _outputs[1] = (data[index + 1] & 2) > 0; //RF
            _outputs[2] = (data[index + 1] & 4) > 0; //SV1
            _outputs[3] = (data[index + 1] & 8) > 0; //Comp1
            _outputs[4] = (data[index + 1] & 16) > 0; //SV2
            _outputs[5] = (data[index + 1] & 32) > 0; //Comp2
            _outputs[6] = (data[index + 1] & 64) > 0; //SV3
            _outputs[7] = (data[index + 1] & 128) > 0; //Comp3
            // Second output word: SV4 through Comp6, then RH and HH1.
            index = Util.CalAddress.mGetConverterAddressPos(208);
            _outputs[8] = (data[index + 1] & 1) > 0; //SV4
            _outputs[9] = (data[index + 1] & 2) > 0; //Comp4
            _outputs[10] = (data[index + 1] & 4) > 0; //SV5
            _outputs[11] = (data[index + 1] & 8) > 0; //Comp5
            _outputs[12] = (data[index + 1] & 16) > 0; //SV6
            _outputs[13] = (data[index + 1] & 32) > 0; //Comp6
            _outputs[14] = (data[index + 1] & 64) > 0; //RH
            _outputs[15] = (data[index + 1] & 128) > 0; //HH1
            // Third output word, of which only the four lowest bits are used.
            index = Util.CalAddress.mGetConverterAddressPos(209);
            _outputs[16] = (data[index + 1] & 1) > 0; //HH2
            _outputs[17] = (data[index + 1] & 2) > 0; //WLDH
            _outputs[18] = (data[index + 1] & 4) > 0; //WS
            _outputs[19] = (data[index + 1] & 8) > 0; //ALARM

            // The raw value is kept as a number and the text divides it by ten, so 235 becomes
            // "23.5℃" through F1 formatting.
            _nInstant[0] = Util.CalAddress.mGetConverterAddrToInt16(data,213);
            _instant[0] = String.Format("{0:F1}℃", _nInstant[0] * 0.1);

            _nInstant[1] = Util.CalAddress.mGetConverterAddrToInt16(data,214);
            _instant[1] = String.Format("{0:F1}%", _nInstant[1] * 0.1);

            // Percent values are formatted from the double with {0}, so a whole-number reading
            // prints without decimals, for example "40%".
            _nInstant[2] = Util.CalAddress.mGetConverterAddrToInt16(data,215);
            _instant[2] = string.Format("{0}%", _nInstant[2]);

            _nInstant[3] = Util.CalAddress.mGetConverterAddrToInt16(data,216);
            _instant[3] = string.Format("{0}%", _nInstant[3]);

            _nInstant[4] = Util.CalAddress.mGetConverterAddrToInt16(data,217);
            _instant[4] = string.Format("{0}%", _nInstant[4]);

            _nInstant[5] = Util.CalAddress.mGetConverterAddrToInt16(data,218);
            _instant[5] = string.Format("{0}%", _nInstant[5]);

            // AI1 in slot 22 is always formatted as a temperature, and no type register is read
            // for it.
            _nInstant[22] = Util.CalAddress.mGetConverterAddrToInt16(data,220);
            _instant[22] = String.Format("{0:F1}℃", _nInstant[22] * 0.1);
            // Type register for AI2. It marks the sensor as in use, gives its label, and is then
            // passed on to format the AI2 reading.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,350);
            _sensor[4] = iTemp > 0;
            _sSensor[4] = Value2UsingSensor(iTemp);

            // The reading goes into _nInstant, not iTemp, so iTemp still holds the type when
            // AI2ValueBySetting runs. For example, type 2 with a reading of 45 gives "4.5bar".
            _nInstant[23] = Util.CalAddress.mGetConverterAddrToInt16(data,221);
            _instant[23] = AI2ValueBySetting(iTemp, _nInstant[23]);

            // AI3 follows the same pattern, with type register 351 and value register 222.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,351);
            _sensor[5] = iTemp > 0;
            _sSensor[5] = Value2UsingSensor(iTemp);

            _nInstant[24] = Util.CalAddress.mGetConverterAddrToInt16(data,222);
            _instant[24] = AI2ValueBySetting(iTemp, _nInstant[24]);

            // AI4 follows the same pattern, with type register 352 and value register 223.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,352);
            _sensor[6] = iTemp > 0;
            _sSensor[6] = Value2UsingSensor(iTemp);

            _nInstant[25] = Util.CalAddress.mGetConverterAddrToInt16(data,223);
            _instant[25] = AI2ValueBySetting(iTemp, _nInstant[25]);

            // Step values: a reading of 3 gives "3" followed by the step resource text.
            _nInstant[6] = Util.CalAddress.mGetConverterAddrToInt16(data,226);
            _instant[6] = string.Format("{0}{1}", _nInstant[6], Res2Str("step"));

            _nInstant[7] = Util.CalAddress.mGetConverterAddrToInt16(data,227);
            _instant[7] = string.Format("{0}{1}", _nInstant[7], Res2Str("step"));

            _nInstant[8] = Util.CalAddress.mGetConverterAddrToInt16(data,228);
            _instant[8] = string.Format("{0}{1}", _nInstant[8], Res2Str("step"));

            _nInstant[9] = Util.CalAddress.mGetConverterAddrToInt16(data,229);
            _instant[9] = string.Format("{0}{1}", _nInstant[9], Res2Str("step"));

            // From here the scaled value is stored in the numeric slot, so Numeric_OATemp and the
            // five values after it hold degrees or percent, not tenths.
            _nInstant[10] = Util.CalAddress.mGetConverterAddrToInt16(data,230) * 0.1;
            _instant[10] = string.Format("{0:F1}℃", _nInstant[10]);

            _nInstant[11] = Util.CalAddress.mGetConverterAddrToInt16(data,231) * 0.1;
            _instant[11] = string.Format("{0:F1}%", _nInstant[11]);

            _nInstant[12] = Util.CalAddress.mGetConverterAddrToInt16(data,232) * 0.1;
            _instant[12] = String.Format("{0:F1}℃", _nInstant[12]);

            _nInstant[13] = Util.CalAddress.mGetConverterAddrToInt16(data,233) * 0.1;
            _instant[13] = String.Format("{0:F1}%", _nInstant[13]);

            _nInstant[14] = Util.CalAddress.mGetConverterAddrToInt16(data,234) * 0.1;
            _instant[14] = String.Format("{0:F1}℃", _nInstant[14]);

            _nInstant[15] = Util.CalAddress.mGetConverterAddrToInt16(data,235) * 0.1;
            _instant[15] = String.Format("{0:F1}%", _nInstant[15]);

            // Proportional outputs: a reading of 40 gives "40%", and the numeric slot keeps 40.
            _nInstant[16] = Util.CalAddress.mGetConverterAddrToInt16(data,236);
            _instant[16] = string.Format("{0}%", _nInstant[16]);

            _nInstant[17] = Util.CalAddress.mGetConverterAddrToInt16(data,237);
            _instant[17] = string.Format("{0}%", _nInstant[17]);

            _nInstant[18] = Util.CalAddress.mGetConverterAddrToInt16(data,238);
            _instant[18] = string.Format("{0}%", _nInstant[18]);

            _nInstant[19] = Util.CalAddress.mGetConverterAddrToInt16(data,239);
            _instant[19] = string.Format("{0}%", _nInstant[19]);

            // This value drives the pre-heating animation as well as the text.
            _nInstant[20] = Util.CalAddress.mGetConverterAddrToInt16(data,240);
            _instant[20] = string.Format("{0}%", _nInstant[20]);
            // Any positive percentage turns the flag on. Zero or a negative value turns it off.
            _aniPreHeating = (_nInstant[20] > 0);

            // Scaled by 0.1 before it is stored, like the outdoor values above.
            _nInstant[21] = Util.CalAddress.mGetConverterAddrToInt16(data,241) * 0.1;
            _instant[21] = string.Format("{0:F1}℃", _nInstant[21]);

            // Run, cooling, heating, humi and dehumi use bits 1 to 16 of the byte at index + 1.
            // Pre cooling and pre heating use bits 8 and 16 of the byte at index.
            index = Util.CalAddress.mGetConverterAddressPos(244);
            _systems[0] = (data[index + 1] & 1) > 0; //RUN
            _systems[1] = (data[index + 1] & 2) > 0; //COOLING
            _systems[2] = (data[index + 1] & 4) > 0; //HEATING
            _systems[3] = (data[index + 1] & 8) > 0; //HUMI
            _systems[4] = (data[index + 1] & 16) > 0; //DEHUMI
            _systems[5] = (data[index] & 8) > 0; //Pre Cooling
            _systems[6] = (data[index] & 16) > 0; //Pre Heating
            // Word 245 supplies 16 alarms: the first eight from index + 1, then eight from index.
            index = Util.CalAddress.mGetConverterAddressPos(245);

            _alarms[0] = (data[index + 1] & 1) > 0;//"alarm_sf"
            _alarms[1] = (data[index + 1] & 2) > 0;//"alarm_rf"
            _alarms[2] = (data[index + 1] & 4) > 0;//"alarm_comp5"
            _alarms[3] = (data[index + 1] & 8) > 0;//"alarm_comp6"
            _alarms[4] = (data[index + 1] & 16) > 0;//"alarm_ai1sensor"
            _alarms[5] = (data[index + 1] & 32) > 0;//"alarm_ai2sensor"
            _alarms[6] = (data[index + 1] & 64) > 0;//"alarm_ai3sensor"
            _alarms[7] = (data[index + 1] & 128) > 0;//"alarm_ai4sensor"
            // The byte at index starts with the temperature sensor alarm and ends with the
            // humidifier alarm.
            _alarms[8] = (data[index] & 1) > 0;//"alarm_tempsensor"
            _alarms[9] = (data[index] & 2) > 0;//"alarm_humisensor"
            _alarms[10] = (data[index] & 4) > 0;//"alarm_comp1"
            _alarms[11] = (data[index] & 8) > 0;//"alarm_comp2"
            _alarms[12] = (data[index] & 16) > 0;//"alarm_comp3"
            _alarms[13] = (data[index] & 32) > 0;//"alarm_comp4"
            _alarms[14] = (data[index] & 64) > 0;//"alarm_heater"
            _alarms[15] = (data[index] & 128) > 0;//"alarm_humidifier"
            // Word 246 uses the same two-byte order for the water, limit, supply, DP,
            // communication and OA, EA and mix sensor alarms.
            index = Util.CalAddress.mGetConverterAddressPos(246);
            _alarms[16] = (data[index + 1] & 1) > 0;//"alarm_waterleak"
            _alarms[17] = (data[index + 1] & 2) > 0;//"alarm_waterlevel"
            _alarms[18] = (data[index + 1] & 4) > 0;//"alarm_waterlevellow"
            _alarms[19] = (data[index + 1] & 8) > 0;//"alarm_templow"
            _alarms[20] = (data[index + 1] & 16) > 0;//"alarm_temphigh"
            _alarms[21] = (data[index + 1] & 32) > 0;//"alarm_humilow"
            _alarms[22] = (data[index + 1] & 64) > 0;//"alarm_humihigh"
            _alarms[23] = (data[index + 1] & 128) > 0;//"alarm_ws"
            _alarms[24] = (data[index] & 1) > 0;//"alarm_dp"
            _alarms[25] = (data[index] & 2) > 0;//"alarm_comm"
            _alarms[26] = (data[index] & 4) > 0;//"alarm_oatempsensor"
            _alarms[27] = (data[index] & 8) > 0;//"alarm_oahumisensor"
            _alarms[28] = (data[index] & 16) > 0;//"alarm_eatempsensor"
            _alarms[29] = (data[index] & 32) > 0;//"alarm_eahumisensor"
            _alarms[30] = (data[index] & 64) > 0;//"alarm_mixtempsensor"
            _alarms[31] = (data[index] & 128) > 0;//"alarm_mixhumisensor"

            // Delays use zero as the unused marker and print no decimals, so a reading of 30 gives
            // "30" followed by the sec text.
            _param[0] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data,248), 0, Res2Str("unused"), Res2Str("sec"), 0);
            _param[1] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data,249), 0, Res2Str("unused"), Res2Str("sec"), 0);
            _param[2] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data,250), 0, Res2Str("unused"), Res2Str("sec"), 0);
            // Register 251 goes to slot 4 and skips slot 3, which register 369 fills further down.
            _param[4] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data,251), 0, Res2Str("unused"), Res2Str("sec"), 0);
            _param[5] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data,252), 0, Res2Str("unused"), Res2Str("sec"), 0);
            _param[6] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data,253), 0, Res2Str("unused"), Res2Str("sec"), 0);

            // The four limit alarms are scaled by 0.1 before matching, so the marker is compared
            // in scaled units.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,254);
            // For example, a reading of 285 gives "28.5℃", while a reading whose scaled value
            // equals -20.1 gives the unused text.
            _setAlarm[15] = SingleMatchedValue(iTemp * 0.1, -20.1, Res2Str("unused"), "℃", 1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,255);
            _setAlarm[14] = SingleMatchedValue(iTemp * 0.1, -20.1, Res2Str("unused"), "℃", 1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,256);
            // Humidity limits use -0.1 as their unused marker and % as their unit.
            _setAlarm[17] = SingleMatchedValue(iTemp * 0.1, -0.1, Res2Str("unused"), "%", 1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,257);
            _setAlarm[16] = SingleMatchedValue(iTemp * 0.1, -0.1, Res2Str("unused"), "%", 1);

            // Zero is the unused marker here. Because it is compared after scaling, only a reading
            // of 0 matches it.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,258);
            _param[7] = SingleMatchedValue(iTemp * 0.1, 0, Res2Str("unused"), "℃", 1);

            // Setpoints and deviations have no unused marker, so every reading is shown with one
            // decimal.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,259);
            _settings[0] = string.Format("{0:F1}℃", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,260);
            _settings[1] = string.Format("{0:F1}%", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,261);
            _dev[0] = string.Format("{0:F1}℃", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,262);
            _dev[1] = string.Format("{0:F1}℃", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,263);
            _dev[2] = string.Format("{0:F1}%", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,264);
            _dev[3] = string.Format("{0:F1}%", iTemp * 0.1);

            // A/C mode register. The numeric slot keeps values up to 6 as a count and turns 7 or
            // more into 0, so the proportional codes 7 and 8 count as no A/C units. A negative
            // reading is stored as read, and the naming step skips it because it only runs for
            // counts above 0.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,265);
            _osStep[0] = iTemp >= 7 ? 0 : iTemp;
            // For example, a reading of 4 gives "4" plus the step text and a count of 4. A reading
            // of 7 gives the direct proportional text and a count of 0.
            switch (iTemp)
            {
                case 0:
                    _os[0] = Res2Str("unused"); //unused
                    break;
                case 7:
                    _os[0] = Res2Str("direct_prop");
                    break;
                case 8:
                    _os[0] = Res2Str("inverse_prop");
                    break;
                default:
                    _os[0] = string.Format("{0}{1}", iTemp, Res2Str("step")); //step
                    break;
            }
            // Dehumi type. Out-of-range codes show the literal "unknown" rather than a resource
            // text.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,266);
            switch (iTemp)
            {
                case 0:
                    _os[6] = Res2Str("unused"); //unused
                    break;
                case 1:
                    _os[6] = Res2Str("cooling");
                    break;
                case 2:
                    _os[6] = Res2Str("heating");
                    break;
                default:
                    _os[6] = "unknown";
                    break;
            }
            // Heating step mode, codes 0 to 3. Code 1 shares the step1_3 resource with the humi
            // step mode below.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,267);
            switch (iTemp)
            {
                case 0:
                    _os[2] = Res2Str("unused"); //unused
                    break;
                case 1:
                    _os[2] = Res2Str("step1_3");
                    break;
                case 2:
                    _os[2] = Res2Str("direct_prop");
                    break;
                case 3:
                    _os[2] = Res2Str("inverse_prop");
                    break;
                default:
                    _os[2] = "unknown";
                    break;
            }
            // Humi step mode, codes 0 to 4. Codes 1 and 2 pick step texts and codes 3 and 4 the
            // proportional texts.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,268);
            switch (iTemp)
            {
                case 0:
                    _os[3] = Res2Str("unused"); //unused
                    break;
                case 1:
                    _os[3] = Res2Str("step1_3");
                    break;
                case 2:
                    _os[3] = Res2Str("step2_3");
                    break;
                case 3:
                    _os[3] = Res2Str("direct_prop");
                    break;
                case 4:
                    _os[3] = Res2Str("inverse_prop");
                    break;
                default:
                    _os[3] = "unknown";
                    break;
            }
            // Humi-on-cooling is a plain used or unused setting.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,269);
            switch (iTemp)
            {
                case 0:
                    _os[7] = Res2Str("unused"); //unused
                    break;
                case 1:
                    _os[7] = Res2Str("used"); //used
                    break;
                default:
                    _os[7] = "unknown";
                    break;
            }

            // Contact polarity word. A set bit shows N.O and a clear bit shows N.C.
            index = Util.CalAddress.mGetConverterAddressPos(292);
            _cp[0] = (data[index + 1] & 1) > 0 ? "N.O" : "N.C";
            _cp[1] = (data[index + 1] & 2) > 0 ? "N.O" : "N.C";
            // Tested with 0xfc, so any of bits 4 to 128 of this byte makes the compressor contact
            // N.O.
            _cp[2] = (data[index + 1] & 0xfc) > 0 ? "N.O" : "N.C";
            // The byte at index gives heating, humi, water leak and DP from its low four bits.
            // Halon and remote are read from 0x40 and 0x80.
            _cp[3] = (data[index] & 1) > 0 ? "N.O" : "N.C";
            _cp[4] = (data[index] & 2) > 0 ? "N.O" : "N.C";
            _cp[5] = (data[index] & 4) > 0 ? "N.O" : "N.C";
            _cp[6] = (data[index] & 8) > 0 ? "N.O" : "N.C";
            _cp[7] = (data[index] & 0x40) > 0 ? "N.O" : "N.C";
            _cp[8] = (data[index] & 0x80) > 0 ? "N.O" : "N.C";

            // Device alarm delays are passed as whole numbers, with zero as the unused marker.
            // Registers 306 and 307 are not read.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,294);
            _setAlarm[0] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,295);
            _setAlarm[1] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,296);
            _setAlarm[2] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,297);
            _setAlarm[3] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,298);
            _setAlarm[4] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,299);
            _setAlarm[5] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,300);
            _setAlarm[6] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,301);
            _setAlarm[7] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,302);
            _setAlarm[8] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,303);
            _setAlarm[9] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,304);
            _setAlarm[10] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,305);
            _setAlarm[11] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);

            // The halon and remote alarm delays continue at register 308.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,308);
            _setAlarm[12] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,309);
            _setAlarm[13] = SingleMatchedValue(iTemp, 0, Res2Str("unused"), Res2Str("sec"), 0);

            // Main temperature and humidity calibration offsets. The other offsets are read from
            // register 356 onward.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,312);
            _sensorCal[0] = String.Format("{0:F1}℃", (iTemp * 0.1));
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,313);
            _sensorCal[1] = String.Format("{0:F1}%", (iTemp * 0.1));

            // Run hours: a reading of 1200 gives "1200" followed by the hours text.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,314);
            _runtime[0] = string.Format("{0}{1}", iTemp, Res2Str("hours"));
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,315);
            _runtime[1] = string.Format("{0}{1}", iTemp, Res2Str("hours"));
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,316);
            _runtime[2] = string.Format("{0}{1}", iTemp, Res2Str("hours"));
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,317);
            _runtime[3] = string.Format("{0}{1}", iTemp, Res2Str("hours"));
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,318);
            _runtime[4] = string.Format("{0}{1}", iTemp, Res2Str("hours"));
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,319);
            _runtime[5] = string.Format("{0}{1}", iTemp, Res2Str("hours"));
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,320);
            _runtime[6] = string.Format("{0}{1}", iTemp, Res2Str("hours"));
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,321);
            _runtime[7] = string.Format("{0}{1}", iTemp, Res2Str("hours"));
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,322);
            _runtime[8] = string.Format("{0}{1}", iTemp, Res2Str("hours"));

            // AO function codes for the four analogue outputs, labelled by AO2String.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,325);
            _setAO[0] = AO2String(iTemp);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,326);
            _setAO[1] = AO2String(iTemp);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,327);
            _setAO[2] = AO2String(iTemp);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,328);
            _setAO[3] = AO2String(iTemp);

            // AO calibration, shown as a raw percentage.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,329);
            _setAO[4] = string.Format("{0}%", iTemp);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,330);
            _setAO[5] = string.Format("{0}%", iTemp);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,331);
            _setAO[6] = string.Format("{0}%", iTemp);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,332);
            _setAO[7] = string.Format("{0}%", iTemp);

            // The lower bound is read first: register 333 fills slot 1 and register 334 fills slot
            // 0.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,333);
            _record[1] = string.Format("{0:F1}℃", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,334);
            _record[0] = string.Format("{0:F1}℃", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,335);
            _record[3] = string.Format("{0:F1}%", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,336);
            _record[2] = string.Format("{0:F1}%", iTemp * 0.1);

            // Role of output DO18. Codes 0 and 1 pick resource texts, and any other code shows
            // "unknown".
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,337);
            switch (iTemp)
            {
                case 0:
                    _os[8] = Res2Str("wl");
                    break;
                case 1:
                    _os[8] = Res2Str("dehumi");
                    break;
                default:
                    _os[8] = "unknown";
                    break;
            }
            // Registers 339 and 341 are read, while registers 338 and 340 are skipped.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,339);
            _os[4] = Value2Switch(iTemp);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,341);
            _os[5] = Value2Switch(iTemp);
            // The registers list the dampers as OA, RA, EA, SA, while the slots are ordered OA,
            // EA, RA, SA.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,345);
            _damper[0] = string.Format("{0}%", iTemp);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,346);
            _damper[2] = string.Format("{0}%", iTemp);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,347);
            _damper[1] = string.Format("{0}%", iTemp);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,348);
            _damper[3] = string.Format("{0}%", iTemp);
            // PreOA sensor. Only exactly 1 counts as in use, and the label comes from Value2Using,
            // not from the type mapping used for AI2 to AI4.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,349);
            _sSensor[3] = Value2Using(iTemp);
            _sensor[3] = iTemp == 1;
            // OA, EA and Mix follow the same rule, from registers 353 to 355.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,353);
            _sSensor[0] = Value2Using(iTemp);
            _sensor[0] = iTemp == 1;
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,354);
            _sSensor[1] = Value2Using(iTemp);
            _sensor[1] = iTemp == 1;
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,355);
            _sSensor[2] = Value2Using(iTemp);
            _sensor[2] = iTemp == 1;

            // Offsets for OA, EA and Mix, alternating between temperature (℃) and humidity (%).
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,356);
            _sensorCal[2] = String.Format("{0:F1}℃", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,357);
            _sensorCal[3] = String.Format("{0:F1}%", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,358);
            _sensorCal[4] = String.Format("{0:F1}℃", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,359);
            _sensorCal[5] = String.Format("{0:F1}%", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,360);
            _sensorCal[6] = String.Format("{0:F1}℃", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,361);
            _sensorCal[7] = String.Format("{0:F1}%", iTemp * 0.1);

            // Outdoor setpoint and its two deviations, each with one decimal in ℃.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,365);
            _settings[2] = string.Format("{0:F1}℃", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,366);
            _dev[4] = string.Format("{0:F1}℃", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,367);
            _dev[5] = string.Format("{0:F1}℃", iTemp * 0.1);

            // Kept as read and used below as the P/C unit count when naming compressors.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,368);
            _osStep[1] = iTemp;
            // Zero gives the unused text and small counts a step text, so a reading of 3 gives "3"
            // plus the step text.
            if (iTemp == 0) _os[1] = Res2Str("unused");
            else if (iTemp <= 6) _os[1] = string.Format("{0}{1}", iTemp, Res2Str("step"));
            else _os[1] = "unknown";

            // PC delay, handled inline with zero as the unused marker.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,369);
            if (iTemp == 0) _param[3] = Res2Str("unused");
            else _param[3] = string.Format("{0}{1}", iTemp, Res2Str("sec"));

            // PreOA calibration offset, in ℃.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,372);
            _sensorCal[8] = String.Format("{0:F1}℃", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,373);
            // The AI2 to AI4 offsets are scaled by 0.1 but carry no unit.
            _sensorCal[9] = String.Format("{0:F1}", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,374);
            _sensorCal[10] = String.Format("{0:F1}", iTemp * 0.1);
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,375);
            _sensorCal[11] = String.Format("{0:F1}", iTemp * 0.1);

            // The stop-delay countdown takes priority. When it is positive, register 377 is not
            // read at all.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,376);
            if (iTemp > 0) _etc[0] = string.Format("{0}: {1}{2}", Res2Str("remain_time_stop_delay"), iTemp, Res2Str("sec"));
            else
            {
                // The outage-recovery countdown shows only when no stop delay is running. When
                // both counters are zero the text is empty.
                iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,377);
                if (iTemp > 0) _etc[0] = string.Format("{0}: {1}{2}", Res2Str("remain_time_outage_recovery"), iTemp, Res2Str("sec"));
                else _etc[0] = string.Empty;
            }
            // Halon and remote stop are on when their registers are above zero.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,378);
            _systems[7] = (iTemp) > 0; //"halon"
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data,379);
            _systems[8] = (iTemp) > 0;//"remotestop"


            // Three counters: all named units, running A/C units, and running P/C units.
            int curCompCount = 0;
            int curCoolCount = 0;
            int curCoolCount2 = 0;
            // A/C units fill name positions from 0. Their running flags sit two apart at output
            // slots 3, 5, 7 and so on, which matches the Comp spacing in _outputs.
            if (_osStep[0] > 0)
            {
                for (int i = 0; i < _osStep[0]; i++)
                {
                    _compName[i] = string.Format("A/C{0}", i + 1);
                    ++curCompCount;
                    // For example, with an A/C count of 2 the loop checks outputs 3 and 5, which
                    // are the Comp1 and Comp2 flags.
                    if (_outputs[3 + i * 2])
                        ++curCoolCount;
                }
            }
            // _osStep[1] is taken from the register as is. A value above 6 still drives this loop
            // even though its label reads "unknown". _compName has six slots, so the loop stops
            // once the slots after the A/C units are filled.
            if (_osStep[1] > 0)
            {
                // P/C units continue after the A/C units. For example, an A/C count of 2 and a P/C
                // count of 3 give A/C1, A/C2, P/C1, P/C2 and P/C3 in positions 0 to 4, with P/C
                // running flags at outputs 7, 9 and 11.
                for (int i = 0; i < _osStep[1] && _osStep[0] + i < _compName.Length; i++)
                {
                    _compName[_osStep[0] + i] = string.Format("P/C{0}", i + 1);
                    ++curCompCount;
                    // The output index follows the position, so position s is checked at 3 + 2s.
                    // P/C numbering restarts at 1, while the output slot keeps counting on from
                    // the A/C units.
                    if (_outputs[3 + _osStep[0] * 2 + i * 2])
                        ++curCoolCount2;
                }
            }
            // Fills the positions no unit took with the reserve text. In the example above only
            // position 5 gets it, and with no units configured all six do.
            for (int i = curCompCount; i < 6; i++)
            {
                _compName[i] = Res2Str("reserve");
            }

            // The pre-cooling animation follows the P/C units and the after-cooling animation
            // follows the A/C units.
            _aniCooling[0] = curCoolCount2 > 0;
            _aniCooling[1] = curCoolCount > 0;
            _coolingCount[0] = curCoolCount2;
            _coolingCount[1] = curCoolCount;

            // A single change notification with an empty property name, raised after every field
            // has been written.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Maps an AI type code to a label: 0 unused, 1 temperature, 2 pressure, and any other code
        /// the literal "unknown". Update uses it for AI2 to AI4.
        /// </summary>
        private string Value2UsingSensor(int nValue)
        {
            switch (nValue)
            {
                case 0:
                    return Res2Str("unused");
                case 1:
                    return Res2Str("temper");
                case 2:
                    return Res2Str("pressure");
                default:
                    return "unknown";
            }
        }
        /// <summary>
        /// Label for a plain on/off use register: 0 unused, 1 used, and anything else "unknown".
        /// </summary>
        private string Value2Using(int nValue)
        {
            switch (nValue)
            {
                case 0:
                    return Res2Str("unused");
                case 1:
                    return Res2Str("used");
                default:
                    return "unknown";
            }
        }
        /// <summary>
        /// Label for a switching mode code: 0 gives the sequencial resource and 1 the runtime
        /// resource.
        /// </summary>
        private string Value2Switch(int nValue)
        {
            switch (nValue)
            {
                case 0:
                    return Res2Str("sequencial");
                case 1:
                    return Res2Str("runtime");
                default:
                    return "unknown";
            }
        }
        /// <summary>
        /// Label for an analogue output function code. Codes 0 to 4 name proportional signals, 5 to
        /// 8 the four dampers and 9 pre heating.
        /// </summary>
        private string AO2String(int nValue)
        {
            switch (nValue)
            {
                case 0:
                    return Res2Str("cooling_prop");
                case 1:
                    return Res2Str("heating_prop");
                case 2:
                    return Res2Str("humi_prop");
                case 3:
                    return Res2Str("temper_prop");
                case 4:
                    return Res2Str("humidity_prop");
                case 5:
                    return Res2Str("oa_damper");
                case 6:
                    return Res2Str("ea_damper");
                case 7:
                    return Res2Str("ra_damper");
                case 8:
                    return Res2Str("sa_damper");
                case 9:
                    return Res2Str("pre_heating");
                default:
                    return "unknown";
            }
        }
        /// <summary>
        /// Shows a number with a unit, or a fixed text when the number equals a marker value. If
        /// decimal_count is above zero the number gets that many decimals, otherwise default double
        /// formatting is used. For example, (28.5, -20.1, unused text, "℃", 1) gives "28.5℃".
        /// </summary>
        private string SingleMatchedValue(double value, double single_match_value, string single_match_value_str, string unit, int decimal_count)
        {
            // The comparison uses == on doubles, with no tolerance.
            if (value == single_match_value) return single_match_value_str;
            else
            {
                if (decimal_count > 0)
                {
                    // Doubled braces build the format string, so decimal_count 2 gives
                    // "{0:F2}{1}".
                    string strFormat = string.Format("{{0:F{0}}}{{1}}", decimal_count);
                    return string.Format(strFormat, value, unit);
                }
                else return string.Format("{0}{1}", value, unit);
            }
        }
        /// <summary>
        /// Formats a raw reading according to its input type and divides by ten for both
        /// temperature and pressure. Type 1 with 215 gives "21.5℃", and type 2 with 45 gives
        /// "4.5bar".
        /// </summary>
        private string AI2ValueBySetting(int setting, double value)
        {
            switch(setting)
            {
                case 0:
                    return Res2Str("unused");
                case 1:
                    return string.Format("{0:F1}℃", value * 0.1);
                case 2:
                    return string.Format("{0:F1}bar", value * 0.1);
                default:
                    return "unknown;";
            }
        }
        /// <summary>
        /// Same code-to-label mapping as Value2UsingSensor, except that the fallback text is
        /// "unknown;".
        /// </summary>
        private string AI2String(int value)
        {
            switch (value)
            {
                case 0:
                    return Res2Str("unused");
                case 1:
                    return Res2Str("temper");
                case 2:
                    return Res2Str("pressure");
                default:
                    return "unknown;";
            }
        }
        /// <summary>
        /// Weekday code 1 is Sunday and 7 is Saturday. Any other code gives an empty string, which
        /// leaves empty parentheses at the end of the clock text.
        /// </summary>
        private string Value2WeekDay(int value)
        {
            switch (value)
            {
                case 1:
                    return Res2Str("sunday");
                case 2:
                    return Res2Str("monday");
                case 3:
                    return Res2Str("tuesday");
                case 4:
                    return Res2Str("wednesday");
                case 5:
                    return Res2Str("thursday");
                case 6:
                    return Res2Str("friday");
                case 7:
                    return Res2Str("saturday");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the view to an empty state: text to empty strings, flags to false and numeric
        /// readings to Double.MinValue, then notifies once. _compName, _sSensor, _osStep, _etc,
        /// _aniCooling, _coolingCount and _aniPreHeating are not reset and keep their values from
        /// the last Update.
        /// </summary>
        public void Init()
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

            // Numeric slots get Double.MinValue rather than zero, so a cleared slot can be told
            // apart from a real reading of 0.
            for (int i = 0; i < _nInstant.Length; i++)
            {
                _nInstant[i] = Double.MinValue;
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
            for (int i = 0; i < _setAO.Length; i++ )
            {
                _setAO[i] = string.Empty;
            }
            for (int i = 0; i < _runtime.Length; i++)
            {
                _runtime[i] = string.Empty;
            }

            OnPropertyChanged("");
        }
        /// <summary>
        /// One flag per digital output, 20 in all, filled from words 207 to 209. Compressor n is at
        /// slot 1 + 2n.
        /// </summary>
        private bool[] _outputs = new bool[20];

        /// <summary>
        /// Six compressor position names, rebuilt at the end of each Update.
        /// </summary>
        private string[] _compName = new string[6];

        /// <summary>
        /// Display text for 26 live readings. Slot n matches slot n of _nInstant.
        /// </summary>
        private string[] _instant = new string[26];
        /// <summary>
        /// Numeric readings. Slots 0 to 9, 16 to 20 and 22 to 25 hold raw register values, while
        /// slots 10 to 15 and 21 hold values already scaled by 0.1.
        /// </summary>
        private double[] _nInstant = new double[26];

        /// <summary>
        /// Nine status flags: seven from word 244, then halon and remote stop from their own
        /// registers.
        /// </summary>
        private bool[] _systems = new bool[9];

        /// <summary>
        /// 32 alarm flags, in the bit order of words 245 and 246.
        /// </summary>
        private bool[] _alarms = new bool[32];

        /// <summary>
        /// Temperature, humidity and outdoor setpoints as text.
        /// </summary>
        private string[] _settings = new string[3];

        /// <summary>
        /// Six deviation values as text: four main ones followed by two OA ones.
        /// </summary>
        private string[] _dev = new string[6];
        /// <summary>
        /// Damper percentages, in OA, EA, RA, SA slot order.
        /// </summary>
        private string[] _damper = new string[4];

        /// <summary>
        /// Eight delay parameters. Slot 3 is filled from a later register than the slots around it.
        /// </summary>
        private string[] _param = new string[8];

        /// <summary>
        /// Nine mode labels. A slot's index does not follow the order in which their registers are
        /// read.
        /// </summary>
        private string[] _os = new string[9];
        /// <summary>
        /// Unit counts: slot 0 for A/C, limited as described in Update, and slot 1 for P/C, kept as
        /// read.
        /// </summary>
        private int[] _osStep = new int[2];

        /// <summary>
        /// Nine contact polarity strings, each "N.O" or "N.C".
        /// </summary>
        private string[] _cp = new string[9];

        /// <summary>
        /// 18 alarm delay or limit texts. Slots 14 to 17 are the temperature and humidity limits.
        /// </summary>
        private string[] _setAlarm = new string[18];

        /// <summary>
        /// Record bounds: upper temperature, lower temperature, upper humidity, lower humidity.
        /// </summary>
        private string[] _record = new string[4];

        /// <summary>
        /// In-use flags for OA, EA, Mix, PreOA, AI2, AI3 and AI4.
        /// </summary>
        private bool[] _sensor = new bool[7];
        /// <summary>
        /// Labels for the same seven sensors, in the same slot order as _sensor.
        /// </summary>
        private string[] _sSensor = new string[7];
        /// <summary>
        /// Twelve calibration offsets as text. The last three carry no unit.
        /// </summary>
        private string[] _sensorCal = new string[12];

        /// <summary>
        /// Four AO function labels, followed by four AO calibration percentages.
        /// </summary>
        private string[] _setAO = new string[8];

        /// <summary>
        /// Nine run-hour texts.
        /// </summary>
        private string[] _runtime = new string[9];

        /// <summary>
        /// Single countdown message slot, read by DelayTime.
        /// </summary>
        private string[] _etc = new string[1];

        /// <summary>
        /// Animation flags: slot 0 is pre cooling from the P/C units and slot 1 is after cooling
        /// from the A/C units.
        /// </summary>
        private bool[] _aniCooling = new bool[2];
        /// <summary>
        /// Running unit counts, in the same slot order as _aniCooling.
        /// </summary>
        private int[] _coolingCount = new int[2];
    }
}
