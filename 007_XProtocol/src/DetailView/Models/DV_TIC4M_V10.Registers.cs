namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (the view names them, nothing held them): the registers this view
    /// reads and writes, named after the controller's memory map (06xx/07xx/08xx) and valued as
    /// the handler's register addresses. The values are the addresses DV_TIC4M_V15 reads and
    /// writes for the same items (both keys are served by PT_TIC4M_V10: 209 room temperature,
    /// 224 run word, 225 alarms, 228 setting as in the handler).
    /// </summary>
    public partial class DV_TIC4M_V10
    {
        private enum CONTROLLER_ADDR_TIC
        {
            M_ADDR_06DF_DEVICE_STATUS_ADDR = 207,           // outputs (0x00CF)
            M_ADDR_06E0_DEVICE_STATUS_ADDR = 208,           // remote stop inputs, bits 1/2 (0x00D0)
            M_ADDR_06D1_RETURN_AIR_TEMP_ADDR = 209,         // room temperature (0x00D1)
            M_ADDR_06E8_MACHINE_ON_OFF_ADDR = 224,          // run/defrost/cooling/heating (0x00E0)
            M_ADDR_06E9_ALARM_1_ADDR = 225,                 // alarms (0x00E1)
            M_ADDR_06EC_SETTING_TEMP = 228,
            M_ADDR_06ED_COOLING_DIFFERENCE = 229,
            M_ADDR_06EE_HEATING_DIFFERENCE = 230,
            M_ADDR_06EF_OUTAGE_RECOVERY_TIME = 231,
            M_ADDR_06F0_STOPPING_DELAY_TIME = 232,
            M_ADDR_06F1_COOLING_DELAY_TIME = 233,
            M_ADDR_06F2_HEATING_DELAY_TIME = 234,
            M_ADDR_06F3_COMP_DELAY_TIME = 235,
            M_ADDR_06F4_COMP_ALARM_DELAY = 236,
            M_ADDR_06F5_HEATER_ALARM_DELAY = 237,
            M_ADDR_06F6_LOW_TEMPER_ALARM = 238,
            M_ADDR_06F7_HIGH_TEMPER_ALARM = 239,
            M_ADDR_06F8_DEFROST_TYPE = 240,
            M_ADDR_06F9_DEFROST_CYCLE = 241,
            M_ADDR_06FA_DEFROST_TIME = 242,
            M_ADDR_06FB_DEFROST_AND_AIR_BLOW_DELAY = 243,
            M_ADDR_06FC_DEFROST_AND_COOLING_DELAY = 244,
            M_ADDR_06FD_DEFROST_AND_HIGH_TEMPER_ALARM = 245,
            M_ADDR_06FE_OUTPUT_HEATING = 246,
            M_ADDR_06FF_OUTPUT_DEFROST = 247,
            M_ADDR_08F8_REMOTE_STOP_BIT_ADDR = 248,         // remote stop 1 mode (0x00F8)
            M_ADDR_08F9_REMOTE_STOP_BIT_ADDR_02 = 249,      // remote stop 2 mode (0x00F9)
            M_ADDR_08FA_REMOTE_STOP_BIT_DATA2 = 250,        // remote stop 1 polarity (0x00FA)
            M_ADDR_08FB_REMOTE_STOP_BIT_DATA2_02 = 251,     // remote stop 2 polarity (0x00FB)
            M_ADDR_0707_SENSOR_OFFSET = 255,                // calibration (0x00FF)
            M_ADDR_070A_TEMPER_SETUP_NEAR_MAX = 258,        // 0x0102
            M_ADDR_070B_TEMPER_SETUP_NEAR_MIN = 259,        // 0x0103
            M_ADDR_070C_FAN_TYPE = 260,                     // 0x0104
            M_ADDR_070D_FAN_ACCUM_TIME = 261,
            M_ADDR_070E_COMP_ACCUM_TIME = 262,
            M_ADDR_070F_HEATER_ACCUM_TIME = 263,
            M_ADDR_0710_RESERVED_ACCUM_TIME = 264,
        }

        /// <summary>Bits of the run word: BIT1 is forced defrost (V15 uses 0x02 there).</summary>
        private enum CONTROLLER_STATUS_BITS
        {
            BIT0 = 0x01,
            BIT1 = 0x02,
        }
    }
}
