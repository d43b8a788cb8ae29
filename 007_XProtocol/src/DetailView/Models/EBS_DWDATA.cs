/*
 * Maps names to the controller register addresses that the DDC530 views read and write, so callers
 * pass a name instead of a bare number. The members are const, so every caller compiles the number
 * into itself; a changed value reaches another assembly only after that assembly is rebuilt. The
 * class holds no logic or state and only groups the numbers from 200 up to 359, with gaps where no
 * register is named.
 */
namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCDDC530V100 names it, nothing held it): the register addresses
    /// that view reads and writes. The sibling view DV_UCDDC530V120 reads the same controls from the
    /// same registers by number, and PT_UCDDC530V100 agrees where it names them (254 run state,
    /// 255/256 alarms, 222/223/212 logged values, 259/262 set points, 275-286 setting kinds).
    /// </summary>
    public static class EBS_DWDATA
    {
        /// <summary>
        /// Hour and minute are two adjacent registers, 200 and 201, read or written as a pair.
        /// </summary>
        public const ushort SET_REMOTE_TIME_HOUR = 200;
        public const ushort SET_REMOTE_TIME_MINUTE = 201;
        /// <summary>
        /// The two system command registers sit at 207 and 208; 202 to 206 have no name here.
        /// </summary>
        public const ushort OPERATE_SYSTEMS1_CMD = 207;
        public const ushort OPERATE_SYSTEMS2_CMD = 208;
        public const ushort DEFROST_TEMPERATURE = 212;
        /// <summary>
        /// The four analog outputs are consecutive, so output n sits at 214 + n; for example, AO3
        /// is 217.
        /// </summary>
        public const ushort AO1 = 215;
        public const ushort AO2 = 216;
        public const ushort AO3 = 217;
        public const ushort AO4 = 218;
        /// <summary>
        /// These are measured values: control temperature and humidity are adjacent at 222 and 223,
        /// and the accumulated defrost times sit at 233 and 234.
        /// </summary>
        public const ushort CONTROL_TEMPERATURE = 222;
        public const ushort CONTROL_HUMIDITY = 223;
        public const ushort ACC_DEFROST1_TIME = 233;
        public const ushort ACC_DEFROST2_TIME = 234;
        /// <summary>
        /// The run state and the two alarm status registers follow each other at 254 to 256.
        /// </summary>
        public const ushort POWER = 254;
        public const ushort WAR_STATUS0 = 255;
        public const ushort WAR_STATUS2 = 256;
        /// <summary>
        /// Setting registers start here and run mostly without gaps up to 359; 266 is the first
        /// number skipped.
        /// </summary>
        public const ushort SET_CONTROL_TEMPERATURE = 259;
        public const ushort SET_COOLING_DEVIATION = 260;
        public const ushort SET_HEATING_DEVIATION = 261;
        public const ushort SET_HUMIDITY = 262;
        public const ushort SET_HUMIDIFY_DEVIATION = 263;
        public const ushort SET_DEHUMIDIFY_DEVIATION = 264;
        public const ushort SET_AIR_BLOW_PROPORTION = 265;
        public const ushort SET_RETURN_DELAY = 267;
        public const ushort SET_STOP_DELAY = 268;
        public const ushort SET_COOLING_DELAY = 269;
        public const ushort SET_HEATING_DELAY = 270;
        public const ushort SET_HUMIDIFY_DELAY = 271;
        public const ushort SET_DEHUMIDIFY_DELAY = 272;
        public const ushort SET_COMP_DELAY = 273;
        public const ushort SET_PUMP_DOWN = 274;
        public const ushort SET_CONTROL_SPECIFICATION = 275;
        public const ushort SET_CONTROL_SENSOR_TYPE = 276;
        public const ushort SET_AIR_BLOWER_COUNT = 277;
        public const ushort SET_AIRBLOW_TYPE = 278;
        public const ushort SET_AIRBLOW_CYCLE_RUN_TIME = 279;
        public const ushort SET_AIRBLOW_CYCLE_STOP_TIME = 280;
        public const ushort SET_DI8_TYPE = 281;
        public const ushort SET_DI10_TYPE = 282;
        public const ushort SET_DEHUMIDIFY_TYPE = 283;
        public const ushort SET_DEFROST_RUN_TYPE = 284;
        public const ushort SET_DEFROST_START_CONDITION = 285;
        public const ushort SET_DEFROST_END_CONDITION = 286;
        public const ushort SET_DEFROST_START_CYCLE = 287;
        public const ushort SET_DEFROST_START_TEMP = 288;
        public const ushort SET_DEFROST_START_TIME_TEMP = 289;
        /// <summary>
        /// The ten defrost start times are consecutive, so time n sits at 289 + n:
        /// SET_DEFROST_TIME_5 is 294 and SET_DEFROST_TIME_10 is 299.
        /// </summary>
        public const ushort SET_DEFROST_TIME_1 = 290;
        public const ushort SET_DEFROST_TIME_2 = 291;
        public const ushort SET_DEFROST_TIME_3 = 292;
        public const ushort SET_DEFROST_TIME_4 = 293;
        public const ushort SET_DEFROST_TIME_5 = 294;
        public const ushort SET_DEFROST_TIME_6 = 295;
        public const ushort SET_DEFROST_TIME_7 = 296;
        public const ushort SET_DEFROST_TIME_8 = 297;
        public const ushort SET_DEFROST_TIME_9 = 298;
        public const ushort SET_DEFROST_TIME_10 = 299;
        public const ushort SET_DEFROST_OPERATION_TIME = 300;
        public const ushort SET_DEFROST_END_TEMP = 301;
        public const ushort SET_DEFROST_AIRBLOW_DELAY = 302;
        public const ushort SET_DEFROST_COOLING_DELAY = 303;
        public const ushort SET_DEFROST_HIGH_TEMP_DELAY = 304;
        public const ushort SET_STH_CR5N = 305;
        public const ushort SET_AI = 306;
        /// <summary>
        /// The AI calibrations are at 307 and 308, and 309 and 310 are unnamed, so the temperature
        /// and humidity calibrations start at 311.
        /// </summary>
        public const ushort SET_CALIBRATION_AI1 = 307;
        public const ushort SET_CALIBRATION_AI2 = 308;
        public const ushort SET_CALIBRATION_TEMP = 311;
        public const ushort SET_CALIBRATION_HUMI = 312;
        /// <summary>
        /// The AO type settings at 313 to 316 and the AO calibrations at 317 to 320 follow the same
        /// order as AO1 to AO4, so output n uses 312 + n and 316 + n.
        /// </summary>
        public const ushort SET_AO1_FOR_TYPE = 313;
        public const ushort SET_AO2_FOR_TYPE = 314;
        public const ushort SET_AO3_FOR_TYPE = 315;
        public const ushort SET_AO4_FOR_TYPE = 316;
        public const ushort SET_CALIBRATION_AO1 = 317;
        public const ushort SET_CALIBRATION_AO2 = 318;
        public const ushort SET_CALIBRATION_AO3 = 319;
        public const ushort SET_CALIBRATION_AO4 = 320;
        /// <summary>
        /// The record limits are two lower/upper pairs: temperature at 321 and 322 and humidity at
        /// 323 and 324.
        /// </summary>
        public const ushort SET_RECORD_TEMP_LOWER_LIMIT = 321;
        public const ushort SET_RECORD_TEMP_UPPER_LIMIt = 322;
        public const ushort SET_RECORD_HUMI_LOWER_LIMIT = 323;
        public const ushort SET_RECORD_HUMI_UPPER_LIMIT = 324;
        public const ushort CONTACT_POINT0 = 325;
        /// <summary>
        /// Input delay times run without a gap from 326 to 338; the three air blowers take 326 to
        /// 328.
        /// </summary>
        public const ushort SET_INPUTDELAY_TIME_AIRBLOW1 = 326;
        public const ushort SET_INPUTDELAY_TIME_AIRBLOW2 = 327;
        public const ushort SET_INPUTDELAY_TIME_AIRBLOW3 = 328;
        public const ushort SET_INPUTDELAY_TIME_COMP1 = 329;
        public const ushort SET_INPUTDELAY_TIME_LP1 = 330;
        public const ushort SET_INPUTDELAY_TIME_HP1 = 331;
        public const ushort SET_INPUTDELAY_TIME_OP = 332;
        public const ushort SET_INPUTDELAY_TIME_OVERCOOLING = 333;
        public const ushort SET_INPUTDELAY_TIME_RP = 334;
        public const ushort SET_INPUTDELAY_TIME_REMOTE = 335;
        public const ushort SET_INPUTDELAY_TIME_COMP2 = 336;
        public const ushort SET_INPUTDELAY_TIME_LP2 = 337;
        public const ushort SET_INPUTDELAY_TIME_HP2 = 338;
        /// <summary>
        /// Alarm limits for temperature and humidity occupy 339 to 342, followed by the LP unstable
        /// setting at 343.
        /// </summary>
        public const ushort SET_LOW_TEMP = 339;
        public const ushort SET_HIGH_TEMP = 340;
        public const ushort SET_LOW_HUMI = 341;
        public const ushort SET_HIGH_HUMI = 342;
        public const ushort SET_LP_UNSTABLE = 343;
        /// <summary>
        /// Running-time totals occupy 344 to 354, one register each.
        /// </summary>
        public const ushort TOTAL_AIRBLOW1_ON_TIME = 344;
        public const ushort TOTAL_AIRBLOW2_ON_TIME = 345;
        public const ushort TOTAL_AIRBLOW3_ON_TIME = 346;
        public const ushort TOTAL_COMP1_ON_TIME = 347;
        public const ushort TOTAL_HEATER1_ON_TIME = 348;
        public const ushort TOTAL_DEFROST1_ON_TIME = 349;
        public const ushort TOTAL_COMP2_ON_TIME = 350;
        public const ushort TOTAL_HEATER2_ON_TIME = 351;
        public const ushort TOTAL_DEFROST2_ON_TIME = 352;
        public const ushort TOTAL_HUMIDIFY_ON_TIME = 353;
        public const ushort TOTAL_DEHUMIDIFY_ON_TIME = 354;
        /// <summary>
        /// The last two settings sit at 358 and 359 after a gap, since 355 to 357 are unnamed.
        /// </summary>
        public const ushort SET_RUN_SHIFT_METHOD = 358;
        public const ushort SET_COMP2_RUN_METHOD = 359;
    }
}
