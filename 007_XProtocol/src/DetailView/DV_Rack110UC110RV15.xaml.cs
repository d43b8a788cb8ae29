/*
 * Shows the live state of one refrigeration rack controller and lets the user change its settings.
 * UpdateUI takes a raw status frame, decodes fixed byte offsets into display text, LED states,
 * equipment animations and sensor-row visibility, then passes the temperature and any enabled
 * pressure readings to the real-time graph through the plotter's dispatcher. The three point
 * collections are filled only by UpdateRealtimeGraphCall, which drops points older than the
 * configured window before appending. Click handlers open setup dialogs seeded from
 * controller.recent_data, and InitializeUI blanks fields and LEDs back to an idle look. A
 * one-second timer blinks the remote-stop label while the frame flags remote stop.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_Rack110UC110RV15 : BaseDetailView
    {
        /// <summary>
        /// Signature used to marshal ShowSensorRowDefinitionCall onto the row definition's
        /// dispatcher when ShowSensorRowDefinition is called from a thread that does not own the
        /// row.
        /// </summary>
        private delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);
        /// <summary>
        /// Signature used by UpdateRealtimeGraph to queue UpdateRealtimeGraphCall on the plotter's
        /// dispatcher; bGraph carries the REALTIME_GRAPH_ITEM bits that say which series receive a
        /// point.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, byte bGraph);

        /// <summary>
        /// Temperature series. It gets a point on every accepted graph update, and the time of its
        /// last point also decides whether any of the three series is appended to.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// High-pressure series, appended to only when bGraph has the HP bit, which UpdateUI sets
        /// from the HP sensor flag in the frame.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Low-pressure series, appended to only when bGraph has the LP bit, set from the LP sensor
        /// flag in the frame.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        /// <summary>
        /// Line colours, indexed in the same order as the three series added to realtimePlotter in
        /// Init.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;
        /// <summary>
        /// Toggles txtRemoteStop every second while the frame's remote-stop byte is non-zero;
        /// UpdateUI enables and disables it on each frame.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;
        #region Constructor
        /// <summary>
        /// This constructor does not assign controller, so the controller-dependent handlers and
        /// UpdateUI rely on it being set some other way.
        /// </summary>
        public DV_Rack110UC110RV15()
        {
            InitializeComponent();

            Init();
        }

        // 생성자에 컨트롤러 정보를 전달받는다.
        public DV_Rack110UC110RV15(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // The name label and controller are assigned before Init, though Init itself uses
            // neither.
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }
        #endregion
        /// <summary>
        /// Called by both constructors after InitializeComponent, because it needs realtimePlotter,
        /// dateAxis and txtRemoteStop from the XAML to exist.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            // Stopping on Unloaded sets IsEnabled to false, so the next UpdateUI that still sees
            // remote stop restarts the timer through its IsEnabled check.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            rt_colors = new System.Windows.Media.Color[3];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 161, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(75, 250, 6);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(255, 3, 199);

        
            // Separate collections let the HP and LP points be skipped independently when their
            // sensor is unused, while temperature keeps being plotted.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Every line is drawn with width 2; colour index n goes with collection n+1, and the
            // legend text comes from resource keys.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("hp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("lp"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        

        /// <summary>
        /// Flips txtRemoteStop between shown and hidden on each tick, giving a blink with a
        /// one-second half-period.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Wraps a point collection for the plotter: X is each item's Date converted through
        /// dateAxis, so the horizontal axis is time, and Y is the stored Rate value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Can be called off the UI thread: when CheckAccess fails the resize is queued
        /// asynchronously on the row's dispatcher, so the height change may land after this method
        /// has returned.
        /// </summary>
        private void ShowSensorRowDefinition(RowDefinition rdf, bool bShow)
        {
            if (rdf.CheckAccess() == true)
                ShowSensorRowDefinitionCall(rdf, bShow);
            else
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate(ShowSensorRowDefinitionCall), new object[] { rdf, bShow });
        }

        /// <summary>
        /// Height 45 shows the sensor row and 0 collapses it while leaving it in the grid, so its
        /// text blocks keep whatever text they last had.
        /// </summary>
        private void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            if (bShow == true)
                rdf.Height = new GridLength(45);
            else rdf.Height = new GridLength(0);
        }

        /// <summary>
        /// Decodes one status frame by fixed byte offsets. Two-byte fields are high-byte-first and
        /// rebuilt through temp_data; many values are scaled by 0.1; several fields use a marker
        /// (0, -11 or -411) that is shown as unused. The highest index read is 130, so a frame
        /// shorter than 131 bytes throws partway through, after some fields have already been
        /// updated and before the graph is fed.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves every display as it is rather than blanking it;
            // blanking is done by InitializeUI.
            if (data == null) return;
            if (data.Length == 0) return;

            // One scratch buffer serves every two-byte field; each use overwrites both bytes
            // before decoding, so no value carries over between fields.
            byte[] temp_data = new byte[2];
            Int16 _int16;
            UInt16 _uint16;
            string str;
            sbyte _sbyte;
            // dVal1 and dVal2 stay 0 when their sensor flags are off; those zeros never reach the
            // graph because bGraph then lacks the HP or LP bit.
            double dVal = 0, dVal1 = 0, dVal2 = 0;


            // Temperature is always plotted; the HP and LP bits are ORed in further down only when
            // their sensor flags are non-zero.
            byte bGraph = (byte) CommonCode.REALTIME_GRAPH_ITEM.TEMPER;

            // 설정온도
            temp_data[0] = data[4];
            // The frame stores the high byte first. BitConverter on a little-endian host reads
            // temp_data[0] as the low byte, so data[3] is the high byte: data[3]=0xFF and
            // data[4]=0x9C give 0xFF9C = -100, shown as -10.0℃.
            temp_data[1] = data[3];
            _int16 = BitConverter.ToInt16(temp_data, 0);
            str = string.Format("{0:F1}℃", _int16 * 0.1);
            UpdateTextBlock(txtSetupTemper, str);

            // 냉각편차
            str = string.Format("{0:F1}℃", data[6] * 0.1);
            // The cooling deviation string above is built from data[6] alone, as an unsigned byte
            // scaled by 0.1, so a byte of 25 shows 2.5℃; the heating deviation below reads data[8]
            // the same way.
            UpdateTextBlock(txtSetupCoolingDeviation, str);

            // 가열편차
            str = string.Format("{0:F1}℃", data[8] * 0.1);
            UpdateTextBlock(txtSetupHeatingDeviation, str);

            // 고압설정치
            temp_data[0] = data[10];
            temp_data[1] = data[9];
            // The high-pressure setpoint is unsigned, so raw 0x012C = 300 shows as 30.0bar.
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            str = string.Format("{0:F1}bar", _uint16 * 0.1);
            UpdateTextBlock(txtSetupHighPressure, str);

            // 고압편차
            str = string.Format("{0:F1}bar", data[12] * 0.1);
            UpdateTextBlock(txtSetupDeviation, str);

            // 저압차단
            temp_data[0] = data[14];
            temp_data[1] = data[13];
            _int16 = BitConverter.ToInt16(temp_data, 0);
            // Any raw value of -11 or lower is shown as unused, so -10 (-1.0bar) is the lowest
            // number displayed. The setup dialog for this field passes the same -11 marker.
            if (_int16 <= -11)
                str = Res2Str("unused");
            else str = string.Format("{0:F1}bar", _int16 * 0.1);
            UpdateTextBlock(txtSetupCutLowPressure, str);

            // 제상주기
            str = string.Format("{0}{1}", data[16], Res2Str("hours"));
            // The defrost cycle byte is shown as a whole number of hours with no scaling.
            UpdateTextBlock(txtSetupDefrostingCycle, str);

            // 제상시간
            temp_data[0] = data[18];
            temp_data[1] = data[17];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            // Defrost time is an unscaled unsigned 16-bit count shown with the minute label.
            str = _uint16 + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostingTime, str);

            // 제상방식
            if (data[20] == 0)
                str = Res2Str("natural");
            else if (data[20] == 1)
                str = Res2Str("heater");
            else if (data[20] == 2)
                str = "핫가스";
            else if (data[20] == 3)
                str = "콤프적산";

            // Codes 0 and 1 take resource strings and codes 2 and 3 take fixed literal labels.
            UpdateTextBlock(txtSetupDefrostingType, str);

            // 제상후냉각지연
            temp_data[0] = data[22];
            temp_data[1] = data[21];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            // Post-defrost delays are unsigned 16-bit second counts shown unscaled, for example
            // 0x0258 = 600 seconds.
            str = string.Format("{0}초", _uint16);
            UpdateTextBlock(txtSetupDefrostingNCoolingDelay, str);

            // 제상후송풍지연
            temp_data[0] = data[24];
            temp_data[1] = data[23];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            str = string.Format("{0}초", _uint16);
            UpdateTextBlock(txtSetupDefrostingNAirBlowDelay, str);

            // 온도보정
            _sbyte = (sbyte)data[26];
            str = string.Format("{0:F1}℃", _sbyte * 0.1);
            UpdateTextBlock(txtSetupTemperCal, str);

            // 고압보정
            _sbyte = (sbyte)data[28];
            str = string.Format("{0:F1}bar", _sbyte * 0.1);
            UpdateTextBlock(txtSetupHPCal, str);

            // 저압보정
            _sbyte = (sbyte)data[30];
            str = string.Format("{0:F1}bar", _sbyte * 0.1);
            UpdateTextBlock(txtSetupLowPressureCal, str);

            // 복귀시차단
            if (data[32] == 0)
                str = Res2Str("unused");
            else str = data[32].ToString() + Res2Str("sec");
            // For this field and the stop delay below, a zero byte is shown as unused and any
            // other value as a plain count of seconds.
            UpdateTextBlock(txtSetupReturnPowerCut, str);

            // 정지딜레이
            if (data[34] == 0)
                str = Res2Str("unused");
            else str = data[34].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, str);


            // 저압경보
            temp_data[0] = data[36];
            temp_data[1] = data[35];
            _int16 = BitConverter.ToInt16(temp_data, 0);
            if (_int16 <= -11)
                str = Res2Str("unused");
            else str = string.Format("{0:F1}bar", _int16 * 0.1);
            // The low-pressure alarm follows the same signed, 0.1-scaled decoding and -11-or-lower
            // unused rule as the low-pressure cut.
            UpdateTextBlock(txtSetupLPUrgent, str);

            // 저압지연
            temp_data[0] = data[38];
            temp_data[1] = data[37];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            str = string.Format("{0}초", _uint16);
            // This delay has no unused marker, so zero is shown as 0 seconds.
            UpdateTextBlock(txtSetupLPUrgentDelay, str);

            // 고압경보
            temp_data[0] = data[40];
            temp_data[1] = data[39];
            _int16 = BitConverter.ToInt16(temp_data, 0);
            if (_int16 <= -11)
                str = Res2Str("unused");
            else str = string.Format("{0:F1}bar", _int16 * 0.1);
            // The high-pressure alarm uses the same -11 marker as the low-pressure fields even
            // though it is a high-pressure value.
            UpdateTextBlock(txtSetupHPUrgent, str);

            // 저압불안정
            if (data[42] == 0)
                str = Res2Str("unused");
            else str = data[42] + "회";
            // Zero is shown as unused; any other byte is shown as a raw count.
            UpdateTextBlock(txtSetupLPUnstableCount, str);

            // 생각방식
            if (data[44] <= (int)CommonCode.STEP.STEP2)
                str = data[44] + Res2Str("step");
            else str = "비례";
            // Any code up to CommonCode.STEP.STEP2 is shown as that number followed by the step
            // label; any higher code is shown as proportional control.
            UpdateTextBlock(txtSetupStep, str);

            // 송풍방식
            if (data[46] == (int)CommonCode.AIRBLOWTYPE.MANUAL)
                str = Res2Str("manual");
            else if (data[46] == (int)CommonCode.AIRBLOWTYPE.AUTO)
                str = Res2Str("auto");
            else str = "교반";
            // Every code other than MANUAL and AUTO falls through to the mixing label.
            UpdateTextBlock(txtSetupAirBlowType, str);

            // 콤프 구동시간
            str = data[48] + Res2Str("sec");
            // The string is built before the check but shown only when the byte is non-zero.
            if (data[48] == 0)
                UpdateTextBlock(txtSetupCompDriveTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompDriveTime, str);

            // 정지시 펌프다운시간
            temp_data[0] = data[50];
            temp_data[1] = data[49];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            // Pump-down time is an unsigned 16-bit second count where zero is shown as unused.
            if (_uint16 == 0)
                UpdateTextBlock(txtSetupCompStopTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompStopTime, _uint16 + "초");

            // 고온경보
            temp_data[0] = data[56];
            temp_data[1] = data[55];
            _int16 = BitConverter.ToInt16(temp_data, 0);
            // Temperature alarms use a lower marker than the pressure fields: raw -411 or below is
            // shown as unused, so -410 still appears as -41.0℃.
            if (_int16 <= -411)
                str = Res2Str("unused");
            else str = string.Format("{0:F1}℃", _int16 * 0.1);
            UpdateTextBlock(txtSetupHighTemperUrgent, str);

            // 저온경보
            temp_data[0] = data[58];
            temp_data[1] = data[57];
            _int16 = BitConverter.ToInt16(temp_data, 0);
            if (_int16 <= -411)
                str = Res2Str("unused");
            else str = string.Format("{0:F1}℃", _int16 * 0.1);
            UpdateTextBlock(txtSetupLowTemperUrgent, str);

            // 송풍경보시간
            temp_data[0] = data[64];
            temp_data[1] = data[63];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            // This block and the five after it decode unsigned 16-bit second counts from the pairs
            // 63/64 through 73/74, each showing zero as unused.
            if (_uint16 == 0)
                str = Res2Str("unused");
            else str = _uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowAlarmTime, str);

            // Compressor alarm time, high byte in data[65] and low byte in data[66].
            temp_data[0] = data[66];
            temp_data[1] = data[65];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            if (_uint16 == 0)
                str = Res2Str("unused");
            else str = _uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupCompAlarmTime, str);

            // INT alarm time from data[67] and data[68].
            temp_data[0] = data[68];
            temp_data[1] = data[67];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            if (_uint16 == 0)
                str = Res2Str("unused");
            else str = _uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupINTAlarmTime, str);

            // Input 4 sensing time; the label for this row is set from data[76] just below.
            temp_data[0] = data[70];
            temp_data[1] = data[69];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            if (_uint16 == 0)
                str = Res2Str("unused");
            else str = _uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupOPReverseSensingTime, str);

            // Input 5 sensing time, labelled from data[78].
            temp_data[0] = data[72];
            temp_data[1] = data[71];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            if (_uint16 == 0)
                str = Res2Str("unused");
            else str = _uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupOverCoolingDoorSensingTime, str);

            // Input 6 sensing time, shown in txtSetupRMAlarmTime; its label changes only for the
            // protocol key checked near the end of this method.
            temp_data[0] = data[74];
            temp_data[1] = data[73];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            if (_uint16 == 0)
                str = Res2Str("unused");
            else str = _uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupRMAlarmTime, str);

            // The OP code shows OP and any other value shows the reverse-phase label.
            // txtInput4Name then holds that role plus a sensing-time suffix and later serves as
            // the title of the matching setup dialog.
            if (data[76] == (int)CommonCode.INPUT_4.OP)
                str = "OP";
            else str = "역상";
            UpdateTextBlock(txtSetupInput4, str);
            UpdateTextBlock(txtInput4Name, str+"감지시간");

            // Input 5 works the same way, choosing between the supercooling and door labels and
            // updating txtInput5Name.
            if (data[78] == (int)CommonCode.INPUT_5.SUPERCOOLING)
                str = "과냉";
            else str = "도어";
            UpdateTextBlock(txtSetupInput5, str);
            UpdateTextBlock(txtInput5Name, str + "감지시간");

            // Cut편차
            _sbyte = (sbyte)data[80];
            // Cut deviation is a signed byte scaled by 0.1, like the calibration fields.
            str = string.Format("{0:F1}bar", _sbyte * 0.1);
            UpdateTextBlock(txtSetupCutDeviation, str);

            // 운전교번
            if (data[82] == (int)CommonCode.SWITCHING.SEQUENTIAL_SWITCHING)
                str = "순차운전";
            else str = "적산교번";
            // Any value other than SEQUENTIAL_SWITCHING shows the integral-shift label.
            UpdateTextBlock(txtSetupSwitching, str);

            // 송풍기 순환 구동시간
            if (data[84] == 0)
                str = Res2Str("unused");
            else str = data[84] + Res2Str("minute");
            // The blower-cycle, ventilation and humidifier fields that follow are single bytes
            // where zero shows unused and other values are minutes or a used flag.
            UpdateTextBlock(txtSetupAirBlowerSwitchingTime, str);

            // 송풍기 순환 정지시간
            if (data[86] == 0)
                str = Res2Str("unused");
            else str = data[86] + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowerSwitchingStopTime, str);

            // 환기기능구동사용여부
            if (data[88] == 0)
                str = Res2Str("unused");
            else str = Res2Str("used");
            UpdateTextBlock(txtSetupUseVentilation, str);

            // 환기작동시간
            if (data[90] == 0)
                str = Res2Str("unused");
            else str = data[90] + Res2Str("minute");
            UpdateTextBlock(txtSetupVentilationRunTime, str);

            // 환기정지시간
            if (data[92] == 0)
                str = Res2Str("unused");
            else str = data[92] + Res2Str("minute");
            UpdateTextBlock(txtSetupVentilationStopTime, str);

            // 가습기능구동사용여부
            if (data[94] == 0)
                str = Res2Str("unused");
            else str = Res2Str("used");
            UpdateTextBlock(txtSetupUseHumi, str);

            // 가습작동시간
            if (data[96] == 0)
                str = Res2Str("unused");
            else str = data[96] + Res2Str("minute");
            UpdateTextBlock(txtSetupHumiRunTime, str);

            // 가습정지시간
            if (data[98] == 0)
                str = Res2Str("unused");
            else str = data[98] + Res2Str("minute");
            UpdateTextBlock(txtSetupHumiStopTime, str);

            // 운전버튼상태
            SetImagePowerButton(imgPower, data[100], (int)CommonCode.STATE.RUN);
            // Both buttons are fed the same byte, data[100], and differ only in the STATE code
            // passed, RUN for power and DEFROST for forced defrost.
            SetImageDefrostButton(imgForcedDefrosting, data[100], (int)CommonCode.STATE.DEFROST);

            // 경보상태
            // 콤프알람
            SetLEDForWarning(data[102], (int)CommonCode.WARNING_STATE.COMP, imgWarnComp);
            // 송풍팬알람
            SetLEDForWarning(data[102], (int)CommonCode.WARNING_STATE.AIRBLOW, imgWarnAirBlower);
            // 분배기OP알람
            SetLEDForWarning(data[102], (int)CommonCode.WARNING_STATE.WARN_OP, imgWarnOP);
            // 실내온도INT알람
            SetLEDForWarning(data[102], (int)CommonCode.WARNING_STATE.WARN_IN, imgWarnINT);
            // 과냉각SC알람
            SetLEDForWarning(data[102], (int)CommonCode.WARNING_STATE.WARN_SC, imgWarnOverCooling);
            // 저압알람
            SetLEDForWarning(data[102], (int)CommonCode.WARNING_STATE.WARN_LP, imgWarnLowPressure);
            // 저압센서알람
            SetLEDForWarning(data[102], (int)CommonCode.WARNING_STATE.WARN_LPSENSOR, imgWarnLowPressureSensor);
            // 고압알람
            SetLEDForWarning(data[102], (int)CommonCode.WARNING_STATE.WARN_HP, imgWarnHighPressure);
            // 고압센서
            SetLEDForWarning(data[101], (int)CommonCode.WARNING_STATE.WARN_HPSENSOR, imgWarnHighPressureSensor);
            // 온도센서
            SetLEDForWarning(data[101], (int)CommonCode.WARNING_STATE.WARN_TPSENSOR, imgWarnTemperSensor);
            // 고온알람
            SetLEDForWarning(data[101], (int)CommonCode.WARNING_STATE.WARN_HT, imgWarnHighTemper);
            // 저온알람
            SetLEDForWarning(data[101], (int)CommonCode.WARNING_STATE.WARN_LT, imgWarnLowTemper);
            // 역상운전
            SetLEDForWarning(data[101], (int)CommonCode.WARNING_STATE.WARN_REVERSE, imgWarnReverse);
            // 저압불안정
            SetLEDForWarning(data[101], (int)CommonCode.WARNING_STATE.WARN_LPUNSTABLE, imgWarnLPUnstable);

            // 출력상태
            // 송풍팬
            SetLEDForSystem(data[104], (int)CommonCode.SYSTEM.AIRBLOWER, imgOutputAirBlower);
            // SV
            SetLEDForSystem(data[104], (int)CommonCode.SYSTEM.SV, imgOutputSV);
            // Comp
            SetLEDForSystem(data[104], (int)CommonCode.SYSTEM.COMP, imgOutputComp);
            // DefrostHeater
            SetLEDForSystem(data[104], (int)CommonCode.SYSTEM.HEATER, imgOutputDefrostHeater);
            // ChamberHeater
            SetLEDForSystem(data[104], (int)CommonCode.SYSTEM.CHAMBER_HEATER, imgOutputHeater);
            // 환기
            SetLEDForSystem(data[104], (int)CommonCode.SYSTEM.VENTILATION, imgOutputVentilation);
            // 응축팬1
            SetLEDForSystem(data[104], (int)CommonCode.SYSTEM.CONDENSOR_FAN_1, imgOutputCondensor1);
            // 응축팬2
            SetLEDForSystem(data[106], (int)CommonCode.SYSTEM.CONDENSOR_FAN_2, imgOutputCondensor2);
            // 도어가습
            SetLEDForSystem(data[104], (int)CommonCode.SYSTEM.DOOR_HUMIDITY, imgOutputDoorHumi);

            // The LED calls above pair warning bytes data[102] and data[101] with WARNING_STATE
            // codes, and output byte data[104] with SYSTEM codes, except condensor fan 2, which
            // reads data[106]. The animations here are driven from data[104] alone; defrost runs
            // when either the heater or the hot-gas bit is set.
            if ((data[104] & (int)CommonCode.SYSTEM.HEATER) > 0 || (data[104] & (int)CommonCode.SYSTEM.HOTGAS) > 0)
                this.UpdateAnimation(ani, "Defrost", true);
            else this.UpdateAnimation(ani, "Defrost", false);

            // The solenoid valve animation follows only the SV output bit.
            if ((data[104] & (int)CommonCode.SYSTEM.SV) > 0)
                this.UpdateAnimation(ani, "SolenoidValve", true);
            else this.UpdateAnimation(ani, "SolenoidValve", false);

            // Compressor and condensor animate together from the compressor bit; the condensor-fan
            // bits do not affect this animation.
            if ((data[104] & (int)CommonCode.SYSTEM.COMP) > 0)
            {
                this.UpdateAnimation(ani, "Compressor", true);
                this.UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Compressor", false);
                this.UpdateAnimation(ani, "Condensor", false);
            }

            // Pipe flow animates when either the solenoid valve or the compressor output is on.
            if ((data[104] & (int)CommonCode.SYSTEM.SV) > 0 || (data[104] & (int)CommonCode.SYSTEM.COMP) > 0)
                this.UpdateAnimation(ani, "Pipe", true);
            else this.UpdateAnimation(ani, "Pipe", false);

            // Evaporator animation follows the air-blower output bit.
            if ((data[104] & (int)CommonCode.SYSTEM.AIRBLOWER) > 0)
                this.UpdateAnimation(ani, "Evaporator", true);
            else this.UpdateAnimation(ani, "Evaporator", false);

            // 실온
            temp_data[0] = data[110];
            // Room temperature is always decoded, signed and scaled by 0.1, and dVal also becomes
            // the temperature graph point.
            temp_data[1] = data[109];
            _int16 = BitConverter.ToInt16(temp_data, 0);
            dVal = _int16 * 0.1;
            str = string.Format("{0:F1}℃", dVal);
            UpdateTextBlock(txtCurTemper, str);

            // 고압
            if(data[126] > 0)
            {
                // High pressure is decoded only when the HP sensor flag in data[126] is non-zero;
                // otherwise txtCurHighPressure keeps its previous text while its row is collapsed.
                temp_data[0] = data[112];
                temp_data[1] = data[111];
                _int16 = BitConverter.ToInt16(temp_data, 0);
                dVal1 = _int16 * 0.1;
                str = string.Format("{0:F1}bar", dVal1);
                UpdateTextBlock(txtCurHighPressure, str);
                ShowSensorRowDefinition(rdfHP, true);
            }
            else
            {
                ShowSensorRowDefinition(rdfHP, false);
            }

            // 저압
            if (data[128] > 0)
            {
                // Low pressure follows the same pattern using the LP sensor flag in data[128].
                temp_data[0] = data[114];
                temp_data[1] = data[113];
                _int16 = BitConverter.ToInt16(temp_data, 0);
                dVal2 = _int16 * 0.1;
                str = string.Format("{0:F1}bar", dVal2);
                UpdateTextBlock(txtCurLowPressure, str);
                ShowSensorRowDefinition(rdfLP, true);
            }
            else
            {
                ShowSensorRowDefinition(rdfLP, false);
            }

            // 콤프 누적운전시간
            temp_data[0] = data[116];
            // Accumulated run times are unsigned 16-bit hour counts, so each one tops out at 65535
            // hours.
            temp_data[1] = data[115];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            str = _uint16 + Res2Str("hours");
            UpdateTextBlock(txtCompAccumTime, str);

            // 가열 누적운전시간
            temp_data[0] = data[118];
            temp_data[1] = data[117];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            str = _uint16 + Res2Str("hours");
            UpdateTextBlock(txtHeatingAccumTime, str);

            // 응축팬1 누적운전시간
            temp_data[0] = data[120];
            temp_data[1] = data[119];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            str = _uint16 + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan1AccumTime, str);

            // 응축팬2 누적운전시간
            temp_data[0] = data[122];
            temp_data[1] = data[121];
            _uint16 = BitConverter.ToUInt16(temp_data, 0);
            str = _uint16 + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan2AccumTime, str);

            // 비례제어 비례대 보정
            temp_data[0] = data[124];
            temp_data[1] = data[123];
            // Proportion calibration is a signed whole percent with no scaling; 0xFFCE reads as
            // -50%.
            _int16 = BitConverter.ToInt16(temp_data, 0);
            UpdateTextBlock(txtSetupProportionCal, string.Format("{0}%", _int16));

            // HP감지 127번 보고 HP 센서 쓰는지를 판단.    
            if (data[126] > 0)
            {
                // data[126] is checked again here to set the usage text and add the HP series to
                // bGraph, so within one frame the current-value row and the graph agree on whether
                // HP is in use.
                UpdateTextBlock(txtSetupUseHPSensor, Res2Str("used"));
                bGraph |= (byte)CommonCode.REALTIME_GRAPH_ITEM.HP;
            }
            else UpdateTextBlock(txtSetupUseHPSensor, Res2Str("unused"));

            // LP 센서 사용여부
            if (data[128] > 0)
            {
                // The same for data[128] and the LP series.
                UpdateTextBlock(txtSetupUseLPSensor, Res2Str("used"));
                bGraph |= (byte)CommonCode.REALTIME_GRAPH_ITEM.LP;
            }
            else UpdateTextBlock(txtSetupUseLPSensor, Res2Str("unused"));

            // 원격정지 깜박거림 제어
            if(data[130] > 0)
            {
                // The timer is enabled only when it is off, so repeated frames do not restart its
                // interval and the blink stays regular.
                if (tFlickerRemoteStop.IsEnabled == false)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // Disabling also hides the label, so it is not left visible from the middle of a
                // blink.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // Only a controller whose ProtocolKey equals this exact string gets input 6 handling:
            // the role comes from data[52] and the setup button is made visible. For other keys
            // neither the label nor the button is touched here.
            if (controller.ProtocolKey == "RKUC110RV160001")
            {
                if(data[52] == 0)
                {
                    str = "RM";
                    UpdateTextBlock(txtInput6Name, "RM 감지시간");
                }
                else if (data[52] == 1)
                {
                    str = Res2Str("defrost");
                    UpdateTextBlock(txtInput6Name, "제상 감지시간");
                }
                else
                {
                    // Codes other than 0 and 1 show a fixed Unknown label for both the value and
                    // the row name.
                    str = "Unknown";
                    UpdateTextBlock(txtInput6Name, "Unknown 감지시간");
                }
                UpdateTextBlock(txtSetupInput6, str);
                ShowControl(btnSetupInput6, true);
            }
            // Runs last so the graph receives the values decoded in this call; bGraph keeps the
            // zero dVal1 and dVal2 of unused sensors off the plot.
            UpdateRealtimeGraph(dVal, dVal1, dVal2, bGraph);
        }

        /// <summary>
        /// Always queued with BeginInvoke, even when already on the UI thread, so the point is
        /// added after the current work finishes and the collections are touched only on the
        /// plotter's dispatcher.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, byte bGraph)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, bGraph });
        }

        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, byte bGraph)
        {
            // One timestamp is used for all three new points, so points added together line up on
            // the time axis.
            DateTime now = DateTime.Now;
            try {
                // Removes points from the front while they are older than the window; the loop
                // stops at the first recent point because points are appended in rising time
                // order. RealtimeGraphWidth is multiplied by 60 to get seconds, so a width of 10
                // keeps 600 seconds.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)    // 설정값을 시간단위로
                        rtgraph_col1.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }

                // HP and LP are trimmed separately because they can have gaps while their sensors
                // were off and so may start at different times.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)    // 설정값을 시간단위로
                        rtgraph_col2.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col3[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)    // 설정값을 시간단위로
                        rtgraph_col3.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }

                // If the newest temperature point is not older than now, the whole update is
                // dropped, HP and LP included, which keeps each series strictly increasing in time
                // even if the clock steps back.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date) return;
                }

                // The temperature point is added on every update that passes the time check.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                // HP and LP points are added only when UpdateUI set their bits, so a disabled
                // sensor leaves a gap rather than a line at zero.
                if ((bGraph & (int)CommonCode.REALTIME_GRAPH_ITEM.HP) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
                if ((bGraph & (int)CommonCode.REALTIME_GRAPH_ITEM.LP) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
            }
            catch (Exception e)
            {
                // Any failure while trimming or adding is logged and swallowed, so one bad update
                // does not stop later ones.
                Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        #region EventHandler
        /// <summary>
        /// Set temperature uses a factor of 10, matching the 0.1 scale UpdateUI applies. The hint
        /// text and the numeric limits -40 and 40 are passed separately, so both have to be changed
        /// together when the range changes.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (int)DATA_ID.ID_SETUP_TEMPER, 10, "범위:-40.0~40.0℃", -40, 40);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", (int)DATA_ID.ID_SETUP_COOLING_DEV, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", (int)DATA_ID.ID_SETUP_HEATING_DEV, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHighPressure_Click(object sender, RoutedEventArgs e)
        {
            // Most numeric settings from here on use ParameterSetupControllerValue, which, unlike
            // SetupControllerValue, is also handed the controller.
            ParameterSetupControllerValue(controller, Res2Str("set_hp"), txtSetupHighPressure.Text, "bar", (int)DATA_ID.ID_SETUP_HIGH_PRESSURE, 10, "범위:10.0~30.0bar", 10, 30);
        }

        private void btnSetupDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, Res2Str("set_dev"), txtSetupDeviation.Text, "bar", (int)DATA_ID.ID_SETUP_DEVIATION, 10, "범위:0.1~9.9bar", 0.1, 9.9);
        }

        private void btnSetupCutLowPressure_Click(object sender, RoutedEventArgs e)
        {
            // Passes -11 as the unused value, the same marker UpdateUI shows as unused, and
            // compares recent_data[5] with it to tell the dialog whether the setting is currently
            // unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_cut"), txtSetupCutLowPressure.Text, "bar", (int)DATA_ID.ID_SETUP_CUT_LOW_PRESSURE, 10, "범위:-1.0~10.0bar", -1, 10, true, -11, Res2Str("unused"), controller.recent_data[5] == -11);
        }

        private void btnSetupDefrostingCycle_Click(object sender, RoutedEventArgs e)
        {
            // Factor 1 because the cycle is a whole number of hours, as UpdateUI displays it.
            ParameterSetupControllerValue(controller, Res2Str("defrost_cycle"), txtSetupDefrostingCycle.Text, "시", (int)DATA_ID.ID_SETUP_DEFROSTING_CYCLE, 1, "범위:0~24시", 0, 24);
        }

        private void btnSetupDefrostingTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, Res2Str("defrost_time"), txtSetupDefrostingTime.Text, Res2Str("minute"), (int)DATA_ID.ID_SETUP_DEFROSTING_TIME, 1, "범위:1~360분", 1, 360);
        }

        private void btnSetupDefrostingType_Click(object sender, RoutedEventArgs e)
        {
            // List settings build pairs of code and label and pass the current code from
            // recent_data so the dialog can show the present choice.
            ListValueItems items = new ListValueItems();
            items.Add((int)CommonCode.DEFROST_TYPE.NATURAL, Res2Str("natural"));
            items.Add((int)CommonCode.DEFROST_TYPE.HEATER, Res2Str("heater"));
            items.Add((int)CommonCode.DEFROST_TYPE.HOTGAS, Res2Str("hotgas"));
            items.Add((int)CommonCode.DEFROST_TYPE.COMP_RUN_TIME, Res2Str("comp_run_time"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[(int)STATE.DEFROST_TYPE], (int)DATA_ID.ID_SETUP_DEFROSTING_TYPE, true, items);
        }

        private void btnSetupDefrostingNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, Res2Str("cooling_delay_after_defrost"), txtSetupDefrostingNCoolingDelay.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_DEFROSTING_N_COOLING_DELAY, 1, "범위:0~600초", 0, 600);
        }

        private void btnSetupDefrostingNAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, Res2Str("airblow_delay_after_defrost"), txtSetupDefrostingNAirBlowDelay.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_DEFROSTING_N_AIRBLOW_DELAY, 1, "범위:0~600초", 0, 600);
        }

        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃", (int)DATA_ID.ID_SETUP_TEMPER_CAL, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, Res2Str("hp_cal"), txtSetupHPCal.Text, "bar", (int)DATA_ID.ID_SETUP_HP_CAL, 10, "범위:-9.9~9.9bar", -9.9, 9.9);
        }

        private void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, Res2Str("lp_cal"), txtSetupLowPressureCal.Text, "bar", (int)DATA_ID.ID_SETUP_LP_CAL, 10, "범위:-9.9~9.9bar", -9.9, 9.9);
        }

        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            // Zero is the unused marker for these second counts, matching the zero check UpdateUI
            // applies to this field.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_RETURN_POWER_CUT, 1, "범위:1~100초", 1, 100, true, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.RETURN_POWER_CUT] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_STOP_DELAY, 1, "범위:1~100초", 1, 100, true, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.STOP_DELAY] == 0);
        }

        private void btnSetupLPUrgent_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLPUrgent.Text, "bar", (int)DATA_ID.ID_SETUP_LP_URGENT, 10, "범위:-1.0~35.0bar", -1, 35, true, -11, Res2Str("unused"), controller.recent_data[(int)STATE.URGENT_LP] == -11);
        }

        private void btnSetupLPUrgentDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, Res2Str("lp_alarm_delay"), txtSetupLPUrgentDelay.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_LP_URGENT_DELAY, 1, "범위:0~600초", 0, 600);
        }

        private void btnSetupHPUrgent_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupHPUrgent.Text, "bar", (int)DATA_ID.ID_SETUP_HP_URGENT, 10, "범위:-1.0~35.0bar", -1, 35, true, -11, Res2Str("unused"), controller.recent_data[(int)STATE.URGENT_HP] == -11);
        }

        private void btnSetupLPUnstableCount_Click(object sender, RoutedEventArgs e)
        {
            // The unit passed is the same literal count suffix UpdateUI appends to this field.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupLPUnstableCount.Text, "회", (int)DATA_ID.ID_SETUP_LP_UNSTABLE_COUNT, 1, "범위:1~20회", 1, 20, true, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.UNSTABLE_LP] == 0);
        }

        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add((int)CommonCode.STEP_VALUE.STEP1, Res2Str("step1"));
            items.Add((int)CommonCode.STEP_VALUE.STEP2, Res2Str("step2"));
            items.Add((int)CommonCode.STEP_VALUE.PROPORTION, Res2Str("proportion"));
            // The choices are two step codes and proportional control.
            SetupControllerListValue(Res2Str("step"), controller.recent_data[(int)STATE.STEP], (int)DATA_ID.ID_SETUP_STEP, true, items);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add((int)CommonCode.AIRBLOWTYPE.MANUAL, Res2Str("manual"));
            items.Add((int)CommonCode.AIRBLOWTYPE.AUTO, Res2Str("auto"));
            items.Add((int)CommonCode.AIRBLOWTYPE.MIXING, Res2Str("mixing"));
            // The fourth argument is false here, as it is for the ventilation and humidifier
            // lists, while the other lists pass true.
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[(int)STATE.AIRBLOW_TYPE], (int)DATA_ID.ID_SETUP_AIRBLOW_TYPE, false, items);
        }

        private void btnSetupCompDriveTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay"), txtSetupCompDriveTime.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_COMP_DRIVE_TIME, 1, "범위:1~100초", 1, 100, true, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.COMP_DRIVE_TIME] == 0);
        }

        private void btnSetupCompStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupCompStopTime.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_COMP_STOP_TIME, 1, "범위:1~600초", 1, 600, true, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.COMP_STOP_TIME] == 0);
        }

        private void btnSetupInput6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add((int)CommonCode.INPUT_6.RM, "RM");
            items.Add((int)CommonCode.INPUT_6.DEFROST, Res2Str("defrost"));
            // The button for this handler is made visible by UpdateUI only for one protocol key.
            SetupControllerListValue(Res2Str("input_6"), controller.recent_data[(int)STATE.INPUT_6], (int)DATA_ID.ID_SETUP_INPUT_6, true, items);
        }

        private void btnSetupHighTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            // -411 is the unused marker, matching the threshold UpdateUI uses for both temperature
            // alarms.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperUrgent.Text, "℃", (int)DATA_ID.ID_SETUP_HIGH_TEMPER_URGENT, 10, "범위:-40.0~60.0℃", -40, 60, true, -411, Res2Str("unused"), controller.recent_data[(int)STATE.URGENT_HIGH_TEMPER] == -411);
        }

        private void btnSetupLowTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperUrgent.Text, "℃", (int)DATA_ID.ID_SETUP_LOW_TEMPER_URGENT, 10, "범위:-40.0~60.0℃", -40, 60, true, -411, Res2Str("unused"), controller.recent_data[(int)STATE.URGENT_LOW_TEMPER] == -411);
        }

        private void btnSetupAirBlowAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blow_alarm_time"), txtSetupAirBlowAlarmTime.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_AIRBLOW_ALARM_TIME, 1, "범위:1~360초", 1, 360, true, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.AIRBLOW_ALARM_TIME] == 0);
        }

        private void btnSetupCompAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarmTime.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_COMP_ALARMTIME, 1, "범위:1~360초", 1, 360, true, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.COMP_ALARM_TIME] == 0);
        }

        private void btnSetupINTAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm_time"), txtSetupINTAlarmTime.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_INT_ALARM_TIME, 1, "범위:1~360초", 1, 360, true, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.INT_ALARM_TIME] == 0);
        }

        private void btnSetupOPReverseSensingTime_Click(object sender, RoutedEventArgs e)
        {
            // The title comes from txtInput4Name, which UpdateUI sets from the current input 4
            // role, so the dialog names OP or reverse-phase sensing to match.
            SetupControllerValue_SingleMatchedValue(txtInput4Name.Text, txtSetupOPReverseSensingTime.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_OP_REVERSE_TIME, 1, "범위:1~360초", 1, 360, true, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.OP_REVERSE_SENSING_TIME] == 0);
        }

        private void btnSetupOverCoolingDoorSensingTime_Click(object sender, RoutedEventArgs e)
        {
            // Likewise, the input 5 title follows the supercooling or door label in txtInput5Name.
            SetupControllerValue_SingleMatchedValue(txtInput5Name.Text, txtSetupOverCoolingDoorSensingTime.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_OVERCOOLING_DOOR_TIME, 1, "범위:1~360초", 1, 360, true, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.OVERCOOLING_DOOR_SENSING_TIME] == 0);
        }

        private void btnSetupRMAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            // The input 6 title follows txtInput6Name, which changes from its XAML text only for
            // the protocol key checked in UpdateUI.
            SetupControllerValue_SingleMatchedValue(txtInput6Name.Text, txtSetupRMAlarmTime.Text, Res2Str("sec"), (int)DATA_ID.ID_SETUP_INPUT6_TIME, 1, "범위:1~360초", 1, 360, true, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.INPUT_6_SENSING_TIME] == 0);
        }

        private void btnSetupInput4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add((int)CommonCode.INPUT_4.OP, "OP");
            items.Add((int)CommonCode.INPUT_4.RP, Res2Str("rp"));
            SetupControllerListValue(Res2Str("input_4"), controller.recent_data[(int)STATE.INPUT_4], (int)DATA_ID.ID_SETUP_INPUT_4, true, items);
        }

        private void btnSetupInput5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add((int)CommonCode.INPUT_5.SUPERCOOLING, Res2Str("supercooling"));
            items.Add((int)CommonCode.INPUT_5.DOOR, Res2Str("door"));
            SetupControllerListValue(Res2Str("input_5"), controller.recent_data[(int)STATE.INPUT_5], (int)DATA_ID.ID_SETUP_INPUT_5, true, items);
        }

        private void btnSetupCutDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(controller, Res2Str("cut_dev"), txtSetupCutDeviation.Text, "bar", (int)DATA_ID.ID_SETUP_CUT_DEVIATION, 10, "범위:0.1~9.9bar", 0.1, 9.9);
        }

        private void btnSetupSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add((int)CommonCode.SWITCHING.SEQUENTIAL_SWITCHING, Res2Str("sequencial_switching"));
            items.Add((int)CommonCode.SWITCHING.INTEGRAL_SHIFT, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("switching_op"), controller.recent_data[(int)STATE.SWITCHING_OP], (int)DATA_ID.ID_SETUP_SWITCHING, true, items);
        }

        private void btnSetupAirBlowerSwitchingTime_Click(object sender, RoutedEventArgs e)
        {
            // The blower, ventilation and humidifier time handlers pass false for the flag that
            // the alarm and delay handlers pass as true.
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower_mixing_start_time"), txtSetupAirBlowerSwitchingTime.Text, Res2Str("minute"), (int)DATA_ID.ID_SETUP_AIRBLOWER_SWITCHING_TIME, 1, "범위:1~60분", 1, 60, false, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.AIRBLOWER_SWITCHING_RUN_TIME] == 0);
        }

        private void btnSetupAirBlowerSwitchingStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower_mixing_stop_time"), txtSetupAirBlowerSwitchingStopTime.Text, Res2Str("minute"), (int)DATA_ID.ID_SETUP_AIRBLOWER_SWITCHING_STOP_TIME, 1, "범위:1~60분", 1, 60, false, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.AIRBLOWER_SWITCHING_STOP_TIME] == 0);
        }

        private void btnSetupUseVentilation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_ventilation"), controller.recent_data[(int)STATE.USE_VENTILATION], (int)DATA_ID.ID_SETUP_USE_VENTILATION, false, items);
        }

        private void btnSetupVentilationRunTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("ventilation_run_time"), txtSetupVentilationRunTime.Text, Res2Str("minute"), (int)DATA_ID.ID_SETUP_VENTILATION_RUN_TIME, 1, "범위:1~60분", 1, 60, false, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.VENTILATION_RUNNING_TIME] == 0);
        }

        private void btnSetupVentilationStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("ventilation_stop_time"), txtSetupVentilationStopTime.Text, Res2Str("minute"), (int)DATA_ID.ID_SETUP_VENTILATION_STOP_TIME, 1, "범위:1~60분", 1, 60, false, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.VENTILATION_STOP_TIME] == 0);
        }

        private void btnSetupUseHumi_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_humidify"), controller.recent_data[(int)STATE.USE_HUMIDITY], (int)DATA_ID.ID_SETUP_USE_HUMI, false, items);
        }

        private void btnSetupHumiRunTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_run_time"), txtSetupHumiRunTime.Text, Res2Str("minute"), (int)DATA_ID.ID_SETUP_HUMIDITY_RUN_TIME, 1, "범위:1~60분", 1, 60, false, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.HUMIDITY_RUNNING_TIME] == 0);
        }

        private void btnSetupHumiStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_stop_time"), txtSetupHumiStopTime.Text, Res2Str("minute"), (int)DATA_ID.ID_SETUP_HUMIDITY_STOP_TIME, 1, "범위:1~60분", 1, 60, false, (int)0, Res2Str("unused"), controller.recent_data[(int)STATE.HUMIDITY_STOP_TIME] == 0);
        }

        private void btnSetupProportionCal_Click(object sender, RoutedEventArgs e)
        {
            // The range is -50 to 50 in whole percent with factor 1, matching the unscaled signed
            // value UpdateUI shows.
            ParameterSetupControllerValue(controller, Res2Str("proportion_cal"), txtSetupProportionCal.Text, "%", (int)DATA_ID.ID_SETUP_PROPORTION_CAL, 1, "범위:-50~50%", -50, 50);
        }

        private void btnSetupUseHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Sensor choices are 0 for unused and 1 for used, while UpdateUI treats any non-zero
            // flag as used.
            SetupControllerListValue(Res2Str("hp_sensor"), controller.recent_data[(int)STATE.USE_HP_SENSOR], (int)DATA_ID.ID_SETUP_USE_HP_SENSOR, true, items);
        }

        private void btnSetupUseLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("lp_sensor"), controller.recent_data[(int)STATE.USE_LP_SENSOR], (int)DATA_ID.ID_SETUP_USE_LP_SENSOR, true, items);
        }

        #endregion

        /// <summary>
        /// Requires a controller because the current run state is taken from its recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // 운전/정지
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Power and forced defrost both go through ID_SETUP_POWER with the same run-state word
            // from recent_data, cast to ushort; they differ only in the state code passed.
            this.SetupChangePowerValue((int)DATA_ID.ID_SETUP_POWER, (ushort)controller.recent_data[(int)STATE.RUN], (int)CommonCode.STATE.RUN);
        }

        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // 강제제상
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Uses the same data id and state word as the power button, with the DEFROST code cast
            // to byte.
            this.SetupChangeDefrostValue((int)DATA_ID.ID_SETUP_POWER, (ushort)controller.recent_data[(int)STATE.RUN], (byte)CommonCode.STATE.DEFROST);
        }
        #region BaseDetailView을(를) 통해 상속됨
        /// <summary>
        /// Returns the view to an idle look: the animation is stopped, every LED gets a zero value,
        /// the two buttons get the UNKNOW state and the text fields are emptied. The graph
        /// collections and the remote-stop timer are not touched, so plotted history remains.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            // Warning LEDs are reset through SetLEDForSystem with both numbers 0, the same call
            // used for the output LEDs, rather than SetLEDForWarning.
            SetLEDForSystem(0, 0, imgWarnComp);                 // 0 콤프알람
            SetLEDForSystem(0, 0, imgWarnAirBlower);            // 1 송풍팬알람
            SetLEDForSystem(0, 0, imgWarnOP);                   // 2 분배기OP알람
            SetLEDForSystem(0, 0, imgWarnINT);                  // 3 실내온도INT알람
            SetLEDForSystem(0, 0, imgWarnOverCooling);          // 4 과냉각SC알람
            SetLEDForSystem(0, 0, imgWarnLowPressure);          // 5 저압알람
            SetLEDForSystem(0, 0, imgWarnLowPressureSensor);    // 6 저압센서알람
            SetLEDForSystem(0, 0, imgWarnHighPressure);         // 7 고압알람
            SetLEDForSystem(0, 0, imgWarnHighPressureSensor);   // 8 고압센서알람
            SetLEDForSystem(0, 0, imgWarnTemperSensor);         // 9 온도센서알람
            SetLEDForSystem(0, 0, imgWarnHighTemper);           // 10 고온알람
            SetLEDForSystem(0, 0, imgWarnLowTemper);            // 11 저온알람
            SetLEDForSystem(0, 0, imgWarnReverse);              // 12 역상운전
            SetLEDForSystem(0, 0, imgWarnLPUnstable);           // 13 저압불안정

            SetLEDForSystem(0, 0, imgOutputAirBlower);              // 출력상태 0 송풍팬
            SetLEDForSystem(0, 0, imgOutputSV);                     // 1 SV
            SetLEDForSystem(0, 0, imgOutputComp);                   // 2 Comp
            SetLEDForSystem(0, 0, imgOutputDefrostHeater);          // 3 DefrostHeater
            SetLEDForSystem(0, 0, imgOutputHeater);                 // 4 ChamberHeater
            SetLEDForSystem(0, 0, imgOutputVentilation);            // 5 환기
            SetLEDForSystem(0, 0, imgOutputCondensor1);             // 6 응축팬1
            SetLEDForSystem(0, 0, imgOutputCondensor2);             // 7 응축팬2
            SetLEDForSystem(0, 0, imgOutputDoorHumi);               // 8 도어가습




            // 누적운전시간
            UpdateTextBlock(txtCompAccumTime, "");
            // 가열 누적운전시간
            UpdateTextBlock(txtHeatingAccumTime, "");
            // 응축팬1 누적운전시간
            UpdateTextBlock(txtCondensorFan1AccumTime, "");
            // 응축팬2 누적운전시간
            UpdateTextBlock(txtCondensorFan2AccumTime, "");

            // 실온
            UpdateTextBlock(txtCurTemper, "");
            // 고압
            UpdateTextBlock(txtCurHighPressure, "");
            // 저압
            UpdateTextBlock(txtCurLowPressure, "");

            UpdateTextBlock(txtSetupTemper, "");

            // 냉각편차
            UpdateTextBlock(txtSetupCoolingDeviation, "");

            // 가열편차
            UpdateTextBlock(txtSetupHeatingDeviation, "");

            // 고압설정치
            UpdateTextBlock(txtSetupHighPressure, "");

            // 고압 압력 편차
            UpdateTextBlock(txtSetupDeviation, "");

            // 저압차단
            UpdateTextBlock(txtSetupCutLowPressure, "");


            // 제상주기
            UpdateTextBlock(txtSetupDefrostingCycle, "");

            // 제상시간
            UpdateTextBlock(txtSetupDefrostingTime, "");

            // 제상방식
            UpdateTextBlock(txtSetupDefrostingType, "");

            // 제상후냉각지연
            UpdateTextBlock(txtSetupDefrostingNCoolingDelay, "");

            // 제상후송풍지연
            UpdateTextBlock(txtSetupDefrostingNAirBlowDelay, "");

            // 온도보정
            UpdateTextBlock(txtSetupTemperCal, "");

            // 고압보정
            UpdateTextBlock(txtSetupHPCal, "");

            // 저압보정
            UpdateTextBlock(txtSetupLowPressureCal, "");

            // 복귀시차단
            UpdateTextBlock(txtSetupReturnPowerCut, "");

            // 정지딜레이
            UpdateTextBlock(txtSetupStopDelay, "");

            // 저압경보
            UpdateTextBlock(txtSetupLPUrgent, "");

            // 저압지연
            UpdateTextBlock(txtSetupLPUrgentDelay, "");

            // 고압경보
            UpdateTextBlock(txtSetupHPUrgent, "");

            // 저압불안정
            UpdateTextBlock(txtSetupLPUnstableCount, "");

            // 생각방식
            UpdateTextBlock(txtSetupStep, "");

            // 송풍방식
            UpdateTextBlock(txtSetupAirBlowType, "");

            // 콤프 구동시간
            UpdateTextBlock(txtSetupCompDriveTime, "");

            // 정지시 펌프다운시간
            UpdateTextBlock(txtSetupCompStopTime, "");

            // 고온경보
            UpdateTextBlock(txtSetupHighTemperUrgent, "");

            // 저온경보
            UpdateTextBlock(txtSetupLowTemperUrgent, "");

            // 송풍경보시간
            UpdateTextBlock(txtSetupAirBlowAlarmTime, "");
            // 압축기경보시간
            UpdateTextBlock(txtSetupCompAlarmTime, "");
            // INT경보시간
            UpdateTextBlock(txtSetupINTAlarmTime, "");
            // OP역상감지시간
            UpdateTextBlock(txtSetupOPReverseSensingTime, "");
            // 과냉각/도어감지시간
            UpdateTextBlock(txtSetupOverCoolingDoorSensingTime, "");
            // RM경보시간
            UpdateTextBlock(txtSetupRMAlarmTime, "");

            // 입력4
            UpdateTextBlock(txtSetupInput4, "");
            // 입력5
            UpdateTextBlock(txtSetupInput5, "");

            // Cut편차
            UpdateTextBlock(txtSetupCutDeviation, "");

            // 운전교번
            UpdateTextBlock(txtSetupSwitching, "");

            // 송풍기 순환 구동시간
            UpdateTextBlock(txtSetupAirBlowerSwitchingTime, "");

            // 송풍기 순환 정지시간
            UpdateTextBlock(txtSetupAirBlowerSwitchingStopTime, "");

            // 환기기능구동사용여부
            UpdateTextBlock(txtSetupUseVentilation, "");

            // 환기작동시간
            UpdateTextBlock(txtSetupVentilationRunTime, "");

            // 환기정지시간
            UpdateTextBlock(txtSetupVentilationStopTime, "");

            // 가습기능구동사용여부
            UpdateTextBlock(txtSetupUseHumi, "");

            // 가습작동시간
            UpdateTextBlock(txtSetupHumiRunTime, "");

            // 가습정지시간
            UpdateTextBlock(txtSetupHumiStopTime, "");
            // 운전버튼상태
            SetImagePowerButton(imgPower, 0, (int)CommonCode.STATE.UNKNOW);
            // Both buttons are given a zero value with the UNKNOW state, so neither shows running
            // or defrosting until the next frame.
            SetImageDefrostButton(imgForcedDefrosting, 0, (int)CommonCode.STATE.UNKNOW);
        }


        #endregion
    }
}
