/*
 * Decodes one raw controller data block into display properties for an air-handling unit's detail
 * view, and resets them again. Update takes a byte array and reads values at fixed addresses
 * through the CalAddress helpers. Numeric readings are scaled and formatted into strings, packed
 * words are split into boolean flags, and setting codes are mapped to localized text through
 * Res2Str. Init blanks every property and zeroes the schedule arrays in place. The property
 * setters only store values, so each method ends with one OnPropertyChanged call; in Update that
 * call is reached only when the input passes its guard.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Holds the decoded state as private fields behind plain get/set properties, grouped as
    /// outputs, state, errors, zones A to G, settings, runtime hours and schedule. No setter
    /// validates its value or raises a notification. Code that assigns a property directly
    /// therefore has to call OnPropertyChanged itself before a view will notice the change. String
    /// fields start as null and stay null until Init or Update assigns them.
    /// </summary>
    class DV_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100Model : DetailViewModelBase
    {
        /// <summary>
        /// Relay output flags, filled from bits 0 to 4 of the word at address 207 in declaration
        /// order: EA fan, SA fan, water spray, coil, humidify. Each is false by default and after
        /// Init, and after an Update it matches its bit exactly.
        /// </summary>
        private bool _output_eafan;
        private bool _output_safan;
        private bool _output_waterspray;
        private bool _output_coil;
        private bool _output_humidify;
        /// <summary>
        /// Analog output levels as display text. Each one comes from a single register at addresses
        /// 219 to 226, scaled by 0.1 and given a percent sign; for example, a reading of 537
        /// becomes "53.7%".
        /// </summary>
        private string _ao_1;
        private string _ao_2;
        private string _ao_3;
        private string _ao_4;
        private string _ao_5;
        private string _ao_6;
        private string _ao_7;
        private string _ao_8;
        /// <summary>
        /// Run, schedule-stop and remote-stop flags come from bits 0, 14 and 15 of the same word at
        /// address 256. They are separate bits, so more than one can be true at the same time.
        /// </summary>
        private bool _system_run;
        private bool _system_schedulestop;
        private bool _system_remotestop;
        /// <summary>
        /// Countdown text that depends on _system_run. While running it shows the value at address
        /// 240, and otherwise the value at 241. It is empty when the chosen value is zero or below.
        /// </summary>
        private string _delay_time;
        /// <summary>
        /// Measured temperature and humidity as unitless one-decimal strings. They are read in
        /// temperature/humidity pairs from addresses 230 to 239 for OA, SA, RA, EA and MIX, in that
        /// order.
        /// </summary>
        private string _state_oa_temp;
        private string _state_oa_humi;
        private string _state_sa_temp;
        private string _state_sa_humi;
        private string _state_ra_temp;
        private string _state_ra_humi;
        private string _state_ea_temp;
        private string _state_ea_humi;
        private string _state_mix_temp;
        private string _state_mix_humi;
        /// <summary>
        /// Enthalpy text built from the value at address 241 scaled by 0.01 with two decimals; for
        /// example, 1234 gives "12.34".
        /// </summary>
        private string _state_enthalpy;
        /// <summary>
        /// Damper readings are kept in two forms: as text here and as integers in the _INT fields
        /// below. Both forms are set from the same read of addresses 242 to 246, so after each
        /// Update the text is exactly the decimal form of the matching integer.
        /// </summary>
        private string _state_damper1;
        private string _state_damper2;
        private string _state_damper3;
        private string _state_damper4;
        private string _state_damper5;
        /// <summary>
        /// Integer copies of the damper readings, for bindings that need a number rather than text.
        /// Init sets these to 0 while it sets the text forms to empty, so the two forms differ only
        /// in how "no data" looks.
        /// </summary>
        private int _state_damper1_int;
        private int _state_damper2_int;
        private int _state_damper3_int;
        private int _state_damper4_int;
        private int _state_damper5_int;
        /// <summary>
        /// Raw value from address 240, read through the UInt16 helper, with no scaling and no text
        /// mapping.
        /// </summary>
        private int _state_area;
        /// <summary>
        /// Fault flags unpacked from two words. Bits 0 to 15 of address 254 fill, in order, AI1 to
        /// AI8, the EA and SA fan errors, Haron, OA sensor, OA sensor comm, SA sensor, SA sensor
        /// comm and RA sensor. Bits 0 to 4 of address 255 fill the remaining five flags.
        /// </summary>
        private bool _error_ai1;
        private bool _error_ai2;
        private bool _error_ai3;
        private bool _error_ai4;
        private bool _error_ai5;
        private bool _error_ai6;
        private bool _error_ai7;
        private bool _error_ai8;
        private bool _error_eafan;
        private bool _error_safan;
        private bool _error_haron;
        private bool _error_oasensor;
        private bool _error_oasensorcomm;
        private bool _error_sasensor;
        private bool _error_sasensorcomm;
        private bool _error_rasensor;
        private bool _error_rasensorcomm;
        private bool _error_easensor;
        private bool _error_easensorcomm;
        private bool _error_mixsensor;
        private bool _error_mixsensorcomm;
        /// <summary>
        /// Zone state for zones A to G, ten fields per zone. Each zone uses eight consecutive
        /// addresses, starting at 257 for zone A and advancing by 8 per zone. The order is EA fan,
        /// SA fan, one packed word holding water spray, coil and humidify, then dampers 1 to 5. Fan
        /// and damper values are stored exactly as read, with no scaling.
        /// </summary>
        private int _azone_eafan;
        private int _azone_safan;
        private bool _azone_waterspray;
        private bool _azone_coil;
        private bool _azone_humidify;
        private int _azone_damper1;
        private int _azone_damper2;
        private int _azone_damper3;
        private int _azone_damper4;
        private int _azone_damper5;
        private int _bzone_eafan;
        private int _bzone_safan;
        private bool _bzone_waterspray;
        private bool _bzone_coil;
        private bool _bzone_humidify;
        private int _bzone_damper1;
        private int _bzone_damper2;
        private int _bzone_damper3;
        private int _bzone_damper4;
        private int _bzone_damper5;
        private int _czone_eafan;
        private int _czone_safan;
        private bool _czone_waterspray;
        private bool _czone_coil;
        private bool _czone_humidify;
        private int _czone_damper1;
        private int _czone_damper2;
        private int _czone_damper3;
        private int _czone_damper4;
        private int _czone_damper5;
        private int _dzone_eafan;
        private int _dzone_safan;
        private bool _dzone_waterspray;
        private bool _dzone_coil;
        private bool _dzone_humidify;
        private int _dzone_damper1;
        private int _dzone_damper2;
        private int _dzone_damper3;
        private int _dzone_damper4;
        private int _dzone_damper5;
        private int _ezone_eafan;
        private int _ezone_safan;
        private bool _ezone_waterspray;
        private bool _ezone_coil;
        private bool _ezone_humidify;
        private int _ezone_damper1;
        private int _ezone_damper2;
        private int _ezone_damper3;
        private int _ezone_damper4;
        private int _ezone_damper5;
        private int _fzone_eafan;
        private int _fzone_safan;
        private bool _fzone_waterspray;
        private bool _fzone_coil;
        private bool _fzone_humidify;
        private int _fzone_damper1;
        private int _fzone_damper2;
        private int _fzone_damper3;
        private int _fzone_damper4;
        private int _fzone_damper5;
        private int _gzone_eafan;
        private int _gzone_safan;
        private bool _gzone_waterspray;
        private bool _gzone_coil;
        private bool _gzone_humidify;
        private int _gzone_damper1;
        private int _gzone_damper2;
        private int _gzone_damper3;
        private int _gzone_damper4;
        private int _gzone_damper5;
        /// <summary>
        /// Two timing settings read from addresses 314 and 315. A register value of zero shows the
        /// "unused" resource text; any other value shows the number followed directly by the "sec"
        /// resource text.
        /// </summary>
        private string _pram_powerreturn;
        private string _pram_stopdelay;
        /// <summary>
        /// Contact settings for the two fans, DI3 to DI10, halon and remote, taken from bits 0 to
        /// 11 of address 316. A set bit gives the literal "N.C" and a clear bit gives "N.O". These
        /// two strings are not looked up through Res2Str, so they do not change with the resource
        /// language.
        /// </summary>
        private string _cp_eafan;
        private string _cp_safan;
        private string _cp_di3;
        private string _cp_di4;
        private string _cp_di5;
        private string _cp_di6;
        private string _cp_di7;
        private string _cp_di8;
        private string _cp_di9;
        private string _cp_di10;
        private string _cp_halon;
        private string _cp_remote;
        /// <summary>
        /// Per-input timing settings from addresses 317 to 328, one register each, in the same
        /// order as the CP fields. They follow the same rule as the Pram fields: zero shows the
        /// "unused" text, and any other value shows the number plus the seconds text.
        /// </summary>
        private string _sensing_eafan;
        private string _sensing_safan;
        private string _sensing_di3;
        private string _sensing_di4;
        private string _sensing_di5;
        private string _sensing_di6;
        private string _sensing_di7;
        private string _sensing_di8;
        private string _sensing_di9;
        private string _sensing_di10;
        private string _sensing_halon;
        private string _sensing_remote;
        /// <summary>
        /// Sensor enable settings, kept as display text here and as booleans below. Update builds
        /// each text from its boolean within the same call, so after an Update the two forms always
        /// agree.
        /// </summary>
        private string _sensor_use_sa;
        private string _sensor_use_ra;
        private string _sensor_use_ea;
        private string _sensor_use_mix;
        /// <summary>
        /// Enable flags for SA, RA, EA and MIX from bits 0 to 3 of address 379. No enable flag is
        /// decoded for OA.
        /// </summary>
        private bool _sensor_use_sa_bool;
        private bool _sensor_use_ra_bool;
        private bool _sensor_use_ea_bool;
        private bool _sensor_use_mix_bool;
        /// <summary>
        /// Calibration offsets shown with one decimal: temperatures with a "℃" suffix and humidity
        /// with "%". OA comes from addresses 380 and 381, while SA, RA, EA and MIX come from the
        /// pairs 396 to 403, so the sensor addresses are not contiguous.
        /// </summary>
        private string _sensor_cal_oa_temp;
        private string _sensor_cal_oa_humi;
        private string _sensor_cal_sa_temp;
        private string _sensor_cal_sa_humi;
        private string _sensor_cal_ra_temp;
        private string _sensor_cal_ra_humi;
        private string _sensor_cal_ea_temp;
        private string _sensor_cal_ea_humi;
        private string _sensor_cal_mix_temp;
        private string _sensor_cal_mix_humi;
        /// <summary>
        /// Per-channel settings for analog outputs AO1 to AO8: the type code at 329 to 336, the
        /// calibration at 337 to 344, the direction bits in the single word at 345, and the ACC
        /// time at 346 to 353.
        /// </summary>
        private string _analog_type_ao1;
        private string _analog_cal_ao1;
        private string _analog_direction_ao1;
        private string _analog_acc_ao1;
        private string _analog_type_ao2;
        private string _analog_cal_ao2;
        private string _analog_direction_ao2;
        private string _analog_acc_ao2;
        private string _analog_type_ao3;
        private string _analog_cal_ao3;
        private string _analog_direction_ao3;
        private string _analog_acc_ao3;
        private string _analog_type_ao4;
        private string _analog_cal_ao4;
        private string _analog_direction_ao4;
        private string _analog_acc_ao4;
        private string _analog_type_ao5;
        private string _analog_cal_ao5;
        private string _analog_direction_ao5;
        private string _analog_acc_ao5;
        private string _analog_type_ao6;
        private string _analog_cal_ao6;
        private string _analog_direction_ao6;
        private string _analog_acc_ao6;
        private string _analog_type_ao7;
        private string _analog_cal_ao7;
        private string _analog_direction_ao7;
        private string _analog_acc_ao7;
        private string _analog_type_ao8;
        private string _analog_cal_ao8;
        private string _analog_direction_ao8;
        private string _analog_acc_ao8;
        /// <summary>
        /// Run-hour counters from addresses 382 to 385, each shown as a whole number followed by
        /// the "hours" resource text.
        /// </summary>
        private string _runtime_ra_fan;
        private string _runtime_sa_fan;
        private string _runtime_coil;
        private string _runtime_humidify;

        #region members
        /***
         * Output 
         ***/
        public bool Output_EAFan
        {
            get
            {
                return _output_eafan;
            }
            set
            {
                _output_eafan = value;
            }
        }
        /// <summary>
        /// Bit 1 of address 207, isolated by shifting right once and masking with 1.
        /// </summary>
        public bool Output_SAFan
        {
            get
            {
                return _output_safan;
            }
            set
            {
                _output_safan = value;
            }
        }
        public bool Output_WaterSpray
        {
            get
            {
                return _output_waterspray;
            }
            set
            {
                _output_waterspray = value;
            }
        }
        public bool Output_Coil
        {
            get
            {
                return _output_coil;
            }
            set
            {
                _output_coil = value;
            }
        }
        public bool Output_Humidify
        {
            get
            {
                return _output_humidify;
            }
            set
            {
                _output_humidify = value;
            }
        }
        /// <summary>
        /// Holds text such as "53.7%". It is empty after Init, and null if neither Init nor Update
        /// has run yet.
        /// </summary>
        public string AO_1
        {
            get
            {
                return _ao_1;
            }
            set
            {
                _ao_1 = value;
            }
        }
        public string AO_2
        {
            get
            {
                return _ao_2;
            }
            set
            {
                _ao_2 = value;
            }
        }
        public string AO_3
        {
            get
            {
                return _ao_3;
            }
            set
            {
                _ao_3 = value;
            }
        }
        public string AO_4
        {
            get
            {
                return _ao_4;
            }
            set
            {
                _ao_4 = value;
            }
        }
        public string AO_5
        {
            get
            {
                return _ao_5;
            }
            set
            {
                _ao_5 = value;
            }
        }
        public string AO_6
        {
            get
            {
                return _ao_6;
            }
            set
            {
                _ao_6 = value;
            }
        }
        public string AO_7
        {
            get
            {
                return _ao_7;
            }
            set
            {
                _ao_7 = value;
            }
        }
        public string AO_8
        {
            get
            {
                return _ao_8;
            }
            set
            {
                _ao_8 = value;
            }
        }
        /***
         * State
         ***/
        public bool System_Run
        {
            get
            {
                return _system_run;
            }
            set
            {
                _system_run = value;
            }
        }
        /// <summary>
        /// True when bit 14 (mask 0x4000) of address 256 is set. A word of 0x4000 makes this true
        /// while System_Run stays false.
        /// </summary>
        public bool System_ScheduleStop
        {
            get
            {
                return _system_schedulestop;
            }
            set
            {
                _system_schedulestop = value;
            }
        }
        /// <summary>
        /// Bit 15 (mask 0x8000) of address 256. A word of 0x8001 sets both this flag and
        /// System_Run.
        /// </summary>
        public bool System_RemoteStop
        {
            get
            {
                return _system_remotestop;
            }
            set
            {
                _system_remotestop = value;
            }
        }

        /// <summary>
        /// Made of a resource label, a colon, the number and the "sec" resource text, with no space
        /// before the unit. A value of 45 while running gives the stop-delay label followed by ":
        /// 45" and the seconds text.
        /// </summary>
        public string DelayTime
        {
            get
            {
                return _delay_time;
            }
            set
            {
                _delay_time = value;
            }
        }
        /// <summary>
        /// Uses the "F1" format with no format provider, so the decimal separator follows the
        /// current thread culture. A reading of 235 shows as "23.5" under a culture that uses a
        /// dot.
        /// </summary>
        public string State_OA_Temp
        {
            get
            {
                return _state_oa_temp;
            }
            set
            {
                _state_oa_temp = value;
            }
        }
        public string State_OA_Humi
        {
            get
            {
                return _state_oa_humi;
            }
            set
            {
                _state_oa_humi = value;
            }
        }
        public string State_SA_Temp
        {
            get
            {
                return _state_sa_temp;
            }
            set
            {
                _state_sa_temp = value;
            }
        }
        public string State_SA_Humi
        {
            get
            {
                return _state_sa_humi;
            }
            set
            {
                _state_sa_humi = value;
            }
        }
        public string State_RA_Temp
        {
            get
            {
                return _state_ra_temp;
            }
            set
            {
                _state_ra_temp = value;
            }
        }
        public string State_RA_Humi
        {
            get
            {
                return _state_ra_humi;
            }
            set
            {
                _state_ra_humi = value;
            }
        }
        public string State_EA_Temp
        {
            get
            {
                return _state_ea_temp;
            }
            set
            {
                _state_ea_temp = value;
            }
        }
        public string State_EA_Humi
        {
            get
            {
                return _state_ea_humi;
            }
            set
            {
                _state_ea_humi = value;
            }
        }
        public string State_MIX_Temp
        {
            get
            {
                return _state_mix_temp;
            }
            set
            {
                _state_mix_temp = value;
            }
        }
        public string State_MIX_Humi
        {
            get
            {
                return _state_mix_humi;
            }
            set
            {
                _state_mix_humi = value;
            }
        }
        /// <summary>
        /// Two decimals via "F2" after multiplying the raw value by 0.01; a raw value of 7 shows as
        /// "0.07".
        /// </summary>
        public string State_ENTHALPY
        {
            get
            {
                return _state_enthalpy;
            }
            set
            {
                _state_enthalpy = value;
            }
        }
        public string State_Damper1
        {
            get
            {
                return _state_damper1;
            }
            set
            {
                _state_damper1 = value;
            }
        }
        public string State_Damper2
        {
            get
            {
                return _state_damper2;
            }
            set
            {
                _state_damper2 = value;
            }
        }
        public string State_Damper3
        {
            get
            {
                return _state_damper3;
            }
            set
            {
                _state_damper3 = value;
            }
        }
        public string State_Damper4
        {
            get
            {
                return _state_damper4;
            }
            set
            {
                _state_damper4 = value;
            }
        }
        public string State_Damper5
        {
            get
            {
                return _state_damper5;
            }
            set
            {
                _state_damper5 = value;
            }
        }

        /// <summary>
        /// Integer form of damper 1, from the same read of address 242 that produces State_Damper1.
        /// </summary>
        public int State_Damper1_INT
        {
            get
            {
                return _state_damper1_int;
            }
            set
            {
                _state_damper1_int = value;
            }
        }
        public int State_Damper2_INT
        {
            get
            {
                return _state_damper2_int;
            }
            set
            {
                _state_damper2_int = value;
            }
        }
        public int State_Damper3_INT
        {
            get
            {
                return _state_damper3_int;
            }
            set
            {
                _state_damper3_int = value;
            }
        }
        public int State_Damper4_INT
        {
            get
            {
                return _state_damper4_int;
            }
            set
            {
                _state_damper4_int = value;
            }
        }
        public int State_Damper5_INT
        {
            get
            {
                return _state_damper5_int;
            }
            set
            {
                _state_damper5_int = value;
            }
        }

        /// <summary>
        /// Raw value from address 240. DelayTime also reads that address while the unit is running.
        /// </summary>
        public int State_Area
        {
            get
            {
                return _state_area;
            }
            set
            {
                _state_area = value;
            }
        }
        /***
         * Error
         ***/
        public bool Error_AI1
        {
            get
            {
                return _error_ai1;
            }
            set
            {
                _error_ai1 = value;
            }
        }
        public bool Error_AI2
        {
            get
            {
                return _error_ai2;
            }
            set
            {
                _error_ai2 = value;
            }
        }
        public bool Error_AI3
        {
            get
            {
                return _error_ai3;
            }
            set
            {
                _error_ai3 = value;
            }
        }
        public bool Error_AI4
        {
            get
            {
                return _error_ai4;
            }
            set
            {
                _error_ai4 = value;
            }
        }
        public bool Error_AI5
        {
            get
            {
                return _error_ai5;
            }
            set
            {
                _error_ai5 = value;
            }
        }
        public bool Error_AI6
        {
            get
            {
                return _error_ai6;
            }
            set
            {
                _error_ai6 = value;
            }
        }
        public bool Error_AI7
        {
            get
            {
                return _error_ai7;
            }
            set
            {
                _error_ai7 = value;
            }
        }
        public bool Error_AI8
        {
            get
            {
                return _error_ai8;
            }
            set
            {
                _error_ai8 = value;
            }
        }
        /// <summary>
        /// Bit 8 of address 254, the first flag after the eight AI bits.
        /// </summary>
        public bool Error_EAFan
        {
            get
            {
                return _error_eafan;
            }
            set
            {
                _error_eafan = value;
            }
        }
        public bool Error_SAFan
        {
            get
            {
                return _error_safan;
            }
            set
            {
                _error_safan = value;
            }
        }
        /// <summary>
        /// Bit 10 of address 254. The name is used as it stands in the code.
        /// </summary>
        public bool Error_Haron
        {
            get
            {
                return _error_haron;
            }
            set
            {
                _error_haron = value;
            }
        }
        public bool Error_OASensor
        {
            get
            {
                return _error_oasensor;
            }
            set
            {
                _error_oasensor = value;
            }
        }
        public bool Error_OASensorComm
        {
            get
            {
                return _error_oasensorcomm;
            }
            set
            {
                _error_oasensorcomm = value;
            }
        }
        public bool Error_SASensor
        {
            get
            {
                return _error_sasensor;
            }
            set
            {
                _error_sasensor = value;
            }
        }
        public bool Error_SASensorComm
        {
            get
            {
                return _error_sasensorcomm;
            }
            set
            {
                _error_sasensorcomm = value;
            }
        }
        /// <summary>
        /// Bit 15 of address 254, the last flag in that word; the matching comm flag is bit 0 of
        /// address 255.
        /// </summary>
        public bool Error_RASensor
        {
            get
            {
                return _error_rasensor;
            }
            set
            {
                _error_rasensor = value;
            }
        }
        /// <summary>
        /// Bit 0 of address 255. The EA and MIX sensor flags follow in bits 1 to 4.
        /// </summary>
        public bool Error_RASensorComm
        {
            get
            {
                return _error_rasensorcomm;
            }
            set
            {
                _error_rasensorcomm = value;
            }
        }
        public bool Error_EASensor
        {
            get
            {
                return _error_easensor;
            }
            set
            {
                _error_easensor = value;
            }
        }
        public bool Error_EASensorComm
        {
            get
            {
                return _error_easensorcomm;
            }
            set
            {
                _error_easensorcomm = value;
            }
        }
        public bool Error_MIXSensor
        {
            get
            {
                return _error_mixsensor;
            }
            set
            {
                _error_mixsensor = value;
            }
        }
        public bool Error_MIXSensorComm
        {
            get
            {
                return _error_mixsensorcomm;
            }
            set
            {
                _error_mixsensorcomm = value;
            }
        }

        /***
         * StateOfZone
         ***/
        public int AZONE_EAFan
        {
            get
            {
                return _azone_eafan;
            }
            set
            {
                _azone_eafan = value;
            }
        }
        /// <summary>
        /// Read from address 258, the second register of the zone A block, and stored unscaled.
        /// </summary>
        public int AZONE_SAFan
        {
            get
            {
                return _azone_safan;
            }
            set
            {
                _azone_safan = value;
            }
        }
        /// <summary>
        /// Bit 0 of the packed word at address 259; coil and humidify take bits 1 and 2 of that
        /// same word.
        /// </summary>
        public bool AZONE_WaterSpray
        {
            get
            {
                return _azone_waterspray;
            }
            set
            {
                _azone_waterspray = value;
            }
        }
        public bool AZONE_Coil
        {
            get
            {
                return _azone_coil;
            }
            set
            {
                _azone_coil = value;
            }
        }
        public bool AZONE_Humidify
        {
            get
            {
                return _azone_humidify;
            }
            set
            {
                _azone_humidify = value;
            }
        }
        /// <summary>
        /// Dampers 1 to 5 of zone A come from addresses 260 to 264.
        /// </summary>
        public int AZONE_Damper1
        {
            get
            {
                return _azone_damper1;
            }
            set
            {
                _azone_damper1 = value;
            }
        }
        public int AZONE_Damper2
        {
            get
            {
                return _azone_damper2;
            }
            set
            {
                _azone_damper2 = value;
            }
        }
        public int AZONE_Damper3
        {
            get
            {
                return _azone_damper3;
            }
            set
            {
                _azone_damper3 = value;
            }
        }
        public int AZONE_Damper4
        {
            get
            {
                return _azone_damper4;
            }
            set
            {
                _azone_damper4 = value;
            }
        }
        public int AZONE_Damper5
        {
            get
            {
                return _azone_damper5;
            }
            set
            {
                _azone_damper5 = value;
            }
        }

        /// <summary>
        /// The zone B block starts at 265, which is 257 + 8, and repeats the zone A layout exactly.
        /// </summary>
        public int BZONE_EAFan
        {
            get
            {
                return _bzone_eafan;
            }
            set
            {
                _bzone_eafan = value;
            }
        }
        public int BZONE_SAFan
        {
            get
            {
                return _bzone_safan;
            }
            set
            {
                _bzone_safan = value;
            }
        }
        public bool BZONE_WaterSpray
        {
            get
            {
                return _bzone_waterspray;
            }
            set
            {
                _bzone_waterspray = value;
            }
        }
        public bool BZONE_Coil
        {
            get
            {
                return _bzone_coil;
            }
            set
            {
                _bzone_coil = value;
            }
        }
        public bool BZONE_Humidify
        {
            get
            {
                return _bzone_humidify;
            }
            set
            {
                _bzone_humidify = value;
            }
        }
        public int BZONE_Damper1
        {
            get
            {
                return _bzone_damper1;
            }
            set
            {
                _bzone_damper1 = value;
            }
        }
        public int BZONE_Damper2
        {
            get
            {
                return _bzone_damper2;
            }
            set
            {
                _bzone_damper2 = value;
            }
        }
        public int BZONE_Damper3
        {
            get
            {
                return _bzone_damper3;
            }
            set
            {
                _bzone_damper3 = value;
            }
        }
        public int BZONE_Damper4
        {
            get
            {
                return _bzone_damper4;
            }
            set
            {
                _bzone_damper4 = value;
            }
        }
        public int BZONE_Damper5
        {
            get
            {
                return _bzone_damper5;
            }
            set
            {
                _bzone_damper5 = value;
            }
        }

        /// <summary>
        /// The zone C block starts at 273, which is 257 + 2 × 8.
        /// </summary>
        public int CZONE_EAFan
        {
            get
            {
                return _czone_eafan;
            }
            set
            {
                _czone_eafan = value;
            }
        }
        public int CZONE_SAFan
        {
            get
            {
                return _czone_safan;
            }
            set
            {
                _czone_safan = value;
            }
        }
        public bool CZONE_WaterSpray
        {
            get
            {
                return _czone_waterspray;
            }
            set
            {
                _czone_waterspray = value;
            }
        }
        public bool CZONE_Coil
        {
            get
            {
                return _czone_coil;
            }
            set
            {
                _czone_coil = value;
            }
        }
        public bool CZONE_Humidify
        {
            get
            {
                return _czone_humidify;
            }
            set
            {
                _czone_humidify = value;
            }
        }
        public int CZONE_Damper1
        {
            get
            {
                return _czone_damper1;
            }
            set
            {
                _czone_damper1 = value;
            }
        }
        public int CZONE_Damper2
        {
            get
            {
                return _czone_damper2;
            }
            set
            {
                _czone_damper2 = value;
            }
        }
        public int CZONE_Damper3
        {
            get
            {
                return _czone_damper3;
            }
            set
            {
                _czone_damper3 = value;
            }
        }
        public int CZONE_Damper4
        {
            get
            {
                return _czone_damper4;
            }
            set
            {
                _czone_damper4 = value;
            }
        }
        public int CZONE_Damper5
        {
            get
            {
                return _czone_damper5;
            }
            set
            {
                _czone_damper5 = value;
            }
        }

        /// <summary>
        /// The zone D block starts at 281, which is 257 + 3 × 8.
        /// </summary>
        public int DZONE_EAFan
        {
            get
            {
                return _dzone_eafan;
            }
            set
            {
                _dzone_eafan = value;
            }
        }
        public int DZONE_SAFan
        {
            get
            {
                return _dzone_safan;
            }
            set
            {
                _dzone_safan = value;
            }
        }
        public bool DZONE_WaterSpray
        {
            get
            {
                return _dzone_waterspray;
            }
            set
            {
                _dzone_waterspray = value;
            }
        }
        public bool DZONE_Coil
        {
            get
            {
                return _dzone_coil;
            }
            set
            {
                _dzone_coil = value;
            }
        }
        public bool DZONE_Humidify
        {
            get
            {
                return _dzone_humidify;
            }
            set
            {
                _dzone_humidify = value;
            }
        }
        public int DZONE_Damper1
        {
            get
            {
                return _dzone_damper1;
            }
            set
            {
                _dzone_damper1 = value;
            }
        }
        public int DZONE_Damper2
        {
            get
            {
                return _dzone_damper2;
            }
            set
            {
                _dzone_damper2 = value;
            }
        }
        public int DZONE_Damper3
        {
            get
            {
                return _dzone_damper3;
            }
            set
            {
                _dzone_damper3 = value;
            }
        }
        public int DZONE_Damper4
        {
            get
            {
                return _dzone_damper4;
            }
            set
            {
                _dzone_damper4 = value;
            }
        }
        public int DZONE_Damper5
        {
            get
            {
                return _dzone_damper5;
            }
            set
            {
                _dzone_damper5 = value;
            }
        }

        /// <summary>
        /// The zone E block starts at 289, which is 257 + 4 × 8.
        /// </summary>
        public int EZONE_EAFan
        {
            get
            {
                return _ezone_eafan;
            }
            set
            {
                _ezone_eafan = value;
            }
        }
        public int EZONE_SAFan
        {
            get
            {
                return _ezone_safan;
            }
            set
            {
                _ezone_safan = value;
            }
        }
        public bool EZONE_WaterSpray
        {
            get
            {
                return _ezone_waterspray;
            }
            set
            {
                _ezone_waterspray = value;
            }
        }
        public bool EZONE_Coil
        {
            get
            {
                return _ezone_coil;
            }
            set
            {
                _ezone_coil = value;
            }
        }
        public bool EZONE_Humidify
        {
            get
            {
                return _ezone_humidify;
            }
            set
            {
                _ezone_humidify = value;
            }
        }
        public int EZONE_Damper1
        {
            get
            {
                return _ezone_damper1;
            }
            set
            {
                _ezone_damper1 = value;
            }
        }
        public int EZONE_Damper2
        {
            get
            {
                return _ezone_damper2;
            }
            set
            {
                _ezone_damper2 = value;
            }
        }
        public int EZONE_Damper3
        {
            get
            {
                return _ezone_damper3;
            }
            set
            {
                _ezone_damper3 = value;
            }
        }
        public int EZONE_Damper4
        {
            get
            {
                return _ezone_damper4;
            }
            set
            {
                _ezone_damper4 = value;
            }
        }
        public int EZONE_Damper5
        {
            get
            {
                return _ezone_damper5;
            }
            set
            {
                _ezone_damper5 = value;
            }
        }

        /// <summary>
        /// The zone F block starts at 297, which is 257 + 5 × 8.
        /// </summary>
        public int FZONE_EAFan
        {
            get
            {
                return _fzone_eafan;
            }
            set
            {
                _fzone_eafan = value;
            }
        }
        public int FZONE_SAFan
        {
            get
            {
                return _fzone_safan;
            }
            set
            {
                _fzone_safan = value;
            }
        }
        public bool FZONE_WaterSpray
        {
            get
            {
                return _fzone_waterspray;
            }
            set
            {
                _fzone_waterspray = value;
            }
        }
        public bool FZONE_Coil
        {
            get
            {
                return _fzone_coil;
            }
            set
            {
                _fzone_coil = value;
            }
        }
        public bool FZONE_Humidify
        {
            get
            {
                return _fzone_humidify;
            }
            set
            {
                _fzone_humidify = value;
            }
        }
        public int FZONE_Damper1
        {
            get
            {
                return _fzone_damper1;
            }
            set
            {
                _fzone_damper1 = value;
            }
        }
        public int FZONE_Damper2
        {
            get
            {
                return _fzone_damper2;
            }
            set
            {
                _fzone_damper2 = value;
            }
        }
        public int FZONE_Damper3
        {
            get
            {
                return _fzone_damper3;
            }
            set
            {
                _fzone_damper3 = value;
            }
        }
        public int FZONE_Damper4
        {
            get
            {
                return _fzone_damper4;
            }
            set
            {
                _fzone_damper4 = value;
            }
        }
        public int FZONE_Damper5
        {
            get
            {
                return _fzone_damper5;
            }
            set
            {
                _fzone_damper5 = value;
            }
        }

        /// <summary>
        /// The zone G block starts at 305, which is 257 + 6 × 8, and its last damper sits at 312.
        /// Nothing is read from address 313.
        /// </summary>
        public int GZONE_EAFan
        {
            get
            {
                return _gzone_eafan;
            }
            set
            {
                _gzone_eafan = value;
            }
        }
        public int GZONE_SAFan
        {
            get
            {
                return _gzone_safan;
            }
            set
            {
                _gzone_safan = value;
            }
        }
        public bool GZONE_WaterSpray
        {
            get
            {
                return _gzone_waterspray;
            }
            set
            {
                _gzone_waterspray = value;
            }
        }
        public bool GZONE_Coil
        {
            get
            {
                return _gzone_coil;
            }
            set
            {
                _gzone_coil = value;
            }
        }
        public bool GZONE_Humidify
        {
            get
            {
                return _gzone_humidify;
            }
            set
            {
                _gzone_humidify = value;
            }
        }
        public int GZONE_Damper1
        {
            get
            {
                return _gzone_damper1;
            }
            set
            {
                _gzone_damper1 = value;
            }
        }
        public int GZONE_Damper2
        {
            get
            {
                return _gzone_damper2;
            }
            set
            {
                _gzone_damper2 = value;
            }
        }
        public int GZONE_Damper3
        {
            get
            {
                return _gzone_damper3;
            }
            set
            {
                _gzone_damper3 = value;
            }
        }
        public int GZONE_Damper4
        {
            get
            {
                return _gzone_damper4;
            }
            set
            {
                _gzone_damper4 = value;
            }
        }
        public int GZONE_Damper5
        {
            get
            {
                return _gzone_damper5;
            }
            set
            {
                _gzone_damper5 = value;
            }
        }

        /***
         * Setting
         ***/
        public string Pram_PowerReturn
        {
            get
            {
                return _pram_powerreturn;
            }
            set
            {
                _pram_powerreturn = value;
            }
        }
        /// <summary>
        /// Address 315. A value of 30 shows as "30" followed by the seconds text, and 0 shows the
        /// "unused" text.
        /// </summary>
        public string Pram_StopDelay
        {
            get
            {
                return _pram_stopdelay;
            }
            set
            {
                _pram_stopdelay = value;
            }
        }

        /// <summary>
        /// Bit 0 of address 316. A word of 0x0001 makes this "N.C" and every other CP field "N.O".
        /// </summary>
        public string CP_EAFan
        {
            get
            {
                return _cp_eafan;
            }
            set
            {
                _cp_eafan = value;
            }
        }
        public string CP_SAFan
        {
            get
            {
                return _cp_safan;
            }
            set
            {
                _cp_safan = value;
            }
        }
        public string CP_DI3
        {
            get
            {
                return _cp_di3;
            }
            set
            {
                _cp_di3 = value;
            }
        }
        public string CP_DI4
        {
            get
            {
                return _cp_di4;
            }
            set
            {
                _cp_di4 = value;
            }
        }
        public string CP_DI5
        {
            get
            {
                return _cp_di5;
            }
            set
            {
                _cp_di5 = value;
            }
        }
        public string CP_DI6
        {
            get
            {
                return _cp_di6;
            }
            set
            {
                _cp_di6 = value;
            }
        }
        public string CP_DI7
        {
            get
            {
                return _cp_di7;
            }
            set
            {
                _cp_di7 = value;
            }
        }
        public string CP_DI8
        {
            get
            {
                return _cp_di8;
            }
            set
            {
                _cp_di8 = value;
            }
        }
        public string CP_DI9
        {
            get
            {
                return _cp_di9;
            }
            set
            {
                _cp_di9 = value;
            }
        }
        public string CP_DI10
        {
            get
            {
                return _cp_di10;
            }
            set
            {
                _cp_di10 = value;
            }
        }
        public string CP_Halon
        {
            get
            {
                return _cp_halon;
            }
            set
            {
                _cp_halon = value;
            }
        }
        public string CP_Remote
        {
            get
            {
                return _cp_remote;
            }
            set
            {
                _cp_remote = value;
            }
        }

        /// <summary>
        /// Address 317, the first of twelve timing registers that run in step with the CP bits.
        /// </summary>
        public string Sensing_EAFan
        {
            get
            {
                return _sensing_eafan;
            }
            set
            {
                _sensing_eafan = value;
            }
        }
        public string Sensing_SAFan
        {
            get
            {
                return _sensing_safan;
            }
            set
            {
                _sensing_safan = value;
            }
        }
        public string Sensing_DI3
        {
            get
            {
                return _sensing_di3;
            }
            set
            {
                _sensing_di3 = value;
            }
        }
        public string Sensing_DI4
        {
            get
            {
                return _sensing_di4;
            }
            set
            {
                _sensing_di4 = value;
            }
        }
        public string Sensing_DI5
        {
            get
            {
                return _sensing_di5;
            }
            set
            {
                _sensing_di5 = value;
            }
        }
        public string Sensing_DI6
        {
            get
            {
                return _sensing_di6;
            }
            set
            {
                _sensing_di6 = value;
            }
        }
        public string Sensing_DI7
        {
            get
            {
                return _sensing_di7;
            }
            set
            {
                _sensing_di7 = value;
            }
        }
        public string Sensing_DI8
        {
            get
            {
                return _sensing_di8;
            }
            set
            {
                _sensing_di8 = value;
            }
        }
        public string Sensing_DI9
        {
            get
            {
                return _sensing_di9;
            }
            set
            {
                _sensing_di9 = value;
            }
        }
        public string Sensing_DI10
        {
            get
            {
                return _sensing_di10;
            }
            set
            {
                _sensing_di10 = value;
            }
        }
        public string Sensing_Halon
        {
            get
            {
                return _sensing_halon;
            }
            set
            {
                _sensing_halon = value;
            }
        }
        public string Sensing_Remote
        {
            get
            {
                return _sensing_remote;
            }
            set
            {
                _sensing_remote = value;
            }
        }

        /// <summary>
        /// The "used" or "unused" resource text, chosen from Sensor_Use_SA_Bool.
        /// </summary>
        public string Sensor_Use_SA
        {
            get
            {
                return _sensor_use_sa;
            }
            set
            {
                _sensor_use_sa = value;
            }
        }
        public string Sensor_Use_RA
        {
            get
            {
                return _sensor_use_ra;
            }
            set
            {
                _sensor_use_ra = value;
            }
        }
        public string Sensor_Use_EA
        {
            get
            {
                return _sensor_use_ea;
            }
            set
            {
                _sensor_use_ea = value;
            }
        }
        public string Sensor_Use_MIX
        {
            get
            {
                return _sensor_use_mix;
            }
            set
            {
                _sensor_use_mix = value;
            }
        }

        /// <summary>
        /// Bit 0 of address 379. A word of 0x0005 enables SA and EA and disables RA and MIX.
        /// </summary>
        public bool Sensor_Use_SA_Bool
        {
            get
            {
                return _sensor_use_sa_bool;
            }
            set
            {
                _sensor_use_sa_bool = value;
            }
        }
        public bool Sensor_Use_RA_Bool
        {
            get
            {
                return _sensor_use_ra_bool;
            }
            set
            {
                _sensor_use_ra_bool = value;
            }
        }
        public bool Sensor_Use_EA_Bool
        {
            get
            {
                return _sensor_use_ea_bool;
            }
            set
            {
                _sensor_use_ea_bool = value;
            }
        }
        public bool Sensor_Use_MIX_Bool
        {
            get
            {
                return _sensor_use_mix_bool;
            }
            set
            {
                _sensor_use_mix_bool = value;
            }
        }

        /// <summary>
        /// Address 380 scaled by 0.1. A raw value of -15 from the Int16 helper would show as
        /// "-1.5℃".
        /// </summary>
        public string Sensor_Cal_OA_Temp
        {
            get
            {
                return _sensor_cal_oa_temp;
            }
            set
            {
                _sensor_cal_oa_temp = value;
            }
        }
        public string Sensor_Cal_OA_Humi
        {
            get
            {
                return _sensor_cal_oa_humi;
            }
            set
            {
                _sensor_cal_oa_humi = value;
            }
        }
        public string Sensor_Cal_SA_Temp
        {
            get
            {
                return _sensor_cal_sa_temp;
            }
            set
            {
                _sensor_cal_sa_temp = value;
            }
        }
        public string Sensor_Cal_SA_Humi
        {
            get
            {
                return _sensor_cal_sa_humi;
            }
            set
            {
                _sensor_cal_sa_humi = value;
            }
        }
        public string Sensor_Cal_RA_Temp
        {
            get
            {
                return _sensor_cal_ra_temp;
            }
            set
            {
                _sensor_cal_ra_temp = value;
            }
        }
        public string Sensor_Cal_RA_Humi
        {
            get
            {
                return _sensor_cal_ra_humi;
            }
            set
            {
                _sensor_cal_ra_humi = value;
            }
        }
        public string Sensor_Cal_EA_Temp
        {
            get
            {
                return _sensor_cal_ea_temp;
            }
            set
            {
                _sensor_cal_ea_temp = value;
            }
        }
        public string Sensor_Cal_EA_Humi
        {
            get
            {
                return _sensor_cal_ea_humi;
            }
            set
            {
                _sensor_cal_ea_humi = value;
            }
        }
        public string Sensor_Cal_MIX_Temp
        {
            get
            {
                return _sensor_cal_mix_temp;
            }
            set
            {
                _sensor_cal_mix_temp = value;
            }
        }
        public string Sensor_Cal_MIX_Humi
        {
            get
            {
                return _sensor_cal_mix_humi;
            }
            set
            {
                _sensor_cal_mix_humi = value;
            }
        }

        /// <summary>
        /// Text for the type code at address 329. Codes 0 to 7 map to resource texts, and anything
        /// else becomes the literal "unknown".
        /// </summary>
        public string Analog_TYPE_AO1
        {
            get
            {
                return _analog_type_ao1;
            }
            set
            {
                _analog_type_ao1 = value;
            }
        }
        public string Analog_Cal_AO1
        {
            get
            {
                return _analog_cal_ao1;
            }
            set
            {
                _analog_cal_ao1 = value;
            }
        }
        public string Analog_Direction_AO1
        {
            get
            {
                return _analog_direction_ao1;
            }
            set
            {
                _analog_direction_ao1 = value;
            }
        }
        public string Analog_ACC_AO1
        {
            get
            {
                return _analog_acc_ao1;
            }
            set
            {
                _analog_acc_ao1 = value;
            }
        }
        public string Analog_TYPE_AO2
        {
            get
            {
                return _analog_type_ao2;
            }
            set
            {
                _analog_type_ao2 = value;
            }
        }
        public string Analog_Cal_AO2
        {
            get
            {
                return _analog_cal_ao2;
            }
            set
            {
                _analog_cal_ao2 = value;
            }
        }
        public string Analog_Direction_AO2
        {
            get
            {
                return _analog_direction_ao2;
            }
            set
            {
                _analog_direction_ao2 = value;
            }
        }
        public string Analog_ACC_AO2
        {
            get
            {
                return _analog_acc_ao2;
            }
            set
            {
                _analog_acc_ao2 = value;
            }
        }
        public string Analog_TYPE_AO3
        {
            get
            {
                return _analog_type_ao3;
            }
            set
            {
                _analog_type_ao3 = value;
            }
        }
        public string Analog_Cal_AO3
        {
            get
            {
                return _analog_cal_ao3;
            }
            set
            {
                _analog_cal_ao3 = value;
            }
        }
        public string Analog_Direction_AO3
        {
            get
            {
                return _analog_direction_ao3;
            }
            set
            {
                _analog_direction_ao3 = value;
            }
        }
        public string Analog_ACC_AO3
        {
            get
            {
                return _analog_acc_ao3;
            }
            set
            {
                _analog_acc_ao3 = value;
            }
        }
        public string Analog_TYPE_AO4
        {
            get
            {
                return _analog_type_ao4;
            }
            set
            {
                _analog_type_ao4 = value;
            }
        }
        public string Analog_Cal_AO4
        {
            get
            {
                return _analog_cal_ao4;
            }
            set
            {
                _analog_cal_ao4 = value;
            }
        }
        public string Analog_Direction_AO4
        {
            get
            {
                return _analog_direction_ao4;
            }
            set
            {
                _analog_direction_ao4 = value;
            }
        }
        public string Analog_ACC_AO4
        {
            get
            {
                return _analog_acc_ao4;
            }
            set
            {
                _analog_acc_ao4 = value;
            }
        }
        public string Analog_TYPE_AO5
        {
            get
            {
                return _analog_type_ao5;
            }
            set
            {
                _analog_type_ao5 = value;
            }
        }
        public string Analog_Cal_AO5
        {
            get
            {
                return _analog_cal_ao5;
            }
            set
            {
                _analog_cal_ao5 = value;
            }
        }
        public string Analog_Direction_AO5
        {
            get
            {
                return _analog_direction_ao5;
            }
            set
            {
                _analog_direction_ao5 = value;
            }
        }
        public string Analog_ACC_AO5
        {
            get
            {
                return _analog_acc_ao5;
            }
            set
            {
                _analog_acc_ao5 = value;
            }
        }
        public string Analog_TYPE_AO6
        {
            get
            {
                return _analog_type_ao6;
            }
            set
            {
                _analog_type_ao6 = value;
            }
        }
        public string Analog_Cal_AO6
        {
            get
            {
                return _analog_cal_ao6;
            }
            set
            {
                _analog_cal_ao6 = value;
            }
        }
        public string Analog_Direction_AO6
        {
            get
            {
                return _analog_direction_ao6;
            }
            set
            {
                _analog_direction_ao6 = value;
            }
        }
        public string Analog_ACC_AO6
        {
            get
            {
                return _analog_acc_ao6;
            }
            set
            {
                _analog_acc_ao6 = value;
            }
        }
        public string Analog_TYPE_AO7
        {
            get
            {
                return _analog_type_ao7;
            }
            set
            {
                _analog_type_ao7 = value;
            }
        }
        public string Analog_Cal_AO7
        {
            get
            {
                return _analog_cal_ao7;
            }
            set
            {
                _analog_cal_ao7 = value;
            }
        }
        public string Analog_Direction_AO7
        {
            get
            {
                return _analog_direction_ao7;
            }
            set
            {
                _analog_direction_ao7 = value;
            }
        }
        public string Analog_ACC_AO7
        {
            get
            {
                return _analog_acc_ao7;
            }
            set
            {
                _analog_acc_ao7 = value;
            }
        }
        public string Analog_TYPE_AO8
        {
            get
            {
                return _analog_type_ao8;
            }
            set
            {
                _analog_type_ao8 = value;
            }
        }
        public string Analog_Cal_AO8
        {
            get
            {
                return _analog_cal_ao8;
            }
            set
            {
                _analog_cal_ao8 = value;
            }
        }
        public string Analog_Direction_AO8
        {
            get
            {
                return _analog_direction_ao8;
            }
            set
            {
                _analog_direction_ao8 = value;
            }
        }
        public string Analog_ACC_AO8
        {
            get
            {
                return _analog_acc_ao8;
            }
            set
            {
                _analog_acc_ao8 = value;
            }
        }

        /// <summary>
        /// The schedule state has no setters. Update and Init write these fields and array elements
        /// directly.
        /// </summary>
        private bool _schedule_use;
        /// <summary>
        /// Seven-slot arrays indexed 0 to 6; each index pairs a day-use bit with a start hour and a
        /// stop hour. The array objects are created once here and never replaced. Init and Update
        /// overwrite their elements in place, so a reference taken from a getter keeps showing
        /// current values.
        /// </summary>
        private int[] _schedule_start_hour = new int[7];
        private int[] _schedule_stop_hour = new int[7];
        private bool[] _schedule_day_use = new bool[7];

        /// <summary>
        /// Address 382 shown as a whole number, for example "1200" followed by the hours text.
        /// </summary>
        public string Runtime_RA_Fan
        {
            get
            {
                return _runtime_ra_fan;
            }
            set
            {
                _runtime_ra_fan = value;
            }
        }
        public string Runtime_SA_Fan
        {
            get
            {
                return _runtime_sa_fan;
            }
            set
            {
                _runtime_sa_fan = value;
            }
        }
        public string Runtime_Coil
        {
            get
            {
                return _runtime_coil;
            }
            set
            {
                _runtime_coil = value;
            }
        }
        public string Runtime_Humidify
        {
            get
            {
                return _runtime_humidify;
            }
            set
            {
                _runtime_humidify = value;
            }
        }

        /// <summary>
        /// True when the value at address 354 is greater than zero; zero or a negative value leaves
        /// it false.
        /// </summary>
        public bool Schedule_Use
        {
            get
            {
                return _schedule_use;
            }
            set
            {
                _schedule_use = value;
            }
        }

        /// <summary>
        /// Returns the live array rather than a copy, so callers see later updates and could also
        /// change its elements.
        /// </summary>
        public int[] Schedule_StartHour
        {
            get
            {
                return _schedule_start_hour;
            }
        }
        /// <summary>
        /// The same live-array behaviour as Schedule_StartHour; index i pairs with the start hour
        /// at index i.
        /// </summary>
        public int[] Schedule_StopHour
        {
            get
            {
                return _schedule_stop_hour;
            }
        }

        /// <summary>
        /// Element i is bit i of the word at address 355, for i from 0 to 6.
        /// </summary>
        public bool[] Schedule_DayUse
        {
            get
            {
                return _schedule_day_use;
            }
        }
        #endregion

        /// <summary>
        /// Decodes one data block into every property, then raises a single change notification.
        /// Each value comes from a fixed address through a CalAddress helper. The Int16 helper is
        /// used for scaled readings and counts, the UInt16 helper for packed flag words and codes,
        /// and the HighByte helper for schedule hours. The method reads addresses up to 403, and it
        /// assigns properties in address groups rather than in declaration order.
        /// </summary>
        public void Update(byte[] data)
        {
            // Only a null or zero-length array is rejected. Either case returns before anything is
            // assigned, so the previous values stay and no notification is raised.
            if (data == null) return;
            if (data.Length == 0) return;

            // A single int is reused for every read. Each block below overwrites it before use, so
            // no value carries over from one block to the next.
            int UData;

            // Three independent flags share this word: bit 0 for run, bit 14 for schedule stop and
            // bit 15 for remote stop.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 256);
            System_Run = (UData & 0x0001) > 0;
            System_ScheduleStop = (UData & 0x4000) > 0;
            System_RemoteStop = (UData & 0x8000) > 0;

            // The choice of countdown register depends on System_Run, so this branch must come
            // after the run flag is decoded just above.
            if (System_Run)
            {
                // While running, address 240 holds the remaining stop delay. Only positive values
                // are shown, so 0 or a negative value clears the text.
                UData = CalAddress.mGetConverterAddrToInt16(data, 240);
                if (UData > 0)
                    DelayTime = string.Format("{0}: {1}{2}", Res2Str("remain_time_stop_delay"), UData, Res2Str("sec"));
                else
                    DelayTime = string.Empty;
            }
            else
            {
                // While stopped, address 241 holds the remaining outage-recovery time, with the
                // same positive-only rule. These two addresses are read again later for State_Area
                // and State_ENTHALPY.
                UData = CalAddress.mGetConverterAddrToInt16(data, 241);
                if (UData > 0)
                    DelayTime = string.Format("{0}: {1}{2}", Res2Str("remain_time_outage_recovery"), UData, Res2Str("sec"));
                else
                    DelayTime = string.Empty;
            }

            // Five output bits: bit n is shifted down to bit 0 and masked with 1. A word of 0x0013
            // turns on the EA fan, the SA fan and humidify.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 207);
            Output_EAFan = (UData & 0x0001) > 0;
            Output_SAFan = ((UData >> 1) & 0x0001) > 0;
            Output_WaterSpray = ((UData >> 2) & 0x0001) > 0;
            Output_Coil = ((UData >> 3) & 0x0001) > 0;
            Output_Humidify = ((UData >> 4) & 0x0001) > 0;

            // Eight consecutive registers, 219 to 226, each multiplied by 0.1 into a double and
            // formatted with one decimal and "%".
            UData = CalAddress.mGetConverterAddrToInt16(data, 219);
            AO_1 = string.Format("{0:F1}%", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 220);
            AO_2 = string.Format("{0:F1}%", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 221);
            AO_3 = string.Format("{0:F1}%", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 222);
            AO_4 = string.Format("{0:F1}%", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 223);
            AO_5 = string.Format("{0:F1}%", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 224);
            AO_6 = string.Format("{0:F1}%", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 225);
            AO_7 = string.Format("{0:F1}%", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 226);
            AO_8 = string.Format("{0:F1}%", UData * 0.1);

            // Readings come in pairs, temperature then humidity. The OA pair starts at 230, and
            // each later pair starts two addresses higher.
            UData = CalAddress.mGetConverterAddrToInt16(data, 230);
            State_OA_Temp = string.Format("{0:F1}", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 231);
            State_OA_Humi = string.Format("{0:F1}", UData * 0.1);

            UData = CalAddress.mGetConverterAddrToInt16(data, 232);
            State_SA_Temp = string.Format("{0:F1}", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 233);
            State_SA_Humi = string.Format("{0:F1}", UData * 0.1);

            UData = CalAddress.mGetConverterAddrToInt16(data, 234);
            State_RA_Temp = string.Format("{0:F1}", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 235);
            State_RA_Humi = string.Format("{0:F1}", UData * 0.1);

            UData = CalAddress.mGetConverterAddrToInt16(data, 236);
            State_EA_Temp = string.Format("{0:F1}", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 237);
            State_EA_Humi = string.Format("{0:F1}", UData * 0.1);

            UData = CalAddress.mGetConverterAddrToInt16(data, 238);
            State_MIX_Temp = string.Format("{0:F1}", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 239);
            State_MIX_Humi = string.Format("{0:F1}", UData * 0.1);

            // Address 240 is taken as a plain number with no scaling.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 240);
            State_Area = UData;
            // A reading of 2150 times 0.01 gives 21.5, which "F2" formats as "21.50".
            UData = CalAddress.mGetConverterAddrToUInt16(data, 241);
            State_ENTHALPY = string.Format("{0:F2}", UData * 0.01);

            // Each damper register is written to both its text and its integer property from the
            // same read, so the two cannot disagree.
            UData = CalAddress.mGetConverterAddrToInt16(data, 242);
            State_Damper1 = string.Format("{0}", UData);
            State_Damper1_INT = UData;

            UData = CalAddress.mGetConverterAddrToInt16(data, 243);
            State_Damper2 = string.Format("{0}", UData);
            State_Damper2_INT = UData;

            UData = CalAddress.mGetConverterAddrToInt16(data, 244);
            State_Damper3 = string.Format("{0}", UData);
            State_Damper3_INT = UData;

            UData = CalAddress.mGetConverterAddrToInt16(data, 245);
            State_Damper4 = string.Format("{0}", UData);
            State_Damper4_INT = UData;

            UData = CalAddress.mGetConverterAddrToInt16(data, 246);
            State_Damper5 = string.Format("{0}", UData);
            State_Damper5_INT = UData;

            // First error word. All sixteen bits are used, and bit 15 is reached by shifting right
            // 15. The UInt16 helper is used, so that bit is read as a flag like the others.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 254);
            Error_AI1 = (UData & 0x00000001) > 0;
            Error_AI2 = ((UData >> 1) & 0x00000001) > 0;
            Error_AI3 = ((UData >> 2) & 0x00000001) > 0;
            Error_AI4 = ((UData >> 3) & 0x00000001) > 0;
            Error_AI5 = ((UData >> 4) & 0x00000001) > 0;
            Error_AI6 = ((UData >> 5) & 0x00000001) > 0;
            Error_AI7 = ((UData >> 6) & 0x00000001) > 0;
            Error_AI8 = ((UData >> 7) & 0x00000001) > 0;
            Error_EAFan = ((UData >> 8) & 0x00000001) > 0;
            Error_SAFan = ((UData >> 9) & 0x00000001) > 0;
            Error_Haron = ((UData >> 10) & 0x00000001) > 0;
            Error_OASensor = ((UData >> 11) & 0x00000001) > 0;
            Error_OASensorComm = ((UData >> 12) & 0x00000001) > 0;
            Error_SASensor = ((UData >> 13) & 0x00000001) > 0;
            Error_SASensorComm = ((UData >> 14) & 0x00000001) > 0;
            Error_RASensor = ((UData >> 15) & 0x00000001) > 0;

            // Second error word. Only bits 0 to 4 are decoded, and higher bits are ignored.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 255);
            Error_RASensorComm = (UData & 0x00000001) > 0;
            Error_EASensor = ((UData >> 1) & 0x00000001) > 0;
            Error_EASensorComm = ((UData >> 2) & 0x00000001) > 0;
            Error_MIXSensor = ((UData >> 3) & 0x00000001) > 0;
            Error_MIXSensorComm = ((UData >> 4) & 0x00000001) > 0;

            // Zone A fans at 257 and 258, stored as the integers the Int16 helper returns.
            UData = CalAddress.mGetConverterAddrToInt16(data, 257);
            AZONE_EAFan = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 258);
            AZONE_SAFan = UData;

            // The zone A packed word: bit 0 is water spray, bit 1 coil, bit 2 humidify. A value of
            // 6 gives coil and humidify on.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 259);
            AZONE_WaterSpray = (UData & 0x0001) > 0;
            AZONE_Coil = ((UData >> 1) & 0x0001) > 0;
            AZONE_Humidify = ((UData >> 2) & 0x0001) > 0;

            // The five zone A dampers in address order, stored unscaled.
            UData = CalAddress.mGetConverterAddrToInt16(data, 260);
            AZONE_Damper1 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 261);
            AZONE_Damper2 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 262);
            AZONE_Damper3 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 263);
            AZONE_Damper4 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 264);
            AZONE_Damper5 = UData;

            // Zone B repeats the zone A layout eight addresses higher, 265 to 272.
            UData = CalAddress.mGetConverterAddrToInt16(data, 265);
            BZONE_EAFan = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 266);
            BZONE_SAFan = UData;

            UData = CalAddress.mGetConverterAddrToUInt16(data, 267);
            BZONE_WaterSpray = (UData & 0x0001) > 0;
            BZONE_Coil = ((UData >> 1) & 0x0001) > 0;
            BZONE_Humidify = ((UData >> 2) & 0x0001) > 0;

            UData = CalAddress.mGetConverterAddrToInt16(data, 268);
            BZONE_Damper1 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 269);
            BZONE_Damper2 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 270);
            BZONE_Damper3 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 271);
            BZONE_Damper4 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 272);
            BZONE_Damper5 = UData;

            // Zone C occupies 273 to 280 with the same layout.
            UData = CalAddress.mGetConverterAddrToInt16(data, 273);
            CZONE_EAFan = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 274);
            CZONE_SAFan = UData;

            UData = CalAddress.mGetConverterAddrToUInt16(data, 275);
            CZONE_WaterSpray = (UData & 0x0001) > 0;
            CZONE_Coil = ((UData >> 1) & 0x0001) > 0;
            CZONE_Humidify = ((UData >> 2) & 0x0001) > 0;

            UData = CalAddress.mGetConverterAddrToInt16(data, 276);
            CZONE_Damper1 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 277);
            CZONE_Damper2 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 278);
            CZONE_Damper3 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 279);
            CZONE_Damper4 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 280);
            CZONE_Damper5 = UData;

            // Zone D occupies 281 to 288 with the same layout.
            UData = CalAddress.mGetConverterAddrToInt16(data, 281);
            DZONE_EAFan = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 282);
            DZONE_SAFan = UData;

            UData = CalAddress.mGetConverterAddrToUInt16(data, 283);
            DZONE_WaterSpray = (UData & 0x0001) > 0;
            DZONE_Coil = ((UData >> 1) & 0x0001) > 0;
            DZONE_Humidify = ((UData >> 2) & 0x0001) > 0;

            UData = CalAddress.mGetConverterAddrToInt16(data, 284);
            DZONE_Damper1 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 285);
            DZONE_Damper2 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 286);
            DZONE_Damper3 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 287);
            DZONE_Damper4 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 288);
            DZONE_Damper5 = UData;

            // Zone E occupies 289 to 296 with the same layout.
            UData = CalAddress.mGetConverterAddrToInt16(data, 289);
            EZONE_EAFan = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 290);
            EZONE_SAFan = UData;

            UData = CalAddress.mGetConverterAddrToUInt16(data, 291);
            EZONE_WaterSpray = (UData & 0x0001) > 0;
            EZONE_Coil = ((UData >> 1) & 0x0001) > 0;
            EZONE_Humidify = ((UData >> 2) & 0x0001) > 0;

            UData = CalAddress.mGetConverterAddrToInt16(data, 292);
            EZONE_Damper1 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 293);
            EZONE_Damper2 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 294);
            EZONE_Damper3 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 295);
            EZONE_Damper4 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 296);
            EZONE_Damper5 = UData;

            // Zone F occupies 297 to 304 with the same layout.
            UData = CalAddress.mGetConverterAddrToInt16(data, 297);
            FZONE_EAFan = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 298);
            FZONE_SAFan = UData;

            UData = CalAddress.mGetConverterAddrToUInt16(data, 299);
            FZONE_WaterSpray = (UData & 0x0001) > 0;
            FZONE_Coil = ((UData >> 1) & 0x0001) > 0;
            FZONE_Humidify = ((UData >> 2) & 0x0001) > 0;

            UData = CalAddress.mGetConverterAddrToInt16(data, 300);
            FZONE_Damper1 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 301);
            FZONE_Damper2 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 302);
            FZONE_Damper3 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 303);
            FZONE_Damper4 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 304);
            FZONE_Damper5 = UData;

            // Zone G occupies 305 to 312, the last zone block that is read.
            UData = CalAddress.mGetConverterAddrToInt16(data, 305);
            GZONE_EAFan = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 306);
            GZONE_SAFan = UData;

            UData = CalAddress.mGetConverterAddrToUInt16(data, 307);
            GZONE_WaterSpray = (UData & 0x0001) > 0;
            GZONE_Coil = ((UData >> 1) & 0x0001) > 0;
            GZONE_Humidify = ((UData >> 2) & 0x0001) > 0;

            UData = CalAddress.mGetConverterAddrToInt16(data, 308);
            GZONE_Damper1 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 309);
            GZONE_Damper2 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 310);
            GZONE_Damper3 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 311);
            GZONE_Damper4 = UData;
            UData = CalAddress.mGetConverterAddrToInt16(data, 312);
            GZONE_Damper5 = UData;

            // Zero means the setting is off and shows the "unused" text. A value of 60 shows "60"
            // followed directly by the "sec" text.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 314);
            Pram_PowerReturn = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 315);
            Pram_StopDelay = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));

            // Twelve contact bits, 0 to 11, are mapped in the same order as the Sensing registers
            // that follow. A word of 0x0C00 sets only CP_Halon and CP_Remote to "N.C".
            UData = CalAddress.mGetConverterAddrToUInt16(data, 316);
            CP_EAFan = ((UData & 0x0001) > 0) ? "N.C" : "N.O";
            CP_SAFan = ((UData >> 1) & 0x0001) > 0 ? "N.C" : "N.O";
            CP_DI3 = ((UData >> 2) & 0x0001) > 0 ? "N.C" : "N.O";
            CP_DI4 = ((UData >> 3) & 0x0001) > 0 ? "N.C" : "N.O";
            CP_DI5 = ((UData >> 4) & 0x0001) > 0 ? "N.C" : "N.O";
            CP_DI6 = ((UData >> 5) & 0x0001) > 0 ? "N.C" : "N.O";
            CP_DI7 = ((UData >> 6) & 0x0001) > 0 ? "N.C" : "N.O";
            CP_DI8 = ((UData >> 7) & 0x0001) > 0 ? "N.C" : "N.O";
            CP_DI9 = ((UData >> 8) & 0x0001) > 0 ? "N.C" : "N.O";
            CP_DI10 = ((UData >> 9) & 0x0001) > 0 ? "N.C" : "N.O";
            CP_Halon = ((UData >> 10) & 0x0001) > 0 ? "N.C" : "N.O";
            CP_Remote = ((UData >> 11) & 0x0001) > 0 ? "N.C" : "N.O";

            // Twelve timing registers, 317 to 328, are decoded one per input with the
            // zero-means-unused rule.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 317);
            Sensing_EAFan = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 318);
            Sensing_SAFan = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 319);
            Sensing_DI3 = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 320);
            Sensing_DI4 = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 321);
            Sensing_DI5 = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 322);
            Sensing_DI6 = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 323);
            Sensing_DI7 = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 324);
            Sensing_DI8 = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 325);
            Sensing_DI9 = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 326);
            Sensing_DI10 = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 327);
            Sensing_Halon = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 328);
            Sensing_Remote = UData == 0 ? Res2Str("unused") : string.Format("{0}{1}", UData, Res2Str("sec"));

            // The enable booleans are decoded first because the text properties below are computed
            // from them.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 379);
            Sensor_Use_SA_Bool = (UData & 0x0001) > 0;
            Sensor_Use_RA_Bool = ((UData >> 1) & 0x0001) > 0;
            Sensor_Use_EA_Bool = ((UData >> 2) & 0x0001) > 0;
            Sensor_Use_MIX_Bool = ((UData >> 3) & 0x0001) > 0;

            // These lines read the booleans just set, so moving them above the bit decoding would
            // produce text from the previous Update.
            Sensor_Use_SA = Sensor_Use_SA_Bool ? Res2Str("used") : Res2Str("unused");
            Sensor_Use_RA = Sensor_Use_RA_Bool ? Res2Str("used") : Res2Str("unused");
            Sensor_Use_EA = Sensor_Use_EA_Bool ? Res2Str("used") : Res2Str("unused");
            Sensor_Use_MIX = Sensor_Use_MIX_Bool ? Res2Str("used") : Res2Str("unused");

            // OA calibration pair at 380 and 381, shown with "℃" and "%".
            UData = CalAddress.mGetConverterAddrToInt16(data, 380);
            Sensor_Cal_OA_Temp = string.Format("{0:F1}℃", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 381);
            Sensor_Cal_OA_Humi = string.Format("{0:F1}%", UData * 0.1);

            // The other sensor calibration pairs follow at 396 to 403, in the order SA, RA, EA,
            // MIX.
            UData = CalAddress.mGetConverterAddrToInt16(data, 396);
            Sensor_Cal_SA_Temp = string.Format("{0:F1}℃", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 397);
            Sensor_Cal_SA_Humi = string.Format("{0:F1}%", UData * 0.1);

            UData = CalAddress.mGetConverterAddrToInt16(data, 398);
            Sensor_Cal_RA_Temp = string.Format("{0:F1}℃", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 399);
            Sensor_Cal_RA_Humi = string.Format("{0:F1}%", UData * 0.1);

            UData = CalAddress.mGetConverterAddrToInt16(data, 400);
            Sensor_Cal_EA_Temp = string.Format("{0:F1}℃", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 401);
            Sensor_Cal_EA_Humi = string.Format("{0:F1}%", UData * 0.1);

            UData = CalAddress.mGetConverterAddrToInt16(data, 402);
            Sensor_Cal_MIX_Temp = string.Format("{0:F1}℃", UData * 0.1);
            UData = CalAddress.mGetConverterAddrToInt16(data, 403);
            Sensor_Cal_MIX_Humi = string.Format("{0:F1}%", UData * 0.1);

            // The type code for AO1 is read as an unsigned value and matched against the cases
            // below.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 329);

            // Codes 0 to 7 map to "unused", "ea_fan", "sa_fan" and "damper1" to "damper5" resource
            // texts. The same switch is repeated for each of the eight channels, at addresses 329
            // to 336.
            switch (UData)
            {
                case 0:
                    Analog_TYPE_AO1 = Res2Str("unused");
                    break;
                case 1:
                    Analog_TYPE_AO1 = Res2Str("ea_fan");
                    break;
                case 2:
                    Analog_TYPE_AO1 = Res2Str("sa_fan");
                    break;
                case 3:
                    Analog_TYPE_AO1 = Res2Str("damper1");
                    break;
                case 4:
                    Analog_TYPE_AO1 = Res2Str("damper2");
                    break;
                case 5:
                    Analog_TYPE_AO1 = Res2Str("damper3");
                    break;
                case 6:
                    Analog_TYPE_AO1 = Res2Str("damper4");
                    break;
                case 7:
                    Analog_TYPE_AO1 = Res2Str("damper5");
                    break;
                // Out-of-range codes produce the literal "unknown" instead of a Res2Str lookup, so
                // this text is not localized.
                default:
                    Analog_TYPE_AO1 = "unknown";
                    break;
            }
            // AO2 type code at 330, decoded by the same mapping.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 330);
            switch (UData)
            {
                case 0:
                    Analog_TYPE_AO2 = Res2Str("unused");
                    break;
                case 1:
                    Analog_TYPE_AO2 = Res2Str("ea_fan");
                    break;
                case 2:
                    Analog_TYPE_AO2 = Res2Str("sa_fan");
                    break;
                case 3:
                    Analog_TYPE_AO2 = Res2Str("damper1");
                    break;
                case 4:
                    Analog_TYPE_AO2 = Res2Str("damper2");
                    break;
                case 5:
                    Analog_TYPE_AO2 = Res2Str("damper3");
                    break;
                case 6:
                    Analog_TYPE_AO2 = Res2Str("damper4");
                    break;
                case 7:
                    Analog_TYPE_AO2 = Res2Str("damper5");
                    break;
                default:
                    Analog_TYPE_AO2 = "unknown";
                    break;
            }
            // AO3 type code at 331.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 331);
            switch (UData)
            {
                case 0:
                    Analog_TYPE_AO3 = Res2Str("unused");
                    break;
                case 1:
                    Analog_TYPE_AO3 = Res2Str("ea_fan");
                    break;
                case 2:
                    Analog_TYPE_AO3 = Res2Str("sa_fan");
                    break;
                case 3:
                    Analog_TYPE_AO3 = Res2Str("damper1");
                    break;
                case 4:
                    Analog_TYPE_AO3 = Res2Str("damper2");
                    break;
                case 5:
                    Analog_TYPE_AO3 = Res2Str("damper3");
                    break;
                case 6:
                    Analog_TYPE_AO3 = Res2Str("damper4");
                    break;
                case 7:
                    Analog_TYPE_AO3 = Res2Str("damper5");
                    break;
                default:
                    Analog_TYPE_AO3 = "unknown";
                    break;
            }
            // AO4 type code at 332.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 332);
            switch (UData)
            {
                case 0:
                    Analog_TYPE_AO4 = Res2Str("unused");
                    break;
                case 1:
                    Analog_TYPE_AO4 = Res2Str("ea_fan");
                    break;
                case 2:
                    Analog_TYPE_AO4 = Res2Str("sa_fan");
                    break;
                case 3:
                    Analog_TYPE_AO4 = Res2Str("damper1");
                    break;
                case 4:
                    Analog_TYPE_AO4 = Res2Str("damper2");
                    break;
                case 5:
                    Analog_TYPE_AO4 = Res2Str("damper3");
                    break;
                case 6:
                    Analog_TYPE_AO4 = Res2Str("damper4");
                    break;
                case 7:
                    Analog_TYPE_AO4 = Res2Str("damper5");
                    break;
                default:
                    Analog_TYPE_AO4 = "unknown";
                    break;
            }
            // AO5 type code at 333.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 333);
            switch (UData)
            {
                case 0:
                    Analog_TYPE_AO5 = Res2Str("unused");
                    break;
                case 1:
                    Analog_TYPE_AO5 = Res2Str("ea_fan");
                    break;
                case 2:
                    Analog_TYPE_AO5 = Res2Str("sa_fan");
                    break;
                case 3:
                    Analog_TYPE_AO5 = Res2Str("damper1");
                    break;
                case 4:
                    Analog_TYPE_AO5 = Res2Str("damper2");
                    break;
                case 5:
                    Analog_TYPE_AO5 = Res2Str("damper3");
                    break;
                case 6:
                    Analog_TYPE_AO5 = Res2Str("damper4");
                    break;
                case 7:
                    Analog_TYPE_AO5 = Res2Str("damper5");
                    break;
                default:
                    Analog_TYPE_AO5 = "unknown";
                    break;
            }
            // AO6 type code at 334.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 334);
            switch (UData)
            {
                case 0:
                    Analog_TYPE_AO6 = Res2Str("unused");
                    break;
                case 1:
                    Analog_TYPE_AO6 = Res2Str("ea_fan");
                    break;
                case 2:
                    Analog_TYPE_AO6 = Res2Str("sa_fan");
                    break;
                case 3:
                    Analog_TYPE_AO6 = Res2Str("damper1");
                    break;
                case 4:
                    Analog_TYPE_AO6 = Res2Str("damper2");
                    break;
                case 5:
                    Analog_TYPE_AO6 = Res2Str("damper3");
                    break;
                case 6:
                    Analog_TYPE_AO6 = Res2Str("damper4");
                    break;
                case 7:
                    Analog_TYPE_AO6 = Res2Str("damper5");
                    break;
                default:
                    Analog_TYPE_AO6 = "unknown";
                    break;
            }
            // AO7 type code at 335.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 335);
            switch (UData)
            {
                case 0:
                    Analog_TYPE_AO7 = Res2Str("unused");
                    break;
                case 1:
                    Analog_TYPE_AO7 = Res2Str("ea_fan");
                    break;
                case 2:
                    Analog_TYPE_AO7 = Res2Str("sa_fan");
                    break;
                case 3:
                    Analog_TYPE_AO7 = Res2Str("damper1");
                    break;
                case 4:
                    Analog_TYPE_AO7 = Res2Str("damper2");
                    break;
                case 5:
                    Analog_TYPE_AO7 = Res2Str("damper3");
                    break;
                case 6:
                    Analog_TYPE_AO7 = Res2Str("damper4");
                    break;
                case 7:
                    Analog_TYPE_AO7 = Res2Str("damper5");
                    break;
                default:
                    Analog_TYPE_AO7 = "unknown";
                    break;
            }
            // AO8 type code at 336, the last type register.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 336);
            switch (UData)
            {
                case 0:
                    Analog_TYPE_AO8 = Res2Str("unused");
                    break;
                case 1:
                    Analog_TYPE_AO8 = Res2Str("ea_fan");
                    break;
                case 2:
                    Analog_TYPE_AO8 = Res2Str("sa_fan");
                    break;
                case 3:
                    Analog_TYPE_AO8 = Res2Str("damper1");
                    break;
                case 4:
                    Analog_TYPE_AO8 = Res2Str("damper2");
                    break;
                case 5:
                    Analog_TYPE_AO8 = Res2Str("damper3");
                    break;
                case 6:
                    Analog_TYPE_AO8 = Res2Str("damper4");
                    break;
                case 7:
                    Analog_TYPE_AO8 = Res2Str("damper5");
                    break;
                default:
                    Analog_TYPE_AO8 = "unknown";
                    break;
            }

            // Calibration values at 337 to 344 are shown as whole numbers with "%" and no scaling,
            // so 5 shows as "5%".
            UData = CalAddress.mGetConverterAddrToInt16(data, 337);
            Analog_Cal_AO1 = string.Format("{0}%", UData);
            UData = CalAddress.mGetConverterAddrToInt16(data, 338);
            Analog_Cal_AO2 = string.Format("{0}%", UData);
            UData = CalAddress.mGetConverterAddrToInt16(data, 339);
            Analog_Cal_AO3 = string.Format("{0}%", UData);
            UData = CalAddress.mGetConverterAddrToInt16(data, 340);
            Analog_Cal_AO4 = string.Format("{0}%", UData);
            UData = CalAddress.mGetConverterAddrToInt16(data, 341);
            Analog_Cal_AO5 = string.Format("{0}%", UData);
            UData = CalAddress.mGetConverterAddrToInt16(data, 342);
            Analog_Cal_AO6 = string.Format("{0}%", UData);
            UData = CalAddress.mGetConverterAddrToInt16(data, 343);
            Analog_Cal_AO7 = string.Format("{0}%", UData);
            UData = CalAddress.mGetConverterAddrToInt16(data, 344);
            Analog_Cal_AO8 = string.Format("{0}%", UData);

            // One word carries all eight direction bits; a set bit gives the "reverse" text and a
            // clear bit the "direct" text. A value of 0x0081 reverses AO1 and AO8.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 345);
            Analog_Direction_AO1 = (UData & 0x0001) > 0 ? Res2Str("reverse") : Res2Str("direct");
            Analog_Direction_AO2 = ((UData >> 1) & 0x0001) > 0 ? Res2Str("reverse") : Res2Str("direct");
            Analog_Direction_AO3 = ((UData >> 2) & 0x0001) > 0 ? Res2Str("reverse") : Res2Str("direct");
            Analog_Direction_AO4 = ((UData >> 3) & 0x0001) > 0 ? Res2Str("reverse") : Res2Str("direct");
            Analog_Direction_AO5 = ((UData >> 4) & 0x0001) > 0 ? Res2Str("reverse") : Res2Str("direct");
            Analog_Direction_AO6 = ((UData >> 5) & 0x0001) > 0 ? Res2Str("reverse") : Res2Str("direct");
            Analog_Direction_AO7 = ((UData >> 6) & 0x0001) > 0 ? Res2Str("reverse") : Res2Str("direct");
            Analog_Direction_AO8 = ((UData >> 7) & 0x0001) > 0 ? Res2Str("reverse") : Res2Str("direct");

            // ACC times are scaled by 0.1 and shown with one decimal and the seconds text, so 25
            // gives "2.5" plus the unit. AO1 and AO2 are read through the Int16 helper.
            UData = CalAddress.mGetConverterAddrToInt16(data, 346);
            Analog_ACC_AO1 = string.Format("{0:F1}{1}", UData * 0.1, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToInt16(data, 347);
            Analog_ACC_AO2 = string.Format("{0:F1}{1}", UData * 0.1, Res2Str("sec"));
            // AO3 to AO8 are read through the UInt16 helper, with the same scaling and format.
            UData = CalAddress.mGetConverterAddrToUInt16(data, 348);
            Analog_ACC_AO3 = string.Format("{0:F1}{1}", UData * 0.1, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 349);
            Analog_ACC_AO4 = string.Format("{0:F1}{1}", UData * 0.1, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 350);
            Analog_ACC_AO5 = string.Format("{0:F1}{1}", UData * 0.1, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 351);
            Analog_ACC_AO6 = string.Format("{0:F1}{1}", UData * 0.1, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 352);
            Analog_ACC_AO7 = string.Format("{0:F1}{1}", UData * 0.1, Res2Str("sec"));
            UData = CalAddress.mGetConverterAddrToUInt16(data, 353);
            Analog_ACC_AO8 = string.Format("{0:F1}{1}", UData * 0.1, Res2Str("sec"));

            // The schedule enable value is assigned to the field directly, because Schedule_Use's
            // setter is bypassed here.
            UData = CalAddress.mGetConverterAddrToInt16(data, 354);

            _schedule_use = UData > 0;

            // Each slot takes one bit of the word at address 355, so index i reflects bit i. The
            // word is fetched again for each of the seven slots.
            _schedule_day_use[0] = (CalAddress.mGetConverterAddrToInt16(data, 355) & 0x0001) > 0;
            _schedule_day_use[1] = ((CalAddress.mGetConverterAddrToInt16(data, 355) >> 1) & 0x0001) > 0;
            _schedule_day_use[2] = ((CalAddress.mGetConverterAddrToInt16(data, 355) >> 2) & 0x0001) > 0;
            _schedule_day_use[3] = ((CalAddress.mGetConverterAddrToInt16(data, 355) >> 3) & 0x0001) > 0;
            _schedule_day_use[4] = ((CalAddress.mGetConverterAddrToInt16(data, 355) >> 4) & 0x0001) > 0;
            _schedule_day_use[5] = ((CalAddress.mGetConverterAddrToInt16(data, 355) >> 5) & 0x0001) > 0;
            _schedule_day_use[6] = ((CalAddress.mGetConverterAddrToInt16(data, 355) >> 6) & 0x0001) > 0;

            // Start hours for slots 0 to 6 come from addresses 356 to 362, each taken through the
            // HighByte helper.
            _schedule_start_hour[0] = CalAddress.mGetConverterAddrToHighByte(data, 356);
            _schedule_start_hour[1] = CalAddress.mGetConverterAddrToHighByte(data, 357);
            _schedule_start_hour[2] = CalAddress.mGetConverterAddrToHighByte(data, 358);
            _schedule_start_hour[3] = CalAddress.mGetConverterAddrToHighByte(data, 359);
            _schedule_start_hour[4] = CalAddress.mGetConverterAddrToHighByte(data, 360);
            _schedule_start_hour[5] = CalAddress.mGetConverterAddrToHighByte(data, 361);
            _schedule_start_hour[6] = CalAddress.mGetConverterAddrToHighByte(data, 362);

            // Stop hours for slots 0 to 6 come from addresses 363 to 369, in the same index order
            // as the start hours.
            _schedule_stop_hour[0] = CalAddress.mGetConverterAddrToHighByte(data, 363);
            _schedule_stop_hour[1] = CalAddress.mGetConverterAddrToHighByte(data, 364);
            _schedule_stop_hour[2] = CalAddress.mGetConverterAddrToHighByte(data, 365);
            _schedule_stop_hour[3] = CalAddress.mGetConverterAddrToHighByte(data, 366);
            _schedule_stop_hour[4] = CalAddress.mGetConverterAddrToHighByte(data, 367);
            _schedule_stop_hour[5] = CalAddress.mGetConverterAddrToHighByte(data, 368);
            _schedule_stop_hour[6] = CalAddress.mGetConverterAddrToHighByte(data, 369);

            // Run-hour counters at 382 to 385 are shown unscaled with the "hours" text.
            UData = CalAddress.mGetConverterAddrToInt16(data, 382);
            Runtime_RA_Fan = string.Format("{0}{1}", UData, Res2Str("hours"));
            UData = CalAddress.mGetConverterAddrToInt16(data, 383);
            Runtime_SA_Fan = string.Format("{0}{1}", UData, Res2Str("hours"));
            UData = CalAddress.mGetConverterAddrToInt16(data, 384);
            Runtime_Coil = string.Format("{0}{1}", UData, Res2Str("hours"));
            UData = CalAddress.mGetConverterAddrToInt16(data, 385);
            Runtime_Humidify = string.Format("{0}{1}", UData, Res2Str("hours"));

            // Because no setter notifies, this one call is the only signal bound views get. It
            // passes an empty name, which under the usual INotifyPropertyChanged convention means
            // all properties may have changed.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Returns every property to its blank state and raises one notification. Strings become
        /// empty rather than null, flags become false and numbers become 0. The schedule arrays are
        /// cleared element by element, so existing references to them stay valid. It does not
        /// depend on any data block and can run before or between Update calls.
        /// </summary>
        public void Init()
        {
            // Output flags and the analog output texts are cleared first, which matches the first
            // block Update decodes.
            Output_EAFan = false;
            Output_SAFan = false;
            Output_WaterSpray = false;
            Output_Coil = false;
            Output_Humidify = false;
            AO_1 = string.Empty;
            AO_2 = string.Empty;
            AO_3 = string.Empty;
            AO_4 = string.Empty;
            AO_5 = string.Empty;
            AO_6 = string.Empty;
            AO_7 = string.Empty;
            AO_8 = string.Empty;

            // Clearing System_Run here does not recompute DelayTime, so DelayTime is blanked
            // explicitly below.
            System_Run = false;
            System_ScheduleStop = false;
            System_RemoteStop = false;
            DelayTime = string.Empty;

            // Measured readings and damper texts become empty strings, which a view can tell apart
            // from the null they hold before any Init.
            State_OA_Temp = string.Empty;
            State_OA_Humi = string.Empty;
            State_SA_Temp = string.Empty;
            State_SA_Humi = string.Empty;
            State_RA_Temp = string.Empty;
            State_RA_Humi = string.Empty;
            State_EA_Temp = string.Empty;
            State_EA_Humi = string.Empty;
            State_MIX_Temp = string.Empty;
            State_MIX_Humi = string.Empty;
            State_ENTHALPY = string.Empty;
            State_Damper1 = string.Empty;
            State_Damper2 = string.Empty;
            State_Damper3 = string.Empty;
            State_Damper4 = string.Empty;
            State_Damper5 = string.Empty;
            // The integer damper forms reset to 0, which is also a valid decoded reading, so 0
            // alone does not show whether data has arrived.
            State_Damper1_INT = 0;
            State_Damper2_INT = 0;
            State_Damper3_INT = 0;
            State_Damper4_INT = 0;
            State_Damper5_INT = 0;
            State_Area = 0;

            // All twenty-one error flags are cleared, matching the sixteen bits of address 254
            // plus five of 255.
            Error_AI1 = false;
            Error_AI2 = false;
            Error_AI3 = false;
            Error_AI4 = false;
            Error_AI5 = false;
            Error_AI6 = false;
            Error_AI7 = false;
            Error_AI8 = false;
            Error_EAFan = false;
            Error_SAFan = false;
            Error_Haron = false;
            Error_OASensor = false;
            Error_OASensorComm = false;
            Error_SASensor = false;
            Error_SASensorComm = false;
            Error_RASensor = false;
            Error_RASensorComm = false;
            Error_EASensor = false;
            Error_EASensorComm = false;
            Error_MIXSensor = false;
            Error_MIXSensorComm = false;

            // Each zone's fans and dampers reset to 0 and its three packed flags to false,
            // repeated for zones A to G.
            AZONE_EAFan = 0;
            AZONE_SAFan = 0;
            AZONE_WaterSpray = false;
            AZONE_Coil = false;
            AZONE_Humidify = false;
            AZONE_Damper1 = 0;
            AZONE_Damper2 = 0;
            AZONE_Damper3 = 0;
            AZONE_Damper4 = 0;
            AZONE_Damper5 = 0;

            BZONE_EAFan = 0;
            BZONE_SAFan = 0;
            BZONE_WaterSpray = false;
            BZONE_Coil = false;
            BZONE_Humidify = false;
            BZONE_Damper1 = 0;
            BZONE_Damper2 = 0;
            BZONE_Damper3 = 0;
            BZONE_Damper4 = 0;
            BZONE_Damper5 = 0;

            CZONE_EAFan = 0;
            CZONE_SAFan = 0;
            CZONE_WaterSpray = false;
            CZONE_Coil = false;
            CZONE_Humidify = false;
            CZONE_Damper1 = 0;
            CZONE_Damper2 = 0;
            CZONE_Damper3 = 0;
            CZONE_Damper4 = 0;
            CZONE_Damper5 = 0;

            DZONE_EAFan = 0;
            DZONE_SAFan = 0;
            DZONE_WaterSpray = false;
            DZONE_Coil = false;
            DZONE_Humidify = false;
            DZONE_Damper1 = 0;
            DZONE_Damper2 = 0;
            DZONE_Damper3 = 0;
            DZONE_Damper4 = 0;
            DZONE_Damper5 = 0;

            EZONE_EAFan = 0;
            EZONE_SAFan = 0;
            EZONE_WaterSpray = false;
            EZONE_Coil = false;
            EZONE_Humidify = false;
            EZONE_Damper1 = 0;
            EZONE_Damper2 = 0;
            EZONE_Damper3 = 0;
            EZONE_Damper4 = 0;
            EZONE_Damper5 = 0;

            FZONE_EAFan = 0;
            FZONE_SAFan = 0;
            FZONE_WaterSpray = false;
            FZONE_Coil = false;
            FZONE_Humidify = false;
            FZONE_Damper1 = 0;
            FZONE_Damper2 = 0;
            FZONE_Damper3 = 0;
            FZONE_Damper4 = 0;
            FZONE_Damper5 = 0;

            GZONE_EAFan = 0;
            GZONE_SAFan = 0;
            GZONE_WaterSpray = false;
            GZONE_Coil = false;
            GZONE_Humidify = false;
            GZONE_Damper1 = 0;
            GZONE_Damper2 = 0;
            GZONE_Damper3 = 0;
            GZONE_Damper4 = 0;
            GZONE_Damper5 = 0;

            // Settings texts become empty rather than the "unused" text, so a blank field means no
            // data has been decoded yet.
            Pram_PowerReturn = string.Empty;
            Pram_StopDelay = string.Empty;

            // Contact texts become empty, not "N.O", for the same reason.
            CP_EAFan = string.Empty;
            CP_SAFan = string.Empty;
            CP_DI3 = string.Empty;
            CP_DI4 = string.Empty;
            CP_DI5 = string.Empty;
            CP_DI6 = string.Empty;
            CP_DI7 = string.Empty;
            CP_DI8 = string.Empty;
            CP_DI9 = string.Empty;
            CP_DI10 = string.Empty;
            CP_Halon = string.Empty;
            CP_Remote = string.Empty;

            Sensing_EAFan = string.Empty;
            Sensing_SAFan = string.Empty;
            Sensing_DI3 = string.Empty;
            Sensing_DI4 = string.Empty;
            Sensing_DI5 = string.Empty;
            Sensing_DI6 = string.Empty;
            Sensing_DI7 = string.Empty;
            Sensing_DI8 = string.Empty;
            Sensing_DI9 = string.Empty;
            Sensing_DI10 = string.Empty;
            Sensing_Halon = string.Empty;
            Sensing_Remote = string.Empty;
            // Both forms of the sensor enable settings are cleared together, so they stay
            // consistent without going through Update.
            Sensor_Use_SA = string.Empty;
            Sensor_Use_RA = string.Empty;
            Sensor_Use_EA = string.Empty;
            Sensor_Use_MIX = string.Empty;
            Sensor_Use_SA_Bool = false;
            Sensor_Use_RA_Bool = false;
            Sensor_Use_EA_Bool = false;
            Sensor_Use_MIX_Bool = false;

            // Calibration texts become empty.
            Sensor_Cal_OA_Temp = string.Empty;
            Sensor_Cal_OA_Humi = string.Empty;
            Sensor_Cal_SA_Temp = string.Empty;
            Sensor_Cal_SA_Humi = string.Empty;
            Sensor_Cal_RA_Temp = string.Empty;
            Sensor_Cal_RA_Humi = string.Empty;
            Sensor_Cal_EA_Temp = string.Empty;
            Sensor_Cal_EA_Humi = string.Empty;
            Sensor_Cal_MIX_Temp = string.Empty;
            Sensor_Cal_MIX_Humi = string.Empty;

            // All four settings texts of each analog channel are cleared, channel by channel.
            Analog_TYPE_AO1 = string.Empty;
            Analog_Cal_AO1 = string.Empty;
            Analog_Direction_AO1 = string.Empty;
            Analog_ACC_AO1 = string.Empty;
            Analog_TYPE_AO2 = string.Empty;
            Analog_Cal_AO2 = string.Empty;
            Analog_Direction_AO2 = string.Empty;
            Analog_ACC_AO2 = string.Empty;
            Analog_TYPE_AO3 = string.Empty;
            Analog_Cal_AO3 = string.Empty;
            Analog_Direction_AO3 = string.Empty;
            Analog_ACC_AO3 = string.Empty;
            Analog_TYPE_AO4 = string.Empty;
            Analog_Cal_AO4 = string.Empty;
            Analog_Direction_AO4 = string.Empty;
            Analog_ACC_AO4 = string.Empty;
            Analog_TYPE_AO5 = string.Empty;
            Analog_Cal_AO5 = string.Empty;
            Analog_Direction_AO5 = string.Empty;
            Analog_ACC_AO5 = string.Empty;
            Analog_TYPE_AO6 = string.Empty;
            Analog_Cal_AO6 = string.Empty;
            Analog_Direction_AO6 = string.Empty;
            Analog_ACC_AO6 = string.Empty;
            Analog_TYPE_AO7 = string.Empty;
            Analog_Cal_AO7 = string.Empty;
            Analog_Direction_AO7 = string.Empty;
            Analog_ACC_AO7 = string.Empty;
            Analog_TYPE_AO8 = string.Empty;
            Analog_Cal_AO8 = string.Empty;
            Analog_Direction_AO8 = string.Empty;
            Analog_ACC_AO8 = string.Empty;

            // Runtime texts become empty.
            Runtime_RA_Fan = string.Empty;
            Runtime_SA_Fan = string.Empty;
            Runtime_Coil = string.Empty;
            Runtime_Humidify = string.Empty;

            // The loops use each array's Length, so all seven slots of each array are cleared. The
            // array objects themselves are kept, not replaced.
            for (int idx = 0; idx < _schedule_start_hour.Length; idx++)
            {
                _schedule_start_hour[idx] = 0;
            }
            for (int idx = 0; idx < _schedule_stop_hour.Length; idx++)
            {
                _schedule_stop_hour[idx] = 0;
            }
            for (int idx = 0; idx < _schedule_day_use.Length; idx++)
            {
                _schedule_day_use[idx] = false;
            }

            // The enable field is cleared directly, matching how Update writes it.
            _schedule_use = false;

            // A single notification after all resets, so views redraw once with the blank state.
            OnPropertyChanged("");
        }

    }

}
