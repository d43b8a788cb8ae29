/*
 * Shows and edits the state of one cold-air dryer controller. UpdateUI decodes a raw status frame
 * into setup texts, mode-dependent visibility, warning and output LEDs, equipment animations and
 * two live graph series. The click handlers open value or list dialogs that write single settings
 * back through base-class helpers. A multi-byte field is read with the higher-index byte first in
 * the BitConverter buffer, and most fields are scaled by 0.1. The handlers read current raw values
 * from controller.recent_data, where index k matches byte data[4 + 2k] of the frame for every
 * index used here, and they write to setting number 200 + k. Graph points are appended on the
 * plotter's dispatcher, and a one-second timer blinks stkPause while bit 0x02 of data[306] is set.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    public partial class DV_ColdAirDryerDDC450V290 : BaseDetailView
    {
        /// <summary>
        /// Temperature series drawn by the first line graph. UpdateRealtimeGraphCall keeps it in
        /// ascending Date order, with the oldest item at index 0.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Humidity series drawn by the second line graph. It gets an item with the same timestamp
        /// each time rtgraph_col1 does, and both are pruned by the same age rule, so the two series
        /// stay aligned.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// One-second timer whose Tick toggles stkPause. UpdateUI enables it while bit 0x02 of
        /// data[306] is set and disables it otherwise.
        /// </summary>
        DispatcherTimer tFlickerPause;
        /// <summary>
        /// Builds the graphs and the timer but does not assign controller. imgPower_MouseUp and
        /// ChangeClock check controller for null; the other setup handlers read
        /// controller.recent_data directly.
        /// </summary>
        public DV_ColdAirDryerDDC450V290()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows controllerName in the header and stores ctrl before Init, so every setup handler
        /// reads this controller's recent_data.
        /// </summary>
        public DV_ColdAirDryerDDC450V290(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            tFlickerPause = new DispatcherTimer();
            // With this one-second interval, stkPause is shown for one second and hidden for the
            // next, a two-second blink cycle.
            tFlickerPause.Interval = new TimeSpan(0, 0, 1);
            tFlickerPause.Tick += tFlickerPause_Tick;
            // Stopping on Unload keeps Tick from changing stkPause after the view leaves the
            // visual tree. Stop clears IsEnabled, so the next UpdateUI with the pause bit set
            // starts the timer again.
            Unloaded += (s, e) => tFlickerPause.Stop();

            // Index 0 (orange) colours the temperature line and index 1 (green) colours the
            // humidity line added below.
            System.Windows.Media.Color[] colors = { System.Windows.Media.Color.FromRgb(255, 161, 0), System.Windows.Media.Color.FromRgb(75, 250, 6) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            // Each data source is built over the series collection itself, so later Add and
            // RemoveAt calls on rtgraph_col1 and rtgraph_col2 determine what is plotted.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("humi"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }
        /// <summary>
        /// Builds a DynamicDataDisplay source over the given collection: X comes from each item's
        /// Date, converted by dateAxis, and Y comes from its Rate.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> graph = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            // Dates are converted through the plot's own date axis, so point positions line up
            // with that axis's time labels.
            graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graph.SetYMapping(ci => ci.Rate);
            return graph;
        }

        /// <summary>
        /// Each tick flips stkPause between shown and hidden, which makes it blink while the timer
        /// runs.
        /// </summary>
        private void tFlickerPause_Tick(object sender, EventArgs e)
        {
            if (stkPause.Visibility == System.Windows.Visibility.Visible)
                ShowControl(stkPause, false);
            else
                ShowControl(stkPause, true);
        }

        /// <summary>
        /// Decodes one status frame whose fields start at index 4. A 16-bit field at bytes n and
        /// n+1 is built as {data[n+1], data[n]}, so on a little-endian host data[n] is the high
        /// byte. For example, 0x01, 0x2C gives 300, shown as 30 after the 0.1 scale. Indexes run up
        /// to data[336] with no length check beyond the empty test, so a shorter non-empty array
        /// throws IndexOutOfRangeException.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame returns at once and leaves every control as it was.
            if (data == null) return;
            if (data.Length == 0) return;

            // These scratch buffers are reused for every 16-bit and 32-bit field. Each field
            // overwrites all of their bytes before conversion.
            byte[] arr2 = new byte[2];
            byte[] arr4 = new byte[4];
            uint i32Value;
            short i16Value;
            ushort ui16Value;
            double doubleValue;
            double curTemperValue, curHumidValue;

            // Byte 4 is the operating mode: 0 shows refrigeration and any other value shows dry.
            // This is the same coding btnSetupDriveMode_Click offers.
            string text = data[4] == 0 ? Res2Str("refrigeration") : Res2Str("dry");      // 운전 모드
            UpdateTextBlock(txtSetupDriveMode, text);

            // The branch follows the text chosen above. The refrigeration case shows the
            // cooling-mode setup rows and hides every dry-only threshold and drying status field.
            if (text == Res2Str("refrigeration"))
            {
                ShowControl(bdSetupCoolingMode, true);
                ShowControl(bdSetupDryMode, false);

                ShowControl(btnSetupHighTemperForCoolingMode, true);
                ShowControl(btnSetupLowTemperForCoolingMode, true);
                ShowControl(btnSetupHighTemperForDryMode, false);
                ShowControl(btnSetupLowTemperForDryMode, false);
                ShowControl(btnSetupHighHumidForDryMode, false);

                ShowControl(txtDryingRunExtraTimeTitle, false);
                ShowControl(txtDryingStopExtraTimeTitle, false);
                ShowControl(txtDryModeStatusTitle, false);
                ShowControl(txtCurrentDryingStepTitle, false);

                ShowControl(txtDryingRunExtraTime, false);
                ShowControl(txtDryingStopExtraTime, false);
                ShowControl(txtDryModeStatus, false);
                ShowControl(txtCurrentDryingStep, false);
            }
            else
            {
                // Dry case: the mirror image. It hides the cooling-mode thresholds and shows the
                // dry thresholds, the drying run and stop remaining times, the status and the
                // current step.
                ShowControl(bdSetupCoolingMode, false);
                ShowControl(bdSetupDryMode, true);

                ShowControl(btnSetupHighTemperForCoolingMode, false);
                ShowControl(btnSetupLowTemperForCoolingMode, false);
                ShowControl(btnSetupHighTemperForDryMode, true);
                ShowControl(btnSetupLowTemperForDryMode, true);
                ShowControl(btnSetupHighHumidForDryMode, true);

                ShowControl(txtDryingRunExtraTimeTitle, true);
                ShowControl(txtDryingStopExtraTimeTitle, true);
                ShowControl(txtDryModeStatusTitle, true);
                ShowControl(txtCurrentDryingStepTitle, true);

                ShowControl(txtDryingRunExtraTime, true);
                ShowControl(txtDryingStopExtraTime, true);
                ShowControl(txtDryModeStatus, true);
                ShowControl(txtCurrentDryingStep, true);
            }

            // The set temperature is signed because btnSetupTemper_Click allows negatives. For
            // example, 0xFF, 0x9C gives -100, shown as -10℃.
            arr2[0] = data[6];
            arr2[1] = data[5];
            i16Value = BitConverter.ToInt16(arr2, 0);
            doubleValue = i16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, text);  // 설정 온도

            // The tolerances are read unsigned. So 0x00, 0x0A gives 1℃, and 0xFF, 0xFF gives
            // 6553.5 rather than -0.1.
            arr2[0] = data[8];
            arr2[1] = data[7];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, text);  // 설정 냉방 편차

            arr2[0] = data[10];
            arr2[1] = data[9];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, text);  // 세전 난방 편차

            // Only the single byte at index 12 is read, so the value is 0 to 255. Zero shows the
            // unused text, the same 0 that btnSetupDefrostCycle_Click pairs with "unused".
            ui16Value = data[12];
            if (ui16Value == 0)
                text = Res2Str("unused");
            else
                text = ui16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, text);  // 제상 주기

            // Defrost time uses the same single-byte, zero-means-unused rule, with minutes as the
            // unit.
            ui16Value = data[14];
            if (ui16Value == 0)
                text = Res2Str("unused");
            else
                text = ui16Value.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, text);  // 제상 시간

            // Defrost type: 0 shows heater and any other value shows natural, matching the list in
            // btnSetupDefrostType_Click.
            UpdateTextBlock(txtSetupDefrostType, data[16] == 0 ? Res2Str("heater") : Res2Str("natural"));    // 제상 방법

            // The two post-defrost delays and the cooling valve stop delay below follow the same
            // single-byte pattern, where 0 means unused.
            ui16Value = data[18];
            if (ui16Value == 0)
                text = Res2Str("unused");
            else
                text = ui16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrosting, text);  // 제상 후 송풍 지연

            ui16Value = data[20];
            if (ui16Value == 0)
                text = Res2Str("unused");
            else
                text = ui16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelayAfterDefrosting, text);  // 제상 후 냉방 지연

            ui16Value = data[22];
            if (ui16Value == 0)
                text = Res2Str("unused");
            else
                text = ui16Value.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupCoolingSVStopDelay, text);  // 냉방밸브 stop 지연

            // Dry run: 0 is step run and 1 is repeat run. Every value from 2 upward shows
            // dry_refrigeration, which is the third item offered by btnSetupDryRun_Click.
            ui16Value = data[24];
            if (ui16Value == 0)
                text = Res2Str("step_run");
            else if (ui16Value == 1)
                text = Res2Str("repeat_run");
            else
                text = Res2Str("dry_refrigeration");
            UpdateTextBlock(txtSetupDryRun, text);  // 건조 Run

            // The dry step is stored zero-based. A 0 shows "1" plus the step label, the inverse of
            // the 0–19 values that btnSetupDryStep_Click offers for labels 1–20.
            ui16Value = data[26];
            ui16Value++;
            UpdateTextBlock(txtSetupDryStep, ui16Value.ToString() + Res2Str("step"));  // 건조 Step

            // The sub-heater and later settings start at byte 227. Here recent_data index (228 -
            // 4) / 2 = 112 pairs with setting 312 in btnSetupSubHeaterRunDeviation_Click.
            arr2[0] = data[228];
            arr2[1] = data[227];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupSubHeaterRunDeviation, text);  // 보조 히터 Run 편차

            arr2[0] = data[230];
            arr2[1] = data[229];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupSubHeaterStepDeviation, text);  // 보조 히터 Step 편차 

            arr2[0] = data[232];
            arr2[1] = data[231];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupCompOffWhenHeating, text);  // 난방시 COMP OFF

            // The sub fan temperature is signed because its range goes down to -10℃. 0xFF, 0x9C
            // shows -10℃.
            arr2[0] = data[234];
            arr2[1] = data[233];
            i16Value = BitConverter.ToInt16(arr2, 0);
            doubleValue = i16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupSubFanTemper, text);  // 보조팬 온도

            arr2[0] = data[236];
            arr2[1] = data[235];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupSubFanDeviationTemper, text);  // 보조팬 온도 편차

            // Sub fan drive: 0 shows upper_limit and any other value shows lower_limit.
            UpdateTextBlock(txtSetupSubFanDriveMode, data[238] == 0 ? Res2Str("upper_limit") : Res2Str("lower_limit"));    // 보조팬 운전

            // Humidity fields use the same 0.1 scale as temperatures, with a percent sign. 0x01,
            // 0xF4 is 500, shown as 50%.
            arr2[0] = data[240];
            arr2[1] = data[239];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, text);  // 설정 습도

            arr2[0] = data[242];
            arr2[1] = data[241];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "%";
            UpdateTextBlock(txtSetupDeviationHumid, text);  // 습도 편차

            // This delay is an unscaled 16-bit count of seconds, which btnSetupCHSVDelayTime_Click
            // edits with scale 1 and a range of 0–1800.
            arr2[0] = data[244];
            arr2[1] = data[243];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            text = ui16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCHSVDelayTime, text);  // 냉온 SV 지연 시간

            arr2[0] = data[246];
            arr2[1] = data[245];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "%";
            UpdateTextBlock(txtSetupDamperOutputHumid, text);  // 댐퍼 OUTPUT 설정 습도

            arr2[0] = data[248];
            arr2[1] = data[247];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "%";
            UpdateTextBlock(txtSetupDamperOutputDeviationHumid, text);  // 댐퍼 OUTPUT 습도 편차

            // Power-cut restore, stop delay, pump down and the other second-valued fields below
            // are plain unscaled 16-bit values.
            arr2[0] = data[250];
            arr2[1] = data[249];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            text = ui16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutRestore, text);  // 정전 복귀

            arr2[0] = data[252];
            arr2[1] = data[251];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            text = ui16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, text);  // STOP 지연

            // The calibration offsets are signed with the 0.1 scale. 0xFF, 0xFF is -0.1, inside
            // the ±9.9 range offered by the calibration handlers.
            arr2[0] = data[254];
            arr2[1] = data[253];
            i16Value = BitConverter.ToInt16(arr2, 0);
            doubleValue = i16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupCalTemper, text);  // MPU 온도 CAL

            arr2[0] = data[256];
            arr2[1] = data[255];
            i16Value = BitConverter.ToInt16(arr2, 0);
            doubleValue = i16Value * 0.1;
            text = doubleValue.ToString() + "%";
            UpdateTextBlock(txtSetupCalHumid, text);  // MPU 습도 CAL

            arr2[0] = data[258];
            arr2[1] = data[257];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            text = ui16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, text);  // 펌프 다운

            arr2[0] = data[260];
            arr2[1] = data[259];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            text = ui16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, text);  // 컴프레서 지연

            arr2[0] = data[262];
            arr2[1] = data[261];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            text = ui16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, text);  // 냉방 지연

            // The air blow type, the humidifier and dehumidifier outputs, the alarm return mode
            // and the compressor 2 use are each a single byte tested only for zero.
            UpdateTextBlock(txtSetupAirBlowType, data[264] == 0 ? Res2Str("auto") : Res2Str("manual"));    // 송풍 종류

            UpdateTextBlock(txtSetupHumidOutput, data[266] == 0 ? Res2Str("unused") : Res2Str("used"));    // 가습기 출력

            UpdateTextBlock(txtSetupDeHumidOutput, data[268] == 0 ? Res2Str("unused") : Res2Str("used"));    // 제습기 출력

            // There are two cooling-mode and three dry-mode thresholds, at settings 333–337. The
            // mode branch above decides which of their buttons are visible.
            arr2[0] = data[270];
            arr2[1] = data[269];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemperForCoolingMode, text);  // 냉방모드 설정 고온

            arr2[0] = data[272];
            arr2[1] = data[271];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemperForCoolingMode, text);  // 냉방모드 설정 저온

            arr2[0] = data[274];
            arr2[1] = data[273];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemperForDryMode, text);  // 건조모드 설정 고온

            arr2[0] = data[276];
            arr2[1] = data[275];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemperForDryMode, text);  // 건조모드 설정 저온

            arr2[0] = data[278];
            arr2[1] = data[277];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "%";
            UpdateTextBlock(txtSetupHighHumidForDryMode, text);  // 건조모드 설정 고습도

            UpdateTextBlock(txtSetupReturnAlarm, data[280] == 0 ? Res2Str("auto") : Res2Str("manual"));    // 알람 복귀

            arr2[0] = data[282];
            arr2[1] = data[281];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupReturnAlarmTemper, text);  // 알람 복귀 온도

            arr2[0] = data[284];
            arr2[1] = data[283];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "%";
            UpdateTextBlock(txtSetupReturnAlarmHumid, text);  // 알람 복귀 습도

            arr2[0] = data[286];
            arr2[1] = data[285];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupControlTemperDeviation, text);  // 일정 온도 유지 편차

            UpdateTextBlock(txtSetupUseComp2Drive, data[288] == 0 ? Res2Str("unused") : Res2Str("used"));    // 컴프레서2 사용

            arr2[0] = data[290];
            arr2[1] = data[289];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            text = ui16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRunDelay, text);  // Run 지연

            // The switching delay is the single byte 304, which comes after the clock bytes. It
            // pairs with recent_data[150] and setting 350.
            ui16Value = data[304];
            UpdateTextBlock(txtSetupCoolingSwitchingDelay, ui16Value.ToString() + Res2Str("sec"));  // 냉온 전환 지연


            // The clock bytes sit at even indices 292–302: the year as an offset from 2000, then
            // month, day, hour, minute and second. D2 pads each to two digits, so a minute byte of
            // 5 shows as 05.
            String txtYear = "{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}";
            text = String.Format(txtYear, data[292] + 2000, data[294], data[296], data[298], data[300], data[302]);
            UpdateTextBlock(txtSetupWatch, text);  // 시계 설정

            // The power image is driven from data[306] with mask 1. Bit 0x02 of the same byte
            // controls the pause blink below.
            SetImagePowerButton(imgPower, data[306], 1);
            // The timer is only switched on when it is stopped. When the bit clears, the timer
            // stops and stkPause is hidden, so the panel cannot be left visible halfway through a
            // blink.
            if ((data[306] & 0x02) > 0)
            {
                if (tFlickerPause.IsEnabled == false)
                    tFlickerPause.IsEnabled = true;
            }
            else
            {
                tFlickerPause.IsEnabled = false;
                ShowControl(stkPause, false);
            }

            // data[308] carries eight warning bits and data[307] eight more. For example,
            // data[308] = 0x05 matches only the masks given with imgWarnFan and imgWarnLP1.
            SetLEDForWarning(data[308], (byte)(0x01), imgWarnFan);
            SetLEDForWarning(data[308], (byte)(0x02), imgWarnComp1);
            SetLEDForWarning(data[308], (byte)(0x04), imgWarnLP1);
            SetLEDForWarning(data[308], (byte)(0x08), imgWarnHP1);
            SetLEDForWarning(data[308], (byte)(0x10), imgWarnOHTC);
            SetLEDForWarning(data[308], (byte)(0x20), imgWarnTHSensor);
            SetLEDForWarning(data[308], (byte)(0x40), imgWarnINT2);
            SetLEDForWarning(data[308], (byte)(0x80), imgWarnOP);

            SetLEDForWarning(data[307], (byte)(0x01), imgWarnINT1);
            SetLEDForWarning(data[307], (byte)(0x02), imgWarnEOCR);
            SetLEDForWarning(data[307], (byte)(0x04), imgWarnHighTemper);
            SetLEDForWarning(data[307], (byte)(0x08), imgWarnHighHumid);
            SetLEDForWarning(data[307], (byte)(0x10), imgWarnLowTemper);
            SetLEDForWarning(data[307], (byte)(0x20), imgWarnComp2);
            SetLEDForWarning(data[307], (byte)(0x40), imgWarnLP2);
            SetLEDForWarning(data[307], (byte)(0x80), imgWarnHP2);

            // Seven bits of data[310] and four bits of data[309] map to output images. Bit 0x80 of
            // data[310] and the upper four bits of data[309] are not tested here.
            SetLEDForSystem(data[310], (byte)(0x01), imgOutputFan);
            SetLEDForSystem(data[310], (byte)(0x02), imgOutputSV);
            SetLEDForSystem(data[310], (byte)(0x04), imgOutputComp1);
            SetLEDForSystem(data[310], (byte)(0x08), imgOutputCoolingSV);
            SetLEDForSystem(data[310], (byte)(0x10), imgOutputHeatingSV);
            SetLEDForSystem(data[310], (byte)(0x20), imgOutputSubHeater);
            SetLEDForSystem(data[310], (byte)(0x40), imgOutputDefrostHeater);

            SetLEDForSystem(data[309], (byte)(0x01), imgOutputSubFan);
            SetLEDForSystem(data[309], (byte)(0x02), imgOutputHumid);
            SetLEDForSystem(data[309], (byte)(0x04), imgOutputDefrost);
            SetLEDForSystem(data[309], (byte)(0x08), imgOutputComp2);


            // The animations reuse the output bits. Defrost runs when bit 0x20 or 0x40 of
            // data[310] is set, the bits shown by imgOutputSubHeater and imgOutputDefrostHeater.
            if ((data[310] & 0x20) > 0 || (data[310] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // Both valve animations run if any of bits 0x02, 0x08 or 0x10 of data[310] is set.
            // These are the bits of imgOutputSV, imgOutputCoolingSV and imgOutputHeatingSV.
            if ((data[310] & 0x02) > 0 || (data[310] & 0x08) > 0 || (data[310] & 0x10) > 0)
            {
                UpdateAnimation(ani, "SolenoidValve1", true);
                UpdateAnimation(ani, "SolenoidValve2", true);
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve1", false);
                UpdateAnimation(ani, "SolenoidValve2", false);
            }

            // Compressor1 and Condensor1 both follow bit 0x04 of data[310], the same bit as
            // imgOutputComp1.
            if ((data[310] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }

            // Compressor2 and Condensor2 follow bit 0x08 of data[309], the same bit as
            // imgOutputComp2.
            if ((data[309] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            // Pipe1 runs when any valve bit or compressor 1 is on. Pipe2 uses the same valve bits
            // but compressor 2. So with data[310] = 0x04 and data[309] = 0, Pipe1 moves and Pipe2
            // stays still.
            if ((data[310] & 0x02) > 0 || (data[310] & 0x08) > 0 || (data[310] & 0x10) > 0 || (data[310] & 0x04) > 0)
                UpdateAnimation(ani, "Pipe1", true);
            else
                UpdateAnimation(ani, "Pipe1", false);

            if ((data[310] & 0x02) > 0 || (data[310] & 0x08) > 0 || (data[310] & 0x10) > 0 || (data[309] & 0x08) > 0)
                UpdateAnimation(ani, "Pipe2", true);
            else
                UpdateAnimation(ani, "Pipe2", false);

            // Evaporator follows bit 0x01 of data[310], the bit of imgOutputFan.
            if ((data[310] & 0x01) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Room temperature is signed and kept in curTemperValue for the graph. F1 always shows
            // one decimal, so 0xFF, 0xEC gives -20 and shows "-2.0℃".
            arr2[0] = data[314];
            arr2[1] = data[313];
            i16Value = BitConverter.ToInt16(arr2, 0);
            doubleValue = (double)i16Value * 0.1;
            curTemperValue = doubleValue;
            text = string.Format("{0:F1}℃", doubleValue);
            UpdateTextBlock(curTemper, text);  // Room 온도

            // Room humidity is unsigned and kept in curHumidValue. 0x02, 0x58 gives 600 and shows
            // "60.0%".
            arr2[0] = data[316];
            arr2[1] = data[315];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = (double)ui16Value * 0.1;
            curHumidValue = doubleValue;
            text = string.Format("{0:F1}%", doubleValue);
            UpdateTextBlock(curHumid, text);  // Room 습도

            // The defrost remaining time is shown in raw seconds and the defrost cycle remaining
            // time in raw minutes, with no scaling for either.
            arr2[0] = data[318];
            arr2[1] = data[317];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            text = ui16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtDefrostingExtraTime, text);  // 제상 여유 시간

            arr2[0] = data[320];
            arr2[1] = data[319];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            text = ui16Value.ToString() + Res2Str("minute");
            UpdateTextBlock(txtDefrostCycleExtraTime, text);  // 제상 주기 여유 시간

            // The drying run remaining time is a 32-bit count of seconds, with data[321] as its
            // highest byte. For example, 3725 s splits into 1 h, 2 min and 5 s and shows 01, 02
            // and 05 with their unit labels. Hours are not capped, and D2 only pads, so 100 hours
            // shows as 100.
            arr4[0] = data[324];
            arr4[1] = data[323];
            arr4[2] = data[322];
            arr4[3] = data[321];
            i32Value = BitConverter.ToUInt32(arr4, 0);
            uint hh = i32Value / 3600;
            uint mm = (i32Value % 3600) / 60;
            uint ss = (i32Value % 3600) % 60;
            String txtRunTime = "{0:D2}{1} {2:D2}{3} {4:D2}{5}";
            text = String.Format(txtRunTime, hh, Res2Str("hours"), mm, Res2Str("minute"), ss, Res2Str("sec"));
            UpdateTextBlock(txtDryingRunExtraTime, text);  // 건조 Run 여유 시간

            // The drying stop remaining time uses the same four-byte layout, one index further on,
            // and the same hour/minute/second split.
            arr4[0] = data[328];
            arr4[1] = data[327];
            arr4[2] = data[326];
            arr4[3] = data[325];
            i32Value = BitConverter.ToUInt32(arr4, 0);
            hh = i32Value / 3600;
            mm = (i32Value % 3600) / 60;
            ss = (i32Value % 3600) % 60;
            String txtStopTime = "{0:D2}{1} {2:D2}{3} {4:D2}{5}";
            text = String.Format(txtStopTime, hh, Res2Str("hours"), mm, Res2Str("minute"), ss, Res2Str("sec"));
            UpdateTextBlock(txtDryingStopExtraTime, text);  // 건조 Stop 여유 시간

            // Dry mode status: 0 shows the stop text, 1 shows HIGH, and every other value shows
            // LOW.
            if (data[330] == 0)
                text = Res2Str("stop");
            else if (data[330] == 1)
                text = "HIGH";
            else
                text = "LOW";
            UpdateTextBlock(txtDryModeStatus, text);  // 건조 모드 상태

            // The fan and damper proportional outputs are unsigned percentages with the 0.1 scale.
            // 1000 shows 100%.
            arr2[0] = data[332];
            arr2[1] = data[331];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "%";
            UpdateTextBlock(txtFanRatioOutput, text);  // 팬 비례 OUTPUT

            arr2[0] = data[334];
            arr2[1] = data[333];
            ui16Value = BitConverter.ToUInt16(arr2, 0);
            doubleValue = ui16Value * 0.1;
            text = doubleValue.ToString() + "%";
            UpdateTextBlock(txtDamperRadioOutput, text);  // 댐퍼 비례 OUTPUT

            // data[336] is the zero-based current step, shown one-based like the setup step. The
            // sum is an int, so a byte of 255 shows 256.
            text = string.Format("{0}{1}", data[336] + 1, Res2Str("step"));
            UpdateTextBlock(txtCurrentDryingStep, text);  // 현재 건조 Step

            // Both room values go to the graph after all the text updates. The points are actually
            // appended later, on the plotter's dispatcher.
            UpdateRealtimeGraph(curTemperValue, curHumidValue);
        }

        /// <summary>
        /// BeginInvoke queues UpdateRealtimeGraphCall on the plotter's dispatcher without waiting.
        /// This keeps every change to the plotted collections on that thread, whichever thread
        /// calls UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Signature that BeginInvoke uses to pass the two values to UpdateRealtimeGraphCall.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Keeps a sliding time window for each series. It first drops items from the front while
        /// they are older than RealtimeGraphWidth minutes, then appends one point to each series
        /// with the same timestamp. With a width of 10, a point 601 s old is removed and one 600 s
        /// old stays. Any exception is logged, and this call's point is not added.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // now is taken once, so both new items share one timestamp. The pruning compares
            // against a fresh DateTime.Now on each test.
            DateTime now = DateTime.Now;
            try
            {
                // Removal stops at the first item still inside the window. This relies on
                // ascending Date order, which the append step keeps.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // A point is skipped if its time is not later than the last item in rtgraph_col1,
                // for example two calls within the clock's resolution or a clock set back. This
                // keeps X values increasing. rtgraph_col2 is not checked because it received the
                // same timestamps.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                        return;
                }

                RealtimeGraphItem newItem1 = new RealtimeGraphItem();
                newItem1.Date = now;
                newItem1.Rate = value1;
                rtgraph_col1.Add(newItem1);

                RealtimeGraphItem newItem2 = new RealtimeGraphItem();
                newItem2.Date = now;
                newItem2.Rate = value2;
                rtgraph_col2.Add(newItem2);
            }
            catch (Exception err)
            {
                // The failure is only logged. The graph keeps its existing points, and the next
                // frame tries again.
                Util.Logging.PrintLog("DV_ColdAirDryerDDC450V290::UpdateRealtimeGraphCall() : " + err.Message + "\n" + err.StackTrace);
            }
        }

        /// <summary>
        /// Offers 0 for refrigeration and 1 for dry, the coding UpdateUI reads from data[4].
        /// recent_data[0] is the current value, and the result goes to setting 200.
        /// </summary>
        private void btnSetupDriveMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("refrigeration"));
            listItems.Add(1, Res2Str("dry"));

            // recent_data[0] pairs with byte 4, and setting 200 is 200 plus that index. Every
            // handler below follows the same pairing.
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[0], 200, true, listItems);
        }

        /// <summary>
        /// Setting 201 pairs with recent_data[1] and bytes 5–6. The 10 is passed for this
        /// 0.1-scaled field, and -45 to 90 are the limits also shown in the guide.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : -45.0~90℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 201, 10, txtGuide, -45, 90);
        }

        /// <summary>
        /// Both tolerances use the same scale of 10 and a 0.1–9.9 range, at settings 202 and 203.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("refrigeration_dev"), txtSetupCoolingTolerance.Text, "℃", 202, 10, txtGuide, 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 203, 10, txtGuide, 0.1, 9.9);
        }

        /// <summary>
        /// Besides the 1–24 h range, this passes 0 with the unused text and whether recent_data[4]
        /// is 0 now. UpdateUI applies the same zero-means-unused rule to byte 12.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 204, 1, txtGuide,
                1, 24, false, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        /// <summary>
        /// Same pattern for the defrost time: setting 205, recent_data[5] and 1–60 minutes.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 205, 1, txtGuide,
                1, 60, false, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        /// <summary>
        /// 0 is heater and 1 is natural, matching the decoding of byte 16. The current value is
        /// taken from recent_data[6].
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("heater"));
            listItems.Add(1, Res2Str("natural"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[6], 206, false, listItems);
        }

        /// <summary>
        /// The post-defrost delays at settings 207 and 208 accept 1–250 s, and each also offers 0
        /// as unused.
        /// </summary>
        private void btnSetupAirBlowDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelayAfterDefrosting.Text, Res2Str("sec"), 207, 1, txtGuide,
                1, 250, false, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupCoolingDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupCoolingDelayAfterDefrosting.Text, Res2Str("sec"), 208, 1, txtGuide,
                1, 250, false, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        /// <summary>
        /// The cooling valve stop delay accepts 1–30 minutes, with 0 as unused, at setting 209.
        /// </summary>
        private void btnSetupCoolingSVStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 1~30{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_sv_stop_delay"), txtSetupCoolingSVStopDelay.Text, Res2Str("minute"), 209, 1, txtGuide,
                1, 30, false, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        /// <summary>
        /// Three choices, 0 to 2, match the decoding of byte 24, where 2 and anything above show
        /// dry_refrigeration.
        /// </summary>
        private void btnSetupDryRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("step_run"));
            listItems.Add(1, Res2Str("repeat_run"));
            listItems.Add(2, Res2Str("dry_refrigeration"));

            SetupControllerListValue(Res2Str("dry_run"), controller.recent_data[10], 210, false, listItems);
        }

        /// <summary>
        /// Twenty steps are offered as values 0–19 with labels 1–20, the inverse of the +1 applied
        /// in UpdateUI.
        /// </summary>
        private void btnSetupDryStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            for (int i = 0; i < 20; i++)
            {
                listItems.Add(i, string.Format("{0}{1}", i + 1, Res2Str("step")));
            }
            SetupControllerListValue(Res2Str("run_step"), controller.recent_data[11], 211, false, listItems);
        }

        /// <summary>
        /// Opens the step-drive setup as a modal dialog over the main window and hands it this
        /// view's controller.
        /// </summary>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.DDC450_ColdAirDryer_V290.SetupWnd_ColdAirDryer_V290_StepDrive wnd = new XProtocol.SetupWindows.DDC450_ColdAirDryer_V290.SetupWnd_ColdAirDryer_V290_StepDrive();
            wnd.Owner = Application.Current.MainWindow;
            wnd.controller = this.controller;
            wnd.ShowDialog();
        }

        /// <summary>
        /// Setting 312 pairs with recent_data[112] and bytes 227–228. The scale of 10 fits the 0.1
        /// decoding, and the range is 0–20℃.
        /// </summary>
        private void btnSetupSubHeaterRunDeviation_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.0~20.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("sub_heater_start_dev"), txtSetupSubHeaterRunDeviation.Text, "℃", 312, 10, txtGuide, 0, 20);
        }

        private void btnSetupSubHeaterStepDeviation_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.0~10.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("sub_heater_stop_dev"), txtSetupSubHeaterStepDeviation.Text, "℃", 313, 10, txtGuide, 0, 10);
        }

        /// <summary>
        /// The heating compressor-off threshold uses setting 314 with a range of 0–80℃.
        /// </summary>
        private void btnSetupCompOffWhenHeating_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("comp_off_on_heating"), txtSetupCompOffWhenHeating.Text, "℃", 314, 10, txtGuide, 0, 80);
        }

        /// <summary>
        /// The lower limit of -10 fits the signed decoding of bytes 233–234.
        /// </summary>
        private void btnSetupSubFanTemper_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : -10.0~90.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("sub_fan_set_temper"), txtSetupSubFanTemper.Text, "℃", 315, 10, txtGuide, -10, 90);
        }

        private void btnSetupSubFanDeviationTemper_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.0~30.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("sub_fan_temper_dev"), txtSetupSubFanDeviationTemper.Text, "℃", 316, 10, txtGuide, 0, 30);
        }

        /// <summary>
        /// The sub fan drive list uses recent_data[117], which pairs with byte 238 (4 + 2 × 117).
        /// </summary>
        private void btnSetupSubFanDriveMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("upper_limit"));
            listItems.Add(1, Res2Str("lower_limit"));

            SetupControllerListValue(Res2Str("sub_fan_run"), controller.recent_data[117], 317, false, listItems);
        }

        /// <summary>
        /// Setting 318 pairs with bytes 239–240. The humidity set value uses the 0.1 scale, with a
        /// range of 2–80.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 2.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 318, 10, txtGuide, 2, 80);
        }

        private void btnSetupDeviationHumid_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.5~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("humi_dev"), txtSetupDeviationHumid.Text, "%", 319, 10, txtGuide, 0.5, 9.9);
        }

        /// <summary>
        /// Scale 1 because this delay is decoded as whole seconds. 0–1800 s fits in the 16-bit
        /// field.
        /// </summary>
        private void btnSetupCHSVDelayTime_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0~1800{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("cooling_heating_sv_delay_time"), txtSetupCHSVDelayTime.Text, Res2Str("sec"), 320, 1, txtGuide, 0, 1800);
        }

        /// <summary>
        /// The damper humidity set value and its deviation, at settings 321 and 322, both use the
        /// 0.1 scale.
        /// </summary>
        private void btnSetupDamperOutputHumid_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("damper_output_set_humi"), txtSetupDamperOutputHumid.Text, "%", 321, 10, txtGuide, 0, 100);
        }

        private void btnSetupDamperOutputDeviationHumid_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.1~10.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("damper_output_dev"), txtSetupDamperOutputDeviationHumid.Text, "%", 322, 10, txtGuide, 0.1, 10);
        }

        /// <summary>
        /// Every numeric setting from here on goes through ParameterSetupControllerValue, with the
        /// same argument layout as SetupControllerValue.
        /// </summary>
        private void btnSetupPowerCutRestore_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutRestore.Text, Res2Str("sec"), 323, 1, txtGuide, 0, 250);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 324, 1, txtGuide, 0, 250);
        }

        /// <summary>
        /// A range of -9.9 to 9.9 with scale 10 suits the signed decoding of bytes 253–254.
        /// </summary>
        private void btnSetupCalTemper_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupCalTemper.Text, "℃", 325, 10, txtGuide, -9.9, 9.9);
        }

        private void btnSetupCalHumid_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : -9.9~9.9%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupCalHumid.Text, "%", 326, 10, txtGuide, -9.9, 9.9);
        }

        /// <summary>
        /// Pump down, compressor delay and cooling delay, at settings 327–329, each accept 0–360 s
        /// unscaled.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0~360{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 327, 1, txtGuide, 0, 360);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0~360{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 328, 1, txtGuide, 0, 360);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0~360{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 329, 1, txtGuide, 0, 360);
        }

        /// <summary>
        /// Setting 330 pairs with recent_data[130] and byte 264. 0 is auto and 1 is manual.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("auto"));
            listItems.Add(1, Res2Str("manual"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[130], 330, true, listItems);
        }

        /// <summary>
        /// The humidifier and dehumidifier outputs use settings 331 and 332, and each offers 0 for
        /// unused and 1 for used.
        /// </summary>
        private void btnSetupHumidOutput_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("humi_output"), controller.recent_data[131], 331, true, listItems);
        }

        private void btnSetupDeHumidOutput_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("dehumi_output"), controller.recent_data[132], 332, true, listItems);
        }

        /// <summary>
        /// Mode thresholds 333–337 all use the 0.1 scale and a range of 0–99.9. UpdateUI hides the
        /// buttons that do not belong to the current mode.
        /// </summary>
        private void btnSetupHighTemperForCoolingMode_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.0~99.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_high_temper_refrigeration"), txtSetupHighTemperForCoolingMode.Text, "℃", 333, 10, txtGuide, 0, 99.9);
        }

        private void btnSetupLowTemperForCoolingMode_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.0~99.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_low_temper_refrigeration"), txtSetupLowTemperForCoolingMode.Text, "℃", 334, 10, txtGuide, 0, 99.9);
        }

        private void btnSetupHighTemperForDryMode_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.0~99.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_high_temper_dry"), txtSetupHighTemperForDryMode.Text, "℃", 335, 10, txtGuide, 0, 99.9);
        }

        private void btnSetupLowTemperForDryMode_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.0~99.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_low_temper_dry"), txtSetupLowTemperForDryMode.Text, "℃", 336, 10, txtGuide, 0, 99.9);
        }

        private void btnSetupHighHumidForDryMode_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.0~99.9%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_high_humi_dry"), txtSetupHighHumidForDryMode.Text, "%", 337, 10, txtGuide, 0, 99.9);
        }

        /// <summary>
        /// Setting 338 pairs with byte 280. 0 is auto and 1 is manual, the same coding as the air
        /// blow type.
        /// </summary>
        private void btnSetupReturnAlarm_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("auto"));
            listItems.Add(1, Res2Str("manual"));

            SetupControllerListValue(Res2Str("alarm_recovery"), controller.recent_data[138], 338, true, listItems);
        }

        /// <summary>
        /// The alarm return temperature and humidity and the constant temperature deviation, at
        /// settings 339–341, all use scale 10 and a range of 0.1–20.
        /// </summary>
        private void btnSetupReturnAlarmTemper_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("alarm_recovery_temper"), txtSetupReturnAlarmTemper.Text, "℃", 339, 10, txtGuide, 0.1, 20);
        }

        private void btnSetupReturnAlarmHumid_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("alarm_recovery_humi"), txtSetupReturnAlarmHumid.Text, "℃", 340, 10, txtGuide, 0.1, 20);
        }

        private void btnSetupControlTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("constant_temp_dev"), txtSetupControlTemperDeviation.Text, "℃", 341, 10, txtGuide, 0.1, 20);
        }

        /// <summary>
        /// Setting 342 pairs with recent_data[142] and byte 288, where 0 means unused.
        /// </summary>
        private void btnSetupUseComp2Drive_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("comp2_enable"), controller.recent_data[142], 342, true, listItems);
        }

        /// <summary>
        /// Setting 343 pairs with bytes 289–290, in whole seconds from 0 to 360.
        /// </summary>
        private void btnSetupRunDelay_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0~360{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("run_delay"), txtSetupRunDelay.Text, Res2Str("sec"), 343, 1, txtGuide, 0, 360);
        }

        /// <summary>
        /// Setting 350 pairs with recent_data[150], which UpdateUI reads as the single byte 304.
        /// The range is 0–60 s.
        /// </summary>
        private void btnSetupCoolingSwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            string txtGuide = string.Format("{0} : 0~60{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("cooling_switching_delay"), txtSetupCoolingSwitchingDelay.Text, Res2Str("sec"), 350, 1, txtGuide, 0, 60);
        }

        /// <summary>
        /// The result of ChangeClock is ignored here. Success and failure are both reported to the
        /// user inside ChangeClock.
        /// </summary>
        private void btnSetupWatch_Click(object sender, RoutedEventArgs e)
        {
            ChangeClock();
        }

        /// <summary>
        /// Power control needs a controller: without one, an error box is shown and nothing is
        /// sent. Otherwise setting 351 receives the current power word recent_data[151] (byte 306)
        /// with mask 1, the same mask UpdateUI gives SetImagePowerButton.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            SetupChangePowerValue(351, (ushort)controller.recent_data[151], 1);
        }
        /// <summary>
        /// Fills a date-time dialog from recent_data[144] to recent_data[149], the fields UpdateUI
        /// shows from bytes 292–302, and on OK writes them back as settings 344–349. It returns
        /// true only if the dialog was accepted and every step ran without throwing. A null
        /// controller returns false without a dialog.
        /// </summary>
        private bool ChangeClock()
        {
            bool result = false;
            if (controller != null)
            {
                int year, month, day, hour, minute, second;
                // The year is stored as an offset, so a stored n opens in the dialog as 2000 + n.
                year = controller.recent_data[144] + 2000;
                month = controller.recent_data[145];
                day = controller.recent_data[146];
                hour = controller.recent_data[147];
                minute = controller.recent_data[148];
                second = controller.recent_data[149];
                XProtocol.SetupWindows.SetupWnd_DateTime wnd = new XProtocol.SetupWindows.SetupWnd_DateTime();
                wnd.Owner = Application.Current.MainWindow;
                wnd.txtYear.Text = year.ToString();
                // Month and day are one-based but combo indexes are zero-based, hence -1 here and
                // +1 when reading back. Hour, minute and second map directly. A stored month of 0
                // gives SelectedIndex -1, which means no selection.
                wnd.cmbMonth.SelectedIndex = month - 1;
                wnd.cmbDay.SelectedIndex = day - 1;
                wnd.cmbHour.SelectedIndex = hour;
                wnd.cmbMinute.SelectedIndex = minute;
                wnd.cmbSecond.SelectedIndex = second;
                try
                {
                    if (wnd.ShowDialog() == true)
                    {
                        // Convert.ToInt32 throws FormatException on a non-numeric year. The catch
                        // then logs it and shows its message before any setting has been written.
                        year = Convert.ToInt32(wnd.txtYear.Text);
                        month = wnd.cmbMonth.SelectedIndex + 1;
                        day = wnd.cmbDay.SelectedIndex + 1;
                        hour = wnd.cmbHour.SelectedIndex;
                        minute = wnd.cmbMinute.SelectedIndex;
                        second = wnd.cmbSecond.SelectedIndex;
                        string strWarningMsg = string.Format(Res2Str("current_time_set_message"), year, month, day, hour, minute, second);


                        // Six writes in field order. The year goes back as an offset cast to
                        // ushort, so 2000 + n is written as n, and a year below 2000 wraps around
                        // in the cast.
                        SetValueForController(344, (ushort)(year - 2000));      // 연
                        SetValueForController(345, (ushort)month);              // 월
                        SetValueForController(346, (ushort)day);                // 일
                        SetValueForController(347, (ushort)hour);               // 시
                        SetValueForController(348, (ushort)minute);             // 분
                        // Only this last write carries the confirmation text built from the six
                        // new values.
                        SetValueForController(349, (ushort)second, strWarningMsg);       // 초

                        // Reached only after all six calls return. If one throws, the catch shows
                        // the error instead and returns false, although the earlier calls have
                        // already run.
                        MessageBox.Show(Res2Str("applied"), Res2Str("confirm"), MessageBoxButton.OK, MessageBoxImage.Information);
                        result = true;
                    }
                }
                catch (Exception err)
                {
                    Util.Logging.PrintLog("DV_ColdAirDryerDDC450V290::ChangeClock() : " + err.Message + "\n" + err.StackTrace);
                    MessageBox.Show(err.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Resets the view to a blank state. Every warning and output image gets a value and mask
        /// of 0, so no bit can match, and the status and setup texts are emptied. The drive-mode
        /// text, mode visibility, animations, blink timer and graph series are not changed here.
        /// </summary>
        public override void InitializeUI()
        {
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnTHSensor);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnHP1);
            SetLEDForSystem(0, 0, imgWarnHP2);
            SetLEDForSystem(0, 0, imgWarnINT1);
            SetLEDForSystem(0, 0, imgWarnINT2);
            SetLEDForSystem(0, 0, imgWarnOHTC);
            SetLEDForSystem(0, 0, imgWarnEOCR);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnHighHumid);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnOP);

            SetLEDForSystem(0, 0, imgOutputFan);
            SetLEDForSystem(0, 0, imgOutputSV);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputCoolingSV);
            SetLEDForSystem(0, 0, imgOutputHeatingSV);
            SetLEDForSystem(0, 0, imgOutputSubHeater);
            SetLEDForSystem(0, 0, imgOutputDefrostHeater);
            SetLEDForSystem(0, 0, imgOutputHumid);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputSubFan);

            // Clears the remaining-time and drying status texts first, then the room values, then
            // every setup text that UpdateUI fills.
            UpdateTextBlock(txtDefrostingExtraTime, "");
            UpdateTextBlock(txtDefrostCycleExtraTime, "");

            UpdateTextBlock(txtDryingRunExtraTime, "");
            UpdateTextBlock(txtDryingStopExtraTime, "");
            UpdateTextBlock(txtDryModeStatus, "");
            UpdateTextBlock(txtFanRatioOutput, "");
            UpdateTextBlock(txtDamperRadioOutput, "");
            UpdateTextBlock(txtCurrentDryingStep, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrosting, "");
            UpdateTextBlock(txtSetupCoolingDelayAfterDefrosting, "");
            UpdateTextBlock(txtSetupCoolingSVStopDelay, "");
            UpdateTextBlock(txtSetupDryRun, "");
            UpdateTextBlock(txtSetupDryStep, "");
            UpdateTextBlock(txtSetupSubHeaterRunDeviation, "");
            UpdateTextBlock(txtSetupSubHeaterStepDeviation, "");
            UpdateTextBlock(txtSetupCompOffWhenHeating, "");
            UpdateTextBlock(txtSetupSubFanTemper, "");
            UpdateTextBlock(txtSetupSubFanDeviationTemper, "");
            UpdateTextBlock(txtSetupSubFanDriveMode, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupDeviationHumid, "");
            UpdateTextBlock(txtSetupCHSVDelayTime, "");
            UpdateTextBlock(txtSetupDamperOutputHumid, "");
            UpdateTextBlock(txtSetupDamperOutputDeviationHumid, "");
            UpdateTextBlock(txtSetupPowerCutRestore, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCalTemper, "");
            UpdateTextBlock(txtSetupCalHumid, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupHumidOutput, "");
            UpdateTextBlock(txtSetupDeHumidOutput, "");
            UpdateTextBlock(txtSetupHighTemperForCoolingMode, "");
            UpdateTextBlock(txtSetupLowTemperForCoolingMode, "");
            UpdateTextBlock(txtSetupHighTemperForDryMode, "");
            UpdateTextBlock(txtSetupLowTemperForDryMode, "");
            UpdateTextBlock(txtSetupHighHumidForDryMode, "");
            UpdateTextBlock(txtSetupReturnAlarm, "");
            UpdateTextBlock(txtSetupReturnAlarmTemper, "");
            UpdateTextBlock(txtSetupReturnAlarmHumid, "");
            UpdateTextBlock(txtSetupControlTemperDeviation, "");
            UpdateTextBlock(txtSetupUseComp2Drive, "");
            UpdateTextBlock(txtSetupRunDelay, "");
            UpdateTextBlock(txtSetupCoolingSwitchingDelay, "");
            UpdateTextBlock(txtSetupWatch, "");
        }
    }
}
