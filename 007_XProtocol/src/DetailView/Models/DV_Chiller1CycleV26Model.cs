/*
 * Holds the display state of a single-cycle chiller detail view, and turns one status buffer into
 * that state. The state is kept in fixed-size arrays: present temperature, system outputs, alarms,
 * run hours, CP inputs, settings and parameters. Each public property is a window onto one array
 * slot. Update fills the arrays directly from fixed indices. It derives a remote-stop flag from
 * two bits, and then raises a single property-changed notification. The property setters raise no
 * notification themselves. Commands for run, settings and parameters are supplied from outside
 * through the Set…Command methods, and Init leaves them untouched.
 */
using System;
using System.Windows.Input;

namespace XProtocol.DetailView.Models
{
    class DV_Chiller1CycleV26Model : DetailViewModelBase
    {
        /// <summary>
        /// One slot, read by Present_Temp. It holds a temperature already scaled by 0.1, or NaN
        /// after Init.
        /// </summary>
        private double[] _present = new double[1];
        /// <summary>
        /// The six slots follow bits 0 to 5 of index 229, in order: Run, Pump, Comp, SV,
        /// WaterSupply, Heater.
        /// </summary>
        private bool[] _system = new bool[6];
        /// <summary>
        /// The eight slots follow bits 0 to 7 of index 230, in order: LP, Pump, Comp, LowTemp,
        /// WaterCirculation, TempSensor, LowWaterLevel, RP.
        /// </summary>
        private bool[] _alarm = new bool[8];
        /// <summary>
        /// Run hours as display strings, in the order pump, compressor, heater.
        /// </summary>
        private string[] _runtime = new string[3];
        /// <summary>
        /// The eight slots follow bits 0 to 7 of index 217, in order: Pump, Comp, LP, RP, WFS,
        /// WaterLevel1, WaterLevel2, Remote.
        /// </summary>
        private bool[] _cp = new bool[8];

        /// <summary>
        /// Slot 0 holds the set temperature and slot 1 the cooling device temperature. Each matches
        /// the same slot in _cmd_setting.
        /// </summary>
        private string[] _setting = new string[2];
        private ICommand[] _cmd_setting = new ICommand[2];

        /// <summary>
        /// The slots are ordered by the Param_ properties, not by buffer index. For example, slot 0
        /// comes from index 209 while slot 1 comes from 203. _cmd_param uses the same slot order.
        /// </summary>
        private string[] _param = new string[11];
        private ICommand[] _cmd_param = new ICommand[11];

        public double Present_Temp
        {
            get
            {
                return _present[0];
            }
            set
            {
                // Setting this, like every setter in this class, only writes the array slot. A
                // bound view sees the change only after the next Update or Init raises the
                // notification.
                _present[0] = value;
            }
        }

        public bool System_Run
        {
            get
            {
                bool value;
                value = _system[0];
                return value;
            }
            set
            {
                _system[0] = value;
            }
        }
        public bool System_Pump
        {
            get
            {
                bool value;
                value = _system[1];
                return value;
            }
            set
            {
                _system[1] = value;
            }
        }
        public bool System_Comp
        {
            get
            {
                bool value;
                value = _system[2];
                return value;
            }
            set
            {
                _system[2] = value;
            }
        }
        public bool System_SV
        {
            get
            {
                bool value;
                value = _system[3];
                return value;
            }
            set
            {
                _system[3] = value;
            }
        }
        public bool System_WaterSupply
        {
            get
            {
                bool value;
                value = _system[4];
                return value;
            }
            set
            {
                _system[4] = value;
            }
        }
        public bool System_Heater
        {
            get
            {
                bool value;
                value = _system[5];
                return value;
            }
            set
            {
                _system[5] = value;
            }
        }

        private ICommand _run_command;

        /// <summary>
        /// This is null until SetCommand_Run has been called. Each call replaces the previous
        /// command.
        /// </summary>
        public ICommand Command_Run
        {
            get
            {
                return _run_command;
            }
        }

