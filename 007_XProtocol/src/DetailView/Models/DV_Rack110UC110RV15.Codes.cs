namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (the view names them, nothing held them): the register addresses
    /// (DATA_ID), their recent_data indexes (STATE = address - 200) and the value/bit codes
    /// (CommonCode) this view uses. Every value is the literal the sibling views of the same
    /// controller use at the same place: DV_Rack110UC110RV13 (which also serves the V15 key) and,
    /// for input 6, the proportion calibration and the HP/LP sensor flags, DV_Rack110UC110RV21.
    /// </summary>
    public partial class DV_Rack110UC110RV15
    {
        private enum DATA_ID
        {
            ID_SETUP_TEMPER = 200,
            ID_SETUP_COOLING_DEV = 201,
            ID_SETUP_HEATING_DEV = 202,
            ID_SETUP_HIGH_PRESSURE = 203,
            ID_SETUP_DEVIATION = 204,
            ID_SETUP_CUT_LOW_PRESSURE = 205,
            ID_SETUP_DEFROSTING_CYCLE = 206,
            ID_SETUP_DEFROSTING_TIME = 207,
            ID_SETUP_DEFROSTING_TYPE = 208,
            ID_SETUP_DEFROSTING_N_COOLING_DELAY = 209,
            ID_SETUP_DEFROSTING_N_AIRBLOW_DELAY = 210,
            ID_SETUP_TEMPER_CAL = 211,
            ID_SETUP_HP_CAL = 212,
            ID_SETUP_LP_CAL = 213,
            ID_SETUP_RETURN_POWER_CUT = 214,
            ID_SETUP_STOP_DELAY = 215,
            ID_SETUP_LP_URGENT = 216,
            ID_SETUP_LP_URGENT_DELAY = 217,
            ID_SETUP_HP_URGENT = 218,
            ID_SETUP_LP_UNSTABLE_COUNT = 219,
            ID_SETUP_STEP = 220,
            ID_SETUP_AIRBLOW_TYPE = 221,
            ID_SETUP_COMP_DRIVE_TIME = 222,
            ID_SETUP_COMP_STOP_TIME = 223,
            ID_SETUP_INPUT_6 = 224,
            ID_SETUP_HIGH_TEMPER_URGENT = 226,
            ID_SETUP_LOW_TEMPER_URGENT = 227,
            ID_SETUP_AIRBLOW_ALARM_TIME = 230,
            ID_SETUP_COMP_ALARMTIME = 231,
            ID_SETUP_INT_ALARM_TIME = 232,
            ID_SETUP_OP_REVERSE_TIME = 233,
            ID_SETUP_OVERCOOLING_DOOR_TIME = 234,
            ID_SETUP_INPUT6_TIME = 235,
            ID_SETUP_INPUT_4 = 236,
            ID_SETUP_INPUT_5 = 237,
            ID_SETUP_CUT_DEVIATION = 238,
            ID_SETUP_SWITCHING = 239,
            ID_SETUP_AIRBLOWER_SWITCHING_TIME = 240,
            ID_SETUP_AIRBLOWER_SWITCHING_STOP_TIME = 241,
            ID_SETUP_USE_VENTILATION = 242,
            ID_SETUP_VENTILATION_RUN_TIME = 243,
            ID_SETUP_VENTILATION_STOP_TIME = 244,
            ID_SETUP_USE_HUMI = 245,
            ID_SETUP_HUMIDITY_RUN_TIME = 246,
            ID_SETUP_HUMIDITY_STOP_TIME = 247,
            ID_SETUP_POWER = 248,
            ID_SETUP_PROPORTION_CAL = 260,
            ID_SETUP_USE_HP_SENSOR = 261,
            ID_SETUP_USE_LP_SENSOR = 262,
        }

        private enum STATE
        {
            DEFROST_TYPE = 8,
            RETURN_POWER_CUT = 14,
            STOP_DELAY = 15,
            URGENT_LP = 16,
            URGENT_HP = 18,
            UNSTABLE_LP = 19,
            STEP = 20,
            AIRBLOW_TYPE = 21,
            COMP_DRIVE_TIME = 22,
            COMP_STOP_TIME = 23,
            INPUT_6 = 24,
            URGENT_HIGH_TEMPER = 26,
            URGENT_LOW_TEMPER = 27,
            AIRBLOW_ALARM_TIME = 30,
            COMP_ALARM_TIME = 31,
            INT_ALARM_TIME = 32,
            OP_REVERSE_SENSING_TIME = 33,
            OVERCOOLING_DOOR_SENSING_TIME = 34,
            INPUT_6_SENSING_TIME = 35,
            INPUT_4 = 36,
            INPUT_5 = 37,
            SWITCHING_OP = 39,
            AIRBLOWER_SWITCHING_RUN_TIME = 40,
            AIRBLOWER_SWITCHING_STOP_TIME = 41,
            USE_VENTILATION = 42,
            VENTILATION_RUNNING_TIME = 43,
            VENTILATION_STOP_TIME = 44,
            USE_HUMIDITY = 45,
            HUMIDITY_RUNNING_TIME = 46,
            HUMIDITY_STOP_TIME = 47,
            RUN = 48,
            USE_HP_SENSOR = 61,
            USE_LP_SENSOR = 62,
        }

        private static class CommonCode
        {
            /// <summary>Bits of the run word (248): 0 leaves both header buttons undetermined.</summary>
            public enum STATE { UNKNOW = 0x00, RUN = 0x01, DEFROST = 0x02 }

            /// <summary>Alarm bits: COMP..WARN_HP in one byte, WARN_HPSENSOR..WARN_LPUNSTABLE in the other.</summary>
            public enum WARNING_STATE
            {
                COMP = 0x01, AIRBLOW = 0x02, WARN_OP = 0x04, WARN_IN = 0x08,
                WARN_SC = 0x10, WARN_LP = 0x20, WARN_LPSENSOR = 0x40, WARN_HP = 0x80,
                WARN_HPSENSOR = 0x01, WARN_TPSENSOR = 0x02, WARN_HT = 0x04, WARN_LT = 0x08,
                WARN_REVERSE = 0x10, WARN_LPUNSTABLE = 0x20,
            }

            /// <summary>Output bits: the first output byte, then CONDENSOR_FAN_2 alone in the second.</summary>
            public enum SYSTEM
            {
                AIRBLOWER = 0x01, SV = 0x02, COMP = 0x04, HEATER = 0x08,
                CHAMBER_HEATER = 0x10, HOTGAS = 0x10, VENTILATION = 0x20, DOOR_HUMIDITY = 0x40,
                CONDENSOR_FAN_1 = 0x80, CONDENSOR_FAN_2 = 0x01,
            }

            public enum DEFROST_TYPE { NATURAL = 0, HEATER = 1, HOTGAS = 2, COMP_RUN_TIME = 3 }

            public enum STEP { STEP1 = 1, STEP2 = 2 }

            public enum STEP_VALUE { STEP1 = 1, STEP2 = 2, PROPORTION = 3 }

            public enum AIRBLOWTYPE { MANUAL = 0, AUTO = 1, MIXING = 2 }

            public enum INPUT_4 { OP = 0, RP = 1 }

            public enum INPUT_5 { SUPERCOOLING = 0, DOOR = 1 }

            public enum INPUT_6 { RM = 0, DEFROST = 1 }

            public enum SWITCHING { SEQUENTIAL_SWITCHING = 0, INTEGRAL_SHIFT = 1 }

            /// <summary>Which series the realtime graph fills: temperature always, HP/LP when their sensor is used.</summary>
            public enum REALTIME_GRAPH_ITEM { TEMPER = 0x01, HP = 0x02, LP = 0x04 }
        }
    }
}
