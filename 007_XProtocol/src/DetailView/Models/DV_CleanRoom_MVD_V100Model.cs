/*
 * Holds the commands a detail view wires in and the pressure-unit text its pressure fields are
 * labelled with. The view passes its own execute and can-execute delegates to the SetCommand_
 * methods, and each pair is wrapped in an AppCommand and stored in its slot. Update reads register
 * 289 from the polled data and picks the unit text, while Init clears it. Both then raise a change
 * notification with an empty property name, which refreshes every binding at once.
 */
using System;
using System.Windows.Input;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the clean-room MVD controller V100. It holds the commands the view
    /// hands it (run, 16 MVD set points/deviations, 16 alarms, 2 parameters, 32 sensor and 32
    /// analog-output settings) and the pressure unit every pressure field is labelled with,
    /// read from register 289 as the view's unit list gives it (0 ㎩, 1 ㎜H₂O).
    /// </summary>
    public class DV_CleanRoom_MVD_V100Model : DetailViewModelBase
    {
        private ICommand _cmd_run;
        /// <summary>
        /// Slot counts are fixed: indexes run 0 to 15 for MVD set points and alarms, 0 to 1 for
        /// parameters, and 0 to 31 for sensors and analog outputs. An index outside its range
        /// throws IndexOutOfRangeException.
        /// </summary>
        private ICommand[] _cmd_setup_mvd_dp = new ICommand[16];
        private ICommand[] _cmd_alarm = new ICommand[16];
        private ICommand[] _cmd_parameter = new ICommand[2];
        private ICommand[] _cmd_sensor = new ICommand[32];
        private ICommand[] _cmd_analog = new ICommand[32];

        public void SetCommand_Run(Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_run = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCommand_SetupMVD_DP(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setup_mvd_dp[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCommand_Alarm(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_alarm[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCommand_Parameter(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_parameter[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCommand_Sensor(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_sensor[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCommand_Analog(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_analog[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private string _param_press_unit = string.Empty;
        public string Param_PressUnit
        {
            get { return _param_press_unit; }
            set { _param_press_unit = value; }
        }

        public void Update(byte[] data)
        {
            // Null or empty data keeps the current unit, so a missed poll does not blank the
            // labels.
            if (data == null) return;
            if (data.Length == 0) return;

            // Only the value 1 selects ㎜H₂O. A 0, or any other value such as 2, falls back to ㎩.
            Param_PressUnit = CalAddress.mGetConverterAddrToInt16(data, 289) == 1 ? "㎜H₂O" : "㎩";

            OnPropertyChanged("");
        }

        public void Init()
        {
            // The unit is cleared rather than set to a default, so no unit is shown until the
            // first Update.
            Param_PressUnit = string.Empty;

            OnPropertyChanged("");
        }
    }
}
