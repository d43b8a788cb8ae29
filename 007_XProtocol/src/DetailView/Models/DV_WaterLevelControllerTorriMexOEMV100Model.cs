/*
 * Turns a byte snapshot of controller registers into display properties for a water level
 * controller detail view. Update reads fixed register addresses through the Util.CalAddress
 * converters. It formats the parameter registers as text and decodes the run and alarm bits and
 * the input readings, then raises one change notification covering every property. Init clears all
 * values and notifies the same way. The property setters raise nothing themselves, so the view
 * sees new values only after Update or Init, and the commands stay null until a caller supplies
 * delegates through SetParamCommand and SetCommand_Run.
 */
using MVVMBase.Command;
using System;
using System.Windows.Input;

namespace XProtocol.DetailView.Models
{
    /// <summary>
/// Model of water level controller
    /// </summary>
    internal class DV_WaterLevelControllerTorriMexOEMV100Model : DetailViewModelBase
    {

        #region Command Members
        /// <summary>
        /// Six slots, one per parameter setting command; index 0 to 5 maps to the Cmd_Setting_Param
        /// properties in declaration order, from OutageRecovery to AI4Cal.
        /// </summary>
        private ICommand[] _cmd_param = new ICommand[6];

        /// <summary>
        /// Commands of parameter setting
        /// </summary>
        /// <param name="index"></param>
        /// <param name="execute"></param>
        /// <param name="canExecute"></param>
        public void SetParamCommand(int index, Action<object> execute, Predicate<object> canExecute)
        {
            // An index outside 0 to 5 throws IndexOutOfRangeException. Calling again for the same
            // index replaces the earlier command, and since nothing notifies here, bound views
            // pick up the new command only at the next Update or Init refresh.
            _cmd_param[index] = new AppCommand(execute, canExecute);
        }

        /// <summary>
        /// Null until SetCommand_Run is called, so Command_Run returns null before that.
        /// </summary>
        private ICommand _run_command;

        public void SetCommand_Run(Action<object> execute, Predicate<object> canExecute)
        {
            _run_command = new AppCommand(execute, canExecute);
        }

        #endregion

        #region Parameter setting members
        private string _param_outageRecovery;
        private string _param_aiPort;
        private string _param_ai1Cal;
        private string _param_ai2Cal;
        private string _param_ai3Cal;
        private string _param_ai4Cal;
        /// <summary>
        /// The parameter properties hold preformatted display text built in Update; setting them
        /// raises no notification on its own.
        /// </summary>
        public string Param_OutageRecovery
        {
            get
            {
                return _param_outageRecovery;
            }
            set
            {
                _param_outageRecovery = value;
            }
        }

        public string Param_AIPort
        {
            get
            {
                return _param_aiPort;
            }
            set
            {
                _param_aiPort = value;
            }
        }

        public string Param_AI1Cal
        {
            get
            {
                return _param_ai1Cal;
            }
            set
            {
                _param_ai1Cal = value;
            }
        }

        public string Param_AI2Cal
        {
            get
            {
                return _param_ai2Cal;
            }
            set
            {
                _param_ai2Cal = value;
            }
        }

        public string Param_AI3Cal
        {
            get
            {
                return _param_ai3Cal;
            }
            set
            {
                _param_ai3Cal = value;
            }
        }

        public string Param_AI4Cal
        {
            get
            {
                return _param_ai4Cal;
            }
            set
            {
                _param_ai4Cal = value;
            }
        }

        /// <summary>
        /// Each of these reads its array slot at access time, so it returns null until
        /// SetParamCommand has filled that index.
        /// </summary>
        public ICommand Cmd_Setting_Param_OutageRecovery => _cmd_param[0];
        public ICommand Cmd_Setting_Param_AIPort => _cmd_param[1];
        public ICommand Cmd_Setting_Param_AI1Cal => _cmd_param[2];
        public ICommand Cmd_Setting_Param_AI2Cal => _cmd_param[3];
        public ICommand Cmd_Setting_Param_AI3Cal => _cmd_param[4];
        public ICommand Cmd_Setting_Param_AI4Cal => _cmd_param[5];

        #endregion

        #region State

        private bool _system_run;
        private bool _alarm_ai1Sensor;
        private bool _alarm_ai2Sensor;
        private bool _alarm_ai3Sensor;
        private bool _alarm_ai4Sensor;
        private int _waterLevel;
        private int _ai1;
        private int _ai2;
        private int _ai3;
        private int _ai4;

        /// <summary>
        /// Running status (off: false, on: true)
        /// </summary>
        public bool System_Run
        {
            get
            {
                return _system_run;
            }
            set
            {
                _system_run = value;
            }
        }

        /// <summary>
        /// Exposes whatever command SetCommand_Run last stored, alongside the run state it toggles
        /// in the view.
        /// </summary>
        public ICommand Command_Run => _run_command;

        public bool Alarm_AI1Sensor
        {
            get
            {
                return _alarm_ai1Sensor;
            }
            set
            {
                _alarm_ai1Sensor = value;
            }
        }

        public bool Alarm_AI2Sensor
        {
            get
            {
                return _alarm_ai2Sensor;
            }
            set
            {
                _alarm_ai2Sensor = value;
            }
        }

