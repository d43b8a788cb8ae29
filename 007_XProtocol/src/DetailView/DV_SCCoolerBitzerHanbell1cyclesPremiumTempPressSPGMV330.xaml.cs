/*
 * Drives a WPF detail panel for one screw-compressor cooler controller. Each incoming frame goes
 * through UpdateUI into the model declared in the XAML resources and then into named parts of the
 * animation. Each setup button opens a value or list editor through helpers such as
 * SetupControllerValue, passing a register address, the current value and the allowed range. The
 * current raw value is read from controller.recent_data at the setup address minus 200. Bounds for
 * the staging run/stop thresholds come from the neighbouring thresholds held in the model. While
 * the defrost schedule dialog is open, UpdateUI refreshes it, and its edits come back through
 * ChangeDefrostTime.
 */
using Common;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Util;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using XControls;
using static XProtocol.DetailView.Models.DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model;

namespace XProtocol.DetailView
{
    // DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330.xaml에 대한 상호 작용 논리
    public partial class DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330 : BaseDetailView
    {
        /// <summary>
        /// View model taken from the XAML resource named "model" in Init. UpdateUI, the setup
        /// handlers that read current settings, and InitializeUI all go through it, so it must be
        /// assigned before any of them run.
        /// </summary>
        private DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model model;
        /// <summary>
        /// Non-null only while the defrost schedule dialog is open. It is created in
        /// btnSetupDefrostSchedule_Click and set back to null once ShowDialog returns, so UpdateUI
        /// feeds times into the chart only during that window's lifetime.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;

        // Initialization
        public DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330()
        {
            // InitializeComponent loads the XAML resources, so it has to run before Init, which
            // reads the model from them.
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Assigns the controller before Init so Init can copy its Name into the model. The
        /// parameterless constructor leaves controller unset, and Init then skips that step.
        /// </summary>
        public DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330(Controller ctrl, String controllerName)
        {
            InitializeComponent();
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Signature used to post ShowUI again onto the element's own dispatcher.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, Boolean b);
        /// <summary>
        /// Shows or collapses an element from any thread. On the owning thread it sets Visibility
        /// directly. From any other thread it queues the same call with BeginInvoke and returns at
        /// once, so the change takes effect later on the UI thread. Collapsed, unlike Hidden, also
        /// takes the element out of layout.
        /// </summary>
        public void ShowUI(UIElement el, Boolean b)
        {
            if (el.CheckAccess() == true)
            {
                if (b == true) el.Visibility = Visibility.Visible;
                else el.Visibility = Visibility.Collapsed;
            }
            else el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), new object[] { el, b });
        }

        private void Init()
        {
            // Uses the instance declared in the XAML resources, so the code-behind works on the
            // same object the markup declares instead of creating a second one.
            model = this.Resources["model"] as DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model;
            if (controller != null) model.ControllerName = controller.Name;
        }

        public override void UpdateUI(byte[] data)
        {
            // The model parses the frame first, so the DO_ flags read below come from this frame
            // and not the previous one.
            model.Update(data);

            // Each UpdateAnimation call switches one named part of the "ani" drawing on or off
            // from a single digital-output flag.
            UpdateAnimation(ani, "Defrost", model.DO_Defrost);
            UpdateAnimation(ani, "Evaporator", model.DO_Fan);
            UpdateAnimation(ani, "SolenoidValve", model.DO_SV);
            // The compressor part runs when any of the three compressor outputs (DO_CMain, DO_CY,
            // DO_CD) is on. The pipe part uses the same condition, so the two always animate
            // together.
            UpdateAnimation(ani, "Compressor", model.DO_CMain || model.DO_CY || model.DO_CD);
            UpdateAnimation(ani, "Pipe", model.DO_CMain || model.DO_CY || model.DO_CD);
            // The condenser animates when any of the four condenser fan outputs is on.
            UpdateAnimation(ani, "Condensor", model.DO_CF1 || model.DO_CF2 || model.DO_CF3 || model.DO_CF4);

            // Null except while the schedule dialog is shown modally. The check keeps frames that
            // arrive at other times from touching a window that is not open.
            if (defrostScheduleWnd != null)
            {
                // Bytes 4 and 6 of the raw frame are handed to the chart as its current time.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);
                // Steps 1 to 10 each take their hour and minute from the model, cast to Byte. The
                // last argument is the same frame byte, data[266] widened to UInt16, for all ten
                // steps.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (Byte)model.DefrostCount_Step1Hour, (Byte)model.DefrostCount_Step1Min, (UInt16)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (Byte)model.DefrostCount_Step2Hour, (Byte)model.DefrostCount_Step2Min, (UInt16)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (Byte)model.DefrostCount_Step3Hour, (Byte)model.DefrostCount_Step3Min, (UInt16)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (Byte)model.DefrostCount_Step4Hour, (Byte)model.DefrostCount_Step4Min, (UInt16)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (Byte)model.DefrostCount_Step5Hour, (Byte)model.DefrostCount_Step5Min, (UInt16)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (Byte)model.DefrostCount_Step6Hour, (Byte)model.DefrostCount_Step6Min, (UInt16)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (Byte)model.DefrostCount_Step7Hour, (Byte)model.DefrostCount_Step7Min, (UInt16)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (Byte)model.DefrostCount_Step8Hour, (Byte)model.DefrostCount_Step8Min, (UInt16)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (Byte)model.DefrostCount_Step9Hour, (Byte)model.DefrostCount_Step9Min, (UInt16)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (Byte)model.DefrostCount_Step10Hour, (Byte)model.DefrostCount_Step10Min, (UInt16)data[266]);
            }
        }