        public void SetCommand_Run(Action<object> execute, Predicate<object> canExecute)
        {
            _run_command = new MVVMBase.Command.AppCommand(execute, canExecute);
        }
        private bool _remote_stop;

        /// <summary>
        /// Update sets this from two status bits; Init sets it to false.
        /// </summary>
        public bool System_RemoteStop { get => _remote_stop; set => _remote_stop = value; }

        public bool Alarm_LP
        {
            get
            {
                bool value;
                value = _alarm[0];
                return value;
            }
            set
            {
                _alarm[0] = value;
            }
        }
        public bool Alarm_Pump
        {
            get
            {
                bool value;
                value = _alarm[1];
                return value;
            }
            set
            {
                _alarm[1] = value;
            }
        }
        public bool Alarm_Comp
        {
            get
            {
                bool value;
                value = _alarm[2];
                return value;
            }
            set
            {
                _alarm[2] = value;
            }
        }
        public bool Alarm_LowTemp
        {
            get
            {
                bool value;
                value = _alarm[3];
                return value;
            }
            set
            {
                _alarm[3] = value;
            }
        }
        public bool Alarm_WaterCirculation
        {
            get
            {
                bool value;
                value = _alarm[4];
                return value;
            }
            set
            {
                _alarm[4] = value;
            }
        }
        public bool Alarm_TempSensor
        {
            get
            {
                bool value;
                value = _alarm[5];
                return value;
            }
            set
            {
                _alarm[5] = value;
            }
        }
        public bool Alarm_LowWaterLevel
        {
            get
            {
                bool value;
                value = _alarm[6];
                return value;
            }
            set
            {
                _alarm[6] = value;
            }
        }
        public bool Alarm_RP
        {
            get
            {
                bool value;
                value = _alarm[7];
                return value;
            }
            set
            {
                _alarm[7] = value;
            }
        }

        public string Runtime_Pump
        {
            get
            {
                return _runtime[0];
            }
            set
            {
                _runtime[0] = value;
            }
        }
        public string Runtime_Comp
        {
            get
            {
                return _runtime[1];

            }
            set
            {
                _runtime[1] = value;
            }
        }
        public string Runtime_Heater
        {
            get
            {
                return _runtime[2];
            }
            set
            {
                _runtime[2] = value;
            }
        }

        public bool CP_Pump
        {
            get
            {
                bool value;
                value = _cp[0];
                return value;
            }
            set
            {
                _cp[0] = value;
            }
        }
        public bool CP_Comp
        {
            get
            {
                bool value;
                value = _cp[1];
                return value;
            }
            set
            {
                _cp[1] = value;
            }
        }
        public bool CP_LP
        {
            get
            {
                bool value;
                value = _cp[2];
                return value;
            }
            set
            {
                _cp[2] = value;
            }
        }
        public bool CP_RP
        {
            get
            {
                bool value;
                value = _cp[3];
                return value;
            }
            set
            {
                _cp[3] = value;
            }
        }
        public bool CP_WFS
        {
            get
            {
                bool value;
                value = _cp[4];
                return value;
            }
            set
            {
                _cp[4] = value;
            }
        }
        public bool CP_WaterLevel1
        {
            get
            {
                bool value;
                value = _cp[5];
                return value;
            }
            set
            {
                _cp[5] = value;
            }
        }
        public bool CP_WaterLevel2
        {
            get
            {
                bool value;
                value = _cp[6];
                return value;
            }
            set
            {
                _cp[6] = value;
            }
        }
        public bool CP_Remote
        {
            get
            {
                bool value;
                value = _cp[7];
                return value;
            }
            set
            {
                _cp[7] = value;
            }
        }

        public string Setting_Temp
        {
            get
            {
                return _setting[0];
            }
            set
            {
                _setting[0] = value;
            }
        }
        public string Setting_CoolingDev
        {
            get
            {
                return _setting[1];

            }
            set
            {
                _setting[1] = value;
            }
        }

