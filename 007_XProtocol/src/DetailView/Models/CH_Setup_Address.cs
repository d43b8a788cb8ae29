namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCDWDDC201NTCV400 names it, nothing held it):
    /// the setting registers it writes. The sibling view DV_UCDWDDC201NTCV460 writes the same settings
    /// from the same handlers at these addresses, and the view reads each from recent_data[address - 200].
    /// Power and forced defrost are bits of the one run register 219.
    /// </summary>
    public enum CH_Setup_Address
    {
        temp_target = 200,
        cooling_deviation = 201,
        heating_diviation = 202,
        defrost_count = 203,
        defrost_time = 204,
        airblow_delay = 205,
        cooling_delay = 206,
        alarm_low_temper = 207,
        alarm_high_temper = 208,
        defrost_type = 209,
        airblow_auto = 210,
        pumpdown_time = 211,
        temp_sensor_cal = 212,
        lp_time = 213,
        debounce_time_di3 = 214,
        debounce_time_di6 = 215,
        use_defrost_end_temper = 216,
        defrost_end_temp = 217,
        defrost_sensor_cal = 218,
        power = 219,
        defrost = 219,
        alarm_midtemper = 223,
        ao1 = 243,
        ao2 = 244,
        record_lower_temper = 245,
        record_upper_temper = 246,
        di5 = 247,
        di8 = 248,
        def_time_03 = 249,
        def_time_04 = 250,
        def_time_05 = 251,
        def_time_06 = 252,
        def_time_07 = 253,
        def_time_08 = 254,
        def_time_09 = 255,
        def_time_10 = 256,
        def_time_11 = 257,
    }
}