        public bool Alarm_AI3Sensor
        {
            get
            {
                return _alarm_ai3Sensor;
            }
            set
            {
                _alarm_ai3Sensor = value;
            }
        }

        public bool Alarm_AI4Sensor
        {
            get
            {
                return _alarm_ai4Sensor;
            }
            set
            {
                _alarm_ai4Sensor = value;
            }
        }

        public int WaterLevel
        {
            get
            {
                return _waterLevel;
            }
            set
            {
                _waterLevel = value;
            }
        }

        public int AI1
        {
            get
            {
                return _ai1;
            }
            set
            {
                _ai1 = value;
            }
        }

        public int AI2
        {
            get
            {
                return _ai2;
            }
            set
            {
                _ai2 = value;
            }
        }

        public int AI3
        {
            get
            {
                return _ai3;
            }
            set
            {
                _ai3 = value;
            }
        }

        public int AI4
        {
            get
            {
                return _ai4;
            }
            set
            {
                _ai4 = value;
            }
        }

        #endregion

        /// <summary>
        /// Update the info
        /// </summary>
        /// <param name="data"></param>
        public void Update(byte[] data)
        {
            // With null or empty data the method returns early, leaving every property at its
            // previous value and raising no notification.
            if (data == null) return;
            if (data.Length == 0) return;
                       
            #region Parameter setting

            // Outage recovery time
            int param_increase_rate = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            // Register 201 is shown as a number followed by the localized "sec" text from Res2Str,
            // so a raw 30 appears as 30 plus that unit.
            Param_OutageRecovery = $"{param_increase_rate}{Res2Str("sec")}";

            // AI Port
            int param_increase_period = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            // Register 202 selects the analog input port: 0 to 3 map to AI1 to AI4, and any other
            // value, such as 4 or -1, is shown as "unknown".
            switch (param_increase_period)
            {
                case 0:
                    {
                        Param_AIPort = "AI1"; break;
                    }
                case 1:
                    {
                        Param_AIPort = "AI2"; break;
                    }
                case 2:
                    {
                        Param_AIPort = "AI3"; break;
                    }
                case 3:
                    {
                        Param_AIPort = "AI4"; break;
                    }
                default:
                    {
                        Param_AIPort = "unknown"; break;
                    }
            }

            // AI1, AI2, AI3, AI4 Calibration
            int param_ai1_cal = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            // Registers 203 to 206 are the per-input calibration values, each read with the Int16
            // converter and shown with a percent sign, so a raw 5 becomes "5%".
            Param_AI1Cal = $"{param_ai1_cal}%";
            int param_ai2_cal = Util.CalAddress.mGetConverterAddrToInt16(data, 204);
            Param_AI2Cal = $"{param_ai2_cal}%";
            int param_ai3_cal = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            Param_AI3Cal = $"{param_ai3_cal}%";
            int param_ai4_cal = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            Param_AI4Cal = $"{param_ai4_cal}%";
            #endregion

            #region State            
            // State
            int state_run = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            // Register 217 is read with the UInt16 converter and only bit 0 counts: 0x0003 gives
            // true, 0x0002 gives false.
            System_Run = (state_run & 0x01) > 0;
            
            int state_alarm = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            // Register 218 holds one alarm bit per input, bits 0 to 3 for AI1 to AI4. For example,
            // 0x000A (binary 1010) sets the AI2 and AI4 alarms and clears AI1 and AI3, and bits
            // above bit 3 are ignored.
            Alarm_AI1Sensor = (state_alarm & 0x01) > 0;
            Alarm_AI2Sensor = ((state_alarm >> 1) & 0x01) > 0;
            Alarm_AI3Sensor = ((state_alarm >> 2) & 0x01) > 0;
            Alarm_AI4Sensor = ((state_alarm >> 3) & 0x01) > 0;


            // Registers 220 to 223 are the four input readings and 224 is the water level, all
            // stored as raw integers without scaling or units.
            AI1 = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            AI2 = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            AI3 = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            AI4 = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            WaterLevel = Util.CalAddress.mGetConverterAddrToInt16(data, 224);            
            #endregion
            // An empty property name tells WPF bindings that all properties changed, which is
            // needed here because none of the setters notify individually.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Initialize the info
        /// </summary>
        public void Init()
        {
            // Text parameters are reset to empty strings rather than null, so bound text shows
            // blank; commands are not touched and keep whatever was set.
            Param_OutageRecovery = string.Empty;
            Param_AIPort = string.Empty;
            Param_AI1Cal = string.Empty;
            Param_AI2Cal = string.Empty;
            Param_AI3Cal = string.Empty;
            Param_AI4Cal = string.Empty;
            System_Run = false;
            Alarm_AI1Sensor = false;
            Alarm_AI2Sensor = false;
            Alarm_AI3Sensor = false;
            Alarm_AI4Sensor = false;
            WaterLevel = 0;
            AI1 = 0;
            AI2 = 0;
            AI3 = 0;
            AI4 = 0;
            // The single refresh after resetting everything lets the view clear all fields at
            // once, for example before data from a new device arrives.
            OnPropertyChanged("");
        }

    }
}
