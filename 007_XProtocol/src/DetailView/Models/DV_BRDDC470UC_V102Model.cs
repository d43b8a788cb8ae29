/*
 * Turns one buffered register frame from the BR DDC470 UC V102 controller into values its detail
 * view can bind to. Update is the only path from bytes to properties: Reg reads each register as a
 * signed 16-bit value, temperatures are scaled by 0.1, and list settings go through Choice to
 * become localized text. A single OnPropertyChanged("") at the end then tells the bindings that
 * every property may have changed. Init sets every property back to zero or empty text and
 * notifies the same way. The properties raise no notices of their own, so values set from outside
 * reach the view only on the next Update or Init.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the BR DDC470 UC V102 (handler PT_BRDDC470UCV102). Update reads the
    /// frame the handler buffers: registers 200 to 299 and 300 to 351 in one run, two bytes each,
    /// high byte first. The register numbers are the ones the view's setup buttons write.
    /// D_ values feed the realtime graph, DG_ values are display texts (the DG_Alarm ones are
    /// colour strings for ColorStringToColorConverter), RM_ values are the stored settings:
    /// temperatures in ℃ (registers hold tenths), other numbers as stored, list settings as
    /// their localized choice text.
    /// </summary>
    public class DV_BRDDC470UC_V102Model : DetailViewModelBase
    {
        /// <summary>
        /// Colour string shown behind an alarm setting while its alarm is active.
        /// </summary>
        private const string AlarmColor = "Red";

        #region Realtime

        /// <summary>
        /// Live readings in ℃ after the 0.1 scaling, kept as numbers for the realtime graph;
        /// DG_Temp and DG_DefrostTemp hold the same values as text.
        /// </summary>
        public double D_Temp { get; set; }
        public double D_DefrostTemp { get; set; }

        public string DG_Temp { get; set; }
        public string DG_DefrostTemp { get; set; }

        /// <summary>
        /// Each holds AlarmColor while its alarm bit is set and an empty string otherwise, so the
        /// converter gets either a colour name or nothing.
        /// </summary>
        public string DG_AlarmCountTemperHigh { get; set; }
        public string DG_AlarmCounterTemperLow { get; set; }
        public string DG_AlarmCounterLPUnstable { get; set; }

        #endregion

        #region Settings

        /// <summary>
        /// Settings stored in tenths become doubles after scaling, e.g. a stored 255 gives 25.5;
        /// the int settings hold the raw signed register value with no scaling.
        /// </summary>
        public double RM_Temp { get; set; }
        public double RM_DefrostTemp { get; set; }
        public double RM_CoolingDeviation { get; set; }
        public double RM_HeatingDeviation { get; set; }
        public int RM_CompDelay { get; set; }
        public int RM_StopDelay { get; set; }
        public int RM_HighStepDelay { get; set; }
        public int RM_PumpDown { get; set; }
        public int RM_CoolingDelay { get; set; }
        public int RM_HeatingDelay { get; set; }
        public int RM_MixingDuration { get; set; }
        public int RM_MixingStanby { get; set; }
        public int RM_PowerRecovery { get; set; }
        public int RM_FanRateAtError { get; set; }
        /// <summary>
        /// List settings hold the localized text of the stored index, or "unknown" when the index
        /// falls outside that setting's choice list.
        /// </summary>
        public string RM_AirblowType { get; set; }

        public string RM_OSCoolingStep { get; set; }
        public string RM_OSHeatingStep { get; set; }
        public string RM_OSCoolingSwitch { get; set; }
        public string RM_OSHeatingSwitch { get; set; }
        public string RM_OSComp1 { get; set; }
        public string RM_OSComp2 { get; set; }

        public string RM_SetDefrost { get; set; }
        public string RM_DefrostType { get; set; }
        public int RM_DefrostCycle { get; set; }
        public int RM_DefrostCompRuntime { get; set; }
        public int RM_DefrostOPTime { get; set; }
        public int RM_DefrostFanDelayAfterDefrost { get; set; }
        public double RM_DefrostFinishTemp { get; set; }
        public int RM_DefrostCoolingDelayAfterDefrost { get; set; }

        public string RM_SensorAI1 { get; set; }
        public double RM_SensorControlTempCal { get; set; }
        public double RM_SensorAI1LowerLimit { get; set; }
        public double RM_SensorAI1UpperLimit { get; set; }
        public string RM_SensorAI2 { get; set; }
        public double RM_DefrostSensorDefrostTempCal { get; set; }

        public string RM_AnalogAO1 { get; set; }
        public string RM_AnalogAO2 { get; set; }
        public string RM_AnalogAO3 { get; set; }
        public string RM_AnalogAO4 { get; set; }
        public int RM_AO1Cal { get; set; }
        public int RM_AO2Cal { get; set; }
        public int RM_AO3Cal { get; set; }
        public int RM_AO4Cal { get; set; }

        /// <summary>
        /// Interlock settings, one per register from 250 to 266 in declaration order, unscaled.
        /// </summary>
        public int RM_InterlockFan { get; set; }
        public int RM_InterlockComp1L { get; set; }
        public int RM_InterlockLP1L { get; set; }
        public int RM_InterlockHP1L { get; set; }
        public int RM_InterlockComp1H { get; set; }
        public int RM_InterlockLP1H { get; set; }
        public int RM_InterlockHP1H { get; set; }
        public int RM_InterlockComp2L { get; set; }
        public int RM_InterlockLP2L { get; set; }
        public int RM_InterlockHP2L { get; set; }
        public int RM_InterlockComp2H { get; set; }
        public int RM_InterlockLP2H { get; set; }
        public int RM_InterlockHP2H { get; set; }
        public int RM_InterlockOverHeatTC { get; set; }
        public int RM_InterlockRemote { get; set; }
        public int RM_InterlockRP { get; set; }
        public int RM_InterlockDoor { get; set; }

        public double RM_TempUpperLimit { get; set; }
        public double RM_TempLowerLimit { get; set; }
        public int RM_LPUnstable { get; set; }

        #endregion

        /// <summary>
        /// Rebuilds every property from one frame. Each assignment reads its own register, so the
        /// order of reads matters only where one property copies another.
        /// </summary>
        public void Update(byte[] data)
        {
            // Null or empty input leaves every property as it was and sends no change notice, so
            // the view keeps showing the last values it had.
            if (data == null) return;
            if (data.Length == 0) return;

            // Current readings, signed tenths of ℃ (the handler logs the same two registers).
            D_Temp = Reg(data, 220) * 0.1;
            D_DefrostTemp = Reg(data, 221) * 0.1;
            // The text has one decimal and the ℃ sign, using the current culture's number format;
            // e.g. a raw 231 becomes 23.1 and shows as "23.1℃".
            DG_Temp = string.Format("{0:F1}℃", D_Temp);
            DG_DefrostTemp = string.Format("{0:F1}℃", D_DefrostTemp);

            // Alarm bits as the handler's CheckWarningData reads them: the high byte of register
            // 0xF6 holds low (bit 0) and high (bit 1) temperature; the L.P unstable alarms are
            // bits 3 and 7 of the high byte of 0xF5 and of the low byte of 0xF6.
            ushort warn1 = (ushort)Reg(data, 0xF5);
            // The signed register is cast to ushort so the masks below test the raw 16 bits.
            ushort warn2 = (ushort)Reg(data, 0xF6);
            // Mask 0x0100 is bit 0 of the high byte and 0x0200 is bit 1. For example, warn2 =
            // 0x0300 turns both temperature alarms red, and 0x0000 clears both to empty text.
            DG_AlarmCounterTemperLow = ((warn2 & 0x0100) > 0) ? AlarmColor : string.Empty;
            DG_AlarmCountTemperHigh = ((warn2 & 0x0200) > 0) ? AlarmColor : string.Empty;
            // 0x8800 picks bits 3 and 7 of warn1's high byte, and 0x0088 picks the same bits of
            // warn2's low byte. Any one of the four being set, e.g. warn1 = 0x0800, colours the
            // L.P unstable alarm.
            DG_AlarmCounterLPUnstable = ((warn1 & 0x8800) > 0 || (warn2 & 0x0088) > 0) ? AlarmColor : string.Empty;

            // The settings block runs from register 313 upward. Temperatures, deviations, sensor
            // limits and the defrost finish temperature are stored in tenths and scaled; delays,
            // counts and rates stay raw.
            RM_Temp = Reg(data, 313) * 0.1;
            // No register is read for this setting: it copies the live defrost temperature, so it
            // must come after the D_DefrostTemp assignment above or it would show the previous
            // frame's value.
            RM_DefrostTemp = D_DefrostTemp;
            RM_HighStepDelay = Reg(data, 314);
            RM_CoolingDeviation = Reg(data, 315) * 0.1;
            RM_HeatingDeviation = Reg(data, 316) * 0.1;
            // Choice maps the stored index to the key at that position, here 0 to "unused" and 1
            // to "used"; a stored 2 or a negative value gives "unknown".
            RM_OSComp1 = Choice(Reg(data, 317), "unused", "used");
            RM_OSComp2 = Choice(Reg(data, 318), "unused", "used");
            RM_FanRateAtError = Reg(data, 319);
            RM_PowerRecovery = Reg(data, 321);
            RM_StopDelay = Reg(data, 322);
            // Three choices, so stored values 0, 1 and 2 give the texts for manual, auto and
            // mixing, and 3 gives "unknown".
            RM_AirblowType = Choice(Reg(data, 323), "manual", "auto", "mixing");
            RM_MixingDuration = Reg(data, 324);
            RM_MixingStanby = Reg(data, 325);
            RM_PumpDown = Reg(data, 326);
            RM_CoolingDelay = Reg(data, 327);
            RM_HeatingDelay = Reg(data, 328);
            RM_CompDelay = Reg(data, 329);
            RM_OSCoolingStep = Choice(Reg(data, 331), "unused", "step1", "step2");
            // This list has four choices against three for the cooling step, so a stored 3 is
            // valid only for the heating step.
            RM_OSHeatingStep = Choice(Reg(data, 332), "unused", "step1", "step2", "heating_prop");
            // The switching lists differ in length too: a stored 2 means simultaneous for cooling
            // but "unknown" for heating.
            RM_OSCoolingSwitch = Choice(Reg(data, 333), "sequencial_switching", "integral_shift", "simultaneous");
            RM_OSHeatingSwitch = Choice(Reg(data, 334), "sequencial_switching", "integral_shift");
            RM_SensorAI1LowerLimit = Reg(data, 335) * 0.1;
            RM_SensorAI1UpperLimit = Reg(data, 336) * 0.1;
            RM_DefrostType = Choice(Reg(data, 337), "natural", "heater");
            RM_DefrostCycle = Reg(data, 338);
            RM_DefrostOPTime = Reg(data, 339);
            RM_DefrostFanDelayAfterDefrost = Reg(data, 340);
            RM_DefrostCoolingDelayAfterDefrost = Reg(data, 341);
            RM_DefrostFinishTemp = Reg(data, 342) * 0.1;
            // A stored 2 selects comp_run_time; the run-time value itself is read separately from
            // register 344.
            RM_SetDefrost = Choice(Reg(data, 343), "unused", "cycle", "comp_run_time");
            RM_DefrostCompRuntime = Reg(data, 344);
            RM_TempLowerLimit = Reg(data, 347) * 0.1;
            RM_TempUpperLimit = Reg(data, 348) * 0.1;
            RM_LPUnstable = Reg(data, 351);

            // Sensor and analogue-output settings come from registers 279 to 294, below the 300
            // block, and are read after it.
            RM_SensorAI1 = Choice(Reg(data, 279), "unused", "used");
            RM_SensorAI2 = Choice(Reg(data, 280), "unused", "used");
            RM_SensorControlTempCal = Reg(data, 283) * 0.1;
            RM_DefrostSensorDefrostTempCal = Reg(data, 284) * 0.1;
            // Each analogue output has one of two roles: stored 0 is air_blow, 1 is heating, and
            // anything else is "unknown".
            RM_AnalogAO1 = Choice(Reg(data, 287), "air_blow", "heating");
            RM_AnalogAO2 = Choice(Reg(data, 288), "air_blow", "heating");
            RM_AnalogAO3 = Choice(Reg(data, 289), "air_blow", "heating");
            RM_AnalogAO4 = Choice(Reg(data, 290), "air_blow", "heating");
            // The four calibration values follow at 291 to 294, in the same order as the role
            // registers 287 to 290.
            RM_AO1Cal = Reg(data, 291);
            RM_AO2Cal = Reg(data, 292);
            RM_AO3Cal = Reg(data, 293);
            RM_AO4Cal = Reg(data, 294);

            RM_InterlockFan = Reg(data, 250);
            RM_InterlockComp1L = Reg(data, 251);
            RM_InterlockLP1L = Reg(data, 252);
            RM_InterlockHP1L = Reg(data, 253);
            RM_InterlockComp1H = Reg(data, 254);
            RM_InterlockLP1H = Reg(data, 255);
            RM_InterlockHP1H = Reg(data, 256);
            RM_InterlockComp2L = Reg(data, 257);
            RM_InterlockLP2L = Reg(data, 258);
            RM_InterlockHP2L = Reg(data, 259);
            RM_InterlockComp2H = Reg(data, 260);
            RM_InterlockLP2H = Reg(data, 261);
            RM_InterlockHP2H = Reg(data, 262);
            RM_InterlockOverHeatTC = Reg(data, 263);
            RM_InterlockRemote = Reg(data, 264);
            RM_InterlockRP = Reg(data, 265);
            RM_InterlockDoor = Reg(data, 266);

            // An empty property name is the INotifyPropertyChanged signal that all properties
            // changed, so this one call refreshes every binding once all values are final.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Clears every value back to its start state (zero, empty text, no alarm colour).
        /// </summary>
        public void Init()
        {
            // Live values go to zero and their texts and alarm colours go to empty, so the view
            // shows no reading and no red alarm until the next Update.
            D_Temp = 0;
            D_DefrostTemp = 0;
            DG_Temp = string.Empty;
            DG_DefrostTemp = string.Empty;
            DG_AlarmCountTemperHigh = string.Empty;
            DG_AlarmCounterTemperLow = string.Empty;
            DG_AlarmCounterLPUnstable = string.Empty;

            RM_Temp = 0;
            RM_DefrostTemp = 0;
            RM_CoolingDeviation = 0;
            RM_HeatingDeviation = 0;
            RM_CompDelay = 0;
            RM_StopDelay = 0;
            RM_HighStepDelay = 0;
            RM_PumpDown = 0;
            RM_CoolingDelay = 0;
            RM_HeatingDelay = 0;
            RM_MixingDuration = 0;
            RM_MixingStanby = 0;
            RM_PowerRecovery = 0;
            RM_FanRateAtError = 0;
            RM_AirblowType = string.Empty;
            RM_OSCoolingStep = string.Empty;
            RM_OSHeatingStep = string.Empty;
            RM_OSCoolingSwitch = string.Empty;
            RM_OSHeatingSwitch = string.Empty;
            RM_OSComp1 = string.Empty;
            RM_OSComp2 = string.Empty;
            RM_SetDefrost = string.Empty;
            RM_DefrostType = string.Empty;
            RM_DefrostCycle = 0;
            RM_DefrostCompRuntime = 0;
            RM_DefrostOPTime = 0;
            RM_DefrostFanDelayAfterDefrost = 0;
            RM_DefrostFinishTemp = 0;
            RM_DefrostCoolingDelayAfterDefrost = 0;
            RM_SensorAI1 = string.Empty;
            RM_SensorControlTempCal = 0;
            RM_SensorAI1LowerLimit = 0;
            RM_SensorAI1UpperLimit = 0;
            RM_SensorAI2 = string.Empty;
            RM_DefrostSensorDefrostTempCal = 0;
            RM_AnalogAO1 = string.Empty;
            RM_AnalogAO2 = string.Empty;
            RM_AnalogAO3 = string.Empty;
            RM_AnalogAO4 = string.Empty;
            RM_AO1Cal = 0;
            RM_AO2Cal = 0;
            RM_AO3Cal = 0;
            RM_AO4Cal = 0;
            RM_InterlockFan = 0;
            RM_InterlockComp1L = 0;
            RM_InterlockLP1L = 0;
            RM_InterlockHP1L = 0;
            RM_InterlockComp1H = 0;
            RM_InterlockLP1H = 0;
            RM_InterlockHP1H = 0;
            RM_InterlockComp2L = 0;
            RM_InterlockLP2L = 0;
            RM_InterlockHP2L = 0;
            RM_InterlockComp2H = 0;
            RM_InterlockLP2H = 0;
            RM_InterlockHP2H = 0;
            RM_InterlockOverHeatTC = 0;
            RM_InterlockRemote = 0;
            RM_InterlockRP = 0;
            RM_InterlockDoor = 0;
            RM_TempUpperLimit = 0;
            RM_TempLowerLimit = 0;
            RM_LPUnstable = 0;

            // The same whole-object notice as in Update, needed because the setters above raise
            // none.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Signed value of one register, as the view's setup handlers read recent_data.
        /// </summary>
        private static short Reg(byte[] data, int address)
        {
            // The result is a short, so values run from -32768 to 32767, and callers that scale by
            // 0.1 get -3276.8 to 3276.7.
            return CalAddress.mGetConverterAddrToInt16(data, address);
        }

        /// <summary>
        /// Localized text of the choice stored as value (0 is the first key); a value outside the
        /// list gives "unknown", as the handler's change log does.
        /// </summary>
        private string Choice(int value, params string[] keys)
        {
            // Negative values are caught here as well, so a stored -1 shows "unknown" instead of
            // indexing keys with -1.
            if (value < 0 || value >= keys.Length) return "unknown";
            return Res2Str(keys[value]);
        }
    }
}
