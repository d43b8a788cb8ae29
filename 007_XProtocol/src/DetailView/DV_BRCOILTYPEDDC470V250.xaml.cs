/*
 * Code-behind for a controller detail view whose buttons each edit one controller register. A
 * handler picks an address, unit, limits and scale factor, a list of codes, or a bit mask, and
 * calls a base-view setup helper. Where it needs the current raw value, it takes it from
 * controller.recent_data[address − 200]. UpdateUI feeds incoming packets to the XAML model and,
 * while the defrost schedule chart is open, copies the clock and twelve start times into it. The
 * 15-step operation editor and the 12-step schedule chart are shown modally and call back here,
 * with an address or a packed time record. btnSetup15step_Click and SetDefrostTimeForDWController
 * turn those callbacks into writes. Both window fields are non-null only while their dialog is
 * open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_BRCOILTYPEDDC470V250 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resources with a direct cast, which throws InvalidCastException if
        /// the resource has another type. UpdateUI, InitializeUI and the 15-step switch all go
        /// through it.
        /// </summary>
        DV_BRCOILTYPEDDC470V250Model model = null;
        /// <summary>
        /// Set only while the 15-step editor is modal; a non-null value blocks opening a second
        /// one.
        /// </summary>
        SetupWnd15StepForDV_BRCOILTYPEDDC470V20 Setup15step = null;
        /// <summary>
        /// Non-null only while the schedule chart dialog is showing, which is exactly what UpdateUI
        /// tests before refreshing it.
        /// </summary>
        ScheduleChart12stepWnd defrostScheduleWnd = null;

        /// <summary>
        /// Constructor without a controller or name. Handlers that read controller.recent_data
        /// depend on the other constructor.
        /// </summary>
        public DV_BRCOILTYPEDDC470V250()
        {
            InitializeComponent();

            Init();

            model = (DV_BRCOILTYPEDDC470V250Model)this.Resources["model"];
        }

        /// <summary>
        /// Stores the controller whose recent_data every address-based handler reads, and shows its
        /// name.
        /// </summary>
        public DV_BRCOILTYPEDDC470V250(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            model = (DV_BRCOILTYPEDDC470V250Model)this.Resources["model"];

            Init();

        }

        /// <summary>
        /// Empty; both constructors call it.
        /// </summary>
        private void Init()
        {            

        }

        public override void UpdateUI(byte[] data)
        {
            // Null and empty packets never reach the model, so the display keeps its previous
            // values.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            model.Update(data);

            // 제상 스케줄 창이 열려 있으면 실시간으로 업데이트 해준다.
            if (defrostScheduleWnd != null)
            {
                // Runs inside ShowDialog's nested dispatch loop, so the open chart's clock follows
                // each packet.
                defrostScheduleWnd.scheduleChart.SetCurrentTime((byte)model.Hour, (byte)model.Minute);
                // A 16-bit value read at 274 by the converter helper. It is handed unchanged to
                // all twelve steps; only the hour and minute vary per step.
                ushort pDefStartHour = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);

                // Hour and minute are narrowed to bytes, keeping their low eight bits. Step
                // numbers 1–12 match the counts mapped to 383–394 on write.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.DefrostSchedule_Step1Start_Hour, (byte)model.DefrostSchedule_Step1Start_Min, pDefStartHour);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.DefrostSchedule_Step2Start_Hour, (byte)model.DefrostSchedule_Step2Start_Min, pDefStartHour);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.DefrostSchedule_Step3Start_Hour, (byte)model.DefrostSchedule_Step3Start_Min, pDefStartHour);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.DefrostSchedule_Step4Start_Hour, (byte)model.DefrostSchedule_Step4Start_Min, pDefStartHour);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.DefrostSchedule_Step5Start_Hour, (byte)model.DefrostSchedule_Step5Start_Min, pDefStartHour);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.DefrostSchedule_Step6Start_Hour, (byte)model.DefrostSchedule_Step6Start_Min, pDefStartHour);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.DefrostSchedule_Step7Start_Hour, (byte)model.DefrostSchedule_Step7Start_Min, pDefStartHour);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.DefrostSchedule_Step8Start_Hour, (byte)model.DefrostSchedule_Step8Start_Min, pDefStartHour);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.DefrostSchedule_Step9Start_Hour, (byte)model.DefrostSchedule_Step9Start_Min, pDefStartHour);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)model.DefrostSchedule_Step10Start_Hour, (byte)model.DefrostSchedule_Step10Start_Min, pDefStartHour);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(11, (byte)model.DefrostSchedule_Step11Start_Hour, (byte)model.DefrostSchedule_Step11Start_Min, pDefStartHour);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(12, (byte)model.DefrostSchedule_Step12Start_Hour, (byte)model.DefrostSchedule_Step12Start_Min, pDefStartHour);
            }
        }

        /// <summary>
        /// Delegates entirely to model.Init.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Power toggling reads the current flags word from recent_data[43], so a missing
            // controller is reported instead of dereferenced.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Mask 0x01 selects the on/off bit of the flags word at 243. The current word is
            // passed so the helper has the other bits.
            SetupChangePowerValue(243, (ushort)controller.recent_data[43], 0x01);
        }

        /// <summary>
        /// Passes no current value from recent_data, unlike the address-based handlers below.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            // 설정온도, -90.0~50.0℃, (default 10.0℃) , 2017.07.24 : 코딩 완료
            SetupControllerValue(sender, "℃", 248, 10.0, Range2Str("-90.0~50.0", "℃"), -90, 50);
        }

        private void btnSetupSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            //SW SET, 0.2~20.0℃ (default 2.5℃)
            SetupControllerValue(sender, "℃", 249, 10.0, Range2Str("0.2~20.0", "℃"), 0.2, 20);
        }

        /// <summary>
        /// Zero is kept out of the 1–250 range so it can stand for 'unused'. The final argument is
        /// true when recent_data[51] currently holds 0.
        /// </summary>
        private void btnParamReturnPower_Click(object sender, RoutedEventArgs e)
        {

            // 복전지연시간, 1~250초, (Default : 5)
            ushort addr = 251;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));

        }

        /// <summary>
        /// Same pattern as 251: whole seconds, factor 1, and 0 offered as unused.
        /// </summary>
        private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // 정지지연시간, 1~250초, (Default : 5)
            ushort addr = 252;
            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// The widest of the second-based delays, allowing up to 600.
        /// </summary>
        private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // 배관 Pump down 시간, 1~600초, (Default : 10)
            ushort addr = 253;
            double min = 1;
            double max = 600;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Cooling delay follows the 1–250 s pattern with 0 as unused.
        /// </summary>
        private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Cooling Delay 시간, 1~250초, (Default : 5)
            ushort addr = 254;
            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Low and high step start delays at 255 and 256 use identical limits.
        /// </summary>
        private void btnParamLowStepDelay_Click(object sender, RoutedEventArgs e)
        {
            // Low Step 시작지연시간, 1~250초, (Default : 5)
            ushort addr = 255;
            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnParamHighStepDelay_Click(object sender, RoutedEventArgs e)
        {
            // High Step 시작지연시간, 1~250초, (Default : 5)
            ushort addr = 256;
            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));

        }

        /// <summary>
        /// Restart delay has no unused option, so ParameterSetupControllerValue is used and only
        /// 1–60 can be entered.
        /// </summary>
        private void btnParamReStartDelay_Click(object sender, RoutedEventArgs e)
        {
            // 재기동 지연시간, 1~60분, (Default : 1분)
            ushort addr = 257;
            double min = 1, max = 60;
            string unit = Res2Str("minute");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            ParameterSetupControllerValue(sender, unit, addr, 1, range_str, min, max);

        }

        /// <summary>
        /// Hours rather than seconds, 1–24, still with 0 as unused.
        /// </summary>
        private void btnParamCompAlramAccum_Click(object sender, RoutedEventArgs e)
        {

            // 압축기 에러 누적횟수, 1~24시간, (Default : 6시간)
            ushort addr = 258;
            double min = 1, max = 24;
            string unit = Res2Str("hours");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Upper bound 360 instead of 250; 0 is still unused.
        /// </summary>
        private void btnParamBYPASSVV_Click(object sender, RoutedEventArgs e)
        {
            // BYPASS 밸브 On Time, 1~360초, (Default : 1초)
            ushort addr = 259;
            double min = 1, max = 360;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));

        }

        /// <summary>
        /// Factor 10 with F1 range text, so the limits show as "0.0~50.0" in the current culture's
        /// decimal format.
        /// </summary>
        private void btnParamLowStepPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Low Step Pump Down 압력, 0.0~50.0kgf/㎠, (Default : 15.0kgf/㎠)
            ushort addr = 356;
            double min = 0, max = 50;
            string unit = "kgf/㎠";
            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// Same limits and factor as 356.
        /// </summary>
        private void btnParamHighStepPumpDown_Click(object sender, RoutedEventArgs e)
        {

            // High Step Pump Down 압력, 0.0~50.0kgf/㎠, (Default : 3.0kgf/㎠)
            ushort addr = 357;
            double min = 0, max = 50;
            string unit = "kgf/㎠";
            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// List setting: the helper gets the current raw code from recent_data[160], the address,
        /// and the two allowed codes. Button-driven list calls pass true as the fourth argument.
        /// </summary>
        private void btnParamRemoteStopType_Click(object sender, RoutedEventArgs e)
        {
            // 외부입력 동작방식, 0 : Standard(INT-S/INT-C), 1 : Pump Down, (Default : 0)
            ushort addr = 360;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("standard"));
            items.Add(1, Res2Str("pump_down"));
            
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
      
        }

        /// <summary>
        /// No unused option, so 0 is an ordinary in-range value here.
        /// </summary>
        private void btnParamWaitPumpDownPressure_Click(object sender, RoutedEventArgs e)
        {
            // 재기동 Wait Pump Down 압력, 0.0~15.0kgf/cm2, (Default 0.0kgf/cm2)
            ushort addr = 363;

            double min = 0, max = 15;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// Lower bound 0.1 keeps a zero deviation out of reach.
        /// </summary>
        private void btnParamWaitPumpDownDev_Click(object sender, RoutedEventArgs e)
        {
            // 재기동 Wait Pump Down 압력 Dev, 0.1~10.0kgf/cm2, (Default 0.1kgf/cm2)
            ushort addr = 364;

            double min = 0.1, max = 10;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// Codes 0 and 1, read from recent_data[173].
        /// </summary>
        private void btnParamDO7_Click(object sender, RoutedEventArgs e)
        {
            // Relay 7 : 고단 PressureAlarm & 운전(Defalut) / 팽창탱크
            ushort addr = 373;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("high_step_pressure"));
            items.Add(1, Res2Str("expansion_tank"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Codes 0 and 1 at 260.
        /// </summary>
        private void btnOSIndoorUnit_Click(object sender, RoutedEventArgs e)
        {
            // 실내기 형식 : Unit Cooler(Defalut) / Coil Type
            ushort addr = 260;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unit_cooler"));
            items.Add(1, Res2Str("coil_type"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Four codes 0–3. The 15-step callback builds the same four for the same address 261, so
        /// both lists must change together.
        /// </summary>
        private void btnOSRunType_Click(object sender, RoutedEventArgs e)
        {

            // 운전 방식 : 일반(Defalut) / 2Step / 단수끝 Pump Down / Flooded Expansion
            ushort addr = 261;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("normal"));
            items.Add(1, Res2Str("step_2"));
            items.Add(2, Res2Str("general_operation_after_step"));
            items.Add(3, Res2Str("flooded_expansion"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);

        }

        /// <summary>
        /// Codes 0–2 at 262.
        /// </summary>
        private void btnOSAirBlowType_Click(object sender, RoutedEventArgs e)
        {

            // 송풍 방식 : Manual(Defalut) / Auto / Mixing
            ushort addr = 262;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);

        }

        /// <summary>
        /// Minimum 0 here, unlike most minute settings in this view, whose minimum is 1.
        /// </summary>
        private void btnOSAirBlowMixingStart_Click(object sender, RoutedEventArgs e)
        {
            // 송풍혼합 동작 On 시간, 0~60분, (Default 5분)
            ushort addr = 263;

            double min = 0, max = 60;

            string unit = Res2Str("minute");

            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1, range_str, min, max);

        }

        /// <summary>
        /// Same limits as the on time at 263.
        /// </summary>
        private void btnOSAirBlowMixingStop_Click(object sender, RoutedEventArgs e)
        {
            // 송풍혼합 동작 Off 시간, 0~60분, (Default 5분)
            ushort addr = 264;

            double min = 0, max = 60;

            string unit = Res2Str("minute");

            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1, range_str, min, max);
        }

        /// <summary>
        /// The limits passed are 0 and 35, and the range text is built from those same values. The
        /// dialog therefore shows and enforces 0.0~35.0.
        /// </summary>
        private void btnOSCPTimeCPCSet_Click(object sender, RoutedEventArgs e)
        {
            // CP Time CPC 설정값, 0.0~36.0kgf/㎠, (Default : 36.0kgf/㎠)
            ushort addr = 265;

            double min = 0, max = 35;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);

        }

        /// <summary>
        /// The minimum passed is 1, so with F1 formatting the dialog shows and enforces 1.0~5.0.
        /// </summary>
        private void btnOSCPTimeCPCDev_Click(object sender, RoutedEventArgs e)
        {
            // CP Time CPC 설정값 Dev, 0.1~5.0kgf/㎠, (Default : 3.0%)
            ushort addr = 266;

            double min = 1, max = 5;

            string unit = "kgf/㎠";
            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// Same 0–35 limits as 265, at address 271.
        /// </summary>
        private void btnOSCFMSet_Click(object sender, RoutedEventArgs e)
        {
            // CFM 펌프 제어 Set 값, 0.0~36.0kgf/㎠, (Default : 36.0kgf/㎠)
            ushort addr = 271;

            double min = 0, max = 35;

            string unit = "kgf/㎠";
            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// Same 1–5 limits as 266, at address 272.
        /// </summary>
        private void btnOSCFMDev_Click(object sender, RoutedEventArgs e)
        {
            // CFM 펌프 제어 Dev 값, 0.1~5.0kgf/㎠, (Default : 3.0%)
            ushort addr = 272;

            double min = 1, max = 5;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// CFM2 set value at 361 uses the same limits as 271.
        /// </summary>
        private void btnOSCFM2Set_Click(object sender, RoutedEventArgs e)
        {
            // CFM2 펌프 제어 Set 값, 0.0~36.0kgf/㎠, (Default : 36.0kgf/㎠)
            ushort addr = 361;
            double min = 0, max = 35;

            string unit = "kgf/㎠";
            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// CFM2 deviation at 362 uses the same 1–5 limits as 272.
        /// </summary>
        private void btnOSCFM2Dev_Click(object sender, RoutedEventArgs e)
        {
            // CFM2 펌프 제어 Dev 값, 0.1~5.0kgf/㎠, (Default : 3.0%)
            ushort addr = 362;
            double min = 1, max = 5;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);

        }

        /// <summary>
        /// Same -90..50 limits as the main set temperature at 248, with factor 10.
        /// </summary>
        private void btnOSCascadeSet_Click(object sender, RoutedEventArgs e)
        {
            // Cascade 제어 Set 값, -90.0~50.0℃, (Default : -70.0℃)
            ushort addr = 269;

            double min = -90, max = 50;

            string unit = "℃";
            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);


        }

        /// <summary>
        /// Same limits as the cooling step at 249.
        /// </summary>
        private void btnOSCascadeDev_Click(object sender, RoutedEventArgs e)
        {
            // Cascade 제어 Dev 값, 0.2~20.0℃, (Default : 2.5℃)
            ushort addr = 270;

            double min = 0.2, max = 20;

            string unit = "℃";
            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);

        }

        /// <summary>
        /// The negative lower bound prints as "-1.0" in the range text.
        /// </summary>
        private void btnOSExpansionValvePressure_Click(object sender, RoutedEventArgs e)
        {
            // 팽창밸브 제어 저압압력값, -1.0~50.0kgf/㎠, (Default -1.0kgf/㎠)
            ushort addr = 374;

            double min = -1, max = 50;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// 0.1–10 limits, matching the pump-down deviations at 380 and 381.
        /// </summary>
        private void btnOSExpansionValveDev_Click(object sender, RoutedEventArgs e)
        {
            // 팽창밸브 제어 저압 Dev 값, 0.1~10.0kgf/㎠, (Default 0.2kgf/㎠)
            ushort addr = 375;

            double min = 0.1, max = 10;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// Codes 0–2; code 0 is labelled unused.
        /// </summary>
        private void btnDefrostRunType_Click(object sender, RoutedEventArgs e)
        {
            // 제상운전 방식 : 미사용(Defalut) / 자연 온냉제상 / 히타 장치

            ushort addr = 273;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);

        }

        /// <summary>
        /// Whole minutes, factor 1, with no unused option.
        /// </summary>
        private void btnDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            // 제상운전 시간, 1~60분, (Default 30분)
            ushort addr = 274;

            double min = 1, max = 60;

            string unit = Res2Str("minute");

            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1, range_str, min, max);
        }

        /// <summary>
        /// Four codes 0–3, read from recent_data[75].
        /// </summary>
        private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e)
        {
            // 제상운전 조건 : Cycle(Defalut) / Comp Cycle / Time 제상사용안함 / 제상입력
            ushort addr = 275;

            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("comp_cycle"));
            items.Add(2, Res2Str("time_defrost"));
            items.Add(3, Res2Str("defrost_input"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Whole hours, 1–24.
        /// </summary>
        private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e)
        {
            // 제상시작 Cycle, 1~24시간, (Default 6시간)
            ushort addr = 276;

            double min = 1, max = 24;

            string unit = Res2Str("hours");

            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1, range_str, min, max);
        }

        /// <summary>
        /// Address 267 is edited from the defrost group although it lies among the operation
        /// settings. Codes 0 and 1.
        /// </summary>
        private void btnDefrostDefrosting_Click(object sender, RoutedEventArgs e)
        {
            // 제상중 제어 : 정지(Default) / 설정값
            ushort addr = 267;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("defrost_after_stop"));
            items.Add(1, Res2Str("normal_op"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Same 1–24 hour limits as 276.
        /// </summary>
        private void btnDefrostStartCompCycle_Click(object sender, RoutedEventArgs e)
        {

            // 제상시작 Comp Cycle, 1~24시간, (Default 6시간)
            ushort addr = 277;

            double min = 1, max = 24;

            string unit = Res2Str("hours");

            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1, range_str, min, max);

        }

        /// <summary>
        /// The range text comes from Range2Str rather than the "{0}:" format used elsewhere, while
        /// 0 is still offered as unused.
        /// </summary>
        private void btnDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            // 제상 후 냉각운전 시간, 1~250분, (Default : 0분-미사용)
            ushort addr = 278;

            double min = 1, max = 250;

            string unit = Res2Str("minute");
            string range_str = Range2Str(string.Format("{0}~{1}", min, max), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }


        /// <summary>
        /// Register 279 is a bitfield. This button passes mask 0x01 as both mask arguments with
        /// 'used'/'unused' labels, and the next two use 0x02 and 0x04 of the same register.
        /// </summary>
        private void btnSensorUseLowStepPressureStr_Click(object sender, RoutedEventArgs e)
        {
            // 안전고 자동 사용에 관한 사항, (0: 사용 , 1: 미사용)
            ushort addr = 279;
            ushort bit = 0x01;

            SettingBitValue3(sender, addr, bit, bit, Res2Str("used"), Res2Str("unused"));

        }

        /// <summary>
        /// Mask 0x02 of register 279.
        /// </summary>
        private void btnSensorUseHighStepPressureStr_Click(object sender, RoutedEventArgs e)
        {
            // 압력 센서1 사용 유무, (0: 사용 , 1: 미사용)
            ushort addr = 279;
            ushort bit = 0x02;

            SettingBitValue3(sender, addr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Mask 0x04 of register 279.
        /// </summary>
        private void btnSensorUseOPStr_Click(object sender, RoutedEventArgs e)
        {
            // 고압 센서 사용 유무, (0: 사용 , 1: 미사용)
            ushort addr = 279;
            ushort bit = 0x04;

            SettingBitValue3(sender, addr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// A whole register at 281 rather than a bit of 279. Code 0 is listed as unused and 1 as
        /// used.
        /// </summary>
        private void btnSensorUseEvaporatorStr_Click(object sender, RoutedEventArgs e)
        {
            // 증발온도 사용 유무, (0: 사용 , 1: 미사용)
            ushort addr = 281;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);

        }

        /// <summary>
        /// Offsets are symmetric around zero, ±9.9 with factor 10.
        /// </summary>
        private void btnSensorControlTempCal_Click(object sender, RoutedEventArgs e)
        {

            // 제어온도 보정, -9.9~9.9℃, (Default : 0.0℃)
            ushort addr = 286;
            double min = -9.9, max = 9.9;

            string unit = "℃";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// Address 288; 287 between the control and cascade offsets holds the evaporator offset.
        /// </summary>
        private void btnSensorCascadeTempCal_Click(object sender, RoutedEventArgs e)
        {
            // Cascade 제어 온도 보정, -9.9~9.9℃, (Default : 0.0℃)
            ushort addr = 288;

            double min = -9.9, max = 9.9;

            string unit = "℃";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);

        }

        /// <summary>
        /// Pressure offsets 292–295 all share the ±9.9 limits and factor 10.
        /// </summary>
        private void btnSensorLowStepLowPressureCal_Click(object sender, RoutedEventArgs e)
        {

            // 저압 센서1 압력 보정 (실제압력 – 표시압력), kgf/㎠ -9.9~9.9, (Default 0.0)
            ushort addr = 292;

            double min = -9.9, max = 9.9;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        private void btnSensorLowStepHighPressureCal_Click(object sender, RoutedEventArgs e)
        {
            // 안전고 센서 압력 보정 (실제압력 – 표시압력) kgf/㎠ -9.9~9.9, (Default 0.0)
            ushort addr = 293;

            double min = -9.9, max = 9.9;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        private void btnSensorHighStepLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            // 저압 센서1 압력 보정 (실제압력 – 표시압력), kgf/㎠ -9.9~9.9, (Default 0.0)
            ushort addr = 294;

            double min = -9.9, max = 9.9;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);

        }

        private void btnSensorHighStepHighPressureCal_Click(object sender, RoutedEventArgs e)
        {
            // 고압 센서 압력 보정 (실제압력 – 표시압력), -9.9~9.9kgf/㎠, (Default : 0.0kgf/㎠)
            ushort addr = 295;

            double min = -9.9, max = 9.9;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);

        }

        /// <summary>
        /// OP offsets for the two steps live at 358 and 359, outside the 292–295 block.
        /// </summary>
        private void btnSensorLowStepOPCal_Click(object sender, RoutedEventArgs e)
        {
            // Step1 고압 센서 압력 보정 (실제압력 – 표시압력), kgf/㎠ -9.9~9.9, (Default 0.0)
            ushort addr = 358;

            double min = -9.9, max = 9.9;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);

        }

        private void btnSensorHighStepOPCal_Click(object sender, RoutedEventArgs e)
        {

            // Step2 고압 센서 압력 보정 (실제압력 – 표시압력), kgf/㎠ -9.9~9.9, (Default 0.0)
            ushort addr = 359;

            double min = -9.9, max = 9.9;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);

        }

        /// <summary>
        /// Evaporator offset at 287, between 286 and 288.
        /// </summary>
        private void btnSensorEvaporatorTempCal_Click(object sender, RoutedEventArgs e)
        {
            // 증발온도 보정, -9.9~9.9℃, (Default : 0℃)
            ushort addr = 287;

            double min = -9.9, max = 9.9;

            string unit = "℃";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// Codes 0–2. Labels 1 and 2 are literal strings that are not passed through Res2Str.
        /// </summary>
        private void btnSetupAO01Type_Click(object sender, RoutedEventArgs e)
        {
            // AO1 Signal 출력 용도 : 미사용 / CFM(Defalut) / CFM2, HFS
            ushort addr = 296;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CFM");
            items.Add(2, "CFM2");

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnSetupAO02Type_Click(object sender, RoutedEventArgs e)
        {

            // AO2 Signal 출력 용도 : 미사용 / CFM(Defalut) / CFM2
            ushort addr = 297;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CFM");
            items.Add(2, "CFM2");

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);

        }

        /// <summary>
        /// Whole percent with factor 1. The plain "{1}" format prints the limits as "-20~20".
        /// </summary>
        private void btnSetupAO01Cal_Click(object sender, RoutedEventArgs e)
        {
            // AO1 편차조정, -20~20%, (Default : 0%)
            ushort addr = 300;

            double min = -20, max = 20;

            string unit = "%";

            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1, range_str, min, max);
        }

        private void btnSetupAO02Cal_Click(object sender, RoutedEventArgs e)
        {
            // AO2 편차조정, -20~20%, (Default : 0%)
            ushort addr = 301;

            double min = -20, max = 20;

            string unit = "%";

            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1, range_str, min, max);
        }

        /// <summary>
        /// Codes 0–2 with literal signal-range labels; output 2 uses 299.
        /// </summary>
        private void btnSetupAO01OutPutType_Click(object sender, RoutedEventArgs e)
        {
            // AO1 Signal방식 : 4~20mA(Default), 0~5V, 0~10V
            ushort addr = 298;

            ListValueItems items = new ListValueItems();
            items.Add(0, "4~20mA");
            items.Add(1, "0~5V");
            items.Add(2, "0~10V");

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
      
        }

        private void btnSetupAO02OutPutType_Click(object sender, RoutedEventArgs e)
        {

            // AO2 Signal방식 : 4~20mA(Default), 0~5V, 0~10V
            ushort addr = 299;

            ListValueItems items = new ListValueItems();
            items.Add(0, "4~20mA");
            items.Add(1, "0~5V");
            items.Add(2, "0~10V");

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);

        }

        /// <summary>
        /// Factor 10 and -901 as the unused marker. Scaled by that factor the bounds read -900 and
        /// 800, so -901 sits one below the lower bound. The check compares the raw value in
        /// recent_data[102].
        /// </summary>
        private void btnSetupWarningLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // 저온경보, -90.0~80.0℃, default -90℃
            ushort addr = 302;

            double min = -90, max = 80;

            string unit = "℃";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range_str, min, max, true, -901, Res2Str("unused"), (controller.recent_data[addr - 200] == -901));


        }

        /// <summary>
        /// Same limits and marker as 302.
        /// </summary>
        private void btnSetupWarningHighTemp_Click(object sender, RoutedEventArgs e)
        {
            // 고온경보, -90.0~80.0℃, default -90℃
            ushort addr = 303;

            double min = -90, max = 80;

            string unit = "℃";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range_str, min, max, true, -901, Res2Str("unused"), (controller.recent_data[addr - 200] == -901));  

        }

        /// <summary>
        /// Limits 0–10 kgf/㎠ with factor 10. The value offered as 'unused' is 0, and the last
        /// argument reports whether recent_data[165] holds 0.
        /// </summary>
        private void btnSetupWarningLowStepOPLowLimit_Click(object sender, RoutedEventArgs e)
        {

            // OP LL(저압압력하한/ 저단)
            ushort addr = 365;

            double min = 0, max = 10;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Same limits and unused value as 365.
        /// </summary>
        private void btnSetupWarningHighStepOPLowLimit_Click(object sender, RoutedEventArgs e)
        {
            // OP LL(저압압력하한/ 고단)
            ushort addr = 366;

            double min = 0, max = 10;

            string unit = "kgf/㎠";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// -401 is one below -40 × 10, marking the unused state outside the scaled range.
        /// </summary>
        private void btnSetupWarningCascadeOvercooling_Click(object sender, RoutedEventArgs e)
        {
            // Cascade 과냉각 경보값 -40~40℃ (0: 미사용)
            ushort addr = 367;

            double min = -40, max = 40;
            string unit = "℃";
            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range_str, min, max, true, -401, Res2Str("unused"), (controller.recent_data[addr - 200] == -401));


        }

        /// <summary>
        /// No unused option; factor 10 with limits 1–10.
        /// </summary>
        private void btnSetupWarningCascadeOvercoolingDev_Click(object sender, RoutedEventArgs e)
        {
            // Cascade 과냉각 경보 Dev 값 1~10℃, Default 1℃
            ushort addr = 368;

            double min = 1, max = 10;

            string unit = "℃";

            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }



        /// <summary>
        /// Register 304 has one contact-type bit per input. Across these buttons the masks run 0x01
        /// through 0x0400, covering bits 0–10, and every bit is offered as N.C first and N.O
        /// second.
        /// </summary>
        private void btnCPCompLowStep_Click(object sender, RoutedEventArgs e)
        {
            // 압축기 Alarm 입력 방식(저단) : N.C / N.O
            ushort addr = 304;
            ushort bit = 0x01;

            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");

        }

        private void btnCPCompHighStep_Click(object sender, RoutedEventArgs e)
        {

            // 압축기 Alarm 입력 방식(고단) : N.C / N.O
            ushort addr = 304;
            ushort bit = 0x02;

            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");

        }

        private void btnCPOPSLowStep_Click(object sender, RoutedEventArgs e)
        {
            // 저압 SW(안전고) 입력 방식 : N.C(Default) / N.O
            ushort addr = 304;
            ushort bit = 0x04;

            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");

        }

        private void btnCPOPSHighStep_Click(object sender, RoutedEventArgs e)
        {
            // 고압 SW(안전고) 입력 방식 : N.C(Default) / N.O
            ushort addr = 304;
            ushort bit = 0x08;

            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");

        }

        private void btnCPINTSLowStep_Click(object sender, RoutedEventArgs e)
        {
            // Inter SW(1단) 입력 방식 : N.C(Default) / N.O
            ushort addr = 304;
            ushort bit = 0x10;

            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");

        }

        private void btnCPINTSHighStep_Click(object sender, RoutedEventArgs e)
        {

            // Inter SW(2단) 입력 방식 : N.C(Default) / N.O
            ushort addr = 304;
            ushort bit = 0x20;

            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");

        }

        private void btnCPAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
        {

            // 송풍팬 과전류 입력 방식 : N.C(Default) / N.O
            ushort addr = 304;
            ushort bit = 0x40;

            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");

        }

        private void btnCPCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            // 응축팬 과전류 입력 방식 : N.C(Default) / N.O
            ushort addr = 304;
            ushort bit = 0x80;

            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");

        }

        private void btnCPCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            // 응축팬2 과전류 입력 방식 : N.C(Default) / N.O
            ushort addr = 304;
            ushort bit = 0x0100;

            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");

        }

        private void btnCPRemoteStop_Click(object sender, RoutedEventArgs e)
        {

            // 외부정지 입력 방식 : N.C(Default) / N.O
            ushort addr = 304;
            ushort bit = 0x0400;

            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");

        }

        /// <summary>
        /// Mask 0x0200 is bit 9, between the condenser fan 2 bit 0x0100 and the remote stop bit
        /// 0x0400.
        /// </summary>
        private void btnCPDefrost_Click(object sender, RoutedEventArgs e)
        {

            // 제상입력용 입력 방식 : N.C / N.O(Default)
            ushort addr = 304;
            ushort bit = 0x0200;

            SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Input times at 305–315 all take 1–250 s with 0 as unused, reading the current value at
        /// address − 200.
        /// </summary>
        private void btnCPTimeCompLowStep_Click(object sender, RoutedEventArgs e)
        {

            // 압축기 Alarm 1 입력 시간 (저단), 1~250초, (Default : 5초)
            ushort addr = 305;

            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));

        }

        private void btnCPTimeCompHighStep_Click(object sender, RoutedEventArgs e)
        {

            // 압축기 Alarm 2 입력 시간 (고단), 1~250초, (Default : 5초)
            ushort addr = 306;
            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnCPTimeOPSLowStep_Click(object sender, RoutedEventArgs e)
        {

            // 저압 SW1 (안전고) 입력시간 (저단), 1~250초, (Default : 5초)
            ushort addr = 307;

            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnCPTimeOPSHighStep_Click(object sender, RoutedEventArgs e)
        {

            // 고압 SW2 (안전고) 입력시간 (고단), 1~250초, (Default : 5초)
            ushort addr = 308;
            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnCPTimeINTSLowStep_Click(object sender, RoutedEventArgs e)
        {

            // Inter SW1 (안전고) 입력시간 (저단), 1~250초, (Default : 5초)
            ushort addr = 309;
            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnCPTimeINTSHighStep_Click(object sender, RoutedEventArgs e)
        {

            // Inter SW2 (안전고) 입력시간 (고단), 1~250초, (Default : 5초)
            ushort addr = 310;
            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnCPTimeAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
        {

            // 송풍팬 과전류 입력 시간, 1~250초, (Default : 5초)
            ushort addr = 311;

            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnCPTimeCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            // 응축팬 과전류 입력 시간, 1~250초, (Default : 5초)
            ushort addr = 312;

            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnCPTimeCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            // 응축팬2 과전류 입력 시간, 1~250초, (Default : 5초)
            ushort addr = 313;

            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnCPTimeRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            // 외부정지 입력 시간, 1~250초, (Default : 5초)
            ushort addr = 315;
            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Address 314 lies between the condenser fan 2 time at 313 and the remote stop time at
        /// 315.
        /// </summary>
        private void btnCPTimeDefrost_Click(object sender, RoutedEventArgs e)
        {
            // 제상입력용 입력 시간, 1~250초, (Default : 5초)
            ushort addr = 314;

            double min = 1, max = 250;
            string unit = Res2Str("sec");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Refuses a second editor while one is open. Temperatures get addresses 317, 319, … and
        /// run-times 318, 320, …, each rising by 2, so with 15 steps they end at 345 and 346. Those
        /// are the cases btnSetup15step_Click handles. Operation type goes to 261 and step count to
        /// 316.
        /// </summary>
        private void btnSetupWnd15StepOperationShow_Click(object sender, RoutedEventArgs e)
        {
            if (Setup15step == null)
            {
                Setup15step = new SetupWnd15StepForDV_BRCOILTYPEDDC470V20(model);
                Setup15step.Owner = XProtocolManager.Instance().Owner;

                ushort setTempAddr = 317;
                ushort setRunTimeAddr = 318;

                // The loop length comes from setTempAddr, and setRunTimeAddr is indexed with the
                // same i, so it must be at least as long.
                for (int i = 0; i < Setup15step.setTempAddr.Length; i++)
                {
                    Setup15step.setTempAddr[i] = setTempAddr;
                    Setup15step.setRunTimeAddr[i] = setRunTimeAddr;

                    setTempAddr += 2;
                    setRunTimeAddr += 2;
                }

                Setup15step.setTypeAddr = 261;
                Setup15step.setStepAddr = 316;

                // Attached before the modal ShowDialog, so every click in the editor arrives here
                // as an address.
                Setup15step.SetBtnHandler += btnSetup15step_Click;

                Setup15step.ShowDialog();

                Setup15step = null;

            }
        }

        /// <summary>
        /// Maps an address from the 15-step editor to a prompt. The calls pass a title instead of a
        /// sender and take current values from the model. An unlisted address does nothing.
        /// </summary>
        private void btnSetup15step_Click(ushort addr)
        {

            switch (addr)
            {
                // 운영방식설정                
                case 261:
                    // The only case that reads recent_data (index 61 for 261) and passes false as
                    // the fourth list argument. It offers the same four codes as
                    // btnOSRunType_Click.
                    ListValueItems items_2 = new ListValueItems();
                    items_2.Add(0, Res2Str("normal"));
                    items_2.Add(1, Res2Str("step_2"));
                    items_2.Add(2, Res2Str("general_operation_after_step"));
                    items_2.Add(3, Res2Str("flooded_expansion"));

                    SetupControllerListValue(Res2Str("operation_type"), controller.recent_data[addr - 200], addr, false, items_2);
                    break;

                // 운전단설정
                case 316:
                    // Step count 1–15, factor 1, current value from model.SetRunStep.
                    SetupControllerValue(Res2Str("run_step"), model.SetRunStep, Res2Str("step_2"), addr, 1, Range2Str("1~15", Res2Str("step_2")), 1, 15);
                    break;

                // 설정온도
                // Step별 설정 온도, -90~50.0℃, (Default : 0℃)
                case 317: SetupControllerValue(Res2Str("step1_2"), model.StepSet01Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                // Step n's temperature is at 317 + 2 × (n − 1); step 2 → 319, step 15 → 345.
                case 319: SetupControllerValue(Res2Str("step2_2"), model.StepSet02Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 321: SetupControllerValue(Res2Str("step3_2"), model.StepSet03Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 323: SetupControllerValue(Res2Str("step4_2"), model.StepSet04Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 325: SetupControllerValue(Res2Str("step5_2"), model.StepSet05Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 327: SetupControllerValue(Res2Str("step6_2"), model.StepSet06Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 329: SetupControllerValue(Res2Str("step7_2"), model.StepSet07Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 331: SetupControllerValue(Res2Str("step8_2"), model.StepSet08Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 333: SetupControllerValue(Res2Str("step9_2"), model.StepSet09Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 335: SetupControllerValue(Res2Str("step10_2"), model.StepSet10Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 337: SetupControllerValue(Res2Str("step11_2"), model.StepSet11Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 339: SetupControllerValue(Res2Str("step12_2"), model.StepSet12Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 341: SetupControllerValue(Res2Str("step13_2"), model.StepSet13Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 343: SetupControllerValue(Res2Str("step14_2"), model.StepSet14Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;
                case 345: SetupControllerValue(Res2Str("step15_2"), model.StepSet15Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50); break;

                // 운전시간
                case 318:
                    // Run-time for step n is at 318 + 2 × (n − 1), 0–999 hours, factor 1; step 15
                    // → 346.
                    SetupControllerValue(Res2Str("step1_2"), model.StepSet01RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 320:
                    SetupControllerValue(Res2Str("step2_2"), model.StepSet02RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 322:
                    SetupControllerValue(Res2Str("step3_2"), model.StepSet03RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 324:
                    SetupControllerValue(Res2Str("step4_2"), model.StepSet04RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 326:
                    SetupControllerValue(Res2Str("step5_2"), model.StepSet05RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 328:
                    SetupControllerValue(Res2Str("step6_2"), model.StepSet06RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 330:
                    SetupControllerValue(Res2Str("step7_2"), model.StepSet07RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 332:
                    SetupControllerValue(Res2Str("step8_2"), model.StepSet08RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 334:
                    SetupControllerValue(Res2Str("step9_2"), model.StepSet09RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 336:
                    SetupControllerValue(Res2Str("step10_2"), model.StepSet10RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 338:
                    SetupControllerValue(Res2Str("step11_2"), model.StepSet11RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 340:
                    SetupControllerValue(Res2Str("step12_2"), model.StepSet12RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 342:
                    SetupControllerValue(Res2Str("step13_2"), model.StepSet13RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 344:
                    SetupControllerValue(Res2Str("step14_2"), model.StepSet14RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 346:
                    SetupControllerValue(Res2Str("step15_2"), model.StepSet15RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
            }
        }

        /// <summary>
        /// -11 is one below -1 × 10, marking unused outside the scaled -10..500 range.
        /// </summary>
        private void btnSetupLowStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            // LP LL(저압압력하한/저단)
            ushort addr = 369;

            double min = -1, max = 50;
            string unit = "kgf/㎠";
            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range_str, min, max, true, -11, Res2Str("unused"), (controller.recent_data[addr - 200] == -11));

        }

        /// <summary>
        /// Same limits and marker as 369.
        /// </summary>
        private void btnSetupLowStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            // LP LL(저압압력하한/저단)
            ushort addr = 370;

            double min = -1, max = 50;
            string unit = "kgf/㎠";
            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range_str, min, max, true, -11, Res2Str("unused"), (controller.recent_data[addr - 200] == -11));

        }

        /// <summary>
        /// Addresses 371 and 372 repeat the 369/370 limits.
        /// </summary>
        private void btnSetupHighStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            // LP LL(저압압력하한/고단)
            ushort addr = 371;

            double min = -1, max = 50;
            string unit = "kgf/㎠";
            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range_str, min, max, true, -11, Res2Str("unused"), (controller.recent_data[addr - 200] == -11));
        }

        private void btnSetupHighStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            // LP LL(저압압력하한/고단)
            ushort addr = 372;

            double min = -1, max = 50;
            string unit = "kgf/㎠";
            string range_str = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range_str, min, max, true, -11, Res2Str("unused"), (controller.recent_data[addr - 200] == -11));
        }

        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The flags word comes from recent_data[43], so a missing controller is reported
            // instead of used.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // 0x0020 is bit 5 and 0x2000 is bit 13. Both masks go to the defrost helper with the
            // current flags word at 243.
            SetupChangeDefrostValue(243, (ushort)controller.recent_data[43], 0x0020, 0x2000);

        }

        /// <summary>
        /// Codes 0 and 1 at 376.
        /// </summary>
        private void btnSetupHighStepCompAlarmType_Click(object sender, RoutedEventArgs e)
        {
            // 고단 압축기 Alarm 처리방식 : 고단 압축기 정지(Defalut) / 저고단 압축기 정지
            ushort addr = 376;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("high_step_stop"));
            items.Add(1, Res2Str("low_high_step_stop"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);

        }

        /// <summary>
        /// The range text comes from Range2Str; 0 is offered as unused for 377.
        /// </summary>
        private void btnDefrostAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            // 송풍지연시간, 1~250분, (Default : 0분-미사용)
            ushort addr = 377;

            double min = 1, max = 250;
            string unit = Res2Str("minute");
            string range_str = Range2Str(string.Format("{0}~{1}", min, max), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// -501 is one below -50 × 10, outside the scaled range of 379.
        /// </summary>
        private void btnDeforstFinishTemp_Click(object sender, RoutedEventArgs e)
        {
            // 제상종료 온도, -50.0~150.0℃, (Default : -501℃-미사용)
            ushort addr = 379;

            double min = -50, max = 150;
            string unit = "℃";
            string range_str = Range2Str(string.Format("{0:F1}~{1:F1}", min, max), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range_str, min, max, true, -501, Res2Str("unused"), (controller.recent_data[addr - 200] == -501));

        }

        /// <summary>
        /// Codes 0 and 1 at 378.
        /// </summary>
        private void btnOSCompLowRun_Click(object sender, RoutedEventArgs e)
        {
            // 압축기 저단 운전 : 개별운전(Default) / 고단 운전시 운전
            ushort addr = 378;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("indi_op"));
            items.Add(1, Res2Str("high_step_triggered"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Deviation 0.1–10 with factor 10; the lower bound keeps it above zero.
        /// </summary>
        private void btnParamLowPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
        {
            // Low Step Pump Down 압력 Dev, 0.1~10.0 kgf/㎠, (Default 0.5kgf/㎠)
            ushort addr = 380;

            double min = 0.1, max = 10;
            string unit = "kgf/㎠";

            string range_str = Range2Str(string.Format("{0:F1}~{1:F1}", min, max), unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);

        }

        /// <summary>
        /// Same limits as 380.
        /// </summary>
        private void btnParamHighPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
        {
            // High Step Pump Down 압력 Dev, 0.1~10.0 kgf/㎠, (Default 0.5kgf/㎠)
            ushort addr = 381;

            double min = 0.1, max = 10;
            string unit = "kgf/㎠";

            string range_str = Range2Str(string.Format("{0:F1}~{1:F1}", min, max), unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);
        }

        /// <summary>
        /// Addresses 395–397 form one group: an enable (0/1 list), a pressure (0–20, factor 10) and
        /// a delay (1–60 minutes, 0 unused). Addresses 398–400 repeat the same group for the high
        /// step.
        /// </summary>
        private void btnSetupLSLPOPDP_Use_Click(object sender, RoutedEventArgs e)
        {
            // LS LP OPDP 기능사용, (Default 미사용)
            ushort addr = 395;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);

        }

        /// <summary>
        /// Pressure for the 395 group, factor 10, with no unused option.
        /// </summary>
        private void btnSetupLSLPOPDP_Set_Click(object sender, RoutedEventArgs e)
        {

            // LS LP OPDP 설정압력, 0.0~20.0 kgf/㎠, (Default 15.0kgf/㎠)
            ushort addr = 396;

            double min = 0, max = 20;
            string unit = "kgf/㎠";

            string range_str = Range2Str(string.Format("{0:F1}~{1:F1}", min, max), unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);

        }

        /// <summary>
        /// The delay for the 395 group allows 0 as unused besides 1–60.
        /// </summary>
        private void btnSetupLSLPOPDP_Delaytime_Click(object sender, RoutedEventArgs e)
        {
            // LS LP OPDP 지연시간, 1~60분, (Default 10분)
            ushort addr = 397;

            double min = 1, max = 60;
            string unit = Res2Str("minute");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Enable code for the 398 group, read from recent_data[198].
        /// </summary>
        private void btnSetupHSLPOPDP_Use_Click(object sender, RoutedEventArgs e)
        {
            // HS LP OPDP 기능사용, (Default 미사용)
            ushort addr = 398;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);

        }

        /// <summary>
        /// Same 0–20 limits as 396.
        /// </summary>
        private void btnSetupHSLPOPDP_Set_Click(object sender, RoutedEventArgs e)
        {
            // HS LP OPDP 설정압력, 0.0~20.0 kgf/㎠, (Default 15.0kgf/㎠)
            ushort addr = 399;

            double min = 0, max = 20;
            string unit = "kgf/㎠";

            string range_str = Range2Str(string.Format("{0:F1}~{1:F1}", min, max), unit);

            ParameterSetupControllerValue(sender, unit, addr, 10, range_str, min, max);

        }

        /// <summary>
        /// Same limits and unused value as 397.
        /// </summary>
        private void btnSetupHSLPOPDP_Delaytime_Click(object sender, RoutedEventArgs e)
        {
            // HS LP OPDP 지연시간, 1~60분, (Default 10분)
            ushort addr = 400;

            double min = 1, max = 60;
            string unit = Res2Str("minute");
            string range_str = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range_str, min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));

        }

        /// <summary>
        /// Opens the schedule chart modally with this controller's converter id, id, name and
        /// equipment number 0. Edits are routed to ChangeDefrostTime. While the chart is open,
        /// UpdateUI keeps it current; clearing the field afterwards stops those refreshes, and
        /// controller must be set before this runs.
        /// </summary>
        private void btnSetupDefrostSchedule_MouseUp(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChart12stepWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.ShowDialog();

            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the 7-byte record from the chart. Bytes 0–1 hold the converter id, read in
        /// machine byte order; byte 2 is the controller id, 3 the equipment number, 4 the step, 5
        /// the hour and 6 the minute. With no try block here, a shorter buffer throws back into the
        /// chart.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort mConverterID = 0;
            byte mControllerID = 0;
            byte eqpNo = 0;
            byte mCount = 0;		// 제상 스케줄 시간위치.
            byte mHour = 0;
            byte mMinute = 0;

            mConverterID = BitConverter.ToUInt16(buffer, 0);
            mControllerID = buffer[2];
            eqpNo = buffer[3];
            mCount = buffer[4];
            mHour = buffer[5];
            mMinute = buffer[6];

            SetDefrostTimeForDWController(mConverterID, mControllerID, eqpNo, mCount, mHour, mMinute);
        }

        /// <summary>
        /// Writes one schedule start time to this view's controller. The converter, controller and
        /// equipment ids are received but do not choose the target. Exceptions are logged and
        /// swallowed, and nothing happens without a controller.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort sendAddr = 0;

                    // The address is 382 + count, so steps 1–12 map to 383–394.
                    switch (count)
                    {
                        case 1: sendAddr = 383; break;
                        case 2: sendAddr = 384; break;
                        case 3: sendAddr = 385; break;
                        case 4: sendAddr = 386; break;
                        case 5: sendAddr = 387; break;
                        case 6: sendAddr = 388; break;
                        case 7: sendAddr = 389; break;
                        case 8: sendAddr = 390; break;
                        case 9: sendAddr = 391; break;
                        case 10: sendAddr = 392; break;
                        case 11: sendAddr = 393; break;
                        case 12: sendAddr = 394; break;
                    }

                    // Minute in byte 0 and hour in byte 1. On a little-endian machine the value is
                    // hour × 256 + minute, e.g. 23:45 → 23 × 256 + 45 = 5933.
                    byte[] send = new byte[2];
                    send[1] = hour;
                    send[0] = minute;

                    ushort send_val = BitConverter.ToUInt16(send, 0);

                    // The localized format receives step, hour and minute in that order.
                    string strLog = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    SetValueForController(sendAddr, send_val, strLog);
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_BRCOILTYPEDDC470V231::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }


        }

        /// <summary>
        /// Number of schedule steps, 1–12, matching the counts mapped to 383–394.
        /// </summary>
        private void btnDeforstScheduleStep_Click(object sender, RoutedEventArgs e)
        {
            // 제상개소, 1~12 (단위 : Level/Step), Default 12 (A동) , 8 (B동)
            ushort addr = 382;

            double min = 1, max = 12;
            string unit = Res2Str("step");
            string range_str = Range2Str(string.Format("{0}~{1}", min, max), unit);

            ParameterSetupControllerValue(sender, unit, addr, 1, range_str, min, max);
        }
    }
}
