/*
 * Turns one register snapshot of the KORF NC steam controller into the display strings its setup
 * dialogs start from. Update formats pressures and alarm limits as signed tenths with one decimal
 * and a unit. It passes every delay and input time through ValueWithUnused with the same
 * arguments, then raises one notification for all properties. Init sets every string back to
 * empty. DV_KORFNCSTEAMUI_V100Model hides both methods with new, sets its four graph values first
 * and then calls into these, so the notification at the end of Update also covers its values.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the KORF NC steam controller V1.0.0: the current values the view
    /// hands to its setup dialogs, read at the registers and scales that setup writes (243-246
    /// pressures in tenths of a bar, 248-254 delays, 280-285 alarm limits in tenths, 288-298 and
    /// 307-312 input times in seconds, 0 unused).
    /// </summary>
    public class DV_KORFNCSTEAM_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// Every string starts empty rather than null, matching what Init sets.
        /// </summary>
        public string Setting_AirPressure { get; set; } = string.Empty;
        public string Setting_AirPressureDev { get; set; } = string.Empty;
        public string Setting_Tankpressure { get; set; } = string.Empty;
        public string Setting_HeaterPressureDev { get; set; } = string.Empty;
        public string Param_OutageRecovery { get; set; } = string.Empty;
        public string Param_StopDelay { get; set; } = string.Empty;
        public string Defrost_AirSOLDelay { get; set; } = string.Empty;
        public string Defrost_AirSOLOutput { get; set; } = string.Empty;
        public string Defrost_ReMonitoring_DelayTime { get; set; } = string.Empty;
        public string Defrost_PurgeSol_MonitoringTime { get; set; } = string.Empty;
        public string Sensor_SteamTank_HighTemp_Warn { get; set; } = string.Empty;
        public string Sensor_Air_HighPressure_Warn { get; set; } = string.Empty;
        public string Sensor_Air_LowPressure_Warn { get; set; } = string.Empty;
        public string Sensor_Tank_HighPressure_Warn { get; set; } = string.Empty;
        public string DI1Time_DefrostInput { get; set; } = string.Empty;
        public string DI2Time_AirComp { get; set; } = string.Empty;
        public string DI3Time_SupplyPump { get; set; } = string.Empty;
        public string DI4Time_HEAT1 { get; set; } = string.Empty;
        public string DI5Time_HEAT2 { get; set; } = string.Empty;
        public string DI6Time_HEAT3 { get; set; } = string.Empty;
        public string DI7Time_Lowest_WaterLevel { get; set; } = string.Empty;
        public string DI8Time_Low_WaterLevel { get; set; } = string.Empty;
        public string DI9Time_HeaterEmergencyInput { get; set; } = string.Empty;
        public string DI10Time_HEATInput { get; set; } = string.Empty;
        public string DI11Time_RemoteStop { get; set; } = string.Empty;
        public string DITime_AirHighPressureAlarm { get; set; } = string.Empty;
        public string DITime_AirLowPressureAlarm { get; set; } = string.Empty;
        public string DITime_TankHighPressureAlarm { get; set; } = string.Empty;
        public string DITime_TankLowPressureAlarm { get; set; } = string.Empty;
        public string DITime_SteamTankHighTempAlarm { get; set; } = string.Empty;
        public string DITime_SteamTankLowTempAlarm { get; set; } = string.Empty;

        /// <summary>
        /// The UI subclass hides this method with new instead of overriding it. A call made through
        /// a DV_KORFNCSTEAM_V100Model reference therefore runs only this version and leaves the
        /// four graph values unchanged.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty snapshot keeps the previous strings and sends no notification.
            if (data == null) return;
            if (data.Length == 0) return;

            // A register of 65 shows as "6.5bar" and -12 as "-1.2bar"; the decimal separator
            // follows the current culture. These four pass the unit as fixed text rather than
            // through Res2Str.
            Setting_AirPressure = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 243) * 0.1, "bar");
            Setting_AirPressureDev = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 244) * 0.1, "bar");
            Setting_Tankpressure = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 245) * 0.1, "bar");
            Setting_HeaterPressureDev = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 246) * 0.1, "bar");
            // Times use the unsigned read while pressures and limits use the signed one. Each call
            // hands ValueWithUnused the value, 0, the localized seconds unit and 0.
            Param_OutageRecovery = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 248), 0, Res2Str("sec"), 0);
            Param_StopDelay = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 249), 0, Res2Str("sec"), 0);
            Defrost_AirSOLDelay = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 251), 0, Res2Str("sec"), 0);
            Defrost_AirSOLOutput = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 252), 0, Res2Str("sec"), 0);
            Defrost_ReMonitoring_DelayTime = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 253), 0, Res2Str("sec"), 0);
            // This purge monitoring time is the only one here whose unit text is passed directly
            // rather than looked up through Res2Str.
            Defrost_PurgeSol_MonitoringTime = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 254), 0, "시간", 0);
            // The alarm limits are read from 280, 284, 285 and 282, in that order, and scaled like
            // the pressures: 300 shows as "30.0℃".
            Sensor_SteamTank_HighTemp_Warn = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 280) * 0.1, "℃");
            // Unlike the four setting pressures, the alarm pressures take their unit through
            // Res2Str with "bar".
            Sensor_Air_HighPressure_Warn = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 284) * 0.1, Res2Str("bar"));
            Sensor_Air_LowPressure_Warn = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 285) * 0.1, Res2Str("bar"));
            Sensor_Tank_HighPressure_Warn = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 282) * 0.1, Res2Str("bar"));
            // The eleven input times run through 288 to 298 in DI order, one register each.
            DI1Time_DefrostInput = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 288), 0, Res2Str("sec"), 0);
            DI2Time_AirComp = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 289), 0, Res2Str("sec"), 0);
            DI3Time_SupplyPump = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 290), 0, Res2Str("sec"), 0);
            DI4Time_HEAT1 = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 291), 0, Res2Str("sec"), 0);
            DI5Time_HEAT2 = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 292), 0, Res2Str("sec"), 0);
            DI6Time_HEAT3 = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 293), 0, Res2Str("sec"), 0);
            DI7Time_Lowest_WaterLevel = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 294), 0, Res2Str("sec"), 0);
            DI8Time_Low_WaterLevel = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 295), 0, Res2Str("sec"), 0);
            DI9Time_HeaterEmergencyInput = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 296), 0, Res2Str("sec"), 0);
            DI10Time_HEATInput = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 297), 0, Res2Str("sec"), 0);
            DI11Time_RemoteStop = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 298), 0, Res2Str("sec"), 0);
            // The six alarm input times continue at 307 to 312 in this order: air high, air low,
            // tank high, tank low, steam tank high and steam tank low temperature.
            DITime_AirHighPressureAlarm = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 307), 0, Res2Str("sec"), 0);
            DITime_AirLowPressureAlarm = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 308), 0, Res2Str("sec"), 0);
            DITime_TankHighPressureAlarm = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 309), 0, Res2Str("sec"), 0);
            DITime_TankLowPressureAlarm = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 310), 0, Res2Str("sec"), 0);
            DITime_SteamTankHighTempAlarm = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 311), 0, Res2Str("sec"), 0);
            DITime_SteamTankLowTempAlarm = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 312), 0, Res2Str("sec"), 0);

            // The properties raise nothing when set, so this single call is what refreshes the
            // view. When Update is reached through the subclass, it refreshes the subclass's graph
            // values as well.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Returns every string to empty, the same state as a fresh instance; the UI subclass
        /// clears its own values before calling this.
        /// </summary>
        public void Init()
        {
            Setting_AirPressure = string.Empty;
            Setting_AirPressureDev = string.Empty;
            Setting_Tankpressure = string.Empty;
            Setting_HeaterPressureDev = string.Empty;
            Param_OutageRecovery = string.Empty;
            Param_StopDelay = string.Empty;
            Defrost_AirSOLDelay = string.Empty;
            Defrost_AirSOLOutput = string.Empty;
            Defrost_ReMonitoring_DelayTime = string.Empty;
            Defrost_PurgeSol_MonitoringTime = string.Empty;
            Sensor_SteamTank_HighTemp_Warn = string.Empty;
            Sensor_Air_HighPressure_Warn = string.Empty;
            Sensor_Air_LowPressure_Warn = string.Empty;
            Sensor_Tank_HighPressure_Warn = string.Empty;
            DI1Time_DefrostInput = string.Empty;
            DI2Time_AirComp = string.Empty;
            DI3Time_SupplyPump = string.Empty;
            DI4Time_HEAT1 = string.Empty;
            DI5Time_HEAT2 = string.Empty;
            DI6Time_HEAT3 = string.Empty;
            DI7Time_Lowest_WaterLevel = string.Empty;
            DI8Time_Low_WaterLevel = string.Empty;
            DI9Time_HeaterEmergencyInput = string.Empty;
            DI10Time_HEATInput = string.Empty;
            DI11Time_RemoteStop = string.Empty;
            DITime_AirHighPressureAlarm = string.Empty;
            DITime_AirLowPressureAlarm = string.Empty;
            DITime_TankHighPressureAlarm = string.Empty;
            DITime_TankLowPressureAlarm = string.Empty;
            DITime_SteamTankHighTempAlarm = string.Empty;
            DITime_SteamTankLowTempAlarm = string.Empty;

            // One notification again makes the cleared strings reach the view.
            OnPropertyChanged("");
        }
    }
}
