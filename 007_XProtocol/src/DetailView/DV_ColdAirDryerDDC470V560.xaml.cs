/*
 * Shows the live state of a cold air dryer controller in a WPF detail view and sends parameter
 * changes back to it. UpdateUI takes one raw status frame and decodes its two-byte words into
 * setup texts, warning and output LEDs, equipment animations and two realtime graph series.
 * UpdateRealtimeGraphCall then trims those series to a time window on the plotter's dispatcher.
 * Each button handler pairs a parameter address with the matching current value in
 * controller.recent_data and passes both to base-class setup dialogs. Throughout, address 200+n
 * goes with recent_data[n], and UpdateUI reads that word's high byte at data[3+2n] and its low
 * byte at data[4+2n]. InitializeUI blanks what UpdateUI fills.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.DDC470_ColdAirDryer_V52;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ColdAirDryerDDC470V560.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ColdAirDryerDDC470V560 : BaseDetailView
    {
        #region Fields

        /// <summary>
        /// Temperature series of the realtime graph (legend key "temper" in Init). Each item holds
        /// a timestamp and the value decoded from data[29..30]. Only UpdateRealtimeGraphCall
        /// changes it, on the plotter's dispatcher and always together with rtgraph_col2, so both
        /// series hold the same timestamps.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Humidity series plotted next to rtgraph_col1. Items are added and trimmed in the same
        /// pass as the temperature series, so its count and dates track that series.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// One-second timer that blinks the pause panel. UpdateUI enables it while bit 0x80 of
        /// data[92] is set and disables it otherwise. The Unloaded handler added in Init stops it
        /// once the view leaves the tree.
        /// </summary>
        private DispatcherTimer tFlickerPause;
        /// <summary>
        /// Border styles for the cooling and heating indicators, fetched from the view's resources
        /// in Init, with one picked by SetStateCall on each update. If a resource key is missing,
        /// the as-cast leaves null here and the border is given no style.
        /// </summary>
        private Style statusOnStyle = null;
        private Style statusOffStyle = null;

        /// <summary>
        /// Signature used to marshal the two graph values onto the plotter's dispatcher through
        /// BeginInvoke in UpdateRealtimeGraph.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        #endregion

        #region Constructor

        /// <summary>
        /// [기본 생성자]
        /// 이 구문의 호출로 인해 일부 기능에 제약이 발생될 수 있음.
        /// UI 관련 기능 테스트를 목적으로 하는 경우에만 사용 할 것.
        /// </summary>
        public DV_ColdAirDryerDDC470V560()
        {
            // Named elements exist only after InitializeComponent, so it must run before Init
            // touches the plotter, timer and styles. This constructor never assigns controller, so
            // handlers that read controller.recent_data cannot work on an instance built this way.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// [기본 생성자]
        /// </summary>
        public DV_ColdAirDryerDDC470V560(Controller ctrl, string controllerName)
        {
            // InitializeComponent comes first because the UpdateTextBlock call below needs
            // txtDetailController to exist.
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

			

            // Kept for the button handlers, which read controller.recent_data for current values;
            // imgPower_MouseUp and ChangeClock are the only handlers that test it for null.
            controller = ctrl;
			
            Init();
        }


        #endregion

        #region Methods

        /// <summary>
        /// 초기화 루틴
        /// </summary>
        void Init()
        {
            

            // Built once per view. Each tick flips stkPause, so while the timer is enabled the
            // panel is shown for one second and hidden for the next. Stopping it on Unloaded keeps
            // it from firing for a view that is no longer displayed.
            tFlickerPause = new System.Windows.Threading.DispatcherTimer();
            tFlickerPause.Interval = new TimeSpan(0, 0, 1);
            tFlickerPause.Tick += new EventHandler(tFlickerPause_Tick);
            Unloaded += (s, e) => tFlickerPause.Stop();

            // The first color goes to the temperature line and the second to the humidity line.
            // The index order must match the two AddLineGraph calls below.
            Color[] graph_color = new Color[] { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each line graph reads its own collection through CreateRealtimeGraphDataSource, and
            // its legend label comes from the "temper" or "humi" key.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), graph_color[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), graph_color[1], 2, Res2Str("humi"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            

            // Looked up once here, so SetStateCall only swaps style references on each frame.
            statusOnStyle = (this.Resources["StateON"] as Style);
            statusOffStyle = (this.Resources["StateOFF"] as Style);

            // Both indicator borders start visible; after this their on/off look changes only
            // through SetState.
            ShowControl(bdCooling, true);
            ShowControl(bdHeating, true);
            
        }

        //----------------------


        protected EnumerableDataSource<RealtimeGraphItem>
            CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the given collection directly. UpdateRealtimeGraphCall later adds and removes
            // items in that same collection, and this source reads from it.
            EnumerableDataSource<RealtimeGraphItem> ds_rates2 =
                new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X values are the item timestamps converted by dateAxis to the plotter's double
            // scale; Y is the stored Rate unchanged.
            ds_rates2.SetXMapping(ci => (double)dateAxis.ConvertToDouble(ci.Date));
            ds_rates2.SetYMapping(ci => ci.Rate);

            return ds_rates2;
        }

        void tFlickerPause_Tick(object sender, EventArgs e)
        {
            // Any visibility other than Visible counts as hidden, so whatever the panel's state,
            // the next tick shows it and the tick after hides it.
            if (stkPause.Visibility == System.Windows.Visibility.Visible)
                ShowControl(stkPause, false);
            else
                ShowControl(stkPause, true);
        }

        private void SetState(Border bd, bool bState)
        {
            // When the caller is not on the border's dispatcher thread, SetStateCall is queued
            // with BeginInvoke. In that case the style changes later, not before this method
            // returns.
            if (bd.CheckAccess())
                this.SetStateCall(bd, bState);
            else
                bd.Dispatcher.BeginInvoke(new Action<Border, bool>(this.SetStateCall), new object[] { bd, bState });
        }

        private void SetStateCall(Border bd, bool bState)
        {
            // true applies the StateON style and false the StateOFF style; nothing else on the
            // border is touched.
            if (bState)
                bd.Style = statusOnStyle;
            else
                bd.Style = statusOffStyle;
        }

        /// <summary>
        /// Decodes one status frame in a single pass. Null or empty input returns early and leaves
        /// every control as it was. Any other array needs at least 499 bytes for the fixed offsets
        /// alone, or an IndexOutOfRangeException stops the update with some controls already
        /// changed. The graph is fed last.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Two-byte scratch buffer reused for every word: the frame's low byte goes to temp[0]
            // and its high byte to temp[1]. BitConverter follows the host byte order, so on a
            // little-endian host each word is read high byte first. For example, data[99]=0x01 and
            // data[100]=0x2C give 0x012C = 300.
            byte[] temp = new byte[2];
            byte[] t = new byte[4];

           
            // Reused by every step below; each step overwrites it before its matching
            // UpdateTextBlock call.
            string text;	//자동 전환을 위한 문자열

            

            // 운전모드 설정 getDriveMode
            text = (data[118] == 0) ? Res2Str("dry") : Res2Str("refrigeration");
            // Byte 118 is the low byte of word 57 (address 257). Zero means dry; any other value
            // means refrigeration.
            UpdateTextBlock(txtSetupDriveMode, text);

            #region 운전모드에 따른 표시
            // The mode is chosen by comparing the text just built with the refrigeration string.
            // This matches data[118] != 0 only while the "dry" and "refrigeration" texts differ.
            // Refrigeration shows the cooling setup block and hides the three drying-time titles
            // and their values; dry mode does the reverse.
            if (text == Res2Str("refrigeration"))
            {
                ShowControl(bdSetupCoolingMode, true);
                ShowControl(bdSetupDryMode, false);

                ShowControl(txtDryingRunExtraTimeTitle, false);
                ShowControl(txtDryingStopExtraTimeTitle, false);
                ShowControl(txtCurrentDryingStepTitle, false);

                ShowControl(txtDryingRunExtraTime, false);
                ShowControl(txtDryingStopExtraTime, false);
                ShowControl(txtCurrentDryingStep, false);
            }
            else
            {
                ShowControl(bdSetupCoolingMode, false);
                ShowControl(bdSetupDryMode, true);

                ShowControl(txtDryingRunExtraTimeTitle, true);
                ShowControl(txtDryingStopExtraTimeTitle, true);
                ShowControl(txtCurrentDryingStepTitle, true);

                ShowControl(txtDryingRunExtraTime, true);
                ShowControl(txtDryingStopExtraTime, true);
                ShowControl(txtCurrentDryingStep, true);

            }
            #endregion 운전모드에 따른 표시

            // 정전 복구 시간
            temp[0] = data[100]; temp[1] = data[99];
            // Word 48 (address 248). Zero is shown as the unused text; any other value is shown as
            // whole seconds with no scaling, e.g. raw 30 shows 30 followed by the sec text. The
            // same zero-means-unused rule repeats for the four delay words after it.
            UInt16 pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutRestore, text);

            // 정지 지연 시간
            temp[0] = data[102]; temp[1] = data[101];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, text);

            // 냉각 지연 시간
            temp[0] = data[104]; temp[1] = data[103];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, text);

            // 콤프 지연 시간
            temp[0] = data[106]; temp[1] = data[105];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, text);

            // 펌프다운 시간
            temp[0] = data[108]; temp[1] = data[107];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, text);

            // 풍량 제어 모드 getAirblowControlMode
            text = (data[110] == 0) ? Res2Str("manual") : Res2Str("auto");
            // Only a zero byte maps to manual; any nonzero value shows auto.
            UpdateTextBlock(txtSetupAirBlowType, text);

            // Comp 설비 정지, 가동 운전 단수 getSaveStep
            text = (data[112] == 1) ? Res2Str("comp_step1") : ((data[112] == 2) ? Res2Str("comp_step2") : "unknown");
            // Only 1 and 2 have labels. Any other byte shows the literal "unknown", which does not
            // go through Res2Str.
            UpdateTextBlock(txtSetupCompStep, text);

            // 알람출력시 동작 설정 getALARM_SAFETY_REF
            text = (data[114] == 0) ? Res2Str("stop_whole_system") : ((data[114] == 1) ? Res2Str("indivisual_stop") : "unknown");
            UpdateTextBlock(txtSetupAlramRun, text);

            // 운전방식 getRunType
            text = (data[120] == 0) ? Res2Str("step_run") : ((data[120] == 1) ? Res2Str("repeat_run") : ((data[120] == 2) ? Res2Str("dry_refrigeration") : ((data[120] == 3) ? Res2Str("dry_start") : "unknown")));
            // Run type values 0 to 3 pick the step, repeat, dry-refrigeration or dry-start text;
            // anything else shows "unknown". These are the same four keys btnSetupDryRun_Click
            // offers for address 258.
            UpdateTextBlock(txtSetupDryRun, text);

            // 제습 운전 스텝 getRunStep
            temp[0] = data[122]; temp[1] = data[121];
            pw = BitConverter.ToUInt16(temp, 0);
            // The dry step count has no unused case, so raw zero shows 0 followed by the step
            // text.
            text = (pw).ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupDryStep, text);

            // 설정 온도 SetTemp
            temp[0] = data[226]; temp[1] = data[225];
            // Temperatures use the signed decode: ToInt16 keeps negative values, then ×0.1 gives
            // one decimal. For example, 0xFF,0x38 reads as -200 and shows -20℃, because ToString
            // drops a trailing .0, unlike the F1 format used later for curTemper.
            Int16 i = BitConverter.ToInt16(temp, 0);
            double vp = (double)i * 0.1;
            text = vp.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, text);

            // 설정 습도 SetHumid
            temp[0] = data[230]; temp[1] = data[229];
            // The humidity setpoint (word 113) uses the same signed ×0.1 decode, e.g. raw 455
            // shows 45.5%.
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            text = vp.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, text);

            // 냉각편차 온도 CoolingDeviation
            temp[0] = data[232]; temp[1] = data[231];
            i = BitConverter.ToInt16(temp, 0);
            // Deviation words test raw zero for unused before scaling. A raw 1 shows 0.1℃, the
            // lowest value btnSetupCoolingTolerance_Click accepts.
            if (i == 0)
                text = Res2Str("unused");
            else
            {
                vp = (double)i * 0.1;
                text = vp.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupCoolingTolerance, text);

            // 가열편차 온도 HeatingDeviation
            temp[0] = data[234]; temp[1] = data[233];
            // The scaled text is built before the zero test and rebuilt in the else branch. The
            // displayed result follows the same rule as the cooling deviation: zero shows unused,
            // otherwise raw ×0.1 with ℃.
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            text = vp.ToString() + "℃";
            if (i == 0)
                text = Res2Str("unused");
            else
            {
                vp = (double)i * 0.1;
                text = vp.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupHeatingTolerance, text);

            //가습 편차 온도 HumidityDeviation
            temp[0] = data[238]; temp[1] = data[237];
            i = BitConverter.ToInt16(temp, 0);

            if (i == 0)
                text = Res2Str("unused");
            else
            {
                vp = (double)i * 0.1;
                text = vp.ToString() + "%";
            }

            // Word 117 is shown in txtSetupCoolingDevHumid, the field that
            // btnSetupCoolingDevHumid_Click edits at address 317.
            UpdateTextBlock(txtSetupCoolingDevHumid, text);

            //제습 편차 습도 ParticleDeviation
            temp[0] = data[242]; temp[1] = data[241];
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            text = vp.ToString() + "%";

            if (i == 0)
                text = Res2Str("unused");
            else
            {
                vp = (double)i * 0.1;
                text = vp.ToString() + "%";
            }

            // Word 119 is shown in txtSetupDevDefrost, the field that btnSetupDevDefrost_Click
            // edits at address 319.
            UpdateTextBlock(txtSetupDevDefrost, text);

            //항온 편차 온도 ConstantDeviation
            temp[0] = data[244]; temp[1] = data[243];
            i = BitConverter.ToInt16(temp, 0);

            if (i == 0)
                text = Res2Str("unused");
            else
            {
                vp = (double)i * 0.1;
                text = vp.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupUnTemperDev, text);

            //전환 간격 시간 SwitchingTime
            temp[0] = data[246]; temp[1] = data[245];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            // Word 121: zero is unused, otherwise whole seconds; its setter accepts 1 to 60.
            UpdateTextBlock(txtSetupChangeTime, text);

            //보조 히터 발동 편차 온도 AuxiliaryStartDeviation
            temp[0] = data[248]; temp[1] = data[247];
            i = BitConverter.ToInt16(temp, 0);
            if (i == 0)
                text = Res2Str("unused");
            else
            {
                vp = (double)i * 0.1;
                text = vp.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupSubHeaterRunDev, text);

            //보조 히터 정지 편차 온도 AuxiliaryStopDeviation
            temp[0] = data[250]; temp[1] = data[249];
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            if (i == 0)
                text = Res2Str("unused");
            else
            {
                vp = (double)i * 0.1;
                text = vp.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupSubHeaterStopDev, text);

            //보조 팬 가동시 설정 온도 AuxiliaryFanTemper
            temp[0] = data[252]; temp[1] = data[251];
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            text = vp.ToString() + "℃";
            // This temperature has no unused case, so raw zero prints as 0℃.
            UpdateTextBlock(txtSetupSubFanTemper, text);

            //보조 팬 가동시 편차 온도 AuxiliaryFanTemperDev
            temp[0] = data[254]; temp[1] = data[253];
            i = BitConverter.ToInt16(temp, 0);

            if (i == 0)
                text = Res2Str("unused");
            else
            {
                vp = (double)i * 0.1;
                text = vp.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupSubFanTemperDev, text);

            //보조 팬 가동방식 OperationType
            temp[0] = data[256]; temp[1] = data[255];
            i = BitConverter.ToInt16(temp, 0);
            // Only zero shows upper limit; any other signed value, negative ones included, shows
            // lower limit.
            text = (i == 0) ? Res2Str("upper_limit") : Res2Str("lower_limit");
            UpdateTextBlock(txtSetupSubFanRunType, text);

            //밸브 정지 대기시간 OpenCloseLag
            temp[0] = data[258]; temp[1] = data[257];
            pw = BitConverter.ToUInt16(temp, 0);

            if (pw == 0)
                text = Res2Str("unused");
            else
                text = (pw).ToString() + Res2Str("sec");

            // Word 127: zero is unused, otherwise seconds; the setter allows up to 360.
            UpdateTextBlock(txtSetupValveStopWait, text);

            //댐퍼 가동시 설정 습도 DamperHumidity
            temp[0] = data[260]; temp[1] = data[259];
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            text = vp.ToString() + "%";
            // The damper humidity has no unused case and always shows raw ×0.1 with %.
            UpdateTextBlock(txtSetupDamperHumid, text);

            //댐퍼 가동시 편차 습도 DamperDeviation
            temp[0] = data[262]; temp[1] = data[261];
            i = BitConverter.ToInt16(temp, 0);

            if (i == 0)
                text = Res2Str("unused");
            else
            {
                vp = (double)i * 0.1;
                text = vp.ToString() + "%";
            }

            UpdateTextBlock(txtSetupDamperDev, text);

            //디프로스트 출력 방식 DefrostingOutType
            text = (data[264] == 0) ? Res2Str("natural") : Res2Str("heater");
            // Byte 264 is the low byte of word 130: zero shows natural, anything else heater.
            UpdateTextBlock(txtSetupDefrostOutType, text);

            //제상 주기 시간 DefrostingCycleTime
            temp[0] = data[266]; temp[1] = data[265];
            pw = BitConverter.ToUInt16(temp, 0);
            // The defrost cycle shows raw hours and the defrost time below shows raw minutes;
            // neither has an unused case.
            text = (pw).ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, text);

            //제상 운전 시간 DefrostingTime
            temp[0] = data[268]; temp[1] = data[267];
            pw = BitConverter.ToUInt16(temp, 0);
            text = (pw).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostRunTime, text);

            //송풍 기지연 시간 sendDelayTime
            temp[0] = data[270]; temp[1] = data[269];
            pw = BitConverter.ToUInt16(temp, 0);

            if (pw == 0)
                text = Res2Str("unused");
            else
                text = (pw).ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupAirblowDelay, text);

            //냉각 지연 시간 CoolingTimeDelay
            temp[0] = data[272]; temp[1] = data[271];
            pw = BitConverter.ToUInt16(temp, 0);

            if (pw == 0)
                text = Res2Str("unused");
            else
                text = (pw).ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupDACoolingDelay, text);

            //고온 알람 시간 HighTemperWarningTime
            temp[0] = data[274]; temp[1] = data[273];
            pw = BitConverter.ToUInt16(temp, 0);
            // This alarm time is shown in minutes, unlike the second-based delays around it.
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupHighTemperAlram, text);

            // 에러 지연 시간 송풍기
            temp[0] = data[280]; temp[1] = data[279];
            // The error delay words for blower through heater are words 138 to 145
            // (data[279..294]), each zero-means-unused in seconds. The remote stop delay further
            // down jumps to word 155.
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnAirBlow, text);

            // 에러 지연 시간 컴프레셔
            temp[0] = data[282]; temp[1] = data[281];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnComp, text);

            // 에러 지연 시간 LP Switch
            temp[0] = data[284]; temp[1] = data[283];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnLP, text);

            // 에러 지연 시간 HP Switch
            temp[0] = data[286]; temp[1] = data[285];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnHP, text);

            // 에러 지연 시간 THERMAL
            temp[0] = data[288]; temp[1] = data[287];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnInt, text);

            // 에러 지연 시간 OP
            temp[0] = data[290]; temp[1] = data[289];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnOP, text);

            // 에러 지연 시간 EOCR
            temp[0] = data[292]; temp[1] = data[291];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnEOCR, text);

            // 에러 지연 시간 HEATER
            temp[0] = data[294]; temp[1] = data[293];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnHeater, text);

            // 에러 지연 시간 REMOTE STOP
            temp[0] = data[314]; temp[1] = data[313];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnRemote, text);

            // 송풍기 누적 가동시간 AirBlowerAccumulateTime
            temp[0] = data[316]; temp[1] = data[315];
            pw = BitConverter.ToUInt16(temp, 0);
            // Accumulated run hours are unsigned with no unused case, so any raw value from 0 to
            // 65535 is shown as is.
            text = (pw).ToString() + Res2Str("hours");
            UpdateTextBlock(txtAirblowAccumTime, text);

            // 컴프레셔 누적 가동시간 CompressorAccumulateTime
            temp[0] = data[318]; temp[1] = data[317];
            pw = BitConverter.ToUInt16(temp, 0);
            text = (pw).ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, text);

            // 2스텝 컴프레셔 누적 가동시간 CompressorAccumulateTime2Step
            temp[0] = data[320]; temp[1] = data[319];
            pw = BitConverter.ToUInt16(temp, 0);
            text = (pw).ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, text);

            // 온도 센서 조정치 getTempSensorCal 
            temp[0] = data[322]; temp[1] = data[321];
            // Calibration offsets are signed, e.g. raw -15 shows -1.5℃.
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            text = vp.ToString() + "℃";
            UpdateTextBlock(txtSetupCalTemperSensor, text);

            // 습도 센서 조정치
            temp[0] = data[324]; temp[1] = data[323];
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            text = vp.ToString() + "%";
            UpdateTextBlock(txtSetupCalHumidSensor, text);

            // AO 1 getAO1
            temp[0] = data[326]; temp[1] = data[325];
            pw = BitConverter.ToUInt16(temp, 0);
            // Function code for AO1: values 0 to 5 select the air blow, damper, temperature,
            // humidity, cooling or heating text, the same keys btnSetupAO1_Click offers. The
            // chosen text labels both the live output title and the setup field.
            if (pw == 0) text = Res2Str("air_blow");
            else if (pw == 1) text = Res2Str("damper");
            else if (pw == 2) text = Res2Str("temper");
            else if (pw == 3) text = Res2Str("humi");
            else if (pw == 4) text = Res2Str("cooling");
            else if (pw == 5) text = Res2Str("heating");
            UpdateTextBlock(txtAO1Title, text);
            UpdateTextBlock(txtSetupAO1, text);

            // AO 2 getAO2
            temp[0] = data[328]; temp[1] = data[327];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("air_blow");
            else if (pw == 1) text = Res2Str("damper");
            else if (pw == 2) text = Res2Str("temper");
            else if (pw == 3) text = Res2Str("humi");
            else if (pw == 4) text = Res2Str("cooling");
            else if (pw == 5) text = Res2Str("heating");
            UpdateTextBlock(txtAO2Title, text);
            UpdateTextBlock(txtSetupAO2, text);

            // AO 3 getAO3
            temp[0] = data[330]; temp[1] = data[329];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("air_blow");
            else if (pw == 1) text = Res2Str("damper");
            else if (pw == 2) text = Res2Str("temper");
            else if (pw == 3) text = Res2Str("humi");
            else if (pw == 4) text = Res2Str("cooling");
            else if (pw == 5) text = Res2Str("heating");
            UpdateTextBlock(txtAO3Title, text);
            UpdateTextBlock(txtSetupAO3, text);

            // AO 4 getAO4
            temp[0] = data[332]; temp[1] = data[331];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("air_blow");
            else if (pw == 1) text = Res2Str("damper");
            else if (pw == 2) text = Res2Str("temper");
            else if (pw == 3) text = Res2Str("humi");
            else if (pw == 4) text = Res2Str("cooling");
            else if (pw == 5) text = Res2Str("heating");
            UpdateTextBlock(txtAO4Title, text);
            UpdateTextBlock(txtSetupAO4, text);

            // AO 1 보정값
            temp[0] = data[334]; temp[1] = data[333];
            // AO calibration percents are signed whole numbers with no scaling, e.g. raw -12 shows
            // -12%.
            i = BitConverter.ToInt16(temp, 0);
            text = i.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO1, text);

            // AO 2 보정값
            temp[0] = data[336]; temp[1] = data[335];
            i = BitConverter.ToInt16(temp, 0);
            text = i.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO2, text);

            // AO 3 보정값
            temp[0] = data[338]; temp[1] = data[337];
            i = BitConverter.ToInt16(temp, 0);
            text = i.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO3, text);

            // AO 4 보정값
            temp[0] = data[340]; temp[1] = data[339];
            i = BitConverter.ToInt16(temp, 0);
            text = i.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO4, text);

            // 온도 하한 getTemperDownLimit
            temp[0] = data[346]; temp[1] = data[345];
            // The lower limit at word 171 and the upper limit at word 172 both use the signed ×0.1
            // decode.
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            text = vp.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperLowerLimit, text);

            // 온도 상한 getTemperUpLimit
            temp[0] = data[348]; temp[1] = data[347];
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            text = vp.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperUpperLimit, text);

            // 제상 운전 사용여부 getDefrostOperation
            temp[0] = data[354]; temp[1] = data[353];
            pw = BitConverter.ToUInt16(temp, 0);
            // These flag words show unused for zero and used for any other value.
            if (pw == 0) text = Res2Str("unused"); else text = Res2Str("used");
            UpdateTextBlock(txtSetupDefrostRun, text);

            // Cooling 제상 운전 설정 getDefrostOperationCooling
            temp[0] = data[356]; temp[1] = data[355];
            pw = BitConverter.ToUInt16(temp, 0);
            if (pw == 0) text = Res2Str("unused"); else text = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingDefrostRun, text);

            // Temp 저온 WarnTempMin
            temp[0] = data[358]; temp[1] = data[357];
            i = BitConverter.ToInt16(temp, 0);
            // For the temperature alarm limits the unused marker is raw -201, the same sentinel
            // the alarm setters pass. Zero here is a real 0℃ setting, and any other raw value is
            // scaled by 0.1.
            if (i == -201) text = Res2Str("unused");
            else
            {
                vp = (double)i * 0.1;
                text = vp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupWarnLowTemper, text);

            // Temp 고온 WarnTempMax
            temp[0] = data[360]; temp[1] = data[359];
            i = BitConverter.ToInt16(temp, 0);
            if (i == -201) text = Res2Str("unused");
            else
            {
                vp = (double)i * 0.1;
                text = vp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupWarnHighTemper, text);

            // Humi 저습 WarnTempMin
            temp[0] = data[362]; temp[1] = data[361];
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            text = vp.ToString() + "%";
            // The humidity alarm limits have no unused marker and always show raw ×0.1 with %.
            UpdateTextBlock(txtSetupWarnLowHumid, text);

            // Humi 고습 WarnTempMax
            temp[0] = data[364]; temp[1] = data[363];
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            text = vp.ToString() + "%";
            UpdateTextBlock(txtSetupWarnHighHumid, text);

            // LP UnstableWarnTime
            temp[0] = data[366]; temp[1] = data[365];
            pw = BitConverter.ToUInt16(temp, 0);
            // Zero is unused; otherwise the raw count is shown with the per-hour text.
            if (pw == 0) text = Res2Str("unused"); else text = (pw).ToString() + Res2Str("count_per_hour");
            UpdateTextBlock(txtSetupWarnLPInSecurity, text);

            // 히팅출력 편차온도 HeatingCompReturnDev
            temp[0] = data[410]; temp[1] = data[409];
            // Word 203 (data[409..410]) is read before word 202. It is signed, scaled ×0.1, and
            // has no unused case.
            i = BitConverter.ToInt16(temp, 0);
            vp = (double)i * 0.1;
            text = vp.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingCompReturnDev, text);

            // 히팅출력 정지온도 HeatingCompStopTemper
            temp[0] = data[408]; temp[1] = data[407];
            i = BitConverter.ToInt16(temp, 0);
            // Here the unused marker is raw -1, the same sentinel
            // btnSetupHeatingCompStopTemper_Click passes.
            if (i == -1) text = Res2Str("unused");
            else
            {
                vp = (double)i * 0.1;
                text = vp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingCompStopTemper, text);

           

            // 복귀 스텝 사용시 RecoveryStep 
            temp[0] = data[498]; temp[1] = data[497];
            // Signed: -1 and 0 have their own labels, and any other value prints as a step number,
            // e.g. 3 shows 3 followed by the step text.
            i = BitConverter.ToInt16(temp, 0);
            if (i == -1) text = Res2Str("suspend_time");
            else if (i == 0) text = Res2Str("stop_step");
            else text = i.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupReturnStep, text);

            // 시스템 클럭 ClockStr
            string clock_str = "{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}";
            // Fields come from the low bytes of words 0 to 5 in frame order: hour, minute, second,
            // day, month, then the year minus 2000. D2 pads each field but the year to two digits,
            // e.g. minute 7 prints as 07. ChangeClock reads the same six words from
            // recent_data[0..5].
            text = string.Format(clock_str
                                , data[14] + 2000				// 년
                                , data[12]						// 월
                                , data[10]						// 일
                                , data[4]						// 시
                                , data[6]						// 분
                                , data[8]						// 초
                                            );
            UpdateTextBlock(txtSetupWatch, text);

            // 원격 정지 상태
            if (data[90] > 0) ShowControl(txtStateRemoteStop, true);
            else ShowControl(txtStateRemoteStop, false);

            // 전원 LED표시 ImgDrivePower
            SetImagePowerButton(imgPower, data[92], 1);

            // 냉각 가열 표시 OpStateCoolingHeating
            SetState(bdCooling, ((data[91] & 0x02) > 0));		// 냉각
            // data[91] is the low byte of word 43. Bit 0x02 drives the cooling border and 0x04 the
            // heating border, and both can be on at once.
            SetState(bdHeating, ((data[91] & 0x04) > 0));		// 가열

            
            // 일시 정지 표시 OpStatePause
            if ((data[92] & 0x80) > 0)
            {
                // While the pause bit is set, the timer is started only if it is stopped, so
                // repeated frames do not reset its one-second phase.
                if (!tFlickerPause.IsEnabled) tFlickerPause.IsEnabled = true;
            }
            else
            {
                // Clearing the bit stops the blinking and then hides the panel, because the last
                // tick may have left it visible.
                tFlickerPause.IsEnabled = false;
                ShowControl(stkPause, false);
            }
            
            

            //////////////////////////////////////////////////////////
            // 경고 상태
            //////////////////////////////////////////////////////////
            SetLEDForWarning(data[94], 0x01, imgWarnAirBlow);   // 송풍기 OC 이상
            // Warning bits come from three bytes: eight in data[94], eight in data[93] and six in
            // data[96]. Each mask is tested on its own, so several warnings can be lit together.
            SetLEDForWarning(data[94], 0x02, imgWarnComp1);   // 컴프레셔1 OC 이상
            SetLEDForWarning(data[94], 0x04, imgWarnComp2);   // 컴프레셔2 OC 이상
            SetLEDForWarning(data[94], 0x08, imgWarnLP1);   // 냉동기 1 저압스위치 이상
            SetLEDForWarning(data[94], 0x10, imgWarnLP2);   // 냉동기 2 저압스위치 이상
            SetLEDForWarning(data[94], 0x20, imgWarnHP1);   // 냉동기 1 고압스위치 이상
            SetLEDForWarning(data[94], 0x40, imgWarnHP2);   // 냉동기 2 고압스위치 이상
            SetLEDForWarning(data[94], 0x80, imgWarnOP1);   // 냉동기 1 유압스위치 이상
            SetLEDForWarning(data[93], 0x01, imgWarnINT1);   // 냉동기 1 과부하 이상
            SetLEDForWarning(data[93], 0x02, imgWarnINT2);   // 냉동기 2 과부하 이상
            SetLEDForWarning(data[93], 0x04, imgWarnHeater);   // 히터 과부하 이상
            SetLEDForWarning(data[93], 0x08, imgWarnLowTemper);   // 저온 이상
            SetLEDForWarning(data[93], 0x10, imgWarnHighTemper);   // 고온 이상
            SetLEDForWarning(data[93], 0x20, imgWarnLowHumid);   // 저습 이상
            SetLEDForWarning(data[93], 0x40, imgWarnHighHumid);   // 고습 이상
            SetLEDForWarning(data[93], 0x80, imgWarnTemperSensor);   // 온도센서 이상
            SetLEDForWarning(data[96], 0x01, imgWarnHumidSensor);   // 습도센서 이상
            SetLEDForWarning(data[96], 0x02, imgWarnLP1InSecurity);   // 냉동기 1 저압스위치 불안정 이상
            SetLEDForWarning(data[96], 0x04, imgWarnLP2InSecurity);   // 냉동기 2 저압스위치 불안정 이상
            SetLEDForWarning(data[96], 0x08, imgWarnOP2);   // 냉동기 2 유압스위치 이상
            SetLEDForWarning(data[96], 0x10, imgWarnEOCR1);   // 냉동기 1 EOCR 이상
            SetLEDForWarning(data[96], 0x20, imgWarnEOCR2);   // 냉동기 2 EOCR 이상
            //////////////////////////////////////////////////////////

            /////////////////////////////////////////////////////////
            // 출력 상태
            //////////////////////////////////////////////////////////
            SetLEDForSystem(data[18], 0x01, imgOutputAirBlow); // 송풍기
            // Output LEDs come from data[18] (masks 0x01 to 0x40), all eight bits of data[20], and
            // the low four bits of data[22]. The same data[18] and data[20] bits drive the
            // animations below, so a mask changed here must be changed there too.
            SetLEDForSystem(data[18], 0x02, imgOutputSV1);         // SOL_V1
            SetLEDForSystem(data[18], 0x04, imgOutputComp1);       // 냉동기1
            SetLEDForSystem(data[18], 0x08, imgOutputCoolingSV);    // 냉각 SOL
            SetLEDForSystem(data[18], 0x10, imgOutputHeatingSV);    // 가열 SOL
            SetLEDForSystem(data[18], 0x20, imgOutputSubHeater);    // 보조 히터
            SetLEDForSystem(data[18], 0x40, imgOutputDefrostHeater);    // 제상 히터

            SetLEDForSystem(data[20], 0x01, imgOutputSubFan);   // 보조 팬
            SetLEDForSystem(data[20], 0x02, imgOutputHumid);   // 가습
            SetLEDForSystem(data[20], 0x04, imgOutputDefrost);   // 제상풍
            SetLEDForSystem(data[20], 0x08, imgOutputSV2);   // SOL_V2
            SetLEDForSystem(data[20], 0x10, imgOutputComp2);   // 냉동기2
            SetLEDForSystem(data[20], 0x20, imgOutputDry1Step);   // 제습 1스텝
            SetLEDForSystem(data[20], 0x40, imgOutputDry2Step);   // 제습 2스텝
            SetLEDForSystem(data[20], 0x80, imgOutputDry3Step);   // 제습 3스텝
            SetLEDForSystem(data[22], 0x01, imgOutputDry4Step);   // 제습 4스텝
            SetLEDForSystem(data[22], 0x02, imgOutputDry5Step);   // 제습 5스텝
            SetLEDForSystem(data[22], 0x04, imgOutputDamper);       // 댐퍼
            // The defrost animation below uses mask 0x60, so either the sub heater bit (0x20) or
            // the defrost heater bit (0x40) of data[18] turns it on.
            SetLEDForSystem(data[22], 0x08, imgOutputVenti);       // 환풍기

            //////////////////////////////////////////////////////////
            // 제상
            if ((data[18] & 0x60) > 0)    //  0x20 = b00100000 , 0x40 = b01000000
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            ///////////////////////////////
            //  Solenoid Valve
            /////////////////////////////////
            if ((data[18] & 0x02) > 0 || (data[18] & 0x08) > 0 || (data[18] & 0x10) > 0 || (data[20] & 0x08) > 0)
            {
                // The animation is on when any of four valve bits is set: SV1 (0x02), cooling SOL
                // (0x08) or heating SOL (0x10) in data[18], or SV2 (0x08) in data[20]. Both valve
                // animations always switch together.
                UpdateAnimation(ani, "SolenoidValve1", true);
                UpdateAnimation(ani, "SolenoidValve2", true);
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve1", false);
                UpdateAnimation(ani, "SolenoidValve2", false);
            }
            ///////////////////////////////
            //  압축기 1
            ///////////////////////////////
            if ((data[18] & 0x04) > 0)
            {
                // Bit 0x04 of data[18] switches compressor 1 and condenser 1 together; the Pipe1
                // step below tests the same bit.
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }
            ///////////////////////////////
            //  압축기 2
            ///////////////////////////////
            if ((data[20] & 0x10) > 0)
            {
                // Compressor 2 follows bit 0x10 of data[20], which also drives Pipe2 below.
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                // Below, Pipe1 and Pipe2 repeat the compressor bits, and the evaporator follows
                // the air blower bit 0x01 of data[18].
                UpdateAnimation(ani, "Condensor2", false);
            }

            ///////////////////////////////
            //  Pipe Line
            ///////////////////////////////
            // 압축기 1이 켜지면 Pipe1을 보여준다.
            if ((data[18] & 0x04) > 0)
                UpdateAnimation(ani, "Pipe1", true);
            else
                UpdateAnimation(ani, "Pipe1", false);
            // 압축기 2가 켜지면 Pipe2를 보여준다.
            if ((data[20] & 0x10) > 0)
                UpdateAnimation(ani, "Pipe2", true);
            else
                UpdateAnimation(ani, "Pipe2", false);
            // 송풍기가 켜지면
            if ((data[18] & 0x01) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            //////////////////////////////////////////////////////////
            // 설정온도(0031) SetTemp | 설정습도(0032) SetHumi 표시
            //////////////////////////////////////////////////////////
            temp[0] = data[30]; temp[1] = data[29];
            // Words 13 and 14 feed both the large readouts and the realtime graph. Temperature is
            // read signed and humidity unsigned, each scaled ×0.1. F1 always prints one decimal,
            // e.g. raw 200 shows 20.0℃.
            i = BitConverter.ToInt16(temp, 0);
            double value = (double)i * 0.1;
            // Saved for the UpdateRealtimeGraph call at the end, because value is reused for
            // humidity next.
            double set_temp = value;
            text = String.Format("{0:F1}℃", value);
            UpdateTextBlock(curTemper, text);

            temp[0] = data[32]; temp[1] = data[31];
            pw = BitConverter.ToUInt16(temp, 0);
            value = (double)pw * 0.1;
            double set_humi = value;
            text = String.Format("{0:F1}%", value);
            UpdateTextBlock(curHumid, text);

            // The live analog output percents come from CalAddress helper reads at 215 to 218 and
            // are shown unscaled.
            pw = CalAddress.mGetConverterAddrToUInt16(data, 215);
            text = String.Format("{0}%", pw);
            UpdateTextBlock(this.txtAO1, text);

            pw = CalAddress.mGetConverterAddrToUInt16(data, 216);
            text = String.Format("{0}%", pw);
            UpdateTextBlock(this.txtAO2, text);



            pw = CalAddress.mGetConverterAddrToUInt16(data, 217);
            text = String.Format("{0}%", pw);
            UpdateTextBlock(this.txtAO3, text);

            pw = CalAddress.mGetConverterAddrToUInt16(data, 218);
            text = String.Format("{0}%", pw);
            UpdateTextBlock(this.txtAO4, text);

            // The remaining defrost time combines two helper reads (232 for minutes, 233 for
            // seconds) as plain numbers. The cycle time below uses 230 for hours and 231 for
            // minutes.
            text = String.Format("{0}{1} {2}{3}"
                ,CalAddress.mGetConverterAddrToUInt16(data, 232)
                , Res2Str("minute")
                , CalAddress.mGetConverterAddrToUInt16(data, 233)
                , Res2Str("sec"));
            UpdateTextBlock(this.txtDefrostingExtraTime, text);

            text = String.Format("{0}{1} {2}{3}"
                , CalAddress.mGetConverterAddrToUInt16(data, 230)
                , Res2Str("hours")
                , CalAddress.mGetConverterAddrToUInt16(data, 231)
                , Res2Str("minute"));
            UpdateTextBlock(this.txtDefrostCycleExtraTime, text);

            // Three reads (227 to 229) give hours, minutes and seconds, each padded by D2, e.g. 1,
            // 5 and 9 print as 01, 05 and 09 with unit texts between them.
            text = String.Format("{0:D2}{1} {2:D2}{3} {4:D2}{5}"
                , CalAddress.mGetConverterAddrToUInt16(data, 227)
                , Res2Str("hours")
                , CalAddress.mGetConverterAddrToUInt16(data, 228)
                , Res2Str("minute")
                , CalAddress.mGetConverterAddrToUInt16(data, 229)
                , Res2Str("sec"));
            UpdateTextBlock(this.txtDryingRunExtraTime, text);

            text = String.Format("{0:D2}{1} {2:D2}{3} {4:D2}{5}"
                , CalAddress.mGetConverterAddrToUInt16(data, 234)
                , Res2Str("hours")
                , CalAddress.mGetConverterAddrToUInt16(data, 235)
                , Res2Str("minute")
                , CalAddress.mGetConverterAddrToUInt16(data, 236)
                , Res2Str("sec"));
            UpdateTextBlock(this.txtDryingStopExtraTime, text);

            // The fan and damper ratios are unsigned ×0.1, e.g. raw 755 shows 75.5%.
            temp[0] = data[88]; temp[1] = data[87];
            pw = BitConverter.ToUInt16(temp, 0);
            vp = pw * 0.1;
            text = vp.ToString() + "%";
            UpdateTextBlock(this.txtFanRatioOutput, text);

            temp[0] = data[86]; temp[1] = data[85];
            pw = BitConverter.ToUInt16(temp, 0);
            vp = pw * 0.1;
            text = vp.ToString() + "%";
            UpdateTextBlock(this.txtDamperRadioOutput, text);

            

            // Byte 414 holds a zero-based step index that is shown one-based: raw 0 shows 1
            // followed by the step text.
            text = String.Format("{0}{1}", data[414] + 1, Res2Str("step"));
            UpdateTextBlock(this.txtCurrentDryingStep, text);

            // 알람 지연 시간의 Bit시작 값
           Int32 idx = CalAddress.mGetConverterAddressPos(449);
            // Each bit of the byte at idx+1 selects auto recovery when set and manual when clear,
            // one bit per alarm. These masks match the ones the btnAlarmrecovery handlers pass for
            // address 449.
            UpdateTextBlock(txtAlarmrecoveryfan, ((data[idx + 1] & 0x01) > 0) ? Res2Str("auto") : Res2Str("manual"));	// 송풍기 이상
            UpdateTextBlock(txtAlarmrecoverycomp, ((data[idx + 1] & 0x02) > 0) ? Res2Str("auto") : Res2Str("manual"));	// 컴프레셔 이상
            UpdateTextBlock(txtAlarmrecoverylp, ((data[idx + 1] & 0x04) > 0) ? Res2Str("auto") : Res2Str("manual"));	// Low Pressure Switch 이상
            UpdateTextBlock(txtAlarmrecoveryhp, ((data[idx + 1] & 0x08) > 0) ? Res2Str("auto") : Res2Str("manual"));	// High Pressure Swtich 이상
            UpdateTextBlock(txtAlarmrecoveryint, ((data[idx + 1] & 0x10) > 0) ? Res2Str("auto") : Res2Str("manual"));	// Internal Switch 이상
            UpdateTextBlock(txtAlarmrecoveryop, ((data[idx + 1] & 0x20) > 0) ? Res2Str("auto") : Res2Str("manual"));	// OP Switch 이상
            UpdateTextBlock(txtAlarmrecoveryeocr, ((data[idx + 1] & 0x40) > 0) ? Res2Str("auto") : Res2Str("manual"));	// EOCR 이상
            UpdateTextBlock(txtAlarmrecoveryheater, ((data[idx + 1] & 0x80) > 0) ? Res2Str("auto") : Res2Str("manual"));	// 히터 이상



            // Called last, after all text work, with the two readout values decoded above.
            UpdateRealtimeGraph(set_temp, set_humi);
        }

        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // Queues the append with BeginInvoke, so the collections are changed only on the
            // plotter's thread and UpdateUI does not wait for the graph.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2 });
        }

        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // One timestamp serves both series, so both new points share the same x value.
            DateTime date = DateTime.Now;

            try
            {
                // Removes points from the front while the oldest one is older than
                // RealtimeGraphWidth minutes; e.g. a width of 10 keeps the last 600 seconds. Items
                // are appended in time order, so the loop can stop at the first point still inside
                // the window.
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

                // The humidity series is trimmed by the same rule. Because the two series were
                // appended together, they lose the same items.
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

                // If the clock has not moved past the newest point, as when several frames arrive
                // in one clock tick during fast polling, the new values are dropped instead of
                // being added with a duplicate or earlier date. Only rtgraph_col1 is checked
                // because the two series share dates.
                if (rtgraph_col1.Count > 0)
                {
                    // 고속통신 구간에서 동일 시간대 데이터일시 그래프 표현
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date <= item.Date)
                        return;
                }

                // Both series are appended in the same step, which keeps their counts and dates
                // paired.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = date, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = date, Rate = value2 });
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack trace and not rethrown, so the dispatcher
                // keeps running.
                Logging.PrintLog("DV_ColdAirDryerDDC470V522::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #endregion

        #region Event Handlers


        private void btnSetupDryRun_Click(object sender, RoutedEventArgs e)
        {
            // Address 258 pairs with recent_data[58], the run type UpdateUI shows from data[120].
            // Keys 0 to 3 mirror that display's mapping.
            ushort addr = 258;
            var dial_keys = new ListValueItems();
            dial_keys.Add(0, Res2Str("step_run"));
            dial_keys.Add(1, Res2Str("repeat_run"));
            dial_keys.Add(2, Res2Str("dry_refrigeration"));
            dial_keys.Add(3, Res2Str("dry_start"));

            SetupControllerListValue(sender, controller.recent_data[58], addr, false, dial_keys);
        }


        private void btnSetupDryStep_Click(object sender, RoutedEventArgs e)
        {
            // Address 259 holds the dry step count. The list offers 1 to 10, and
            // btnSetupReturnStep_Click uses the current count as its upper bound.
            ushort addr = 259;

            ListValueItems dial_keys = new ListValueItems();
            for (int i = 1; i <= 10; i++)
            {
                // Each key is the step number itself, so the value chosen in the list is the
                // count.
                dial_keys.Add(i, String.Format("{0}{1}", i, Res2Str("step")));
            }

            SetupControllerListValue2(sender, controller.recent_data[59], addr, true, dial_keys);
        }

        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            // Opens the step-drive window as a modal dialog owned by the main window and hands it
            // the same controller; this handler waits until the window closes.
            new XProtocol.SetupWindows.DDC470_ColdAirDryer_V52.SetupWnd_ColdAirDryer_V522_StepDrive() { Owner = Application.Current.MainWindow, controller = controller }.ShowDialog();
        }

        private void btnSetupWatch_Click(object sender, RoutedEventArgs e)
        {
            // The bool returned by ChangeClock is not used here.
            ChangeClock();
        }

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so an error box is shown
            // instead of a setup dialog.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
                

            // Address 244 pairs with recent_data[44], the word whose low byte, data[92], UpdateUI
            // passes to SetImagePowerButton.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }


        /// <summary>
        /// Prefills a date-time dialog from recent_data words 0 to 5 and, when the user presses OK,
        /// writes the six fields back. Returns true only when the dialog was confirmed and all six
        /// writes ran without an exception. Without a controller it returns false and shows
        /// nothing.
        /// </summary>
        bool ChangeClock()
        {
            bool bSet = false;

            if (controller != null)
            {
                // Word order is hour, minute, second, day, month, then the year minus 2000, the
                // same layout UpdateUI shows in txtSetupWatch.
                int yy = controller.recent_data[5] + 2000;
                int mm = controller.recent_data[4];
                int dd = controller.recent_data[3];
                int ch = controller.recent_data[0];
                int cm = controller.recent_data[1];
                int cs = controller.recent_data[2];

                // 날짜 표시
                SetupWnd_DateTime dlg = new SetupWnd_DateTime();

                dlg.Owner = Application.Current.MainWindow;

                dlg.txtYear.Text = yy.ToString();
                // Month and day combos are zero-based, hence the minus one here and the plus one
                // when reading them back. Hour, minute and second use their value directly as the
                // index.
                dlg.cmbMonth.SelectedIndex = mm - 1;
                dlg.cmbDay.SelectedIndex = dd - 1;

                dlg.cmbHour.SelectedIndex = ch;
                dlg.cmbMinute.SelectedIndex = cm;
                dlg.cmbSecond.SelectedIndex = cs;

                try
                {
                    if ((bool)dlg.ShowDialog())
                    {
                        // Convert.ToInt32 throws on non-numeric year text. The catch below then
                        // reports it before any SetValueForController call is made.
                        yy = Convert.ToInt32(dlg.txtYear.Text);
                        mm = dlg.cmbMonth.SelectedIndex + 1;
                        dd = dlg.cmbDay.SelectedIndex + 1;
                        ch = dlg.cmbHour.SelectedIndex;
                        cm = dlg.cmbMinute.SelectedIndex;
                        cs = dlg.cmbSecond.SelectedIndex;

                        string message = String.Format(Res2Str("current_time_set_message"), yy, mm, dd, ch, cm, cs);
                        // Writes go year first and seconds last, and only the final write carries
                        // the confirmation message. Addresses 200 to 205 pair with recent_data[0]
                        // to [5].
                        SetValueForController(205, yy - 2000);
                        SetValueForController(204, mm);
                        SetValueForController(203, dd);

                        SetValueForController(200, ch);
                        SetValueForController(201, cm);
                        SetValueForController(202, cs, message);

                        MessageBox.Show(Res2Str("applied"), Res2Str("confirm"), MessageBoxButton.OK, MessageBoxImage.Information);

                        bSet = true;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the dialog or the writes is logged, shown to the user,
                    // and makes the method return false.
                    Logging.PrintLog("DV_ColdAirDryerDDC470V522::ChangeClock() : " + ex.Message + "\n" + ex.StackTrace);
                    MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    bSet = false;
                }
            }

            return bSet;
        }

        

        /// <summary>
        /// Returns the view to a blank state. It turns off every warning and output LED that
        /// UpdateUI drives, all through SetLEDForSystem with zero data and mask. It also empties
        /// most text fields, sets both indicator borders to the off style and hides the remote stop
        /// label.
        /// </summary>
        public override void InitializeUI()
        {
            SetLEDForSystem(0, 0, imgWarnAirBlow);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnEOCR1);
            SetLEDForSystem(0, 0, imgWarnEOCR2);

            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnHighHumid);
            SetLEDForSystem(0, 0, imgWarnHighTemper);


            SetLEDForSystem(0, 0, imgWarnHP1);
            SetLEDForSystem(0, 0, imgWarnHP2);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnINT1);

            SetLEDForSystem(0, 0, imgWarnINT2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnLowHumid);
            SetLEDForSystem(0, 0, imgWarnLowTemper);

            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP1InSecurity);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnLP2InSecurity);

            SetLEDForSystem(0, 0, imgWarnOP1);
            SetLEDForSystem(0, 0, imgWarnOP2);
            
            SetLEDForSystem(0, 0, imgOutputAirBlow);
            SetLEDForSystem(0, 0, imgOutputComp1);

            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputCoolingSV);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputDefrostHeater);
            SetLEDForSystem(0, 0, imgOutputDry1Step);
            SetLEDForSystem(0, 0, imgOutputDry2Step);
            SetLEDForSystem(0, 0, imgOutputDry3Step);
            SetLEDForSystem(0, 0, imgOutputDry4Step);
            SetLEDForSystem(0, 0, imgOutputDry5Step);
            SetLEDForSystem(0, 0, imgOutputDamper);
            SetLEDForSystem(0, 0, imgOutputVenti);
            SetLEDForSystem(0, 0, imgOutputHeatingSV);

            SetLEDForSystem(0, 0, imgOutputHumid);
            SetLEDForSystem(0, 0, imgOutputSubFan);
            SetLEDForSystem(0, 0, imgOutputSubHeater);
            SetLEDForSystem(0, 0, imgOutputSV1);


            SetLEDForSystem(0, 0, imgOutputSV2);

            // These remaining-time and live fields are cleared along with the setup texts, so a
            // frame after this call repaints them from scratch.
            UpdateTextBlock(txtDefrostingExtraTime, "");
            UpdateTextBlock(txtDefrostCycleExtraTime, "");
            UpdateTextBlock(txtDryingRunExtraTime, "");
            UpdateTextBlock(txtDryingStopExtraTime, "");
            UpdateTextBlock(this.txtFanRatioOutput, "");
            UpdateTextBlock(this.txtDamperRadioOutput, "");
            UpdateTextBlock(this.txtCurrentDryingStep, "");

            // 설정
            UpdateTextBlock(this.curTemper, "");
            UpdateTextBlock(this.curHumid, "");
            UpdateTextBlock(txtSetupWarnAirBlow, "");
            UpdateTextBlock(txtSetupAirblowDelay, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupAlramRun, "");
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupAO3, "");
            UpdateTextBlock(txtSetupAO4, "");
            UpdateTextBlock(txtSetupCalAO1, "");
            UpdateTextBlock(txtSetupCalAO2, "");
            UpdateTextBlock(txtSetupCalAO3, "");
            UpdateTextBlock(txtSetupCalAO4, "");
            UpdateTextBlock(txtSetupCalHumidSensor, "");
            UpdateTextBlock(txtSetupCalTemperSensor, "");
            UpdateTextBlock(txtSetupChangeTime, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompStep, "");
            UpdateTextBlock(txtSetupCoolingDefrostRun, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingDevHumid, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupDACoolingDelay, "");
            UpdateTextBlock(txtSetupDamperDev, "");
            UpdateTextBlock(txtSetupDamperHumid, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostOutType, "");
            UpdateTextBlock(txtSetupDefrostRun, "");
            UpdateTextBlock(txtSetupDefrostRunTime, "");
            UpdateTextBlock(txtSetupDevDefrost, "");
            UpdateTextBlock(txtSetupDriveMode, "");
            UpdateTextBlock(txtSetupDryRun, "");
            UpdateTextBlock(txtSetupDryStep, "");
            UpdateTextBlock(txtSetupHeatingCompReturnDev, "");
            UpdateTextBlock(txtSetupHeatingCompStopTemper, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupHighTemperAlram, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupPowerCutRestore, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupReturnStep, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupSubFanRunType, "");
            UpdateTextBlock(txtSetupSubFanTemper, "");
            UpdateTextBlock(txtSetupSubFanTemperDev, "");
            UpdateTextBlock(txtSetupSubHeaterRunDev, "");
            UpdateTextBlock(txtSetupSubHeaterStopDev, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperLowerLimit, "");
            UpdateTextBlock(txtSetupTemperUpperLimit, "");
            UpdateTextBlock(txtSetupUnTemperDev, "");
            UpdateTextBlock(txtSetupValveStopWait, "");
            UpdateTextBlock(txtSetupWarnComp, "");
            UpdateTextBlock(txtSetupWarnEOCR, "");
            UpdateTextBlock(txtSetupWarnHeater, "");
            UpdateTextBlock(txtSetupWarnHighHumid, "");
            UpdateTextBlock(txtSetupWarnHighTemper, "");
            UpdateTextBlock(txtSetupWarnHP, "");
            UpdateTextBlock(txtSetupWarnInt, "");
            UpdateTextBlock(txtSetupWarnLowHumid, "");
            UpdateTextBlock(txtSetupWarnLowTemper, "");
            UpdateTextBlock(txtSetupWarnLP, "");
            UpdateTextBlock(txtSetupWarnLPInSecurity, "");
            UpdateTextBlock(txtSetupWarnOP, "");
            UpdateTextBlock(txtSetupWarnRemote, "");
            UpdateTextBlock(txtSetupWatch, "");

            //이니셜 UI 출력정보
            UpdateTextBlock(this.txtAO1, "");
            UpdateTextBlock(this.txtAO2, "");
            UpdateTextBlock(this.txtAO3, "");
            UpdateTextBlock(this.txtAO4, "");
            

            // 냉각 가열 표시 OpStateCoolingHeating
            SetState(bdCooling, false);		// 냉각
            // Goes through SetState, so this works even when InitializeUI is called off the
            // border's thread.
            SetState(bdHeating, false);		// 가열

            ShowControl(txtStateRemoteStop, false);
		}

        

        /// <summary>
        /// 버튼 : 설정 - 설정 온도 SetTemp
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text is only shown in the dialog; the numeric limits -20.0 and 80.0 follow
            // it. The 10 matches the ×0.1 decode UpdateUI applies to word 111 at address 311.
            string range = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 311, 10, range, -20.0, 80.0);
        }
        /// <summary>
        /// 버튼 : 설정 - 냉각 편차 온도 
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            // 0 is the sentinel labelled unused, and the last argument says whether the
            // controller's current word 114 already holds it. Address 314 = 200 + 114, the same
            // pairing every setter below uses.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 314, 10, range, 0.1, 10, false, 0, Res2Str("unused"), controller.recent_data[114] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 가열 편차 온도 SetHeatingDeviation
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            // Heating deviation uses address 315 and recent_data[115], with the same 0.1 to 10.0
            // limits and zero sentinel as the cooling deviation.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 315, 10, range, 0.1, 10, false, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 설정 습도 SetHumid
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~99.9%", Res2Str("range"));
            // Humidity setpoint at address 313 (word 113), no sentinel, limits 0 to 99.9; factor
            // 10 matches the ×0.1 display.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 313, 10, range, 0, 99.9);
        }

        /// <summary>
        /// 버튼 : 설정 - 가습 편차 HumidityDeviation
        /// </summary>
        private void btnSetupCoolingDevHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~20.0%", Res2Str("range"));
            // Address 317 and word 117 allow 0.1 to 20.0% with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("humidifi_dev"), txtSetupCoolingDevHumid.Text, "%", 317, 10, range, 0.1, 20.0, false, 0, Res2Str("unused"), controller.recent_data[117] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 제습 편차 습도 ParticleDeviation
        /// </summary>
        private void btnSetupDevDefrost_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~20.0%", Res2Str("range"));
            // Address 319 and word 119 share the 0.1 to 20.0% range and zero sentinel of the
            // handler above.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumidifi_dev"), txtSetupDevDefrost.Text, "%", 319, 10, range, 0.1, 20.0, false, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 디프로스트  운전 사용 여부 DefrostOperation
        /// </summary>
        private void btnSetupCoolingDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(0, Res2Str("unused"));
            dial_keys.Add(1, Res2Str("used"));

            // Address 376 with recent_data[176]; UpdateUI shows this flag from data[356]. Keys 0
            // and 1 match that display's unused/used mapping.
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[176], 376, true, dial_keys);

        }

        //--------- 드라이브 모드 설정 탭 ---------시작

        /// <summary>
        /// 버튼 : 설정 - 정전복구 시간 RecoveryTime
        /// </summary>
        private void btnSetupPowerCutRestore_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Whole seconds with factor 1 and range 1 to 250, with 0 as the unused sentinel. This
            // and the setters after it pass true where the four deviation setters above pass
            // false.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutRestore.Text, Res2Str("sec"), 248, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 정지 지연 시간 StopDelayTime
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Stop delay: address 249 and word 49, with the same 1 to 250 seconds and zero
            // sentinel.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 냉각 지연 시간 CoolingDelayTime
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Cooling delay: address 250 and word 50.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 250, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }


        /// <summary>
        /// 버튼 : 설정 - 콤프 지연 시간 CompDelay
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Comp delay: address 251 and word 51.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 251, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }


        /// <summary>
        /// 버튼 : 설정 - 펌프다운 시간 PumpDownTime
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Pump down: address 252 and word 52, the last of the five delay words UpdateUI reads
            // from data[99..108].
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 252, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }


        /// <summary>
        /// 버튼 : 설정 - 풍량 제어 모드 AirBlowType
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(0, Res2Str("manual"));
            dial_keys.Add(1, Res2Str("auto"));

            // Address 253 with recent_data[53]; UpdateUI shows this choice from data[110].
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[53], 253, true, dial_keys);
        }


        /// <summary>
        /// 버튼 : 설정 - 컴프 설비 정지 운전 단수 CompStep
        /// </summary>
        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(1, Res2Str("comp_step1"));
            dial_keys.Add(2, Res2Str("comp_step2"));

            // Only 1 and 2 are offered, the two values UpdateUI labels at data[112]. This call
            // goes through SetupControllerListValue2.
            SetupControllerListValue2(Res2Str("comp_step"), controller.recent_data[54], 254, true, dial_keys);
        }


        /// <summary>
        /// 버튼 : 설정 - 알람 정지 설비 AlarmAction
        /// </summary>
        private void btnSetupAlramRun_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(0, Res2Str("stop_whole_system"));
            dial_keys.Add(1, Res2Str("indivisual_stop"));

            // Address 255 with recent_data[55]; keys 0 and 1 match UpdateUI's decode of data[114].
            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[55], 255, true, dial_keys);
        }

        /// <summary>
        /// 버튼 : 설정 - 밸브 정지 대기 시간 OpenCloseLag
        /// </summary>
        private void btnSetupValveStopWait_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            // The valve wait allows up to 360 seconds, more than the 250 that most delays accept.
            SetupControllerValue_SingleMatchedValue(Res2Str("valve_delay"), txtSetupValveStopWait.Text, Res2Str("sec"), 327, 1, range, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[127] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 전환 간격 시간 SwitchingTime
        /// </summary>
        private void btnSetupChangeTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("sec"));
            // Address 321 and word 121 take 1 to 60 seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("switching_time"), txtSetupChangeTime.Text, Res2Str("sec"), 321, 1, range, 1, 60, true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 항온 편차 온도 ConstantDeviation
        /// </summary>
        private void btnSetupUnTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            // Address 320 and word 120, 0.1 to 10.0℃, factor 10.
            SetupControllerValue_SingleMatchedValue(Res2Str("constant_temp_dev"), txtSetupUnTemperDev.Text, "℃", 320, 10, range, 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[120] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 제상 운전 사용 여부 DefrostOperation
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(0, Res2Str("unused"));
            dial_keys.Add(1, Res2Str("used"));

            // Address 375 with recent_data[175], shown by UpdateUI from data[354].
            // btnSetupCoolingDefrostRun_Click edits the neighbouring address 376.
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[175], 375, true, dial_keys);
        }

        /// <summary>
        /// 버튼 : 설정 - 보조 히터 발동 편차 온도 AuxiliaryStartDeviation
        /// </summary>
        private void btnSetupSubHeaterRunDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            // Address 322 and word 122, 0.1 to 20.0℃.
            SetupControllerValue_SingleMatchedValue(Res2Str("sub_heater_start_dev"), txtSetupSubHeaterRunDev.Text, "℃", 322, 10, range, 0.1, 20, true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 보조 히터 정지 편차 온도 AuxiliaryStopDeviation
        /// </summary>
        private void btnSetupSubHeaterStopDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            // Address 323 and word 123, with the same range as the start deviation.
            SetupControllerValue_SingleMatchedValue(Res2Str("sub_heater_stop_dev"), txtSetupSubHeaterStopDev.Text, "℃", 323, 10, range, 0.1, 20, true, 0, Res2Str("unused"), controller.recent_data[123] == 0);
        }


        /// <summary>
        /// 버튼 : 설정 - 히팅출력 정지온도 SetHeatingCompStopTemper addr : 0x0192
        /// </summary>
        private void btnSetupHeatingCompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.0~80.0℃", Res2Str("range"));
            // Range 0.0 to 80.0 with -1 as the unused sentinel, the same marker UpdateUI tests for
            // word 202.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_comp_stop_temper"), txtSetupHeatingCompStopTemper.Text, "℃", 402, 10, range, 0, 80, true, -1, Res2Str("unused"), controller.recent_data[202] == -1);
        }

        /// <summary>
        /// 버튼 : 설정 - 히팅출력 편차온도 SetHeatingCompReturnDev addr : 0x0193
        /// </summary>
        private void btnSetupHeatingCompReturnDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            // No sentinel: ParameterSetupControllerValue gets only the 0.1 to 20.0 limits and
            // factor 10 for address 403.
            ParameterSetupControllerValue(Res2Str("heating_comp_recovery_dev"), txtSetupHeatingCompReturnDev.Text, "℃", 403, 10, range, 0.1, 20);
        }

        /// <summary>
        /// 버튼 : 설정 - 보조 팬 가동시 설정온도 AuxiliaryFanTemper
        /// </summary>
        private void btnSetupSubFanTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            // Address 324 with factor 10 and limits -20.0 to 80.0, the same range as the
            // temperature setpoint.
            ParameterSetupControllerValue(Res2Str("sub_fan_set_temper"), txtSetupSubFanTemper.Text, "℃", 324, 10, range, -20.0, 80.0);
        }

        /// <summary>
        /// 버튼 : 설정 - 보조 팬 가동시 편차 온도 AuxiliaryFanTemperDev
        /// </summary>
        private void btnSetupSubFanTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            // Address 325 and word 125, 0.1 to 30.0℃ with a zero sentinel.
            SetupControllerValue_SingleMatchedValue(Res2Str("sub_fan_temper_dev"), txtSetupSubFanTemperDev.Text, "℃", 325, 10, range, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[125] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 보조 팬 가동방식 OperationType
        /// </summary>
        private void btnSetupSubFanRunType_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(0, Res2Str("upper_limit"));
            dial_keys.Add(1, Res2Str("lower_limit"));

            // Address 326 with recent_data[126]; zero is upper limit and one is lower limit, as
            // UpdateUI shows them.
            SetupControllerListValue(Res2Str("sub_fan_run_type"), controller.recent_data[126], 326, true, dial_keys);
        }

        /// <summary>
        /// 버튼 : 설정 - 댐퍼 가동시 설정 습도 DamperHumidity
        /// </summary>
        private void btnSetupDamperHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100.0%", Res2Str("range"));
            // Address 328, 0 to 100%, no sentinel.
            ParameterSetupControllerValue(Res2Str("damper_output_set_humi"), txtSetupDamperHumid.Text, "%", 328, 10, range, 0, 100);
        }

        /// <summary>
        /// 버튼 : 설정 - 댐퍼 가동시 편차 습도 DamperDeviation
        /// </summary>
        private void btnSetupDamperDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~20.0%", Res2Str("range"));
            // Address 329 and word 129, 0.1 to 20.0% with a zero sentinel.
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_output_dev"), txtSetupDamperDev.Text, "%", 329, 10, range, 0.1, 20, true, 0, Res2Str("unused"), controller.recent_data[129] == 0);
        }
        /// <summary>
        /// 버튼 : 설정 - 복귀시점 
        /// </summary>
        private void btnSetupReturnStep_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(-1, Res2Str("suspend_time"));
            dial_keys.Add(0, Res2Str("stop_step"));

            // -1 and 0 are fixed choices, and numeric steps run from 1 up to the dry step count in
            // recent_data[59]; e.g. a count of 5 gives the range text 1~5. The last argument is
            // the current word 247 for address 447.
            SetupControllerValue_MultiMatchedValue(sender, Res2Str("step"), 447, 1, Range2Str("1~" + controller.recent_data[59] , Res2Str("step")), 1, controller.recent_data[59],true, dial_keys, controller.recent_data[247]);
        }

        /// <summary>
        /// 버튼 : 설정 - 디프로스트 출력 방식 DefrostOutType
        /// </summary>
        private void btnSetupDefrostOutType_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(0, Res2Str("natural"));
            dial_keys.Add(1, Res2Str("heater"));

            // Address 330 with recent_data[130]; keys match UpdateUI's decode of data[264].
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[130], 330, true, dial_keys);
        }

        /// <summary>
        /// 버튼 : 설정 - 제상 주기 시간 DefrostCycleTime
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));
            // Address 331 takes whole hours from 1 to 24.
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 331, 1, range, 1, 24);
        }

        /// <summary>
        /// 버튼 : 설정 - 제상 운전 시간 RunTimeDefrost
        /// </summary>
        private void btnSetupDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("minute"));
            // Address 332 takes whole minutes from 1 to 60.
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostRunTime.Text, Res2Str("minute"), 332, 1, range, 1, 60);
        }

        /// <summary>
        /// 버튼 : 설정 - 송풍 기지연 시간 DaSendDelayTime
        /// </summary>
        private void btnSetupDAAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Address 333 and word 133, 1 to 250 seconds with a zero sentinel.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"), txtSetupAirblowDelay.Text, Res2Str("sec"), 333, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[133] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 냉각 지연 시간 DaCoolingTimeDelay
        /// </summary>
        private void btnSetupDACoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Address 334 and word 134, same limits as the blower delay.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupDACoolingDelay.Text, Res2Str("sec"), 334, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[134] == 0);
        }

        /// <summary>
        /// 버튼 : 설정 - 고온 알람 시간 DaHighTemperWarningTime
        /// </summary>
        private void btnSetupDAHighTemperAlram_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("minute"));
            // Address 335 and word 135 take minutes, not seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperAlram.Text, Res2Str("minute"), 335, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[135] == 0);
        }


        /// <summary>
        /// 버튼 : 설정 - 에러 지연시간 송풍기 WarnInterval
        /// </summary>
        private void btnSetupWarnAirBlow_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Address 338 and word 138 take 1 to 250 seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blow_alarm"), txtSetupWarnAirBlow.Text, Res2Str("sec"), 338, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[138] == 0);
        }


        /// <summary>
        /// 버튼 : 설정 - 에러 지연시간 컴프레셔 WarnIntervalComp
        /// </summary>
        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e) 
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Two addresses go to the multi-address setter, 339 and 346. Only recent_data[139] is
            // tested for the unused sentinel, and UpdateUI displays only word 139. The other
            // error-delay pairs below use the same +7 offset.
            ushort[] addr = new ushort[2];
            addr[0] = 339;
            addr[1] = 346;
            

            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), addr, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[139] == 0);

        }


        /// <summary>
        /// 버튼 : 설정 - 에러 지연시간 LP Switch WarnIntervalPressureLowSw
        /// </summary>
        private void btnSetupWarnLP_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            ushort[] addr = new ushort[2];
            addr[0] = 340;
            addr[1] = 347;
            // LP pair 340 and 347, sentinel tested on word 140.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), addr, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[140] == 0);

            
        }


        /// <summary>
        /// 버튼 : 설정 - 에러 지연시간 HP Switch WarnIntervalPressureHighSw
        /// </summary>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            
            ushort[] addr = new ushort[2];
            addr[0] = 341;
            addr[1] = 348;
            // HP pair 341 and 348, sentinel tested on word 141.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), addr, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[141] == 0);

           
        }


        /// <summary>
        /// 버튼 : 설정 - 에러 지연시간 HEATER WarnIntervalHeater
        /// </summary>
        private void btnSetupWarnHeater_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The heater delay uses the single-address setter at 345 and word 145.
            SetupControllerValue_SingleMatchedValue(Res2Str("heater_alarm"), txtSetupWarnHeater.Text, Res2Str("sec"), 345, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[145] == 0);
        }


        /// <summary>
        /// 버튼 : 설정 - 에러 지연시간 OP WarnIntervalOverPowerSw
        /// </summary>
        private void btnSetupWarnOP_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            ushort[] addr = new ushort[2];
            addr[0] = 343;
            addr[1] = 350;
            // OP pair 343 and 350, sentinel tested on word 143.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), addr, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[143] == 0);
         
        }



        /// <summary>
        /// 버튼 : 설정 - 에러 지연시간 THERMAL WarnIntervalThermal
        /// </summary>
        private void btnSetupWarnInt_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            ushort[] addr = new ushort[2];
            addr[0] = 342;
            addr[1] = 349;
            // THERMAL pair 342 and 349, sentinel tested on word 142.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), addr, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[142] == 0);

        }



        /// <summary>
        /// 버튼 : 설정 - 에러 지연시간 EOCR WarnIntervalEocr
        /// </summary>
        private void btnSetupWarnEOCR_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            ushort[] addr = new ushort[2];
            addr[0] = 344;
            addr[1] = 351;
            // EOCR pair 344 and 351, sentinel tested on word 144.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), addr, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[144] == 0);
            
        }


        /// <summary>
        /// 버튼 : 설정 - 에러 지연시간 REMOTE STOP WarnIntervalRemote
        /// </summary>
        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Remote stop uses address 355 and word 155, read by UpdateUI from data[313..314].
            SetupControllerValue_SingleMatchedValue(Res2Str("remote_alarm"), txtSetupWarnRemote.Text, Res2Str("sec"), 355, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
        }


        /// <summary>
        /// 버튼 : 설정 - 저온 WarnTempMin
        /// </summary>
        private void btnSetupWarnLowTemper_Click(object sender, RoutedEventArgs e)
        {

            string range = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            // -201 is the unused sentinel here, the same raw value UpdateUI turns into the unused
            // text for word 177.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemper.Text, "℃", 377, 10, range, -20.0, 80.0, true, -201, Res2Str("unused"), controller.recent_data[177] == -201);
        }

        /// <summary>
        /// 버튼 : 설정 - 고온 WarnTempMax
        /// </summary>
        private void btnSetupWarnHighTemper_Click(object sender, RoutedEventArgs e)
        {

            string range = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            // Address 378 and word 178 use the same -201 sentinel.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemper.Text, "℃", 378, 10, range, -20.0, 80.0, true, -201, Res2Str("unused"), controller.recent_data[178] == -201);
        }

        /// <summary>
        /// 버튼 : 설정 - 저습 WarnHumidMin
        /// </summary>
        private void btnSetupWarnLowHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100.0%", Res2Str("range"));
            // Address 379, 0 to 100% with factor 10 and no sentinel, matching the display that
            // never shows unused.
            ParameterSetupControllerValue(Res2Str("low_humi_alarm"), txtSetupWarnLowHumid.Text, "%", 379, 10, range, 0, 100);
        }

        /// <summary>
        /// 버튼 : 설정 - 고습 WarnHumidMax
        /// </summary>
        private void btnSetupWarnHighHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100.0%", Res2Str("range"));
            // Address 380, same limits as the low humidity alarm.
            ParameterSetupControllerValue(Res2Str("high_humi_alarm"), txtSetupWarnHighHumid.Text, "%", 380, 10, range, 0, 100);
        }

        /// <summary>
        /// 버튼 : 설정 - 저압스위치 불안정  WarnLpSwUnstable
        /// </summary>
        private void btnSetupWarnLPInSecurity_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~20{1}", Res2Str("range"), Res2Str("count_per_hour"));
            // Address 381 and word 181 take a count from 1 to 20 per hour, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupWarnLPInSecurity.Text, Res2Str("count_per_hour"), 381, 1, range, 1, 20, true, 0, Res2Str("unused"), controller.recent_data[181] == 0);
        }

        /// <summary>
        /// 버튼 : AO 1 설정 Setting_AO1
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(0, Res2Str("air_blow"));
            dial_keys.Add(1, Res2Str("damper"));
            dial_keys.Add(2, Res2Str("temper"));
            dial_keys.Add(3, Res2Str("humi"));
            dial_keys.Add(4, Res2Str("cooling"));
            dial_keys.Add(5, Res2Str("heating"));

            // The title is the literal "AO1". Address 361 pairs with recent_data[161], and keys 0
            // to 5 match UpdateUI's decode of data[326].
            SetupControllerListValue("AO1", controller.recent_data[161], 361, true, dial_keys);
        }


        /// <summary>
        /// 버튼 : AO 2 설정 Setting_AO2
        /// </summary>
        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(0, Res2Str("air_blow"));
            dial_keys.Add(1, Res2Str("damper"));
            dial_keys.Add(2, Res2Str("temper"));
            dial_keys.Add(3, Res2Str("humi"));
            dial_keys.Add(4, Res2Str("cooling"));
            dial_keys.Add(5, Res2Str("heating"));

            // Address 362 with word 162, same key list as AO1.
            SetupControllerListValue("AO2", controller.recent_data[162], 362, true, dial_keys);
        }


        /// <summary>
        /// 버튼 : AO 3 설정 Setting_AO3
        /// </summary>
        private void btnSetuAO3_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(0, Res2Str("air_blow"));
            dial_keys.Add(1, Res2Str("damper"));
            dial_keys.Add(2, Res2Str("temper"));
            dial_keys.Add(3, Res2Str("humi"));
            dial_keys.Add(4, Res2Str("cooling"));
            dial_keys.Add(5, Res2Str("heating"));

            // Address 363 with word 163, same key list as AO1.
            SetupControllerListValue("AO3", controller.recent_data[163], 363, true, dial_keys);
        }


        /// <summary>
        /// 버튼 : AO 4 설정 Setting_AO4
        /// </summary>
        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(0, Res2Str("air_blow"));
            dial_keys.Add(1, Res2Str("damper"));
            dial_keys.Add(2, Res2Str("temper"));
            dial_keys.Add(3, Res2Str("humi"));
            dial_keys.Add(4, Res2Str("cooling"));
            dial_keys.Add(5, Res2Str("heating"));

            // Address 364 with word 164, same key list as AO1.
            SetupControllerListValue("AO4", controller.recent_data[164], 364, true, dial_keys);
        }


        /// <summary>
        /// 버튼 : AO 1 설정 Value SetAnalogOutValue_AO1
        /// </summary>
        private void btnSetupCalAO1_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50~50%", Res2Str("range"));
            // Address 365, factor 1, signed whole percents from -50 to 50.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupCalAO1.Text, "%", 365, 1, range, -50, 50);
        }


        /// <summary>
        /// 버튼 : AO 2 설정 Value SetAnalogOutValue_AO2
        /// </summary>
        private void btnSetupCalAO2_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50~50%", Res2Str("range"));
            // Address 366, same limits as AO1.
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupCalAO2.Text, "%", 366, 1, range, -50, 50);
        }


        /// <summary>
        /// 버튼 : AO 3 설정 Value SetAnalogOutValue_3
        /// </summary>
        private void btnSetupCalAO3_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50~50%", Res2Str("range"));
            // Address 367, same limits as AO1.
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupCalAO3.Text, "%", 367, 1, range, -50, 50);
        }


        /// <summary>
        /// 버튼 : AO 4 설정 Value SetAnalogOutValue_4
        /// </summary>
        private void btnSetupCalAO4_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50~50%", Res2Str("range"));
            // Address 368, same limits as AO1.
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupCalAO4.Text, "%", 368, 1, range, -50, 50);
        }
        /// <summary>
        /// 버튼 : 설정 - 온도 상한 TemperUpperLimit
        /// </summary>
        private void btnSetupTemperUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            // Address 372, -50.0 to 100.0℃ with factor 10; the lower limit uses 371.
            ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupTemperUpperLimit.Text, "℃", 372, 10,  range, -50.0, 100.0);
        }

        /// <summary>
        /// 버튼 : 설정 - 온도 하한 TemperLowerLimit
        /// </summary>
        private void btnSetupTemperLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            // Address 371, same limits as the upper limit.
            ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupTemperLowerLimit.Text, "℃", 371, 10, range, -50.0, 100.0);
        }


        /// <summary>
        /// 버튼 : 설정 - 온도 센서 조정치 PVTempCalib
        /// </summary>
        private void btnSetupCalTemperSensor_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            // Address 359, ±9.9℃ with factor 10.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupCalTemperSensor.Text, "℃", 359, 10, range, -9.9, 9.9);
        }

        /// <summary>
        /// 버튼 : 설정 - 습도 센서 조정치 PVHumidCalib
        /// </summary>
        private void btnSetupCalHumidSensor_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            // Address 360, ±20.0% with factor 10.
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupCalHumidSensor.Text, "%", 360, 10, range, -20, 20);
        }
        /// <summary>
        /// 버튼 : 설정 - 운전모드 설정
        /// </summary>
        private void btn_Setup_DriveMode_Click(object sender, RoutedEventArgs e)
        {
            var dial_keys = new ListValueItems();
            dial_keys.Add(0, Res2Str("dry"));
            dial_keys.Add(1, Res2Str("refrigeration"));
            // Address 257 with recent_data[57]; keys 0 and 1 match UpdateUI's decode of data[118].
            SetupControllerListValue2(Res2Str("op_mode"), controller.recent_data[57], 257, true, dial_keys);
        }
        /// <summary>
        /// Each alarm recovery handler passes address 449 with one bit mask, given twice, plus the
        /// auto and manual texts.
        /// </summary>
        private void btnAlarmrecoveryfan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort bit_value = 0x01;

            // Mask 0x01 is the bit UpdateUI reads for txtAlarmrecoveryfan.
            SettingBitValue3(sender, addr, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoverycomp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort bit_value = 0x02;
            // Mask 0x02 is the bit UpdateUI reads for txtAlarmrecoverycomp.
            SettingBitValue3(sender, addr, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoverylp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort bit_value = 0x04;

            // Mask 0x04 is the bit UpdateUI reads for txtAlarmrecoverylp.
            SettingBitValue3(sender, addr, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoveryhp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort bit_value = 0x08;
            
            // Mask 0x08 is the bit UpdateUI reads for txtAlarmrecoveryhp.
            SettingBitValue3(sender, addr, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoveryint_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort bit_value = 0x10;
            // Mask 0x10 is the bit UpdateUI reads for txtAlarmrecoveryint.
            SettingBitValue3(sender, addr, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoveryop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort bit_value = 0x20;
            // Mask 0x20 is the bit UpdateUI reads for txtAlarmrecoveryop.
            SettingBitValue3(sender, addr, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoveryeocr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort bit_value = 0x40;
            // Mask 0x40 is the bit UpdateUI reads for txtAlarmrecoveryeocr.
            SettingBitValue3(sender, addr, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoveryheater_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort bit_value = 0x80;
            // Mask 0x80 is the bit UpdateUI reads for txtAlarmrecoveryheater.
            SettingBitValue3(sender, addr, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        #endregion
    }
}
