using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the UC SS3301L RTC pigsty V220 view (nothing defined it). From the controller's
    /// handler and the view: register 233 is the temperature in signed tenths, register 200 the
    /// run type (0 air blow, 1 timer, 2 temperature, the codes the view's run type list sends) and
    /// register 239 the use mode (0 timer, 1 temperature). Neither the handler nor the view names
    /// the register of the compressor, air blower and condenser fan outputs, so those stay off.
    /// The setup values are the registers the view's setup buttons write, with the scale, unit and
    /// unused value of each button's call: set temperature 201 and temperature deviation 202 and
    /// calibration 208 in signed tenths of a degree, air blow type 203 (0 manual, 1 auto), start
    /// time 218/219 and stop time 220/221 (hour, minute), run cycle 222 in hours, run time 223 in
    /// minutes, the delays 204 to 207 and the alarm times 210 to 212 in seconds and the filter
    /// exchange 213 in hours (0 unused), and the LP alarm 214 in signed tenths of a degree (-451
    /// unused).
    /// </summary>
    public class DV_UC_SS3301L_RTC_SYLETO_PIGSTY_V220Model : DetailViewModelBase
    {
        public double Temp { get; set; }
        public string Setting_RunMode { get; set; }
        public string Param_UseMode { get; set; }
        public bool Output_Airblower { get; set; }
        public bool Output_Comp { get; set; }
        public bool Output_CondenserFan { get; set; }

        public string Setting_Temp { get; set; }
        public string Setting_AirblowType { get; set; }
        public string Setting_StartTime { get; set; }
        public string Setting_StopTime { get; set; }
        public string Setting_RunCycle { get; set; }
        public string Setting_RunTime { get; set; }
        public string Param_OutageRecovery { get; set; }
        public string Param_AirblowDelay { get; set; }
        public string Param_CompDelay { get; set; }
        public string Param_CondensingDelay { get; set; }
        public string Param_TempCal { get; set; }
        public string Param_TempDev { get; set; }
        public string Alarm_Airblow { get; set; }
        public string Alarm_Comp { get; set; }
        public string Alarm_CondenserFan { get; set; }
        public string Alarm_LP { get; set; }
        public string Alarm_FilterExchange { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Temp = CalAddress.mGetConverterAddrToInt16(data, 233) * 0.1;

            switch (CalAddress.mGetConverterAddrToUInt16(data, 200))
            {
                case 0: Setting_RunMode = Res2Str("air_blow"); break;
                case 1: Setting_RunMode = Res2Str("timer"); break;
                case 2: Setting_RunMode = Res2Str("temper"); break;
                default: Setting_RunMode = string.Empty; break;
            }

            switch (CalAddress.mGetConverterAddrToUInt16(data, 239))
            {
                case 0: Param_UseMode = Res2Str("timer"); break;
                case 1: Param_UseMode = Res2Str("temper"); break;
                default: Param_UseMode = string.Empty; break;
            }

            Setting_Temp = string.Format("{0:F1}℃", CalAddress.mGetConverterAddrToInt16(data, 201) * 0.1);

            switch (CalAddress.mGetConverterAddrToUInt16(data, 203))
            {
                case 0: Setting_AirblowType = Res2Str("manual"); break;
                case 1: Setting_AirblowType = Res2Str("auto"); break;
                default: Setting_AirblowType = string.Empty; break;
            }

            Setting_StartTime = string.Format("{0}{1} {2}{3}", CalAddress.mGetConverterAddrToUInt16(data, 218), Res2Str("hour"), CalAddress.mGetConverterAddrToUInt16(data, 219), Res2Str("minute"));
            Setting_StopTime = string.Format("{0}{1} {2}{3}", CalAddress.mGetConverterAddrToUInt16(data, 220), Res2Str("hour"), CalAddress.mGetConverterAddrToUInt16(data, 221), Res2Str("minute"));
            Setting_RunCycle = string.Format("{0}{1}", CalAddress.mGetConverterAddrToUInt16(data, 222), Res2Str("hours"));
            Setting_RunTime = string.Format("{0}{1}", CalAddress.mGetConverterAddrToUInt16(data, 223), Res2Str("minute"));

            Param_OutageRecovery = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 204), 0, Res2Str("sec"), 0);
            Param_AirblowDelay = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 205), 0, Res2Str("sec"), 0);
            Param_CompDelay = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 206), 0, Res2Str("sec"), 0);
            Param_CondensingDelay = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 207), 0, Res2Str("sec"), 0);
            Param_TempCal = string.Format("{0:F1}℃", CalAddress.mGetConverterAddrToInt16(data, 208) * 0.1);
            Param_TempDev = string.Format("{0:F1}℃", CalAddress.mGetConverterAddrToInt16(data, 202) * 0.1);

            Alarm_Airblow = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 210), 0, Res2Str("sec"), 0);
            Alarm_Comp = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 211), 0, Res2Str("sec"), 0);
            Alarm_CondenserFan = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 212), 0, Res2Str("sec"), 0);
            short lp = CalAddress.mGetConverterAddrToInt16(data, 214);
            Alarm_LP = (lp == -451) ? Res2Str("unused") : string.Format("{0:F1}℃", lp * 0.1);
            Alarm_FilterExchange = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 213), 0, Res2Str("hous"), 0);

            OnPropertyChanged("");
        }

        public void Init()
        {
            Temp = 0;
            Setting_RunMode = string.Empty;
            Param_UseMode = string.Empty;
            Output_Airblower = false;
            Output_Comp = false;
            Output_CondenserFan = false;

            Setting_Temp = string.Empty;
            Setting_AirblowType = string.Empty;
            Setting_StartTime = string.Empty;
            Setting_StopTime = string.Empty;
            Setting_RunCycle = string.Empty;
            Setting_RunTime = string.Empty;
            Param_OutageRecovery = string.Empty;
            Param_AirblowDelay = string.Empty;
            Param_CompDelay = string.Empty;
            Param_CondensingDelay = string.Empty;
            Param_TempCal = string.Empty;
            Param_TempDev = string.Empty;
            Alarm_Airblow = string.Empty;
            Alarm_Comp = string.Empty;
            Alarm_CondenserFan = string.Empty;
            Alarm_LP = string.Empty;
            Alarm_FilterExchange = string.Empty;

            OnPropertyChanged("");
        }
    }
}
