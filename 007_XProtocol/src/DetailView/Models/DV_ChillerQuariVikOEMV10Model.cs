using System;
using System.Windows.Input;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the QuariVik OEM chiller V1.0: holds the run command and the setting
    /// (slots 0-1) and parameter (slots 0-14) commands the view registers. The handler gives no
    /// register for the outputs the animation shows, so those stay at their defaults.
    /// </summary>
    public class DV_ChillerQuariVikOEMV10Model : DetailViewModelBase
    {
        private ICommand _cmd_run;
        private ICommand[] _cmd_setting = new ICommand[2];
        private ICommand[] _cmd_param = new ICommand[15];

        public bool Output_Pump { get; set; }
        public bool Output_Comp { get; set; }
        public bool Output_SV { get; set; }
        public bool Output_Heater { get; set; }

        public void SetCommand_Run(Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_run = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetSettingCommand(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void SetParamCommand(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_param[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            OnPropertyChanged("");
        }

        public void Init()
        {
            Output_Pump = false;
            Output_Comp = false;
            Output_SV = false;
            Output_Heater = false;

            OnPropertyChanged("");
        }
    }
}
