namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (the view names them, nothing held them): the register map and bit
    /// masks this view reads and writes. Addresses come from the device's handler
    /// (PT_RCUDDC201PellaRixOblevoSelriLixV100: how GetControllingString shows each address, the
    /// trend/alarm/run registers) and its floor-plan class (sensor-use flags 214..217, unit 259);
    /// the few the handler never names take the free address their place in the view's read order
    /// implies (marked "read order").
    /// </summary>
    public partial class DV_RPCKItechNSOblevoSelriLixV100
    {
        private enum MODBUS
        {
            FAN_SET_SPEED = 201,            // low/mid/high speed
            FAN_EA_OPERATION = 202,         // stop/run
            SET_TEMPER = 203,               // trend 280's set value, recent_data[3]
            COOLING_DEV = 204,
            SET_OXYGEN = 207,               // trend 283's set value, recent_data[7]
            OXYGEN_DEV = 208,
            OUTAGE_RECOVERY_TIME = 209,     // 0 = unused
            SYSTEM_STOP_DELAY_TIME = 210,   // 0 = unused
            COOLING_DELAY_TIME = 211,       // 0 = unused
            EA_ALWAYS_ON = 212,             // 251 = always on
            USE_TEMP_SENSOR = 214,          // gates 280/281
            USE_DP_SENSOR = 215,            // gates 282
            USE_OXYGEN1_SENSOR = 216,       // gates 283
            USE_OXYGEN2_SENSOR = 217,       // gates 284
            WARN_INPUT_TIME_BFU = 220,      // 220..226: input times, 0 = unused
            WARN_INPUT_TIME_COOLING1 = 221,
            WARN_INPUT_TIME_COOLING2 = 222,
            WARN_INPUT_TIME_FILTERDP = 223,
            WARN_INPUT_TIME_WATERLEAK = 224,
            WARN_INPUT_TIME_EXHAUST_FAN = 225,
            WARN_INPUT_TIME_REMOTESTOP = 226,
            WARN_CONTACTPOINT_OPERATION = 227, // read order (N.O/N.C bits, after the input times)
            DEHUMID_STEP = 228,             // 0 = unused, else a step count
            TEMPER_CAL = 231,               // 231, 232, 235, 236, 237: the five calibrations
            HUMID_CAL = 232,
            DP_CAL = 235,
            OXYGEN1_CAL = 236,
            OXYGEN2_CAL = 237,
            ACCUM_TIME_HIGHSPEED = 238,     // 238..243: read order (hours, after the calibrations)
            ACCUM_TIME_MEDIUMSPEED = 239,
            ACCUM_TIME_LOWSPEED = 240,
            ACCUM_TIME_EAFAN = 241,
            ACCUM_TIME_COOLING1 = 242,
            ACCUM_TIME_COOLING2 = 243,
            WARN_LOW_TEMP = 250,            // -25.1 = unused
            WARN_HIGH_TEMP = 251,
            WARN_LOW_HUMI = 252,            // 0 = unused
            WARN_HIGH_HUMI = 253,
            WARN_LOW_DP = 254,              // -5100 (㎜Aq) / -510 (Pa) = unused
            WARN_HIGH_DP = 255,
            WARN_LOW_OXYGEN = 256,          // 0 = unused
            EA_FAN_OPERATION = 258,         // manual/temper/auto/dp/oxygen
            UNIT = 259,                     // 0 = ㎜Aq, else Pa
            FAN_INTER_RELEASE = 260,        // interlock/released
            DEHUMI_STEP = 261,              // unused/used
            SET_HUMID = 262,                // trend 281's set value, recent_data[62]
            HUMID_DEV = 263,
            ALL_STOP = 268,                 // bit 0 = run
            OP_2 = 269,                     // alarm word 1
            OP_3 = 270,                     // alarm word 2
            STATUS_BIT_1 = 271,             // read order (outputs, after the alarm words)
            TEMPER = 280,
            HUMID = 281,
            DP = 282,
            OXYGEN1 = 283,
            OXYGEN2 = 284,
            REMOTE_STOP = 285,              // 285..287: read order (after the readings)
            DELAY_OUTAGE = 286,
            DELAY_SYSTEM_STOP = 287,
        }

        private static class BitMask
        {
            public const byte BIT0 = 0x01;
            public const byte BIT1 = 0x02;
            public const byte BIT2 = 0x04;
            public const byte BIT3 = 0x08;
            public const byte BIT4 = 0x10;
            public const byte BIT5 = 0x20;
            public const byte BIT6 = 0x40;
            public const byte BIT7 = 0x80;
        }
    }
}
