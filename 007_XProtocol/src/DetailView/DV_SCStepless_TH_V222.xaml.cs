/*
 * Shows one refrigeration controller's live state and lets the user change its settings. UpdateUI
 * feeds each received data frame into the model declared in XAML, drives the equipment animations
 * from the model's output flags and, while the defrost schedule dialog is open, pushes the current
 * time and ten defrost slots into its chart. Each button handler starts an edit through a
 * base-class helper. It passes a write index, a scale factor, unit and range text, and the current
 * value from controller.recent_data; in these handlers that index is the write index minus 200.
 * The schedule dialog reports edited slots back through ChangeDefrostTime, which unpacks a byte
 * buffer and writes an hour and minute index pair.
 */
using Facilities;
using System;
using System.Windows;
using System.Windows.Input;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCStepless_TH_V222.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCStepless_TH_V222 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resource dictionary in Init, not created here; UpdateUI,
        /// InitializeUI and several handlers read it, so Init must have run before any of them.
        /// </summary>
        private DV_SCStepless_TH_V222Model model;
        /// <summary>
        /// Non-null only while the defrost schedule dialog is open: set just before ShowDialog and
        /// cleared after it returns, which is how UpdateUI knows whether to feed the chart.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// This constructor assigns no controller, so Init only names the model if controller is
        /// already non-null.
        /// </summary>
        public DV_SCStepless_TH_V222()
        {
            // InitializeComponent must come first because it loads the XAML resources that Init
            // looks up by key.
            InitializeComponent();
            Init();
        }

        public DV_SCStepless_TH_V222(Common.Controller ctrl)
        {
            InitializeComponent();
            // Assigned before Init so that Init sees a non-null controller and copies its Name
            // into the model.
            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Sets an element visible or hidden from any thread. Hidden keeps the element's layout
        /// space, unlike Collapsed.
        /// </summary>
        public void ShowUI(UIElement el, bool b)
        {
            // CheckAccess is true only on the thread that owns the element; other threads must not
            // set Visibility directly.
            if (el.CheckAccess())
            {
                if (b)
                    el.Visibility = Visibility.Visible;
                else
                    el.Visibility = Visibility.Hidden;
            }
            else
            {
                // Posts the same call to the element's dispatcher, where CheckAccess then
                // succeeds; BeginInvoke is asynchronous, so on this path the visibility changes
                // after ShowUI has already returned.
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(this.ShowUI), new object[] { el, b });
            }
        }

        /// <summary>
        /// Fetches the model declared in this view's XAML resources under the key "model"; the as
        /// cast yields null if that resource is missing or of another type, and later member access
        /// on model would then throw.
        /// </summary>
        private void Init()
        {
            model = Resources["model"] as DV_SCStepless_TH_V222Model;
            // Only the constructor that takes a controller guarantees one here.
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        /// <summary>
        /// Called with each received data frame. The model is updated first so the output flags
        /// read below belong to this frame rather than the previous one.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // UI 업데이트
            model.Update(data);

            // Each call switches one named part of the animation on or off from a model output
            // flag.
            UpdateAnimation(ani, "Defrost", model.DO_Defrost);
            UpdateAnimation(ani, "Evaporator", model.DO_Fan);
            UpdateAnimation(ani, "SolenoidValve", model.DO_SV);
            // Compressor and Pipe share one condition: true if any of the three compressor outputs
            // is on, e.g. DO_CMain off, DO_CY on, DO_CD off turns both on.
            UpdateAnimation(ani, "Compressor", (model.DO_CMain || model.DO_CY || model.DO_CD));
            UpdateAnimation(ani, "Pipe", (model.DO_CMain || model.DO_CY || model.DO_CD));
            // The condenser part runs when any of the four condenser fan outputs is on and stops
            // only when all four are off.
            UpdateAnimation(ani, "Condensor", (model.DO_CF1 || model.DO_CF2 || model.DO_CF3 || model.DO_CF4));

            // Skipped unless the schedule dialog is open, so frames arriving with no dialog cost
            // nothing beyond the animation updates.
            if (defrostScheduleWnd != null)
            {
                // Frame bytes 4 and 6 become the chart's current time; with byte 288 read below,
                // the frame must hold at least 289 bytes whenever this block runs.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);
                // Slots 1 to 10 match IsUsedSchedule10 set when the dialog is built. The (byte)
                // casts narrow the model's hour and minute values to the chart's byte parameters,
                // and the same frame byte 288 goes with every slot.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.DefrostRun_Count1Hour, (byte)model.DefrostRun_Count1Min, data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.DefrostRun_Count2Hour, (byte)model.DefrostRun_Count2Min, data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.DefrostRun_Count3Hour, (byte)model.DefrostRun_Count3Min, data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.DefrostRun_Count4Hour, (byte)model.DefrostRun_Count4Min, data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.DefrostRun_Count5Hour, (byte)model.DefrostRun_Count5Min, data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.DefrostRun_Count6Hour, (byte)model.DefrostRun_Count6Min, data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.DefrostRun_Count7Hour, (byte)model.DefrostRun_Count7Min, data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.DefrostRun_Count8Hour, (byte)model.DefrostRun_Count8Min, data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.DefrostRun_Count9Hour, (byte)model.DefrostRun_Count9Min, data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)model.DefrostRun_Count10Hour, (byte)model.DefrostRun_Count10Min, data[288]);
            }
        }

        /// <summary>
        /// Power button: refuses with an error box when no controller is attached, because the
        /// current value comes from controller.recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                // Res2Str looks up localised text by key for both the message and the caption.
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Index 244 pairs with recent_data[44] (244 - 200 = 44), the offset used throughout
            // this class; the final 1 separates this request from the forced-defrost one, which
            // uses the same index with 2.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Forced defrost button, with the same null guard as the power button.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Same index and current value as the power button, but goes through
            // SetupChangeDefrostValue with 2 as the last argument.
            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }

        #region 제어/경보/운전 설정 Event // data값 255~322
        /// <summary>
        /// Handlers in this region pass a write index, a scale factor, unit, range text and numeric
        /// bounds. The factor is 10 wherever the range text has one decimal place and 1 where it is
        /// whole.
        /// </summary>
        private void btnSetupTemp_T_Click(object sender, RoutedEventArgs e)
        {
            // Index 255 with factor 10 and bounds -50 to 100 ℃; index 256 below takes the same
            // range.
            SetupControllerValue(sender, "℃", 255, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTemp_TP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 256, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound is 0.1, so a zero deviation cannot be entered.
            SetupControllerValue(sender, "℃", 257, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupLPSet_P_Click(object sender, RoutedEventArgs e)
        {
            // Index 258 here and 260 in the next handler; no handler in this class writes 259.
            SetupControllerValue(sender, "bar", 258, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupLPSet_TP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 260, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        /// <summary>
        /// Increase, decrease, run and stop deviations take indexes 261 to 272 in groups of three,
        /// P, T and TP, each allowing -9.9 to 9.9; P and TP use bar and T uses ℃. This is the
        /// increase group, 261 to 263.
        /// </summary>
        private void btnSetupIncreaseDev_P_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 261, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupIncreaseDev_T_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 262, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupIncreaseDev_TP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 263, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// Decrease group, 264 to 266.
        /// </summary>
        private void btnSetupDecreaseDev_P_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 264, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupDecreaseDev_T_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 265, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupDecreaseDev_TP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 266, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// Run group, 267 to 269.
        /// </summary>
        private void btnSetupRunDev_P_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 267, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupRunDev_T_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 268, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupRunDev_TP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 269, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// Stop group, 270 to 272, the last of the deviation block.
        /// </summary>
        private void btnSetupStopDev_P_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 270, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupStopDev_T_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 271, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupStopDev_TP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 272, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// These delay handlers offer 0 as a labelled special value beside the 1 to 250 second
        /// range; the last argument is true when the controller currently stores 0 in
        /// recent_data[48], the slot that mirrors index 248.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        /// <summary>
        /// Index 249 mirrors recent_data[49]; 250 and 252 repeat this layout.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            // Compressor restart allows up to 600 seconds, unlike the 250 of the neighbouring
            // delays.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /// <summary>
        /// List settings pair each stored code with a label; the current code is read from
        /// recent_data[73], the mirror of write index 273.
        /// </summary>
        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("pressure"));
            newListItem.Add(1, Res2Str("temper"));
            newListItem.Add(2, Res2Str("temper_pressure"));
            SetupControllerListValue(sender, controller.recent_data[73], 273, true, newListItem);
        }

        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("manual"));
            newListItem.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[74], 274, true, newListItem);
        }

        /// <summary>
        /// Codes 0 to 4: 0 is labelled unused and 1 to 4 are fan steps.
        /// </summary>
        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("unused"));
            newListItem.Add(1, Res2Str("step1"));
            newListItem.Add(2, Res2Str("step2"));
            newListItem.Add(3, Res2Str("step3"));
            newListItem.Add(4, Res2Str("step4"));
            SetupControllerListValue(sender, controller.recent_data[75], 275, true, newListItem);
        }

        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("sequencial_switching"));
            newListItem.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[76], 276, true, newListItem);
        }

        /// <summary>
        /// The condenser fan pressure settings at 277 and 278 go through
        /// ParameterSetupControllerValue instead of SetupControllerValue; 278 is limited to 0.1 to
        /// 5.0 bar.
        /// </summary>
        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 277, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 278, 10, Range2Str("0.1~5.0", "bar"), 0.1, 5);
        }

        private void btnSetupLPPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("pressure_sensor"));
            newListItem.Add(1, Res2Str("record"));
            SetupControllerListValue(sender, controller.recent_data[79], 279, true, newListItem);
        }

        private void btnSetupHPPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("pressure_sensor"));
            newListItem.Add(1, Res2Str("record"));
            SetupControllerListValue(sender, controller.recent_data[80], 280, true, newListItem);
        }

        /// <summary>
        /// Indexes 329 and 330 lie outside the 273 to 282 run of the list settings around them, yet
        /// the 200 offset still holds (recent_data[129]).
        /// </summary>
        private void btnSetupAI7InputSet_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            // Literal labels such as this one are shown as written, while the Res2Str ones are
            // localised.
            newListItem.Add(0, "LP(R)");
            newListItem.Add(1, Res2Str("mp"));
            SetupControllerListValue(sender, controller.recent_data[129], 329, true, newListItem);
        }

        private void btnSetupAI8InputSet_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, "HP(R)");
            newListItem.Add(1, Res2Str("lp_temp_water_outlet_temp"));
            SetupControllerListValue(sender, controller.recent_data[130], 330, true, newListItem);
        }

        private void btnSetupProduct_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("unit_cooler"));
            newListItem.Add(1, Res2Str("chiller"));
            SetupControllerListValue(sender, controller.recent_data[81], 281, true, newListItem);
        }

        /// <summary>
        /// Index 409 with current value recent_data[209], by the same offset.
        /// </summary>
        private void btnSetupPressureSensorType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, "-1~35Bar");
            newListItem.Add(1, "-1~50Bar");
            SetupControllerListValue(sender, controller.recent_data[209], 409, true, newListItem);
        }

        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("yd_type"));
            newListItem.Add(1, Res2Str("pw_type"));
            SetupControllerListValue(sender, controller.recent_data[82], 282, true, newListItem);
        }

        private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
        {
            // The only delay here with factor 10, allowing 0.1 to 30.0 seconds, with 0 still as
            // the special value.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 283, 10, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[83] == 0);
        }

        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 284, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[84] == 0);
        }

        private void btnSetupDecreaseOPAtStart_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("unused"));
            newListItem.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[85], 285, true, newListItem);
        }

        private void btnSetupISVOP_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            // Code 0 is ON and 1 is OFF, the reverse of the unused/used lists, where 1 means used.
            newListItem.Add(0, "ON");
            newListItem.Add(1, "OFF");
            SetupControllerListValue(sender, controller.recent_data[86], 286, true, newListItem);
        }

        private void btnSetupDSVOP_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, "ON");
            newListItem.Add(1, "OFF");
            SetupControllerListValue(sender, controller.recent_data[87], 287, true, newListItem);
        }

        /// <summary>
        /// Capacity increase and decrease timings at 288 to 291 follow the same 1 to 250 second
        /// pattern with 0 as the special value.
        /// </summary>
        private void btnSetupCapacityIncreaseOP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 288, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[88] == 0);
        }

        private void btnSetupCapacityIncreaseCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 289, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[89] == 0);
        }

        private void btnSetupCapacityDecreaseOP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 290, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[90] == 0);
        }

        private void btnSetupCapacityDecreaseCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 291, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[91] == 0);
        }

        /// <summary>
        /// Index 292; 293 is set by btnSetupCompStop_Click further down.
        /// </summary>
        private void btnSetupIncreaseOutputDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 292, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[92] == 0);
        }

        /// <summary>
        /// Uses the overload that takes a title and current value from the model, here the DI1 name
        /// and the airblow alarm setting, rather than the sender.
        /// </summary>
        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(model.ETC_DI1_Name, model.AlarmSetting_AirblowPump, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        /// <summary>
        /// Alarm delays 301 to 316 repeat the 1 to 250 second pattern; each compares the matching
        /// recent_data slot (index minus 200) with 0.
        /// </summary>
        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 305, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 308, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 309, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 310, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[110] == 0);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 311, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[111] == 0);
        }

        private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 312, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[112] == 0);
        }

        private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 313, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[113] == 0);
        }

        private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 314, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[114] == 0);
        }

        private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 315, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 316, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[116] == 0);
        }

        /// <summary>
        /// Counts rather than seconds: 1 to 20 occurrences at index 318, with 0 as the special
        /// value.
        /// </summary>
        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 318, 1, Range2Str("1~20", Res2Str("count")), 1, 20, true, 0, Res2Str("unused"), controller.recent_data[118] == 0);
        }

        /// <summary>
        /// The special value is -11 rather than 0 because 0 lies inside the -1.0 to 50.0 bar range;
        /// at factor 10 the lowest valid stored value is -10, so -11 sits one step below it. The
        /// flag compares recent_data[201] with -11.
        /// </summary>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 401, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[201] == -11);
        }

        /// <summary>
        /// 0 can serve as the special value here because the range starts at 0.1.
        /// </summary>
        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 319, 10, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
        {
            // The delay paired with 319 has no special value and allows up to 600 seconds.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 320, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// Indexes 402 and 403 pair like 319 and 320: a 0.1 to 10.0 bar threshold with 0 as the
        /// special value, then its 1 to 600 second delay.
        /// </summary>
        private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 402, 10, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[202] == 0);
        }

        private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 403, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// -501 is one step below -50.0 ℃ at factor 10 (-500), so it stays outside a valid range
        /// that includes 0; 322 below uses the same value.
        /// </summary>
        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 321, 10, Range2Str("-50.0~100.0", "℃"), -50, 100, true, -501, Res2Str("unused"), controller.recent_data[121] == -501);
        }

        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 322, 10, Range2Str("-50.0~100.0", "℃"), -50, 100, true, -501, Res2Str("unused"), controller.recent_data[122] == -501);
        }

        /// <summary>
        /// Sensor flags 323 to 326 and 328 use 0 for unused and 1 for used; 327 instead offers NTC
        /// or 4-20mA as codes 1 and 2.
        /// </summary>
        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("unused"));
            newListItem.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[123], 323, true, newListItem);
        }

        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("unused"));
            newListItem.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[124], 324, true, newListItem);
        }

        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("unused"));
            newListItem.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[125], 325, true, newListItem);
        }

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("unused"));
            newListItem.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[126], 326, true, newListItem);
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("unused"));
            newListItem.Add(1, "NTC");
            newListItem.Add(2, "4-20mA");
            SetupControllerListValue(sender, controller.recent_data[127], 327, true, newListItem);
        }

        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("unused"));
            newListItem.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[128], 328, true, newListItem);
        }

        /// <summary>
        /// Calibration offsets at 331 to 338, each -9.9 to 9.9 with factor 10.
        /// </summary>
        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 331, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 332, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 333, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 334, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 335, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 336, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 337, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupAI8Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 338, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// Index 293, range 0.1 to 150.0 ℃, with 0 again as the special value.
        /// </summary>
        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 293, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[93] == 0);
        }

        /// <summary>
        /// Codes 0 unused, 1 time, 2 temperature at index 296, between 295 and 297, which the
        /// handlers after the next one set.
        /// </summary>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("unused"));
            newListItem.Add(1, Res2Str("time"));
            newListItem.Add(2, Res2Str("temper"));
            SetupControllerListValue(sender, controller.recent_data[96], 296, true, newListItem);
        }

        /// <summary>
        /// Index 294, the same form as 293.
        /// </summary>
        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 294, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 295, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 297, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Code 0 takes its label from the model's AOControlTempName; 1 and 2 are LP and HP. AO2
        /// repeats this at index 386.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, model.AOControlTempName);
            newListItem.Add(1, "LP");
            newListItem.Add(2, "HP");
            SetupControllerListValue(sender, controller.recent_data[185], 385, true, newListItem);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, model.AOControlTempName);
            newListItem.Add(1, "LP");
            newListItem.Add(2, "HP");
            SetupControllerListValue(sender, controller.recent_data[186], 386, true, newListItem);
        }

        /// <summary>
        /// Limits: temperature upper 393 and lower 394, pressure upper 396 and lower 395, so the
        /// pressure handlers appear in reverse index order.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 393, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 394, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 396, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 395, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }
        #endregion // 제어/경보/운전 설정 Event

        #region 제상 설정 Event // data값 339~374
        /// <summary>
        /// Indexes 339 to 343 select defrost type, trigger, cycle, time and count; 344 to 363 hold
        /// the ten schedule slots written by SetDefrostTimeForDWController; 364 to 370 are handled
        /// further below.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("unused"));
            newListItem.Add(1, Res2Str("heater"));
            newListItem.Add(2, Res2Str("natural"));
            SetupControllerListValue(sender, controller.recent_data[139], 339, true, newListItem);
        }

        /// <summary>
        /// Four trigger codes, 0 to 3.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("cycle"));
            newListItem.Add(1, Res2Str("input"));
            newListItem.Add(2, Res2Str("cycle_count"));
            newListItem.Add(3, Res2Str("comp_run_time"));
            SetupControllerListValue(sender, controller.recent_data[140], 340, true, newListItem);
        }

        /// <summary>
        /// Cycle in whole hours, 1 to 24, at 341; duration and count follow at 342 and 343.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 341, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 342, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("count"), 343, 1, Range2Str("1~10", Res2Str("count")), 1, 10);
        }

        /// <summary>
        /// Each click builds a new chart window, sets it to ten slots and this controller's
        /// identifiers, and subscribes ChangeDefrostTime to its edit event before showing it
        /// modally.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new XProtocol.SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Edits made in the chart arrive in ChangeDefrostTime as a raw byte buffer.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Blocks until the dialog closes; meanwhile defrostScheduleWnd is non-null and
            // UpdateUI keeps the chart current.
            defrostScheduleWnd.ShowDialog();
            // Cleared so UpdateUI stops addressing a closed window; the next click creates a fresh
            // one.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks a chart edit and forwards it. The buffer needs at least seven bytes: 0-1
        /// converter id, 2 controller id, 3 equipment number, 4 slot count, 5 hour, 6 minute.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            // Edits are rejected while the controller is running; nothing is written and the user
            // gets an error box.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // BitConverter reads the two bytes in the machine's byte order, e.g. 0x34, 0x12 gives
            // 0x1234 on a little-endian machine.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Maps a slot number to its hour and minute write indexes and sends both. Slot n uses 343
        /// + n for the hour and 353 + n for the minute, e.g. slot 3 writes 346 and 356. Does
        /// nothing when no controller is attached.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort dataIndex_Hour = 0;
                    ushort dataIndex_Minutes = 0;

                    // Counts outside 1 to 10 match no case and leave both indexes at 0.
                    switch (count)
                    {
                        case 1:
                            dataIndex_Hour = 344;
                            dataIndex_Minutes = 354;
                            break;
                        case 2:
                            dataIndex_Hour = 345;
                            dataIndex_Minutes = 355;
                            break;
                        case 3:
                            dataIndex_Hour = 346;
                            dataIndex_Minutes = 356;
                            break;
                        case 4:
                            dataIndex_Hour = 347;
                            dataIndex_Minutes = 357;
                            break;
                        case 5:
                            dataIndex_Hour = 348;
                            dataIndex_Minutes = 358;
                            break;
                        case 6:
                            dataIndex_Hour = 349;
                            dataIndex_Minutes = 359;
                            break;
                        case 7:
                            dataIndex_Hour = 350;
                            dataIndex_Minutes = 360;
                            break;
                        case 8:
                            dataIndex_Hour = 351;
                            dataIndex_Minutes = 361;
                            break;
                        case 9:
                            dataIndex_Hour = 352;
                            dataIndex_Minutes = 362;
                            break;
                        case 10:
                            dataIndex_Hour = 353;
                            dataIndex_Minutes = 363;
                            break;

                    }

                    // Filled from slot, hour and minute, e.g. slot 2 at 6:30 passes 2, 6 and 30 to
                    // the resource format.
                    string strMsg = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    // The hour goes out first with no message; only the minute write carries
                    // strMsg.
                    SetValueForController(dataIndex_Hour, hour);
                    SetValueForController(dataIndex_Minutes, minute, strMsg);
                }
            }
            catch (Exception ex)
            {
                // An exception from the writes is logged with its message and stack trace and not
                // rethrown, so the chart's event call returns normally.
                Util.Logging.PrintLog("DV_SCCoolerBitzerSteplessFENTEMEXV100::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The title joins the DI1 name and the localised word for delay; the current value comes
        /// from model.DefrostDelay_Airblow. Range 1 to 360 s with 0 as the special value, flagged
        /// from recent_data[164].
        /// </summary>
        private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", model.ETC_DI1_Name, Res2Str("delay")), model.DefrostDelay_Airblow, Res2Str("sec"), 364, 1, Range2Str("1~360", Res2Str("sec")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[164] == 0);
        }

        private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 365, 1, Range2Str("1~360", Res2Str("sec")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[165] == 0);
        }

        /// <summary>
        /// Unlike its neighbours this delay is in minutes, 1 to 240.
        /// </summary>
        private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 366, 1, Range2Str("1~240", Res2Str("minute")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[166] == 0);
        }

        /// <summary>
        /// Indexes 367 to 370 are two temperature set points, each followed by a deviation of 0.1
        /// to 9.9 ℃.
        /// </summary>
        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 367, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 368, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 369, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 370, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        #endregion // 제상 설정 Event

        #region 동결방지 설정 Event // data값 404~408
        /// <summary>
        /// Freeze protection settings 404 to 408; run type codes are 0 unused, 1 driving, 2 always
        /// used.
        /// </summary>
        private void btnSetupFreezeProtectionRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems newListItem = new ListValueItems();
            newListItem.Add(0, Res2Str("unused"));
            newListItem.Add(1, Res2Str("driving"));
            newListItem.Add(2, Res2Str("always_used"));
            SetupControllerListValue(sender, controller.recent_data[204], 404, true, newListItem);
        }

        private void btnSetupFreezeTempSet_Click(object sender, RoutedEventArgs e)
        {
            // Set point -10.0 to 10.0 ℃ at factor 10; 406 is its deviation, starting at 0.1.
            ParameterSetupControllerValue(sender, "℃", 405, 10, Range2Str("-10.0~10.0", "℃"), -10, 10);
        }

        private void btnSetupFreezeTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 406, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        /// <summary>
        /// Run time at 407 has no special value, while stop time at 408 allows 0 as one.
        /// </summary>
        private void btnSetupFreezeRunTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 407, 1, Range2Str("1~90", Res2Str("minute")), 1, 90);
        }

        private void btnSetupFreezeStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 408, 1, Range2Str("1~90", Res2Str("minute")), 1, 90, true, 0, Res2Str("unused"), controller.recent_data[208] == 0);
        }
        #endregion // 동결방지 설정 Event

        /// <summary>
        /// Resets the view: calls the model's Init, then RunAnimation with false on the same
        /// animation element UpdateUI drives.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();

            RunAnimation(ani, false);
        }

        /// <summary>
        /// Matches ShowUI's signature so BeginInvoke can post ShowUI back onto the element's
        /// thread.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, bool b);
    }
}