        #region Events
        // 파워 버튼 클릭
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is nothing to send to. An error box with the localised
            // control_invalid_controller text is shown and the handler stops before any setup
            // call.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Sends address 244 with the current value from recent_data[44], following the
            // address-minus-200 indexing used by the handlers here. The final argument is 1.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        // 강제제상 버튼 클릭
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Uses the same address and current value as the power button. Instead of a value of
            // 1, it passes the IN member of ENUM_FORCED_DEFROSTING_TYPE, cast to byte, to the
            // defrost setup helper.
            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], (byte)ENUM_FORCED_DEFROSTING_TYPE.IN);
        }

        /// <summary>
        /// Edits the 50% run threshold at address 258. The lower bound is the base setpoint plus
        /// 0.1: Setting_LP in the pressure modes, Setting_Temp in temperature mode. The upper bound
        /// is the current 75% stop value, which keeps base &lt; 50% run ≤ 75% stop. Example: LP 2.0
        /// and 75% stop 3.5 give the range 2.1~3.5 bar. A ControlType outside the three named cases
        /// opens no editor.
        /// </summary>
        private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
        {
            String strRange;

            // TEMP_PRESS shares the pressure branch, so in that mode the staging thresholds are
            // edited in bar.
            if (model.ControlType == CONTROL_TYPE.PRESSURE || model.ControlType == CONTROL_TYPE.TEMP_PRESS)
            {
                strRange = Range2Str(String.Format("{0:F1}~{1:F1}", model.Setting_LP + 0.1, model.Setting_75_50_Stop), "bar");

                // The 10.0 that follows the address goes with one-decimal (F1) values.
                // Whole-number settings further down pass 1.0 in the same position.
                SetupControllerValue(Res2Str("fifty_percent_run"), String.Format("{0:F1}bar", model.Setting_50_10_Run), "bar", 258, 10.0, strRange, model.Setting_LP + 0.1, model.Setting_75_50_Stop);
            }
            else if (model.ControlType == CONTROL_TYPE.TEMPERATURE)
            {
                strRange = Range2Str(String.Format("{0:F1}~{1:F1}", model.Setting_Temp + 0.1, model.Setting_75_50_Stop), "℃");

                SetupControllerValue(Res2Str("fifty_percent_run"), String.Format("{0:F1}bar", model.Setting_50_10_Run), "℃", 258, 10.0, strRange, model.Setting_Temp + 0.1, model.Setting_75_50_Stop);
            }
        }
        /// <summary>
        /// Address 259. Bounded below by the 50% run value and above by the 75% run value minus
        /// 0.1, so the 75% stop may equal the 50% run but must stay under the 75% run. Example: 50%
        /// run 3.0 and 75% run 4.0 give 3.0~3.9.
        /// </summary>
        private void btnSetup75Stop_Click(object sender, RoutedEventArgs e)
        {
            String strRange;

            if (model.ControlType == CONTROL_TYPE.PRESSURE || model.ControlType == CONTROL_TYPE.TEMP_PRESS)
            {
                strRange = Range2Str(String.Format("{0:F1}~{1:F1}", model.Setting_50_10_Run, model.Setting_75_50_Run - 0.1), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), String.Format("{0:F1}bar", model.Setting_75_50_Stop), "bar", 259, 10.0, strRange, model.Setting_50_10_Run, model.Setting_75_50_Run - 0.1);
            }
            else if (model.ControlType == CONTROL_TYPE.TEMPERATURE)
            {
                strRange = Range2Str(String.Format("{0:F1}~{1:F1}", model.Setting_50_10_Run, model.Setting_75_50_Run - 0.1), "℃");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), String.Format("{0:F1}bar", model.Setting_75_50_Stop), "℃", 259, 10.0, strRange, model.Setting_50_10_Run, model.Setting_75_50_Run - 0.1);
            }
        }
        /// <summary>
        /// Address 260. Bounded by the 75% stop plus 0.1 and the 100% stop value, so each run
        /// threshold sits strictly above its own stop.
        /// </summary>
        private void btnSetup75Run_Click(object sender, RoutedEventArgs e)
        {
            String strRange;

            if (model.ControlType == CONTROL_TYPE.PRESSURE || model.ControlType == CONTROL_TYPE.TEMP_PRESS)
            {
                strRange = Range2Str(String.Format("{0:F1}~{1:F1}", model.Setting_75_50_Stop + 0.1, model.Setting_100_Stop), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), String.Format("{0:F1}bar", model.Setting_75_50_Run), "bar", 260, 10.0, strRange, model.Setting_75_50_Stop + 0.1, model.Setting_100_Stop);
            }
            else if (model.ControlType == CONTROL_TYPE.TEMPERATURE)
            {
                strRange = Range2Str(String.Format("{0:F1}~{1:F1}", model.Setting_75_50_Stop + 0.1, model.Setting_100_Stop), "℃");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), String.Format("{0:F1}bar", model.Setting_75_50_Run), "℃", 260, 10.0, strRange, model.Setting_75_50_Stop + 0.1, model.Setting_100_Stop);
            }
        }
        /// <summary>
        /// Address 261. Bounded by the 75% run value and the 100% run value minus 0.1, the same
        /// rule as the 75% stop one stage higher. Example: 75% run 4.0 and 100% run 5.0 give
        /// 4.0~4.9.
        /// </summary>
        private void btnSetup100Stop_Click(object sender, RoutedEventArgs e)
        {
            String strRange;

            if (model.ControlType == CONTROL_TYPE.PRESSURE || model.ControlType == CONTROL_TYPE.TEMP_PRESS)
            {
                strRange = Range2Str(String.Format("{0:F1}~{1:F1}", model.Setting_75_50_Run, model.Setting_100_Run - 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), String.Format("{0:F1}bar", model.Setting_100_Stop), "bar", 261, 10.0, strRange, model.Setting_75_50_Run, model.Setting_100_Run - 0.1);
            }
            else if (model.ControlType == CONTROL_TYPE.TEMPERATURE)
            {
                strRange = Range2Str(String.Format("{0:F1}~{1:F1}", model.Setting_75_50_Run, model.Setting_100_Run - 0.1), "℃");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), String.Format("{0:F1}bar", model.Setting_100_Stop), "℃", 261, 10.0, strRange, model.Setting_75_50_Run, model.Setting_100_Run - 0.1);
            }
        }
        /// <summary>
        /// Address 262, the top of the chain. The lower bound is the 100% stop plus 0.1. The upper
        /// bound is fixed at 15.0 bar in the pressure modes and 100.0 ℃ in temperature mode.
        /// </summary>
        private void btnSetup100Run_Click(object sender, RoutedEventArgs e)
        {
            String strRange;

            if (model.ControlType == CONTROL_TYPE.PRESSURE || model.ControlType == CONTROL_TYPE.TEMP_PRESS)
            {
                // The fixed upper limit appears twice, once in the range text and once as the
                // numeric maximum, so changing it means editing both.
                strRange = Range2Str(String.Format("{0:F1}~15.0", model.Setting_100_Stop + 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), String.Format("{0:F1}bar", model.Setting_100_Run), "bar", 262, 10.0, strRange, model.Setting_100_Stop + 0.1, 15);
            }
            else if (model.ControlType == CONTROL_TYPE.TEMPERATURE)
            {
                strRange = Range2Str(String.Format("{0:F1}~100.0", model.Setting_100_Stop + 0.1), "℃");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), String.Format("{0:F1}bar", model.Setting_100_Run), "℃", 262, 10.0, strRange, model.Setting_100_Stop + 0.1, 100);
            }
        }
        /// <summary>
        /// Address 255. In temperature mode the setpoint must stay below the 50% run threshold,
        /// from −45.0 up to 50% run minus 0.1. In TEMP_PRESS the staging thresholds are in bar, so
        /// the setpoint gets only the fixed −45.0~100.0 ℃ range. In pressure mode the button does
        /// nothing.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            if (model.ControlType == CONTROL_TYPE.TEMPERATURE)
            {
                String strRange = Range2Str(String.Format("-45.0~{0:F1}", model.Setting_50_10_Run - 0.1), "℃");
                SetupControllerValue(Res2Str("set_temp"), String.Format("{0:F1}℃", model.Setting_Temp), "℃", 255, 10.0, strRange, -45.0, model.Setting_50_10_Run - 0.1);
            }
            else if (model.ControlType == CONTROL_TYPE.TEMP_PRESS) SetupControllerValue(Res2Str("set_temp"), String.Format("{0:F1}℃", model.Setting_Temp), "℃", 255, 10.0, Range2Str("-45.0~100.0", "℃"), -45.0, 100);
        }
        /// <summary>
        /// Address 256, with a fixed range of 0.1~9.9 ℃ whatever the control type.
        /// </summary>
        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("temper_dev"), String.Format("{0:F1}℃", model.Setting_TempDev), "℃", 256, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        /// <summary>
        /// Address 257, editable only in the pressure-based modes. The upper bound, 50% run minus
        /// 0.1, matches the LP plus 0.1 lower bound that the 50% run editor uses. Example: 50% run
        /// 3.0 gives −1.0~2.9 bar.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            if (model.ControlType == CONTROL_TYPE.PRESSURE || model.ControlType == CONTROL_TYPE.TEMP_PRESS)
            {
                String strRange = Range2Str(String.Format("-1.0~{0:F1}", model.Setting_50_10_Run - 0.1), "bar");
                SetupControllerValue(Res2Str("lp_set"), String.Format("{0:F1}bar", model.Setting_LP), "bar", 257, 10.0, strRange, -1, model.Setting_50_10_Run - 0.1);
            }
        }
        /// <summary>
        /// Single-matched editors take a normal range plus one special value, here 0 labelled
        /// "unused". The final flag says whether the current raw value, recent_data[48], already
        /// equals that special value.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.ParamSetting_OutageRecovery, Res2Str("sec"), 248, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }
        /// <summary>
        /// Address 249, in seconds: 1~250, with 0 meaning unused.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), model.ParamSetting_StopDelay, Res2Str("sec"), 249, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }
        /// <summary>
        /// Address 250, the same 1~250 s range with 0 meaning unused.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), model.ParamSetting_CompDelay, Res2Str("sec"), 250, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }
        /// <summary>
        /// Address 251, with a 600 s ceiling, wider than the neighbouring delays.
        /// </summary>
        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), model.ParamSetting_CompRestart, Res2Str("sec"), 251, 1.0, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }
        /// <summary>
        /// Address 252. Its upper limit is 252 s, not 250 like the delays above it.
        /// </summary>
        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay"), model.ParamSetting_CFDelay, Res2Str("sec"), 252, 1.0, Range2Str("1~252", Res2Str("sec")), 1, 252, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }
        /// <summary>
        /// Address 254 takes either a minute value (1~60) or one of the listed choices. The choice
        /// keys are 0 and negative numbers, so they cannot collide with a minute value. The meaning
        /// of −1 depends on the screw model: 50% for HANBELL and 75% otherwise, with −2 meaning
        /// 100% in both. The raw recent_data[54] is passed as the current value.
        /// </summary>
        private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items;

            if (model.Screw == SCREW_MODEL.HANBELL)
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(-1, "50%");
                items.Add(-2, "100%");
                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), model.ParamSetting_ECO, Res2Str("minute"), 254, 1.0, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0, true, items, controller.recent_data[54]);
            }
            else
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(-1, "75%");
                items.Add(-2, "100%");
                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), model.ParamSetting_ECO, Res2Str("minute"), 254, 1.0, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0, true, items, controller.recent_data[54]);
            }
        }
        /// <summary>
        /// Address 396 chooses what DI6 is used for: OFS (0) or MPV (1). btnSetupWarnOilFlow_Click
        /// reads the same recent_data[196] to pick its title.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OFS");
            items.Add(1, "MPV");
            SetupControllerListValue("DI6", controller.recent_data[196], 396, true, items);//196
        }
        /// <summary>
        /// Address 263. Keys 0, 1 and 2 are the pressure, temperature and combined choices. The
        /// threshold and setpoint handlers branch on model.ControlType to pick their units and
        /// bounds.
        /// </summary>
        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("pressure"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("temper_pressure"));
            SetupControllerListValue(Res2Str("control_method"), controller.recent_data[63], 263, true, items);
        }
        /// <summary>
        /// Address 264: manual (0) or auto (1).
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblowing"), controller.recent_data[64], 264, true, items);
        }
        /// <summary>
        /// Address 265 sets the condenser fan step count, from 0 for unused up to 4.
        /// </summary>
        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            SetupControllerListValue(Res2Str("condenser_fan_step"), controller.recent_data[65], 265, true, items);
        }
        /// <summary>
        /// Address 266: sequential switching (0) or integral shift (1).
        /// </summary>
        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("condenser_fan_shift"), controller.recent_data[66], 266, true, items);
        }
        /// <summary>
        /// Address 267, −1.0~50.0 bar with one decimal.
        /// </summary>
        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("condenser_fan_hp"), model.OS_CFHP, "bar", 267, 10.0, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }
        /// <summary>
        /// Address 268, 0.1~5.0 bar.
        /// </summary>
        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("condenser_fan_hp_dev"), model.OS_CFHPDev, "bar", 268, 10.0, Range2Str("0.1~5.0", "bar"), 0.1, 5);
        }
        /// <summary>
        /// Unlike the neighbouring list editors, this one calls XProtocolManager directly and
        /// passes onPreSetup. Choosing the "record" item (1) for LP at address 269 therefore also
        /// runs the clearing logic in onPreSetup.
        /// </summary>
        private void btnSetupLPPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("pressure_sensor"));
            items.Add(1, Res2Str("record"));
            XProtocolManager.Instance().ChangeControllerListValueSetup(controller, Res2Str("lp"), controller.recent_data[69], 269, items, true, onPreSetup);
        }
        /// <summary>
        /// Keeps address 269 and address 318 from both being 1: setting either one to 1 writes 0 to
        /// the other. The sender check skips setups that belong to other controllers. e.Address and
        /// e.Value identify which register is being set and to what.
        /// </summary>
        private void onPreSetup(object sender, ControllerSetupArgs e)
        {
            if (controller == sender)
            {
                if (e.Address == 269 && e.Value == 1) SetValueForController(318, 0);
                else if (e.Address == 318 && e.Value == 1) SetValueForController(269, 0);
            }
        }
        /// <summary>
        /// Address 270 offers the same pressure sensor / record choice as LP, but without the
        /// onPreSetup hook.
        /// </summary>
        private void btnSetupHPPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("pressure_sensor"));
            items.Add(1, Res2Str("record"));
            SetupControllerListValue(Res2Str("hp"), controller.recent_data[70], 270, true, items);
        }
        /// <summary>
        /// Address 271: unit cooler (0) or chiller (1).
        /// </summary>
        private void btnSetupProduct_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unit_cooler"));
            items.Add(1, Res2Str("chiller"));
            SetupControllerListValue(Res2Str("product_select"), controller.recent_data[71], 271, true, items);
        }
        /// <summary>
        /// Address 272. Key 3 is the Hanbell choice. The ECO and hot-gas handlers test model.Screw
        /// against SCREW_MODEL.HANBELL to change their labels.
        /// </summary>
        private void btnSetupScrewType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "CSH");
            items.Add(1, "HS64");
            items.Add(2, "HS74");
            items.Add(3, Res2Str("hanbell"));
            SetupControllerListValue(Res2Str("screw_model"), controller.recent_data[72], 272, true, items);
        }
        /// <summary>
        /// Address 273 selects the compressor start type, Y-D (0) or PW (1).
        /// </summary>
        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("yd_type"));
            items.Add(1, Res2Str("pw_type"));
            SetupControllerListValue(Res2Str("comp_run_type"), controller.recent_data[73], 273, true, items);
        }
        /// <summary>
        /// Address 274 is a one-decimal value (factor 10.0, 0.1~30.0 s) with 0.0 as unused.
        /// recent_data[74] is tested against raw 0.
        /// </summary>
        private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("yd_switching_time"), model.CompControl_YDSwitch, Res2Str("sec"), 274, 10.0, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[74] == 0);
        }
        /// <summary>
        /// Address 275 selects the step run sequence from two listed choices.
        /// </summary>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("step1_2"));
            items.Add(1, Res2Str("step3_2"));
            SetupControllerListValue(Res2Str("step_run"), controller.recent_data[75], 275, true, items);
        }
        /// <summary>
        /// Address 276, in minutes (1~240). The title reuses the fifty_percent_run text of the 50%
        /// threshold editor, but this value is a time, not a bar or ℃ value.
        /// </summary>
        private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fifty_percent_run"), model.CompControl_50Run, Res2Str("minute"), 276, 1, Range2Str("1~240", Res2Str("minute")), 1, 240, true, 0.0, Res2Str("unused"), controller.recent_data[76] == 0);
        }
        /// <summary>
        /// Addresses 277 to 281 (start time and the step 1–4 delays) share the 1~250 s range with 0
        /// as unused. Each reads its current raw value at the address minus 200.
        /// </summary>
        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("start_time"), model.CompControl_StartTime, Res2Str("sec"), 277, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[77] == 0);
        }
        private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step1_delay_time"), model.CompControl_Step1Delay, Res2Str("sec"), 278, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[78] == 0);
        }
        private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step2_delay_time"), model.CompControl_Step2Delay, Res2Str("sec"), 279, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[79] == 0);
        }
        private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step3_delay_time"), model.CompControl_Step3Delay, Res2Str("sec"), 280, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[80] == 0);
        }
        private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step4_delay_time"), model.CompControl_Step4Delay, Res2Str("sec"), 281, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[81] == 0);
        }
        /// <summary>
        /// Address 391, 1~360 s, with 0 as unused.
        /// </summary>
        private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_n_start_output"), model.CompControl_StopAndStartOut, Res2Str("sec"), 391, 1.0, Range2Str("1~360", Res2Str("sec")), 1.0, 360.0, true, 0.0, Res2Str("unused"), controller.recent_data[191] == 0);
        }
        /// <summary>
        /// Address 253: LSV output at start unused (0) or used (1).
        /// </summary>
        private void btnSetupLSVOutAtStart_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("lsv_out_at_start"), controller.recent_data[53], 253, true, items);
        }
        /// <summary>
        /// Always writes address 399; only the labels change. The second and third choices read as
        /// temperature in temperature mode and as pressure in both other modes.
        /// </summary>
        private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items;

            if (model.ControlType == CONTROL_TYPE.TEMPERATURE)
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("time"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, Res2Str("time_temp"));
                SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199], 399, true, items);
            }
            else
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("time"));
                items.Add(1, Res2Str("pressure"));
                items.Add(2, Res2Str("time_press"));
                SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199], 399, true, items);
            }
        }
        /// <summary>
        /// The title comes from model.ETC_DI1_Name instead of a resource string. Alarm delays at
        /// addresses 289 through 306 all use 1~250 s with 0 as unused.
        /// </summary>
        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(model.ETC_DI1_Name, model.AlarmSetting_AirblowPump, Res2Str("sec"), 289, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[89] == 0);
        }
        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), model.AlarmSetting_Comp, Res2Str("sec"), 290, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[90] == 0);
        }
        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm"), model.AlarmSetting_LPIn, Res2Str("sec"), 291, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[91] == 0);
        }
        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm"), model.AlarmSetting_HPIn, Res2Str("sec"), 292, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[92] == 0);
        }
        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), model.AlarmSetting_INT, Res2Str("sec"), 293, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[93] == 0);
        }
        /// <summary>
        /// Address 294 is one register for either sensor; only the title changes. It shows the oil
        /// flow alarm text when DI6 (recent_data[196]) is 0 and "MPV" otherwise.
        /// </summary>
        private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[196] == 0)//196
            {
                SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm"), model.AlarmSetting_OFSMPV, Res2Str("sec"), 294, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[94] == 0);
            }
            else
            {
                SetupControllerValue_SingleMatchedValue("MPV", model.AlarmSetting_OFSMPV, Res2Str("sec"), 294, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[94] == 0);
            }
        }
        private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm"), model.AlarmSetting_OLS, Res2Str("sec"), 295, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[95] == 0);
        }
        private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm"), model.AlarmSetting_ODS, Res2Str("sec"), 296, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[96] == 0);
        }
        private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm"), model.AlarmSetting_OilFan, Res2Str("sec"), 297, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[97] == 0);
        }
        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), model.AlarmSetting_RP, Res2Str("sec"), 298, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[98] == 0);
        }
        private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time"), model.AlarmSetting_Defrost, Res2Str("sec"), 299, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[99] == 0);
        }
        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), model.AlarmSetting_Remote, Res2Str("sec"), 300, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[100] == 0);
        }
        private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm"), model.AlarmSetting_CF1, Res2Str("sec"), 301, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[101] == 0);
        }
        private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm"), model.AlarmSetting_CF2, Res2Str("sec"), 302, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[102] == 0);
        }
        private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm"), model.AlarmSetting_CF3, Res2Str("sec"), 303, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[103] == 0);
        }
        private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan4_alarm"), model.AlarmSetting_CF4, Res2Str("sec"), 304, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[104] == 0);
        }
        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), model.AlarmSetting_WaterFlow, Res2Str("sec"), 305, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[105] == 0);
        }
        private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm"), model.AlarmSetting_Overcooling, Res2Str("sec"), 306, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[106] == 0);
        }
        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // Address 307 is a count, not seconds: 1~20, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm"), model.AlarmSetting_LPUnstable, Res2Str("count"), 307, 1.0, Range2Str("1~20", Res2Str("count")), 1.0, 20.0, true, 0.0, Res2Str("unused"), controller.recent_data[107] == 0);
        }
        /// <summary>
        /// Address 390 uses the plain parameter editor, with no unused value, over −1.1~50.0 bar.
        /// </summary>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hp_alarm"), model.AlarmSetting_HP, "bar", 390, 10.0, Range2Str("-1.1~50.0", "bar"), -1.1, 50);
        }
        /// <summary>
        /// Address 308 is a one-decimal bar value (0.1~10.0) with 0.0 as unused.
        /// </summary>
        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm"), model.AlarmSetting_DPSet, "bar", 308, 10.0, Range2Str("0.1~10.0", "bar"), 0.1, 10.0, true, 0.0, Res2Str("unused"), controller.recent_data[108] == 0);
        }
        /// <summary>
        /// Address 309, 1~600 s, with no unused value.
        /// </summary>
        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("dp_alarm_time"), model.AlarmSetting_DP, Res2Str("sec"), 309, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600);
        }
        /// <summary>
        /// Address 394, 0.0~10.0 bar. Address 395 in the next handler holds its alarm time.
        /// </summary>
        private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mp"), model.AlarmSetting_MPSet, "bar", 394, 10.0, Range2Str("0.0~10.0", "bar"), 0, 10);
        }
        private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mp_alarm"), model.AlarmSetting_MP, Res2Str("sec"), 395, 1.0, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }
        /// <summary>
        /// Addresses 310 and 311 use −451.0 as their unused value. The unused test compares
        /// recent_data directly against the raw −451.
        /// </summary>
        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), model.AlarmSetting_HighTemp, "℃", 310, 10.0, Range2Str("-45.0~100.0", "℃"), -50.0, 100.0, true, -451.0, Res2Str("unused"), controller.recent_data[110] == -451);
        }
        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), model.AlarmSetting_LowTemp, "℃", 311, 10.0, Range2Str("-45.0~100.0", "℃"), -50.0, 100.0, true, -451.0, Res2Str("unused"), controller.recent_data[111] == -451);
        }
        private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // Here the unused value passed is -1.0, and the unused state is detected from the same
            // raw -1 at recent_data[197].
            SetupControllerValue_SingleMatchedValue(sender, "℃", 397, 10.0, "0~150.0℃", 0.0, 150.0, true, -1.0, Res2Str("unused"), controller.recent_data[197] == -1);
        }
        /// <summary>
        /// Address 398, 0.1~20.0 ℃, with no unused value.
        /// </summary>
        private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 398, 10.0, Range2Str("0.1~20.0", "℃"), 0.1, 20.0);
        }
        /// <summary>
        /// Address 400. The unused value is −501.0, tested the same way against the raw −501 in
        /// recent_data[200].
        /// </summary>
        private void btnSetupWarnSupercooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 400, 10.0, "-50.0~50.0℃", -50.0, 50.0, true, -501.0, Res2Str("unused"), controller.recent_data[200] == -501);
        }
        /// <summary>
        /// The sensor enable switches at addresses 312 to 319 share one unused/used list. Each
        /// passes the clicked element instead of a title and reads its current value at the address
        /// minus 200.
        /// </summary>
        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[112], 312, true, items);
        }
        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[113], 313, true, items);
        }
        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[114], 314, true, items);
        }
        /// <summary>
        /// Address 318 is the register onPreSetup writes to 0 when LP at 269 is set to 1. A value
        /// of 1 at 318 in turn clears 269 in onPreSetup.
        /// </summary>
        private void btnSetupMPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[118], 318, true, items);
        }
        /// <summary>
        /// The control sensor is 316 and the discharge sensor 315, so the addresses do not follow
        /// the order of these handlers.
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[116], 316, true, items);
        }
        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[115], 315, true, items);
        }
        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[117], 317, true, items);
        }
        private void btnSetupSupercoolingSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[119], 319, true, items);
        }
        /// <summary>
        /// Calibration offsets at addresses 320 to 327 are signed one-decimal values, −9.9~9.9,
        /// except the supercooling offset.
        /// </summary>
        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lp_cal"), model.SensorCal_LP, "bar", 320, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hp_cal"), model.SensorCal_HP, "bar", 321, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("op_cal"), model.SensorCal_OP, "bar", 322, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mp_cal"), model.SensorCal_MP, "bar", 326, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        /// <summary>
        /// Control temperature calibration is 324 and discharge is 323, the reverse of the handler
        /// order.
        /// </summary>
        private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 324, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 323, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 325, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        /// <summary>
        /// Address 327 allows −50.0~50.0 ℃, far wider than the other offsets.
        /// </summary>
        private void btnSetupSupercoolingTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 327, 10.0, Range2Str("-50.0~50.0", "℃"), -50.0, 50.0);
        }
        /// <summary>
        /// Address 282, 0.1~150.0 ℃, with 0.0 as unused.
        /// </summary>
        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 282, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[82] == 0.0);
        }
        /// <summary>
        /// Address 285 selects how injection is triggered: unused, by time, or by temperature.
        /// Addresses 283, 284 and 286, edited below, hold its temperature, stop deviation and
        /// delay.
        /// </summary>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("time"));
            items.Add(2, Res2Str("temper"));
            SetupControllerListValue(Res2Str("injection_output"), controller.recent_data[85], 285, true, items);
        }
        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 283, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0);
        }
        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 284, 10.0, Range2Str("0.1~10.0", "℃"), 0.1, 10.0);
        }
        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 286, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0);
        }
        /// <summary>
        /// Address 374 picks the source for analog output 1: control temperature, LP or HP. AO2 at
        /// 375 offers the same three.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");
            SetupControllerListValue("AO1", controller.recent_data[174], 374, true, items);

        }
        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");
            SetupControllerListValue("AO2", controller.recent_data[175], 375, true, items);
        }
        /// <summary>
        /// The limits are 382/383 for temperature and 384/385 for pressure. The pressure upper
        /// limit is 385 and the lower is 384, the reverse of the temperature pair.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 382, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 383, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }
        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 385, 10.0, Range2Str("-1.0~50.0", "bar"), -1, 50);

        }
        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 384, 10.0, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }
        /// <summary>
        /// Address 328: unused, heater, natural or hot gas.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[128], 328, true, items);
        }
        /// <summary>
        /// Address 329 chooses the defrost trigger: cycle, input, cycle count or compressor run
        /// time.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("input"));
            items.Add(2, Res2Str("cycle_count"));
            items.Add(3, Res2Str("comp_run_time"));
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[129], 329, true, items);
        }
        /// <summary>
        /// Address 330, in hours, 1~24.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 330, 1.0, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }
        /// <summary>
        /// Address 331, in minutes, 1~60.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 331, 1.0, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }
        /// <summary>
        /// Address 392: hot-gas LSV control unused (0) or used (1).
        /// </summary>
        private void btnSetupHotGasLSV_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("hotgas_lsv_control"), controller.recent_data[192], 392, true, items);
        }
        /// <summary>
        /// Address 393. The keys are fixed and only the labels depend on the screw model: HANBELL
        /// offers 10/50/100%, others 50/75/100%.
        /// </summary>
        private void btnSetupHotGasComp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items;

            if (model.Screw == SCREW_MODEL.HANBELL)
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, "10%");
                items.Add(2, "50%");
                items.Add(3, "100%");
                SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193], 393, true, items);
            }
            else
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, "50%");
                items.Add(2, "75%");
                items.Add(3, "100%");
                SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193], 393, true, items);
            }

            
        }
        /// <summary>
        /// Address 332, 1~10, the same number of steps the schedule chart and
        /// SetDefrostTimeForDWController handle.
        /// </summary>
        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("count"), 332, 1.0, Range2Str("1~10", Res2Str("count")), 1, 10);
        }
        /// <summary>
        /// Opens the defrost schedule as a modal dialog. Before it is shown, the chart gets the
        /// converter ID, controller ID and name, IsUsedSchedule10 and equipment number 0, and its
        /// edits are routed to ChangeDefrostTime. ShowDialog blocks until the window closes. The
        /// field is then cleared so UpdateUI stops feeding the chart.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            // Narrowing casts to UInt16 and Byte match the sizes that ChangeDefrostTime later
            // reads back out of the chart's buffer.
            defrostScheduleWnd.scheduleChart.converterID = (UInt16)controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = (Byte)controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // The chart calls back through this delegate with a packed byte buffer whenever the
            // user changes a step.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Refuses any change while the controller is running. Otherwise it unpacks the chart's
        /// buffer and needs at least seven bytes: 0–1 converter ID, 2 controller ID, 3 equipment
        /// number, 4 step count, 5 hour, 6 minute. Example: bytes 4, 5 and 6 holding 3, 2 and 30
        /// ask for step 3 at 02:30.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            UInt16 converter_id = 0;
            Byte controller_id = 0;
            Byte eqpNo = 0;
            Byte count = 0;
            Byte hour = 0;
            Byte minute = 0;

            // BitConverter reads bytes 0 and 1 in the machine's byte order, which is little-endian
            // on typical Windows PCs.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one schedule step's time to the controller. Step n (1 to 10) has its hour at
        /// 332+n and its minute at 342+n; for example, count 3 gives 335 and 345. The hour goes
        /// first with no message, then the minute with the localised change_defrost_time text
        /// formatted with count, hour and minute. Any exception is logged with the type name and
        /// stack trace and not rethrown, so callers see no failure.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, Byte controller_id, Byte eqpNo, Byte count, Byte hour, Byte minute)
        {
            try
            {
                if (this.controller != null)
                {
                    UInt16 hourAddress = 0;
                    UInt16 minuteAddress = 0;
                    switch (count)
                    {
                        case 1: hourAddress = 333; minuteAddress = 343; break;
                        case 2: hourAddress = 334; minuteAddress = 344; break;
                        case 3: hourAddress = 335; minuteAddress = 345; break;
                        case 4: hourAddress = 336; minuteAddress = 346; break;
                        case 5: hourAddress = 337; minuteAddress = 347; break;
                        case 6: hourAddress = 338; minuteAddress = 348; break;
                        case 7: hourAddress = 339; minuteAddress = 349; break;
                        case 8: hourAddress = 340; minuteAddress = 350; break;
                        case 9: hourAddress = 341; minuteAddress = 351; break;
                        case 10: hourAddress = 342; minuteAddress = 352; break;
                    }

                    // The message is built once and attached only to the second write, so a single
                    // text accompanies the hour-and-minute pair.
                    String msg = String.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    SetValueForController(hourAddress, hour);
                    SetValueForController(minuteAddress, minute, msg);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog(this.GetType().Name + "::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The title joins the DI1 name and the localised delay text. Address 353, 1~360 minutes,
        /// with 0 as unused.
        /// </summary>
        private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", model.ETC_DI1_Name, Res2Str("delay")), model.DefrostDelay_Airblow, Res2Str("minute"), 353, 1.0, Range2Str("1~360", Res2Str("minute")), 1.0, 360.0, true, 0.0, Res2Str("unused"), controller.recent_data[153] == 0);
        }
        /// <summary>
        /// Address 354, 1~360 minutes, with 0 as unused.
        /// </summary>
        private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 354, 1.0, Range2Str("1~360", Res2Str("minute")), 1.0, 360.0, true, 0.0, Res2Str("unused"), controller.recent_data[154] == 0);
        }
        /// <summary>
        /// Address 355, 1~240 minutes, with 0 as unused.
        /// </summary>
        private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 355, 1.0, Range2Str("1~240", Res2Str("minute")), 1.0, 240.0, true, 0.0, Res2Str("unused"), controller.recent_data[155] == 0);
        }
        /// <summary>
        /// The oil fan pair 356/357 and the OBCT pair 358/359 each have a setpoint (−45.0~100.0 ℃)
        /// and a deviation (0.1~9.9 ℃).
        /// </summary>
        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 356, 10.0, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
        }
        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 357, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 358, 10.0, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
        }
        private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 359, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        #endregion

        /// <summary>
        /// Resets the model through model.Init(). It relies on the constructor's Init having
        /// already assigned the model.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
    }
}
