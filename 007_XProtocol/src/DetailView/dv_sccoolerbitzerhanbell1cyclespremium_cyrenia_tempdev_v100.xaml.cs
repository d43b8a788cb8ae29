/*
 * Code-behind for a WPF detail view of one refrigeration controller: it shows live state and opens
 * setup dialogs that write the controller's registers. UpdateUI hands each received frame to the
 * model declared in the XAML resources, then drives named animations from the model's output flags
 * and, while the defrost schedule dialog is open, feeds that dialog's chart the current time and
 * ten defrost step times. Each click handler passes a caption, the current value, a register
 * address, a factor and limits to a base-class setup helper. Wherever a handler reads
 * controller.recent_data, the index it reads plus 200 is the address it writes, e.g.
 * recent_data[48] with address 248. Schedule edits come back through ChangeDefrostTime, which
 * unpacks a byte buffer into hour and minute register writes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using XProtocol;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100 : BaseDetailView
    {
        /// <summary>
        /// Has the same signature as ShowUI, so ShowUI can queue a call to itself on the element's
        /// dispatcher.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, bool b);
        /// <summary>
        /// Filled by Init from the XAML resource keyed "model". UpdateUI and most handlers read
        /// through it, so Init must run before any of them.
        /// </summary>
        DV_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100Model model;
        /// <summary>
        /// Set only for the span of the modal schedule dialog in btnSetupDefrostSchedule_Click and
        /// reset to null when it closes. UpdateUI checks it to decide whether to push live values
        /// into the chart.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Never assigns controller, so Init leaves the model's ControllerName unset when the base
        /// class has no controller either.
        /// </summary>
        public DV_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent runs first so the "model" resource exists. The controller is
        /// assigned before Init so its name reaches the model.
        /// </summary>
        public DV_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100(Common.Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// Shows or hides an element from any thread. On the element's own UI thread it sets
        /// Visibility directly. From any other thread it re-posts the same call through the
        /// dispatcher, and that second call then takes the first branch.
        /// </summary>
        public void ShowUI(UIElement el, bool b)
        {
            if (el.CheckAccess())
            {
                if (b)
                {
                    el.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Collapsed, not Hidden, so the hidden element also gives up its layout space.
                    el.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                // BeginInvoke returns at once, so the visibility change lands after this method
                // has returned to a background caller.
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
            }
        }

        /// <summary>
        /// Fetches the model instance declared in the XAML resources; the "as" cast gives null if
        /// the resource has another type.
        /// </summary>
        private void Init()
        {
            model = this.Resources["model"] as DV_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100Model;
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        /// <summary>
        /// The model parses the frame first, so the animation flags and defrost step values read
        /// below already reflect this frame.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            UpdateAnimation(ani, "Defrost", model.DO_Defrost);
            UpdateAnimation(ani, "Evaporator", model.DO_Fan);
            UpdateAnimation(ani, "SolenoidValve", model.DO_SV);
            // Compressor and Pipe both animate while any of the three compressor outputs is on,
            // e.g. only DO_CY set still starts both.
            UpdateAnimation(ani, "Compressor", (model.DO_CMain || model.DO_CY || model.DO_CD));
            UpdateAnimation(ani, "Pipe", (model.DO_CMain || model.DO_CY || model.DO_CD));
            // The condenser animates while any of the four condenser fan outputs is on.
            UpdateAnimation(ani, "Condensor", (model.DO_CF1 || model.DO_CF2 || model.DO_CF3 || model.DO_CF4));

            // Chart updates only happen while the schedule dialog exists, that is between its
            // creation and its close in btnSetupDefrostSchedule_Click.
            if (defrostScheduleWnd != null)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);

                // Steps 1 to 10 here match the step numbers that SetDefrostTimeForDWController
                // maps to registers. Each step gets the same raw frame value data[266]. The byte
                // casts keep only the low 8 bits, so a model value of 300 would arrive as 44.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.DefrostCount_Step1Hour, (byte)model.DefrostCount_Step1Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.DefrostCount_Step2Hour, (byte)model.DefrostCount_Step2Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.DefrostCount_Step3Hour, (byte)model.DefrostCount_Step3Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.DefrostCount_Step4Hour, (byte)model.DefrostCount_Step4Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.DefrostCount_Step5Hour, (byte)model.DefrostCount_Step5Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.DefrostCount_Step6Hour, (byte)model.DefrostCount_Step6Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.DefrostCount_Step7Hour, (byte)model.DefrostCount_Step7Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.DefrostCount_Step8Hour, (byte)model.DefrostCount_Step8Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.DefrostCount_Step9Hour, (byte)model.DefrostCount_Step9Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)model.DefrostCount_Step10Hour, (byte)model.DefrostCount_Step10Min, (ushort)data[266]);
            }

        }

        /// <summary>
        /// A click on the power image writes register 244 with the current raw value
        /// recent_data[44] and mode argument 1. Without a controller it only shows an error.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Follows the index-plus-200 pairing: recent_data[44] is the current content of
            // address 244.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Writes to the same register 244 as the power image, but through the defrost helper and
        /// with 2 as the last argument.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }

        /// <summary>
        /// The temperature setpoint is editable only when the control type is TEMPERATURE or
        /// TEMP_PRESS; under PRESSURE the click does nothing. The enum type comes from the SPGMV330
        /// model class, which this model shares.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE ||
                model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
                SetupControllerValue(Res2Str("set_temp"), string.Format("{0:F1}℃", model.Setting_Temp), "℃", 255, 10, Range2Str("-45.0~100.0", "℃"), -45, 100);
        }

        /// <summary>
        /// Same control-type gate as the setpoint. The deviation goes to address 256 and must lie
        /// between 0.1 and 9.9.
        /// </summary>
        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
        {
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE ||
                model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            SetupControllerValue(Res2Str("temper_dev"), string.Format("{0:F1}℃", model.Setting_TempDev), "℃", 256, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// LP is editable only under PRESSURE or TEMP_PRESS, the mirror of the temperature gate.
        /// This overload takes the sender and a literal range text instead of a caption and current
        /// value.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE ||
                model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                SetupControllerValue(sender, "bar", 257, 10, "-1.0~35.0bar", -1, 35);
            }
        }

        private void btnSetupLPDev_Click(object sender, RoutedEventArgs e)
        {
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE ||
                model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // The LP deviation is stored at 386, outside the 255–257 run that holds the other
                // setpoints.
                SetupControllerValue(sender, "bar", 386, 10, "0.1~5.0bar", 0.1, 5);
            }
        }

        /// <summary>
        /// From here on, handlers read controller.recent_data without a null check, so they require
        /// a view built with a controller.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The trailing arguments add a 0 "unused" choice beside the 1–250 range. The last flag
            // says whether the stored raw value equals that marker: recent_data[48] = 0 gives
            // true, 30 gives false.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.ParamSetting_OutageRecovery, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), model.ParamSetting_StopDelay, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), model.ParamSetting_CompDelay, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        /// <summary>
        /// Unlike its neighbours, the restart time allows up to 600 seconds.
        /// </summary>
        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), model.ParamSetting_CompRestart, Res2Str("sec"), 251, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay"), model.ParamSetting_CFDelay, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 252, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /// <summary>
        /// The ECO output takes either minutes 1–60 or one of the listed choices keyed 0, -1 and
        /// -2. The negative keys cannot collide with the positive minute range. Only the labels
        /// depend on the screw model.
        /// </summary>
        private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list;

            // Hanbell screws label the two stages 50% and 100%; every other screw model labels
            // them 75% and 100%. The keys, address 254 and source recent_data[54] do not change.
            if (model.Screw == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.SCREW_MODEL.HANBELL)
            {
                list = new ListValueItems();
                list.Add(0, Res2Str("unused"));
                list.Add(-1, "50%");
                list.Add(-2, "100%");
                // Unlike the single-match helper, this one gets the raw current value
                // recent_data[54], not a bool, so it can tell which of several listed keys is in
                // use.
                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), model.ParamSetting_ECO, Res2Str("minute"), 254, 1, Range2Str("1~60", Res2Str("minute")), 1, 60, true, list, controller.recent_data[54]);
            }
            else
            {
                list = new ListValueItems();
                list.Add(0, Res2Str("unused"));
                list.Add(-1, "75%");
                list.Add(-2, "100%");
                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), model.ParamSetting_ECO, Res2Str("minute"), 254, 1, Range2Str("1~60", Res2Str("minute")), 1, 60, true, list, controller.recent_data[54]);
            }
        }

        /// <summary>
        /// The DI6 choice stored here (recent_data[196]) also picks the caption in
        /// btnSetupWarnOilFlow_Click: 0 keeps the oil-flow caption, any other value shows "MPV".
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "OFS");
            list.Add(1, "MPV");
            SetupControllerListValue("DI6", controller.recent_data[196], 396, true, list);
        }

        /// <summary>
        /// Keys 0–2 mean pressure, temperature and both. The model exposes this as ControlType,
        /// which gates the setpoint, deviation and stop-type handlers.
        /// </summary>
        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("pressure"));
            list.Add(1, Res2Str("temper"));
            list.Add(2, Res2Str("temper_pressure"));
            SetupControllerListValue(Res2Str("control_method"), controller.recent_data[63], 263, true, list);
        }

        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblowing"), controller.recent_data[64], 264, true, list);
        }

        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            SetupControllerListValue(Res2Str("condenser_fan_step"), controller.recent_data[65], 265, true, list);
        }

        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("condenser_fan_shift"), controller.recent_data[66], 266, true, list);
        }

        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("condenser_fan_hp"), model.OS_CFHP, "bar", 267, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("condenser_fan_hp_dev"), model.OS_CFHPDev, "bar", 268, 10, Range2Str("0.1~5.0", "bar"), 0.1, 5);
        }

        /// <summary>
        /// Unlike the other list handlers, this one calls the manager directly so it can attach
        /// onPreSetup, which keeps the LP "record" choice and register 318 from both being 1.
        /// </summary>
        private void btnSetupLPPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("pressure_sensor"));
            list.Add(1, Res2Str("record"));
            XProtocolManager.Instance().ChangeControllerListValueSetup(controller, Res2Str("lp"), controller.recent_data[69], 269, list, true, onPreSetup);
        }

        /// <summary>
        /// Handles setup events only when they come from this view's controller, compared by
        /// reference. Choosing 1 at 269 writes 0 to 318, and choosing 1 at 318 writes 0 to 269.
        /// Other addresses and values pass through untouched.
        /// </summary>
        private void onPreSetup(object sender, ControllerSetupArgs e)
        {
            if (controller == sender)
            {
                if (e.Address == 269 && e.Value == 1)
                    this.SetValueForController(318, 0);
                else if (e.Address == 318 && e.Value == 1)
                    this.SetValueForController(269, 0);
            }
        }

        /// <summary>
        /// Same choices as the LP source, but without the pre-setup callback, so no other register
        /// is touched.
        /// </summary>
        private void btnSetupHPPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("pressure_sensor"));
            list.Add(1, Res2Str("record"));
            SetupControllerListValue(Res2Str("hp"), controller.recent_data[70], 270, true, list);
        }

        private void btnSetupProduct_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unit_cooler"));
            list.Add(1, Res2Str("chiller"));
            SetupControllerListValue(Res2Str("product_select"), controller.recent_data[71], 271, true, list);
        }

        /// <summary>
        /// Key 3 is the Hanbell entry. The model's Screw value changes the labels in the ECO output
        /// and hot-gas compressor handlers.
        /// </summary>
        private void btnSetupScrewType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "CSH");
            list.Add(1, "HS64");
            list.Add(2, "HS74");
            list.Add(3, Res2Str("hanbell"));
            SetupControllerListValue(Res2Str("screw_model"), controller.recent_data[72], 272, true, list);
        }

        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("yd_type"));
            list.Add(1, Res2Str("pw_type"));
            SetupControllerListValue(Res2Str("comp_run_type"), controller.recent_data[73], 273, true, list);
        }

        /// <summary>
        /// The Y-D switching time is in tenths (factor 10, 0.1–30.0 s). Raw 0 means unused.
        /// </summary>
        private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("yd_switching_time"), model.CompControl_YDSwitch, Res2Str("sec"), 274, 10, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[74] == 0);
        }

        /// <summary>
        /// Keys 0 and 1 choose between the two step-run patterns; the value goes to address 275.
        /// </summary>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("step1_2"));
            list.Add(1, Res2Str("step3_2"));
            SetupControllerListValue(Res2Str("step_run"), controller.recent_data[75], 275, true, list);
        }

        /// <summary>
        /// The 50% run time in minutes, 1–240, with raw 0 as unused.
        /// </summary>
        private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fifty_percent_run"), model.CompControl_50Run, Res2Str("minute"), 276, 1, Range2Str("1~240", Res2Str("minute")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[76] == 0);
        }

        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("start_time"), model.CompControl_StartTime, Res2Str("sec"), 277, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step1_delay_time"), model.CompControl_Step1Delay, Res2Str("sec"), 278, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[78] == 0);
        }

        /// <summary>
        /// Step 1 delay is capped at 250 seconds, while steps 2 to 4 allow up to 600.
        /// </summary>
        private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step2_delay_time"), model.CompControl_Step2Delay, Res2Str("sec"), 279, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[79] == 0);
        }

        private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step3_delay_time"), model.CompControl_Step3Delay, Res2Str("sec"), 280, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step4_delay_time"), model.CompControl_Step4Delay, Res2Str("sec"), 281, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[81] == 0);
        }

        /// <summary>
        /// Stored at 391 (recent_data[191]), away from the 276–281 block of compressor timings.
        /// </summary>
        private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_n_start_output"), model.CompControl_StopAndStartOut, Res2Str("sec"), 391, 1, Range2Str("1~360", Res2Str("sec")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        /// <summary>
        /// A plain on/off choice for LSV output at start, at address 253.
        /// </summary>
        private void btnSetupLSVOutAtStart_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("lsv_out_at_start"), controller.recent_data[53], 253, true, list);
        }

        /// <summary>
        /// Both lists share keys 0–2 and address 399. Only TEMPERATURE control gets temperature
        /// wording; PRESSURE and TEMP_PRESS both get the pressure wording.
        /// </summary>
        private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list;

            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                list = new ListValueItems();
                list.Add(0, Res2Str("time"));
                list.Add(1, Res2Str("temper"));
                list.Add(2, Res2Str("time_temp"));
                SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199], 399, true, list);
            }
            else
            {
                list = new ListValueItems();
                list.Add(0, Res2Str("time"));
                list.Add(1, Res2Str("pressure"));
                list.Add(2, Res2Str("time_press"));
                SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199], 399, true, list);
            }
        }

        /// <summary>
        /// The caption comes from model.ETC_DI1_Name, so it follows whatever name the model gives
        /// DI1.
        /// </summary>
        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(model.ETC_DI1_Name, model.AlarmSetting_AirblowPump, Res2Str("sec"), 289, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[89] == 0);
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), model.AlarmSetting_Comp, Res2Str("sec"), 290, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[90] == 0);
        }

        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm"), model.AlarmSetting_LPIn, Res2Str("sec"), 291, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[91] == 0);
        }

        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm"), model.AlarmSetting_HPIn, Res2Str("sec"), 292, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[92] == 0);
        }

        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), model.AlarmSetting_INT, Res2Str("sec"), 293, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[93] == 0);
        }

        /// <summary>
        /// Both branches write the same register 294 with the same limits. Only the caption follows
        /// the DI6 choice at recent_data[196].
        /// </summary>
        private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[196] == 0)
                SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm"), model.AlarmSetting_OFSMPV, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
            else
                SetupControllerValue_SingleMatchedValue("MPV", model.AlarmSetting_OFSMPV, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm"), model.AlarmSetting_OLS, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm"), model.AlarmSetting_ODS, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm"), model.AlarmSetting_OilFan, Res2Str("sec"), 297, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[97] == 0);
        }

        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), model.AlarmSetting_RP, Res2Str("sec"), 298, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time"), model.AlarmSetting_Defrost, Res2Str("sec"), 299, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[99] == 0);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), model.AlarmSetting_Remote, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm"), model.AlarmSetting_CF1, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm"), model.AlarmSetting_CF2, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm"), model.AlarmSetting_CF3, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan4_alarm"), model.AlarmSetting_CF4, Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), model.AlarmSetting_WaterFlow, Res2Str("sec"), 305, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm"), model.AlarmSetting_Overcooling, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        /// <summary>
        /// Counted in occurrences, not seconds: 1–20, with 0 as unused.
        /// </summary>
        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm"), model.AlarmSetting_LPUnstable, Res2Str("count"), 307, 1, Range2Str("1~20", Res2Str("count")), 1, 20, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// The HP alarm uses the plain parameter helper, so it has no "unused" marker. It is stored
        /// at 390 with factor 10 over -1.1 to 50.0 bar.
        /// </summary>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hp_alarm"), model.AlarmSetting_HP, "bar", 390, 10, Range2Str("-1.1~50.0", "bar"), -1.1, 50);
        }

        /// <summary>
        /// The DP alarm set value is in tenths of a bar at 308, and raw 0 switches it off. Its
        /// delay is set separately at 309.
        /// </summary>
        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm"), model.AlarmSetting_DPSet, "bar", 308, 10, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("dp_alarm_time"), model.AlarmSetting_DP, Res2Str("sec"), 309, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// The MP alarm pressure at 394 and its delay at 395 sit apart from the DP pair at 308–309.
        /// </summary>
        private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mp"), model.AlarmSetting_MPSet, "bar", 394, 10, Range2Str("0.0~10.0", "bar"), 0, 10);
        }

        private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mp_alarm"), model.AlarmSetting_MP, Res2Str("sec"), 395, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// Zero is a valid temperature here, so the unused marker is -451, compared against the raw
        /// recent_data[110].
        /// </summary>
        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), model.AlarmSetting_HighTemp, "℃", 310, 10, Range2Str("-45.0~100.0", "℃"), -50, 100, true, -451, Res2Str("unused"), controller.recent_data[110] == -451);
        }

        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), model.AlarmSetting_LowTemp, "℃", 311, 10, Range2Str("-45.0~100.0", "℃"), -50, 100, true, -451, Res2Str("unused"), controller.recent_data[111] == -451);
        }

        private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range starts at 0, so -1 serves as the unused marker instead of 0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 397, 10, "0~150.0℃", 0, 150, true, -1, Res2Str("unused"), controller.recent_data[197] == -1);
        }

        private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 398, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        /// <summary>
        /// The range spans -50.0 to 50.0, so -501 serves as the unused marker.
        /// </summary>
        private void btnSetupWarnSupercooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 400, 10, "-50.0~50.0℃", -50, 50, true, -501, Res2Str("unused"), controller.recent_data[200] == -501);
        }

        /// <summary>
        /// The sensor use flags occupy addresses 312–319, each read from the matching recent_data
        /// index 112–119.
        /// </summary>
        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[112], 312, true, list);
        }

        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[113], 313, true, list);
        }

        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[114], 314, true, list);
        }

        /// <summary>
        /// Address 318 is the register that onPreSetup clears when the LP source is set to 1.
        /// </summary>
        private void btnSetupMPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[118], 318, true, list);
        }

        /// <summary>
        /// The control sensor is 316 and the discharge sensor below is 315, so button order does
        /// not follow address order.
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[116], 316, true, list);
        }

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[115], 315, true, list);
        }

        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[117], 317, true, list);
        }

        private void btnSetupSupercoolingSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[119], 319, true, list);
        }

        /// <summary>
        /// Calibration offsets sit at 320–327, each ±9.9 in tenths. LP, HP, OP and MP use bar and
        /// the rest °C.
        /// </summary>
        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lp_cal"), model.SensorCal_LP, "bar", 320, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hp_cal"), model.SensorCal_HP, "bar", 321, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("op_cal"), model.SensorCal_OP, "bar", 322, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// The MP offset is at 326, after the temperature offsets at 323–325, not next to LP/HP/OP.
        /// </summary>
        private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mp_cal"), model.SensorCal_MP, "bar", 326, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 324, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 323, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 325, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupSupercoolingTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 327, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// The compressor stop temperature is in tenths of a degree at 282, and raw 0 marks it
        /// unused.
        /// </summary>
        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 282, 10, Range2Str("0.1~150.0","℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[82] == 0);
        }

        /// <summary>
        /// The injection output mode (0 unused, 1 time, 2 temperature) goes to 285. Its
        /// temperature, stop deviation and delay settings follow at 283, 284 and 286.
        /// </summary>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("time"));
            list.Add(2, Res2Str("temper"));
            SetupControllerListValue(Res2Str("injection_output"), controller.recent_data[85], 285, true, list);
        }

        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 283, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150);
        }

        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 284, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 286, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Chooses which measurement analog output 1 follows. AO2 below offers the same choices at
        /// 375.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("control_temper"));
            list.Add(1, "LP");
            list.Add(2, "HP");
            SetupControllerListValue("AO1", controller.recent_data[174], 374, true, list);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("control_temper"));
            list.Add(1, "LP");
            list.Add(2, "HP");
            SetupControllerListValue("AO2", controller.recent_data[175], 375, true, list);
        }

        /// <summary>
        /// Temperature limits have the upper bound at 382 and the lower at 383. The pressure pair
        /// below is reversed, with upper at 385 and lower at 384.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 382, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 383, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 385, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 384, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        /// <summary>
        /// Defrost method keys: 0 unused, 1 heater, 2 natural, 3 hot gas.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("heater"));
            list.Add(2, Res2Str("natural"));
            list.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[128], 328, true, list);
        }

        /// <summary>
        /// Selects what triggers defrost. Key 2 uses the count set at 332 and the step times edited
        /// in the schedule dialog.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cycle"));
            list.Add(1, Res2Str("input"));
            list.Add(2, Res2Str("cycle_count"));
            list.Add(3, Res2Str("comp_run_time"));
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[129], 329, true, list);
        }

        /// <summary>
        /// The defrost cycle is in whole hours, 1–24, and the defrost duration below is in minutes,
        /// 1–60.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 330, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 331, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        private void btnSetupHotGasLSV_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("hotgas_lsv_control"), controller.recent_data[192], 392, true, list);
        }

        /// <summary>
        /// Keys 0–3 and address 393 are shared. Hanbell screws label the stages 10%, 50% and 100%,
        /// while other screws label them 50%, 75% and 100%.
        /// </summary>
        private void btnSetupHotGasComp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list;
            if (model.Screw == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.SCREW_MODEL.HANBELL)
            {
                list = new ListValueItems();
                list.Add(0, Res2Str("unused"));
                list.Add(1, "10%");
                list.Add(2, "50%");
                list.Add(3, "100%");
                SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193], 393, true, list);
            }
            else
            {
                list = new ListValueItems();
                list.Add(0, Res2Str("unused"));
                list.Add(1, "50%");
                list.Add(2, "75%");
                list.Add(3, "100%");
                SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193], 393, true, list);
            }
        }

        /// <summary>
        /// The 1–10 range matches the ten step registers that SetDefrostTimeForDWController can
        /// address.
        /// </summary>
        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("count"), 332, 1, Range2Str("1~10", Res2Str("count")), 1, 10);
        }

        /// <summary>
        /// Builds a fresh schedule window for this controller and stores it in the field before
        /// ShowDialog, so UpdateUI can feed it while it is open. ShowDialog blocks this handler
        /// until the window closes.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Edits made in the chart come back through this delegate as a byte buffer to
            // ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

            defrostScheduleWnd.ShowDialog();

            // Clearing the field stops UpdateUI from writing into the closed chart. The next click
            // builds a new window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Rejects schedule changes while the controller is running. Otherwise it unpacks the
        /// chart's buffer: bytes 0–1 converter id, 2 controller id, 3 equipment number, 4 step, 5
        /// hour, 6 minute. For example {5,0,3,0,2,6,30} gives converter 5, controller 3, step 2,
        /// 06:30 on a little-endian machine.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte step = 0;
            byte hour = 0;
            byte minute = 0;

            // BitConverter reads the two bytes in the machine's byte order, so this needs a buffer
            // of at least 7 bytes.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            step = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, step, hour, minute);
        }

        /// <summary>
        /// Maps step 1–10 to an hour register at 332 plus step and a minute register at 342 plus
        /// step. Step 4, for example, writes 336 and 346. It does nothing when no controller is
        /// set.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort addr_hour = 0;
                    ushort addr_min = 0;

                    switch (count)
                    {
                        case 1: addr_hour = 333; addr_min = 343; break;
                        case 2: addr_hour = 334; addr_min = 344; break;
                        case 3: addr_hour = 335; addr_min = 345; break;
                        case 4: addr_hour = 336; addr_min = 346; break;
                        case 5: addr_hour = 337; addr_min = 347; break;
                        case 6: addr_hour = 338; addr_min = 348; break;
                        case 7: addr_hour = 339; addr_min = 349; break;
                        case 8: addr_hour = 340; addr_min = 350; break;
                        case 9: addr_hour = 341; addr_min = 351; break;
                        case 10: addr_hour = 342; addr_min = 352; break;
                    }

                    // The resource text gets the step, hour and minute as its format arguments
                    // {0}, {1} and {2}.
                    string message = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    // The hour goes first with no message, and the message travels only with the
                    // minute write.
                    SetValueForController(addr_hour, hour);
                    SetValueForController(addr_min, minute, message);

                }
            }
            catch (Exception ex)
            {
                // Failures are only logged with the method name and stack trace, so the chart that
                // raised the change sees no error.
                Util.Logging.PrintLog("DV_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The caption joins the model's DI1 name with the localized "delay" word. The value is in
        /// minutes, 1–360, with raw 0 as unused.
        /// </summary>
        private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(string.Format("{0} {1}", model.ETC_DI1_Name, Res2Str("delay")), model.DefrostDelay_Airblow, Res2Str("minute"), 353, 1, Range2Str("1~360", Res2Str("minute")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[153] == 0);
        }

        private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 354, 1, Range2Str("1~360", Res2Str("minute")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[154] == 0);
        }

        /// <summary>
        /// Capped at 240 minutes, unlike the 360-minute delays before it.
        /// </summary>
        private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 355, 1, Range2Str("1~240", Res2Str("minute")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        /// <summary>
        /// The oil fan and OBCT temperatures and their deviations use addresses 356–359 with the
        /// same ranges as the main setpoint and deviation.
        /// </summary>
        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 356, 10, Range2Str("-45.0~100.0", "℃"), -45, 100);
        }

        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 357, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 358, 10, Range2Str("-45.0~100.0", "℃"), -45, 100);
        }

        private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 359, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Resetting the view only resets the model. The schedule window and the controller are
        /// left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Raw 0 marks the LP sensor alarm as unused. Its sensing time and deviation follow at 402
        /// and 403.
        /// </summary>
        private void btnSetuLPSensorAlram_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 401, 10, Range2Str("0.1~10.0", "bar"), 0.1, 50, true, 0, Res2Str("unused"), controller.recent_data[201] == 0);
        }

        private void btnSetupLPSensorSensingTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 402, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        private void btnSetupLPSensorDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 403, 10, Range2Str("0.1~5.0", "bar"), 0.1, 5);
        }

        /// <summary>
        /// A two-way choice between MP and LP, stored at 404 and read from recent_data[204].
        /// </summary>
        private void btnSetupMPLP_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("mp"));
            list.Add(1, Res2Str("lp"));
            SetupControllerListValue(sender, controller.recent_data[204], 404, true, list);
        }
    }
}
