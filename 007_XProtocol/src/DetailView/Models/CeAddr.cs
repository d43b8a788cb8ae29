/*
 * Named ushort register addresses for one controller, grouped by function: power, outdoor-air
 * entry temperatures, setup delays and setpoints, a weekly schedule, alarm sensing timers, analog
 * output settings, limits, dampers and sensor options. Because each is a const, its value is
 * compiled into every caller that uses it, so changing a value means rebuilding those callers.
 * Every name's numeric prefix equals its value, and the two must be kept in step if an address is
 * ever edited.
 */
namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Register addresses of the TALLAVIK HV DDC470 V1.0.3 controller, by the names its detail
    /// view uses; each name carries its register number (e.g. _362_SetupScheduleActivation is 362).
    /// </summary>
    public static class CeAddr
    {
        /// <summary>
        /// A separate register from _244_SetupPower at 244; the two values differ, so use the one
        /// the caller's register map expects.
        /// </summary>
        public const ushort _44_Power = 44;
        public const ushort _180_OAEnterStopTemp = 180;
        public const ushort _181_OAEnterApplyTemp = 181;
        public const ushort _244_SetupPower = 244;
        public const ushort _248_SetupPowerReturnDelay = 248;
        public const ushort _249_SetupStopDelay = 249;
        public const ushort _250_SetupCoolingApplyDelay = 250;
        public const ushort _251_SetupHeatingApplyDelay = 251;
        public const ushort _252_SetupHumidifyApplyDelay = 252;
        public const ushort _253_SetupPumpDown = 253;
        /// <summary>
        /// The four alarm sensing timers run in the order high temperature, low temperature, high
        /// humidity, low humidity at 254 to 257, the same order the limit blocks at 333 and 365
        /// use.
        /// </summary>
        public const ushort _254_SetupHighTempAlarmSensingTimer = 254;
        public const ushort _255_SetupLowTempAlarmSensingTimer = 255;
        public const ushort _256_SetupHighHumidAlarmSensingTimer = 256;
        public const ushort _257_SetupLowHumidAlarmSensingTimer = 257;
        public const ushort _258_SetupDeHumidStopTemp = 258;
        public const ushort _259_SetupTemper = 259;
        public const ushort _260_SetupHumid = 260;
        public const ushort _261_SetupCoolingStartTemperDev = 261;
        public const ushort _262_SetupHeatingStartTemperDev = 262;
        public const ushort _263_SetupHumidifyStartHumidDev = 263;
        public const ushort _264_SetupDehumiStartHumidDev = 264;
        public const ushort _265_SetupCoolingStepTodo = 265;
        public const ushort _266_SetupDehumidTodoOption = 266;
        public const ushort _267_SetupHeatingStepTodo = 267;
        public const ushort _268_SetupHumidifyTodo = 268;
        public const ushort _269_SetupCoolingHumid = 269;
        /// <summary>
        /// The weekly schedule is three blocks of seven, each starting on Sunday. For a day
        /// numbered from Sunday = 0, start = 271 + day, end = start + 7 and on/off = start + 14.
        /// For example, Wednesday (3) gives 274, 281 and 288.
        /// </summary>
        public const ushort _271_SetupSundayStart = 271;
        public const ushort _272_SetupMondayStart = 272;
        public const ushort _273_SetupTuesdayStart = 273;
        public const ushort _274_SetupWednesdayStart = 274;
        public const ushort _275_SetupThursdayStart = 275;
        public const ushort _276_SetupFridayStart = 276;
        public const ushort _277_SetupSaturdayStart = 277;
        public const ushort _278_SetupSundayEnd = 278;
        public const ushort _279_SetupMondayEnd = 279;
        public const ushort _280_SetupTuesdayEnd = 280;
        public const ushort _281_SetupWednesdayEnd = 281;
        public const ushort _282_SetupThursdayEnd = 282;
        public const ushort _283_SetupFridayEnd = 283;
        public const ushort _284_SetupSaturdayEnd = 284;
        public const ushort _285_SetupSundayOnOff = 285;
        public const ushort _286_SetupMondayOnOff = 286;
        public const ushort _287_SetupTuesdayOnOff = 287;
        public const ushort _288_SetupWednesdayOnOff = 288;
        public const ushort _289_SetupThursdayOnOff = 289;
        public const ushort _290_SetupFridayOnOff = 290;
        public const ushort _291_SetupSaturdayOnOff = 291;
        public const ushort _294_SetupSFAlarmSensingTimer = 294;
        public const ushort _295_SetupRFAlarmSensingTimer = 295;
        public const ushort _296_SetupCompAlarmSensingTimer = 296;
        public const ushort _300_SetupHeatingAlarmSensingTimer = 300;
        public const ushort _301_SetupHumidifyAlarmSensingTimer = 301;
        public const ushort _302_SetupLeakAlarmSensingTimer = 302;
        public const ushort _303_SetupDPAlarmSensingTimer = 303;
        public const ushort _306_SetupHalonAlarmSensingTimer = 306;
        public const ushort _307_SetupRemoteAlarmSensingTimer = 307;
        public const ushort _312_SetupTemperCorrection = 312;
        public const ushort _313_SetupHumidCorrection = 313;
        /// <summary>
        /// Each analog output's correction register is its output register + 4. For example, the
        /// AO2 output at 326 has its correction at 330, and AO4 at 328 has its correction at 332.
        /// </summary>
        public const ushort _325_SetupAO1Output = 325;
        public const ushort _326_SetupAO2Output = 326;
        public const ushort _327_SetupAO3Output = 327;
        public const ushort _328_SetupAO4Output = 328;
        public const ushort _329_SetupAO1Correction = 329;
        public const ushort _330_SetupAO2Correction = 330;
        public const ushort _331_SetupAO3Correction = 331;
        public const ushort _332_SetupAO4Correction = 332;
        /// <summary>
        /// The limits run temperature low, temperature high, humidity low, humidity high. The watch
        /// limits at 365 to 368 keep that order at +32, so 333 maps to 365 and 336 maps to 368.
        /// </summary>
        public const ushort _333_SetupTemperLowLimit = 333;
        public const ushort _334_SetupTemperHighLimit = 334;
        public const ushort _335_SetupHumidLowLimit = 335;
        public const ushort _336_SetupHumidHighLimit = 336;
        public const ushort _337_SetupDO18Output = 337;
        public const ushort _339_SetupCoolingAlternation = 339;
        public const ushort _340_SetupHeatingAlternation = 340;
        public const ushort _341_SetupHumidifyAlternation = 341;
        /// <summary>
        /// The four dampers run OA, RA, EA, SA on consecutive addresses 345 to 348. The mix damper
        /// is separate, at 377.
        /// </summary>
        public const ushort _345_SetupOADamper = 345;
        public const ushort _346_SetupRADamper = 346;
        public const ushort _347_SetupEADamper = 347;
        public const ushort _348_SetupSADamper = 348;
        public const ushort _351_SetupAI3Input = 351;
        public const ushort _352_SetupAI4Input = 352;
        public const ushort _353_SetupOutdoorSensor = 353;
        public const ushort _362_SetupScheduleActivation = 362;
        public const ushort _365_SetupWatchTemperLowLimit = 365;
        public const ushort _366_SetupWatchTemperHighLimit = 366;
        public const ushort _367_SetupWatchHumidLowLimit = 367;
        public const ushort _368_SetupWatchHumidHighLimit = 368;
        public const ushort _371_SetupWatchTemperCorrection = 371;
        public const ushort _372_SetupWatchHumidCorrection = 372;
        public const ushort _373_SetupSensor = 373;
        public const ushort _374_SetupFanProportion = 374;
        public const ushort _375_SetupDamperDelay = 375;
        public const ushort _376_SetupDehumidTodoStep = 376;
        public const ushort _377_SetupMixDamper = 377;
        public const ushort _378_SetupOATempCommand = 378;
        public const ushort _379_SetupOATempDeviation = 379;
        public const ushort _380_OAEnterMinTemper = 380;
        public const ushort _381_OAEnterMaxTemper = 381;
        public const ushort _382_SetupFanDelayTimer = 382;
    }
}
