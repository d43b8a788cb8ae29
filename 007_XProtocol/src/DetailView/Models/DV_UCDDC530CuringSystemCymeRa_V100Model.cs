/*
 * Keeps the command objects, schedule tables and settings that one curing-system view binds to.
 * Update decodes three schedule tables from fixed register ranges. The two ten-step tables go
 * through ReadStep, which fills one step's slot in the four arrays passed to it. The single
 * ventilation step is read inline with the same layout. Temperatures and humidities are stored as
 * formatted text, and both Update and Init end with one change notification because the
 * auto-properties raise none themselves.
 */
using System.Windows.Input;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the UC DDC530 curing system V100 view (nothing defined it). The view fills the
    /// command properties with its own handlers. Update reads the three schedules at the registers
    /// the view's schedule dialogs write, three words a step: refrigeration from 380, curing from
    /// 410, ventilation (one step) at 440; the first word holds the days in the high byte and the
    /// hours in the low byte, then temperature and humidity in tenths. No file gives a register
    /// for the defrost start times or the remote state, so those keep their defaults.
    /// </summary>
    public class DV_UCDDC530CuringSystemCymeRa_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// Sizes the eight schedule arrays and bounds the loop. The tables start 30 registers
        /// apart, so a value above 10 would make cold steps read curing registers from 410 onward
        /// and curing steps read the ventilation words at 440.
        /// </summary>
        private const int STEP_COUNT = 10;

        /// <summary>
        /// Get-only arrays of four slots. The view stores its commands into the elements, because
        /// the array reference itself cannot be replaced.
        /// </summary>
        public ICommand[] Command_AO { get; } = new ICommand[4];
        public ICommand[] Command_AOCal { get; } = new ICommand[4];
        public ICommand Command_AORecord_HumiLowerLimit { get; set; }
        public ICommand Command_AORecord_HumiUpperLimit { get; set; }
        public ICommand Command_AORecord_TempLowerLimit { get; set; }
        public ICommand Command_AORecord_TempUpperLimit { get; set; }
        public ICommand Command_AlarmSetting_HighHumi { get; set; }
        public ICommand Command_AlarmSetting_HighTemp { get; set; }
        public ICommand Command_AlarmSetting_LPUnstable { get; set; }
        public ICommand Command_AlarmSetting_LowHumi { get; set; }
        public ICommand Command_AlarmSetting_LowTemp { get; set; }
        public ICommand Command_Curing_CooilngDev { get; set; }
        public ICommand Command_Curing_CoolingDehumiDev { get; set; }
        public ICommand Command_Curing_HeatingDev { get; set; }
        public ICommand Command_Curing_Humi { get; set; }
        public ICommand Command_Curing_HumiDev { get; set; }
        public ICommand Command_Curing_Schedule { get; set; }
        public ICommand Command_Curing_Temp { get; set; }
        public ICommand Command_Curing_VentilationDehumiDev { get; set; }
        public ICommand Command_DISensingTime_CircularFanOverheat { get; set; }
        public ICommand Command_DISensingTime_CompOverheat { get; set; }
        public ICommand Command_DISensingTime_CuringHeaterOverheat { get; set; }
        public ICommand Command_DISensingTime_FanForwardOverheat { get; set; }
        public ICommand Command_DISensingTime_FanReverseOverheat { get; set; }
        public ICommand Command_DISensingTime_HP { get; set; }
        public ICommand Command_DISensingTime_LP { get; set; }
        public ICommand Command_DISensingTime_OP { get; set; }
        public ICommand Command_DISensingTime_Remote { get; set; }
        public ICommand Command_DISensingTime_SupercoolingTC { get; set; }
        public ICommand Command_DefrostSchedule { get; set; }
        public ICommand Command_Defrost_AirblowingDelayAfterDefrost { get; set; }
        public ICommand Command_Defrost_CoolingDelayAfterDefrost { get; set; }
        public ICommand Command_Defrost_HighTempDelayAfterDefrost { get; set; }
        public ICommand Command_Defrost_RunTime { get; set; }
        public ICommand Command_Defrost_RunType { get; set; }
        public ICommand Command_Defrost_StartCondition { get; set; }
        public ICommand Command_Defrost_StartCycle { get; set; }
        public ICommand Command_Defrost_TimeModeStep { get; set; }
        public ICommand Command_OS_AirblowingCycle { get; set; }
        public ICommand Command_OS_AirblowingCycleStop { get; set; }
        public ICommand Command_OS_AirblowingType { get; set; }
        public ICommand Command_OS_CircularFanRunMode { get; set; }
        public ICommand Command_OS_Damper1Runtime { get; set; }
        public ICommand Command_OS_Damper2Runtime { get; set; }
        public ICommand Command_OS_DehumiType { get; set; }
        public ICommand Command_OS_HumiMode { get; set; }
        public ICommand Command_OS_ModeAfterCuring { get; set; }
        public ICommand Command_Param_CompDelay { get; set; }
        public ICommand Command_Param_CoolingDelay { get; set; }
        public ICommand Command_Param_CuringHeaterDelay { get; set; }
        public ICommand Command_Param_FanSwitchingDelay { get; set; }
        public ICommand Command_Param_HumiDelay { get; set; }
        public ICommand Command_Param_OutageRecovery { get; set; }
        public ICommand Command_Param_PumpDown { get; set; }
        public ICommand Command_Param_StopDelay { get; set; }
        /// <summary>
        /// These per-step command arrays use the literal 10 rather than STEP_COUNT, so the two have
        /// to be kept equal by hand for every step to have a command.
        /// </summary>
        public ICommand[] Command_ScheduleColdHumi { get; } = new ICommand[10];
        public ICommand[] Command_ScheduleColdRuntime { get; } = new ICommand[10];
        public ICommand[] Command_ScheduleColdTemp { get; } = new ICommand[10];
        public ICommand[] Command_ScheduleCuringHumi { get; } = new ICommand[10];
        public ICommand[] Command_ScheduleCuringRuntime { get; } = new ICommand[10];
        public ICommand[] Command_ScheduleCuringTemp { get; } = new ICommand[10];
        public ICommand Command_ScheduleVentilationHumi { get; set; }
        public ICommand Command_ScheduleVentilationRuntime { get; set; }
        public ICommand Command_ScheduleVentilationTemp { get; set; }
        public ICommand Command_Sensor_STHHumiCal { get; set; }
        public ICommand Command_Sensor_STHTempCal { get; set; }
        public ICommand Command_SettingCold_AirblowProp { get; set; }
        public ICommand Command_SettingCold_CoolingDev { get; set; }
        public ICommand Command_SettingCold_DehumiDev { get; set; }
        public ICommand Command_SettingCold_Humi { get; set; }
        public ICommand Command_SettingCold_HumiDev { get; set; }
        public ICommand Command_SettingCold_Schedule { get; set; }
        public ICommand Command_SettingCold_Temp { get; set; }
        public ICommand Command_SettingVentilation_DehumiDev { get; set; }
        public ICommand Command_SettingVentilation_Humi { get; set; }
        public ICommand Command_SettingVentilation_HumiDev { get; set; }
        public ICommand Command_SettingVentilation_Schedule { get; set; }
        public ICommand Command_SystemSetting_RunMode { get; set; }
        public ICommand Command_SystemSetting_SettingType { get; set; }
        /// <summary>
        /// Commands for the run, curing, defrost and alarm-reset actions. Like the rest, they start
        /// null and hold whatever the view assigns.
        /// </summary>
        public ICommand SystemCommand_Curing { get; set; }
        public ICommand SystemCommand_Defrost { get; set; }
        public ICommand SystemCommand_ResetAlarm { get; set; }
        public ICommand SystemCommand_Run { get; set; }

        /// <summary>
        /// Reset by Init only; Update does not read it.
        /// </summary>
        public bool System_Remote { get; set; }

        /// <summary>
        /// Ten hour/minute pairs. Neither Update nor Init writes them, so they stay at 0 unless
        /// assigned from outside the class.
        /// </summary>
        public int SettingDefrostSchdeul_Hour1 { get; set; }
        public int SettingDefrostSchdeul_Min1 { get; set; }
        public int SettingDefrostSchdeul_Hour2 { get; set; }
        public int SettingDefrostSchdeul_Min2 { get; set; }
        public int SettingDefrostSchdeul_Hour3 { get; set; }
        public int SettingDefrostSchdeul_Min3 { get; set; }
        public int SettingDefrostSchdeul_Hour4 { get; set; }
        public int SettingDefrostSchdeul_Min4 { get; set; }
        public int SettingDefrostSchdeul_Hour5 { get; set; }
        public int SettingDefrostSchdeul_Min5 { get; set; }
        public int SettingDefrostSchdeul_Hour6 { get; set; }
        public int SettingDefrostSchdeul_Min6 { get; set; }
        public int SettingDefrostSchdeul_Hour7 { get; set; }
        public int SettingDefrostSchdeul_Min7 { get; set; }
        public int SettingDefrostSchdeul_Hour8 { get; set; }
        public int SettingDefrostSchdeul_Min8 { get; set; }
        public int SettingDefrostSchdeul_Hour9 { get; set; }
        public int SettingDefrostSchdeul_Min9 { get; set; }
        public int SettingDefrostSchdeul_Hour10 { get; set; }
        public int SettingDefrostSchdeul_Min10 { get; set; }

        /// <summary>
        /// Day and hour parts of each step's run time, taken from the high and low bytes of the
        /// step's first word. Index i holds step i+1.
        /// </summary>
        public int[] ScheduleColdRuntime_D { get; } = new int[STEP_COUNT];
        public int[] ScheduleColdRuntime_H { get; } = new int[STEP_COUNT];
        /// <summary>
        /// Preformatted text with one decimal place and a unit sign. For example, a raw 255 becomes
        /// "25.5℃".
        /// </summary>
        public string[] ScheduleColdTemp { get; } = new string[STEP_COUNT];
        public string[] ScheduleColdHumi { get; } = new string[STEP_COUNT];
        public int[] ScheduleCuringRuntime_D { get; } = new int[STEP_COUNT];
        public int[] ScheduleCuringRuntime_H { get; } = new int[STEP_COUNT];
        public string[] ScheduleCuringTemp { get; } = new string[STEP_COUNT];
        public string[] ScheduleCuringHumi { get; } = new string[STEP_COUNT];
        /// <summary>
        /// The ventilation step is one set of scalar properties rather than arrays, read from
        /// registers 440 to 442.
        /// </summary>
        public int ScheduleVentilationRuntime_D { get; set; }
        public int ScheduleVentilationRuntime_H { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null, so a binding shows a blank field before the
        /// first Update.
        /// </summary>
        public string ScheduleVentilationTemp { get; set; } = string.Empty;
        public string ScheduleVentilationHumi { get; set; } = string.Empty;

        /// <summary>
        /// Reads 30 cold-table words from 380, 30 curing-table words from 410 and 3 ventilation
        /// words from 440, 63 in all. A null or empty block returns before any of them are read,
        /// and the view keeps its previous values.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            for (int i = 0; i < STEP_COUNT; i++)
            {
                // Step i starts 3*i words into its table. Example for i = 2: the cold table reads
                // 386, 387 and 388, and the curing table reads 416, 417 and 418.
                ReadStep(data, 380 + i * 3, i, ScheduleColdRuntime_D, ScheduleColdRuntime_H, ScheduleColdTemp, ScheduleColdHumi);
                ReadStep(data, 410 + i * 3, i, ScheduleCuringRuntime_D, ScheduleCuringRuntime_H, ScheduleCuringTemp, ScheduleCuringHumi);
            }
            ScheduleVentilationRuntime_D = CalAddress.mGetConverterAddrToHighByte(data, 440);
            ScheduleVentilationRuntime_H = CalAddress.mGetConverterAddrToLowByte(data, 440);
            // string.Format without a provider uses the current culture, so the decimal separator
            // follows the machine's settings. The unit sign is appended as written.
            ScheduleVentilationTemp = string.Format("{0:F1}℃", CalAddress.mGetConverterAddrToInt16(data, 441) * 0.1);
            ScheduleVentilationHumi = string.Format("{0:F1}%", CalAddress.mGetConverterAddrToInt16(data, 442) * 0.1);

            OnPropertyChanged("");
        }

        /// <summary>
        /// Fills slot index of four caller-owned arrays in place. Example: a first word of 0x030C
        /// gives 3 days and 12 hours, and raw values of 255 and 605 in the next two words give
        /// "25.5℃" and "60.5%".
        /// </summary>
        private void ReadStep(byte[] data, int address, int index, int[] days, int[] hours, string[] temps, string[] humis)
        {
            days[index] = CalAddress.mGetConverterAddrToHighByte(data, address);
            hours[index] = CalAddress.mGetConverterAddrToLowByte(data, address);
            temps[index] = string.Format("{0:F1}℃", CalAddress.mGetConverterAddrToInt16(data, address + 1) * 0.1);
            humis[index] = string.Format("{0:F1}%", CalAddress.mGetConverterAddrToInt16(data, address + 2) * 0.1);
        }

        /// <summary>
        /// Sets the schedule tables and the ventilation step back to 0 and empty text, and the
        /// remote flag to false. The commands and the defrost hour/minute pairs are left as they
        /// are.
        /// </summary>
        public void Init()
        {
            System_Remote = false;
            ScheduleVentilationRuntime_D = 0;
            ScheduleVentilationRuntime_H = 0;
            ScheduleVentilationTemp = string.Empty;
            ScheduleVentilationHumi = string.Empty;

            // Resets the array elements rather than replacing the arrays, because they are
            // get-only and bindings hold these same references.
            for (int i = 0; i < STEP_COUNT; i++)
            {
                ScheduleColdRuntime_D[i] = 0;
                ScheduleColdRuntime_H[i] = 0;
                ScheduleColdTemp[i] = string.Empty;
                ScheduleColdHumi[i] = string.Empty;
                ScheduleCuringRuntime_D[i] = 0;
                ScheduleCuringRuntime_H[i] = 0;
                ScheduleCuringTemp[i] = string.Empty;
                ScheduleCuringHumi[i] = string.Empty;
            }

            // One notification for everything, as in Update. Without it, bound controls keep
            // showing the old schedule.
            OnPropertyChanged("");
        }
    }
}
