/*
 * Detail view for one controller: it turns each received data frame into model values and
 * equipment animations, and turns clicks into setting dialogs for numbered parameter addresses.
 * UpdateUI first pushes the byte frame into the model, then drives the animation storyboard from
 * the model's output flags. While the defrost schedule dialog is open, it also feeds that chart
 * the current time and ten hour/minute pairs. Each handler that shows a current value reads it
 * from controller.recent_data at the parameter address minus 200 (address 273 reads
 * recent_data[73]). Schedule edits come back from the chart as a byte buffer, are decoded in
 * ChangeDefrostTime, and are written as an hour and a minute to an address pair chosen by slot
 * number.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Input;
using Facilities;
using System.Diagnostics;
using Util;
using MVVMBase.Command;
using Common;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCStepless_TH_V234.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCStepless_TH_V234 : BaseDetailView
    {
        /// <summary>
        /// Model taken from the XAML resources by Init; every update, click and reset reads through
        /// it, so it must be set before UpdateUI or InitializeUI run.
        /// </summary>
        private DV_SCStepless_TH_V222Model model = null;
        /// <summary>
        /// Non-null only while the defrost schedule dialog is showing; UpdateUI relies on this to
        /// decide whether to refresh the chart, and the click handler clears it when ShowDialog
        /// returns.
        /// </summary>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Builds the view without assigning a controller, so Init only copies a name into the
        /// model if controller is already non-null by then.
        /// </summary>
        public DV_SCStepless_TH_V234()
        {
            // InitializeComponent must come before Init because it loads the XAML resources that
            // Init looks up by key.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init runs so that Init can copy its name into the model.
        /// </summary>
        public DV_SCStepless_TH_V234(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// UI Handling을 위한 Thread Safe function
        /// </summary>
        /// <param name="el">Visibility를 변경할 UI Element</param>
        /// <param name="b">true일 경우 Visibility.Visible, 나머지의 경우 Collapsed</param>
        public void ShowUI(UIElement el, bool b)
        {
            // CheckAccess is true only on the thread that owns the element; from any other thread
            // the same call is re-posted to the element's dispatcher with BeginInvoke, so the
            // visibility changes later and this method returns at once.
            if (el.CheckAccess() == true)
            {
                // false gives Collapsed rather than Hidden, so the element also gives up its
                // layout space.
                if (b == true)
                    el.Visibility = Visibility.Visible;
                else
                    el.Visibility = Visibility.Collapsed;
            }
            else
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), new Object[] { el, b });
        }
        /// <summary>
        /// Delegate type matching ShowUI, used to marshal the call onto the element's dispatcher.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, bool b);

        private void Init()
        {
            // The as-cast yields null if the resource is missing or of another type, and the
            // following model calls would then throw a NullReferenceException.
            model = Resources["model"] as DV_SCStepless_TH_V222Model;
            if (controller != null) model.ControllerName = controller.Name;
        }

        public override void UpdateUI(byte[] data)
        {
            // The model is updated first so that the output flags and defrost values read below
            // come from this same frame.
            model.Update(data);
            // Each named animation is switched on or off by one output flag of the model.
            UpdateAnimation(ani, "Defrost", model.DO_Defrost);
            UpdateAnimation(ani, "Evaporator", model.DO_Fan);
            UpdateAnimation(ani, "SolenoidValve", model.DO_SV);
            // The compressor and pipe animations run when any of the three compressor outputs is
            // on; for example, DO_CY alone being true still starts both.
            UpdateAnimation(ani, "Compressor", model.DO_CMain || model.DO_CY || model.DO_CD);
            UpdateAnimation(ani, "Pipe", model.DO_CMain || model.DO_CY || model.DO_CD);
            // The condenser animation runs if any one of the four condenser fan outputs is on.
            UpdateAnimation(ani, "Condensor", model.DO_CF1 || model.DO_CF2 || model.DO_CF3 || model.DO_CF4);
            // Runs only while the schedule dialog is open; otherwise the chart is not touched.
            if (defrostScheduleWnd != null)
            {
                // Bytes 4 and 6 of the frame go to the chart as the current time; because index
                // 288 is read below, the frame must be at least 289 bytes long whenever the dialog
                // is open.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);
                // Each slot gets its hour and minute from the model, narrowed to byte, plus byte
                // 288 of the frame widened to ushort; the same byte 288 value is passed to all ten
                // slots.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.DefrostRun_Count1Hour, (byte)model.DefrostRun_Count1Min, (ushort)data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.DefrostRun_Count2Hour, (byte)model.DefrostRun_Count2Min, (ushort)data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.DefrostRun_Count3Hour, (byte)model.DefrostRun_Count3Min, (ushort)data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.DefrostRun_Count4Hour, (byte)model.DefrostRun_Count4Min, (ushort)data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.DefrostRun_Count5Hour, (byte)model.DefrostRun_Count5Min, (ushort)data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.DefrostRun_Count6Hour, (byte)model.DefrostRun_Count6Min, (ushort)data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.DefrostRun_Count7Hour, (byte)model.DefrostRun_Count7Min, (ushort)data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.DefrostRun_Count8Hour, (byte)model.DefrostRun_Count8Min, (ushort)data[288]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.DefrostRun_Count9Hour, (byte)model.DefrostRun_Count9Min, (ushort)data[288]);
                // Slot numbers 1 to 10 here match the count values that
                // SetDefrostTimeForDWController maps to addresses.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)model.DefrostRun_Count10Hour, (byte)model.DefrostRun_Count10Min, (ushort)data[288]);
            }
        }

        /// <summary>
        /// Power is toggled through its own helper, using address 244 and the current value from
        /// recent_data[44]; with no controller an error box is shown and nothing is sent.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Uses the same address 244 and current value as the power image, but calls the defrost
        /// helper and passes 2 instead of 1.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2/*강제제상in*/);
        }

        /// <summary>
        /// Set-point handlers share one argument layout: unit text, parameter address, 10 where the
        /// range has one decimal place or 1 where it is whole numbers, the range text shown to the
        /// user, then the numeric minimum and maximum. Address 255 accepts -50.0 to 100.0.
        /// </summary>
        private void btnSetupTemp_T_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 255, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// Same range as 255, but the value goes to address 256.
        /// </summary>
        private void btnSetupTemp_TP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 256, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// This deviation is positive only, 0.1 to 9.9, unlike the signed deviations further down.
        /// </summary>
        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 257, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Pressure set point at 258; the next pressure handler uses 260, and no handler here uses
        /// 259.
        /// </summary>
        private void btnSetupLPSet_P_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 258, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupLPSet_TP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 260, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        /// <summary>
        /// Increase, decrease, run and stop deviations each come in P, T and TP variants at
        /// consecutive addresses 261 to 272; the T variants use ℃ and the others bar, all over the
        /// signed range -9.9 to 9.9.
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
        /// Decrease deviations occupy 264 to 266 in P, T, TP order.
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
        /// Run deviations occupy 267 to 269 in P, T, TP order.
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
        /// Stop deviations occupy 270 to 272 in P, T, TP order.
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
        /// Delay handlers pass extra arguments: true, the raw value 0 as a special entry labelled
        /// unused, and whether the controller currently holds that value. For address 248 this is
        /// read from recent_data[48].
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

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
            // Compressor restart allows up to 600 seconds, wider than the 250 allowed at its
            // neighbours 248 to 252.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /// <summary>
        /// List handlers build value-to-label pairs and pass the current raw value along with the
        /// address; here keys 0 to 2 are the values for address 273, and the current one comes from
        /// recent_data[73].
        /// </summary>
        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("pressure"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("temper_pressure"));
            SetupControllerListValue(sender, controller.recent_data[73], 273, true, items);
        }

        /// <summary>
        /// Airblow type at 274 has two keys, 0 for manual and 1 for auto.
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[74], 274, true, items);
        }

        /// <summary>
        /// Keys 0 to 4 for address 275: 0 is labelled unused and 1 to 4 carry step labels.
        /// </summary>
        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            SetupControllerListValue(sender, controller.recent_data[75], 275, true, items);
        }

        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[76], 276, true, items);
        }

        /// <summary>
        /// The condenser fan settings at 277 and 278 call ParameterSetupControllerValue with the
        /// same argument layout as SetupControllerValue.
        /// </summary>
        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 277, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            // The high-pressure deviation is limited to 0.1 to 5.0 bar.
            ParameterSetupControllerValue(sender, "bar", 278, 10, Range2Str("0.1~5.0", "bar"), 0.1, 5);
        }

        /// <summary>
        /// The LP and HP source lists share keys 0 and 1 but write to 279 and 280 respectively.
        /// </summary>
        private void btnSetupLPPressure_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("pressure_sensor"));
            items.Add(1, Res2Str("record"));
            SetupControllerListValue(sender, controller.recent_data[79], 279, true, items);
        }

        private void btnSetupHPPressure_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("pressure_sensor"));
            items.Add(1, Res2Str("record"));
            SetupControllerListValue(sender, controller.recent_data[80], 280, true, items);
        }

        /// <summary>
        /// Analog input setups live at 329 and 330 and read recent_data[129] and [130], still
        /// following the minus-200 offset; key 0 uses a fixed label, not a resource string.
        /// </summary>
        private void btnSetupAI7InputSet_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "LP(R)");
            items.Add(1, Res2Str("mp"));
            SetupControllerListValue(sender, controller.recent_data[129], 329, true, items);
        }

        private void btnSetupAI8InputSet_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "HP(R)");
            items.Add(1, Res2Str("lp_temp_water_outlet_temp"));
            SetupControllerListValue(sender, controller.recent_data[130], 330, true, items);
        }

        /// <summary>
        /// Product choice at 281 selects between two keys, 0 and 1.
        /// </summary>
        private void btnSetupProduct_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unit_cooler"));
            items.Add(1, Res2Str("chiller"));
            SetupControllerListValue(sender, controller.recent_data[81], 281, true, items);
        }

        /// <summary>
        /// Sensor range choice at 409 reads recent_data[209]; its labels are literal range strings,
        /// not resource keys.
        /// </summary>
        private void btnSetupPressureSensorType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "-1~35Bar");
            items.Add(1, "-1~50Bar");
            SetupControllerListValue(sender, controller.recent_data[209], 409, true, items);
        }

        /// <summary>
        /// Compressor type at 282, keys 0 and 1.
        /// </summary>
        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("yd_type"));
            items.Add(1, Res2Str("pw_type"));
            SetupControllerListValue(sender, controller.recent_data[82], 282, true, items);
        }

        /// <summary>
        /// Scale 10 with a range of 0.1 to 30.0 seconds, so this delay takes one decimal place;
        /// recent_data[83] equal to 0 marks it as unused.
        /// </summary>
        private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 283, 10, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[83] == 0);
        }

        /// <summary>
        /// Start time at 284, 1 to 250 seconds, with 0 as unused.
        /// </summary>
        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 284, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[84] == 0);
        }

        /// <summary>
        /// Key 0 means unused and 1 means used, the same order as the sensor switches below.
        /// </summary>
        private void btnSetupDecreaseOPAtStart_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[85], 285, true, items);
        }

        /// <summary>
        /// Here key 0 is ON and key 1 is OFF, the reverse of the unused/used lists where 1 means
        /// used.
        /// </summary>
        private void btnSetupISVOP_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "ON");
            items.Add(1, "OFF");
            SetupControllerListValue(sender, controller.recent_data[86], 286, true, items);
        }

        /// <summary>
        /// Same ON/OFF key order as the previous handler, at address 287.
        /// </summary>
        private void btnSetupDSVOP_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "ON");
            items.Add(1, "OFF");
            SetupControllerListValue(sender, controller.recent_data[87], 287, true, items);
        }

        /// <summary>
        /// Capacity increase and decrease timings at 288 to 291, and the output delay at 292, all
        /// take 1 to 250 seconds with 0 as unused.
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

        private void btnSetupIncreaseOutputDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 292, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[92] == 0);
        }

        /// <summary>
        /// Passes a title from model.ETC_DI1_Name and a current value from
        /// model.AlarmSetting_AirblowPump in place of sender; the remaining arguments keep the
        /// usual layout, address 300 with recent_data[100].
        /// </summary>
        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(model.ETC_DI1_Name, model.AlarmSetting_AirblowPump, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        /// <summary>
        /// Alarm delays at 301 to 316 all follow one pattern: 1 to 250 seconds, 0 as unused,
        /// current value from the address minus 200.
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
        /// Counts rather than seconds, 1 to 20; no handler uses 317, and this one sits at 318.
        /// </summary>
        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 318, 1, Range2Str("1~20", Res2Str("count")), 1, 20, true, 0, Res2Str("unused"), controller.recent_data[118] == 0);
        }

        /// <summary>
        /// The high-pressure alarm uses -11 as the unused value instead of 0; if raw values are
        /// tenths of a bar, -11 is one step below the -1.0 minimum, so it lies outside every valid
        /// setting.
        /// </summary>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 401, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[201] == -11);
        }

        /// <summary>
        /// The differential pressure alarm takes 0.1 to 10.0 bar, so 0 lies below the minimum and
        /// serves as unused.
        /// </summary>
        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 319, 10, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        /// <summary>
        /// Delay for the alarm above, 1 to 600 seconds, with no unused option.
        /// </summary>
        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 320, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// The MP alarm at 402 has the same range and unused value as the differential alarm at
        /// 319, and reads recent_data[202].
        /// </summary>
        private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 402, 10, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[202] == 0);
        }

        /// <summary>
        /// Delay for the MP alarm at 403, 1 to 600 seconds, with no unused option.
        /// </summary>
        private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 403, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// Temperature alarms use -501 as unused; at one decimal place that reads -50.1, just below
        /// the -50.0 minimum.
        /// </summary>
        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 321, 10, Range2Str("-50.0~100.0", "℃"), -50, 100, true, -501, Res2Str("unused"), controller.recent_data[121] == -501);
        }

        /// <summary>
        /// Low-temperature alarm at 322, with the same -501 unused value read from
        /// recent_data[122].
        /// </summary>
        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 322, 10, Range2Str("-50.0~100.0", "℃"), -50, 100, true, -501, Res2Str("unused"), controller.recent_data[122] == -501);
        }

        /// <summary>
        /// Sensor enable switches sit at 323 to 328, each read from recent_data at the address
        /// minus 200, with 1 meaning used.
        /// </summary>
        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[123], 323, true, items);
        }

        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[124], 324, true, items);
        }

        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[125], 325, true, items);
        }

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[126], 326, true, items);
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[127], 327, true, items);
        }

        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[128], 328, true, items);
        }

        /// <summary>
        /// Calibration offsets sit at 331 to 338, all -9.9 to 9.9 with one decimal place.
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
        /// Compressor stop temperature at 293, 0.1 to 150.0 ℃, with 0 as unused.
        /// </summary>
        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 293, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[93] == 0);
        }

        /// <summary>
        /// Injection output mode at 296, read from recent_data[96]; keys 1 and 2 pick time or
        /// temperature, and 0 is unused.
        /// </summary>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("time"));
            items.Add(2, Res2Str("temper"));
            SetupControllerListValue(sender, controller.recent_data[96], 296, true, items);
        }

        /// <summary>
        /// Injection temperature at 294 with 0 as unused; the stop deviation at 295 and the delay
        /// at 297 are set by the next two handlers.
        /// </summary>
        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 294, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 295, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        /// <summary>
        /// Injection delay, whole seconds from 1 to 250, with no unused option.
        /// </summary>
        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 297, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Analog output sources at 385 and 386; the label for key 0 is read from
        /// model.AOControlTempName each time the button is clicked.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, model.AOControlTempName);
            items.Add(1, "LP");
            items.Add(2, "HP");
            SetupControllerListValue(sender, controller.recent_data[185], 385, true, items);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, model.AOControlTempName);
            items.Add(1, "LP");
            items.Add(2, "HP");
            SetupControllerListValue(sender, controller.recent_data[186], 386, true, items);
        }

        /// <summary>
        /// Limits sit at 393 to 396: temperature upper is 393 and lower is 394, while for pressure
        /// the lower limit is 395 and the upper is 396.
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

        /// <summary>
        /// Address 397 accepts 0 to 250 seconds, and 0 is also the value passed as unused, read
        /// from recent_data[197].
        /// </summary>
        private void btnStopReduceOpera_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 397, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[197] == 0);
        }

        /// <summary>
        /// Defrost type at 339: 0 unused, 1 heater, 2 natural.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            SetupControllerListValue(sender, controller.recent_data[139], 339, true, items);
        }

        /// <summary>
        /// Defrost trigger at 340 with four keys; the cycle, time and count settings are the
        /// separate addresses 341 to 343.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("input"));
            items.Add(2, Res2Str("cycle_count"));
            items.Add(3, Res2Str("comp_run_time"));
            SetupControllerListValue(sender, controller.recent_data[140], 340, true, items);
        }

        /// <summary>
        /// Defrost cycle in whole hours, 1 to 24.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 341, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        /// <summary>
        /// Defrost duration in whole minutes, 1 to 60.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 342, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// Count of 1 to 10, the same range as the schedule slots handled in
        /// SetDefrostTimeForDWController.
        /// </summary>
        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("count"), 343, 1, Range2Str("1~10", Res2Str("count")), 1, 10);
        }

        /// <summary>
        /// Opens the schedule chart modally for this controller and wires the chart's change event
        /// to ChangeDefrostTime.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new window is created on each click; assigning the field before ShowDialog is what
            // lets UpdateUI feed the chart while it is open.
            defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            // The equipment number is fixed at 0 for this view, and the converter and controller
            // IDs come from the current controller.
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // The subscription is on this dialog's own chart, which is created afresh on every
            // click.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            // The owner comes from XProtocolManager, so the dialog is owned by that window.
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Blocks this handler until the dialog closes.
            defrostScheduleWnd.ShowDialog();
            // Clearing the field stops UpdateUI from feeding a closed window's chart.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Decodes a change request from the chart; the buffer must hold at least 7 bytes:
        /// converter id in bytes 0 and 1, then controller id, equipment number, slot count, hour
        /// and minute.
        /// </summary>
        private void ChangeDefrostTime(Byte[] buffer)
        {
            // Changes are refused while the controller reports running: an error box is shown and
            // nothing is decoded or sent.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort usConverter = 0;
            byte ucController = 0;
            byte ucEqpNo = 0;
            byte ucCount = 0;
            byte ucHour = 0;
            byte ucMinute = 0;

            // BitConverter reads the two bytes in the machine's byte order, so on little-endian
            // hardware byte 0 is the low byte.
            usConverter = BitConverter.ToUInt16(buffer, 0);
            ucController = buffer[2];
            ucEqpNo = buffer[3];
            ucCount = buffer[4];
            ucHour = buffer[5];
            ucMinute = buffer[6];

            // Only the count, hour and minute decide what is written; the IDs are passed along as
            // decoded.
            SetDefrostTimeForDWController(usConverter, ucController, ucEqpNo, ucCount, ucHour, ucMinute);
        }

        /// <summary>
        /// Maps slots 1 to 10 onto hour addresses 344 to 353 and minute addresses 354 to 363, then
        /// writes the hour first and the minute second.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                // Without a controller, nothing is written and no message appears.
                if (this.controller != null)
                {
                    ushort usAddressHours = 0;
                    ushort usAddressMinutes = 0;

                    // Slot n uses address 343+n for hours and 353+n for minutes; for example,
                    // count 3 gives 346 and 356. Any other count leaves both addresses at 0.
                    switch (count)
                    {
                        case 1:
                            usAddressHours = 344;
                            usAddressMinutes = 354;
                            break;
                        case 2:
                            usAddressHours = 345;
                            usAddressMinutes = 355;
                            break;
                        case 3:
                            usAddressHours = 346;
                            usAddressMinutes = 356;
                            break;
                        case 4:
                            usAddressHours = 347;
                            usAddressMinutes = 357;
                            break;
                        case 5:
                            usAddressHours = 348;
                            usAddressMinutes = 358;
                            break;
                        case 6:
                            usAddressHours = 349;
                            usAddressMinutes = 359;
                            break;
                        case 7:
                            usAddressHours = 350;
                            usAddressMinutes = 360;
                            break;
                        case 8:
                            usAddressHours = 351;
                            usAddressMinutes = 361;
                            break;
                        case 9:
                            usAddressHours = 352;
                            usAddressMinutes = 362;
                            break;
                        case 10:
                            usAddressHours = 353;
                            usAddressMinutes = 363;
                            break;
                    }

                    // The message is built from the resource format with count, hour and minute,
                    // and it is passed only with the minute write.
                    String strChangeDefrostTime = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    // The hour is written first without a message; the minute write that follows
                    // carries the text.
                    SetValueForController(usAddressHours, hour);
                    SetValueForController(usAddressMinutes, minute, strChangeDefrostTime);
                }
            }
            catch (Exception ee)
            {
                // Any exception is caught here and logged with its message and stack trace, so the
                // caller sees no error.
                Logging.PrintLog("DV_SCCoolerBitzerSteplessFENTEMEXV100::SetDefrostTimeForDWController() : " + ee.Message + "\n" + ee.StackTrace);
            }
        }

        private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            // Passes a title made of the DI1 name plus the localized word for delay, and the
            // current value from model.DefrostDelay_Airblow, in place of sender; address 364, 1 to
            // 360 seconds, 0 as unused.
            SetupControllerValue_SingleMatchedValue(string.Format("{0} {1}", model.ETC_DI1_Name, Res2Str("delay")), model.DefrostDelay_Airblow, Res2Str("sec"), 364, 1, Range2Str("1~360", Res2Str("sec")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[164] == 0);
        }

        private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same 1 to 360 second range at 365, read from recent_data[165].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 365, 1, Range2Str("1~360", Res2Str("sec")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[165] == 0);
        }

        private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
        {
            // Minutes rather than seconds here, 1 to 240, at 366.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 366, 1, Range2Str("1~240", Res2Str("minute")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[166] == 0);
        }

        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
        {
            // Oil fan temperature and its deviation sit at 367 and 368; the deviation is positive
            // only.
            ParameterSetupControllerValue(sender, "℃", 367, 10, Range2Str("-50.0~100.0", "℃"), -50, 100); 
        }

        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 368, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
        {
            // Same temperature-and-deviation pair layout at 369 and 370.
            ParameterSetupControllerValue(sender, "℃", 369, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 370, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Freeze protection mode at 404, read from recent_data[204], with three keys.
        /// </summary>
        private void btnSetupFreezeProtectionRunType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("driving"));
            items.Add(2, Res2Str("always_used"));
            SetupControllerListValue(sender, controller.recent_data[204], 404, true, items);
        }

        private void btnSetupFreezeTempSet_Click(object sender, RoutedEventArgs e)
        {
            // The freeze set point allows only -10.0 to 10.0.
            ParameterSetupControllerValue(sender, "℃", 405, 10, Range2Str("-10.0~10.0", "℃"), -10, 10);
        }

        private void btnSetupFreezeTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 406, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        /// <summary>
        /// Run time takes 1 to 90 minutes with no unused option, while the stop time at 408 also
        /// offers 0 as unused.
        /// </summary>
        private void btnSetupFreezeRunTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 407, 1, Range2Str("1~90", Res2Str("minute")), 1, 90);
        }

        private void btnSetupFreezeStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 408, 1, Range2Str("1~90", Res2Str("minute")), 1, 90, true, 0, Res2Str("unused"), controller.recent_data[208] == 0);
        }

        /// <summary>
        /// Resets the model first, then calls RunAnimation with false on the same storyboard that
        /// UpdateUI drives.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
            RunAnimation(this.ani, false);
        }
    }
}