        /// <summary>
        /// Both setting commands return null until SetSettingCommand fills their slot.
        /// </summary>
        public ICommand Cmd_Setting_Temp
        {
            get
            {
                return _cmd_setting[0];
            }
        }
        public ICommand Cmd_Setting_CoolingDev
        {
            get
            {
                return _cmd_setting[1];
            }
        }
        /// <summary>
        /// Index 0 sets Cmd_Setting_Temp and index 1 sets Cmd_Setting_CoolingDev. Any other index
        /// throws IndexOutOfRangeException, because the array has two slots.
        /// </summary>
        public void SetSettingCommand(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_setting[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        public string Param_LowTempAlarm
        {
            get
            {
                return _param[0];
            }
            set
            {
                _param[0] = value;
            }
        }
        public string Param_CompDelay
        {
            get
            {
                return _param[1];
            }
            set
            {
                _param[1] = value;
            }
        }
        public string Param_PumpDown
        {
            get
            {
                return _param[2];

            }
            set
            {
                _param[2] = value;
            }
        }
        public string Param_SensorDev
        {
            get
            {
                return _param[3];
            }
            set
            {
                _param[3] = value;
            }
        }
        public string Param_OutageRecovery
        {
            get
            {
                return _param[4];
            }
            set
            {
                _param[4] = value;
            }
        }
        public string Param_StopDelay
        {
            get
            {
                return _param[5];
            }
            set
            {
                _param[5] = value;
            }
        }
        public string Param_CoolingDelay
        {
            get
            {
                return _param[6];
            }
            set
            {
                _param[6] = value;
            }
        }
        public string Param_CompAlarm
        {
            get
            {
                return _param[7];
            }
            set
            {
                _param[7] = value;
            }
        }
        public string Param_LPAlarm
        {
            get
            {
                return _param[8];
            }
            set
            {
                _param[8] = value;
            }
        }
        public string Param_WarmUpRun
        {
            get
            {
                return _param[9];
            }
            set
            {
                _param[9] = value;
            }
        }
        public string Param_WarmUpTemp
        {
            get
            {
                return _param[10];
            }
            set
            {
                _param[10] = value;
            }
        }

        /// <summary>
        /// All eleven Cmd_Param_ getters return null until SetParamCommand has filled their slot.
        /// </summary>
        public ICommand Cmd_Param_LowTempAlarm
        {
            get
            {
                return _cmd_param[0];
            }
        }
        public ICommand Cmd_Param_CompDelay
        {
            get
            {
                return _cmd_param[1];
            }
        }
        public ICommand Cmd_Param_PumpDown
        {
            get
            {
                return _cmd_param[2];
            }
        }
        public ICommand Cmd_Param_SensorDev
        {
            get
            {

                return _cmd_param[3];
            }
        }
        public ICommand Cmd_Param_OutageRecovery
        {
            get
            {
                return _cmd_param[4];
            }
        }
        public ICommand Cmd_Param_StopDelay
        {
            get
            {
                return _cmd_param[5];
            }
        }
        public ICommand Cmd_Param_CoolingDelay
        {
            get
            {
                return _cmd_param[6];
            }
        }
        public ICommand Cmd_Param_CompAlarm
        {
            get
            {
                return _cmd_param[7];
            }
        }
        public ICommand Cmd_Param_LPAlarm
        {
            get
            {
                return _cmd_param[8];
            }
        }
        public ICommand Cmd_Param_WarmUpRun
        {
            get
            {
                return _cmd_param[9];
            }
        }
        public ICommand Cmd_Param_WarmUpTemp
        {
            get
            {
                return _cmd_param[10];
            }
        }

        /// <summary>
        /// The index follows the _param slot order, from 0 for LowTempAlarm to 10 for WarmUpTemp.
        /// An index outside 0 to 10 throws IndexOutOfRangeException.
        /// </summary>
        public void SetParamCommand(int index, Action<object> execute, Predicate<object> canExecute)
        {
            _cmd_param[index] = new MVVMBase.Command.AppCommand(execute, canExecute);
        }

        /// <summary>
        /// A null or empty buffer returns before anything is written. Otherwise every array slot is
        /// overwritten and one notification follows. Values go straight into the arrays; only
        /// System_RemoteStop is set through its property.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            //0x2063 설정온도
            int value = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            // The signed raw value is scaled by 0.1 and shown with one decimal. For example, 255
            // gives "25.5℃" and -52 gives "-5.2℃".
            _setting[0] = string.Format("{0:F1}℃", value * 0.1);
            //0x2064 냉각장치 작동온도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            _setting[1] = string.Format("{0:F1}℃", value * 0.1);

            //0x2067 압축기 지연운전
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            // Zero shows the "unused" text; otherwise the raw count is followed by the seconds
            // text.
            _param[1] = value == 0 ? Res2Str("unused") : string.Format("{0}{1}", value, Res2Str("sec"));
            //0x2068 펌프 다운 LP
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 204);
            // Unlike the neighbouring delays, zero shows the literal "LP" rather than "unused".
            _param[2] = value == 0 ? "LP" : string.Format("{0}{1}", value, Res2Str("sec"));
            //0x2069 온도센서 오차 보정 온도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            _param[3] = string.Format("{0:F1}℃", value * 0.1);
            //206 정전 복귀 BP 압 입력대기 시간
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            _param[4] = string.Format("{0}{1}", value, Res2Str("sec"));
            //207 정지 지연시간
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            _param[5] = string.Format("{0}{1}", value, Res2Str("sec"));
            //208 냉각기 냉각 지연시간
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 208);
            _param[6] = string.Format("{0}{1}", value, Res2Str("sec"));
            //209 저온 경고 온도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 209);
            // Raw values up to 19, negatives included, show the "unused" text. For example, 19
            // gives "unused", while 20 gives "2.0℃".
            _param[0] = value <= 19 ? Res2Str("unused") : string.Format("{0:F1}℃", value * 0.1);
            //210 웜업 온도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            _param[10] = string.Format("{0:F1}℃", value * 0.1);
            //211 웜업/동파
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            // Only 0 and 1 have localized text. Every other value shows the literal "unknown".
            switch (value)
            {
                case 0: _param[9] = Res2Str("warmingup"); break;
                case 1: _param[9] = Res2Str("freeze_protection"); break;
                default: _param[9] = "unknown"; break;
            }
            //212 압축기 경고 지연시간
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            _param[7] = value == 0 ? Res2Str("unused") : string.Format("{0}{1}", value, Res2Str("sec"));
            //213 LPS 경고 지연시간
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            // This delay is shown in minutes, while the other delays use seconds.
            _param[8] = value == 0 ? Res2Str("unused") : string.Format("{0}{1}", value, Res2Str("minute"));

