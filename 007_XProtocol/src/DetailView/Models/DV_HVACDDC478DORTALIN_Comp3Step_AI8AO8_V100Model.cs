using System;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100: the members the view and its XAML
    /// bindings use (SettingValue_n, ParameterValue_n, DI_n, DO_n, ...). No file says which register
    /// each name reads, so Update decodes none of them and they keep their defaults. The view hands
    /// each button action to SetCommand_*(index, ...); the commands are kept here.
    /// </summary>
    public class DV_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100Model : DetailViewModelBase
    {
        public string ANALOG_USE { get; set; }
        public string COMP1_RUNTIME { get; set; }
        public string COMP2_RUNTIME { get; set; }
        public string COMP3_RUNTIME { get; set; }
        public string Comp1Use { get; set; }
        public string Comp2Use { get; set; }
        public string Comp3Use { get; set; }
        public string DI_100 { get; set; }
        public string DI_101 { get; set; }
        public string DI_102 { get; set; }
        public string DI_103 { get; set; }
        public string DI_104 { get; set; }
        public string DI_105 { get; set; }
        public string DI_106 { get; set; }
        public string DI_107 { get; set; }
        public string DI_108 { get; set; }
        public string DI_109 { get; set; }
        public string DI_110 { get; set; }
        public string DI_113 { get; set; }
        public string DI_90 { get; set; }
        public string DI_91 { get; set; }
        public string DO_10 { get; set; }
        public string DO_11 { get; set; }
        public string DO_3 { get; set; }
        public string DO_4 { get; set; }
        public string DO_5 { get; set; }
        public string DO_6 { get; set; }
        public string DO_7 { get; set; }
        public string DO_8 { get; set; }
        public string DO_9 { get; set; }
        public string Direction { get; set; }
        public string EA_percent { get; set; }
        public string H_HEA_MID { get; set; }
        public string MF_percent { get; set; }
        public string OA_percent { get; set; }
        public string ParameterValue_179 { get; set; }
        public string ParameterValue_192 { get; set; }
        public string ParameterValue_316 { get; set; }
        public string ParameterValue_317 { get; set; }
        public string ParameterValue_333 { get; set; }
        public string ParameterValue_334 { get; set; }
        public string ParameterValue_335 { get; set; }
        public string ParameterValue_336 { get; set; }
        public string ParameterValue_337 { get; set; }
        public string ParameterValue_338 { get; set; }
        public string ParameterValue_339 { get; set; }
        public string ParameterValue_340 { get; set; }
        public string ParameterValue_360 { get; set; }
        public string ParameterValue_361 { get; set; }
        public string ParameterValue_367 { get; set; }
        public string ParameterValue_368 { get; set; }
        public string ParameterValue_384 { get; set; }
        public string ParameterValue_385 { get; set; }
        public string ParameterValue_386 { get; set; }
        public string ParameterValue_387 { get; set; }
        public string ParameterValue_52 { get; set; }
        public string ParameterValue_53 { get; set; }
        public string ParameterValue_54 { get; set; }
        public string ParameterValue_55 { get; set; }
        public string ParameterValue_56 { get; set; }
        public string ParameterValue_57 { get; set; }
        public string ParameterValue_62 { get; set; }
        public string RA_percent { get; set; }
        public string RF_percent { get; set; }
        public string SA_percent { get; set; }
        public string SF_percent { get; set; }
        public string S_MIN_MID { get; set; }
        public string SecondCool { get; set; }
        public string SecondHalonLamp1 { get; set; }
        public string SecondHalonLamp2 { get; set; }
        public string SecondHeat { get; set; }
        public string SecondHotWaver { get; set; }
        public string SecondHumi { get; set; }
        public string SecondOpenDamper { get; set; }
        public string SecondPumpStart { get; set; }
        public string SettingValue_0 { get; set; }
        public string SettingValue_1 { get; set; }
        public string SettingValue_100 { get; set; }
        public string SettingValue_101 { get; set; }
        public string SettingValue_102 { get; set; }
        public string SettingValue_103 { get; set; }
        public string SettingValue_104 { get; set; }
        public string SettingValue_105 { get; set; }
        public string SettingValue_108 { get; set; }
        public string SettingValue_109 { get; set; }
        public string SettingValue_11 { get; set; }
        public string SettingValue_12 { get; set; }
        public string SettingValue_129 { get; set; }
        public string SettingValue_13 { get; set; }
        public string SettingValue_130 { get; set; }
        public string SettingValue_131 { get; set; }
        public string SettingValue_132 { get; set; }
        public string SettingValue_14 { get; set; }
        public string SettingValue_141 { get; set; }
        public string SettingValue_143 { get; set; }
        public string SettingValue_144 { get; set; }
        public string SettingValue_145 { get; set; }
        public string SettingValue_157 { get; set; }
        public string SettingValue_158 { get; set; }
        public string SettingValue_177 { get; set; }
        public string SettingValue_180 { get; set; }
        public string SettingValue_181 { get; set; }
        public string SettingValue_182 { get; set; }
        public string SettingValue_183 { get; set; }
        public string SettingValue_190 { get; set; }
        public string SettingValue_191 { get; set; }
        public string SettingValue_193 { get; set; }
        public string SettingValue_2 { get; set; }
        public string SettingValue_3 { get; set; }
        public string SettingValue_30 { get; set; }
        public string SettingValue_31 { get; set; }
        public string SettingValue_32 { get; set; }
        public string SettingValue_4 { get; set; }
        public string SettingValue_5 { get; set; }
        public string SettingValue_58 { get; set; }
        public string SettingValue_59 { get; set; }
        public string SettingValue_60 { get; set; }
        public string SettingValue_61 { get; set; }
        public string SettingValue_69 { get; set; }
        public string SettingValue_70 { get; set; }
        public string SettingValue_71 { get; set; }
        public string SettingValue_72 { get; set; }
        public string SettingValue_73 { get; set; }
        public string SettingValue_98 { get; set; }
        public string SettingValue_99 { get; set; }
        public string Setting_Reset { get; set; }
        public string Setting_Restart { get; set; }
        public string Setting_Save { get; set; }
        public int StartTime_Friday { get; set; }
        public int StartTime_Monday { get; set; }
        public int StartTime_Saturday { get; set; }
        public int StartTime_Sunday { get; set; }
        public int StartTime_Thursday { get; set; }
        public int StartTime_Tuesday { get; set; }
        public int StartTime_Wednesday { get; set; }
        public int StopTime_Friday { get; set; }
        public int StopTime_Monday { get; set; }
        public int StopTime_Saturday { get; set; }
        public int StopTime_Sunday { get; set; }
        public int StopTime_Thursday { get; set; }
        public int StopTime_Tuesday { get; set; }
        public int StopTime_Wednesday { get; set; }
        public bool System_Halon { get; set; }
        public bool System_Remote { get; set; }
        public string System_ReservationRun { get; set; }
        public bool System_Run { get; set; }
        public bool UseSchedule { get; set; }
        public bool UseSchedule_Friday { get; set; }
        public bool UseSchedule_Monday { get; set; }
        public bool UseSchedule_Saturday { get; set; }
        public bool UseSchedule_Sunday { get; set; }
        public bool UseSchedule_Thursday { get; set; }
        public bool UseSchedule_Tuesday { get; set; }
        public bool UseSchedule_Wednesday { get; set; }
        public string WarningMinute { get; set; }

        // Commands the view hands over for its buttons; the button's CommandParameter is the index.
        private System.Windows.Input.ICommand _cmd_run;
        public void SetCommand_Run(Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_run = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand _cmd_reservationrun;
        public void SetCommand_ReservationRun(Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_reservationrun = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand _cmd_schedule;
        public void SetCommand_Schedule(Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_schedule = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_setting = new System.Windows.Input.ICommand[6];
        public void SetCommand_Setting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_dampersetting = new System.Windows.Input.ICommand[7];
        public void SetCommand_DamperSetting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_dampersetting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_parameter = new System.Windows.Input.ICommand[11];
        public void SetCommand_Parameter(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_parameter[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_os = new System.Windows.Input.ICommand[13];
        public void SetCommand_OS(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_os[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_alarmsetting = new System.Windows.Input.ICommand[14];
        public void SetCommand_AlarmSetting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_alarmsetting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_record = new System.Windows.Input.ICommand[4];
        public void SetCommand_Record(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_record[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_sensoruse = new System.Windows.Input.ICommand[2];
        public void SetCommand_SensorUse(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_sensoruse[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_sensorcal = new System.Windows.Input.ICommand[4];
        public void SetCommand_SensorCal(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_sensorcal[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        private System.Windows.Input.ICommand[] _cmd_analogsetting = new System.Windows.Input.ICommand[16];
        public void SetCommand_AnalogSetting(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_analogsetting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;


            OnPropertyChanged("");
        }

        /// <summary>value scaled down by 10^decimals; 0 gives "unused" where the view treats it so.</summary>
        private string Text(short value, int decimals, bool zeroUnused)
        {
            if (zeroUnused && value == 0) return Res2Str("unused");
            if (decimals == 0) return string.Format("{0}", value);
            return (value / Math.Pow(10, decimals)).ToString("F" + decimals);
        }

        public void Init()
        {
            ANALOG_USE = string.Empty;
            COMP1_RUNTIME = string.Empty;
            COMP2_RUNTIME = string.Empty;
            COMP3_RUNTIME = string.Empty;
            Comp1Use = string.Empty;
            Comp2Use = string.Empty;
            Comp3Use = string.Empty;
            DI_100 = string.Empty;
            DI_101 = string.Empty;
            DI_102 = string.Empty;
            DI_103 = string.Empty;
            DI_104 = string.Empty;
            DI_105 = string.Empty;
            DI_106 = string.Empty;
            DI_107 = string.Empty;
            DI_108 = string.Empty;
            DI_109 = string.Empty;
            DI_110 = string.Empty;
            DI_113 = string.Empty;
            DI_90 = string.Empty;
            DI_91 = string.Empty;
            DO_10 = string.Empty;
            DO_11 = string.Empty;
            DO_3 = string.Empty;
            DO_4 = string.Empty;
            DO_5 = string.Empty;
            DO_6 = string.Empty;
            DO_7 = string.Empty;
            DO_8 = string.Empty;
            DO_9 = string.Empty;
            Direction = string.Empty;
            EA_percent = string.Empty;
            H_HEA_MID = string.Empty;
            MF_percent = string.Empty;
            OA_percent = string.Empty;
            ParameterValue_179 = string.Empty;
            ParameterValue_192 = string.Empty;
            ParameterValue_316 = string.Empty;
            ParameterValue_317 = string.Empty;
            ParameterValue_333 = string.Empty;
            ParameterValue_334 = string.Empty;
            ParameterValue_335 = string.Empty;
            ParameterValue_336 = string.Empty;
            ParameterValue_337 = string.Empty;
            ParameterValue_338 = string.Empty;
            ParameterValue_339 = string.Empty;
            ParameterValue_340 = string.Empty;
            ParameterValue_360 = string.Empty;
            ParameterValue_361 = string.Empty;
            ParameterValue_367 = string.Empty;
            ParameterValue_368 = string.Empty;
            ParameterValue_384 = string.Empty;
            ParameterValue_385 = string.Empty;
            ParameterValue_386 = string.Empty;
            ParameterValue_387 = string.Empty;
            ParameterValue_52 = string.Empty;
            ParameterValue_53 = string.Empty;
            ParameterValue_54 = string.Empty;
            ParameterValue_55 = string.Empty;
            ParameterValue_56 = string.Empty;
            ParameterValue_57 = string.Empty;
            ParameterValue_62 = string.Empty;
            RA_percent = string.Empty;
            RF_percent = string.Empty;
            SA_percent = string.Empty;
            SF_percent = string.Empty;
            S_MIN_MID = string.Empty;
            SecondCool = string.Empty;
            SecondHalonLamp1 = string.Empty;
            SecondHalonLamp2 = string.Empty;
            SecondHeat = string.Empty;
            SecondHotWaver = string.Empty;
            SecondHumi = string.Empty;
            SecondOpenDamper = string.Empty;
            SecondPumpStart = string.Empty;
            SettingValue_0 = string.Empty;
            SettingValue_1 = string.Empty;
            SettingValue_100 = string.Empty;
            SettingValue_101 = string.Empty;
            SettingValue_102 = string.Empty;
            SettingValue_103 = string.Empty;
            SettingValue_104 = string.Empty;
            SettingValue_105 = string.Empty;
            SettingValue_108 = string.Empty;
            SettingValue_109 = string.Empty;
            SettingValue_11 = string.Empty;
            SettingValue_12 = string.Empty;
            SettingValue_129 = string.Empty;
            SettingValue_13 = string.Empty;
            SettingValue_130 = string.Empty;
            SettingValue_131 = string.Empty;
            SettingValue_132 = string.Empty;
            SettingValue_14 = string.Empty;
            SettingValue_141 = string.Empty;
            SettingValue_143 = string.Empty;
            SettingValue_144 = string.Empty;
            SettingValue_145 = string.Empty;
            SettingValue_157 = string.Empty;
            SettingValue_158 = string.Empty;
            SettingValue_177 = string.Empty;
            SettingValue_180 = string.Empty;
            SettingValue_181 = string.Empty;
            SettingValue_182 = string.Empty;
            SettingValue_183 = string.Empty;
            SettingValue_190 = string.Empty;
            SettingValue_191 = string.Empty;
            SettingValue_193 = string.Empty;
            SettingValue_2 = string.Empty;
            SettingValue_3 = string.Empty;
            SettingValue_30 = string.Empty;
            SettingValue_31 = string.Empty;
            SettingValue_32 = string.Empty;
            SettingValue_4 = string.Empty;
            SettingValue_5 = string.Empty;
            SettingValue_58 = string.Empty;
            SettingValue_59 = string.Empty;
            SettingValue_60 = string.Empty;
            SettingValue_61 = string.Empty;
            SettingValue_69 = string.Empty;
            SettingValue_70 = string.Empty;
            SettingValue_71 = string.Empty;
            SettingValue_72 = string.Empty;
            SettingValue_73 = string.Empty;
            SettingValue_98 = string.Empty;
            SettingValue_99 = string.Empty;
            Setting_Reset = string.Empty;
            Setting_Restart = string.Empty;
            Setting_Save = string.Empty;
            StartTime_Friday = 0;
            StartTime_Monday = 0;
            StartTime_Saturday = 0;
            StartTime_Sunday = 0;
            StartTime_Thursday = 0;
            StartTime_Tuesday = 0;
            StartTime_Wednesday = 0;
            StopTime_Friday = 0;
            StopTime_Monday = 0;
            StopTime_Saturday = 0;
            StopTime_Sunday = 0;
            StopTime_Thursday = 0;
            StopTime_Tuesday = 0;
            StopTime_Wednesday = 0;
            System_Halon = false;
            System_Remote = false;
            System_ReservationRun = string.Empty;
            System_Run = false;
            UseSchedule = false;
            UseSchedule_Friday = false;
            UseSchedule_Monday = false;
            UseSchedule_Saturday = false;
            UseSchedule_Sunday = false;
            UseSchedule_Thursday = false;
            UseSchedule_Tuesday = false;
            UseSchedule_Wednesday = false;
            WarningMinute = string.Empty;
            OnPropertyChanged("");
        }
    }
}
