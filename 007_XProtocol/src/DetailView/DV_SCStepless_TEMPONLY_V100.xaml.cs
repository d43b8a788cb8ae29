/*
 * Drives a WPF detail panel for one controller: each raw frame passed to UpdateUI is decoded by
 * the model, which then turns equipment animations on or off and, while the defrost schedule
 * dialog is open, refreshes that dialog's chart. Most click handlers open a setting editor through
 * an inherited helper, passing a write address with a unit, a scale of 1 or 10, numeric bounds and
 * sometimes a raw value that is shown as "unused". Every handler that passes a current value or an
 * "unused" test reads it from controller.recent_data at the address minus 200, so address 248
 * reads index 48. The schedule dialog is held in a field only while it is shown modally, so
 * UpdateUI can feed it. Its callback, ChangeDefrostTime, unpacks a byte buffer and writes one
 * defrost slot's hour and minute through SetDefrostTimeForDWController. The constructor must
 * assign the controller before Init runs, because Init copies the controller's name into the
 * model.
 */
using System;
using System.Windows.Controls;
using XProtocol.SetupWindows;
using XControls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// SC_STEPLESS_TEMPONLY_1 Version 1.00 control panel
    /// </summary>
    public partial class DV_SCStepless_TEMPONLY_V100 : BaseDetailView
    {
        /// <summary>
        /// View Model instance.
        /// </summary>
        private DetailView.Models.DV_SCStepless_TEMPONLY_V100Model model;

        /// <summary>
        /// Has the same signature as ShowUI, so the dispatcher can call ShowUI again with the same
        /// element and flag on the element's own thread.
        /// </summary>
        private delegate void ShowUIDelegate(System.Windows.UIElement el, bool b);

        /// <summary>
        /// Initialize without controller
        /// </summary>
        public DV_SCStepless_TEMPONLY_V100()
        {
            // Builds the XAML tree first, because Init reads the "model" resource that the XAML
            // declares and that exists only after this call.
            InitializeComponent();
            // No controller is assigned on this path, so Init skips copying a controller name into
            // the model.
            Init();
        }

        /// <summary>
        /// Initialize with controller
        /// </summary>
        /// <param name="ctrl"></param>
        public DV_SCStepless_TEMPONLY_V100(Common.Controller ctrl)
        {
            // Must come before Init for the same reason as in the parameterless constructor: the
            // model resource exists only after the XAML has loaded.
            InitializeComponent();
            // Assigned before Init so that Init can copy the controller's name into the model;
            // swapping these two lines would leave ControllerName unset.
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Show or hide an element on the UI thread
        /// </summary>
        /// <param name="el"></param>
        /// <param name="b"></param>
        public void ShowUI(System.Windows.UIElement el, bool b)
        {
            // CheckAccess is true only on the thread that owns the element's dispatcher; setting
            // Visibility from any other thread would throw.
            if (el.CheckAccess())
            {
                // A hidden element is Collapsed rather than Hidden, so it also gives up its layout
                // space.
                if (b)
                    el.Visibility = System.Windows.Visibility.Visible;
                else
                    el.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // Queues the same call asynchronously on the element's dispatcher and returns at
                // once, so a background caller sees the visibility change only later.
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
            }
        }

        /// <summary>
        /// Initializee
        /// </summary>
        private void Init()
        {
            // Keep the ControllerName as temporary property in model.
            model = this.Resources["model"] as DetailView.Models.DV_SCStepless_TEMPONLY_V100Model;
            // With no controller, the model keeps whatever ControllerName it already had.
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        /// <summary>
        /// Called with each raw frame. The compressor and the pipe share one condition, any of
        /// three compressor outputs on, and the condenser animates when any of four fan outputs is
        /// on; for example DO_CMain false with DO_CY true lights both the compressor and the pipe.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Runs first so that the DO_ flags and the defrost slot values read below come from
            // this frame and not from the previous one.
            model.Update(data);

            // 제내기
            UpdateAnimation(ani, "Defrost", model.DO_Defrost);

            // 실내팬
            UpdateAnimation(ani, "Evaporator", model.DO_Fan);

            // 전자밸브
            UpdateAnimation(ani, "SolenoidValve", model.DO_SV);

            // 압축기
            UpdateAnimation(ani, "Compressor", model.DO_CMain || model.DO_CY || model.DO_CD);

            // 고저압배관
            UpdateAnimation(ani, "Pipe", model.DO_CMain || model.DO_CY || model.DO_CD);

            // 응축기팬
            UpdateAnimation(ani, "Condensor", model.DO_CF1 || model.DO_CF2 || model.DO_CF3 || model.DO_CF4);

            // 데프로스 스케줄 차트
            if (defrostScheduleWnd != null)
            {
                // The field is non-null only while the schedule dialog is shown modally, so this
                // block runs only then. Bytes 4 and 6 of the frame become the chart's current
                // time, and the reads go up to data[288], so the frame must hold at least 289
                // bytes or indexing throws.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);
                // Each of the ten slots gets its hour and minute from the model, cast to byte,
                // together with the same data[288] byte. Slot numbers 1 to 10 are the same numbers
                // that SetDefrostTimeForDWController turns into write addresses.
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

        #region UI event handler
        /// <summary>
        /// 운전 / 정지 아이콘 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The power toggle checks for a missing controller and shows an error dialog instead
            // of writing; most setting handlers below dereference controller without this check.
            if (controller == null)
            {
                // The Hand icon marks this dialog as an error; the message text and the caption
                // both come from resources.
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            else
            {
                // Writes to address 244 with the current value from recent_data[44]. The last
                // argument, 1, is what sets this apart from the forced-defrost handler, which uses
                // the same address.
                SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
            }
        }

        /// <summary>
        /// 강제제상 아이콘 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Uses the same null guard as the power toggle, so a panel built without a controller
            // only shows an error dialog.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            else
            {
                // Shares address 244 and recent_data[44] with the power toggle; only the helper
                // and the final argument (2 instead of 1) differ.
                SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
            }
        }
        /// <summary>
        /// 설정온도 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTemp_T_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 255 at scale 10. The range text and the numeric bounds -50 and 100 are
            // passed separately, so changing a limit means editing both.
            SetupControllerValue(sender, "℃", 255, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// 온도차이
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempDev_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Scale 10 matches the one-decimal range 0.1~9.9; this helper gets no current value
            // from recent_data, unlike the matched-value helpers.
            SetupControllerValue(sender, "℃", 257, 10,
                Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// 출력상승감도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupIncreaseDev_T_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // The four sensitivity settings use addresses 262, 265, 268 and 271, three apart, each
            // at scale 10 with a symmetric ±9.9 ℃ range.
            SetupControllerValue(sender, "℃", 262, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 출력하강감도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDecreaseDev_T_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Same signed range as the rising sensitivity at 262, so negative values pass these
            // bounds.
            SetupControllerValue(sender, "℃", 265, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 기동감도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupRunDev_T_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 268 sits three above the falling sensitivity at 265.
            SetupControllerValue(sender, "℃", 268, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 정지감도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStopDev_T_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Last of the three-apart block; scale 10 means one decimal place, as the range
            // -9.9~9.9 shows.
            SetupControllerValue(sender, "℃", 271, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 정전복귀
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPowerReturn_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // The matched value 0 is shown as "unused" and lies below the settable minimum of 1,
            // so the two cannot overlap. The last argument is true when the live value at
            // recent_data[48] already equals 0.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        /// <summary>
        /// 정지지연
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStopDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 249 reads its current value from recent_data[49]; it uses the same 1–250
            // second range and the same 0-means-unused rule as power return.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        /// <summary>
        /// 압축기보호지연
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCompDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 250 with index 50; scale 1 keeps whole seconds.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        /// <summary>
        /// 압축기재기동
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCompRestart_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // The only handler in this group with a 600-second upper bound; the range text "1~600"
            // must stay in step with the numeric limit 600.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 251, 1, Range2Str("1~600", Res2Str("sec")), 1, 600,
                true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        /// <summary>
        /// 응축기팬보호지연
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondensorFanDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 252 pairs with recent_data[52]; 0 again stands for "unused".
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /// <summary>
        /// 제어온도설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupControlType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // List keys are the raw values written to the controller, and the labels come from
            // resources.
            ListValueItems li = new ListValueItems();
            // Only one choice, value 1, is offered, so any other raw value in recent_data[73] has
            // no entry in this list.
            li.Add(1, Res2Str("temper"));
            

            // Address 273 with its current value at recent_data[73].
            SetupControllerListValue(sender, controller.recent_data[73], 273,
                true, li);
        }

        /// <summary>
        /// 제상송풍기동작
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAirblowType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The two keys 0 and 1 are the only raw values this editor can offer.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("manual"));
            li.Add(1, Res2Str("auto"));

            // Address 274 with its current value at recent_data[74].
            SetupControllerListValue(sender, controller.recent_data[74], 274,
                true, li);
        }

        /// <summary>
        /// 응축기팬StepCool
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondensorFanStep_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Five keys: 0 is labelled unused, and each key n from 1 to 4 is labelled step n.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("step1"));
            li.Add(2, Res2Str("step2"));
            li.Add(3, Res2Str("step3"));
            li.Add(4, Res2Str("step4"));


            // Address 275 with index 75; a raw value above 4 has no label here.
            SetupControllerListValue(sender, controller.recent_data[75], 275,
                true, li);
        }

        /// <summary>
        /// 응축기팬순환방식
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondensorFanSwitching_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Two switching modes, keys 0 and 1.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("sequencial_switching"));
            li.Add(1, Res2Str("integral_shift"));


            // Address 276 reads its current value from recent_data[76].
            SetupControllerListValue(sender, controller.recent_data[76], 276,
                true, li);
        }

        /// <summary>
        /// 응축기팬(1)기동압력처
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondensorFanHP_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Pressures use scale 10 like temperatures, here over -1.0~50.0 bar at address 277.
            ParameterSetupControllerValue(sender, "bar", 277, 10,
                Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
        }

        /// <summary>
        /// 응축기팬(1)기동압력처차이
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondensorFanHPDev_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // A 0.1~5.0 bar difference at scale 10, written to address 278, next to the start
            // pressure at 277.
            ParameterSetupControllerValue(sender, "bar", 278, 10,
                Range2Str("0.1~5.0", "bar"), 0.1, 5.0);
        }

        /// <summary>
        /// 저압계입력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLPPressure_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same two-entry list as the high-pressure input handler below.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("pressure_sensor"));
            li.Add(1, Res2Str("record"));


            // The low-pressure input writes address 279 and reads recent_data[79].
            SetupControllerListValue(sender, controller.recent_data[79], 279,
                true, li);
        }

        /// <summary>
        /// 고압계입력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHPPressure_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Key 0 selects the pressure sensor and key 1 the recorded value, the same keys as the
            // low-pressure input.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("pressure_sensor"));
            li.Add(1, Res2Str("record"));


            // Address 280 with index 80.
            SetupControllerListValue(sender, controller.recent_data[80], 280,
                true, li);
        }

        /// <summary>
        /// AI7 입력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAI7InputSet_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The key 0 label is a literal string and does not go through Res2Str, unlike the key
            // 1 label.
            ListValueItems li = new ListValueItems();
            li.Add(0, "LP(R)");
            li.Add(1, Res2Str("mp"));
            // AI7 uses address 329 and index 129, keeping the offset of 200.
            SetupControllerListValue(sender, controller.recent_data[129], 329, true, li);
        }

        /// <summary>
        /// AI8 입력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAI8InputSet_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // As with AI7, key 0 has a literal label and key 1 a resource label.
            ListValueItems li = new ListValueItems();
            li.Add(0, "HP(R)");
            li.Add(1, Res2Str("lp_temp_water_outlet_temp"));
            // AI8 uses address 330 and index 130.
            SetupControllerListValue(sender, controller.recent_data[130], 330, true, li);
        }

        /// <summary>
        /// 제품선택
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupProduct_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Product choice: key 0 and key 1, both labelled from resources.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unit_cooler"));
            li.Add(1, Res2Str("chiller"));
            // Address 281 with index 81.
            SetupControllerListValue(sender, controller.recent_data[81], 281, true, li);
        }

        /// <summary>
        /// 압력 센서선택
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPressureSensorType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The labels are literal range strings, so they appear the same in every language.
            ListValueItems li = new ListValueItems();
            li.Add(0, "-1~35Bar");
            li.Add(1, "-1~50Bar");
            // Address 409 reads recent_data[209].
            SetupControllerListValue(sender, controller.recent_data[209], 409, true, li);
        }

        /// <summary>
        /// Pumpdown_Time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPumpDown_Time_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This list labels two raw values, -1 and 0, and both lie inside the bounds -1 to 360
            // passed below.
            ListValueItems li = new ListValueItems();
            li.Add(-1, "LP");
            li.Add(0, Res2Str("unused"));
            // Unlike the sender-based calls, the title comes from a resource and the shown value
            // from model.PumpDown_Time. recent_data[211] (address 411 minus 200) is passed for
            // matching against the list.
            SetupControllerValue_MultiMatchedValue(Res2Str("pumpdown_time"), model.PumpDown_Time, Res2Str("sec"), 411, 1, Range2Str("-1~360", Res2Str("sec")), -1, 360,
                true, li, controller.recent_data[211]);
        }

        /// <summary>
        /// 압축기형식설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCompType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Two compressor types, keys 0 and 1.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("yd_type"));
            li.Add(1, Res2Str("pw_type"));


            // Address 282 with index 82.
            SetupControllerListValue(sender, controller.recent_data[82], 282,
                true, li);
        }

        /// <summary>
        /// Y-D지연
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupYDDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Scale 10 gives tenths of a second over 0.1~30.0; 0 marks unused and is below the 0.1
            // minimum.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 283, 10, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30,
                true, 0, Res2Str("unused"), controller.recent_data[83] == 0);
        }

        /// <summary>
        /// 기동완료시간
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStartTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 284 with index 84, whole seconds from 1 to 250.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 284, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[84] == 0);
        }

        /// <summary>
        /// 기동시출력억제
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDecreaseOPAtStart_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Plain unused/used switch with keys 0 and 1.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("used"));


            // Address 285 with index 85.
            SetupControllerListValue(sender, controller.recent_data[85], 285,
                true, li);
        }

        /// <summary>
        /// single s/v출력 ON/OFF 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupISVOP_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Here key 0 is labelled ON and key 1 OFF.
            ListValueItems li = new ListValueItems();
            li.Add(0, "ON");
            li.Add(1, "OFF");

            // Address 286 with index 86.
            SetupControllerListValue(sender, controller.recent_data[86], 286,
                true, li);
        }

        /// <summary>
        /// dual s/v출력 ON/OFF 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDSVOP_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same ON-for-0, OFF-for-1 keys as the single valve output.
            ListValueItems li = new ListValueItems();
            li.Add(0, "ON");
            li.Add(1, "OFF");

            // Address 287 with index 87.
            SetupControllerListValue(sender, controller.recent_data[87], 287,
                true, li);
        }

        /// <summary>
        /// First of five capacity timing handlers that write consecutive addresses 288 to 292.
        /// </summary>
        private void btnSetupCapacityIncreaseOP_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 288 with index 88; 1–250 seconds, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 288, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[88] == 0);
        }

        /// <summary>
        /// 출력가변상승사이클
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCapacityIncreaseCycle_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 289 with index 89.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 289, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[89] == 0);
        }

        /// <summary>
        /// 출력가변하강유지시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCapacityDecreaseOP_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 290 with index 90.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 290, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[90] == 0);
        }

        /// <summary>
        /// 제상시출력가변하강사이클
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCapacityDecreaseCycle_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 291 with index 91.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 291, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[91] == 0);
        }

        /// <summary>
        /// Last of the capacity timing block.
        /// </summary>
        private void btnSetupIncreaseOutputDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 292 with index 92, same 1–250 second bounds.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 292, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[92] == 0);
        }

        /// <summary>
        /// 부저정지시간(제상송풍)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnAirblow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Uses the overload that takes a title and a value directly. The title is
            // model.ETC_DI1_Name instead of the clicked button, and the shown value is
            // model.AlarmSetting_AirblowPump; the unused test still reads recent_data[100] for
            // address 300.
            SetupControllerValue_SingleMatchedValue(model.ETC_DI1_Name,
                        model.AlarmSetting_AirblowPump,
                        Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                        Res2Str("unused"), controller.recent_data[100] == 0);
        }

        /// <summary>
        /// 부저정지시간(압축기)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnComp_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // The alarm delays run from address 301 upward, each reading recent_data at the
            // address minus 200, here index 101.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[101] == 0);
        }

        /// <summary>
        /// 부저정지시간(저압계입력)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnLPInput_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 302 with index 102.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[102] == 0);
        }

        /// <summary>
        /// 부저정지시간(고압계입력)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnHPInput_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 303 with index 103.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[103] == 0);
        }

        /// <summary>
        /// 부저정지시간(ES-INT)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnINT_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 304 with index 104.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[104] == 0);
        }
        /// <summary>
        /// 부저정지시간(유압차단스위치)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnOilFlow_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 305 with index 105.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 305, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[105] == 0);
        }
        /// <summary>
        /// 부저정지시간(유면온도상하한)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnOilLevel_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 306 with index 106.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[106] == 0);
        }
        /// <summary>
        /// 부저정지시간유압저하
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnOilDP_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 307 with index 107.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[107] == 0);
        }
        /// <summary>
        /// 부저정지시간오일팬
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnOilFan_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 308 with index 108.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 308, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[108] == 0);
        }
        /// <summary>
        /// 부저정지시간Y-D
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnReverse_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 309 with index 109.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 309, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[109] == 0);
        }
        /// <summary>
        /// 부저정지시간(제상)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnDefrost_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 310 with index 110.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 310, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[110] == 0);
        }
        /// <summary>
        /// 부저정지시간(원격정지)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnRemote_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 311 with index 111.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 311, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[111] == 0);
        }
        /// <summary>
        /// 부저정지시간(응축기팬Fuse(1))
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnCondensorFan1_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // The four condenser-fan fuse delays take addresses 312 to 315.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 312, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[112] == 0);
        }
        /// <summary>
        /// 부저정지시간(응축기팬Fuse(2))
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnCondensorFan2_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 313 with index 113.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 313, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[113] == 0);
        }
        /// <summary>
        /// 부저정지시간(응축기팬Fuse(3))
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnCondensorFan3_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 314 with index 114.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 314, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[114] == 0);
        }
        /// <summary>
        /// 부저정지시간(응축기팬Fuse(4))
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnCondensorFan4_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 315 with index 115.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 315, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[115] == 0);
        }
        /// <summary>
        /// 부저정지시간(유수차단스위치)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnWaterFlow_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 316 with index 116, the last seconds-based alarm delay in this run.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 316, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[116] == 0);
        }
        /// <summary>
        /// 부저정지시간(저압계입력불안정)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnLPUnstable_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Counts rather than seconds, limited to 1–20. The address jumps from 316 to 318, and
            // no handler here writes 317.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("count"), 318, 1, Range2Str("1~20", Res2Str("count")), 1, 20, true, 0,
                Res2Str("unused"), controller.recent_data[118] == 0);
        }
        /// <summary>
        /// 부저정지시간(고압압력처)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnHP_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // The "unused" raw value is -11 instead of 0, because 0 bar lies inside -1.0~50.0. At
            // scale 10 those bounds span -10 to 500, so -11 is just below them.
            SetupControllerValue_SingleMatchedValue(sender,
                "bar", 401, 10, Range2Str("-1.0~50.0", "bar"), -1.0, 50, true, -11,
                Res2Str("unused"), controller.recent_data[201] == -11);
        }
        /// <summary>
        /// 부저정지시간(유압저하차압)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnDP_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 319 with index 119. 0 can mark unused here because the minimum is 0.1.
            SetupControllerValue_SingleMatchedValue(sender,
                "bar", 319, 10, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0,
                Res2Str("unused"), controller.recent_data[119] == 0);
        }
        /// <summary>
        /// 부저정지시간지연(유압저하차압)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnDPDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Delay that goes with the pressure-difference alarm above, written to address 320
            // with an upper bound of 600 seconds.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 320, 1,
                Range2Str("1~600", Res2Str("sec")), 1, 600);
        }
        /// <summary>
        /// 부저정지시간(중압압력처)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnMP_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 402 with index 202, same 0.1~10.0 bar range as the difference alarm.
            SetupControllerValue_SingleMatchedValue(sender,
                "bar", 402, 10, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0,
                Res2Str("unused"), controller.recent_data[202] == 0);
        }
        /// <summary>
        /// 부저정지시간지연(중압압력처)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnMPDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Delay that goes with the middle-pressure alarm, address 403, up to 600 seconds.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 403, 1,
                Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// 부저정지시간(고온)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnHighTemp_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // -501 is the "unused" value. At scale 10 the range -50.0~100.0 covers -500 to 1000,
            // so 0, a valid 0.0 ℃, could not serve.
            SetupControllerValue_SingleMatchedValue(sender,
                "℃", 321, 10, Range2Str("-50.0~100.0", "℃"), -50, 100, true, -501,
                Res2Str("unused"), controller.recent_data[121] == -501);
        }

        /// <summary>
        /// 부저정지시간(저온)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnLowTemp_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Same -501 rule as the high-temperature alarm; address 322 with index 122.
            SetupControllerValue_SingleMatchedValue(sender,
                "℃", 322, 10, Range2Str("-50.0~100.0", "℃"), -50, 100, true, -501,
                Res2Str("unused"), controller.recent_data[122] == -501);
        }
        /// <summary>
        /// 저압계센서사용
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLPSensor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Six sensor-use switches follow at addresses 323 to 328, each a 0/1 unused/used list
            // reading recent_data 123 to 128.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("used"));


            // Address 323 with index 123.
            SetupControllerListValue(sender, controller.recent_data[123], 323,
                true, li);
        }
        /// <summary>
        /// 고압계센서사용
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHPSensor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same two-key list as the other sensor switches.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("used"));


            // Address 324 with index 124.
            SetupControllerListValue(sender, controller.recent_data[124], 324,
                true, li);
        }
        /// <summary>
        /// 중압계센서사용
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOPSensor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same two-key list as the other sensor switches.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("used"));


            // Address 325 with index 125.
            SetupControllerListValue(sender, controller.recent_data[125], 325,
                true, li);
        }
        /// <summary>
        /// 토출관온도센서사용
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDischargeSensor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same two-key list as the other sensor switches.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("used"));


            // Address 326 with index 126.
            SetupControllerListValue(sender, controller.recent_data[126], 326,
                true, li);
        }
        /// <summary>
        /// 제어온도센서사용
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupControlSensor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same two-key list as the other sensor switches.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("used"));


            // Address 327 with index 127.
            SetupControllerListValue(sender, controller.recent_data[127], 327,
                true, li);
        }
        /// <summary>
        /// 유면온도센서사용
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOilSensor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same two-key list as the other sensor switches.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("used"));


            // Address 328 with index 128, the last sensor switch.
            SetupControllerListValue(sender, controller.recent_data[128], 328,
                true, li);
        }
        /// <summary>
        /// 저압계센서보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLPCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Calibration offsets take addresses 331 to 338, each at scale 10 over ±9.9, and pass
            // no current value from recent_data.
            ParameterSetupControllerValue(sender, "bar", 331, 10,
                Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        /// <summary>
        /// 고압계센서보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHPCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 332.
            ParameterSetupControllerValue(sender, "bar", 332, 10,
                Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        /// <summary>
        /// 중압계센서보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOPCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 333.
            ParameterSetupControllerValue(sender, "bar", 333, 10,
                Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        /// <summary>
        /// 토출관온도센서보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDischargeTempCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Temperature offsets start here at address 334.
            ParameterSetupControllerValue(sender, "℃", 334, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        /// <summary>
        /// 제어온도센서보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupControlTempCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 335.
            ParameterSetupControllerValue(sender, "℃", 335, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        /// <summary>
        /// 유면온도센서보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOilTempCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 336.
            ParameterSetupControllerValue(sender, "℃", 336, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        /// <summary>
        /// 중압계센서보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupMPCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 337, the handler after the oil temperature offset.
            ParameterSetupControllerValue(sender, "bar", 337, 10,
                Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// AI8 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAI8Cal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 338 closes the calibration block.
            ParameterSetupControllerValue(sender, "bar", 338, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 압축기정지
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCompStop_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 293 with index 93, over 0.1~150.0 ℃ at scale 10; 0 marks unused and is below
            // the minimum.
            SetupControllerValue_SingleMatchedValue(sender,
                "℃", 293, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150,
                true, 0, Res2Str("unused"), controller.recent_data[93] == 0);
        }
        /// <summary>
        /// 인젝션출력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupInjectionOutput_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Three injection modes, keys 0 to 2.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("time"));
            li.Add(2, Res2Str("temper"));
            // Address 296 with index 96.
            SetupControllerListValue(sender, controller.recent_data[96], 296,
                true, li);
        }
        /// <summary>
        /// 인젝션출력온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupInjectionOutputTemp_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 294 with index 94, same bounds as the compressor stop value.
            SetupControllerValue_SingleMatchedValue(sender,
                "℃", 294, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150,
                true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }
        /// <summary>
        /// 인젝션정지출력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupInjectionStopDev_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Address 295, a 0.1~10.0 ℃ difference at scale 10.
            ParameterSetupControllerValue(sender, "℃", 295, 10,
                Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }
        /// <summary>
        /// 인젝션지연
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupInjectionDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 297, whole seconds 1–250.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 297, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        /// <summary>
        /// A01출력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The key 0 label is read from model.AOControlTempName at click time, so it follows
            // whatever name the model holds then.
            ListValueItems li = new ListValueItems();
            li.Add(0, model.AOControlTempName);
            li.Add(1, "LP");
            li.Add(2, "HP");
            // Address 385 with index 185.
            SetupControllerListValue(sender, controller.recent_data[185], 385,
                true, li);
        }
        /// <summary>
        /// A02출력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same three choices as AO1, with the key 0 label again taken from the model.
            ListValueItems li = new ListValueItems();
            li.Add(0, model.AOControlTempName);
            li.Add(1, "LP");
            li.Add(2, "HP");
            // Address 386 with index 186.
            SetupControllerListValue(sender, controller.recent_data[186], 386,
                true, li);
        }
        /// <summary>
        /// 상한온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempUpperLimit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 393, -50.0~100.0 ℃ at scale 10.
            ParameterSetupControllerValue(sender, "℃", 393, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// 하한온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempLowerLimit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 394, same range as the upper limit.
            ParameterSetupControllerValue(sender, "℃", 394, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }
        /// <summary>
        /// 상한압력처
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPressureUpperLimit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The upper pressure limit writes 396 and the lower writes 395, the reverse of the
            // order of these handlers.
            ParameterSetupControllerValue(sender, "bar", 396, 10,
                Range2Str("-1.0~50.0", "bar"), -1, 50);
        }
        /// <summary>
        /// 하한압력처
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPressureLowerLimit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 395, -1.0~50.0 bar at scale 10.
            ParameterSetupControllerValue(sender, "bar", 395, 10,
                Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        /// <summary>
        /// 운전감축적용
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStopReduceOpera_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 397 with index 197.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 397, 1, Range2Str("0~250", Res2Str("sec")), 0, 250,
                true, 0, Res2Str("unused"), controller.recent_data[197] == 0);
        }

        #region 제상
        /// <summary>
        /// 제상방식
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Defrost method choices, keys 0 to 2.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("heater"));
            li.Add(2, Res2Str("natural"));


            // Address 339 with index 139.
            SetupControllerListValue(sender, controller.recent_data[139], 339,
                true, li);
        }
        /// <summary>
        /// 제상실행조건
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostRun_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Four run conditions, keys 0 to 3.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("cycle"));
            li.Add(1, Res2Str("input"));
            li.Add(2, Res2Str("cycle_count"));
            li.Add(3, Res2Str("comp_run_time"));


            // Address 340 with index 140.
            SetupControllerListValue(sender, controller.recent_data[140], 340,
                true, li);
        }
        /// <summary>
        /// Cycle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostCycle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 341, whole hours 1–24.
            ParameterSetupControllerValue(sender, Res2Str("hours"), 341, 1,
                Range2Str("1~24", Res2Str("hours")), 1, 24);
        }
        /// <summary>
        /// 제상시간
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 342, whole minutes 1–60.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 342, 1,
                Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// Cycle Count
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostCount_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 343. Its upper bound of 10 equals the number of schedule slots handled by
            // the chart and by SetDefrostTimeForDWController.
            ParameterSetupControllerValue(sender, Res2Str("count"), 343, 1,
                Range2Str("1~10", Res2Str("count")), 1, 10);
        }

        /// <summary>
        /// 스케줄
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Opens the schedule chart as a modal dialog bound to this controller; the field above
        /// holds the dialog only for as long as it is shown.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A new dialog is created on every click; storing it in the field is what lets
            // UpdateUI push live time and slot data into its chart.
            defrostScheduleWnd = new ScheduleChartWnd();
            // Chart settings are made before ShowDialog, because ShowDialog does not return until
            // the window closes.
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            // The identifiers come from the live controller, so this handler needs a controller to
            // be assigned.
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            // The controller's name is handed to the chart before the dialog opens, together with
            // the identifiers above.
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Edits made in the chart come back through ChangeDefrostTime as a packed byte buffer;
            // the handler is attached to this new window only.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            // Owning the dialog by the manager's window keeps it above that window while it is
            // modal.
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Blocks until the user closes the window; UpdateUI keeps feeding the chart during
            // that time.
            defrostScheduleWnd.ShowDialog();
            // Clearing the field stops UpdateUI from touching the closed window's chart.
            defrostScheduleWnd = null;
        }
        /// <summary>
        /// Callback from the schedule chart: refuses changes while the controller is running,
        /// otherwise unpacks the buffer and forwards it.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            // 운전 중에는 변경을 막고 복귀
            if (controller.IsRunning)
            {
                // While the controller reports running, nothing is written and the edit from the
                // chart is dropped after this error dialog.
                System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }

            // These locals start at zero, but the buffer overwrites all of them below.
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // Layout: bytes 0–1 hold the converter id in the machine's byte order (BitConverter),
            // byte 2 the controller id, 3 the equipment number, 4 the slot 1–10, 5 the hour and 6
            // the minute. A buffer shorter than 7 bytes throws here or on the indexing below, and
            // this method does not catch it.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            // Forwards every field; SetDefrostTimeForDWController picks the write addresses from
            // count.
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// 제상 시간 CHANGE
        /// </summary>
        /// <param name="converter_id"></param>
        /// <param name="controller_id"></param>
        /// <param name="eqpNo"></param>
        /// <param name="count"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            // Any exception from the writes is logged rather than passed back to the chart's
            // callback.
            try
            {
                // Without a controller, nothing is written and no message is shown.
                if (controller == null)
                {
                    return;
                }

                // Both addresses start at 0 and are set by the switch below.
                ushort DEFROST_RUN_COND_CYCLE_TIME_HOUR = 0;
                ushort DEFROST_RUN_COND_CYCLE_TIME_MIN = 0;

                // Slot n maps to hour address 343 + n and minute address 353 + n; for example
                // count 3 gives 346 and 356, and count 10 gives 353 and 363.
                switch (count)
                {
                    case 1:
                        DEFROST_RUN_COND_CYCLE_TIME_HOUR = 344;
                        DEFROST_RUN_COND_CYCLE_TIME_MIN = 354;
                        break;
                    case 2:
                        DEFROST_RUN_COND_CYCLE_TIME_HOUR = 345;
                        DEFROST_RUN_COND_CYCLE_TIME_MIN = 355;
                        break;
                    case 3:
                        DEFROST_RUN_COND_CYCLE_TIME_HOUR = 346;
                        DEFROST_RUN_COND_CYCLE_TIME_MIN = 356;
                        break;
                    case 4:
                        DEFROST_RUN_COND_CYCLE_TIME_HOUR = 347;
                        DEFROST_RUN_COND_CYCLE_TIME_MIN = 357;
                        break;
                    case 5:
                        DEFROST_RUN_COND_CYCLE_TIME_HOUR = 348;
                        DEFROST_RUN_COND_CYCLE_TIME_MIN = 358;
                        break;
                    case 6:
                        DEFROST_RUN_COND_CYCLE_TIME_HOUR = 349;
                        DEFROST_RUN_COND_CYCLE_TIME_MIN = 359;
                        break;
                    case 7:
                        DEFROST_RUN_COND_CYCLE_TIME_HOUR = 350;
                        DEFROST_RUN_COND_CYCLE_TIME_MIN = 360;
                        break;
                    case 8:
                        DEFROST_RUN_COND_CYCLE_TIME_HOUR = 351;
                        DEFROST_RUN_COND_CYCLE_TIME_MIN = 361;
                        break;
                    case 9:
                        DEFROST_RUN_COND_CYCLE_TIME_HOUR = 352;
                        DEFROST_RUN_COND_CYCLE_TIME_MIN = 362;
                        break;
                    case 10:
                        DEFROST_RUN_COND_CYCLE_TIME_HOUR = 353;
                        DEFROST_RUN_COND_CYCLE_TIME_MIN = 363;
                        break;
                }

                // Built before the writes so the text can carry the slot, hour and minute; it is
                // passed only with the minute write.
                string msg = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                // The hour goes first with no message, so the message on the minute write comes
                // last, after both values are sent.
                SetValueForController(DEFROST_RUN_COND_CYCLE_TIME_HOUR, hour);      //시
                // The minute write goes second and is the only one that carries the message.
                SetValueForController(DEFROST_RUN_COND_CYCLE_TIME_MIN, minute, msg);         //분
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace; the caller gets no sign of failure.
                Util.Logging.PrintLog("DV_SCCoolerBitzerSteplessFENTEMEXV100::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }




        /// <summary>
        /// 제상송풍딜레이
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAfterAirblowDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The title is built from model.ETC_DI1_Name plus the delay label, and the shown value
            // comes from model.DefrostDelay_Airblow; the unused test reads recent_data[164] for
            // address 364.
            SetupControllerValue_SingleMatchedValue(string.Format("{0} {1}"
                                                        , model.ETC_DI1_Name
                                                        , Res2Str("delay"))
                                                    , model.DefrostDelay_Airblow
                                                    , Res2Str("sec"), 364, 1,
                                                    Range2Str("1~360", Res2Str("sec"))
                                                    , 1
                                                    , 360
                                                    , true
                                                    , 0
                                                    , Res2Str("unused")
                                                    , controller.recent_data[164] == 0);
        }
        /// <summary>
        /// 송풍기동작 냉각시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAfterCoolingDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 365 with index 165, 1–360 seconds with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"), 365, 1, Range2Str("1~360", Res2Str("sec")), 1, 360,
                true, 0, Res2Str("unused"),
                controller.recent_data[165] == 0);
        }
        /// <summary>
        /// 제상후고온냉각
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAfterHighTemp_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 366 with index 166, counted in minutes from 1 to 240.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("minute"), 366, 1, Range2Str("1~240", Res2Str("minute")), 1, 240,
                true, 0, Res2Str("unused"),
                controller.recent_data[166] == 0);
        }
        /// <summary>
        /// 유면요열기동
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOilFanTemp_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 367, a temperature at scale 10 over -50.0~100.0.
            ParameterSetupControllerValue(sender, "℃", 367, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }
        /// <summary>
        /// 유면요엽가동온도차이
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOilFanTempDev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 368, the difference that goes with 367, over 0.1~9.9.
            ParameterSetupControllerValue(sender, "℃", 368, 10,
                Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        /// <summary>
        /// 유면OFF기준온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOBCTTemp_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 369, same range as 367.
            ParameterSetupControllerValue(sender, "℃", 369, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }
        /// <summary>
        /// 유면OFF기준온도차이
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOBCTTempDev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 370, the difference that goes with 369.
            ParameterSetupControllerValue(sender, "℃", 370, 10,
                Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        #endregion

        #region 동파방지
        /// <summary>
        /// 동파방지운전
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupFreezeProtectionRunType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Three modes, keys 0 to 2.
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("driving"));
            li.Add(2, Res2Str("always_used"));


            // Address 404 with index 204.
            SetupControllerListValue(sender, controller.recent_data[204], 404,
                true, li);
        }
        /// <summary>
        /// 동파방지온도설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupFreezeTempSet_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A narrower -10.0~10.0 ℃ range at address 405.
            ParameterSetupControllerValue(sender, "℃", 405, 10,
                Range2Str("-10.0~10.0", "℃"), -10, 10);
        }
        /// <summary>
        /// 동파방지온도차이
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupFreezeTempDev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 406, a 0.1~10.0 difference at scale 10.
            ParameterSetupControllerValue(sender, "℃", 406, 10,
                Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }
        /// <summary>
        /// 동파방지가동시간
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupFreezeRunTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 407, whole minutes 1–90.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 407, 1,
                Range2Str("1~90", Res2Str("minute")), 1, 90);
        }
        /// <summary>
        /// 동파방지정지시간
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupFreezeStopTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 408 with index 208; same 1–90 minutes as the run time, but here 0 can mark
            // unused.
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("minute"), 408, 1, Range2Str("1~90", Res2Str("minute")), 1, 90,
                true, 0, Res2Str("unused"),
                controller.recent_data[208] == 0);
        }
        #endregion

        #endregion
        /// <summary>
        /// Initialize UI data
        /// </summary>
        public override void InitializeUI()
        {
            // Resets the model before the animations are switched off; the next UpdateUI call sets
            // both again from a fresh frame.
            model.Init();

            // Clear animation
            RunAnimation(ani, false);
        }
    }
}