            //214 펌프 사용 시간
            UInt16 ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            // Run hours are read unsigned, so they range from 0 to 65535 and are never negative.
            _runtime[0] = string.Format("{0}{1}", ui16Value, Res2Str("hours"));
            //215 압축기 사용 시간
            ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            _runtime[1] = string.Format("{0}{1}", ui16Value, Res2Str("hours"));
            //216 히터 사용 시간
            ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            _runtime[2] = string.Format("{0}{1}", ui16Value, Res2Str("hours"));

            //217 CP
            ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            // Each CP bit is tested on its own. For example, 0x0005 sets CP_Pump and CP_LP and
            // clears the rest. Bits 8 and above are ignored.
            _cp[0] = (ui16Value & 0x0001) > 0;
            _cp[1] = ((ui16Value >> 1) & 0x0001) > 0;
            _cp[2] = ((ui16Value >> 2) & 0x0001) > 0;
            _cp[3] = ((ui16Value >> 3) & 0x0001) > 0;
            _cp[4] = ((ui16Value >> 4) & 0x0001) > 0;
            _cp[5] = ((ui16Value >> 5) & 0x0001) > 0;
            _cp[6] = ((ui16Value >> 6) & 0x0001) > 0;
            _cp[7] = ((ui16Value >> 7) & 0x0001) > 0;
            //229 동작상태
            ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            // Only bits 0 to 5 are used here; higher bits of index 229 have no effect.
            _system[0] = (ui16Value & 0x0001) > 0;
            _system[1] = ((ui16Value >> 1) & 0x0001) > 0;
            _system[2] = ((ui16Value >> 2) & 0x0001) > 0;
            _system[3] = ((ui16Value >> 3) & 0x0001) > 0;
            _system[4] = ((ui16Value >> 4) & 0x0001) > 0;
            _system[5] = ((ui16Value >> 5) & 0x0001) > 0;
            //230 알람
            ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            _alarm[0] = (ui16Value & 0x0001) > 0;
            _alarm[1] = ((ui16Value >> 1) & 0x0001) > 0;
            _alarm[2] = ((ui16Value >> 2) & 0x0001) > 0;
            _alarm[3] = ((ui16Value >> 3) & 0x0001) > 0;
            _alarm[4] = ((ui16Value >> 4) & 0x0001) > 0;
            _alarm[5] = ((ui16Value >> 5) & 0x0001) > 0;
            _alarm[6] = ((ui16Value >> 6) & 0x0001) > 0;
            _alarm[7] = ((ui16Value >> 7) & 0x0001) > 0;


