/*
 * Keeps the view's setting commands in five fixed-size slot arrays, each filled through its own
 * setter, and raises one change notice for all bindings when a packet arrives or the model is
 * reset.
 */
using System;
using System.Windows.Input;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the SSN10 V2.0.0 sensor node: holds the setting commands the view
    /// registers by slot (sensor use 0-3, calibration 0-11, alarm 0-5, resistor 0-3, etc 0-1).
    /// The view's layout binds no values, so Update only refreshes the bindings.
    /// </summary>
    public class DV_SSN10_V200Model : DetailViewModelBase
    {
        /// <summary>
        /// Each array's length fixes its valid slots: an index outside 0 to length-1 throws
        /// IndexOutOfRangeException in the matching setter, and a slot never set stays null.
        /// </summary>
        private ICommand[] _cmd_sensor_use = new ICommand[4];
        private ICommand[] _cmd_cal = new ICommand[12];
        private ICommand[] _cmd_alarm = new ICommand[6];
        private ICommand[] _cmd_register = new ICommand[4];
        private ICommand[] _cmd_etc = new ICommand[2];

        /// <summary>
        /// Calling a setter again with the same index replaces the command stored there.
        /// </summary>
        public void SetCommand_SensorUse(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_sensor_use[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCommand_Cal(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_cal[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCommand_Alarm(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_alarm[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCommand_Register(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_register[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetCommand_ETC(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_etc[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void Update(byte[] data)
        {
            // A null or empty packet raises no notice at all.
            if (data == null) return;
            if (data.Length == 0) return;

            // An empty property name tells bindings that every property may have changed.
            OnPropertyChanged("");
        }

        public void Init()
        {
            OnPropertyChanged("");
        }
    }
}
