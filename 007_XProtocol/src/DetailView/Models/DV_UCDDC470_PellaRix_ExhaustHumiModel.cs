/*
 * Holds four readings decoded from a received block and the command objects the view registers for
 * its buttons. Update converts registers 0xE0 to 0xE3 (224 to 227) by a factor of 0.1 and raises
 * one change notification, and Init zeroes them. Each SetCommand_* method fills one slot of a
 * fixed-size private ICommand array, so the view must pass an index inside that array's length.
 */
using System;
using System.Windows.Input;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_UCDDC470_PellaRix_ExhaustHumi. Readings as PT_UCDDC470_PellaRix_ExhaustHumi
    /// reads them: 0xE0 temperature, 0xE1 humidity, 0xE2/0xE3 outdoor temperature/humidity, all
    /// signed tenths. No register is known for the remote stop, so System_RemoteStop stays false.
    /// The view hands each button's action to SetCommand_*(index, ...); the commands are kept here.
    /// </summary>
    public class DV_UCDDC470_PellaRix_ExhaustHumiModel : DetailViewModelBase
    {
        public double Present_Temp { get; set; }
        public double Present_Humi { get; set; }
        public double Present_OATemp { get; set; }
        public double Present_OAHumi { get; set; }
        public bool System_RemoteStop { get; set; }

        /// <summary>
        /// Two slots, so SetCommand_Run accepts index 0 or 1. Any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        private ICommand[] _cmd_run = new ICommand[2];
        /// <summary>
        /// Wraps the view's execute and canExecute delegates in an AppCommand and stores it at the
        /// slot, replacing whatever was registered there before. Every SetCommand_* below follows
        /// the same pattern.
        /// </summary>
        public void SetCommand_Run(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_run[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private ICommand[] _cmd_setting = new ICommand[6];
        public void SetCommand_Setting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private ICommand[] _cmd_settingeh = new ICommand[4];
        public void SetCommand_SettingEH(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_settingeh[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private ICommand[] _cmd_setting_param = new ICommand[8];
        public void SetCommand_Setting_Param(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting_param[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private ICommand[] _cmd_setting_os = new ICommand[5];
        public void SetCommand_Setting_OS(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting_os[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private ICommand[] _cmd_setting_defrost = new ICommand[6];
        public void SetCommand_Setting_Defrost(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting_defrost[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        /// <summary>
        /// The largest groups are this one, with 14 slots (indexes 0 to 13), and the analog group,
        /// with 24 slots (indexes 0 to 23).
        /// </summary>
        private ICommand[] _cmd_setting_didelay = new ICommand[14];
        public void SetCommand_Setting_DIDelay(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting_didelay[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private ICommand[] _cmd_setting_alarm = new ICommand[5];
        public void SetCommand_Setting_Alarm(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting_alarm[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private ICommand[] _cmd_setting_analog = new ICommand[24];
        public void SetCommand_Setting_Analog(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting_analog[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private ICommand[] _cmd_setting_sensor = new ICommand[5];
        public void SetCommand_Setting_Sensor(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting_sensor[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        /// <summary>
        /// Reads four consecutive registers starting at 224. A null or empty block returns early
        /// and keeps the previous readings.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Example: a raw 253 gives a temperature of 25.3, and a raw -12 for the outdoor
            // temperature gives -1.2.
            Present_Temp = CalAddress.mGetConverterAddrToInt16(data, 0xE0) * 0.1;
            Present_Humi = CalAddress.mGetConverterAddrToInt16(data, 0xE1) * 0.1;
            Present_OATemp = CalAddress.mGetConverterAddrToInt16(data, 0xE2) * 0.1;
            Present_OAHumi = CalAddress.mGetConverterAddrToInt16(data, 0xE3) * 0.1;
            OnPropertyChanged("");
        }

        public void Init()
        {
            // The chained assignment sets all four doubles to 0. System_RemoteStop is cleared here
            // too, although Update never sets it.
            Present_Temp = Present_Humi = Present_OATemp = Present_OAHumi = 0;
            System_RemoteStop = false;
            OnPropertyChanged("");
        }
    }
}