            //217 CP bit 7로 Stop 가능여부
            ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            // This re-reads bit 7 of index 217, the same bit as CP_Remote. Combined with bit 7 of
            // index 233, the two branches make System_RemoteStop true exactly when the two bits
            // are equal. For example, 1 and 1 give true, 0 and 0 give true, and 1 and 0 give
            // false.
            if (((ui16Value >> 7) & 0x0001) > 0)
            {
                //233 7번비트로 실질적 냉동기 작동여부
                ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
                if (((ui16Value >> 7) & 0x0001) > 0)
                    System_RemoteStop = true;
                else System_RemoteStop = false;

            }
            else
            {
                //233 7번비트로 실질적 냉동기 작동여부
                ui16Value = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
                if (((ui16Value >> 7) & 0x0001) > 0)
                    System_RemoteStop = false;
                else System_RemoteStop = true;
            }

            //231 현재온도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            // The value is stored as a number and not formatted. For example, a raw 235 gives
            // Present_Temp 23.5.
            _present[0] = value * 0.1;

            // This is raised once after every slot has been written, so no partial update is
            // announced.
            OnPropertyChanged("");

        }
        /// <summary>
        /// Temperatures become NaN, flags become false and strings become empty, ready for the next
        /// Update. The command arrays and _run_command are not cleared, so commands set earlier
        /// still work after Init.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < _present.Length; i++)
            {
                _present[i] = double.NaN;
            }
            for (int i = 0; i < _system.Length; i++)
            {
                _system[i] = false;
            }
            for (int i = 0; i < _alarm.Length; i++)
            {
                _alarm[i] = false;
            }
            for (int i = 0; i < _runtime.Length; i++)
            {
                _runtime[i] = string.Empty;
            }
            for (int i = 0; i < _cp.Length; i++)
            {
                _cp[i] = false;
            }
            for (int i = 0; i < _setting.Length; i++)
            {
                _setting[i] = string.Empty;
            }
            for (int i = 0; i < _param.Length; i++)
            {
                _param[i] = string.Empty;
            }

            // This is set through its property, like Update does, and is the only member reset
            // outside the array loops.
            System_RemoteStop = false;
            OnPropertyChanged("");

        }
    }
}
