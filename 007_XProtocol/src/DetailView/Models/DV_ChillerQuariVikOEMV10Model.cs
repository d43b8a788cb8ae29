/*
 * Holds the commands a QuariVik OEM chiller detail view binds to and the values it shows, decoded
 * from one buffered register frame. The three Set methods fill the command slots. Update converts
 * each frame: the run bit, temperature and alarm bits become flags and text, and each setting
 * register becomes display text with its unit, using Tenths for temperatures and ValueWithUnused
 * or TenthsOrUnused where a value can mean "unused". Init clears every value and alarm but not the
 * commands, and both Update and Init end with one notice for all properties.
 */
using System;
using System.Windows.Input;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the QuariVik OEM chiller V1.0: holds the run command and the setting
    /// (slots 0-1) and parameter (slots 0-14) commands the view registers, and the values of the
    /// registers those commands write (201-229, with the scales the view's handlers use), the run
    /// bit (230), the alarm bits (231) and the temperature (232) as the handler reads them. The
    /// handler gives no register for the outputs the animation shows, so those stay at their
    /// defaults.
    /// </summary>
    public class DV_ChillerQuariVikOEMV10Model : DetailViewModelBase
    {
        private ICommand _cmd_run;
        /// <summary>
        /// The slot counts are fixed, so an index outside 0-1 for settings or 0-14 for parameters
        /// throws IndexOutOfRangeException in the Set methods. Slots never set stay null, and their
        /// matching properties return null.
        /// </summary>
        private ICommand[] _cmd_setting = new ICommand[2];
        private ICommand[] _cmd_param = new ICommand[15];

        public bool Output_Pump { get; set; }
        public bool Output_Comp { get; set; }
        public bool Output_SV { get; set; }
        public bool Output_Heater { get; set; }

        public void SetCommand_Run(Action<object> execute, Predicate<object> canExecute)
        {
            // Each call builds a new AppCommand and replaces whatever the slot held before.
            _cmd_run = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetSettingCommand(int index, Action<object> execute, Predicate<object> canExecute)
        {
            // The index picks the slot: 0 backs Cmd_Setting_Temp and 1 backs
            // Cmd_Setting_CoolingDev.
            _cmd_setting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetParamCommand(int index, Action<object> execute, Predicate<object> canExecute)
        {
            // Index 0 to 14 maps to the Cmd_Param properties in declaration order, from CompDelay
            // to PumpAOMax.
            _cmd_param[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        /// <summary>
        /// The slots in the order the view's Init sets them. They raise no change notice of their
        /// own; the bindings see them on the next Update or Init.
        /// </summary>
        public ICommand Command_Run => _cmd_run;
        public ICommand Cmd_Setting_Temp => _cmd_setting[0];
        public ICommand Cmd_Setting_CoolingDev => _cmd_setting[1];
        public ICommand Cmd_Param_CompDelay => _cmd_param[0];
        public ICommand Cmd_Param_PumpDown => _cmd_param[1];
        public ICommand Cmd_Param_SensorDev => _cmd_param[2];
        public ICommand Cmd_Param_OutageRecovery => _cmd_param[3];
        public ICommand Cmd_Param_StopDelay => _cmd_param[4];
        public ICommand Cmd_Param_CoolingDelay => _cmd_param[5];
        public ICommand Cmd_Param_LowTempAlarm => _cmd_param[6];
        public ICommand Cmd_Param_HighTempAlarm => _cmd_param[7];
        public ICommand Cmd_Param_WarmUpTemp => _cmd_param[8];
        public ICommand Cmd_Param_WarmUpRun => _cmd_param[9];
        public ICommand Cmd_Param_PumpAlarm => _cmd_param[10];
        public ICommand Cmd_Param_LevelAlarm => _cmd_param[11];
        public ICommand Cmd_Param_InverterAlarm => _cmd_param[12];
        public ICommand Cmd_Param_PumpAOMin => _cmd_param[13];
        public ICommand Cmd_Param_PumpAOMax => _cmd_param[14];

        public bool System_Run { get; set; }
        public string Current_Temp { get; set; }

        public string Setting_Temp { get; set; }
        public string Setting_CoolingDev { get; set; }
        public string Param_CompDelay { get; set; }
        public string Param_PumpDown { get; set; }
        public string Param_SensorDev { get; set; }
        public string Param_OutageRecovery { get; set; }
        public string Param_StopDelay { get; set; }
        public string Param_CoolingDelay { get; set; }
        public string Param_LowTempAlarm { get; set; }
        public string Param_HighTempAlarm { get; set; }
        public string Param_WarmUpTemp { get; set; }
        public string Param_WarmUpRun { get; set; }
        public string Param_PumpAlarm { get; set; }
        public string Param_LevelAlarm { get; set; }
        public string Param_InverterAlarm { get; set; }
        public string Param_PumpAOMin { get; set; }
        public string Param_PumpAOMax { get; set; }

        public bool Alarm_Pump1EOCR { get; set; }
        public bool Alarm_Pump2EOCR { get; set; }
        public bool Alarm_Level { get; set; }
        public bool Alarm_LowTemp { get; set; }
        public bool Alarm_Inverter { get; set; }
        public bool Alarm_TempSensor { get; set; }

        public void Update(byte[] data)
        {
            // Null or empty frames are ignored, leaving the previous values and alarms on screen.
            if (data == null) return;
            if (data.Length == 0) return;

            // Only bit 0 of register 230 counts; e.g. 0x0001 or 0x0003 means running, while 0x0002
            // does not.
            System_Run = (CalAddress.mGetConverterAddrToUInt16(data, 230) & 0x0001) > 0;
            Current_Temp = Tenths(data, 232);

            // Set temperature and cooling deviation are both in tenths of a degree, e.g. a stored
            // 15 shows as "1.5℃".
            Setting_Temp = Tenths(data, 201);
            Setting_CoolingDev = Tenths(data, 202);
            // 0 is the "unused" value the setup handlers offer for the delays and alarm times.
            Param_CompDelay = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 203), 0, Res2Str("sec"), 0);
            // These registers are shown as plain signed seconds with no "unused" case, so a stored
            // 0 shows as 0 followed by the sec text.
            Param_PumpDown = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 204), Res2Str("sec"));
            Param_SensorDev = Tenths(data, 205);
            Param_OutageRecovery = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 206), Res2Str("sec"));
            Param_StopDelay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 207), Res2Str("sec"));
            Param_CoolingDelay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 208), Res2Str("sec"));
            // For the two temperature alarms 1.9℃ (raw 19) and below is "unused", as the handler
            // reports it.
            Param_LowTempAlarm = TenthsOrUnused(data, 209);
            Param_HighTempAlarm = TenthsOrUnused(data, 229);
            Param_WarmUpTemp = Tenths(data, 210);
            // Any value other than 0 selects freeze_protection, not only 1.
            Param_WarmUpRun = CalAddress.mGetConverterAddrToUInt16(data, 211) == 0 ? Res2Str("warmingup") : Res2Str("freeze_protection");
            // The pump, level and inverter alarm times follow the same 0-is-unused rule as the
            // compressor delay.
            Param_PumpAlarm = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 212), 0, Res2Str("sec"), 0);
            Param_LevelAlarm = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 213), 0, Res2Str("sec"), 0);
            Param_InverterAlarm = ValueWithUnused(CalAddress.mGetConverterAddrToUInt16(data, 225), 0, Res2Str("sec"), 0);
            // The analogue output limits are raw percentages, e.g. a stored 30 shows as "30%".
            Param_PumpAOMin = string.Format("{0}%", CalAddress.mGetConverterAddrToInt16(data, 226));
            Param_PumpAOMax = string.Format("{0}%", CalAddress.mGetConverterAddrToInt16(data, 227));

            // Bits 0 to 5 of word 231, the alarm items of the handler.
            int alarm = CalAddress.mGetConverterAddrToUInt16(data, 231);
            // Each flag tests one bit; e.g. alarm = 0x0A sets Pump2EOCR (0x02) and LowTemp (0x08)
            // and clears the other four.
            Alarm_Pump1EOCR = (alarm & 0x01) > 0;
            Alarm_Pump2EOCR = (alarm & 0x02) > 0;
            Alarm_Level = (alarm & 0x04) > 0;
            Alarm_LowTemp = (alarm & 0x08) > 0;
            Alarm_Inverter = (alarm & 0x10) > 0;
            Alarm_TempSensor = (alarm & 0x20) > 0;

            OnPropertyChanged("");
        }

        /// <summary>A signed register in tenths of a degree, e.g. -52 as "-5.2℃".</summary>
        private string Tenths(byte[] data, int address)
        {
            return string.Format("{0:F1}℃", CalAddress.mGetConverterAddrToInt16(data, address) * 0.1);
        }

        private string TenthsOrUnused(byte[] data, int address)
        {
            // The cut-off includes 19 and every negative value, so 19 gives "unused" and 20 gives
            // "2.0℃"; Tenths reads the register again for the shown value.
            if (CalAddress.mGetConverterAddrToInt16(data, address) <= 19) return Res2Str("unused");
            return Tenths(data, address);
        }

        /// <summary>
        /// Clears values and alarms only. The command slots keep what the Set methods stored, so
        /// Init needs no new Set calls.
        /// </summary>
        public void Init()
        {
            // Update never sets these output flags, so within this class they change only here.
            Output_Pump = false;
            Output_Comp = false;
            Output_SV = false;
            Output_Heater = false;

            System_Run = false;
            Current_Temp = string.Empty;
            Setting_Temp = string.Empty;
            Setting_CoolingDev = string.Empty;
            Param_CompDelay = string.Empty;
            Param_PumpDown = string.Empty;
            Param_SensorDev = string.Empty;
            Param_OutageRecovery = string.Empty;
            Param_StopDelay = string.Empty;
            Param_CoolingDelay = string.Empty;
            Param_LowTempAlarm = string.Empty;
            Param_HighTempAlarm = string.Empty;
            Param_WarmUpTemp = string.Empty;
            Param_WarmUpRun = string.Empty;
            Param_PumpAlarm = string.Empty;
            Param_LevelAlarm = string.Empty;
            Param_InverterAlarm = string.Empty;
            Param_PumpAOMin = string.Empty;
            Param_PumpAOMax = string.Empty;
            Alarm_Pump1EOCR = false;
            Alarm_Pump2EOCR = false;
            Alarm_Level = false;
            Alarm_LowTemp = false;
            Alarm_Inverter = false;
            Alarm_TempSensor = false;

            OnPropertyChanged("");
        }
    }
}
