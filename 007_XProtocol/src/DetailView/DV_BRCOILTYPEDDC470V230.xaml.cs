/*
 * Shows and edits the settings of one controller. UpdateUI passes each received data block to the
 * model held in the XAML resource "model". Each click handler opens an editor for one controller
 * address and seeds it from the cached snapshot controller.recent_data at index addr - 200, so
 * address 251 reads recent_data[51]. Two modal child windows extend this: a 15-step operation
 * editor that calls back with the address the user picked, and a 12-step defrost schedule chart.
 * UpdateUI refreshes that chart while it is open, and the chart writes step start times back
 * through ChangeDefrostTime and SetDefrostTimeForDWController. Most handlers dereference
 * controller directly, so they need the two-argument constructor to have supplied one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_BRCOILTYPEDDC470V230.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_BRCOILTYPEDDC470V230 : BaseDetailView
    {
        /// <summary>
        /// The bound view model, taken from the XAML resources rather than created here. UpdateUI,
        /// InitializeUI, the 15-step editor and btnSetup15step_Click all work on this one instance.
        /// If the resource is missing or of another type, the as-cast leaves it null.
        /// </summary>
        DetailView.Models.DV_BRCOILTYPEDDC470V230Model model;
        /// <summary>
        /// Constructor without a controller. InitializeComponent must run before the Resources
        /// lookup, because the "model" resource exists only once the XAML has been loaded.
        /// controller is not assigned here.
        /// </summary>
        public DV_BRCOILTYPEDDC470V230()
        {
            InitializeComponent();

            Init();

            //  모델과 바인딩  합니다.
            model = this.Resources["model"] as DetailView.Models.DV_BRCOILTYPEDDC470V230Model;
        }

        /// <summary>
        /// Runtime constructor. It shows controllerName in txtDetailController and keeps ctrl as
        /// the controller whose recent_data, IDs and name the handlers below read. Only then does
        /// it fetch the model. Init runs last here but first in the other constructor; Init is
        /// empty, so the order has no effect at present.
        /// </summary>
        public DV_BRCOILTYPEDDC470V230(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            //  모델과 바인딩  합니다.
            model = this.Resources["model"] as DetailView.Models.DV_BRCOILTYPEDDC470V230Model;

            Init();
        }

        private void Init()
        {
            //  특별히 하는 일 없는데요?!
        }

        /// <summary>
        /// Feeds one received data block to the model. Then, only while the defrost schedule window
        /// is open, it pushes the model's current hour and minute and the twelve step start times
        /// into that window's chart. Null and zero-length blocks return before reaching the model,
        /// so model.Update only sees blocks with at least one byte.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // The model is updated first, so the chart calls below read values from this same
            // block rather than from the previous one.
            model.Update(data);

            // defrostScheduleWnd is non-null only between its creation and the return of
            // ShowDialog in btnSetupDefrostSchedule_MouseUp. This branch therefore runs only for
            // updates that arrive while that dialog is showing.
            if (defrostScheduleWnd != null)
            {
                // The model's hour and minute are narrowed to bytes for the chart. In an unchecked
                // context, a value outside 0..255 keeps only its low byte.
                defrostScheduleWnd.scheduleChart.SetCurrentTime((byte)model.Hour, (byte)model.Minute);

                // Reads a 16-bit value from the raw block at byte offset 274 with the shared
                // converter helper. That one value is passed as the last argument of all twelve
                // SetDefrostTime calls.
                ushort value = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);

                // Steps are numbered 1 through 12, the same range of count that
                // SetDefrostTimeForDWController maps to addresses 383..394. Each step pairs the
                // model's StepN start hour and minute, both cast to byte.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.DefrostSchedule_Step1Start_Hour, (byte)model.DefrostSchedule_Step1Start_Min, value);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.DefrostSchedule_Step2Start_Hour, (byte)model.DefrostSchedule_Step2Start_Min, value);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.DefrostSchedule_Step3Start_Hour, (byte)model.DefrostSchedule_Step3Start_Min, value);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.DefrostSchedule_Step4Start_Hour, (byte)model.DefrostSchedule_Step4Start_Min, value);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.DefrostSchedule_Step5Start_Hour, (byte)model.DefrostSchedule_Step5Start_Min, value);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.DefrostSchedule_Step6Start_Hour, (byte)model.DefrostSchedule_Step6Start_Min, value);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.DefrostSchedule_Step7Start_Hour, (byte)model.DefrostSchedule_Step7Start_Min, value);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.DefrostSchedule_Step8Start_Hour, (byte)model.DefrostSchedule_Step8Start_Min, value);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.DefrostSchedule_Step9Start_Hour, (byte)model.DefrostSchedule_Step9Start_Min, value);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)model.DefrostSchedule_Step10Start_Hour, (byte)model.DefrostSchedule_Step10Start_Min, value);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(11, (byte)model.DefrostSchedule_Step11Start_Hour, (byte)model.DefrostSchedule_Step11Start_Min, value);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(12, (byte)model.DefrostSchedule_Step12Start_Hour, (byte)model.DefrostSchedule_Step12Start_Min, value);
            }
        }

        //  모니터링 화면에서 화면이 처음 로딩 되었을 때 해야 할 일은 여기에..
        public override void InitializeUI()
        {
            //	바인딩된 모델에게 초기화를 요청합니다.
            model.Init();
        }

        /// <summary>
        /// Power toggle. Unlike most handlers here, it checks for a missing controller and shows an
        /// error instead of going on. It passes address 243, its cached value recent_data[43] (243
        /// - 200 = 43) and bit mask 0x0001 to SetupChangePowerValue. imgDefrost_MouseUp uses the
        /// same address and cached value with different masks.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(243, (ushort)controller.recent_data[43], 0x0001);
        }

        /// <summary>
        /// Holds the 15-step editor while its modal dialog is open. It is reset to null once
        /// ShowDialog returns, so the null test in btnSetupWnd15StepOperationShow_Click allows one
        /// editor at a time and a fresh one on each later click.
        /// </summary>
        SetupWnd15StepForDV_BRCOILTYPEDDC470V20 Setup15step = null;

        /// <summary>
        /// Set temperature at address 248, scale 10, limits -90.0..50.0 ℃. This overload receives
        /// no cached value from recent_data, unlike the parameter handlers below.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 248, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
        }

        /// <summary>
        /// Cooling step deviation at address 249, scale 10, limits 0.2..20.0 ℃, through the same
        /// overload as the set temperature.
        /// </summary>
        private void btnSetupSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 249, 10, Range2Str("0.2~20.0", "℃"), 0.2, 20.0);
        }

        /// <summary>
        /// Seconds parameter at 251, limits 1..250, scale 1. The SingleMatchedValue form also
        /// offers 0.0 as a special entry labelled "unused". The last argument reports whether the
        /// cached recent_data[51] currently equals 0. Because 0 lies just below the 1..250 range,
        /// it cannot clash with a normal setting.
        /// </summary>
        private void btnParamReturnPower_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 251;            
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            // Produces "<range label>:1~250<unit>" from the resource strings. With the plain {1}
            // and {2} slots, the whole-number doubles print without decimals.
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Same pattern at 252, seeded from recent_data[52]: 1..250 seconds, with 0 standing for
        /// unused.
        /// </summary>
        private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 252;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Same pattern at 253, recent_data[53]. The upper limit is 600 seconds, wider than the 250
        /// used by its neighbours.
        /// </summary>
        private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 253;
            double min = 1, max = 600;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Same pattern at 254, recent_data[54]: 1..250 seconds, with 0 as unused.
        /// </summary>
        private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 254;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Same pattern at 255, recent_data[55]: 1..250 seconds, with 0 as unused.
        /// </summary>
        private void btnParamLowStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 255;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Same pattern at 256, recent_data[56]: 1..250 seconds, with 0 as unused.
        /// </summary>
        private void btnParamHighStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 256;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Minutes at 257, limits 1..60, through ParameterSetupControllerValue. That form receives
        /// only the limits, with no special unused entry and no cached-value flag.
        /// </summary>
        private void btnParamReStartDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 257;
            double min = 1, max = 60;
            string unitStr = Res2Str("minute");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 1d, rangeStr, min, max);
        }

        /// <summary>
        /// Hours at 258, limits 1..24, with 0 as the unused entry checked against recent_data[58].
        /// </summary>
        private void btnParamCompAlramAccum_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 258;
            double min = 1, max = 24;
            string unitStr = Res2Str("hours");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Seconds at 259, limits 1..360, with 0 as unused checked against recent_data[59].
        /// </summary>
        private void btnParamBYPASSVV_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 259;
            double min = 1, max = 360;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Pressure at 356, limits 0..50 kgf/㎠, scale 10. The {1:F1} and {2:F1} format prints the
        /// limits with one decimal, as "0.0~50.0".
        /// </summary>
        private void btnParamLowStepPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 356;
            double min = 0, max = 50;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Same limits and scale as address 356, for address 357.
        /// </summary>
        private void btnParamHighStepPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 357;
            double min = 0, max = 50;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// List editor for address 360, seeded from recent_data[160]. Keys 0 and 1 pair the codes
        /// with the "standard" and "pump_down" labels.
        /// </summary>
        private void btnParamRemoteStopType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 360;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("standard"));
            items.Add(1, Res2Str("pump_down"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Pressure at 363, limits 0..15 kgf/㎠, scale 10; the range text reads "0.0~15.0".
        /// </summary>
        private void btnParamWaitPumpDownPressure_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 363;
            double min = 0, max = 15;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Deviation at 364, limits 0.1..10 kgf/㎠, scale 10; the range text reads "0.1~10.0".
        /// </summary>
        private void btnParamWaitPumpDownDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 364;
            double min = 0.1, max = 10;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// List for address 373, seeded from recent_data[173]: code 0 is "high_step_pressure" and
        /// code 1 is "expansion_tank".
        /// </summary>
        private void btnParamDO7_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 373;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("high_step_pressure"));
            items.Add(1, Res2Str("expansion_tank"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// List for address 260, seeded from recent_data[60]: code 0 is "unit_cooler" and code 1 is
        /// "coil_type".
        /// </summary>
        private void btnOSIndoorUnit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 260;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unit_cooler"));
            items.Add(1, Res2Str("coil_type"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Run type list at address 261, seeded from recent_data[61]. Case 261 in
        /// btnSetup15step_Click builds the same three items for the same address, so both paths
        /// edit one setting.
        /// </summary>
        private void btnOSRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 261;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("normal"));
            items.Add(1, Res2Str("step_2"));
            items.Add(2, Res2Str("general_operation_after_step"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Air blow type list at address 262, seeded from recent_data[62], with codes 0, 1 and 2
        /// for manual, auto and mixing.
        /// </summary>
        private void btnOSAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 262;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }


        /// <summary>
        /// Minutes at 263 with limits 0..60. Here 0 is inside the range rather than a sentinel.
        /// </summary>
        private void btnOSAirBlowMixingStart_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 263;
            double min = 0, max = 60;
            string unitStr = Res2Str("minute");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 1d, rangeStr, min, max);
        }

        /// <summary>
        /// Minutes at 264 with limits 0..60, built the same way as address 263.
        /// </summary>
        private void btnOSAirBlowMixingStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 264;
            double min = 0, max = 60;
            string unitStr = Res2Str("minute");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 1d, rangeStr, min, max);
        }

        /// <summary>
        /// Pressure at 265, limits 0..35 kgf/㎠, scale 10, printed "0.0~35.0".
        /// </summary>
        private void btnOSCPTimeCPCSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 265;
            double min = 0, max = 35;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Deviation at 266, limits 1..5 kgf/㎠, scale 10, printed "1.0~5.0".
        /// </summary>
        private void btnOSCPTimeCPCDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 266;
            double min = 1, max = 5;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Pressure set value at 271, limits 0..35 kgf/㎠, scale 10.
        /// </summary>
        private void btnOSCFMSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 271;
            double min = 0, max = 35;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Deviation at 272, limits 1..5 kgf/㎠, scale 10.
        /// </summary>
        private void btnOSCFMDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 272;
            double min = 1, max = 5;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Second pressure set value at 361, with the same limits and scale as address 271.
        /// </summary>
        private void btnOSCFM2Set_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 361;
            double min = 0, max = 35;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Second deviation at 362, with the same limits and scale as address 272.
        /// </summary>
        private void btnOSCFM2Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 362;
            double min = 1, max = 5;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Temperature at 269, limits -90.0..50.0 ℃, scale 10: the same limits as the set
        /// temperature at 248.
        /// </summary>
        private void btnOSCascadeSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 269;
            double min = -90.0, max = 50.0;
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Deviation at 270, limits 0.2..20 ℃, scale 10: the same limits as the cooling step
        /// deviation at 249.
        /// </summary>
        private void btnOSCascadeDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 270;
            double min = 0.2, max = 20;
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Pressure at 374, limits -1..50 kgf/㎠, scale 10, printed "-1.0~50.0".
        /// </summary>
        private void btnOSExpansionValvePressure_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 374;
            double min = -1, max = 50;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Deviation at 375, limits 0.1..10 kgf/㎠, scale 10.
        /// </summary>
        private void btnOSExpansionValveDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 375;
            double min = 0.1, max = 10;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Defrost run type list at 273, seeded from recent_data[73]. Code 0 is labelled "unused",
        /// and codes 1 and 2 are "natural" and "heater".
        /// </summary>
        private void btnDefrostRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 273;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Defrost run time at 274, limits 1..60 minutes, scale 1, with no unused entry.
        /// </summary>
        private void btnDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 274;
            double min = 1, max = 60;
            string unitStr = Res2Str("minute");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 1d, rangeStr, min, max);
        }

        /// <summary>
        /// Defrost start condition list at 275, seeded from recent_data[75], with three codes 0..2.
        /// </summary>
        private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 275;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("comp_cycle"));
            items.Add(2, Res2Str("time_defrost"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Hours at 276, limits 1..24.
        /// </summary>
        private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 276;
            double min = 1, max = 24;
            string unitStr = Res2Str("hours");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 1d, rangeStr, min, max);
        }

        /// <summary>
        /// Hours at 277, limits 1..24, built the same way as address 276.
        /// </summary>
        private void btnDefrostStartCompCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 277;
            double min = 1, max = 24;
            string unitStr = Res2Str("hours");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 1d, rangeStr, min, max);
        }

        /// <summary>
        /// Minutes at 278, limits 1..250, with 0 as unused. The range text comes from Range2Str
        /// applied to "1~250" rather than from the "range"-label format used above.
        /// </summary>
        private void btnDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 278;
            double min = 1, max = 250;
            string unitStr = Res2Str("minute");
            string rangeStr = Range2Str(string.Format("{0}~{1}", min, max), unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Edits bit 0x1 of address 279 and offers "used" or "unused". The handlers for masks 1, 2
        /// and 4 share this register, so each one changes a separate bit of the same value. The
        /// mask is passed for both of SettingBitValue3's mask arguments.
        /// </summary>
        private void btnSensorUseLowStepPressureStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 279;
            ushort mask = 1;

            SettingBitValue3(sender, addr, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Bit 0x2 of address 279, with the same labels as the 0x1 bit.
        /// </summary>
        private void btnSensorUseHighStepPressureStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 279;
            ushort mask = 2;

            SettingBitValue3(sender, addr, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Bit 0x4 of address 279, with the same labels as the 0x1 bit.
        /// </summary>
        private void btnSensorUseOPStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 279;
            ushort mask = 4;

            SettingBitValue3(sender, addr, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Address 281 is edited as a whole-value list (0 unused, 1 used), seeded from
        /// recent_data[81], rather than as a bit.
        /// </summary>
        private void btnSensorUseEvaporatorStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 281;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Calibration offset at 286, limits -9.9..9.9 ℃, scale 10. The negative lower limit lets
        /// the offset go either way.
        /// </summary>
        private void btnSensorControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            double min = -9.9, max = 9.9;
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Calibration offset at 288, with the same limits and scale as address 286.
        /// </summary>
        private void btnSensorCascadeTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            double min = -9.9, max = 9.9;
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Pressure calibration offset at 292, limits -9.9..9.9 kgf/㎠, scale 10.
        /// </summary>
        private void btnSensorLowStepLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 292;
            double min = -9.9, max = 9.9;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Pressure calibration offset at 293, with the same limits as address 292.
        /// </summary>
        private void btnSensorLowStepHighPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 293;
            double min = -9.9, max = 9.9;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Pressure calibration offset at 294, with the same limits as address 292.
        /// </summary>
        private void btnSensorHighStepLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 294;
            double min = -9.9, max = 9.9;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Pressure calibration offset at 295, with the same limits as address 292.
        /// </summary>
        private void btnSensorHighStepHighPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 295;
            double min = -9.9, max = 9.9;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Pressure calibration offset at 358, with the same limits and scale as addresses
        /// 292..295.
        /// </summary>
        private void btnSensorLowStepOPCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 358;
            double min = -9.9, max = 9.9;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Pressure calibration offset at 359, with the same limits and scale as addresses
        /// 292..295.
        /// </summary>
        private void btnSensorHighStepOPCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 359;
            double min = -9.9, max = 9.9;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Temperature calibration offset at 287, which lies between the offsets at 286 and 288,
        /// with the same limits.
        /// </summary>
        private void btnSensorEvaporatorTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            double min = -9.9, max = 9.9;
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Output type list at 296, seeded from recent_data[96]. Code 0 uses the "unused" resource
        /// label; codes 1 and 2 use the fixed texts "CFM" and "CFM2".
        /// </summary>
        private void btnSetupAO01Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 296;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CFM");
            items.Add(2, "CFM2");

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Same items as address 296, for address 297 and recent_data[97].
        /// </summary>
        private void btnSetupAO02Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 297;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CFM");
            items.Add(2, "CFM2");

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Percentage offset at 300, limits -20..20, scale 1. The int literal 1 converts to the
        /// double parameter.
        /// </summary>
        private void btnSetupAO01Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 300;
            double min = -20, max = 20;
            string unitStr = "%";
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 1, rangeStr, min, max);
        }

        /// <summary>
        /// Percentage offset at 301, with the same limits and scale as address 300.
        /// </summary>
        private void btnSetupAO02Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 301;
            double min = -20, max = 20;
            string unitStr = "%";
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 1, rangeStr, min, max);
        }

        /// <summary>
        /// Output signal type list at 298, seeded from recent_data[98], with three fixed texts for
        /// codes 0..2.
        /// </summary>
        private void btnSetupAO01OutPutType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 298;

            ListValueItems items = new ListValueItems();
            items.Add(0, "4~20mA");
            items.Add(1, "0~5V");
            items.Add(2, "0~10V");
            
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Same items as address 298, for address 299 and recent_data[99].
        /// </summary>
        private void btnSetupAO02OutPutType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 299;

            ListValueItems items = new ListValueItems();
            items.Add(0, "4~20mA");
            items.Add(1, "0~5V");
            items.Add(2, "0~10V");

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Low temperature warning at 302, limits -90..80 ℃, scale 10. The unused sentinel -901
        /// sits one step below -90 × 10 = -900, so it cannot clash with an in-range value. The flag
        /// compares recent_data[102] with -901.
        /// </summary>
        private void btnSetupWarningLowTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 302;
            double min = -90, max = 80;
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 10.0, rangeStr, min, max, true, -901, Res2Str("unused"), controller.recent_data[addr - 200] == -901);
        }

        /// <summary>
        /// High temperature warning at 303, with the same limits, scale and -901 sentinel, checked
        /// against recent_data[103].
        /// </summary>
        private void btnSetupWarningHighTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 303;
            double min = -90, max = 80;
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 10.0, rangeStr, min, max, true, -901, Res2Str("unused"), controller.recent_data[addr - 200] == -901);
        }

        /// <summary>
        /// Lower limit at 365, limits -1..35 kgf/㎠, scale 10. The sentinel -11 is one below -1 × 10
        /// = -10 and is checked against recent_data[165].
        /// </summary>
        private void btnSetupWarningLowStepOPLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 365;
            double min = -1, max = 35;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 10.0, rangeStr, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Lower limit at 366, with the same limits and -11 sentinel as address 365.
        /// </summary>
        private void btnSetupWarningHighStepOPLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 366;
            double min = -1, max = 35;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 10.0, rangeStr, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Limit at 367, -40..40 ℃, scale 10. The sentinel -401 is one below -40 × 10 = -400.
        /// </summary>
        private void btnSetupWarningCascadeOvercooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 367;
            double min = -40, max = 40;
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 10.0, rangeStr, min, max, true, -401, Res2Str("unused"), controller.recent_data[addr - 200] == -401);
        }

        /// <summary>
        /// Deviation at 368, limits 1..10 ℃, scale 10, without a sentinel.
        /// </summary>
        private void btnSetupWarningCascadeOvercoolingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 368;
            double min = 1, max = 10;
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Edits bit 0x0001 of address 304, choosing between the texts "N.C" and "N.O". The ten
        /// handlers on address 304 each own one bit: masks 0x0001 through 0x0100, plus 0x0400.
        /// </summary>
        private void btnCPCompLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort mask = 0x0001;

            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0002 of address 304.
        /// </summary>
        private void btnCPCompHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort mask = 0x0002;

            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0004 of address 304.
        /// </summary>
        private void btnCPOPSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort mask = 0x0004;

            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0008 of address 304.
        /// </summary>
        private void btnCPOPSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort mask = 0x0008;

            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0010 of address 304.
        /// </summary>
        private void btnCPINTSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort mask = 0x0010;

            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0020 of address 304.
        /// </summary>
        private void btnCPINTSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort mask = 0x0020;

            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0040 of address 304.
        /// </summary>
        private void btnCPAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort mask = 0x0040;

            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0080 of address 304.
        /// </summary>
        private void btnCPCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort mask = 0x0080;

            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0100 of address 304.
        /// </summary>
        private void btnCPCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort mask = 0x0100;

            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0400 of address 304.
        /// </summary>
        private void btnCPRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort mask = 0x0400;

            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        /// <summary>
        /// Seconds at 305, limits 1..250, with 0 as unused checked against recent_data[105].
        /// </summary>
        private void btnCPTimeCompLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 305;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Seconds at 306, with the same limits and 0 sentinel, recent_data[106].
        /// </summary>
        private void btnCPTimeCompHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 306;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Seconds at 307, with the same limits and 0 sentinel, recent_data[107].
        /// </summary>
        private void btnCPTimeOPSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 307;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Seconds at 308, with the same limits and 0 sentinel, recent_data[108].
        /// </summary>
        private void btnCPTimeOPSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 308;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Seconds at 309, with the same limits and 0 sentinel, recent_data[109].
        /// </summary>
        private void btnCPTimeINTSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 309;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Seconds at 310, with the same limits and 0 sentinel, recent_data[110].
        /// </summary>
        private void btnCPTimeINTSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 310;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Seconds at 311, with the same limits and 0 sentinel, recent_data[111].
        /// </summary>
        private void btnCPTimeAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 311;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Seconds at 312, with the same limits and 0 sentinel, recent_data[112].
        /// </summary>
        private void btnCPTimeCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 312;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Seconds at 313, with the same limits and 0 sentinel, recent_data[113].
        /// </summary>
        private void btnCPTimeCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 313;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Seconds at 315, with the same limits and 0 sentinel, recent_data[115].
        /// </summary>
        private void btnCPTimeRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 315;
            double min = 1, max = 250;
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Opens the 15-step editor as a modal dialog after filling its address tables. While the
        /// dialog is open, its SetBtnHandler calls btnSetup15step_Click with the address of the
        /// item the user picked. A second click cannot open another editor while Setup15step is
        /// non-null.
        /// </summary>
        private void btnSetupWnd15StepOperationShow_Click(object sender, RoutedEventArgs e)
        {
            if (Setup15step == null)
            {
                Setup15step = new SetupWnd15StepForDV_BRCOILTYPEDDC470V20(model);
                Setup15step.Owner = XProtocolManager.Instance().Owner;

                // Temperature and run-time addresses interleave. Entry i gets temperature 317 + 2i
                // and run time 318 + 2i, so i = 0 gives 317/318 and i = 14 gives 345/346, the last
                // pair btnSetup15step_Click handles. The loop length comes from setTempAddr, and
                // setRunTimeAddr is indexed with the same i, so it must be at least as long.
                ushort tempAddr = 317;
                ushort runTimeAddr = 318;

                for (int i = 0; i < Setup15step.setTempAddr.Length; i++)
                {
                    Setup15step.setTempAddr[i] = tempAddr;
                    Setup15step.setRunTimeAddr[i] = runTimeAddr;

                    tempAddr += 2;
                    runTimeAddr += 2;
                }

                // 261 is the same run type address that btnOSRunType_Click edits, and 316 is the
                // run step count handled by case 316.
                Setup15step.setTypeAddr = 261;
                Setup15step.setStepAddr = 316;

                // The callback is attached before ShowDialog, because ShowDialog blocks until the
                // window closes.
                Setup15step.SetBtnHandler += new SetupWnd15StepForDV_BRCOILTYPEDDC470V20.SetBtnClickDelegate(btnSetup15step_Click);
                Setup15step.ShowDialog();
                // Dropping the reference lets the next click build a new editor. The handler
                // attached above stays on the closed window object.
                Setup15step = null;
            }
        }

        /// <summary>
        /// Callback from the 15-step editor. It maps the picked address to an editor with its
        /// label, the model's current value, unit, scale and limits. Temperatures at odd addresses
        /// 317..345 use scale 10 and -90.0..50.0 ℃. Run times at even addresses 318..346 use scale
        /// 1 and 0..999 hours. An address without a case does nothing.
        /// </summary>
        private void btnSetup15step_Click(ushort addr)
        {
            switch (addr)
            {
                case 261:
                    {
                        ListValueItems items = new ListValueItems();
                        items.Add(0, Res2Str("normal"));
                        items.Add(1, Res2Str("step_2"));
                        items.Add(2, Res2Str("general_operation_after_step"));

                        // Unlike the button handlers, this passes a label string instead of sender
                        // and false for the flag. It seeds the list from recent_data[61].
                        SetupControllerListValue(Res2Str("operation_type"), controller.recent_data[addr - 200], addr, false, items);
                    }
                    break;
                case 316:
                    // Run step count at 316, limits 1..15, seeded from model.SetRunStep. That
                    // range matches the fifteen temperature and run-time pairs below.
                    SetupControllerValue(Res2Str("run_step"), model.SetRunStep, Res2Str("step_2"), addr, 1, Range2Str("1~15", Res2Str("step_2")), 1.0, 15.0);
                    break;
                // Each temperature case pairs the address 317 + 2(n - 1) with model.StepSetNNTemp.
                // For example, step 3 is address 321 with StepSet03Temp.
                case 317: SetupControllerValue(Res2Str("step1_2"), model.StepSet01Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 319: SetupControllerValue(Res2Str("step2_2"), model.StepSet02Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 321: SetupControllerValue(Res2Str("step3_2"), model.StepSet03Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 323: SetupControllerValue(Res2Str("step4_2"), model.StepSet04Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 325: SetupControllerValue(Res2Str("step5_2"), model.StepSet05Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 327: SetupControllerValue(Res2Str("step6_2"), model.StepSet06Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 329: SetupControllerValue(Res2Str("step7_2"), model.StepSet07Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 331: SetupControllerValue(Res2Str("step8_2"), model.StepSet08Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 333: SetupControllerValue(Res2Str("step9_2"), model.StepSet09Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 335: SetupControllerValue(Res2Str("step10_2"), model.StepSet10Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 337: SetupControllerValue(Res2Str("step11_2"), model.StepSet11Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 339: SetupControllerValue(Res2Str("step12_2"), model.StepSet12Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 341: SetupControllerValue(Res2Str("step13_2"), model.StepSet13Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 343: SetupControllerValue(Res2Str("step14_2"), model.StepSet14Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case 345: SetupControllerValue(Res2Str("step15_2"), model.StepSet15Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                // Each run-time case pairs the address 318 + 2(n - 1) with model.StepSetNNRunTime.
                // For example, step 3 is address 322 with StepSet03RunTime.
                case 318: SetupControllerValue(Res2Str("step1_2"), model.StepSet01RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 320: SetupControllerValue(Res2Str("step2_2"), model.StepSet02RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 322: SetupControllerValue(Res2Str("step3_2"), model.StepSet03RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 324: SetupControllerValue(Res2Str("step4_2"), model.StepSet04RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 326: SetupControllerValue(Res2Str("step5_2"), model.StepSet05RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 328: SetupControllerValue(Res2Str("step6_2"), model.StepSet06RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 330: SetupControllerValue(Res2Str("step7_2"), model.StepSet07RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 332: SetupControllerValue(Res2Str("step8_2"), model.StepSet08RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 334: SetupControllerValue(Res2Str("step9_2"), model.StepSet09RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 336: SetupControllerValue(Res2Str("step10_2"), model.StepSet10RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 338: SetupControllerValue(Res2Str("step11_2"), model.StepSet11RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 340: SetupControllerValue(Res2Str("step12_2"), model.StepSet12RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 342: SetupControllerValue(Res2Str("step13_2"), model.StepSet13RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 344: SetupControllerValue(Res2Str("step14_2"), model.StepSet14RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case 346: SetupControllerValue(Res2Str("step15_2"), model.StepSet15RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
            }
        }

        /// <summary>
        /// Lower limit at 369, limits -1..50 kgf/㎠, scale 10. The sentinel -11 is one below -1 × 10
        /// and is checked against recent_data[169].
        /// </summary>
        private void btnSetupLowStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 369;
            double min = -1, max = 50;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 10.0, rangeStr, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Lower limit at 370, with the same limits and -11 sentinel, recent_data[170].
        /// </summary>
        private void btnSetupLowStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 370;
            double min = -1, max = 50;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 10.0, rangeStr, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Lower limit at 371, with the same limits and -11 sentinel, recent_data[171].
        /// </summary>
        private void btnSetupHighStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 371;
            double min = -1, max = 50;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 10.0, rangeStr, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Lower limit at 372, with the same limits and -11 sentinel, recent_data[172].
        /// </summary>
        private void btnSetupHighStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 372;
            double min = -1, max = 50;
            string unitStr = "kgf/㎠";
            string rangeStr = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 10.0, rangeStr, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Defrost toggle. It has the same null check, address 243 and cached recent_data[43] as
        /// imgPower_MouseUp, but passes the two masks 0x0020 and 0x2000 to SetupChangeDefrostValue.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangeDefrostValue(243, (ushort)controller.recent_data[43], 0x0020, 0x2000);
        }

        /// <summary>
        /// List at 376, seeded from recent_data[176], with codes 0 and 1. Declaring addr const
        /// makes no difference to the call.
        /// </summary>
        private void btnSetupHighStepCompAlarmType_Click(object sender, RoutedEventArgs e)
        {
            const ushort addr = 376;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("high_step_stop"));
            items.Add(1, Res2Str("low_high_step_stop"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Minutes at 377, limits 1..250, with 0 as unused checked against recent_data[177].
        /// </summary>
        private void btnDefrostAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 377;
            double min = 1, max = 250;
            string unitStr = Res2Str("minute");
            string rangeStr = Range2Str(string.Format("{0}~{1}", min, max), unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 1d, rangeStr, min, max, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Temperature at 379, limits -50.0..150.0 ℃, scale 10. The sentinel -501 is one below -50
        /// × 10 = -500 and is checked against recent_data[179].
        /// </summary>
        private void btnDeforstFinishTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 379;
            double min = -50.0, max = 150.0;
            string unitStr = "℃";
            string rangeStr = Range2Str(string.Format("{0:F1}~{1:F1}", min, max), unitStr);

            SetupControllerValue_SingleMatchedValue(sender, unitStr, addr, 10, rangeStr, min, max, true, -501, Res2Str("unused"), controller.recent_data[addr - 200] == -501);
        }

        /// <summary>
        /// List at 378, seeded from recent_data[178], with codes 0 and 1.
        /// </summary>
        private void btnOSCompLowRun_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 378;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("indi_op"));
            items.Add(1, Res2Str("high_step_triggered"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Deviation at 380, limits 0.1..10 kgf/㎠, scale 10. Range2Str gets the one-decimal text
        /// "0.1~10.0".
        /// </summary>
        private void btnParamLowPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 380;
            double min = 0.1, max = 10;
            string unitStr = "kgf/㎠";
            string rangeStr = Range2Str(string.Format("{0:F1}~{1:F1}", min, max), unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Deviation at 381, with the same limits and scale as address 380.
        /// </summary>
        private void btnParamHighPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 381;
            double min = 0.1, max = 10;
            string unitStr = "kgf/㎠";
            string rangeStr = Range2Str(string.Format("{0:F1}~{1:F1}", min, max), unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 10.0, rangeStr, min, max);
        }

        /// <summary>
        /// Non-null only while the defrost schedule dialog is showing. UpdateUI tests it to decide
        /// whether to refresh the chart.
        /// </summary>
        XProtocol.SetupWindows.ScheduleChart12stepWnd defrostScheduleWnd = null;

        /// <summary>
        /// Builds a new schedule window on each click. It tags the chart with equipment number 0
        /// and the controller's converter ID, controller ID and name, hooks ChangeDefrostTime, and
        /// shows the window modally. controller must be non-null, since its properties are read
        /// before the window opens.
        /// </summary>
        private void btnSetupDefrostSchedule_MouseUp(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new XProtocol.SetupWindows.ScheduleChart12stepWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);

            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl12step.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            // While this call blocks, UpdateUI sees a non-null defrostScheduleWnd and keeps the
            // chart current.
            defrostScheduleWnd.ShowDialog();
            // Clearing the field after the window closes stops UpdateUI from pushing values into
            // it.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the chart's request. Bytes 0-1 hold the converter ID, read by BitConverter in
        /// host byte order; byte 2 is the controller ID, byte 3 the equipment number, byte 4 the
        /// step count, and bytes 5 and 6 the hour and minute. The buffer must hold at least 7
        /// bytes, or the reads throw.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0, eqpNo = 0, count = 0, hour = 0, minute = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one defrost schedule start time. Step count 1..12 selects address 382 + count, so
        /// 1 gives 383 and 12 gives 394. Hour and minute are packed into one 16-bit value with the
        /// hour in the high byte. Nothing is written without a controller. Exceptions are logged
        /// with their message and stack trace instead of being passed on.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 addr = 0;
                    switch (count)
                    {
                        case 1:
                            addr = 383;
                            break;

                        case 2:
                            addr = 384;
                            break;

                        case 3:
                            addr = 385;
                            break;

                        case 4:
                            addr = 386;
                            break;

                        case 5:
                            addr = 387;
                            break;

                        case 6:
                            addr = 388;
                            break;

                        case 7:
                            addr = 389;
                            break;

                        case 8:
                            addr = 390;
                            break;

                        case 9:
                            addr = 391;
                            break;

                        case 10:
                            addr = 392;
                            break;

                        case 11:
                            addr = 393;
                            break;

                        case 12:
                            addr = 394;
                            break;
                    }

                    // With hour in byte 1 and minute in byte 0, ToUInt16 on a little-endian host
                    // yields hour × 256 + minute. For example, 06:30 gives 6 × 256 + 30 = 1566.
                    byte[] tempBuffer = new byte[2];
                    tempBuffer[1] = hour;
                    tempBuffer[0] = minute;

                    UInt16 value = BitConverter.ToUInt16(tempBuffer, 0);
                    // The change_defrost_time resource serves as a format string filled with the
                    // count, hour and minute to describe the operation.
                    string opStr = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    SetValueForController(addr, (double)value, opStr);
                }
            }
            catch (Exception exp)
            {
                Util.Logging.PrintLog("DV_BRCOILTYPEDDC470V230::SetDefrostTimeForDWController() : " + exp.Message + "\n" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Number of defrost schedule steps at 382, limits 1..12. These are the same twelve slots
        /// that SetDefrostTimeForDWController writes to 383..394.
        /// </summary>
        private void btnDeforstScheduleStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 382;
            double min = 1, max = 12;
            string unitStr = Res2Str("step");
            string rangeStr = Range2Str(string.Format("{0}~{1}", min, max), unitStr);

            ParameterSetupControllerValue(sender, unitStr, addr, 1d, rangeStr, min, max);
        }
    }
}
