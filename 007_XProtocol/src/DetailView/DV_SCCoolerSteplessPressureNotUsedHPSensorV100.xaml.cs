/*
 * Shows one cooler controller's live state and lets the user change its settings. UpdateUI decodes
 * a raw byte frame into setup values, warning and output LEDs, contact types, the run step and the
 * defrost countdown. It also sets the remote-stop flag that the one-second flicker timer reads,
 * and passes key values 1 and 2 to the realtime graph. Graph points are queued onto the plotter's
 * dispatcher, where both point collections are trimmed and appended together. Click handlers pass
 * each setting's current text, write address and limits to base-class setup helpers. InitializeUI
 * blanks the displayed fields and LEDs.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Threading;
using XProtocol.SetupWindows;
using Util;

namespace XProtocol.DetailView
{
    public partial class DV_SCCoolerSteplessPressureNotUsedHPSensorV100 : BaseDetailView
    {
        /// <summary>
        /// Points for the first graph line (key value 1, legend "LP"). It is trimmed and appended
        /// in step with rtgraph_col2, so index i in both lists holds the same timestamp.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Designer-style constructor: no controller is assigned here, so handlers that read
        /// controller.recent_data need the other constructor.
        /// </summary>
        public DV_SCCoolerSteplessPressureNotUsedHPSensorV100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent must run first, because txtDetailController and the realtime plotter
        /// used by Init are created from XAML.
        /// </summary>
        public DV_SCCoolerSteplessPressureNotUsedHPSensorV100(Controller ctrl, string controllerName)
        {
            InitializeComponent();
        
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Set by UpdateUI on every frame and read by the flicker timer and by the pump-down and
        /// increase/decrease borders, which stay hidden while it is true.
        /// </summary>
        bool bRemoteStop = false;
        /// <summary>
        /// Builds the two graph lines and starts the flicker timer. It is called once per
        /// constructor, after InitializeComponent.
        /// </summary>
        private void Init()
        {
            // Index 0 colours the key value 1 line and index 1 the key value 2 line, in the order
            // the lines are added below.
            System.Windows.Media.Color[] colors = { System.Windows.Media.Color.FromRgb(255, 161, 0), System.Windows.Media.Color.FromRgb(75, 250, 6) };

            // Realtime Graph Initialize.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            // Each line gets its own data source over its collection. Later Add and RemoveAt calls
            // in UpdateRealtimeGraphCall change what the plotter draws.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, "LP");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("discharge_temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // 원격정지 글자 깜빡이기용 타이머
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // A 1 s interval gives a blink of about one second visible and one second hidden while
            // remote stop is active.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Started here so the blink works even before Loaded fires. Loaded starts it again
            // after the view has been unloaded and reloaded.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            // Stopping on Unloaded keeps the timer from ticking against a view that is no longer
            // shown.
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Wraps a point collection for the plotter. X is the point's time, converted by dateAxis
        /// so it lines up with the date axis, and Y is the Rate value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // 실시간 그래프 데이터 소스
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The conversion runs when the plotter reads points, not when points are added, so it
            // uses dateAxis's current settings.
            ds.SetXMapping(x => dateAxis.ConvertToDouble(x.Date));
            ds.SetYMapping(y => y.Rate);
            return ds;
        }

        // 원격정지가 되면 txtRemoteStop을 false가 되기 전까지 계속 깜빡임
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// Toggles txtRemoteStop on each tick while remote stop is active. Whenever the flag is
        /// false, it forces the text hidden, so the blink stops within one tick of UpdateUI
        /// clearing the flag.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // Alternates Visible and Hidden. Hidden, unlike Collapsed, keeps the layout from
            // shifting on every tick.
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible) txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Decodes one frame. Two-byte fields sit at data[n] (high) and data[n+1] (low), starting
        /// at offset 3. Each display string is built from the raw value, a scale and a unit suffix.
        /// The frame must reach at least index 124 plus whatever the helper reads at positions
        /// 251–262; the code only rejects null or empty input.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            // One scratch buffer is reused for every two-byte field. Each field overwrites both
            // bytes before converting, so no value carries over between fields.
            byte[] btmp = new byte[2];
            short shortV;
            ushort ushortV;
            string displayValue;
            // Key value 1 kept for the graph, scaled the same way as its display (0.01 or 0.1 per
            // the pressure-select byte).
            double pressureValOld = 0;//키밸류1 값
            double pressureValNew = 0; //키밸류2 값

            // 원격정지 체크
            ushort din1 = 0;
            ushort deout1 = 0;
            bool din1Flag = false;
            bool deout1Flag = false;
            // Positions 251 and 260 are passed to the helper as-is; only bit 0 of the first and
            // bit 8 of the second are used below.
            din1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);// DI1
            deout1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);//DE2
            // Each flag is true when its bit is clear.
            din1Flag = (din1 & 0x0001) == 0;
            deout1Flag = (deout1 & 0x0100) == 0;
            // Remote stop is declared when both bits agree, either both clear or both set.
            // Example: DI bit 0 clear (true) and output bit 8 set (false) give false, so no remote
            // stop.
            if (din1Flag == deout1Flag)//원격정지 상태일때true
            {
                bRemoteStop = true;
            }
            else
            {
                bRemoteStop = false;
            }

            // Setup
            btmp[0] = data[4];
            btmp[1] = data[3];
            // The swap into btmp makes data[3] the high byte on a little-endian machine, where
            // BitConverter reads btmp[0] as the low byte. Example: data[3]=0x01, data[4]=0x2C
            // gives 0x012C = 300, shown as "300시간".
            shortV = BitConverter.ToInt16(btmp, 0);
            // Zero or negative cycle hours mean the cycle is off and show "unused". This matches
            // the handler's unused value 0.
            if (shortV <= 0) displayValue = Res2Str("unused");
            else
            {
                displayValue = $"{shortV}시간";
            }
            UpdateTextBlock(txtSetupDefrostCycle, displayValue);

            // Defrost run time in minutes is shown raw, with no unused case, so 0 displays as
            // "0분".
            btmp[0] = data[6];
            btmp[1] = data[5];
            shortV = BitConverter.ToInt16(btmp, 0);
            displayValue = $"{shortV}분";
            UpdateTextBlock(txtSetupDefrostRunTime, displayValue);

            // data[88] is the pressure-select field. Zero picks the -1~9bar range with 0.01 bar
            // resolution; any other value picks -1~50bar with 0.1 bar. Example: raw 250 shows
            // "2.50bar" in the first case and "25.0bar" in the second.
            if (data[88] == 0)
            {
                btmp[0] = data[8];
                btmp[1] = data[7];
                shortV = BitConverter.ToInt16(btmp, 0);
                // F2 keeps two decimals, matching the 0.01 step, so raw 5 shows "0.05bar" rather
                // than "0.1bar".
                displayValue = $"{shortV * 0.01:F2}bar";
                UpdateTextBlock(txtSetupLP, displayValue);

                btmp[0] = data[10];
                btmp[1] = data[9];
                shortV = BitConverter.ToInt16(btmp, 0);
                displayValue = $"{shortV * 0.01:F2}bar";
                UpdateTextBlock(txtSetupCompRunDeviation, displayValue);

                btmp[0] = data[12];
                btmp[1] = data[11];
                shortV = BitConverter.ToInt16(btmp, 0);
                displayValue = $"{shortV * 0.01:F2}bar";
                UpdateTextBlock(txtSetupCompStopDeviation, displayValue);

                btmp[0] = data[14];
                btmp[1] = data[13];
                shortV = BitConverter.ToInt16(btmp, 0);
                displayValue = $"{shortV * 0.01:F2}bar";
                UpdateTextBlock(txtSetupCapacityIncrementDeviation, displayValue);

                btmp[0] = data[16];
                btmp[1] = data[15];
                shortV = BitConverter.ToInt16(btmp, 0);
                displayValue = $"{shortV * 0.01:F2}bar";
                UpdateTextBlock(txtSetupCapacityDecrementDeviation, displayValue);

                btmp[0] = data[42];
                btmp[1] = data[41];
                shortV = BitConverter.ToInt16(btmp, 0);
                displayValue = $"{shortV * 0.01:F2}bar";
                UpdateTextBlock(txtSetupPumpDownPressure, displayValue);
                // The select-pressure text is derived from data[88] here rather than read from its
                // own field. It uses the same labels as btnSetupSelectPressure_Click's list items.
                UpdateTextBlock(txtSetupSelectPressure, "-1~9bar");
                //키밸류1
                btmp[0] = data[108];
                btmp[1] = data[107];
                shortV = BitConverter.ToInt16(btmp, 0);
                // Key value 1 at 0.01 bar per count in this range, so raw -100 gives -1.00 for the
                // graph.
                pressureValOld = shortV * 0.01;
                displayValue = $"{shortV * 0.01:F2}bar";
                UpdateTextBlock(txtKeyValue1, displayValue);
            }
            else
            {
                btmp[0] = data[8];
                btmp[1] = data[7];
                shortV = BitConverter.ToInt16(btmp, 0);
                // Same fields as the 0–9 bar branch, but at one decimal, so raw 250 reads as 25.0
                // bar.
                displayValue = $"{shortV * 0.1:F1}bar";
                UpdateTextBlock(txtSetupLP, displayValue);

                btmp[0] = data[10];
                btmp[1] = data[9];
                shortV = BitConverter.ToInt16(btmp, 0);
                displayValue = $"{shortV * 0.1:F1}bar";
                UpdateTextBlock(txtSetupCompRunDeviation, displayValue);

                btmp[0] = data[12];
                btmp[1] = data[11];
                shortV = BitConverter.ToInt16(btmp, 0);
                displayValue = $"{shortV * 0.1:F1}bar";
                UpdateTextBlock(txtSetupCompStopDeviation, displayValue);

                btmp[0] = data[14];
                btmp[1] = data[13];
                shortV = BitConverter.ToInt16(btmp, 0);
                displayValue = $"{shortV * 0.1:F1}bar";
                UpdateTextBlock(txtSetupCapacityIncrementDeviation, displayValue);

                btmp[0] = data[16];
                btmp[1] = data[15];
                shortV = BitConverter.ToInt16(btmp, 0);
                displayValue = $"{shortV * 0.1:F1}bar";
                UpdateTextBlock(txtSetupCapacityDecrementDeviation, displayValue);

                btmp[0] = data[42];
                btmp[1] = data[41];
                shortV = BitConverter.ToInt16(btmp, 0);
                displayValue = $"{shortV * 0.1:F1}bar";
                UpdateTextBlock(txtSetupPumpDownPressure, displayValue);
                // The label text here is "-1~50bar", the same as list item 1 in
                // btnSetupSelectPressure_Click.
                UpdateTextBlock(txtSetupSelectPressure, "-1~50bar");

                //키밸류1
                btmp[0] = data[108];
                btmp[1] = data[107];
                shortV = BitConverter.ToInt16(btmp, 0);
                // Key value 1 at 0.1 bar per count in this range, so raw 500 gives 50.0 for the
                // graph.
                pressureValOld = shortV * 0.1;
                displayValue = $"{shortV * 0.1:F1}bar";
                UpdateTextBlock(txtKeyValue1, displayValue);
            }

            btmp[0] = data[18];
            btmp[1] = data[17];
            shortV = BitConverter.ToInt16(btmp, 0);
            // Cooling delay after defrost in seconds; zero or negative shows "unused", matching
            // the handler's unused value 0.
            if (shortV <= 0) UpdateTextBlock(txtSetupDefrostAfterCooling, Res2Str("unused"));
            else
            {
                displayValue = $"{shortV}초";
                UpdateTextBlock(txtSetupDefrostAfterCooling, displayValue);
            }

            btmp[0] = data[20];
            btmp[1] = data[19];
            shortV = BitConverter.ToInt16(btmp, 0);
            // Values of -11 or lower show "unused". That is one step below the -1.0 bar lower
            // limit in btnSetupLPWarning_Click, whose unused marker is -11. Example: -10 shows
            // "-1.0bar" and -11 shows unused.
            if (shortV <= -11) UpdateTextBlock(txtSetupLPWarning, Res2Str("unused"));
            else
            {
                displayValue = $"{shortV * 0.1:F1}bar";
                UpdateTextBlock(txtSetupLPWarning, displayValue);
            }

            btmp[0] = data[22];
            btmp[1] = data[21];
            shortV = BitConverter.ToInt16(btmp, 0);
            // Discharge warning temperature at 0.1 ℃ per count; zero or less is unused, which is
            // why the handler's range starts at 0.1.
            if (shortV <= 0) UpdateTextBlock(txtSetupDischargeWarning, Res2Str("unused"));
            else
            {
                displayValue = $"{shortV * 0.1:F1}℃";
                UpdateTextBlock(txtSetupDischargeWarning, displayValue);
            }
            btmp[0] = data[24];
            btmp[1] = data[23];
            shortV = BitConverter.ToInt16(btmp, 0);
            if (shortV <= 0) UpdateTextBlock(txtSetupDischargeControl, Res2Str("unused"));
            else
            {
                displayValue = $"{shortV * 0.1:F1}℃";
                UpdateTextBlock(txtSetupDischargeControl, displayValue);
            }

            btmp[0] = data[26];
            btmp[1] = data[25];
            // Time fields are read unsigned, so a raw 0xFFFF shows 65535 rather than -1.
            ushortV = BitConverter.ToUInt16(btmp, 0);
            displayValue = $"{ushortV}초";
            UpdateTextBlock(txtSetupRestartTime, displayValue);
            // Single-byte second fields are read from the low byte of their word only (data[28],
            // 32, 34 …); the high byte is skipped.
            displayValue = $"{data[28]}초";
            UpdateTextBlock(txtSetupDeltaRun, displayValue);

            btmp[0] = data[30];
            btmp[1] = data[29];
            ushortV = BitConverter.ToUInt16(btmp, 0);
            displayValue = $"{ushortV}초";
            UpdateTextBlock(txtSetupRuntime, displayValue);
            displayValue = $"{data[32]}초";
            UpdateTextBlock(txtSetupSVOntimeOnCapacityIncreasing, displayValue);
            displayValue = $"{data[34]}초";
            UpdateTextBlock(txtSetupSVOfftimeOnCapacityIncreasing, displayValue);
            displayValue = $"{data[36]}초";
            UpdateTextBlock(txtSetupSVOntimeOnCapacityDecreasing, displayValue);
            displayValue = $"{data[38]}초";
            UpdateTextBlock(txtSetupSVOfftimeOnCapacityDecreasing, displayValue);

            displayValue = $"{data[40]}초";
            UpdateTextBlock(txtSetupPumpDownTime, displayValue);

            // Calibration offsets are signed bytes. Reinterpreting 0xF6 gives -10, shown as
            // "-1.0bar", inside the handler's -9.9 ~ 9.9 range.
            sbyte ub = unchecked((sbyte)data[44]);
            displayValue = $"{ub * 0.1:F1}bar";
            UpdateTextBlock(txtSetupCalLP, displayValue);

            ub = unchecked((sbyte)data[48]);
            displayValue = $"{ub * 0.1:F1}℃";
            UpdateTextBlock(txtSetupCalDischarge, displayValue);

            btmp[0] = data[50];
            btmp[1] = data[49];
            ushortV = BitConverter.ToUInt16(btmp, 0);
            displayValue = $"{ushortV}초";
            UpdateTextBlock(txtSetupWarningWaterFlow, displayValue);

            btmp[0] = data[52];
            btmp[1] = data[51];
            ushortV = BitConverter.ToUInt16(btmp, 0);
            displayValue = $"{ushortV}초";
            UpdateTextBlock(txtSetupWarningOilAlarm, displayValue);

            btmp[0] = data[54];
            btmp[1] = data[53];
            ushortV = BitConverter.ToUInt16(btmp, 0);
            // Zero LP-count means unused, matching the handler's unused value 0.
            if (ushortV == 0) displayValue = Res2Str("unused");
            else displayValue = $"{ushortV}회";
            UpdateTextBlock(txtSetupWarningLPCount, displayValue);

            btmp[0] = data[56];
            btmp[1] = data[55];
            ushortV = BitConverter.ToUInt16(btmp, 0);
            displayValue = $"{ushortV}초";
            UpdateTextBlock(txtSetupWarningHP, displayValue);

            btmp[0] = data[58];
            btmp[1] = data[57];
            ushortV = BitConverter.ToUInt16(btmp, 0);
            displayValue = $"{ushortV}초";
            UpdateTextBlock(txtSetupWarningDP, displayValue);

            // Only zero counts as unused; any non-zero byte shows "used".
            if (data[74] == 0) UpdateTextBlock(txtSetupUseAccumOil, Res2Str("unused"));
            else UpdateTextBlock(txtSetupUseAccumOil, Res2Str("used"));

            btmp[0] = data[76];
            btmp[1] = data[75];
            ushortV = BitConverter.ToUInt16(btmp, 0);
            displayValue = $"{ushortV}초";
            UpdateTextBlock(txtSystemAccumOilAlarmTime, displayValue);

            btmp[0] = data[78];
            btmp[1] = data[77];
            ushortV = BitConverter.ToUInt16(btmp, 0);
            displayValue = $"{ushortV}초";
            UpdateTextBlock(txtSetupAccumOilAlarmTime, displayValue);

            btmp[0] = data[80];
            btmp[1] = data[79];
            ushortV = BitConverter.ToUInt16(btmp, 0);
            displayValue = $"{ushortV}초";
            UpdateTextBlock(txtSystemAccumOilAlarmCheckTime, displayValue);

            btmp[0] = data[82];
            btmp[1] = data[81];
            ushortV = BitConverter.ToUInt16(btmp, 0);
            displayValue = $"{ushortV}초";
            UpdateTextBlock(txtSetupAccumOilAlarmCheckTime, displayValue);

            // Outage recovery and cooling delay (below) both treat 0 as unused. Their handlers
            // accept 1–250 otherwise.
            if (data[86] == 0) displayValue = Res2Str("unused");
            else displayValue = $"{data[86]}초";
            UpdateTextBlock(txtSetupOutageRecovery, displayValue);

            // data[90] packs three settings: bit 0 is the stop type (set = time, clear =
            // pressure), bit 1 is the setting lock and bit 2 is the incremental SV. The bit
            // handlers near the end write these same bits.
            if ((data[90] & 0x01) == 0) UpdateTextBlock(txtSetupStopType, "압력");
            else UpdateTextBlock(txtSetupStopType, "시간");

            if ((data[90] & 0x02) == 0) UpdateTextBlock(txtSetupUseSettingLock, Res2Str("unused"));
            else UpdateTextBlock(txtSetupUseSettingLock, Res2Str("used"));

            if ((data[90] & 0x04) == 0) UpdateTextBlock(txtSetupIncrementalSV, "OFF");
            else UpdateTextBlock(txtSetupIncrementalSV, "ON");

            if (data[92] == 0) displayValue = Res2Str("unused");
            else displayValue = $"{data[92]}초";
            UpdateTextBlock(txtSetupCoolingDelay, displayValue);

            // data[94] drives both the power image (bit 0x01) and the forced-defrost image (bit
            // 0x40).
            SetImagePowerButton(imgPower, data[94], 0x01);//현재는 컨트롤러 RUN 정보로만 함. 서머냉방 시스템의 조합을 생각하면 좀더 다양한 정보로 On/Off 를 판단해야 할 수도 있음.
            SetImageDefrostButton(imgForcedDefrosting, data[94], 0x40);
            // Read once here because it also decides which defrost countdown is shown at the end
            // of the method.
            bool defrostBtnForced = (data[94] & 0x40) > 0;
            // Warning LEDs come from three status bytes. Bit 0x01 of data[98] and data[97] is not
            // mapped, and data[96] uses only bits 0x01–0x04.
            SetLEDForWarning(data[98], 0x02, imgWarnLPSetup);
            SetLEDForWarning(data[98], 0x04, imgWarnCondensor);
            SetLEDForWarning(data[98], 0x08, imgWarnWaterFlow);
            SetLEDForWarning(data[98], 0x10, imgWarnCompOverCurrent);
            SetLEDForWarning(data[98], 0x20, imgWarnDP);
            SetLEDForWarning(data[98], 0x40, imgWarnLPSensor);
            SetLEDForWarning(data[98], 0x80, imgWarnHPSensor);

            SetLEDForWarning(data[97], 0x02, imgWarnControlSensor);
            SetLEDForWarning(data[97], 0x04, imgWarnDischargeSensor);
            SetLEDForWarning(data[97], 0x08, imgWarnCoolant);
            SetLEDForWarning(data[97], 0x10, imgWarnHPSwitch);
            SetLEDForWarning(data[97], 0x20, imgWarnOilLevel);
            SetLEDForWarning(data[97], 0x40, imgWarnReversePhase);
            SetLEDForWarning(data[97], 0x80, imgWarnDischargeHighTemper);

            SetLEDForWarning(data[96], 0x01, imgWarnDischargeGas);
            SetLEDForWarning(data[96], 0x02, imgWarnPump);
            SetLEDForWarning(data[96], 0x04, imgWarnAccumOil);

            // Output LEDs. Every bit of data[100] maps to an output, but only bits 0x02 and 0x20
            // of data[102] are shown.
            SetLEDForSystem(data[100], 0x01, imgOutputMCMain);
            SetLEDForSystem(data[100], 0x02, imgOutputMCY);
            SetLEDForSystem(data[100], 0x04, imgOutputMCD);
            SetLEDForSystem(data[100], 0x08, imgOutputSV1);
            SetLEDForSystem(data[100], 0x10, imgOutputSV2);
            SetLEDForSystem(data[100], 0x20, imgOutputSV3);
            SetLEDForSystem(data[100], 0x40, imgOutputSV4);
            SetLEDForSystem(data[100], 0x80, imgOutputSV5);

            SetLEDForSystem(data[102], 0x02, imgOutputCondensorFan1);
            SetLEDForSystem(data[102], 0x20, imgOutputPump);

            //키밸류2 온도
            btmp[0] = data[112];
            btmp[1] = data[111];
            shortV = BitConverter.ToInt16(btmp, 0);
            // Key value 2 is a temperature at 0.1 ℃ per count and feeds the second graph line. The
            // variable name says pressure, but the display unit is ℃.
            pressureValNew = shortV * 0.1;
            displayValue = $"{shortV * 0.1:F1}℃";
            UpdateTextBlock(txtKeyValue2, displayValue);

            // System
            if (data[114] == 0) UpdateTextBlock(txtSystemStep, Res2Str("stop"));
            else if (data[114] == 1) UpdateTextBlock(txtSystemStep, "스타트");
            else if (data[114] == 2) UpdateTextBlock(txtSystemStep, Res2Str("run"));
            else UpdateTextBlock(txtSystemStep, "Unknown");

            // Remaining restart delay in seconds from data[117..118], shown unsigned.
            btmp[0] = data[118];
            btmp[1] = data[117];
            ushortV = BitConverter.ToUInt16(btmp, 0);
            displayValue = $"{ushortV}초";
            UpdateTextBlock(txtSystemRestartRemainTime, displayValue);

            // Bit 0 of data[122] marks pump-down in progress. Its remaining time is shown only
            // then; otherwise the text is "-".
            if ((data[122] & 0x01) > 0)
            {
                btmp[0] = data[120];
                btmp[1] = data[119];
                ushortV = BitConverter.ToUInt16(btmp, 0);
                displayValue = $"{ushortV}초";
                UpdateTextBlock(txtSystemPumpDownRemainTime, displayValue);
                // Under remote stop the border stays hidden even while the controller reports
                // pump-down.
                ShowControl(bdPumpDown, !bRemoteStop);
            }
            else
            {
                UpdateTextBlock(txtSystemPumpDownRemainTime, "-");
                ShowControl(bdPumpDown, false);
            }

            // 0x06 tests bits 1 and 2 together. If both are set, the increase text wins because it
            // is checked first.
            if ((data[122] & 0x06) > 0)
            {
                if ((data[122] & 0x02) > 0)
                {
                    UpdateTextBlock(txtInDecRun, "증가운전 중");
                }
                else if ((data[122] & 0x04) > 0)
                {
                    UpdateTextBlock(txtInDecRun, "감소운전 중");
                }
                ShowControl(bdInDec, !bRemoteStop);
            }
            else
            {
                ShowControl(bdInDec, false);
            }

            // Each contact shows "N.C" when its bit is set and "N.O" when clear. Bits 0x01–0x40 of
            // data[124] and 0x01–0x02 of data[123] are used.
            UpdateTextBlock(txtContactCompOCR, (data[124] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtContactLP, (data[124] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtContactHP, (data[124] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtContactOLS, (data[124] & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtContactWFS, (data[124] & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtContactFan, (data[124] & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtContactReversePhase, (data[124] & 0x40) > 0 ? "N.C" : "N.O");

            UpdateTextBlock(txtContactRemote, (data[123] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtContactINT, (data[123] & 0x02) > 0 ? "N.C" : "N.O");
            
            // 제상관련
            if (defrostBtnForced)//제상강제시작
            {
                // During forced defrost the countdown comes from position 262 and is treated as
                // seconds. Example: 125 shows "2분 5초"; 45 shows "45초".
                UInt16 remainingTime = CalAddress.mGetConverterAddrToUInt16(data, 262);//적용2, 4차
                UpdateTextBlock(txtDefrostReadyTimeTitle, "제상종료 남은시간");

                if (remainingTime >= 60)
                {
                    UpdateTextBlock(txtDefrostReadyTime, $"{remainingTime / 60}분 {remainingTime % 60}초");
                }
                else
                {
                    UpdateTextBlock(txtDefrostReadyTime, $"{remainingTime}초");
                }
            }
            else//자동제상
            {
                // For automatic defrost the countdown comes from position 261 and is treated as
                // minutes. Example: 125 shows "2시간 5분"; 45 shows "45분".
                UInt16 remainingTime = CalAddress.mGetConverterAddrToUInt16(data, 261);//적용2, 4차
                UpdateTextBlock(txtDefrostReadyTimeTitle, "제상시작 남은시간");

                if (remainingTime >= 60)
                {
                    UpdateTextBlock(txtDefrostReadyTime, $"{remainingTime / 60}시간 {remainingTime % 60}분");
                }
                else
                {
                    UpdateTextBlock(txtDefrostReadyTime, $"{remainingTime}분");
                }
            }

            // Runs after all text updates, so the graph gets the same key values that were just
            // displayed.
            UpdateRealtimeGraph(pressureValOld, pressureValNew);
        }

        /// <summary>
        /// Signature used to marshal graph updates onto the plotter's dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// 실시간 그래프 업데이트
        /// </summary>
        private void UpdateRealtimeGraph(double value1,double value2)
        {
            // BeginInvoke queues the call and returns at once. The collections are only changed on
            // the plotter's dispatcher thread, whichever thread called UpdateUI.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// 실시간 그래프 호출
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // Timestamp of the new point, taken before trimming; the trim loop below reads the
            // clock again for each comparison.
            DateTime d = DateTime.Now;

            try
            {
                // Drops the oldest points while they are older than RealtimeGraphWidth minutes.
                // The loop stops at the first point still inside the window or when the list is
                // empty. Example: a width of 5 keeps roughly the last 300 seconds.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        var item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            // Both lists lose their head together, so they keep equal length and
                            // matching timestamps.
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);

                        }
                        else break;
                    }
                    else break;
                }

                //중복 방지
                if (rtgraph_col1.Count > 0)
                {
                    // Skips the point when its time is not later than the last stored one. This
                    // keeps the X values strictly increasing even if two updates land within the
                    // clock's resolution or the clock steps back.
                    var tm = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (d <= tm.Date) return;
                }              

                // Both lines get a point with the same timestamp, preserving the pairing that the
                // trim loop relies on.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = d, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = d, Rate = value2 });


            }
            catch (Exception ex)
            {
                // Any failure while changing the collections is logged and the point is dropped;
                // the view keeps running.
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region set setup values
        /// <summary>
        /// Each write address equals 0xC8 plus the word index whose bytes UpdateUI reads for that
        /// setting. For example, 0xCA = 200 + 2 matches data[7..8], the LP setting.
        /// </summary>
        private void btnSetupLP_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // recent_data[42] is checked where UpdateUI checks data[88]. Word 42 sits at bytes
            // 87..88 under the 3 + 2i layout, so both pick the same bar scale.
            if (controller.recent_data[42] == 0)
            {
                // The 100 and 10 arguments match the 0.01 and 0.1 bar divisors UpdateUI uses for
                // this field in each range.
                SetupControllerValue("LP설정", txtSetupLP.Text, "bar", 0xCA, 100, "범위:0.00 ~ 10.00bar", 0, 10f);
            }
            else
            {
                SetupControllerValue("LP설정", txtSetupLP.Text, "bar", 0xCA, 10, "범위:0.0 ~ 10.0bar", 0, 10f);
            }
        }

        private void btnSetupCompRunDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (controller.recent_data[42] == 0)
            {
                // Deviation limits are 9.99 or 9.9 bar depending on the selected pressure range;
                // the same pattern repeats in the next three handlers.
                SetupControllerValue("콤프기동편차", txtSetupCompRunDeviation.Text, "bar", 0xCB, 100, "범위:0.00 ~ 9.99bar", 0.00f, 9.99);
            }
            else
            {
                SetupControllerValue("콤프기동편차", txtSetupCompRunDeviation.Text, "bar", 0xCB, 10, "범위:0.0 ~ 9.9bar", 0, 9.9);
            }
        }

        private void btnSetupCompStopDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (controller.recent_data[42] == 0)
            {
                SetupControllerValue("콤프정지편차", txtSetupCompStopDeviation.Text, "bar", 0xCC, 100, "범위:0.00 ~ 9.99bar", 0.00f, 9.99);
            }
            else
            {
                SetupControllerValue("콤프정지편차", txtSetupCompStopDeviation.Text, "bar", 0xCC, 10, "범위:0.0 ~ 9.9bar", 0, 9.9);
            }
        }

        private void btnSetupCapacityIncrementDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (controller.recent_data[42] == 0)
            {
                SetupControllerValue("용량증가편차", txtSetupCapacityIncrementDeviation.Text, "bar", 0xCD, 100, "범위:0.00 ~ 9.99bar", 0.00f, 9.99);
            }
            else
            {
                SetupControllerValue("용량증가편차", txtSetupCapacityIncrementDeviation.Text, "bar", 0xCD, 10, "범위:0.0 ~ 9.9bar", 0, 9.9);
            }
        }

        private void btnSetupCapacityDecrementDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (controller.recent_data[42] == 0)
            {
                SetupControllerValue("용량감소편차", txtSetupCapacityDecrementDeviation.Text, "bar", 0xCE, 100, "범위:0.00 ~ 9.99bar", 0.00f, 9.99);
            }
            else
            {
                SetupControllerValue("용량감소편차", txtSetupCapacityDecrementDeviation.Text, "bar", 0xCE, 10, "범위:0.0 ~ 9.9bar", 0, 9.9);
            }
        }

        private void btnSetupLPWarning_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // -11 is the value UpdateUI treats as unused for this field. recent_data[8]
            // corresponds to data[19..20], which UpdateUI decodes for the LP warning.
            SetupControllerValue_SingleMatchedValue("저압경보설정", txtSetupLPWarning.Text, "bar", 0xD0, 10, "범위:-1.0 ~ 30.0bar", -1f, 30f, true, -11, Res2Str("unused"), controller.recent_data[8] == -11);
        }

        private void btnSetupDischargeWarning_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Discharge warning and control (next handler) use 0 as their unused value, which is
            // why their ranges start at 0.1 ℃.
            SetupControllerValue_SingleMatchedValue("토출경보설정", txtSetupDischargeWarning.Text, "℃", 0xD1, 10, "범위:0.1 ~ 150.0℃", 0.1, 150f, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnSetupDischargeControl_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("토출제어설정", txtSetupDischargeControl.Text, "℃", 0xD2, 10, "범위:0.1 ~ 150.0℃", 0.1, 150f, true, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        private void btnSetupRestartTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Time settings use a factor of 1, so the entered number of seconds is passed through
            // unchanged.
            ParameterSetupControllerValue("재기동시간", txtSetupRestartTime.Text, Res2Str("sec"), 0xD3, 1, "범위:1 ~ 900초", 1, 900f);
        }

        private void btnSetupDeltaRun_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ParameterSetupControllerValue("델타운전", txtSetupDeltaRun.Text, Res2Str("sec"), 0xD4, 1, "범위:0 ~ 100초", 0, 100f);
        }

        private void btnSetupRuntime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ParameterSetupControllerValue("기동시간", txtSetupRuntime.Text, Res2Str("sec"), 0xD5, 1, "범위:1 ~ 300초", 1, 300f);
        }

        private void btnSetupSVOntimeOnCapacityIncreasing_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ParameterSetupControllerValue("용량증가시 전자변 ON시간", txtSetupSVOntimeOnCapacityIncreasing.Text, Res2Str("sec"), 0xD6, 1, "범위:0 ~ 100초", 0, 100f);
        }

        private void btnSetupSVOfftimeOnCapacityIncreasing_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ParameterSetupControllerValue("용량증가시 전자변 OFF시간", txtSetupSVOfftimeOnCapacityIncreasing.Text, Res2Str("sec"), 0xD7, 1, "범위:0 ~ 100초", 0, 100f);
        }

        private void btnSetupSVOntimeOnCapacityDecreasing_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ParameterSetupControllerValue("용량감소시 전자변 ON시간", txtSetupSVOntimeOnCapacityDecreasing.Text, Res2Str("sec"), 0xD8, 1, "범위:0 ~ 100초", 0, 100f);
        }

        private void btnSetupSVOfftimeOnCapacityDecreasing_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ParameterSetupControllerValue("용량감소시 전자변 OFF시간", txtSetupSVOfftimeOnCapacityDecreasing.Text, Res2Str("sec"), 0xD9, 1, "범위:0 ~ 100초", 0, 100f);
        }

        private void btnSetupPumpDownTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The pump-down limit 240 is passed as an int, while neighbouring handlers pass
            // floats.
            ParameterSetupControllerValue(Res2Str("pump_down"), txtSetupPumpDownTime.Text, Res2Str("sec"), 0xDA, 1, "범위:0 ~ 240초", 0, 240);
        }

        /// <summary>
        /// Pump-down pressure follows the same range-select rule as the LP handlers, with limits of
        /// ±10 bar in both ranges.
        /// </summary>
        private void btnSetupPumpDownPressure_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (controller.recent_data[42] == 0)
            {
                ParameterSetupControllerValue("펌프다운압력", txtSetupPumpDownPressure.Text, "bar", 0xDB, 100, "범위:-10.00 ~ 10.00bar", -10, 10f);

            }
            else
            {
                ParameterSetupControllerValue("펌프다운압력", txtSetupPumpDownPressure.Text, "bar", 0xDB, 10, "범위:-10.0 ~ 10.0bar", -10, 10f);
            }
        }

        private void btnSetupCalLP_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The calibration range of ±9.9 with a factor of 10 gives raw ±99, which fits the
            // signed byte UpdateUI reads at data[44].
            ParameterSetupControllerValue("LP센서보정", txtSetupCalLP.Text, "bar", 0xDC, 10, "범위:-9.9 ~ 9.9bar", -9.9, 9.9);
        }

        private void btnSetupCalDischarge_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Address 0xDE matches word 22 (data[47..48]), whose low byte UpdateUI shows as the
            // discharge calibration.
            ParameterSetupControllerValue("토출온도센서보정", txtSetupCalDischarge.Text, "℃", 0xDE, 10, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupWarningWaterFlow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ParameterSetupControllerValue("물흐름 경보시간", txtSetupWarningWaterFlow.Text, Res2Str("sec"), 0xDF, 1, "범위:0 ~ 360초", 0, 360f);
        }

        private void btnSetupWarningOilAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일알람 경보시간", txtSetupWarningOilAlarm.Text, Res2Str("sec"), 0xE0, 1, "범위:0 ~ 360초", 0, 360f);
        }

        private void btnSetupWarningLPCount_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The range text is built from resource strings, so only the digits and the unit vary
            // by language.
            string unit = Res2Str("count");
            string strRange = $"{Res2Str("range")}:1 ~ {360}{unit}";
            // recent_data[25] matches data[53..54], which UpdateUI also shows as unused when zero.
            SetupControllerValue_SingleMatchedValue("저압횟수", txtSetupWarningLPCount.Text, unit, 0xE1, 1, strRange, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        private void btnSetupWarningHP_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ParameterSetupControllerValue("고압입력감지시간", txtSetupWarningHP.Text, Res2Str("sec"), 0xE2, 1, "범위:0 ~ 360초", 0, 360f);
        }

        private void btnSetupWarningDP_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ParameterSetupControllerValue("차압입력감지시간", txtSetupWarningDP.Text, Res2Str("sec"), 0xE3, 1, "범위:0 ~ 360초", 0, 360f);
        }

        private void btnSetupUseAccumOil_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // The list's 0 and 1 match UpdateUI's rule, where only zero at data[74] is shown as
            // unused.
            SetupControllerListValue("오일누적 사용유무", controller.recent_data[35], 0xEB, true, items);
        }

        private void btnSetupAccumOilAlarmTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일누적알람 설정시간", txtSetupAccumOilAlarmTime.Text, Res2Str("sec"), 0xED, 1, "범위:0 ~ 600초", 0, 600f);
        }

        private void btnSetupAccumOilAlarmCheckTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일누적알람 체크시간", txtSetupAccumOilAlarmCheckTime.Text, Res2Str("sec"), 0xEF, 1, "범위:0 ~ 600초", 0, 600f);
        }

        private void btnSetupOutageRecovery_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string strRange = $"{Res2Str("range")}:1 ~ {250}{unit}";
            // Outage recovery accepts 1–250 s. Zero is the unused value, matching UpdateUI's
            // data[86] check.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, unit, 0xF1, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[41] == 0);
        }

        private void btnSetupSelectPressure_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "-1~9bar");
            items.Add(1, "-1~50bar");
            // Item 0 selects the 0.01 bar scale and item 1 the 0.1 bar scale that UpdateUI and the
            // pressure handlers key on.
            SetupControllerListValue("압력선택", controller.recent_data[42], 0xF2, true, items);
        }

        private void btnSetupStopType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // All three bit settings share address 0xF3 (word 43, bytes 89..90). Each mask is the
            // 16-bit complement of its bit, e.g. 0xFFFE = ~0x0001.
            SettingParameterBitValue("정지방식", 0xF3, 0x1, 0xFFFE, Res2Str("hours"), "압력");
        }

        private void btnSetupUseSettingLock_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Bit 0x2 set means the lock is used, matching UpdateUI's data[90] & 0x02 test.
            SettingParameterBitValue("설정잠금 사용유무", 0xF3, 0x2, 0xFFFD, "사용함", Res2Str("unused"));
        }

        private void btnSetupIncrementalSV_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Bit 0x4 set means ON, matching UpdateUI's data[90] & 0x04 test.
            SettingParameterBitValue("증가전자변 설정", 0xF3, 0x4, 0xFFFB, "ON", "OFF");
        }

        private void btnSetupCoolingDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string strRange = $"{Res2Str("range")}:1 ~ {250}{unit}";
            // Cooling delay uses word 44 (data[91..92]); zero is the unused value, as in UpdateUI.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, unit, 0xF4, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[44] == 0);
        }
        #endregion

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Guards against a view built with the parameterless constructor, which never assigns
            // a controller.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }

            ushort addr = 0xF5;
            // Address 0xF5 is word 45, whose low byte data[94] bit 0x01 drives the power image in
            // UpdateUI.
            SetupChangePowerValue(addr, (ushort)controller.recent_data[45], 1);
        }

        /// <summary>
        /// Resets the view to blank: it hides the remote-stop text and status borders, clears the
        /// text fields and turns the listed LEDs off.
        /// </summary>
        public override void InitializeUI()
        {
            ShowControl(txtRemoteStop, false);
            ShowControl(bdPumpDown, false);
            ShowControl(bdInDec, false);
            
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostRunTime, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupCompRunDeviation, "");
            UpdateTextBlock(txtSetupCompStopDeviation, "");
            UpdateTextBlock(txtSetupCapacityIncrementDeviation, "");
            UpdateTextBlock(txtSetupCapacityDecrementDeviation, "");
            UpdateTextBlock(txtSetupDefrostAfterCooling, "");
            UpdateTextBlock(txtSetupLPWarning, "");
            UpdateTextBlock(txtSetupDischargeWarning, "");
            UpdateTextBlock(txtSetupDischargeControl, "");
            UpdateTextBlock(txtSetupRestartTime, "");
            UpdateTextBlock(txtSetupDeltaRun, "");
            UpdateTextBlock(txtSetupRuntime, "");
            UpdateTextBlock(txtSetupSVOntimeOnCapacityIncreasing, "");
            UpdateTextBlock(txtSetupSVOfftimeOnCapacityIncreasing, "");
            UpdateTextBlock(txtSetupSVOntimeOnCapacityDecreasing, "");
            UpdateTextBlock(txtSetupSVOfftimeOnCapacityDecreasing, "");
            UpdateTextBlock(txtSetupPumpDownTime, "");
            UpdateTextBlock(txtSetupPumpDownPressure, "");
            UpdateTextBlock(txtSetupCalLP, "");
            UpdateTextBlock(txtSetupCalDischarge, "");
            UpdateTextBlock(txtSetupWarningWaterFlow, "");
            UpdateTextBlock(txtSetupWarningOilAlarm, "");
            UpdateTextBlock(txtSetupWarningLPCount, "");
            UpdateTextBlock(txtSetupWarningHP, "");
            UpdateTextBlock(txtSetupWarningDP, "");
            UpdateTextBlock(txtSetupUseAccumOil, "");
            UpdateTextBlock(txtSetupAccumOilAlarmTime, "");
            UpdateTextBlock(txtSetupAccumOilAlarmCheckTime, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupSelectPressure, "");
            UpdateTextBlock(txtSetupStopType, "");
            UpdateTextBlock(txtSetupUseSettingLock, "");
            UpdateTextBlock(txtSetupIncrementalSV, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtKeyValue1, "");
            UpdateTextBlock(txtKeyValue2, "");

            // Passing a zero value with a zero bit mask turns each LED off.
            SetLEDForSystem(0x00, 0x00, imgOutputMCMain);
            SetLEDForSystem(0x00, 0x00, imgOutputMCY);
            SetLEDForSystem(0x00, 0x00, imgOutputMCD);
            SetLEDForSystem(0x00, 0x00, imgOutputSV1);
            SetLEDForSystem(0x00, 0x00, imgOutputSV2);
            SetLEDForSystem(0x00, 0x00, imgOutputSV3);
            SetLEDForSystem(0x00, 0x00, imgOutputSV4);
            SetLEDForSystem(0x00, 0x00, imgOutputSV5);

            SetLEDForSystem(0x00, 0x00, imgOutputCondensorFan1);
            SetLEDForSystem(0x00, 0x00, imgOutputPump);

            // Warning images are cleared through SetLEDForSystem here, although UpdateUI sets them
            // through SetLEDForWarning.
            SetLEDForSystem(0x00, 0x00, imgWarnLPSetup);
            SetLEDForSystem(0x00, 0x00, imgWarnCondensor);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterFlow);
            SetLEDForSystem(0x00, 0x00, imgWarnCompOverCurrent);
            SetLEDForSystem(0x00, 0x00, imgWarnDP);
            SetLEDForSystem(0x00, 0x00, imgWarnLPSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnHPSensor);

            SetLEDForSystem(0x00, 0x00, imgWarnControlSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnDischargeSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnHPSwitch);
            SetLEDForSystem(0x00, 0x00, imgWarnOilLevel);
            SetLEDForSystem(0x00, 0x00, imgWarnReversePhase);
            SetLEDForSystem(0x00, 0x00, imgWarnDischargeHighTemper);

            SetLEDForSystem(0x00, 0x00, imgWarnDischargeGas);
            SetLEDForSystem(0x00, 0x00, imgWarnPump);
            SetLEDForSystem(0x00, 0x00, imgWarnAccumOil);
            
            UpdateTextBlock(txtSystemAccumOilAlarmTime, "");
            UpdateTextBlock(txtSystemAccumOilAlarmCheckTime, "");
            UpdateTextBlock(txtSystemStep, "");
            UpdateTextBlock(txtSystemRestartRemainTime, "");
            UpdateTextBlock(txtSystemPumpDownRemainTime, "");

            UpdateTextBlock(txtContactCompOCR, "");
            UpdateTextBlock(txtContactHP, "");
            UpdateTextBlock(txtContactLP, "");
            UpdateTextBlock(txtContactINT, "");
            UpdateTextBlock(txtContactOLS, "");
            UpdateTextBlock(txtContactFan, "");
            UpdateTextBlock(txtContactRemote, "");
            UpdateTextBlock(txtContactReversePhase, "");
            UpdateTextBlock(txtContactWFS, "");
        }

        /// <summary>
        /// Clicking the forced-defrost image sends nothing; the image only reflects bit 0x40 of
        /// data[94].
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // no op
        }
        private void btnSetupDefrostCycle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string unit = "시간";
            string strRange = $"{Res2Str("range")}:1 ~ {48}{unit}";
            // recent_data[0] matches data[3..4], the defrost cycle that UpdateUI shows as unused
            // when zero or less. Valid hours are 1–48.
            SetupControllerValue_SingleMatchedValue("제상주기", txtSetupDefrostCycle.Text, unit, 0xC8, 1, strRange, 1, 48, true, 0, Res2Str("unused"), controller.recent_data[0] == 0);//적용 2, 3차
        }

        private void btnSetupDefrostRunTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Defrost run time has no unused value; it accepts 1–60 minutes, shown by UpdateUI as
            // raw minutes.
            SetupControllerValue("제상시간", txtSetupDefrostRunTime.Text, "분", 0xC9, 1, "범위:1~60분", 1, 60);//적용 2, 3차
        }

        private void btnSetupDefrostAfterCooling_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // recent_data[7] matches data[17..18]. Zero is unused, and otherwise 1–250 seconds are
            // accepted.
            SetupControllerValue_SingleMatchedValue("제상종료후 냉방지연", txtSetupDefrostAfterCooling.Text, "초", 0xCF, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);//적용 2, 3차
        }
    }
}
