/*
 * Code-behind for a detail view that shows one controller's live data and lets the operator change
 * its settings, each one written to a numbered controller address. The constructor that takes a
 * controller runs Init, which fetches the model declared in the XAML resources, starts a
 * one-second blink timer and binds each model command to a handler here. Many handlers pass a
 * current value from controller.recent_data to the setup helpers, indexed as the target address
 * minus 200 (recent_data[77] for address 277). UpdateUI feeds each new data buffer to the model
 * and mirrors the newest values into whichever schedule dialog is open. The three step-schedule
 * dialogs share SelectedScheduleMode and scheduleWndModel, which decide where step edits are
 * written and what the open window shows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common;
using XControls;
using Util;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_UCDDC530CuringSystemCymeRa_V100.xaml
    /// </summary>
    public partial class DV_UCDDC530CuringSystemCymeRa_V100 : BaseDetailView
    {
        /// <summary>
        /// Bound view model taken from the XAML resource "model" in Init. The commands, the blink
        /// timer, UpdateUI and both schedule paths read from it, so it must be set before any of
        /// them run.
        /// </summary>
        private Models.DV_UCDDC530CuringSystemCymeRa_V100Model model;

        /// <summary>
        /// Set only while the defrost schedule chart dialog is open; DefrostSchedule clears it once
        /// ShowDialog returns. UpdateUI treats a non-null value as the signal to push the current
        /// time and the ten defrost slots to the chart.
        /// </summary>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Model of the most recently opened step-schedule window. RefreshColdSchedule copies live
        /// durations, temperatures and humidities into it, and it is replaced each time a schedule
        /// window is opened.
        /// </summary>
        private SetupWindows.Models.Schedule_DayTempHumi10StepsModel scheduleWndModel = null;

        /// <summary>
        /// One-second timer whose ticks make txtRemoteStop blink while the model reports remote
        /// mode.
        /// </summary>
        private DispatcherTimer flickerTimer = null;

        /// <summary>
        /// Identifies which step-schedule dialog is open, so the shared duration, temperature and
        /// humidity callbacks can choose the matching address block, which begins at 380, 410 or
        /// 440 for step 1.
        /// </summary>
        private enum SCHEDULE_MODE
        {
            NONE,
            REFRIGERATION,
            CURING,
            VENTILATION
        }
        /// <summary>
        /// Starts at NONE, under which the step callbacks write nothing and RefreshColdSchedule
        /// copies nothing. Each schedule opener sets it before creating its window.
        /// </summary>
        private SCHEDULE_MODE SelectedScheduleMode = SCHEDULE_MODE.NONE;

        /// <summary>
        /// Skips Init, so no model is fetched and no commands or timer are set up; a working view
        /// comes only from the overload that takes a controller.
        /// </summary>
        public DV_UCDDC530CuringSystemCymeRa_V100()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The controller is stored before Init runs, because Init reads its Name and the bound
        /// commands later read its recent_data, ID, ConverterID and IsRunning.
        /// </summary>
        public DV_UCDDC530CuringSystemCymeRa_V100(Common.Controller ctrl)
        {
            InitializeComponent();

            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Wires the view: fetches the model, starts the blink timer and assigns one command per
        /// setting. Each command gets CanExecutedCommand as its can-execute check, so the enabling
        /// rule for the whole view lives in that one method.
        /// </summary>
        private void Init()
        {
            // The resource is looked up by key, so the XAML must declare a resource named "model"
            // of this model type. The as-cast yields null on a type mismatch, and the command
            // assignments below would then throw.
            this.model = this.Resources["model"] as Models.DV_UCDDC530CuringSystemCymeRa_V100Model;

            // Without a controller the model keeps its default name; the rest of Init still runs.
            if (this.controller != null)
                this.model.ControllerName = this.controller.Name;

            // The timer starts with the view and runs while the view is loaded. It runs on the UI
            // dispatcher, so the tick handler can touch txtRemoteStop directly.
            this.flickerTimer = new DispatcherTimer();
            flickerTimer.Tick += new EventHandler(flickerTimer_Tick);
            flickerTimer.Interval = new TimeSpan(0, 0, 1);
            flickerTimer.Start();
            // Loaded restarts the timer that Unloaded stopped, so the blink resumes when the view
            // is shown again after leaving the visual tree.
            this.Loaded += (s, e) => flickerTimer.Start();
            this.Unloaded += (s, e) => flickerTimer.Stop();

            // Left-ribbon commands. Each of the four targets the word at address 254, whose
            // current value sits at recent_data[54].
            this.model.SystemCommand_Run = CreateCommand(Run, CanExecutedCommand);
            this.model.SystemCommand_Defrost = CreateCommand(Defrost, CanExecutedCommand);
            this.model.SystemCommand_Curing = CreateCommand(Curing, CanExecutedCommand);
            this.model.SystemCommand_ResetAlarm = CreateCommand(ResetAlarm, CanExecutedCommand);

            // Run mode and setting type are list choices written to addresses 277 and 305.
            this.model.Command_SystemSetting_RunMode = CreateCommand(SystemSetting_RunMode, CanExecutedCommand);
            this.model.Command_SystemSetting_SettingType = CreateCommand(SystemSetting_SettingType, CanExecutedCommand);

            // Refrigeration targets and deviations, ending with the command that opens the
            // refrigeration step schedule.
            this.model.Command_SettingCold_Temp = CreateCommand(SettingCold_Temp, CanExecutedCommand);
            this.model.Command_SettingCold_Humi = CreateCommand(SettingCold_Humi, CanExecutedCommand);
            this.model.Command_SettingCold_CoolingDev = CreateCommand(SettingCold_CoolingDev, CanExecutedCommand);
            this.model.Command_SettingCold_HumiDev = CreateCommand(SettingCold_HumiDev, CanExecutedCommand);
            this.model.Command_SettingCold_DehumiDev = CreateCommand(SettingCold_DehumiDev, CanExecutedCommand);
            this.model.Command_SettingCold_AirblowProp = CreateCommand(SettingCold_AirblowProp, CanExecutedCommand);
            this.model.Command_SettingCold_Schedule = CreateCommand(SettingCold_Schedule, CanExecutedCommand);

            // Curing targets and deviations. Command_Curing_Schedule opens the same step window as
            // refrigeration, but in CURING mode, so its edits go to the 410 block.
            this.model.Command_Curing_Temp = CreateCommand(Curing_Temp, CanExecutedCommand);
            this.model.Command_Curing_Humi = CreateCommand(Curing_Humi, CanExecutedCommand);
            this.model.Command_Curing_VentilationDehumiDev = CreateCommand(Curing_VentilationDehumiDev, CanExecutedCommand);
            this.model.Command_Curing_CooilngDev = CreateCommand(Curing_CooilngDev, CanExecutedCommand);
            this.model.Command_Curing_HeatingDev = CreateCommand(Curing_HeatingDev, CanExecutedCommand);
            this.model.Command_Curing_CoolingDehumiDev = CreateCommand(Curing_CoolingDehumiDev, CanExecutedCommand);
            this.model.Command_Curing_HumiDev = CreateCommand(Curing_HumiDev, CanExecutedCommand);
            this.model.Command_Curing_Schedule = CreateCommand(Curing_Schedule, CanExecutedCommand);

            // Ventilation has a humidity target, two deviations and a schedule limited to one
            // step.
            this.model.Command_SettingVentilation_Humi = CreateCommand(SettingVentilation_Humi, CanExecutedCommand);
            this.model.Command_SettingVentilation_DehumiDev = CreateCommand(SettingVentilation_DehumiDev, CanExecutedCommand);
            this.model.Command_SettingVentilation_HumiDev = CreateCommand(SettingVentilation_HumiDev, CanExecutedCommand);
            this.model.Command_SettingVentilation_Schedule = CreateCommand(SettingVentilation_Schedule, CanExecutedCommand);

            // Parameter delays at 267 to 274. All of them except the compressor delay also offer 0
            // as an "unused" choice.
            this.model.Command_Param_OutageRecovery = CreateCommand(Param_OutageRecovery, CanExecutedCommand);
            this.model.Command_Param_StopDelay = CreateCommand(Param_StopDelay, CanExecutedCommand);
            this.model.Command_Param_CoolingDelay = CreateCommand(Param_CoolingDelay, CanExecutedCommand);
            this.model.Command_Param_CuringHeaterDelay = CreateCommand(Param_CuringHeaterDelay, CanExecutedCommand);
            this.model.Command_Param_HumiDelay = CreateCommand(Param_HumiDelay, CanExecutedCommand);
            this.model.Command_Param_FanSwitchingDelay = CreateCommand(Param_FanSwitchingDelay, CanExecutedCommand);
            this.model.Command_Param_CompDelay = CreateCommand(Param_CompDelay, CanExecutedCommand);
            this.model.Command_Param_PumpDown = CreateCommand(Param_PumpDown, CanExecutedCommand);

            // Option settings mix list choices and numeric values. The circular fan mode and the
            // mode after curing live at 358 and 372, apart from the 276 to 283 block of the
            // others.
            this.model.Command_OS_HumiMode = CreateCommand(OS_HumiMode, CanExecutedCommand);
            this.model.Command_OS_AirblowingType = CreateCommand(OS_AirblowingType, CanExecutedCommand);
            this.model.Command_OS_AirblowingCycle = CreateCommand(OS_AirblowingCycle, CanExecutedCommand);
            this.model.Command_OS_AirblowingCycleStop = CreateCommand(OS_AirblowingCycleStop, CanExecutedCommand);
            this.model.Command_OS_Damper1Runtime = CreateCommand(OS_Damper1Runtime, CanExecutedCommand);
            this.model.Command_OS_Damper2Runtime = CreateCommand(OS_Damper2Runtime, CanExecutedCommand);
            this.model.Command_OS_DehumiType = CreateCommand(OS_DehumiType, CanExecutedCommand);
            this.model.Command_OS_CircularFanRunMode = CreateCommand(OS_CircularFanRunMode, CanExecutedCommand);
            this.model.Command_OS_ModeAfterCuring = CreateCommand(OS_ModeAfterCuring, CanExecutedCommand);

            // Defrost settings. Command_DefrostSchedule opens the schedule chart dialog instead of
            // a single value prompt.
            this.model.Command_Defrost_RunType = CreateCommand(Defrost_RunType, CanExecutedCommand);
            this.model.Command_Defrost_StartCondition = CreateCommand(Defrost_StartCondition, CanExecutedCommand);
            this.model.Command_Defrost_StartCycle = CreateCommand(Defrost_StartCycle, CanExecutedCommand);
            this.model.Command_Defrost_TimeModeStep = CreateCommand(Defrost_TimeModeStep, CanExecutedCommand);
            this.model.Command_Defrost_RunTime = CreateCommand(Defrost_RunTime, CanExecutedCommand);
            this.model.Command_Defrost_AirblowingDelayAfterDefrost = CreateCommand(Defrost_AirblowingDelayAfterDefrost, CanExecutedCommand);
            this.model.Command_Defrost_CoolingDelayAfterDefrost = CreateCommand(Defrost_CoolingDelayAfterDefrost, CanExecutedCommand);
            this.model.Command_Defrost_HighTempDelayAfterDefrost = CreateCommand(Defrost_HighTempDelayAfterDefrost, CanExecutedCommand);
            this.model.Command_DefrostSchedule = CreateCommand(DefrostSchedule, CanExecutedCommand);

            // Sensor calibration offsets at 311 and 312.
            this.model.Command_Sensor_STHTempCal = CreateCommand(Sensor_STHTempCal, CanExecutedCommand);
            this.model.Command_Sensor_STHHumiCal = CreateCommand(Sensor_STHHumiCal, CanExecutedCommand);

            // Array-backed commands: slot i drives output i + 1. Command_AO and Command_AOCal must
            // already hold at least four slots, and the schedule arrays below at least ten, or
            // these index assignments throw.
            this.model.Command_AO[0] = CreateCommand(SettingAO1, CanExecutedCommand);
            this.model.Command_AO[1] = CreateCommand(SettingAO2, CanExecutedCommand);
            this.model.Command_AO[2] = CreateCommand(SettingAO3, CanExecutedCommand);
            this.model.Command_AO[3] = CreateCommand(SettingAO4, CanExecutedCommand);

            this.model.Command_AOCal[0] = CreateCommand(SettingAO1Cal, CanExecutedCommand);
            this.model.Command_AOCal[1] = CreateCommand(SettingAO2Cal, CanExecutedCommand);
            this.model.Command_AOCal[2] = CreateCommand(SettingAO3Cal, CanExecutedCommand);
            this.model.Command_AOCal[3] = CreateCommand(SettingAO4Cal, CanExecutedCommand);

            // Record limits at 321 to 324.
            this.model.Command_AORecord_TempLowerLimit = CreateCommand(AORecord_TempLowerLimit, CanExecutedCommand);
            this.model.Command_AORecord_TempUpperLimit = CreateCommand(AORecord_TempUpperLimit, CanExecutedCommand);
            this.model.Command_AORecord_HumiLowerLimit = CreateCommand(AORecord_HumiLowerLimit, CanExecutedCommand);
            this.model.Command_AORecord_HumiUpperLimit = CreateCommand(AORecord_HumiUpperLimit, CanExecutedCommand);

            // Input sensing delays at 326 to 335, each with 0 as an "unused" choice.
            this.model.Command_DISensingTime_FanForwardOverheat = CreateCommand(DISensingTime_FanForwardOverheat, CanExecutedCommand);
            this.model.Command_DISensingTime_FanReverseOverheat = CreateCommand(DISensingTime_FanReverseOverheat, CanExecutedCommand);
            this.model.Command_DISensingTime_CuringHeaterOverheat = CreateCommand(DISensingTime_CuringHeaterOverheat, CanExecutedCommand);
            this.model.Command_DISensingTime_CompOverheat = CreateCommand(DISensingTime_CompOverheat, CanExecutedCommand);
            this.model.Command_DISensingTime_LP = CreateCommand(DISensingTime_LP, CanExecutedCommand);
            this.model.Command_DISensingTime_HP = CreateCommand(DISensingTime_HP, CanExecutedCommand);
            this.model.Command_DISensingTime_OP = CreateCommand(DISensingTime_OP, CanExecutedCommand);
            this.model.Command_DISensingTime_CircularFanOverheat = CreateCommand(DISensingTime_CircularFanOverheat, CanExecutedCommand);
            this.model.Command_DISensingTime_SupercoolingTC = CreateCommand(DISensingTime_SupercoolingTC, CanExecutedCommand);
            this.model.Command_DISensingTime_Remote = CreateCommand(DISensingTime_Remote, CanExecutedCommand);

            // Alarm thresholds at 339 to 343.
            this.model.Command_AlarmSetting_LowTemp = CreateCommand(AlarmSetting_LowTemp, CanExecutedCommand);
            this.model.Command_AlarmSetting_HighTemp = CreateCommand(AlarmSetting_HighTemp, CanExecutedCommand);
            this.model.Command_AlarmSetting_LowHumi = CreateCommand(AlarmSetting_LowHumi, CanExecutedCommand);
            this.model.Command_AlarmSetting_HighHumi = CreateCommand(AlarmSetting_HighHumi, CanExecutedCommand);
            this.model.Command_AlarmSetting_LPUnstable = CreateCommand(AlarmSetting_LPUnstable, CanExecutedCommand);

            // Per-step schedule commands. The runtime slots are bound to handlers that take no
            // action, while the temperature and humidity slots each write their own address
            // directly.
            this.model.Command_ScheduleColdRuntime[0] = CreateCommand(ScheduleColdRuntime1, CanExecutedCommand);
            this.model.Command_ScheduleColdRuntime[1] = CreateCommand(ScheduleColdRuntime2, CanExecutedCommand);
            this.model.Command_ScheduleColdRuntime[2] = CreateCommand(ScheduleColdRuntime3, CanExecutedCommand);
            this.model.Command_ScheduleColdRuntime[3] = CreateCommand(ScheduleColdRuntime4, CanExecutedCommand);
            this.model.Command_ScheduleColdRuntime[4] = CreateCommand(ScheduleColdRuntime5, CanExecutedCommand);
            this.model.Command_ScheduleColdRuntime[5] = CreateCommand(ScheduleColdRuntime6, CanExecutedCommand);
            this.model.Command_ScheduleColdRuntime[6] = CreateCommand(ScheduleColdRuntime7, CanExecutedCommand);
            this.model.Command_ScheduleColdRuntime[7] = CreateCommand(ScheduleColdRuntime8, CanExecutedCommand);
            this.model.Command_ScheduleColdRuntime[8] = CreateCommand(ScheduleColdRuntime9, CanExecutedCommand);
            this.model.Command_ScheduleColdRuntime[9] = CreateCommand(ScheduleColdRuntime10, CanExecutedCommand);

            this.model.Command_ScheduleColdTemp[0] = CreateCommand(ScheduleColdTemp1, CanExecutedCommand);
            this.model.Command_ScheduleColdTemp[1] = CreateCommand(ScheduleColdTemp2, CanExecutedCommand);
            this.model.Command_ScheduleColdTemp[2] = CreateCommand(ScheduleColdTemp3, CanExecutedCommand);
            this.model.Command_ScheduleColdTemp[3] = CreateCommand(ScheduleColdTemp4, CanExecutedCommand);
            this.model.Command_ScheduleColdTemp[4] = CreateCommand(ScheduleColdTemp5, CanExecutedCommand);
            this.model.Command_ScheduleColdTemp[5] = CreateCommand(ScheduleColdTemp6, CanExecutedCommand);
            this.model.Command_ScheduleColdTemp[6] = CreateCommand(ScheduleColdTemp7, CanExecutedCommand);
            this.model.Command_ScheduleColdTemp[7] = CreateCommand(ScheduleColdTemp8, CanExecutedCommand);
            this.model.Command_ScheduleColdTemp[8] = CreateCommand(ScheduleColdTemp9, CanExecutedCommand);
            this.model.Command_ScheduleColdTemp[9] = CreateCommand(ScheduleColdTemp10, CanExecutedCommand);

            this.model.Command_ScheduleColdHumi[0] = CreateCommand(ScheduleColdHumi1, CanExecutedCommand);
            this.model.Command_ScheduleColdHumi[1] = CreateCommand(ScheduleColdHumi2, CanExecutedCommand);
            this.model.Command_ScheduleColdHumi[2] = CreateCommand(ScheduleColdHumi3, CanExecutedCommand);
            this.model.Command_ScheduleColdHumi[3] = CreateCommand(ScheduleColdHumi4, CanExecutedCommand);
            this.model.Command_ScheduleColdHumi[4] = CreateCommand(ScheduleColdHumi5, CanExecutedCommand);
            this.model.Command_ScheduleColdHumi[5] = CreateCommand(ScheduleColdHumi6, CanExecutedCommand);
            this.model.Command_ScheduleColdHumi[6] = CreateCommand(ScheduleColdHumi7, CanExecutedCommand);
            this.model.Command_ScheduleColdHumi[7] = CreateCommand(ScheduleColdHumi8, CanExecutedCommand);
            this.model.Command_ScheduleColdHumi[8] = CreateCommand(ScheduleColdHumi9, CanExecutedCommand);
            this.model.Command_ScheduleColdHumi[9] = CreateCommand(ScheduleColdHumi10, CanExecutedCommand);

            this.model.Command_ScheduleCuringRuntime[0] = CreateCommand(ScheduleCuringRuntime1, CanExecutedCommand);
            this.model.Command_ScheduleCuringRuntime[1] = CreateCommand(ScheduleCuringRuntime2, CanExecutedCommand);
            this.model.Command_ScheduleCuringRuntime[2] = CreateCommand(ScheduleCuringRuntime3, CanExecutedCommand);
            this.model.Command_ScheduleCuringRuntime[3] = CreateCommand(ScheduleCuringRuntime4, CanExecutedCommand);
            this.model.Command_ScheduleCuringRuntime[4] = CreateCommand(ScheduleCuringRuntime5, CanExecutedCommand);
            this.model.Command_ScheduleCuringRuntime[5] = CreateCommand(ScheduleCuringRuntime6, CanExecutedCommand);
            this.model.Command_ScheduleCuringRuntime[6] = CreateCommand(ScheduleCuringRuntime7, CanExecutedCommand);
            this.model.Command_ScheduleCuringRuntime[7] = CreateCommand(ScheduleCuringRuntime8, CanExecutedCommand);
            this.model.Command_ScheduleCuringRuntime[8] = CreateCommand(ScheduleCuringRuntime9, CanExecutedCommand);
            this.model.Command_ScheduleCuringRuntime[9] = CreateCommand(ScheduleCuringRuntime10, CanExecutedCommand);

            this.model.Command_ScheduleCuringTemp[0] = CreateCommand(ScheduleCuringTemp1, CanExecutedCommand);
            this.model.Command_ScheduleCuringTemp[1] = CreateCommand(ScheduleCuringTemp2, CanExecutedCommand);
            this.model.Command_ScheduleCuringTemp[2] = CreateCommand(ScheduleCuringTemp3, CanExecutedCommand);
            this.model.Command_ScheduleCuringTemp[3] = CreateCommand(ScheduleCuringTemp4, CanExecutedCommand);
            this.model.Command_ScheduleCuringTemp[4] = CreateCommand(ScheduleCuringTemp5, CanExecutedCommand);
            this.model.Command_ScheduleCuringTemp[5] = CreateCommand(ScheduleCuringTemp6, CanExecutedCommand);
            this.model.Command_ScheduleCuringTemp[6] = CreateCommand(ScheduleCuringTemp7, CanExecutedCommand);
            this.model.Command_ScheduleCuringTemp[7] = CreateCommand(ScheduleCuringTemp8, CanExecutedCommand);
            this.model.Command_ScheduleCuringTemp[8] = CreateCommand(ScheduleCuringTemp9, CanExecutedCommand);
            this.model.Command_ScheduleCuringTemp[9] = CreateCommand(ScheduleCuringTemp10, CanExecutedCommand);

            this.model.Command_ScheduleCuringHumi[0] = CreateCommand(ScheduleCuringHumi1, CanExecutedCommand);
            this.model.Command_ScheduleCuringHumi[1] = CreateCommand(ScheduleCuringHumi2, CanExecutedCommand);
            this.model.Command_ScheduleCuringHumi[2] = CreateCommand(ScheduleCuringHumi3, CanExecutedCommand);
            this.model.Command_ScheduleCuringHumi[3] = CreateCommand(ScheduleCuringHumi4, CanExecutedCommand);
            this.model.Command_ScheduleCuringHumi[4] = CreateCommand(ScheduleCuringHumi5, CanExecutedCommand);
            this.model.Command_ScheduleCuringHumi[5] = CreateCommand(ScheduleCuringHumi6, CanExecutedCommand);
            this.model.Command_ScheduleCuringHumi[6] = CreateCommand(ScheduleCuringHumi7, CanExecutedCommand);
            this.model.Command_ScheduleCuringHumi[7] = CreateCommand(ScheduleCuringHumi8, CanExecutedCommand);
            this.model.Command_ScheduleCuringHumi[8] = CreateCommand(ScheduleCuringHumi9, CanExecutedCommand);
            this.model.Command_ScheduleCuringHumi[9] = CreateCommand(ScheduleCuringHumi10, CanExecutedCommand);

            // The ventilation schedule has a single step, so these are scalar commands rather than
            // arrays.
            this.model.Command_ScheduleVentilationRuntime = CreateCommand(ScheduleVentilationRuntime, CanExecutedCommand);
            this.model.Command_ScheduleVentilationTemp = CreateCommand(ScheduleVentilationTemp, CanExecutedCommand);
            this.model.Command_ScheduleVentilationHumi = CreateCommand(ScheduleVentilationHumi, CanExecutedCommand);
        }

        /// <summary>
        /// Runs once a second on the UI thread. While System_Remote is true, each tick flips
        /// txtRemoteStop between Visible and Hidden, giving one second shown and one second hidden.
        /// When it is false, the text is forced hidden, so it never stays lit after remote mode
        /// ends.
        /// </summary>
        private void flickerTimer_Tick(object sender, EventArgs e)
        {
            if (model.System_Remote)
            {
                // Hidden rather than Collapsed keeps the text's layout space, so the surrounding
                // layout does not shift while it blinks.
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Called with each new data buffer. model.Update runs first, so the defrost hour and
        /// minute properties read below are already current. The chart and step-schedule refreshes
        /// then mirror those values into any open dialog.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            if (defrostScheduleWnd != null)
            {
                // The values at addresses 200 and 201 are cut to bytes and passed to
                // SetCurrentTime, so the chart tracks the controller's clock on every update.
                int tmp = CalAddress.mGetConverterAddrToInt16(data, 200);
                defrostScheduleWnd.scheduleChart.SetCurrentTime((byte)tmp, (byte)CalAddress.mGetConverterAddrToInt16(data, 201));

                // Address 300 is the defrost run time that Defrost_RunTime writes with a 1 to 60
                // minute range. Values in that range pass the byte cast unchanged, and the same
                // value is passed as the last argument for all ten slots.
                tmp = CalAddress.mGetConverterAddrToInt16(data, 300);
                // Slots 1 to 10 take their hour and minute from the model's SettingDefrostSchdeul
                // properties. This numbering matches schedul_no in ChangeDefrostTime, which writes
                // slot n back to address 289 + n.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.SettingDefrostSchdeul_Hour1, (byte)model.SettingDefrostSchdeul_Min1, (ushort)(byte)tmp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.SettingDefrostSchdeul_Hour2, (byte)model.SettingDefrostSchdeul_Min2, (ushort)(byte)tmp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.SettingDefrostSchdeul_Hour3, (byte)model.SettingDefrostSchdeul_Min3, (ushort)(byte)tmp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.SettingDefrostSchdeul_Hour4, (byte)model.SettingDefrostSchdeul_Min4, (ushort)(byte)tmp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.SettingDefrostSchdeul_Hour5, (byte)model.SettingDefrostSchdeul_Min5, (ushort)(byte)tmp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.SettingDefrostSchdeul_Hour6, (byte)model.SettingDefrostSchdeul_Min6, (ushort)(byte)tmp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.SettingDefrostSchdeul_Hour7, (byte)model.SettingDefrostSchdeul_Min7, (ushort)(byte)tmp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.SettingDefrostSchdeul_Hour8, (byte)model.SettingDefrostSchdeul_Min8, (ushort)(byte)tmp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.SettingDefrostSchdeul_Hour9, (byte)model.SettingDefrostSchdeul_Min9, (ushort)(byte)tmp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)model.SettingDefrostSchdeul_Hour10, (byte)model.SettingDefrostSchdeul_Min10, (ushort)(byte)tmp);
            }
            // Runs on every update, even when no step dialog is open. It does nothing when
            // scheduleWndModel is null.
            RefreshColdSchedule();
        }

        /// <summary>
        /// Resets the model's state through its own Init. The commands and timer set up by this
        /// view's Init stay in place.
        /// </summary>
        public override void InitializeUI()
        {
            this.model.Init();
        }

        #region 커맨드

        #region Left Ribbon
        /// <summary>
        /// Address 254 is the word that all four left-ribbon commands act on. Its current value
        /// comes from recent_data[54], following this view's rule that the index is the address
        /// minus 200.
        /// </summary>
        private void Run(object obj)
        {
            SetupChangePowerValue(254, (ushort)controller.recent_data[54], 2, 1);
        }

        /// <summary>
        /// Same target word and current value as Run, handled by SetupChangeDefrostValue with
        /// 0x1000 and 0x0040 instead of Run's 2 and 1.
        /// </summary>
        private void Defrost(object obj)
        {
            SetupChangeDefrostValue(254, (ushort)controller.recent_data[54], 0x1000, 0x0040);
        }

        /// <summary>
        /// 0xFF7F is the 16-bit complement of 0x80, so the set value and the clearing mask both
        /// touch only bit 7 of address 254.
        /// </summary>
        private void Curing(object obj)
        {
            SettingBitValue(Res2Str("curing"), 254, 0x80, 0xff7f, "ON", "OFF");
        }

        /// <summary>
        /// Targets bit 0x0100 (bit 8) of address 254. This bit is distinct from the values that
        /// Run, Defrost and Curing pass, so the alarm reset shares the word without overlapping
        /// them.
        /// </summary>
        private void ResetAlarm(object obj)
        {
            SettingBitOn(Res2Str("alarm_remove"), 254, 0x0100, Res2Str("alarm_remove"));
        }
        #endregion


        #region Right Ribbon

        #region System setting
        /// <summary>
        /// Values 0, 1 and 2 stand for refrigeration, curing and ventilation, written to 277 with
        /// the current choice taken from recent_data[77]. OS_HumiMode lists the same modes one
        /// higher: curing is 1 here but 2 there.
        /// </summary>
        private void SystemSetting_RunMode(object obj)
        {
            Button ctrl = obj as Button;

            SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();
            itemList.Add(0, Res2Str("refrigeration"));
            itemList.Add(1, Res2Str("curing"));
            itemList.Add(2, Res2Str("ventilation"));

            SetupControllerListValue(ctrl, controller.recent_data[77], 277, true, itemList);
        }

        /// <summary>
        /// 0 means auto and 1 means schedule. The choice is written to 305, and the current value
        /// is read from recent_data[105].
        /// </summary>
        private void SystemSetting_SettingType(object obj)
        {
            Button ctrl = obj as Button;

            SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();
            itemList.Add(0, Res2Str("auto"));
            itemList.Add(1, Res2Str("schedule"));

            SetupControllerListValue(ctrl, controller.recent_data[105], 305, true, itemList);
        }
        #endregion

        #region Cold Run Setting
        /// <summary>
        /// Refrigeration target temperature at 259, with scale 10 and range −20.0 to 80.0 ℃. The
        /// curing target and every schedule step temperature use the same bounds.
        /// </summary>
        private void SettingCold_Temp(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Cooling deviation at 260. Scale 10 with a range of 0.1 to 9.9 allows one decimal place,
        /// so 0.0 and 10.0 are both rejected.
        /// </summary>
        private void SettingCold_CoolingDev(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "℃", 260, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Refrigeration humidity target at 262, capped at 95.0 % like the other humidity targets
        /// in this view.
        /// </summary>
        private void SettingCold_Humi(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "%", 262, 10, Range2Str("0~95.0", "%"), 0, 95);
        }

        /// <summary>
        /// Humidifying deviation at 263. It shares the 0.1 to 9.9 range used by the dehumidifying
        /// deviation at 264.
        /// </summary>
        private void SettingCold_HumiDev(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void SettingCold_DehumiDev(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// Airblow proportion at 265 uses scale 1, so only whole percentages from 0 to 100 fit its
        /// range.
        /// </summary>
        private void SettingCold_AirblowProp(object obj)
        {
            Button ctrl = obj as Button;
            SetupControllerValue(ctrl, "%", 265, 1, Range2Str("0~100", "%"), 0, 100);
        }
        #endregion

        #region Settting COLD Schedule
        /// <summary>
        /// Despite its name, refreshes whichever schedule is open, as chosen by
        /// SelectedScheduleMode, then calls Update so the window shows the new values. Each
        /// duration becomes days, the days text, a space, hours and the hours text; with D = 2 and
        /// H = 5 it reads "2", the days text, " 5" and the hours text.
        /// </summary>
        private void RefreshColdSchedule()
        {
            if (scheduleWndModel != null)
            {
                if (SelectedScheduleMode == SCHEDULE_MODE.REFRIGERATION)
                {
                    // Refrigeration copies all ten steps from the model's ScheduleCold arrays and
                    // replaces whatever the window showed before.
                    scheduleWndModel.Durations[0] = string.Format("{0}{1} {2}{3}", model.ScheduleColdRuntime_D[0], Res2Str("days"), model.ScheduleColdRuntime_H[0], Res2Str("hours"));
                    scheduleWndModel.Durations[1] = string.Format("{0}{1} {2}{3}", model.ScheduleColdRuntime_D[1], Res2Str("days"), model.ScheduleColdRuntime_H[1], Res2Str("hours"));
                    scheduleWndModel.Durations[2] = string.Format("{0}{1} {2}{3}", model.ScheduleColdRuntime_D[2], Res2Str("days"), model.ScheduleColdRuntime_H[2], Res2Str("hours"));
                    scheduleWndModel.Durations[3] = string.Format("{0}{1} {2}{3}", model.ScheduleColdRuntime_D[3], Res2Str("days"), model.ScheduleColdRuntime_H[3], Res2Str("hours"));
                    scheduleWndModel.Durations[4] = string.Format("{0}{1} {2}{3}", model.ScheduleColdRuntime_D[4], Res2Str("days"), model.ScheduleColdRuntime_H[4], Res2Str("hours"));
                    scheduleWndModel.Durations[5] = string.Format("{0}{1} {2}{3}", model.ScheduleColdRuntime_D[5], Res2Str("days"), model.ScheduleColdRuntime_H[5], Res2Str("hours"));
                    scheduleWndModel.Durations[6] = string.Format("{0}{1} {2}{3}", model.ScheduleColdRuntime_D[6], Res2Str("days"), model.ScheduleColdRuntime_H[6], Res2Str("hours"));
                    scheduleWndModel.Durations[7] = string.Format("{0}{1} {2}{3}", model.ScheduleColdRuntime_D[7], Res2Str("days"), model.ScheduleColdRuntime_H[7], Res2Str("hours"));
                    scheduleWndModel.Durations[8] = string.Format("{0}{1} {2}{3}", model.ScheduleColdRuntime_D[8], Res2Str("days"), model.ScheduleColdRuntime_H[8], Res2Str("hours"));
                    scheduleWndModel.Durations[9] = string.Format("{0}{1} {2}{3}", model.ScheduleColdRuntime_D[9], Res2Str("days"), model.ScheduleColdRuntime_H[9], Res2Str("hours"));

                    scheduleWndModel.Temps[0] = model.ScheduleColdTemp[0];
                    scheduleWndModel.Temps[1] = model.ScheduleColdTemp[1];
                    scheduleWndModel.Temps[2] = model.ScheduleColdTemp[2];
                    scheduleWndModel.Temps[3] = model.ScheduleColdTemp[3];
                    scheduleWndModel.Temps[4] = model.ScheduleColdTemp[4];
                    scheduleWndModel.Temps[5] = model.ScheduleColdTemp[5];
                    scheduleWndModel.Temps[6] = model.ScheduleColdTemp[6];
                    scheduleWndModel.Temps[7] = model.ScheduleColdTemp[7];
                    scheduleWndModel.Temps[8] = model.ScheduleColdTemp[8];
                    scheduleWndModel.Temps[9] = model.ScheduleColdTemp[9];

                    scheduleWndModel.Humis[0] = model.ScheduleColdHumi[0];
                    scheduleWndModel.Humis[1] = model.ScheduleColdHumi[1];
                    scheduleWndModel.Humis[2] = model.ScheduleColdHumi[2];
                    scheduleWndModel.Humis[3] = model.ScheduleColdHumi[3];
                    scheduleWndModel.Humis[4] = model.ScheduleColdHumi[4];
                    scheduleWndModel.Humis[5] = model.ScheduleColdHumi[5];
                    scheduleWndModel.Humis[6] = model.ScheduleColdHumi[6];
                    scheduleWndModel.Humis[7] = model.ScheduleColdHumi[7];
                    scheduleWndModel.Humis[8] = model.ScheduleColdHumi[8];
                    scheduleWndModel.Humis[9] = model.ScheduleColdHumi[9];
                }
                else if (SelectedScheduleMode == SCHEDULE_MODE.CURING)
                {
                    // Curing fills the same ten window slots from the ScheduleCuring arrays. The
                    // window model holds one mode's data at a time, which is why the mode is
                    // checked first.
                    scheduleWndModel.Durations[0] = string.Format("{0}{1} {2}{3}", model.ScheduleCuringRuntime_D[0], Res2Str("days"), model.ScheduleCuringRuntime_H[0], Res2Str("hours"));
                    scheduleWndModel.Durations[1] = string.Format("{0}{1} {2}{3}", model.ScheduleCuringRuntime_D[1], Res2Str("days"), model.ScheduleCuringRuntime_H[1], Res2Str("hours"));
                    scheduleWndModel.Durations[2] = string.Format("{0}{1} {2}{3}", model.ScheduleCuringRuntime_D[2], Res2Str("days"), model.ScheduleCuringRuntime_H[2], Res2Str("hours"));
                    scheduleWndModel.Durations[3] = string.Format("{0}{1} {2}{3}", model.ScheduleCuringRuntime_D[3], Res2Str("days"), model.ScheduleCuringRuntime_H[3], Res2Str("hours"));
                    scheduleWndModel.Durations[4] = string.Format("{0}{1} {2}{3}", model.ScheduleCuringRuntime_D[4], Res2Str("days"), model.ScheduleCuringRuntime_H[4], Res2Str("hours"));
                    scheduleWndModel.Durations[5] = string.Format("{0}{1} {2}{3}", model.ScheduleCuringRuntime_D[5], Res2Str("days"), model.ScheduleCuringRuntime_H[5], Res2Str("hours"));
                    scheduleWndModel.Durations[6] = string.Format("{0}{1} {2}{3}", model.ScheduleCuringRuntime_D[6], Res2Str("days"), model.ScheduleCuringRuntime_H[6], Res2Str("hours"));
                    scheduleWndModel.Durations[7] = string.Format("{0}{1} {2}{3}", model.ScheduleCuringRuntime_D[7], Res2Str("days"), model.ScheduleCuringRuntime_H[7], Res2Str("hours"));
                    scheduleWndModel.Durations[8] = string.Format("{0}{1} {2}{3}", model.ScheduleCuringRuntime_D[8], Res2Str("days"), model.ScheduleCuringRuntime_H[8], Res2Str("hours"));
                    scheduleWndModel.Durations[9] = string.Format("{0}{1} {2}{3}", model.ScheduleCuringRuntime_D[9], Res2Str("days"), model.ScheduleCuringRuntime_H[9], Res2Str("hours"));

                    scheduleWndModel.Temps[0] = model.ScheduleCuringTemp[0];
                    scheduleWndModel.Temps[1] = model.ScheduleCuringTemp[1];
                    scheduleWndModel.Temps[2] = model.ScheduleCuringTemp[2];
                    scheduleWndModel.Temps[3] = model.ScheduleCuringTemp[3];
                    scheduleWndModel.Temps[4] = model.ScheduleCuringTemp[4];
                    scheduleWndModel.Temps[5] = model.ScheduleCuringTemp[5];
                    scheduleWndModel.Temps[6] = model.ScheduleCuringTemp[6];
                    scheduleWndModel.Temps[7] = model.ScheduleCuringTemp[7];
                    scheduleWndModel.Temps[8] = model.ScheduleCuringTemp[8];
                    scheduleWndModel.Temps[9] = model.ScheduleCuringTemp[9];

                    scheduleWndModel.Humis[0] = model.ScheduleCuringHumi[0];
                    scheduleWndModel.Humis[1] = model.ScheduleCuringHumi[1];
                    scheduleWndModel.Humis[2] = model.ScheduleCuringHumi[2];
                    scheduleWndModel.Humis[3] = model.ScheduleCuringHumi[3];
                    scheduleWndModel.Humis[4] = model.ScheduleCuringHumi[4];
                    scheduleWndModel.Humis[5] = model.ScheduleCuringHumi[5];
                    scheduleWndModel.Humis[6] = model.ScheduleCuringHumi[6];
                    scheduleWndModel.Humis[7] = model.ScheduleCuringHumi[7];
                    scheduleWndModel.Humis[8] = model.ScheduleCuringHumi[8];
                    scheduleWndModel.Humis[9] = model.ScheduleCuringHumi[9];
                }
                else if (SelectedScheduleMode == SCHEDULE_MODE.VENTILATION)
                {
                    // Ventilation has a single step, so only slot 0 is written. Slots 1 to 9 keep
                    // their earlier content; SettingVentilation_Schedule turns those steps off.
                    scheduleWndModel.Durations[0] = string.Format("{0}{1} {2}{3}", model.ScheduleVentilationRuntime_D, Res2Str("days"), model.ScheduleVentilationRuntime_H, Res2Str("hours"));

                    scheduleWndModel.Temps[0] = model.ScheduleVentilationTemp;

                    scheduleWndModel.Humis[0] = model.ScheduleVentilationHumi;
                }

                // Also runs in NONE mode, in which case the window model is updated without any
                // new values copied in.
                scheduleWndModel.Update();
            }
        }

        /// <summary>
        /// Opens the refrigeration step schedule. The mode is set before the window exists, because
        /// the first refresh and the three callbacks read it to choose the 380 block. Each call
        /// builds a new window and subscribes to it, so handlers never pile up on an old window.
        /// </summary>
        private void SettingCold_Schedule(object obj)
        {
            SelectedScheduleMode = SCHEDULE_MODE.REFRIGERATION;

            SetupWindows.Schedule_DayTempHumi10Steps wnd = new SetupWindows.Schedule_DayTempHumi10Steps();
            scheduleWndModel = wnd.GetModel();
            for (int i = 0; i < 10; ++i)
            {
                // All ten steps are editable in refrigeration.
                scheduleWndModel.UseSteps[i] = true;
            }
            // Owned by the application's owner window, so the modal dialog stays in front of it
            // and closes with it.
            wnd.Owner = XProtocolManager.Instance().Owner;
            wnd.OnSettingDuration += new SetupWindows.Schedule_DayTempHumi10Steps.SettingDuration(scheduleWnd_OnSettingDuration);
            wnd.OnSettingTemp += new SetupWindows.Schedule_DayTempHumi10Steps.SettingTemp(scheduleWnd_OnSettingTemp);
            wnd.OnSettingHumi += new SetupWindows.Schedule_DayTempHumi10Steps.SettingHumi(scheduleWnd_OnSettingHumi);

            // Fills the window with the current model values before it appears; later UpdateUI
            // calls keep it in step.
            RefreshColdSchedule();

            // ShowDialog blocks until the window closes. Edits reach the controller through the
            // three callbacks, not through a return value.
            wnd.ShowDialog();
        }

        /// <summary>
        /// Writes one step's humidity. Each step occupies three consecutive addresses: duration,
        /// temperature, then humidity. Step 4 in refrigeration gives 382 + 3·3 = 391, the same
        /// address ScheduleColdHumi4 writes. Steps outside 1 to 10 are ignored, and NONE mode
        /// writes nothing.
        /// </summary>
        private void scheduleWnd_OnSettingHumi(int step, string current)
        {
            if (step < 1 || step > 10)
                return;

            ushort addr;
            if (SelectedScheduleMode == SCHEDULE_MODE.REFRIGERATION)
            {
                addr = (ushort)(382 + (step - 1) * 3);
                SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi")), current, "%", addr, 10, Range2Str("0.0~95.0", "%"), 0, 95);
            }
            else if (SelectedScheduleMode == SCHEDULE_MODE.CURING)
            {
                // The curing block starts at 410, so step 1 humidity is 412 and step 10 is 412 +
                // 27 = 439.
                addr = (ushort)(412 + (step - 1) * 3);
                SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi")), current, "%", addr, 10, Range2Str("0.0~95.0", "%"), 0, 95);
            }
            else if (SelectedScheduleMode == SCHEDULE_MODE.VENTILATION)
            {
                // The ventilation block starts at 440. With only step 1 enabled this gives 442,
                // the address ScheduleVentilationHumi writes.
                addr = (ushort)(442 + (step - 1) * 3);
                SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi")), current, "%", addr, 10, Range2Str("0.0~95.0", "%"), 0, 95);
            }
        }

        /// <summary>
        /// Same layout as the humidity callback, one address lower. Step 1 temperature is 381, 411
        /// or 441 depending on the mode, and refrigeration step 10 is 381 + 27 = 408, matching
        /// ScheduleColdTemp10.
        /// </summary>
        private void scheduleWnd_OnSettingTemp(int step, string current)
        {
            if (step < 1 || step > 10)
                return;

            ushort addr;
            if (SelectedScheduleMode == SCHEDULE_MODE.REFRIGERATION)
            {
                addr = (ushort)(381 + (step - 1) * 3);
                SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("temper")), current, "℃", addr, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
            }
            else if (SelectedScheduleMode == SCHEDULE_MODE.CURING)
            {
                addr = (ushort)(411 + (step - 1) * 3);
                SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("temper")), current, "℃", addr, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
            }
            else if (SelectedScheduleMode == SCHEDULE_MODE.VENTILATION)
            {
                addr = (ushort)(441 + (step - 1) * 3);
                SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("temper")), current, "℃", addr, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
            }
        }

        /// <summary>
        /// Edits a step's run length through a days/hours dialog pre-filled from the model, then
        /// writes a single packed word at the step's first address. Nothing is sent when the dialog
        /// does not return true, and steps outside 1 to 10 return before any dialog is created.
        /// </summary>
        private void scheduleWnd_OnSettingDuration(int step, string current)
        {
            if (step < 1 || step > 10)
                return;

            // The dialog is created before the mode check, so in NONE mode it is built but never
            // shown.
            SetupWindows.SetupWnd_DaysHours wnd = new SetupWindows.SetupWnd_DaysHours();

            ushort addr;
            int value;
            if (SelectedScheduleMode == SCHEDULE_MODE.REFRIGERATION)
            {
                // step − 1 turns the 1-based step into the model's 0-based array index; the byte
                // casts keep only the low 8 bits of each stored value.
                wnd.Days = (byte)model.ScheduleColdRuntime_D[step - 1];
                wnd.Hours = (byte)model.ScheduleColdRuntime_H[step - 1];
                addr = (ushort)(380 + (step - 1) * 3);

                if (wnd.ShowDialog().Value)
                {
                    // Days go in the high byte and hours in the low byte. For 3 days 12 hours, 3
                    // << 8 | 12 = 768 + 12 = 780 (0x030C), which is sent to 380 for refrigeration
                    // step 1.
                    value = wnd.Days << 8 | wnd.Hours;
                    SetValueForController(addr, value);
                }
            }
            else if (SelectedScheduleMode == SCHEDULE_MODE.CURING)
            {
                // Curing reads the ScheduleCuringRuntime arrays and writes to 410 + 3·(step − 1),
                // so step 2 goes to 413.
                wnd.Days = (byte)model.ScheduleCuringRuntime_D[step - 1];
                wnd.Hours = (byte)model.ScheduleCuringRuntime_H[step - 1];
                addr = (ushort)(410 + (step - 1) * 3);

                if (wnd.ShowDialog().Value)
                {
                    value = wnd.Days << 8 | wnd.Hours;
                    SetValueForController(addr, value);
                }
            }
            else if (SelectedScheduleMode == SCHEDULE_MODE.VENTILATION)
            {
                // Ventilation keeps scalar runtime fields, so step plays no part in the read; with
                // step 1 the write goes to 440.
                wnd.Days = (byte)model.ScheduleVentilationRuntime_D;
                wnd.Hours = (byte)model.ScheduleVentilationRuntime_H;
                addr = (ushort)(440 + (step - 1) * 3);

                if (wnd.ShowDialog().Value)
                {
                    value = wnd.Days << 8 | wnd.Hours;
                    SetValueForController(addr, value);
                }
            }
        }

        #endregion

        #region Curing Run Setting

        /// <summary>
        /// Curing target temperature at 360, with the same −20.0 to 80.0 ℃ bounds as refrigeration.
        /// </summary>
        private void Curing_Temp(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "℃", 360, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Curing humidity target at 361; the ventilation humidity target follows at 362.
        /// </summary>
        private void Curing_Humi(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "%", 361, 10, Range2Str("0~95.0", "%"), 0, 95);
        }

        /// <summary>
        /// The curing deviations occupy 365 to 369 in this order: cooling 365, heating 366,
        /// humidifying 367, cooling dehumidifying 368, ventilation dehumidifying 369. This is not
        /// the order in which the handlers appear here.
        /// </summary>
        private void Curing_VentilationDehumiDev(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "%", 369, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void Curing_CooilngDev(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "℃", 365, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void Curing_HeatingDev(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "℃", 366, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void Curing_CoolingDehumiDev(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "%", 368, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void Curing_HumiDev(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "%", 367, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// Same as SettingCold_Schedule but in CURING mode, so the first refresh and the callbacks
        /// use the curing arrays and the 410 block.
        /// </summary>
        private void Curing_Schedule(object obj)
        {
            SelectedScheduleMode = SCHEDULE_MODE.CURING;

            SetupWindows.Schedule_DayTempHumi10Steps wnd = new SetupWindows.Schedule_DayTempHumi10Steps();
            scheduleWndModel = wnd.GetModel();
            for (int i = 0; i < 10; ++i)
            {
                scheduleWndModel.UseSteps[i] = true;
            }
            wnd.Owner = XProtocolManager.Instance().Owner;
            wnd.OnSettingDuration += new SetupWindows.Schedule_DayTempHumi10Steps.SettingDuration(scheduleWnd_OnSettingDuration);
            wnd.OnSettingTemp += new SetupWindows.Schedule_DayTempHumi10Steps.SettingTemp(scheduleWnd_OnSettingTemp);
            wnd.OnSettingHumi += new SetupWindows.Schedule_DayTempHumi10Steps.SettingHumi(scheduleWnd_OnSettingHumi);

            RefreshColdSchedule();

            wnd.ShowDialog();
        }

        #endregion

        #region Setting Ventilation Run
        /// <summary>
        /// Ventilation humidity target at 362. Its humidifying and dehumidifying deviations sit at
        /// 370 and 371, right after the curing deviations.
        /// </summary>
        private void SettingVentilation_Humi(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "%", 362, 10, Range2Str("0~95.0", "%"), 0, 95);
        }

        private void SettingVentilation_DehumiDev(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "%", 371, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void SettingVentilation_HumiDev(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue(ctrl, "%", 370, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// Opens the step window in ventilation mode with only step 1 usable. Steps 2 to 10 are
        /// turned off to match the model's single set of ventilation runtime, temperature and
        /// humidity fields.
        /// </summary>
        private void SettingVentilation_Schedule(object obj)
        {
            SelectedScheduleMode = SCHEDULE_MODE.VENTILATION;

            SetupWindows.Schedule_DayTempHumi10Steps wnd = new SetupWindows.Schedule_DayTempHumi10Steps();
            scheduleWndModel = wnd.GetModel();

            scheduleWndModel.UseSteps[0] = true;
            for (int i = 1; i < 10; ++i)
            {
                scheduleWndModel.UseSteps[i] = false;
            }
            wnd.Owner = XProtocolManager.Instance().Owner;
            wnd.OnSettingDuration += new SetupWindows.Schedule_DayTempHumi10Steps.SettingDuration(scheduleWnd_OnSettingDuration);
            wnd.OnSettingTemp += new SetupWindows.Schedule_DayTempHumi10Steps.SettingTemp(scheduleWnd_OnSettingTemp);
            wnd.OnSettingHumi += new SetupWindows.Schedule_DayTempHumi10Steps.SettingHumi(scheduleWnd_OnSettingHumi);

            RefreshColdSchedule();

            wnd.ShowDialog();
        }

        #endregion

        #region Parameter Setting
        /// <summary>
        /// Delay at 267. The SingleMatchedValue variant adds 0, labelled "unused", as an extra
        /// choice beside the 1 to 250 s range. The last argument tells whether the current value,
        /// recent_data[67], already equals that special value.
        /// </summary>
        private void Param_OutageRecovery(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 267, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        /// <summary>
        /// Stop delay at 268 follows the same pattern, reading recent_data[68].
        /// </summary>
        private void Param_StopDelay(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 268, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        /// <summary>
        /// Cooling delay at 269, with its current value at recent_data[69].
        /// </summary>
        private void Param_CoolingDelay(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 269, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        /// <summary>
        /// Curing heater delay at 270, with its current value at recent_data[70].
        /// </summary>
        private void Param_CuringHeaterDelay(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 270, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        /// <summary>
        /// Humidifier delay at 271, with its current value at recent_data[71].
        /// </summary>
        private void Param_HumiDelay(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 271, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        /// <summary>
        /// Fan switching delay at 272, with its current value at recent_data[72].
        /// </summary>
        private void Param_FanSwitchingDelay(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 272, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[72] == 0);
        }

        /// <summary>
        /// Compressor delay at 273 uses the plain parameter helper, so only 1 to 250 s is offered
        /// and there is no "unused" entry.
        /// </summary>
        private void Param_CompDelay(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, Res2Str("sec"), 273, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Pump-down time at 274, with 0 as "unused" like the delays at 267 to 272.
        /// </summary>
        private void Param_PumpDown(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 274, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[74] == 0);
        }

        #endregion

        #region Option Setting
        /// <summary>
        /// Humidity mode at 276: 0 means unused and 1 to 3 are the three run modes, each one higher
        /// than in the run-mode list at 277.
        /// </summary>
        private void OS_HumiMode(object obj)
        {
            Button ctrl = obj as Button;

            SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();
            itemList.Add(0, Res2Str("unused"));
            itemList.Add(1, Res2Str("refrigeration"));
            itemList.Add(2, Res2Str("curing"));
            itemList.Add(3, Res2Str("ventilation"));

            SetupControllerListValue(ctrl, controller.recent_data[76], 276, true, itemList);
        }

        /// <summary>
        /// Airblowing type at 278: 0 always, 1 interlock2, 2 cycle, with the current value from
        /// recent_data[78].
        /// </summary>
        private void OS_AirblowingType(object obj)
        {
            Button ctrl = obj as Button;

            SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();
            itemList.Add(0, Res2Str("always"));
            itemList.Add(1, Res2Str("interlock2"));
            itemList.Add(2, Res2Str("cycle"));

            SetupControllerListValue(ctrl, controller.recent_data[78], 278, true, itemList);
        }

        /// <summary>
        /// Airblowing cycle at 279, whole minutes from 1 to 60.
        /// </summary>
        private void OS_AirblowingCycle(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, Res2Str("minute"), 279, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// Airblowing cycle stop at 280, with the same 1 to 60 minute range as the cycle.
        /// </summary>
        private void OS_AirblowingCycleStop(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, Res2Str("minute"), 280, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// Damper 1 runtime at 281 uses scale 10 and 0.1 to 10.0 s, while damper 2 at 282 uses
        /// scale 1 and 1 to 60 s. The two handlers are not interchangeable.
        /// </summary>
        private void OS_Damper1Runtime(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, Res2Str("sec"), 281, 10, Range2Str("0.1~10.0", Res2Str("sec")), 0.1, 10);
        }

        private void OS_Damper2Runtime(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, Res2Str("sec"), 282, 1, Range2Str("1~60", Res2Str("sec")), 1, 60);
        }

        /// <summary>
        /// Dehumidifying type at 283: 0 unused, 1 cooling.
        /// </summary>
        private void OS_DehumiType(object obj)
        {
            Button ctrl = obj as Button;

            SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();
            itemList.Add(0, Res2Str("unused"));
            itemList.Add(1, Res2Str("cooling"));

            SetupControllerListValue(ctrl, controller.recent_data[83], 283, true, itemList);
        }

        /// <summary>
        /// Circular fan mode at 358, with its current value at recent_data[158].
        /// </summary>
        private void OS_CircularFanRunMode(object obj)
        {
            Button ctrl = obj as Button;

            SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();
            itemList.Add(0, Res2Str("manual"));
            itemList.Add(1, Res2Str("interlock2"));

            SetupControllerListValue(ctrl, controller.recent_data[158], 358, true, itemList);
        }

        /// <summary>
        /// Mode after curing at 372: 0 stop, 1 automatic refrigeration, with its current value at
        /// recent_data[172].
        /// </summary>
        private void OS_ModeAfterCuring(object obj)
        {
            Button ctrl = obj as Button;

            SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();
 
            itemList.Add(0, Res2Str("stop"));
            itemList.Add(1, Res2Str("auto_refrigeration"));

            SetupControllerListValue(ctrl, controller.recent_data[172], 372, true, itemList);
        }

        #endregion

        #region Defrost

        /// <summary>
        /// Defrost method at 284, with four choices numbered 0 to 3.
        /// </summary>
        private void Defrost_RunType(object obj)
        {
            Button ctrl = obj as Button;

            SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();

            itemList.Add(0, Res2Str("unused"));
            itemList.Add(1, Res2Str("natural"));
            itemList.Add(2, Res2Str("heater"));
            itemList.Add(3, Res2Str("hotgas"));

            SetupControllerListValue(ctrl, controller.recent_data[84], 284, true, itemList);
        }

        /// <summary>
        /// Start condition at 285: 0 cycle, 1 time, 2 compressor run time.
        /// </summary>
        private void Defrost_StartCondition(object obj)
        {
            Button ctrl = obj as Button;

            SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();
            itemList.Add(0, Res2Str("cycle"));
            itemList.Add(1, Res2Str("time"));
            itemList.Add(2, Res2Str("comp_run_time"));

            SetupControllerListValue(ctrl, controller.recent_data[85], 285, true, itemList);
        }

        /// <summary>
        /// Start cycle at 287, whole hours from 1 to 24.
        /// </summary>
        private void Defrost_StartCycle(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, Res2Str("hours"), 287, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        /// <summary>
        /// Time-mode step count at 289, from 1 to 10. This is the same span as the ten schedule
        /// slots that ChangeDefrostTime writes at 290 to 299.
        /// </summary>
        private void Defrost_TimeModeStep(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, Res2Str("step"), 289, 1, Range2Str("1~10", Res2Str("step")), 1, 10);
        }

        /// <summary>
        /// Run time at 300, from 1 to 60 minutes. UpdateUI reads this same address and passes it to
        /// all ten chart slots.
        /// </summary>
        private void Defrost_RunTime(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, Res2Str("minute"), 300, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// Post-defrost delays at 302 to 304 take 0 as "unused"; their current values are at
        /// recent_data[102] to [104].
        /// </summary>
        private void Defrost_AirblowingDelayAfterDefrost(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void Defrost_CoolingDelayAfterDefrost(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void Defrost_HighTempDelayAfterDefrost(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        /// <summary>
        /// Builds a new chart dialog on each call, set up for ten slots, equipment number 0 and
        /// this controller's converter and controller IDs, then shows it modally. Storing it in
        /// defrostScheduleWnd lets UpdateUI feed the chart while it is open; the field is cleared
        /// once ShowDialog returns.
        /// </summary>
        private void DefrostSchedule(object obj)
        {
            defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);

            // Slot edits made in the chart come back through ChangeDefrostTime as a byte buffer.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.ShowDialog();

            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Refuses any change while the controller is running and shows an error box instead.
        /// Otherwise it decodes the buffer, and only bytes 4, 5 and 6 (slot number, hour, minute)
        /// decide what is written.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                ushort addr;

                ushort des_no = 0;
                byte gress_addr_h = 0;
                byte gress_addr_l = 0;
                byte schedul_no = 0;
                byte sc_h = 0;
                byte sc_m = 0;

                // BitConverter reads bytes 0 and 1 in the host's byte order.
                des_no = BitConverter.ToUInt16(buffer, 0);
                gress_addr_h = buffer[2];
                gress_addr_l = buffer[3];
                schedul_no = buffer[4];
                sc_h = buffer[5];
                sc_m = buffer[6];

                addr = 0;

                // Slot n maps to 289 + n, so slots 1 to 10 land on 290 to 299. Any other slot
                // number leaves addr at 0, and the check below then sends nothing.
                switch (schedul_no)
                {
                    case 1:
                        addr = 290;
                        break;
                    case 2:
                        addr = 291;
                        break;
                    case 3:
                        addr = 292;
                        break;
                    case 4:
                        addr = 293;
                        break;
                    case 5:
                        addr = 294;
                        break;
                    case 6:
                        addr = 295;
                        break;
                    case 7:
                        addr = 296;
                        break;
                    case 8:
                        addr = 297;
                        break;
                    case 9:
                        addr = 298;
                        break;
                    case 10:
                        addr = 299;
                        break;
                    default:
                        break;
                }

                if (addr != 0)
                {
                    // Hour goes in the high byte and minute in the low byte. For 06:30, 6 << 8 |
                    // 30 = 1536 + 30 = 1566 (0x061E), the same packing the step durations use for
                    // days and hours.
                    int value = sc_h << 8 | sc_m;

                    SetValueForController(addr, value);
                }
            }
        }

        #endregion

        #region Sensor Setting

        /// <summary>
        /// Temperature sensor offset at 311, from −20.0 to 20.0 ℃ with one decimal place via scale
        /// 10.
        /// </summary>
        private void Sensor_STHTempCal(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 311, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// Humidity sensor offset at 312, with the same −20.0 to 20.0 bounds in %.
        /// </summary>
        private void Sensor_STHHumiCal(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 312, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }



        #endregion

        #region AMO Setting

        /// <summary>
        /// Shared by the four analog-output handlers. It offers the same eight functions, numbered
        /// 0 to 7, writes the choice to address and reads the current choice from
        /// recent_data[idx_recent_data]. Callers pass an index equal to the address minus 200, such
        /// as 113 for 313.
        /// </summary>
        private void SettingAO(Button btn, int idx_recent_data, ushort address)
        {
            SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();
            itemList.Add(0, Res2Str("unused"));
            itemList.Add(1, Res2Str("cooling"));
            itemList.Add(2, Res2Str("curing_heating"));
            itemList.Add(3, Res2Str("humidify"));
            itemList.Add(4, Res2Str("dehumi"));
            itemList.Add(5, Res2Str("temper_record"));
            itemList.Add(6, Res2Str("humi_record"));
            itemList.Add(7, Res2Str("air_blow"));

            SetupControllerListValue(btn, controller.recent_data[idx_recent_data], address, true, itemList);

        }

        /// <summary>
        /// Output 1 uses index 113 and address 313; outputs 2 to 4 raise both numbers by one each.
        /// </summary>
        private void SettingAO1(object obj)
        {
            Button ctrl = obj as Button;
            SettingAO(ctrl, 113, 313);
        }

        private void SettingAO2(object obj)
        {
            Button ctrl = obj as Button;
            SettingAO(ctrl, 114, 314);
        }

        private void SettingAO3(object obj)
        {
            Button ctrl = obj as Button;
            SettingAO(ctrl, 115, 315);
        }

        private void SettingAO4(object obj)
        {
            Button ctrl = obj as Button;
            SettingAO(ctrl, 116, 316);
        }

        /// <summary>
        /// Output calibrations at 317 to 320, in the same order as the outputs at 313 to 316, whole
        /// percent from −20 to 20 with scale 1.
        /// </summary>
        private void SettingAO1Cal(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 317, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void SettingAO2Cal(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 318, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void SettingAO3Cal(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 319, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void SettingAO4Cal(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 320, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        /// <summary>
        /// Temperature lower and upper record limits at 321 and 322, from −20.0 to 80.0 ℃ with
        /// scale 10.
        /// </summary>
        private void AORecord_TempLowerLimit(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 321, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void AORecord_TempUpperLimit(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 322, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Humidity record limits at 323 and 324 accept the full 0.0 to 100.0 %, wider than the 95
        /// % cap on humidity targets.
        /// </summary>
        private void AORecord_HumiLowerLimit(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 323, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void AORecord_HumiUpperLimit(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 324, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        #endregion

        #region Overheat Delay Sensing Setting

        /// <summary>
        /// Sensing delays at 326 to 335 all accept 1 to 250 s plus 0 as "unused". Each reads
        /// recent_data at its address minus 200, such as 126 for 326.
        /// </summary>
        private void DISensingTime_FanForwardOverheat(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 326, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        private void DISensingTime_FanReverseOverheat(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 327, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[127] == 0);
        }

        private void DISensingTime_CuringHeaterOverheat(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 328, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[128] == 0);
        }

        private void DISensingTime_CompOverheat(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 329, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[129] == 0);
        }

        /// <summary>
        /// Low-pressure sensing delay at 330, with its current value at recent_data[130].
        /// </summary>
        private void DISensingTime_LP(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 330, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[130] == 0);
        }

        /// <summary>
        /// High-pressure sensing delay at 331, with its current value at recent_data[131].
        /// </summary>
        private void DISensingTime_HP(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 331, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[131] == 0);
        }

        private void DISensingTime_OP(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 332, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[132] == 0);
        }

        private void DISensingTime_CircularFanOverheat(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 333, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[133] == 0);
        }

        private void DISensingTime_SupercoolingTC(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 334, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[134] == 0);
        }

        /// <summary>
        /// Remote input sensing delay at 335, the last of the block, with its current value at
        /// recent_data[135].
        /// </summary>
        private void DISensingTime_Remote(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("sec"), 335, 1, Range2Str("1~250", Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[135] == 0);
        }
        #endregion

        #region Alarm Setting

        /// <summary>
        /// Low temperature alarm at 339. Its "unused" value is −201 rather than 0, whereas 0 lies
        /// inside the −20 to 80 ℃ range and would be an ordinary threshold. The last argument
        /// checks recent_data[139] against −201.
        /// </summary>
        private void AlarmSetting_LowTemp(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, "℃", 339, 10, Range2Str("-20.0~80.0", "℃"), -20, 80
                , true, -201, Res2Str("unused"), controller.recent_data[139] == -201);
        }

        /// <summary>
        /// High temperature alarm at 340 uses the same −201 marker, checked against
        /// recent_data[140].
        /// </summary>
        private void AlarmSetting_HighTemp(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, "℃", 340, 10, Range2Str("-20.0~80.0", "℃"), -20, 80
                , true, -201, Res2Str("unused"), controller.recent_data[140] == -201);
        }

        /// <summary>
        /// Humidity alarms can use 0 as "unused" because their range starts at 0.1, so 0 never
        /// clashes with a real threshold.
        /// </summary>
        private void AlarmSetting_LowHumi(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, "%", 341, 10, Range2Str("0.1~100.0", "%"), 0.1, 100
                , true, 0, Res2Str("unused"), controller.recent_data[141] == 0);
        }

        private void AlarmSetting_HighHumi(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, "%", 342, 10, Range2Str("0.1~100.0", "%"), 0.1, 100
                , true, 0, Res2Str("unused"), controller.recent_data[142] == 0);
        }

        /// <summary>
        /// Low-pressure instability count at 343: whole numbers from 1 to 20, with 0 as "unused".
        /// </summary>
        private void AlarmSetting_LPUnstable(object obj)
        {
            Button ctrl = obj as Button;

            SetupControllerValue_SingleMatchedValue(ctrl, Res2Str("count"), 343, 1, Range2Str("1~20", Res2Str("count")), 1, 20
                , true, 0, Res2Str("unused"), controller.recent_data[143] == 0);
        }


        #endregion

        #region COLD SCHEDULE RUNTIME TEMP & HUMI

        /// <summary>
        /// Bound to Command_ScheduleColdRuntime[0] but takes no action. Step runtimes are written
        /// by scheduleWnd_OnSettingDuration as a packed days/hours word at 380 + 3·(step − 1).
        /// </summary>
        private void ScheduleColdRuntime1(object obj)
        {
        }

        /// <summary>
        /// Takes no action, like the first runtime handler.
        /// </summary>
        private void ScheduleColdRuntime2(object obj)
        {
        }

        private void ScheduleColdRuntime3(object obj)
        {
        }

        private void ScheduleColdRuntime4(object obj)
        {
        }

        private void ScheduleColdRuntime5(object obj)
        {
        }

        private void ScheduleColdRuntime6(object obj)
        {
        }


        private void ScheduleColdRuntime7(object obj)
        {
        }


        private void ScheduleColdRuntime8(object obj)
        {
        }


        private void ScheduleColdRuntime9(object obj)
        {
        }

        private void ScheduleColdRuntime10(object obj)
        {
        }

        /// <summary>
        /// Step temperatures sit at every third address starting from 381: step n is 381 + 3·(n −
        /// 1), so step 2 is 384. These are the same addresses scheduleWnd_OnSettingTemp writes in
        /// refrigeration mode.
        /// </summary>
        private void ScheduleColdTemp1(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 381, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleColdTemp2(object obj)
        {
            Button ctrl = obj as Button;

            // Step 2 temperature at 384 = 381 + 3.
            ParameterSetupControllerValue(ctrl, "℃", 384, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleColdTemp3(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 387, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleColdTemp4(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 390, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleColdTemp5(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 393, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleColdTemp6(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 396, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleColdTemp7(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 399, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleColdTemp8(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 402, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }


        private void ScheduleColdTemp9(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 405, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }


        private void ScheduleColdTemp10(object obj)
        {
            Button ctrl = obj as Button;

            // Step 10 temperature at 408 = 381 + 27, the last temperature in the refrigeration
            // block.
            ParameterSetupControllerValue(ctrl, "℃", 408, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }


        /// <summary>
        /// Step humidities follow each temperature, at 382 + 3·(n − 1); step 1 is 382.
        /// </summary>
        private void ScheduleColdHumi1(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 382, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleColdHumi2(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 385, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleColdHumi3(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 388, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleColdHumi4(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 391, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleColdHumi5(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 394, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleColdHumi6(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 397, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleColdHumi7(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 400, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleColdHumi8(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 403, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }


        private void ScheduleColdHumi9(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 406, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }


        private void ScheduleColdHumi10(object obj)
        {
            Button ctrl = obj as Button;

            // Step 10 humidity at 409 = 382 + 27, the last address of the refrigeration block
            // before curing starts at 410.
            ParameterSetupControllerValue(ctrl, "%", 409, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        #endregion

        #region CURING SCHEDULE RUNTIME TEMP & HUMI

        /// <summary>
        /// Like the refrigeration runtime handlers, the curing runtime handlers take no action;
        /// durations go through scheduleWnd_OnSettingDuration at 410 + 3·(step − 1).
        /// </summary>
        private void ScheduleCuringRuntime1(object obj)
        {
        }

        private void ScheduleCuringRuntime2(object obj)
        {
        }

        private void ScheduleCuringRuntime3(object obj)
        {
        }

        private void ScheduleCuringRuntime4(object obj)
        {
        }

        private void ScheduleCuringRuntime5(object obj)
        {
        }

        private void ScheduleCuringRuntime6(object obj)
        {
        }


        private void ScheduleCuringRuntime7(object obj)
        {
        }


        private void ScheduleCuringRuntime8(object obj)
        {
        }


        private void ScheduleCuringRuntime9(object obj)
        {
        }

        private void ScheduleCuringRuntime10(object obj)
        {
        }

        /// <summary>
        /// Curing step temperatures start at 411 and rise by three per step; step 5 is 411 + 12 =
        /// 423.
        /// </summary>
        private void ScheduleCuringTemp1(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 411, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleCuringTemp2(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 414, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleCuringTemp3(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 417, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleCuringTemp4(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 420, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleCuringTemp5(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 423, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleCuringTemp6(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 426, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleCuringTemp7(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 429, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void ScheduleCuringTemp8(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 432, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }


        private void ScheduleCuringTemp9(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 435, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }


        private void ScheduleCuringTemp10(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 438, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }


        /// <summary>
        /// Curing step humidities start at 412. Step 10 is 439, the last address before the
        /// ventilation block at 440.
        /// </summary>
        private void ScheduleCuringHumi1(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 412, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleCuringHumi2(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 415, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleCuringHumi3(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 418, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleCuringHumi4(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 421, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleCuringHumi5(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 424, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleCuringHumi6(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 427, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleCuringHumi7(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 430, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        private void ScheduleCuringHumi8(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 433, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }


        private void ScheduleCuringHumi9(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 436, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }


        private void ScheduleCuringHumi10(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 439, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }

        #endregion

        #region VENTILATION SCHEDULE RUNTIME TEMP & HUMI

        /// <summary>
        /// Takes no action. The ventilation runtime is written at 440 by
        /// scheduleWnd_OnSettingDuration.
        /// </summary>
        private void ScheduleVentilationRuntime(object obj)
        {
        }

        /// <summary>
        /// Writes 441, the same address the step window uses for ventilation step 1 temperature.
        /// </summary>
        private void ScheduleVentilationTemp(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "℃", 441, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Writes 442, the same address the step window uses for ventilation step 1 humidity.
        /// </summary>
        private void ScheduleVentilationHumi(object obj)
        {
            Button ctrl = obj as Button;

            ParameterSetupControllerValue(ctrl, "%", 442, 10, Range2Str("0.0~95.0", "%"), 0, 95);
        }


        #endregion

        #endregion

        #endregion

    }
}
