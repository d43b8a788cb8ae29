namespace XProtocol.DetailView.DVT7200
{
    /// <summary>
    /// The names the screw-cooler repeater handler
    /// (PT_SCCoolerRepeater4cyclesV100) reads from this namespace. Only those members are here.
    /// </summary>
    public static class DV_ART31REFRIGERATOR1
    {
        /// <summary>
        /// Trend addresses of the three logged values: the register each value is read from
        /// (recent_data index + 200), low pressure 13, high pressure 14 and suction temperature 15,
        /// where the detail view also reads them.
        /// </summary>
        public static class TrendItems
        {
            public const ushort C_PRESSURE = 213;
            public const ushort H_PRESSURE = 214;
            public const ushort SUC_TEMP = 215;
        }
    }

    public static class DV_SCDDC470REPEATER
    {
        /// <summary>
        /// Alarm keys of the repeater, in the order CheckWarningData decodes the status bits:
        /// sensor alarms, pump and flow alarms, screw communication errors, screw alarms.
        /// </summary>
        public enum ControllerWarnings
        {
            OLP, OHP, SAP, I1, I2, I3, I4,
            COP, BP, FM, SCM1, SCM2, SCM3, SCM4,
            SCH1, SCH2, SCH3, SCH4,
        }
    }
}
