/*
 * Stores the commands a detail view wires to its setting buttons, and decodes the operating mode
 * and weekly schedule from a register frame. The view fills each command slot through a SetCmd
 * method. Update and Init overwrite the mode text and the three seven-element schedule arrays in
 * place. Both finish with one empty-name notification, the only change event this class raises.
 */
using System;
using System.Windows.Input;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the Taltevia E-Tech DORTALIN HVAC DDC478 V1.4.0: the setting
    /// commands the view registers by slot, the operation mode (register 341: 0 normal, 1 heat
    /// exchange, shown as the text the view compares with) and the schedule (use 362, start hours
    /// 271-277, end hours 278-284, day flags 285-291, Sunday to Saturday), at the registers the
    /// view's setup writes.
    /// </summary>
    public class DV_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140Model : DetailViewModelBase
    {
        /// <summary>
        /// Fixed slot counts per group. Each SetCmd method writes into its array by index, so an
        /// index outside 0 to length-1 throws IndexOutOfRangeException, and a second call for the
        /// same slot replaces the earlier command.
        /// </summary>
        private ICommand[] _cmd_aosetting = new ICommand[15];
        private ICommand[] _cmd_alarmsetting = new ICommand[13];
        private ICommand[] _cmd_dampersetting = new ICommand[7];
        private ICommand[] _cmd_os = new ICommand[11];
        private ICommand[] _cmd_param = new ICommand[9];
        private ICommand[] _cmd_record = new ICommand[8];
        private ICommand[] _cmd_sensorcal = new ICommand[12];
        private ICommand[] _cmd_sensoruse = new ICommand[6];
        private ICommand[] _cmd_setting = new ICommand[6];
        /// <summary>
        /// A single slot, null until SetCmd_Run is called.
        /// </summary>
        private ICommand _cmd_run;

        public string OS_Mode { get; set; } = string.Empty;

        public bool Schedule_Use { get; set; }
        /// <summary>
        /// Index 0 is Sunday through 6 for Saturday. The arrays are get-only and never replaced, so
        /// Update and Init change elements in place and bindings keep the same instances.
        /// </summary>
        public bool[] Schedule_DayUse { get; } = new bool[7];
        public int[] Schedule_StartHour { get; } = new int[7];
        public int[] Schedule_StopHour { get; } = new int[7];

        public void SetCmd_Run(Action<object> execute, Predicate<object> canExecute)
        {
            // Each call builds a new AppCommand from the two delegates and drops any command
            // stored before.
            _cmd_run = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCmdAOSetting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_aosetting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCmdAlarmSetting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_alarmsetting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCmdDamperSetting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_dampersetting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCmdOS(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_os[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCmdParam(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_param[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCmdRecord(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_record[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCmdSensorCal(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_sensorcal[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCmdSensorUse(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_sensoruse[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCmdSetting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        /// <summary>
        /// A null or empty frame leaves every value as it was and sends no notification.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Read as signed, so any value other than 0 or 1, including a negative one, falls to
            // the default branch.
            int value = CalAddress.mGetConverterAddrToInt16(data, 341);
            switch (value)
            {
                case 0: OS_Mode = Res2Str("normal"); break;
                case 1: OS_Mode = Res2Str("heat_exchange"); break;
                // The default text is the literal "unknown", not a resource looked up through
                // Res2Str, so it is not translated.
                default: OS_Mode = "unknown"; break;
            }

            // Any positive word turns the schedule on; 0 or a negative value turns it off, and the
            // day flags below follow the same rule.
            Schedule_Use = CalAddress.mGetConverterAddrToInt16(data, 362) > 0;
            for (int i = 0; i < 7; i++)
            {
                // Offsets for day i, e.g. i = 3 (Wednesday) reads start 274, end 281 and day flag
                // 288.
                Schedule_StartHour[i] = CalAddress.mGetConverterAddrToInt16(data, 271 + i);
                Schedule_StopHour[i] = CalAddress.mGetConverterAddrToInt16(data, 278 + i);
                Schedule_DayUse[i] = CalAddress.mGetConverterAddrToInt16(data, 285 + i) > 0;
            }

            OnPropertyChanged("");
        }

        public void Init()
        {
            // Returns the mode text to empty, not "unknown", so the view shows no mode until the
            // next Update.
            OS_Mode = string.Empty;
            Schedule_Use = false;
            for (int i = 0; i < 7; i++)
            {
                Schedule_StartHour[i] = 0;
                Schedule_StopHour[i] = 0;
                Schedule_DayUse[i] = false;
            }

            OnPropertyChanged("");
        }
    }
}
