/*
 * Converts the DORTALIN 7000T register block into display-ready text and flags for its detail
 * view. Readings and settings become formatted strings through three private helpers. Tenths
 * formats signed tenths with a unit, ListText picks from a fixed option list, and StepText names
 * step counts. Run state and alarms become booleans from single bits. Update does nothing on a
 * null or empty frame, and both Update and Init end in one change notice because every property is
 * a plain auto-property.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the DORTALIN 7000T air conditioner V3.1.1. The settings are read from
    /// registers 200-240 with the scales the view's setup handlers write them with, the run state
    /// from 243, the alarms from 244/245 and the readings from 265/266, as the handler reads them.
    /// The handler gives no register for the outputs the view hands to the animation, so Update
    /// leaves those at their defaults.
    /// </summary>
    public class DV_AirConDORTALIN7000TV311Model : DetailViewModelBase
    {
        /// <summary>
        /// Bound to the animation but assigned only by Init, which sets them all to false.
        /// </summary>
        public bool Output_Airblower { get; set; }
        public bool Output_Comp1 { get; set; }
        public bool Output_Comp2 { get; set; }
        public bool Output_SV1 { get; set; }
        public bool Output_SV2 { get; set; }
        public bool Output_Heater1 { get; set; }
        public bool Output_Heater2 { get; set; }
        public bool Output_Heater3 { get; set; }
        public bool Output_Heater4 { get; set; }
        public bool Output_Heater5 { get; set; }
        public bool Output_Humidifier1 { get; set; }
        public bool Output_Humidifier2 { get; set; }

        /// <summary>
        /// Current readings as text with a unit, from 265 and 266; System_Run is bit 0 of 243.
        /// </summary>
        public string Current_Temper { get; set; }
        public string Current_Humid { get; set; }
        public bool System_Run { get; set; }

        /// <summary>
        /// Set points and deviations as one-decimal text: the temperature ones carry ℃ and the
        /// humidity ones %.
        /// </summary>
        public string Setting_Temper { get; set; }
        public string Setting_Humid { get; set; }
        public string Setting_CoolingDeviation { get; set; }
        public string Setting_HeatingDeviation { get; set; }
        public string Setting_HumidifyDeviation { get; set; }
        public string Setting_DehumidifyDeviation { get; set; }

        /// <summary>
        /// Parameters as text. Delays go through ValueWithUnused, calibrations and the alarm
        /// threshold through Tenths, options through ListText and steps through StepText.
        /// </summary>
        public string Param_PowerCutReturn { get; set; }
        public string Param_StopDelay { get; set; }
        public string Param_CompAlarm { get; set; }
        public string Param_TempCal { get; set; }
        public string Param_HumiCal { get; set; }
        public string Param_CurrentCal { get; set; }
        public string Param_Voltage { get; set; }
        public string Param_Capacity { get; set; }
        public string Param_DrainCount { get; set; }
        public string Param_CompDelay { get; set; }
        public string Param_HeatingDelay { get; set; }
        public string Param_PumpDown { get; set; }
        public string Param_HumidifierType { get; set; }
        public string Param_CoolingStep { get; set; }
        public string Param_DehumidStep { get; set; }
        public string Param_HeatingStep { get; set; }
        public string Param_HumidStep { get; set; }
        public string Param_HighTempAlarm { get; set; }
        public string Param_HaronCP { get; set; }
        public string Param_DehumiTemp { get; set; }
        public string Param_HumiOnCooling { get; set; }
        public string Param_CompCP { get; set; }
        public string Param_AirBlowControl { get; set; }

        /// <summary>
        /// One flag per alarm bit: the first eight come from 244 and the rest from 245.
        /// </summary>
        public bool Alarm_AirBlower { get; set; }
        public bool Alarm_Comp1 { get; set; }
        public bool Alarm_Comp2 { get; set; }
        public bool Alarm_TemperSensor { get; set; }
        public bool Alarm_HumiSensor { get; set; }
        public bool Alarm_Humidifier { get; set; }
        public bool Alarm_WaterLeak { get; set; }
        public bool Alarm_HighTemper { get; set; }
        public bool Alarm_Heater { get; set; }
        public bool Alarm_CurrentSensor { get; set; }
        public bool Alarm_Drain { get; set; }
        public bool Alarm_HumidifierOverCurrent { get; set; }
        public bool Alarm_WaterSupply { get; set; }
        public bool Alarm_WaterLevelMeter { get; set; }
        public bool Alarm_WaterShortage { get; set; }
        public bool Alarm_WaterFlow { get; set; }

        public void Update(byte[] data)
        {
            // A missing or empty frame leaves every property as it was and raises no notice.
            if (data == null) return;
            if (data.Length == 0) return;

            // A raw 235 at 265 shows as "23.5℃".
            Current_Temper = Tenths(data, 265, "℃");
            Current_Humid = Tenths(data, 266, "%");
            // Only bit 0 decides the run state, so a raw 0x0002 counts as stopped.
            System_Run = (CalAddress.mGetConverterAddrToUInt16(data, 243) & 0x0001) > 0;

            // Settings are read from 200 to 240; registers 205, 224 to 233 and 239 are skipped.
            Setting_Temper = Tenths(data, 200, "℃");
            Setting_Humid = Tenths(data, 201, "%");
            Setting_CoolingDeviation = Tenths(data, 220, "℃");
            Setting_HeatingDeviation = Tenths(data, 221, "℃");
            Setting_HumidifyDeviation = Tenths(data, 222, "%");
            Setting_DehumidifyDeviation = Tenths(data, 223, "%");

            // 0 is the "unused" value the setup handlers offer for the delays.
            Param_PowerCutReturn = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 202), 0, Res2Str("sec"), 0);
            Param_StopDelay = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 203), 0, Res2Str("sec"), 0);
            Param_CompAlarm = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 204), 0, Res2Str("sec"), 0);
            // Calibrations are offsets in tenths, so a raw 5 at 207 shows as "0.5%".
            Param_TempCal = Tenths(data, 206, "℃");
            Param_HumiCal = Tenths(data, 207, "%");
            Param_CurrentCal = Tenths(data, 208, "A");
            // The voltage index gives 220V for 0, 380V for 1 and 440V for 2, and "unknown" for
            // anything else.
            Param_Voltage = ListText(CalAddress.mGetConverterAddrToUInt16(data, 209), "220V", "380V", "440V");
            // Capacity and drain count are whole numbers, printed without scaling.
            Param_Capacity = string.Format("{0}㎏/h", CalAddress.mGetConverterAddrToInt16(data, 210));
            Param_DrainCount = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 211), Res2Str("count"));
            Param_CompDelay = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 212), 0, Res2Str("sec"), 0);
            Param_HeatingDelay = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 213), 0, Res2Str("sec"), 0);
            Param_PumpDown = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 214), 0, Res2Str("sec"), 0);
            // A raw 3 shows the proportion text; all four texts come from resources, not from the
            // register.
            Param_HumidifierType = ListText(CalAddress.mGetConverterAddrToUInt16(data, 215), Res2Str("unused"), Res2Str("electrode"), Res2Str("heat_type"), Res2Str("proportion"));
            // The second argument is the value StepText treats as proportion: 3 for cooling,
            // dehumidify and humidify, and 6 for heating. For heating, a raw 6 shows as proportion
            // and a raw 5 as 5 steps.
            Param_CoolingStep = StepText(CalAddress.mGetConverterAddrToUInt16(data, 216), 3);
            Param_DehumidStep = StepText(CalAddress.mGetConverterAddrToUInt16(data, 217), 3);
            Param_HeatingStep = StepText(CalAddress.mGetConverterAddrToUInt16(data, 218), 6);
            Param_HumidStep = StepText(CalAddress.mGetConverterAddrToUInt16(data, 219), 3);
            // The high-temperature alarm threshold sits at 234, apart from the other temperature
            // parameters.
            Param_HighTempAlarm = Tenths(data, 234, "℃");
            // Contact type: 0 is N.O and 1 is N.C.
            Param_HaronCP = ListText(CalAddress.mGetConverterAddrToUInt16(data, 235), "N.O", "N.C");
            Param_DehumiTemp = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 236), 0, "℃", 1);
            Param_HumiOnCooling = ListText(CalAddress.mGetConverterAddrToUInt16(data, 237), Res2Str("unused"), Res2Str("used"));
            Param_CompCP = ListText(CalAddress.mGetConverterAddrToUInt16(data, 238), "N.O", "N.C");
            // Register 240 has two options: 0 is always and 1 is interlock2.
            Param_AirBlowControl = ListText(CalAddress.mGetConverterAddrToUInt16(data, 240), Res2Str("always"), Res2Str("interlock2"));

            // The bits the handler's CheckWarningData reports.
            int alarm = CalAddress.mGetConverterAddrToUInt16(data, 244);
            // Bits 0 to 6 map in order to the first seven flags; bits 7 and 8 are not read.
            Alarm_AirBlower = (alarm & 0x0001) > 0;
            Alarm_Comp1 = (alarm & 0x0002) > 0;
            Alarm_Comp2 = (alarm & 0x0004) > 0;
            Alarm_TemperSensor = (alarm & 0x0008) > 0;
            Alarm_HumiSensor = (alarm & 0x0010) > 0;
            Alarm_Humidifier = (alarm & 0x0020) > 0;
            Alarm_WaterLeak = (alarm & 0x0040) > 0;
            // 0x0200 is bit 9, so a raw 0x0203 sets AirBlower, Comp1 and HighTemper.
            Alarm_HighTemper = (alarm & 0x0200) > 0;
            // The same variable is reused for the second register. Bits 0 to 7 map in order to the
            // eight flags, and higher bits are not read.
            alarm = CalAddress.mGetConverterAddrToUInt16(data, 245);
            Alarm_Heater = (alarm & 0x0001) > 0;
            Alarm_CurrentSensor = (alarm & 0x0002) > 0;
            Alarm_Drain = (alarm & 0x0004) > 0;
            Alarm_HumidifierOverCurrent = (alarm & 0x0008) > 0;
            Alarm_WaterSupply = (alarm & 0x0010) > 0;
            Alarm_WaterLevelMeter = (alarm & 0x0020) > 0;
            Alarm_WaterShortage = (alarm & 0x0040) > 0;
            Alarm_WaterFlow = (alarm & 0x0080) > 0;

            // Raised once, after every assignment, so the view refreshes from a complete frame.
            OnPropertyChanged("");
        }

        /// <summary>A signed register in tenths, e.g. -15 as "-1.5℃".</summary>
        private string Tenths(byte[] data, int address, string unit)
        {
            // F1 always prints one decimal place, so a raw 200 gives "20.0" before the unit.
            return string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, address) * 0.1, unit);
        }

        /// <summary>The text of list value n, in the order the setup handler's list adds them.</summary>
        private string ListText(int n, params string[] items)
        {
            // Any index past the last item shows as "unknown" instead of throwing.
            if (n < 0 || n >= items.Length) return "unknown";
            return items[n];
        }

        /// <summary>0 is unused, proportion the last value of the handler's list, any other n "n step".</summary>
        private string StepText(int n, int proportion)
        {
            // Checked in this order: 0 first, then the proportion value. Anything else, including
            // values above proportion such as 7 with proportion 6, prints as that number of steps.
            if (n == 0) return Res2Str("unused");
            if (n == proportion) return Res2Str("proportion");
            return string.Format("{0}{1}", n, Res2Str("step"));
        }

        /// <summary>
        /// Clears every property, outputs included, to false or empty text and then notifies.
        /// Update never touches the outputs, so they stay as Init left them.
        /// </summary>
        public void Init()
        {
            Output_Airblower = false;
            Output_Comp1 = false;
            Output_Comp2 = false;
            Output_SV1 = false;
            Output_SV2 = false;
            Output_Heater1 = false;
            Output_Heater2 = false;
            Output_Heater3 = false;
            Output_Heater4 = false;
            Output_Heater5 = false;
            Output_Humidifier1 = false;
            Output_Humidifier2 = false;

            // Text properties reset to empty strings rather than a formatted zero, so the view
            // shows nothing until the next Update.
            Current_Temper = string.Empty;
            Current_Humid = string.Empty;
            System_Run = false;
            Setting_Temper = string.Empty;
            Setting_Humid = string.Empty;
            Setting_CoolingDeviation = string.Empty;
            Setting_HeatingDeviation = string.Empty;
            Setting_HumidifyDeviation = string.Empty;
            Setting_DehumidifyDeviation = string.Empty;
            Param_PowerCutReturn = string.Empty;
            Param_StopDelay = string.Empty;
            Param_CompAlarm = string.Empty;
            Param_TempCal = string.Empty;
            Param_HumiCal = string.Empty;
            Param_CurrentCal = string.Empty;
            Param_Voltage = string.Empty;
            Param_Capacity = string.Empty;
            Param_DrainCount = string.Empty;
            Param_CompDelay = string.Empty;
            Param_HeatingDelay = string.Empty;
            Param_PumpDown = string.Empty;
            Param_HumidifierType = string.Empty;
            Param_CoolingStep = string.Empty;
            Param_DehumidStep = string.Empty;
            Param_HeatingStep = string.Empty;
            Param_HumidStep = string.Empty;
            Param_HighTempAlarm = string.Empty;
            Param_HaronCP = string.Empty;
            Param_DehumiTemp = string.Empty;
            Param_HumiOnCooling = string.Empty;
            Param_CompCP = string.Empty;
            Param_AirBlowControl = string.Empty;

            Alarm_AirBlower = false;
            Alarm_Comp1 = false;
            Alarm_Comp2 = false;
            Alarm_TemperSensor = false;
            Alarm_HumiSensor = false;
            Alarm_Humidifier = false;
            Alarm_WaterLeak = false;
            Alarm_HighTemper = false;
            Alarm_Heater = false;
            Alarm_CurrentSensor = false;
            Alarm_Drain = false;
            Alarm_HumidifierOverCurrent = false;
            Alarm_WaterSupply = false;
            Alarm_WaterLevelMeter = false;
            Alarm_WaterShortage = false;
            Alarm_WaterFlow = false;

            OnPropertyChanged("");
        }
    }
}
