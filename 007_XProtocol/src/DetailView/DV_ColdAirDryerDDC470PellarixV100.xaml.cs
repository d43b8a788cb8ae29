/*
 * Shows the live state and stored settings of one cold-air dryer controller, and sends edited
 * settings back to it. UpdateUI takes one raw status frame and fills every text block, warning and
 * output LED, state border and pipe animation. At the end it queues a temperature and humidity
 * point for the two-line real-time chart, which keeps only a sliding time window. The click
 * handlers each open a setup dialog through base-class helpers, passing a write address, the raw
 * value now held in controller.recent_data and a range or choice list. A one-second
 * DispatcherTimer makes the pause marker blink while the frame's pause bit is set.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Util;
using Common;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using XProtocol.SetupWindows.DDC470_ColdAirDryer_V52;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ColdAirDryerDDC470PellarixV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ColdAirDryerDDC470PellarixV100 : BaseDetailView
    {
        /// <summary>
        /// Temperature points for the first chart line. CreateRealtimeGraphDataSource wraps this
        /// collection, and UpdateRealtimeGraphCall trims and appends to it on the plotter's
        /// dispatcher thread.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Humidity points for the second chart line. Each point is added in the same call as its
        /// temperature twin and with the same timestamp, so the two collections hold matching
        /// times.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Loaded from the view's resources in Init. SetStateCall swaps these onto the cooling and
        /// heating borders to show on or off.
        /// </summary>
        Style statusOnStyle = null;
        Style statusOffStyle = null;

        // Flicker효과를 내기위해 Cold Air Dryer Pause에 대한 Pause Image와 pauseText를 보여주거나 숨긴다.
        DispatcherTimer tFlickerPause;

        /// <summary>
        /// The designer constructor leaves controller unassigned. The handlers that read
        /// controller.recent_data expect a controller to be set, as the two-argument constructor
        /// does.
        /// </summary>
        public DV_ColdAirDryerDDC470PellarixV100()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// InitializeComponent must run first, because txtDetailController, realtimePlotter and the
        /// styles used by Init are created by the XAML. controller is stored before Init, although
        /// Init itself does not read it.
        /// </summary>
        public DV_ColdAirDryerDDC470PellarixV100(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Does the one-time setup shared by both constructors: the blink timer, the two chart
        /// lines with their legend, the on/off styles, and showing the cooling and heating borders.
        /// </summary>
        private void Init()
        {
            // Flicker 효과를 위한 타이머 생성
            tFlickerPause = new DispatcherTimer();
            // One second is the half-period of the blink: the pause marker is visible for one tick
            // and hidden for the next.
            tFlickerPause.Interval = new TimeSpan(0, 0, 1);
            tFlickerPause.Tick += tFlickerPause_Tick;
            // Stopping on Unloaded only pauses the blink. The next UpdateUI that still sees the
            // pause bit finds IsEnabled false and starts the timer again.
            Unloaded += (s, e) => tFlickerPause.Stop();

            // Index 0 (orange) colours the temperature line and index 1 (green) the humidity line.
            // This must match the order of the AddLineGraph calls below.
            Color[] series = {
                                 Color.FromRgb(255, 161, 0),
                                 Color.FromRgb(75, 250, 6)
                             };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Adds the lines in a fixed order, temperature first, using the localized names as
            // legend captions.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), series[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), series[1], 2, Res2Str("humi"));
            
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
            
            // The "as" casts leave a field null if the resource is not a Style. SetStateCall would
            // then assign a null style.
            statusOnStyle = this.Resources["StateON"] as Style;
            statusOffStyle = this.Resources["StateOFF"] as Style;
            
            // 냉각 상태
            ShowControl(bdCooling, true);

            // 가열 상태
            ShowControl(bdHeating, true);
        }

        /// <summary>
        /// Builds a chart source over a live collection. X is the point's time converted through
        /// dateAxis, so it lines up with the date axis. Y is the stored Rate. The source wraps the
        /// ObservableCollection itself, so adding or removing items in UpdateRealtimeGraphCall
        /// changes the plotted line.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Runs on the UI thread once per second while the pause bit is set. It flips stkPause
        /// between shown and hidden to make the pause text and image blink.
        /// </summary>
        private void tFlickerPause_Tick(object sender, EventArgs e)
        {
            if (stkPause.Visibility == Visibility.Visible)
                ShowControl(stkPause, false);
            else
                ShowControl(stkPause, true);
        }

        /// <summary>
        /// 냉각 or 가열 표시
        /// </summary>
        /// <param name="bd">상태를 표시할 Border</param>
        /// <param name="bState">true : 동작, false : 정지</param>
        private void SetState(Border bd, bool bState)
        {
            // UpdateUI may be called off the UI thread. When the calling thread does not own the
            // border, the style change is queued asynchronously on the border's dispatcher instead
            // of being applied directly.
            if (bd.CheckAccess())
                SetStateCall(bd, bState);
            else
                bd.Dispatcher.BeginInvoke(new Action<Border, bool>(SetStateCall), new object[2] { bd, bState });
        }

        /// <summary>
        /// Performs the change that SetState marshals: true applies the on style and false the off
        /// style.
        /// </summary>
        private void SetStateCall(Border bd, bool bState)
        {
            if (bState)
                bd.Style = statusOnStyle;
            else
                bd.Style = statusOffStyle;
        }

        /// <summary>
        /// Decodes one status frame into the display. Most 16-bit fields are stored high byte
        /// first. The offsets line up with the write addresses used by the click handlers: for
        /// address A, the high byte is at data[2(A−200)+3] and the low byte follows. For example,
        /// address 248 gives 2·48+3 = 99, so data[99..100]. Fields read with ToInt16 are signed,
        /// and ×0.1 fields are tenths. The highest fixed offset read is 498, so a shorter non-empty
        /// array throws IndexOutOfRangeException partway through.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame returns before any control is touched, so the last shown
            // values stay on screen.
            if (data == null) return;
            if (data.Length == 0) return;

            // One two-byte buffer is refilled for every 16-bit field. value holds signed fields,
            // value1 unsigned ones, and value2 the scaled double used for display.
            byte[] tmpBarr = new byte[2];
            byte[] readD3 = new byte[4];
            short value;
            ushort value1;
            double value2;
            
            // 운전모드
            string tmpStr = (data[118] == 0 ? Res2Str("dry") : Res2Str("refrigeration") );

            // data[118] is the low byte of the word at address 257, the same word
            // btn_Setup_DriveMode edits. Zero means dry; any other value is shown as
            // refrigeration.
            UpdateTextBlock(txtSetupDriveMode, tmpStr);

            // 운전모드 설정치
            if (tmpStr == Res2Str("refrigeration"))
            {
                // In refrigeration mode the dry-mode setup border and the drying extension and
                // step readouts are hidden. The else branch reverses every one of these, so a mode
                // change switches the whole group at once.
                ShowControl(bdSetupCoolingMode, true); ShowControl(bdSetupDryMode, false);
                
                // 환경 정보 데이타 모드에 따른 구분
                ShowControl(txtDryingRunExtraTimeTitle, false); ShowControl(txtDryingStopExtraTimeTitle, false);
                ShowControl(txtCurrentDryingStepTitle, false); ShowControl(txtDryingRunExtraTime, false);

                ShowControl(txtDryingStopExtraTime, false); ShowControl(txtCurrentDryingStep, false);
            }
            else
            {
                ShowControl(bdSetupCoolingMode, false); ShowControl(bdSetupDryMode, true);

                // 환경 정보 데이타 모드에 따른 구분
                ShowControl(txtDryingRunExtraTimeTitle, true); ShowControl(txtDryingStopExtraTimeTitle, true);
                ShowControl(txtCurrentDryingStepTitle, true); ShowControl(txtDryingRunExtraTime, true);

                ShowControl(txtDryingStopExtraTime, true); ShowControl(txtCurrentDryingStep, true);
            }

            // 정전회복 시간
            tmpBarr[0] = data[100]; // 하위
            tmpBarr[1] = data[99]; // 상위
            // The low byte goes into tmpBarr[0] and the high byte into tmpBarr[1], so ToUInt16 on
            // a little-endian host reads the frame's high-byte-first order. Example: data[99]=0x01
            // and data[100]=0x2C give 0x012C = 300.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            // A stored zero is shown as the "unused" label rather than "0 sec". Any other value is
            // shown in whole seconds, unscaled, so 300 is shown as "300" followed by the seconds
            // unit.
            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
                tmpStr = value1.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupPowerCutRestore, tmpStr);

            // 정지 delay 시간
            tmpBarr[0] = data[102]; // 하위
            tmpBarr[1] = data[101]; // 상위
            // data[101..102] is address 249, the value btnSetupStopDelay edits, using the same
            // zero-means-unused rule.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
                tmpStr = value1.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupStopDelay, tmpStr);

            // 냉각 delay 시간
            tmpBarr[0] = data[104]; // 하위
            tmpBarr[1] = data[103]; // 상위
            // data[103..104] is address 250, written by btnSetupCoolingDelay.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
                tmpStr = value1.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupCoolingDelay, tmpStr);

            // 압축기 delay 시간
            tmpBarr[0] = data[106]; // 하위
            tmpBarr[1] = data[105]; // 상위
            // data[105..106] is address 251, written by btnSetupCompDelay.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
                tmpStr = value1.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupCompDelay, tmpStr);

            // Pump Down 시간
            tmpBarr[0] = data[108]; // 하위
            tmpBarr[1] = data[107]; // 상위
            // data[107..108] is address 252, written by btnSetupPumpDown.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
                tmpStr = value1.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupPumpDown, tmpStr);

            // AirBlow type 설정치
            UpdateTextBlock(txtSetupAirBlowType, data[110] == 0 ? Res2Str("manual") : Res2Str("auto"));

            // 압축기 step 설정치
            UpdateTextBlock(txtSetupCompStep, data[112] == 1 ? Res2Str("comp_step1") : data[112] == 2 ? Res2Str("comp_step2") : "unknown");

            // 알람 발생시 run :0, 개별 stop:1
            UpdateTextBlock(txtSetupAlramRun, data[114] == 0 ? Res2Str("stop_whole_system") : data[114] == 1 ? Res2Str("indivisual_stop") : "unknown");

            // 건조 RUN 설정당시
            UpdateTextBlock(txtSetupDryRun, data[120] == 0 ? Res2Str("step_run") : data[120] == 1 ? Res2Str("repeat_run") : data[120] == 2 ? Res2Str("dry_refrigeration") : data[120] == 3 ? Res2Str("dry_start") : "unknown");

            // 건조 STEP 설정당시
            tmpBarr[0] = data[122];
            // data[121..122] is address 259, the number of drying steps. This count also sets the
            // upper bound that btnSetupReturnStep offers through recent_data[59].
            tmpBarr[1] = data[121];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            // Shown as a plain count with the step unit. There is no unused case here, so zero is
            // shown as zero steps.
            UpdateTextBlock(txtSetupDryStep, value1.ToString() + Res2Str("step_2"));
            
            // 설정 온도
            tmpBarr[0] = data[226];
            tmpBarr[1] = data[225];
            // ToInt16 keeps the sign, so setpoints below zero are shown correctly. Example: bytes
            // 0xFF, 0x38 give −200, and ×0.1 gives −20.0℃, the lower end of the range
            // btnSetupTemper offers for address 311.
            value = BitConverter.ToInt16(tmpBarr, 0);
            value2 = value * 0.1;
            tmpStr = value2.ToString() + "℃";

            UpdateTextBlock(txtSetupTemper, tmpStr);

            // 설정 습도
            tmpBarr[0] = data[230];
            tmpBarr[1] = data[229];
            value = BitConverter.ToInt16(tmpBarr, 0);
            // Humidity setpoint at address 313, in tenths of a percent. A raw 655 is shown as
            // 65.5%.
            value2 = value * 0.1;
            tmpStr = value2.ToString() + "%";

            UpdateTextBlock(txtSetupHumid, tmpStr);

            // 냉각 deviance
            tmpBarr[0] = data[232];
            tmpBarr[1] = data[231];
            value = BitConverter.ToInt16(tmpBarr, 0);
            // Cooling deviance at address 314. Zero is the "unused" sentinel, the same 0 that
            // btnSetupCoolingTolerance passes as its matched value.
            if (value == 0) tmpStr = Res2Str("unused");
            else
            {
                value2 = value * 0.1;
                tmpStr = value2.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupCoolingTolerance, tmpStr);

            // 가열 deviance
            tmpBarr[0] = data[234];
            tmpBarr[1] = data[233];
            value = BitConverter.ToInt16(tmpBarr, 0);

            value2 = value * 0.1;
            tmpStr = value2.ToString() + "℃";
            // Heating deviance at address 315. A zero raw value overrides the text with "unused";
            // otherwise the value is shown in tenths of a degree.
            if (value == 0) tmpStr = Res2Str("unused");
            else
            {
                value2 = value * 0.1;
                tmpStr = value2.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupHeatingTolerance, tmpStr);

            // 냉각 가습 deviance
            tmpBarr[0] = data[238];
            tmpBarr[1] = data[237];
            value = BitConverter.ToInt16(tmpBarr, 0);

            // Humidifying deviance at address 317, with zero meaning unused.
            if(value == 0)
                tmpStr = Res2Str("unused");
            else
            {
                value2 = value * 0.1;
                tmpStr = value2.ToString() + "%";
            }

            UpdateTextBlock(txtSetupCoolingDevHumid, tmpStr);

            // 제습 deviance
            tmpBarr[0] = data[242];
            tmpBarr[1] = data[241];
            value = BitConverter.ToInt16(tmpBarr, 0);

            value2 = value * 0.1;
            tmpStr = value2.ToString() + "%";
            // Dehumidifying deviance at address 319. It is shown in txtSetupDevDefrost and edited
            // by btnSetupDevDefrost.
            if (value == 0) tmpStr = Res2Str("unused");
            else
            {
                value2 = value * 0.1;
                tmpStr = value2.ToString() + "%";
            }
            UpdateTextBlock(txtSetupDevDefrost, tmpStr);

            // 항온 deviance
            tmpBarr[0] = data[244];
            tmpBarr[1] = data[243];
            value = BitConverter.ToInt16(tmpBarr, 0);

            // Constant-temperature deviance at address 320, with zero meaning unused.
            if(value == 0)
                tmpStr = Res2Str("unused");
            else
            {
                value2 = value * 0.1;
                tmpStr = value2.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupUnTemperDev, tmpStr);

            // 전환 시간
            tmpBarr[0] = data[246];
            tmpBarr[1] = data[245];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            // Switching time at address 321 is a plain unsigned count of seconds, so it is not
            // scaled.
            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupChangeTime, tmpStr);

            // 보조 히터 가동 deviance
            tmpBarr[0] = data[248];
            tmpBarr[1] = data[247];
            value = BitConverter.ToInt16(tmpBarr, 0);

            // Sub-heater start deviance at address 322. The stop deviance below uses the next
            // address, 323, with the same zero-means-unused rule.
            if(value == 0)
                tmpStr = Res2Str("unused");
            else
            {
                value2 = value * 0.1;
                tmpStr = value2.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupSubHeaterRunDev, tmpStr);

            // 보조 히터 정지 deviance
            tmpBarr[0] = data[250];
            tmpBarr[1] = data[249];
            value = BitConverter.ToInt16(tmpBarr, 0);

            if(value == 0)
                tmpStr = Res2Str("unused");
            else
            {
                value2 = value * 0.1;
                tmpStr = value2.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupSubHeaterStopDev, tmpStr);

            // 보조팬 설정온도
            tmpBarr[0] = data[252];
            tmpBarr[1] = data[251];
            value = BitConverter.ToInt16(tmpBarr, 0);
            // The sub-fan set temperature at address 324 has no unused sentinel, so zero is shown
            // as 0℃ and negative values are allowed.
            value2 = value * 0.1;
            tmpStr = value2.ToString() + "℃";

            UpdateTextBlock(txtSetupSubFanTemper, tmpStr);

            // 보조팬 운전개시편차온도
            tmpBarr[0] = data[254];
            tmpBarr[1] = data[253];
            value = BitConverter.ToInt16(tmpBarr, 0);

            // Sub-fan start deviance at address 325, with zero meaning unused.
            if(value == 0)
                tmpStr = Res2Str("unused");
            else
            {
                value2 = value * 0.1;
                tmpStr = value2.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupSubFanTemperDev, tmpStr);

            // 보조팬 설정
            tmpBarr[0] = data[256];
            tmpBarr[1] = data[255];
            value = BitConverter.ToInt16(tmpBarr, 0);
            // Any non-zero value is shown as lower limit. btnSetupSubFanRunType only offers 0 and
            // 1 for address 326.
            if (value == 0) tmpStr = Res2Str("upper_limit");
            else tmpStr = Res2Str("lower_limit");

            UpdateTextBlock(txtSetupSubFanRunType, tmpStr);

            // Valve 정지 대기 시간
            tmpBarr[0] = data[258];
            tmpBarr[1] = data[257];
            // Valve stop wait at address 327. Its handler allows up to 360 seconds rather than
            // 250.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupValveStopWait, tmpStr);

            // Damper 출력 20%일 때 습도
            tmpBarr[0] = data[260];
            tmpBarr[1] = data[259];
            value = BitConverter.ToInt16(tmpBarr, 0);
            // Damper humidity at address 328, in tenths of a percent, with no unused case.
            value2 = value * 0.1;
            tmpStr = value2.ToString() + "%";

            UpdateTextBlock(txtSetupDamperHumid, tmpStr);

            // Damper 출력 Deviance
            tmpBarr[0] = data[262];
            tmpBarr[1] = data[261];
            value = BitConverter.ToInt16(tmpBarr, 0);

            // Damper deviance at address 329, with zero meaning unused.
            if(value == 0)
                tmpStr = Res2Str("unused");
            else
            {
                value2 = value * 0.1;
                tmpStr = value2.ToString() + "%";
            }

            UpdateTextBlock(txtSetupDamperDev, tmpStr);

            // 해동 방식
            UpdateTextBlock(txtSetupDefrostOutType, data[264] == 0 ? Res2Str("natural") : Res2Str("heater"));

            // 해동 사이클
            tmpBarr[0] = data[266];
            tmpBarr[1] = data[265];
            // The defrost cycle (address 331) and the defrost time below (address 332) have no
            // unused case. Zero is shown literally, in hours and minutes respectively.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            tmpStr = value1.ToString() + Res2Str("hours");

            UpdateTextBlock(txtSetupDefrostCycle, tmpStr);

            // 해동 시간
            tmpBarr[0] = data[268];
            tmpBarr[1] = data[267];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            tmpStr = value1.ToString() + Res2Str("minute");

            UpdateTextBlock(txtSetupDefrostRunTime, tmpStr);

            // Airblow 지연 시간
            tmpBarr[0] = data[270];
            tmpBarr[1] = data[269];
            // The airblow delay at address 333 is read from data[269..270] and is separate from
            // the power-cut group at the top.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupAirblowDelay, tmpStr);

            // 냉각 지연 시간
            tmpBarr[0] = data[272];
            tmpBarr[1] = data[271];
            // Cooling delay at address 334. It is distinct from the cooling delay at address 250
            // shown earlier and has its own handler, btnSetupDACoolingDelay.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupDACoolingDelay, tmpStr);

            // 고온 알람 대기
            tmpBarr[0] = data[274];
            tmpBarr[1] = data[273];
            // The high-temperature alarm wait at address 335 is counted in minutes, not seconds,
            // matching the minute range its handler offers.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("minute");
            }

            UpdateTextBlock(txtSetupHighTemperAlram, tmpStr);

            // 알람 대기 : AirBlow
            tmpBarr[0] = data[280];
            tmpBarr[1] = data[279];
            // Starts the run of alarm waits at addresses 338 to 351 (data[279..306]), each in
            // seconds with zero meaning unused. The remote-input alarm follows at address 355.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnAirBlow, tmpStr);

            // 알람 대기 : Comp1
            tmpBarr[0] = data[282];
            tmpBarr[1] = data[281];
            // Compressor 1 wait at address 339. Its handler uses the multi-address helper with one
            // address.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnComp1, tmpStr);

            // 알람 대기 : LP1
            tmpBarr[0] = data[284];
            tmpBarr[1] = data[283];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnLP1, tmpStr);

            // 알람 대기 : HP1
            tmpBarr[0] = data[286];
            tmpBarr[1] = data[285];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnHP1, tmpStr);

            // 알람 대기 : INT1
            tmpBarr[0] = data[288];
            tmpBarr[1] = data[287];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnINT1, tmpStr);

            // 알람 대기 : OP1
            tmpBarr[0] = data[290];
            tmpBarr[1] = data[289];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnOP1, tmpStr);

            // 알람 대기 : EOCR1
            tmpBarr[0] = data[292];
            tmpBarr[1] = data[291];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnEOCR1, tmpStr);

            // 알람 대기 : 가열 1
            tmpBarr[0] = data[294];
            tmpBarr[1] = data[293];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnHeater, tmpStr);

            // 알람 대기 : Comp2
            tmpBarr[0] = data[296];
            tmpBarr[1] = data[295];
            // Compressor 2 wait at address 346, the first of the second-circuit group that runs to
            // address 351.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnComp2, tmpStr);

            // 알람 대기 : LP2
            tmpBarr[0] = data[298];
            tmpBarr[1] = data[297];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnLp2, tmpStr);

            // 알람 대기 : HP2
            tmpBarr[0] = data[300];
            tmpBarr[1] = data[299];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnHp2, tmpStr);

            // 알람 대기 : INT2
            tmpBarr[0] = data[302];
            tmpBarr[1] = data[301];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnINT2, tmpStr);

            // 알람 대기 : OP2
            tmpBarr[0] = data[304];
            tmpBarr[1] = data[303];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnOP2, tmpStr);

            // 알람 대기 : EOCR2
            tmpBarr[0] = data[306];
            tmpBarr[1] = data[305];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnEOCR2, tmpStr);

            // 원방입력 알람
            tmpBarr[0] = data[314];
            tmpBarr[1] = data[313];
            // Remote-input alarm wait at address 355 (data[313..314]).
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
            {
                tmpStr = value1.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupWarnRemoteSensing, tmpStr);

            // 운전시간 누적 : AirBlow
            tmpBarr[0] = data[316];
            tmpBarr[1] = data[315];
            // Accumulated running hours are shown as raw unsigned counts with no unused case. The
            // airblow count is read here, and compressors 1 and 2 follow.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            tmpStr = value1.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAirblowAccumTime, tmpStr);

            // 운전시간 누적 : Comp1
            tmpBarr[0] = data[318];
            tmpBarr[1] = data[317];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            tmpStr = value1.ToString() + Res2Str("hours");

            UpdateTextBlock(txtComp1AccumTime, tmpStr);

            // 운전시간 누적 : Comp2
            tmpBarr[0] = data[320];
            tmpBarr[1] = data[319];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            tmpStr = value1.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, tmpStr);

            // 온도 보정치
            tmpBarr[0] = data[322];
            tmpBarr[1] = data[321];
            // The temperature calibration offset at address 359 is signed tenths. A raw −15 is
            // shown as −1.5℃, inside the ±9.9 range its handler offers.
            value = BitConverter.ToInt16(tmpBarr, 0);
            value2 = value * 0.1;
            tmpStr = value2.ToString() + "℃";
            UpdateTextBlock(txtSetupCalTemperSensor, tmpStr);

            // 습도 보정치
            tmpBarr[0] = data[324];
            tmpBarr[1] = data[323];
            // Humidity calibration offset at address 360, signed tenths of a percent.
            value = BitConverter.ToInt16(tmpBarr, 0);
            value2 = value * 0.1;
            tmpStr = value2.ToString() + "%";
            UpdateTextBlock(txtSetupCalHumidSensor, tmpStr);

            // AO 출력항목(Type)
            tmpBarr[0] = data[326];
            tmpBarr[1] = data[325];
            // Analog-output assignments at addresses 361–364 map 0–5 to the same six labels the AO
            // handlers offer.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            if (value1 == 0) tmpStr = Res2Str("air_blow");
            else if (value1 == 1) tmpStr = Res2Str("damper");
            else if (value1 == 2) tmpStr = Res2Str("temper");
            else if (value1 == 3) tmpStr = Res2Str("humi");
            else if (value1 == 4) tmpStr = Res2Str("cooling");
            else if (value1 == 5) tmpStr = Res2Str("heating");

            // The assignment text is written both to the live output caption and to the setup
            // field, so the label over the live AO1 percentage follows its configured role.
            UpdateTextBlock(txtAO1Title, tmpStr);
            UpdateTextBlock(txtSetupAO1, tmpStr);

            tmpBarr[0] = data[328];
            tmpBarr[1] = data[327];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            if (value1 == 0) tmpStr = Res2Str("air_blow");
            else if (value1 == 1) tmpStr = Res2Str("damper");
            else if (value1 == 2) tmpStr = Res2Str("temper");
            else if (value1 == 3) tmpStr = Res2Str("humi");
            else if (value1 == 4) tmpStr = Res2Str("cooling");
            else if (value1 == 5) tmpStr = Res2Str("heating");

            UpdateTextBlock(txtAO2Title, tmpStr);
            UpdateTextBlock(txtSetupAO2, tmpStr);

            tmpBarr[0] = data[330];
            tmpBarr[1] = data[329];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            if (value1 == 0) tmpStr = Res2Str("air_blow");
            else if (value1 == 1) tmpStr = Res2Str("damper");
            else if (value1 == 2) tmpStr = Res2Str("temper");
            else if (value1 == 3) tmpStr = Res2Str("humi");
            else if (value1 == 4) tmpStr = Res2Str("cooling");
            else if (value1 == 5) tmpStr = Res2Str("heating");

            UpdateTextBlock(txtAO3Title, tmpStr);
            UpdateTextBlock(txtSetupAO3, tmpStr);

            tmpBarr[0] = data[332];
            tmpBarr[1] = data[331];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            if (value1 == 0) tmpStr = Res2Str("air_blow");
            else if (value1 == 1) tmpStr = Res2Str("damper");
            else if (value1 == 2) tmpStr = Res2Str("temper");
            else if (value1 == 3) tmpStr = Res2Str("humi");
            else if (value1 == 4) tmpStr = Res2Str("cooling");
            else if (value1 == 5) tmpStr = Res2Str("heating");

            UpdateTextBlock(txtAO4Title, tmpStr);
            UpdateTextBlock(txtSetupAO4, tmpStr);

            tmpBarr[0] = data[334];
            tmpBarr[1] = data[333];
            // The AO calibration offsets at addresses 365–368 are signed whole percents with no
            // scaling, matching the factor 1 their handlers pass.
            value = BitConverter.ToInt16(tmpBarr, 0);
            tmpStr = value.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO1, tmpStr);

            tmpBarr[0] = data[336];
            tmpBarr[1] = data[335];
            value = BitConverter.ToInt16(tmpBarr, 0);
            tmpStr = value.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO2, tmpStr);

            tmpBarr[0] = data[338];
            tmpBarr[1] = data[337];
            value = BitConverter.ToInt16(tmpBarr, 0);
            tmpStr = value.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO3, tmpStr);

            tmpBarr[0] = data[340];
            tmpBarr[1] = data[339];
            value = BitConverter.ToInt16(tmpBarr, 0);
            tmpStr = value.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO4, tmpStr);

            // 온도 설정 하한 리미트
            tmpBarr[0] = data[346];
            tmpBarr[1] = data[345];
            // Temperature lower limit at address 371. The upper limit follows at address 372. Both
            // are signed tenths.
            value = BitConverter.ToInt16(tmpBarr, 0);
            value2 = value * 0.1;
            tmpStr = value2.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperLowerLimit, tmpStr);

            // 온도 설정 상한 리미트
            tmpBarr[0] = data[348];
            tmpBarr[1] = data[347];
            value = BitConverter.ToInt16(tmpBarr, 0);
            value2 = value * 0.1;
            tmpStr = value2.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperUpperLimit, tmpStr);

            // 해동 운전 기능 사용여부
            tmpBarr[0] = data[354];
            tmpBarr[1] = data[353];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            // Defrost-run enable at address 375. Zero is shown as unused and any other value as
            // used. The cooling-defrost flag below, at address 376, follows the same rule.
            if (value1 == 0) tmpStr = Res2Str("unused");
            else tmpStr = Res2Str("used");

            UpdateTextBlock(txtSetupDefrostRun, tmpStr);

            // 냉각 운전시 해동 사용 여부
            tmpBarr[0] = data[356];
            tmpBarr[1] = data[355];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if (value1 == 0) tmpStr = Res2Str("unused");
            else tmpStr = Res2Str("used");

            UpdateTextBlock(txtSetupCoolingDefrostRun, tmpStr);

            // 온도 저점 알람
            tmpBarr[0] = data[358];
            tmpBarr[1] = data[357];
            value = BitConverter.ToInt16(tmpBarr, 0);

            // The alarm temperatures at addresses 377 and 378 use −201 as the unused sentinel
            // rather than 0, because 0℃ is a valid alarm point. −201 would be −20.1℃, just below
            // the −20.0 minimum the handlers accept.
            if(value == -201)
                tmpStr = Res2Str("unused");
            else
            {
                value2 = value * 0.1;
                tmpStr = value2.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupWarnLowTemper, tmpStr);

            // 온도 고점 알람
            tmpBarr[0] = data[360];
            tmpBarr[1] = data[359];
            value = BitConverter.ToInt16(tmpBarr, 0);

            if(value == -201)
                tmpStr = Res2Str("unused");
            else
            {
                value2 = value * 0.1;
                tmpStr = value2.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupWarnHighTemper, tmpStr);

            // 습도 저점 알람
            tmpBarr[0] = data[362];
            tmpBarr[1] = data[361];
            value = BitConverter.ToInt16(tmpBarr, 0);
            // Humidity alarms at addresses 379 and 380 have no sentinel, so zero is shown as 0.0%.
            value2 = value * 0.1;
            tmpStr = value2.ToString() + "%";
            UpdateTextBlock(txtSetupWarnLowHumid, tmpStr);

            // 습도 고점 알람
            tmpBarr[0] = data[364];
            tmpBarr[1] = data[363];
            value = BitConverter.ToInt16(tmpBarr, 0);
            value2 = value * 0.1;
            tmpStr = value2.ToString() + "%";
            UpdateTextBlock(txtSetupWarnHighHumid, tmpStr);

            // LP 불안정 발생 부족 횟수 ( 단위 / 1시간당)
            tmpBarr[0] = data[366];
            tmpBarr[1] = data[365];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            // LP instability count at address 381, in counts per hour, with zero meaning unused.
            if(value1 == 0)
                tmpStr = Res2Str("unused");
            else
                tmpStr = value1.ToString() + Res2Str("count_per_hour");

            UpdateTextBlock(txtSetupWarnLPInSecurity, tmpStr);

            // 합격 내외온도 차이...heating_comp_stop_temper( Value -1 값이면 unused ,0 값이면 합격 내외온도 차이 stop)

            tmpBarr[0] = data[408];
            tmpBarr[1] = data[407];
            value = BitConverter.ToInt16(tmpBarr, 0);

            // Here −1 marks unused and 0 is shown as 0℃. btnSetupHeatingCompStopTemper passes the
            // same −1 sentinel and a range starting at 0.0.
            if(value == -1)
                tmpStr = Res2Str("unused");
            else
            {
                value2 = value * 0.1;
                tmpStr = value2.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupHeatingCompStopTemper, tmpStr);


            //  heating_comp_recovery_dev(0.0 ~ 20.0C ℃) 합격 내외온도 회복deviance
            tmpBarr[0] = data[410];
            tmpBarr[1] = data[409];
            // The recovery deviance at address 403 is always shown as a temperature, with no
            // sentinel.
            value = BitConverter.ToInt16(tmpBarr, 0);
            value2 = value * 0.1;
            tmpStr = value2.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingCompReturnDev, tmpStr);

            // 설정 Step으로 복귀 : Comp Delay Mode - 3월 보완 내용	Value / setup_density_setting_step
            tmpBarr[0] = data[498];
            tmpBarr[1] = data[497];
            value = BitConverter.ToInt16(tmpBarr, 0);

            // Return step at address 447. −1 shows the suspend-time label, 0 the stop-step label,
            // and a positive N is shown as N steps. These are the two fixed choices plus the
            // numeric range btnSetupReturnStep offers.
            if(value == -1)
                tmpStr = Res2Str("suspend_time");
            else if(value == 0)
                tmpStr = Res2Str("stop_step");
            else
                tmpStr = value.ToString() + Res2Str("step_2");

            UpdateTextBlock(txtSetupReturnStep, tmpStr);

            string sTime = "{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}";
            // Each clock field is the low byte of its word at addresses 200–205: hour at data[4],
            // minute at 6, second at 8, day at 10, month at 12, year at 14. The year byte gets
            // 2000 added, and D2 pads the other fields, so 7 becomes "07".
            sTime = string.Format(sTime, data[14] + 2000, data[12], data[10], data[4], data[6], data[8]);
            UpdateTextBlock(txtSetupWatch, sTime);

            // 원방정지
            if (data[90] > 0) ShowControl(txtStateRemoteStop, true);
            else ShowControl(txtStateRemoteStop, false);

            // 운전스위치
            SetImagePowerButton(imgPower, data[92], 1);

            //           "강제 해동" 버튼
            SetImageDefrostButton(imgForcedDefrosting, data[92], 2);

            // data[91] is the high byte of the address-244 word whose low byte, data[92], holds
            // the run-switch bits the power and defrost buttons write. Bit 0x02 lights cooling and
            // bit 0x04 lights heating.
            SetState(bdCooling, (data[91] & 0x02) > 0 ? true : false);
            SetState(bdHeating, (data[91] & 0x04) > 0 ? true : false);

            // 운전 Pause 상태표시
            if ((data[92] & 0x80) > 0)
            {
                // The timer is switched on only when it is off, so a stream of paused frames
                // leaves the running blink alone.
                if (!tFlickerPause.IsEnabled) tFlickerPause.IsEnabled = true;
            }
            else
            {
                // Turning the timer off and then hiding the stack together keeps the marker from
                // staying visible in whatever phase the last tick left it.
                tFlickerPause.IsEnabled = false;
                ShowControl(stkPause, false);
            }

            // 경고 램프
            SetLEDForWarning(data[94], 0x01, imgWarnAirBlow);
            // Warning bits come from data[94] and data[93] (both bytes of the word at address 245)
            // and data[96] (the low byte at address 246). A set bit lights the matching alarm LED.
            SetLEDForWarning(data[94], 0x02, imgWarnComp1);
            SetLEDForWarning(data[94], 0x04, imgWarnComp2);
            SetLEDForWarning(data[94], 0x08, imgWarnLP1);
            SetLEDForWarning(data[94], 0x10, imgWarnLP2);
            SetLEDForWarning(data[94], 0x20, imgWarnHP1);
            SetLEDForWarning(data[94], 0x40, imgWarnHP2);
            SetLEDForWarning(data[94], 0x80, imgWarnOP1);

            SetLEDForWarning(data[93], 0x01, imgWarnINT1);
            SetLEDForWarning(data[93], 0x02, imgWarnINT2);
            SetLEDForWarning(data[93], 0x04, imgWarnHeater);
            SetLEDForWarning(data[93], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[93], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[93], 0x20, imgWarnLowHumid);
            SetLEDForWarning(data[93], 0x40, imgWarnHighHumid);
            SetLEDForWarning(data[93], 0x80, imgWarnTemperSensor);

            SetLEDForWarning(data[96], 0x01, imgWarnHumidSensor);
            SetLEDForWarning(data[96], 0x02, imgWarnLP1InSecurity);
            SetLEDForWarning(data[96], 0x04, imgWarnLP2InSecurity);
            SetLEDForWarning(data[96], 0x08, imgWarnOP2);
            SetLEDForWarning(data[96], 0x10, imgWarnEOCR1);
            SetLEDForWarning(data[96], 0x20, imgWarnEOCR2);

            // 출력표시
            SetLEDForSystem(data[18], 0x01, imgOutputAirBlow);
            // Output bits come from data[18], data[20] and data[22], each a low byte of its word.
            // The same bits drive the pipe animations below.
            SetLEDForSystem(data[18], 0x02, imgOutputSV1);
            SetLEDForSystem(data[18], 0x04, imgOutputComp1);
            SetLEDForSystem(data[18], 0x08, imgOutputCoolingSV);
            SetLEDForSystem(data[18], 0x10, imgOutputHeatingSV);
            SetLEDForSystem(data[18], 0x20, imgOutputSubHeater);
            SetLEDForSystem(data[18], 0x40, imgOutputDefrostHeater);

            SetLEDForSystem(data[20], 0x01, imgOutputSubFan);
            SetLEDForSystem(data[20], 0x02, imgOutputHumid);
            SetLEDForSystem(data[20], 0x04, imgOutputDefrost);
            SetLEDForSystem(data[20], 0x08, imgOutputSV2);
            SetLEDForSystem(data[20], 0x10, imgOutputComp2);
            SetLEDForSystem(data[20], 0x20, imgOutputDry1Step);
            SetLEDForSystem(data[20], 0x40, imgOutputDry2Step);
            SetLEDForSystem(data[20], 0x80, imgOutputDry3Step);

            SetLEDForSystem(data[22], 0x01, imgOutputDry4Step);
            SetLEDForSystem(data[22], 0x02, imgOutputDry5Step);
            SetLEDForSystem(data[22], 0x04, imgOutputDry6Step);
            SetLEDForSystem(data[22], 0x08, imgOutputVenti);

            // 디테일화면 화살표방향 Animation 적용
            if ((data[18] & 0x20) > 0 || (data[18] & 0x40) > 0) UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);

            // Both solenoid-valve animations run together when any of SV1, the cooling SV, the
            // heating SV or SV2 is on. Both stop only when all four bits are clear.
            if ((data[18] & 0x02) > 0 || (data[18] & 0x08) > 0 || (data[18] & 0x10) > 0 || (data[20] & 0x08) > 0)
            {
                UpdateAnimation(ani, "SolenoidValve1", true);
                UpdateAnimation(ani, "SolenoidValve2", true);
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve1", false);
                UpdateAnimation(ani, "SolenoidValve2", false);
            }

            // The compressor 1 bit (data[18] 0x04) drives the compressor and condenser 1
            // animations here and pipe 1 below. The compressor 2 bit (data[20] 0x10) does the same
            // for the second circuit.
            if ((data[18] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Compressor1", true); UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false); UpdateAnimation(ani, "Condensor1", false);
            }

            if ((data[20] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Compressor2", true); UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false); UpdateAnimation(ani, "Condensor2", false);
            }

            if ((data[18] & 0x04) > 0) UpdateAnimation(ani, "Pipe1", true);
            else UpdateAnimation(ani, "Pipe1", false);

            if ((data[20] & 0x10) > 0) UpdateAnimation(ani, "Pipe2", true);
            else UpdateAnimation(ani, "Pipe2", false);

            // The evaporator animation follows the airblow output bit, not a separate flag.
            if ((data[18] & 0x01) > 0) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false);

            // 현재값
            tmpBarr[0] = data[30];
            tmpBarr[1] = data[29];
            // Live temperature is signed tenths, formatted with one decimal. A raw 235 is shown as
            // "23.5℃". The unrounded value is kept in graphValue1 for the chart.
            value = BitConverter.ToInt16(tmpBarr, 0);
            double value3 = value * 0.1;
            double graphValue1 = value3;
            tmpStr = String.Format("{0:F1}℃", value3);
            UpdateTextBlock(curTemper, tmpStr);
            
            tmpBarr[0] = data[32];
            tmpBarr[1] = data[31];
            // Live humidity is read unsigned, unlike temperature, then scaled by 0.1 and kept for
            // the chart as graphValue2.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            value3 = value1 * 0.1;
            double graphValue2 = value3;
            tmpStr = String.Format("{0:F1}%", value3);
            UpdateTextBlock(curHumid, tmpStr);
            
            // 5월 보완 내용 : AO1 ~ AO4 출력 
            value1 = CalAddress.mGetConverterAddrToUInt16(data, 215);
            tmpStr = String.Format("{0}%", value1);
            UpdateTextBlock(txtAO1, tmpStr);

            value1 = CalAddress.mGetConverterAddrToUInt16(data, 216);
            tmpStr = String.Format("{0}%", value1);
            UpdateTextBlock(txtAO2, tmpStr);

            value1 = CalAddress.mGetConverterAddrToUInt16(data, 217);
            tmpStr = String.Format("{0}%", value1);
            UpdateTextBlock(txtAO3, tmpStr);

            value1 = CalAddress.mGetConverterAddrToUInt16(data, 218);
            tmpStr = String.Format("{0}%", value1);
            UpdateTextBlock(txtAO4, tmpStr);

            // Defrosting 연장시간
            tmpStr = String.Format("{0}{1} {2}{3}", CalAddress.mGetConverterAddrToUInt16(data, 232), Res2Str("minute"), CalAddress.mGetConverterAddrToUInt16(data, 233), Res2Str("sec"));
            // Combines the CalAddress readings for 232 as minutes and 233 as seconds into one
            // text.
            UpdateTextBlock(txtDefrostingExtraTime, tmpStr);

            // Defrosting 주기 연장 시간
            tmpStr = String.Format("{0}{1} {2}{3}", CalAddress.mGetConverterAddrToUInt16(data, 230), Res2Str("hours"), CalAddress.mGetConverterAddrToUInt16(data, 231), Res2Str("minute"));
            // Combines the CalAddress readings for 230 as hours and 231 as minutes.
            UpdateTextBlock(txtDefrostCycleExtraTime, tmpStr);

            // 건조 RUN연장 시간
            tmpStr = String.Format("{0:D2}{1} {2:D2}{3} {4:D2}{5}",
                                             CalAddress.mGetConverterAddrToUInt16(data, 227), Res2Str("hours"),
                                             CalAddress.mGetConverterAddrToUInt16(data, 228), Res2Str("minute"),
                                             CalAddress.mGetConverterAddrToUInt16(data, 229), Res2Str("sec"));

            // D2 pads each part to two digits, so readings 1, 5 and 0 from 227–229 are shown as
            // 01, 05 and 00 with the hour, minute and second units.
            UpdateTextBlock(txtDryingRunExtraTime, tmpStr);

            // 건조 STOP 연장 시간
            tmpStr = String.Format("{0:D2}{1} {2:D2}{3} {4:D2}{5}",
                                             CalAddress.mGetConverterAddrToUInt16(data, 234), Res2Str("hours"),
                                             CalAddress.mGetConverterAddrToUInt16(data, 235), Res2Str("minute"),
                                             CalAddress.mGetConverterAddrToUInt16(data, 236), Res2Str("sec"));

            UpdateTextBlock(txtDryingStopExtraTime, tmpStr);

            // 정지 Delay 시간
            tmpBarr[0] = data[80];
            tmpBarr[1] = data[79];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            // Values of 60 and above are split into minutes and seconds, so a raw 135 is shown as
            // 2 minutes 15 seconds. Below 60 only seconds are shown.
            if(value1 >= 60)
                tmpStr = String.Format("{0}{1}{2}{3}", value1 / 60, Res2Str("minute"), value1 % 60, Res2Str("sec"));
            else
                tmpStr = String.Format("{0}{1}", value1 % 60, Res2Str("sec"));

            UpdateTextBlock(txtStopdelayTime, tmpStr);

            // 정전회복 시간
            tmpBarr[0] = data[82];
            tmpBarr[1] = data[81];
            // The power-outage recovery countdown uses the same minute and second split as the
            // stop delay above.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);

            if(value1 >= 60)
                tmpStr = String.Format("{0}{1}{2}{3}", value1 / 60, Res2Str("minute"), value1 % 60, Res2Str("sec"));
            else
                tmpStr = String.Format("{0}{1}", value1 % 60, Res2Str("sec"));

            UpdateTextBlock(txtOutageRecoveryTime, tmpStr);

            // 팬 현재 출력
            tmpBarr[0] = data[88];
            tmpBarr[1] = data[87];
            // Fan output is a whole percent with no scaling. It passes through a double only to be
            // formatted. Damper output below is handled the same way.
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            value2 = value1;
            tmpStr = value2.ToString() + "%";

            UpdateTextBlock(txtFanRatioOutput, tmpStr);

            //  “Damper 현재 출력

            tmpBarr[0] = data[86];
            tmpBarr[1] = data[85];
            value1 = BitConverter.ToUInt16(tmpBarr, 0);
            value2 = value1;
            tmpStr = value2.ToString() + "%";
            UpdateTextBlock(txtDamperRadioOutput, tmpStr);

            // 건조 STEP
            tmpStr = String.Format("{0}{1}", data[414], Res2Str("step_2"));
            // The current drying step is a single byte at data[414], not a 16-bit pair.
            UpdateTextBlock(txtCurrentDryingStep, tmpStr);

            // 자동/수동 설정 ( 진단 용어 사용)
            ushort tempAddr = 449;
            // The alarm-recovery byte is found from address 449 through CalAddress, then read at
            // index+1. Each set bit means auto and each clear bit means manual. The
            // btnAlarmrecovery handlers write the same address and bits.
            int tmpIndex = CalAddress.mGetConverterAddressPos(tempAddr);

            UpdateTextBlock(txtAlarmrecoveryfan, (data[tmpIndex + 1 + 0] & 0x01) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtAlarmrecoverycomp, (data[tmpIndex + 1 + 0] & 0x02) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtAlarmrecoverylp, (data[tmpIndex + 1 + 0] & 0x04) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtAlarmrecoveryhp, (data[tmpIndex + 1 + 0] & 0x08) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtAlarmrecoveryint, (data[tmpIndex + 1 + 0] & 0x10) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtAlarmrecoveryop, (data[tmpIndex + 1 + 0] & 0x20) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtAlarmrecoveryeocr, (data[tmpIndex + 1 + 0] & 0x40) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtAlarmrecoveryheater, (data[tmpIndex + 1 + 0] & 0x80) > 0 ? Res2Str("auto") : Res2Str("manual"));
            // Called last, with the temperature and humidity captured earlier in this method.
            UpdateRealtimeGraph(graphValue1, graphValue2);
        }

        /// <summary>
        /// Matches UpdateRealtimeGraphCall's signature so the call can be queued with BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // The point is always queued asynchronously, even when already on the UI thread, so
            // the chart updates after UpdateUI returns.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[2] { value1, value2 });
        }

        /// <summary>
        /// Keeps the chart to a sliding window. Points older than RealtimeGraphWidth minutes are
        /// removed from the front of each line, and then one point per line is appended. For
        /// example, a width of 10 drops points more than 600 seconds old. Exceptions are logged and
        /// otherwise swallowed, so a bad frame never reaches the dispatcher.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime currTime = DateTime.Now;
            
            try
            {
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];

                        // The front is always the oldest point, because points are appended in
                        // time order. The loop stops at the first point inside the window.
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

                // If the newest stored point is not older than currTime, the append is skipped, so
                // two updates with the same clock reading add nothing. Only the first line is
                // checked, because both lines are always appended together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem toCheckItem = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (currTime <= toCheckItem.Date)
                    {
                        return;
                    }
                }

                rtgraph_col1.Add(new RealtimeGraphItem
                {
                    Date = currTime,
                    Rate = value1
                });

                rtgraph_col2.Add(new RealtimeGraphItem
                {
                    Date = currTime,
                    Rate = value2
                });
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_ColdAirDryerDDC470V522::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// The four choices match the dry-run labels UpdateUI reads from data[120], and the current
        /// value is read from recent_data[58]. This handler passes sender rather than a title
        /// string and false as the flag.
        /// </summary>
        private void btnSetupDryRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("step_run"));
            items.Add(1, Res2Str("repeat_run"));
            items.Add(2, Res2Str("dry_refrigeration"));
            items.Add(3, Res2Str("dry_start"));

            SetupControllerListValue(sender, controller.recent_data[58], (ushort)258, false, items);
        }

        /// <summary>
        /// Offers 1 to 10 steps for address 259. The chosen count later bounds the return-step
        /// range in btnSetupReturnStep.
        /// </summary>
        private void btnSetupDryStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            for (int step = 1; step <= 10; step++)
            {
                items.Add(step, string.Format("{0}{1}", step, Res2Str("step_2")));
            }

            SetupControllerListValue2(sender, controller.recent_data[59], (ushort)259, true, items);
        }

        /// <summary>
        /// Opens the step-drive editor modally over the main window and hands it this view's
        /// controller.
        /// </summary>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWnd_ColdAirDryer_V522_StepDrive dlg = new SetupWnd_ColdAirDryer_V522_StepDrive();
            dlg.Owner = Application.Current.MainWindow;
            dlg.controller = controller;
            
            dlg.ShowDialog();
        }

        private void btnSetupWatch_Click(object sender, RoutedEventArgs e)
        {
            ChangeClock();
        }

        /// <summary>
        /// Writes address 244 from the current word in recent_data[44] with bit mask 1, the same
        /// bit UpdateUI reads from data[92] for the power image.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], (ushort)1);
        }

        /// <summary>
        /// The same word as the power button, but with mask 2 for forced defrost.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], (Byte)2);
        }

        /// <summary>
        /// Edits the controller clock. The dialog is seeded from recent_data[0..5], and if it is
        /// accepted each field is written to addresses 200–205. Returns true only when the dialog
        /// was accepted and every write completed without throwing.
        /// </summary>
        private bool ChangeClock()
        {
            bool bChecked = false;

            if (controller != null)
            {
                int nYear = controller.recent_data[5] + 2000;
                int nMonth = controller.recent_data[4];
                int nDay = controller.recent_data[3];

                int nHour = controller.recent_data[0];
                int nMinute = controller.recent_data[1];
                int nSecond = controller.recent_data[2];

                SetupWindows.SetupWnd_DateTime dlg = new SetupWindows.SetupWnd_DateTime();
                dlg.Owner = Application.Current.MainWindow;
                dlg.txtYear.Text = nYear.ToString();
                // Month and day are stored starting at 1, while the combo indexes start at 0, so 1
                // is subtracted here and added back after the dialog. Hour, minute and second
                // start at 0 and map directly.
                dlg.cmbMonth.SelectedIndex = nMonth - 1;
                dlg.cmbDay.SelectedIndex = nDay - 1;

                dlg.cmbHour.SelectedIndex = nHour;
                dlg.cmbMinute.SelectedIndex = nMinute;
                dlg.cmbSecond.SelectedIndex = nSecond;

                try
                {
                    // ShowDialog returns a nullable bool, and GetValueOrDefault turns a cancelled
                    // or null result into false, so nothing is written.
                    if (dlg.ShowDialog().GetValueOrDefault())
                    {
                        // A non-numeric year makes Convert.ToInt32 throw. The catch below logs the
                        // error, shows the message and returns false.
                        nYear = Convert.ToInt32(dlg.txtYear.Text);
                        nMonth = dlg.cmbMonth.SelectedIndex + 1;
                        nDay = dlg.cmbDay.SelectedIndex + 1;

                        nHour = dlg.cmbHour.SelectedIndex;
                        nMinute = dlg.cmbMinute.SelectedIndex;
                        nSecond = dlg.cmbSecond.SelectedIndex;

                        String strMsg = String.Format(Res2Str("current_time_set_message"), nYear, nMonth, nDay,
                                                                                                                            nHour, nMinute, nSecond);

                        // The year is sent as an offset from 2000, mirroring the +2000 applied
                        // when reading. The confirmation text is passed only with the final write,
                        // the seconds.
                        SetValueForController(205, nYear - 2000);
                        SetValueForController(204, nMonth);
                        SetValueForController(203, nDay);
                        SetValueForController(200, nHour);
                        SetValueForController(201, nMinute);
                        SetValueForController(202, nSecond, strMsg);

                        MessageBox.Show(Res2Str("applied"), Res2Str("confirm"), MessageBoxButton.OK, MessageBoxImage.Information);

                        bChecked = true;
                    }
                }
                catch (Exception e)
                {
                    Logging.PrintLog("DV_ColdAirDryerDDC470V522::ChangeClock() : " + e.Message + "\n" + e.StackTrace);
                    MessageBox.Show(e.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    bChecked = false;
                }
            }

            return bChecked;
        }

        /// <summary>
        /// Returns the view to a blank state: all LEDs off, the listed text blocks emptied, the
        /// cooling and heating borders set to off, the remote-stop marker hidden, and the pause
        /// blink stopped and hidden.
        /// </summary>
        public override void InitializeUI()
        {
            // A zero mask with SetLEDForSystem turns each LED off, including the warning LEDs that
            // UpdateUI drives through SetLEDForWarning.
            SetLEDForSystem(0x00, 0x00, imgWarnAirBlow);
            SetLEDForSystem(0x00, 0x00, imgWarnComp1);
            SetLEDForSystem(0x00, 0x00, imgWarnComp2);
            SetLEDForSystem(0x00, 0x00, imgWarnEOCR1);
            SetLEDForSystem(0x00, 0x00, imgWarnEOCR2);
            SetLEDForSystem(0x00, 0x00, imgWarnHeater);

            SetLEDForSystem(0x00, 0x00, imgWarnHighHumid);
            SetLEDForSystem(0x00, 0x00, imgWarnHighTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnHP1);
            SetLEDForSystem(0x00, 0x00, imgWarnHP2);
            SetLEDForSystem(0x00, 0x00, imgWarnHumidSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnINT1);
            SetLEDForSystem(0x00, 0x00, imgWarnINT2);
            SetLEDForSystem(0x00, 0x00, imgWarnTemperSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnLowHumid);
            SetLEDForSystem(0x00, 0x00, imgWarnLowTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnLP1);
            SetLEDForSystem(0x00, 0x00, imgWarnLP1InSecurity);
            SetLEDForSystem(0x00, 0x00, imgWarnLP2);
            SetLEDForSystem(0x00, 0x00, imgWarnLP2InSecurity);
            SetLEDForSystem(0x00, 0x00, imgWarnOP1);
            SetLEDForSystem(0x00, 0x00, imgWarnOP2);

            SetLEDForSystem(0x00, 0x00, imgOutputAirBlow);
            SetLEDForSystem(0x00, 0x00, imgOutputComp1);
            SetLEDForSystem(0x00, 0x00, imgOutputComp2);
            SetLEDForSystem(0x00, 0x00, imgOutputCoolingSV);
            SetLEDForSystem(0x00, 0x00, imgOutputDefrost);
            SetLEDForSystem(0x00, 0x00, imgOutputDefrostHeater);
            SetLEDForSystem(0x00, 0x00, imgOutputDry1Step);
            SetLEDForSystem(0x00, 0x00, imgOutputDry2Step);
            SetLEDForSystem(0x00, 0x00, imgOutputDry3Step);
            SetLEDForSystem(0x00, 0x00, imgOutputDry4Step);
            SetLEDForSystem(0x00, 0x00, imgOutputDry5Step);
            SetLEDForSystem(0x00, 0x00, imgOutputDry6Step);
            SetLEDForSystem(0x00, 0x00, imgOutputVenti);
            SetLEDForSystem(0x00, 0x00, imgOutputHeatingSV);
            SetLEDForSystem(0x00, 0x00, imgOutputHumid);
            SetLEDForSystem(0x00, 0x00, imgOutputSubFan);
            SetLEDForSystem(0x00, 0x00, imgOutputSubHeater);
            SetLEDForSystem(0x00, 0x00, imgOutputSV1);
            SetLEDForSystem(0x00, 0x00, imgOutputSV2);
            
            UpdateTextBlock(txtDefrostingExtraTime, "");
            UpdateTextBlock(txtDefrostCycleExtraTime, "");
            UpdateTextBlock(txtDryingRunExtraTime, "");
            UpdateTextBlock(txtDryingStopExtraTime, "");

            UpdateTextBlock(txtFanRatioOutput, "");
            UpdateTextBlock(txtDamperRadioOutput, "");
            UpdateTextBlock(txtCurrentDryingStep, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");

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

            UpdateTextBlock(txtSetupWarnComp1, "");
            UpdateTextBlock(txtSetupWarnEOCR1, "");

            UpdateTextBlock(txtSetupWarnComp2, "");
            UpdateTextBlock(txtSetupWarnEOCR2, "");
            UpdateTextBlock(txtSetupWarnHeater, "");

            UpdateTextBlock(txtSetupWarnHighHumid, "");
            UpdateTextBlock(txtSetupWarnHighTemper, "");
            UpdateTextBlock(txtSetupWarnHP1, "");
            UpdateTextBlock(txtSetupWarnINT1, "");
            UpdateTextBlock(txtSetupWarnHp2, "");
            UpdateTextBlock(txtSetupWarnINT2, "");
            UpdateTextBlock(txtSetupWarnLowHumid, "");
            UpdateTextBlock(txtSetupWarnLowTemper, "");
            UpdateTextBlock(txtSetupWarnLP1, "");
            UpdateTextBlock(txtSetupWarnLp2, "");
            UpdateTextBlock(txtSetupWarnLPInSecurity, "");
            UpdateTextBlock(txtSetupWarnOP1, "");
            UpdateTextBlock(txtSetupWarnOP2, "");
            UpdateTextBlock(txtSetupWarnRemoteSensing, "");
            UpdateTextBlock(txtSetupWatch, "");
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");

            SetState(bdCooling, false);
            SetState(bdHeating, false);
            ShowControl(txtStateRemoteStop, false);

            // The timer is disabled before the stack is hidden, so no later tick can show it
            // again.
            tFlickerPause.IsEnabled = false;
            ShowControl(stkPause, false);
        }

        /// <summary>
        /// The setpoint is edited as tenths at address 311. The factor 10 matches the ×0.1 applied
        /// when UpdateUI shows this field, and −20 to 80 are the limits in degrees.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 311, 10, str, -20, 80);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            // The matched-value variant adds the sentinel 0 with an "unused" label. The final bool
            // says whether the current raw value, recent_data[114] for address 314, already equals
            // that sentinel.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", (ushort)314, 10, str, 0.1, 10, false, 0, Res2Str("unused"), controller.recent_data[114] == 0);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0.1~10.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃",
                                                     315, 10, str, 0.1, 10, false, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0~99.9%", Res2Str("range"));
            // The humidity setpoint uses address 313 with tenths and has no unused choice, so it
            // uses the plain SetupControllerValue.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 313, 10, str, 0, 99.9);
        }

        private void btnSetupCoolingDevHumid_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0.1~20.0%", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("humidifi_dev"), txtSetupCoolingDevHumid.Text, "%",
                                                     317, 10, str, 0.1, 20, false, 0, Res2Str("unused"), controller.recent_data[117] == 0);
        }

        private void btnSetupDevDefrost_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0.1~20.0%", Res2Str("range"));


            SetupControllerValue_SingleMatchedValue(Res2Str("dehumidifi_dev"), txtSetupDevDefrost.Text, "%",
                                                     319, 10, str, 0.1, 20, false, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        private void btnSetupCoolingDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // recent_data[176] is the current value of address 376. Its 0/1 choices match the
            // unused/used labels UpdateUI shows for data[355..356].
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[176], (ushort)376, true, items);
        }

        private void btnSetupPowerCutRestore_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Seconds are sent unscaled (factor 1). The 1–250 range excludes 0 because 0 is
            // offered separately as the unused choice.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutRestore.Text, Res2Str("sec"),
                                                    248, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                                                    249, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                                                    250, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"),
                                                    251, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue( Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 252, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[53], (ushort)253, true, items);
        }

        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(1, Res2Str("comp_step1"));
            items.Add(2, Res2Str("comp_step2"));

            SetupControllerListValue(Res2Str("comp_step"), controller.recent_data[54], (ushort)254, true, items);
        }

        private void btnSetupAlramRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("stop_whole_system"));
            items.Add(1, Res2Str("indivisual_stop"));

            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[55], (ushort)255, true, items);
        }

        private void btnSetupValveStopWait_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));

            // Valve wait at address 327 uses the wider 1–360 second range. Its unused state is
            // read from recent_data[127].
            SetupControllerValue_SingleMatchedValue(Res2Str("valve_delay"), txtSetupValveStopWait.Text, Res2Str("sec"),327, 1,
                                                     str, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[127] == 0);
        }

        private void btnSetupChangeTime_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("switching_time"), txtSetupChangeTime.Text, Res2Str("sec"), 321, 1,
                                                     str, 1, 60, true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        private void btnSetupUnTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0.1~10.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("constant_temp_dev"), txtSetupUnTemperDev.Text, "℃", 320, 10,
                                                     str, 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[120] == 0);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[175], (ushort)375, true, items);
        }

        private void btnSetupSubHeaterRunDev_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0.1~20.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("sub_heater_start_dev"), txtSetupSubHeaterRunDev.Text, "℃",
                                                     322, 10, str, 0.1, 20, true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        private void btnSetupSubHeaterStopDev_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0.1~20.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("sub_heater_stop_dev"), txtSetupSubHeaterStopDev.Text, "℃",
                                                     323, 10, str, 0.1, 20, true, 0, Res2Str("unused"), controller.recent_data[123] == 0);
        }

        private void btnSetupHeatingCompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0.0~80.0℃", Res2Str("range"));

            // The sentinel here is −1, not 0, and the range starts at 0.0, so a 0℃ stop
            // temperature is accepted as a real value. The current state is read from
            // recent_data[202].
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_comp_stop_temper"), txtSetupHeatingCompStopTemper.Text, "℃",
                                                     402, 10, str, 0.0, 80, true, -1, Res2Str("unused"), controller.recent_data[202] == -1);
        }

        private void btnSetupHeatingCompReturnDev_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            // Fields that have no unused choice go through ParameterSetupControllerValue, which
            // takes no sentinel or matched-value arguments.
            ParameterSetupControllerValue(Res2Str("heating_comp_recovery_dev"), txtSetupHeatingCompReturnDev.Text, "℃", 403, 10, str, 0.1, 20);
        }

        private void btnSetupSubFanTemper_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : -20.0~80.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("sub_fan_set_temper"), txtSetupSubFanTemper.Text, "℃", 324, 10,
                                          str, -20, 80);
        }

        private void btnSetupSubFanTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0.1~30.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("sub_fan_temper_dev"), txtSetupSubFanTemperDev.Text, "℃",
                                                     325, 10, str, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[125] == 0);
        }

        private void btnSetupSubFanRunType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("upper_limit"));
            items.Add(1, Res2Str("lower_limit"));

            SetupControllerListValue(Res2Str("sub_fan_run_type"), controller.recent_data[126], (ushort)326, true, items);
        }

        private void btnSetupDamperHumid_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0~100.0%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("damper_output_set_humi"), txtSetupDamperHumid.Text, "%", 328, 10,
                                          str, 0, 100);
        }

        private void btnSetupDamperDev_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0.1~20.0%", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("damper_output_dev"), txtSetupDamperDev.Text, "%", 329, 10,
                                                     str, 0.1, 20, true, 0, Res2Str("unused"), controller.recent_data[129] == 0);
        }

        private void btnSetupReturnStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(-1, Res2Str("suspend_time"));
            items.Add(0, Res2Str("stop_step"));

            // Combines the two fixed choices (−1 and 0) with a numeric range from 1 to the
            // drying-step count in recent_data[59]. The current value comes from recent_data[247],
            // for address 447.
            SetupControllerValue_MultiMatchedValue(sender, Res2Str("step_2"), (ushort)447, 1,
                                                  Range2Str("1~" + controller.recent_data[59], Res2Str("step_2")), 1, controller.recent_data[59], true, items, controller.recent_data[247]);
        }

        private void btnSetupDefrostOutType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[130], (ushort)330, true, items);
        }
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));

            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), (ushort)331, 1,
                                          str, 1, 24);
        }

        private void btnSetupDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("minute"));

            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostRunTime.Text, Res2Str("minute"), (ushort)332, 1,
                                          str, 1, 60);
        }

        private void btnSetupDAAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"), txtSetupAirblowDelay.Text, Res2Str("sec"), 
                                                    333, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[133] == 0);
        }

        private void btnSetupDACoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupDACoolingDelay.Text,
                                                     Res2Str("sec"), 334, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[134] == 0);
        }

        private void btnSetupDAHighTemperAlram_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("minute"));

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperAlram.Text, Res2Str("minute"),
                                                      335, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[135] == 0);
        }
        private void btnSetupWarnAirBlow_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("air_blow_alarm"), txtSetupWarnAirBlow.Text, Res2Str("sec"), 
                                                    338, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[138] == 0);
        }

        private void btnSetupWarnComp1_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The multi-address variant takes sender instead of a title and text, and here gets a
            // one-element address array, 339. The unused state is read from recent_data[139].
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] {339},
                                                    1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[139] == 0);
        }

        private void btnSetupWarnLP1_Click(object sender, RoutedEventArgs e)
        {

            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 340 }, 
                                                    1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[140] == 0);
        }

        private void btnSetupWarnHP1_Click(object sender, RoutedEventArgs e)
        {

            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 341 }, 
                                                    1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[141] == 0);
        }

        private void btnSetupWarnINT1_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 342 }, 
                                                    1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[142] == 0);
        }

        private void btnSetupWarnOP1_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 343 }, 
                                                    1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[143] == 0);
        }

        private void btnSetupWarnEOCR1_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 344 }, 
                                                    1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[144] == 0);
        }

        private void btnSetupWarnHeater_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("heater_alarm"), txtSetupWarnHeater.Text, Res2Str("sec"), 345, 1,
                                                      str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[145] == 0);
        }

        private void btnSetupWarnComp2_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 346 }, 
                                                    1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[146] == 0);
        }

        private void btnSetupWarnLp2_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 347 }, 
                                                    1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[147] == 0);
        }

        private void btnSetupWarnHp2_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 348 }, 
                                                    1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[148] == 0);
        }

        private void btnSetupWarnINT2_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 349 }, 
                                                    1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[149] == 0);
        }

        private void btnSetupWarnOP2_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 350 }, 
                                                    1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[150] == 0);
        }

        private void btnSetupWarnEOCR2_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 351 }, 
                                                    1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[151] == 0);
        }

        private void btnSetupWarnRemoteSensing_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("remote_alarm"), txtSetupWarnRemoteSensing.Text, Res2Str("sec"),
                                                      355, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        private void btnSetupWarnLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : -20.0~80.0℃", Res2Str("range"));

            // −201 is passed as the unused value. It lies just below the −20.0 minimum once scaled
            // by 10, so it cannot collide with a real setting.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemper.Text, "℃", 377, 10,
                                                     str, -20, 80, true, -201, Res2Str("unused"), controller.recent_data[177] == -201);
        }

        private void btnSetupWarnHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : -20.0~80.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemper.Text, "℃", 378, 10,
                                                      str, -20, 80, true, -201, Res2Str("unused"), controller.recent_data[178] == -201);
        }

        private void btnSetupWarnLowHumid_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("low_humi_alarm"), txtSetupWarnLowHumid.Text, "%", 379, 10, str, 0, 100);
        }

        private void btnSetupWarnHighHumid_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 0~100.0%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("high_humi_alarm"), txtSetupWarnHighHumid.Text, "%", 380, 10, str, 0, 100);
        }

        private void btnSetupWarnLPInSecurity_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : 1~20{1}", Res2Str("range"), Res2Str("count_per_hour"));

            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupWarnLPInSecurity.Text, Res2Str("count_per_hour"),
                                                      381, 1, str, 1, 20, true, 0, Res2Str("unused"), controller.recent_data[181] == 0);
        }

        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("air_blow"));
            items.Add(1, Res2Str("damper"));
            items.Add(2, Res2Str("temper"));
            items.Add(3, Res2Str("humi"));
            items.Add(4, Res2Str("cooling"));
            items.Add(5, Res2Str("heating"));

            // The list matches the six AO labels UpdateUI decodes. The dialog title is the literal
            // "AO1", and the current value comes from recent_data[161].
            SetupControllerListValue("AO1", controller.recent_data[161], (ushort)361, true, items);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("air_blow"));
            items.Add(1, Res2Str("damper"));
            items.Add(2, Res2Str("temper"));
            items.Add(3, Res2Str("humi"));
            items.Add(4, Res2Str("cooling"));
            items.Add(5, Res2Str("heating"));

            SetupControllerListValue("AO2", controller.recent_data[162], (ushort)362, true, items);
        }

        private void btnSetuAO3_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("air_blow"));
            items.Add(1, Res2Str("damper"));
            items.Add(2, Res2Str("temper"));
            items.Add(3, Res2Str("humi"));
            items.Add(4, Res2Str("cooling"));
            items.Add(5, Res2Str("heating"));

            SetupControllerListValue("AO3", controller.recent_data[163], (ushort)363, true, items);
        }

        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("air_blow"));
            items.Add(1, Res2Str("damper"));
            items.Add(2, Res2Str("temper"));
            items.Add(3, Res2Str("humi"));
            items.Add(4, Res2Str("cooling"));
            items.Add(5, Res2Str("heating"));

            SetupControllerListValue("AO4", controller.recent_data[164], (ushort)364, true, items);
        }

        private void btnSetupCalAO1_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : -50~50%", Res2Str("range"));

            // AO calibration is a whole percent (factor 1) in the range −50 to 50, matching the
            // unscaled display in UpdateUI.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupCalAO1.Text, "%", 365, 1, str, -50, 50);
        }

        private void btnSetupCalAO2_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupCalAO2.Text, "%", 366, 1, str, -50, 50);
        }

        private void btnSetupCalAO3_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupCalAO3.Text, "%", 367, 1, str, -50, 50);
        }

        private void btnSetupCalAO4_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupCalAO4.Text, "%", 368, 1, str, -50, 50);
        }

        private void btnSetupTemperUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : -50.0~100.0℃", Res2Str("range"));

            // The upper limit is address 372 and the lower limit is 371. Both use tenths and the
            // same −50 to 100 range, and neither handler checks one against the other.
            ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupTemperUpperLimit.Text, "℃", 372, 10, str, -50, 100);
        }

        private void btnSetupTemperLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : -50.0~100.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupTemperLowerLimit.Text, "℃", 371, 10, str, -50, 100);
        }

        private void btnSetupCalTemperSensor_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));

            // Calibration offsets in tenths at address 359, limited to ±9.9℃.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupCalTemperSensor.Text, "℃", 359, 10, str, -9.9, 9.9);
        }

        private void btnSetupCalHumidSensor_Click(object sender, RoutedEventArgs e)
        {
            string str = String.Format("{0} : -20.0~20.0%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupCalHumidSensor.Text, "%", 360, 10, str, -20, 20);
        }

        private void btn_Setup_DriveMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("dry"));
            items.Add(1, Res2Str("refrigeration"));

            // Writes address 257. UpdateUI reads its low byte, data[118], to decide which
            // mode-specific fields to show.
            SetupControllerListValue2(Res2Str("op_mode"), controller.recent_data[57], (ushort)257, true, items);
        }

        /// <summary>
        /// Each alarm-recovery handler passes address 449 and its own bit, given twice. These are
        /// the bits UpdateUI decodes into auto or manual from the byte after CalAddress's index.
        /// </summary>
        private void btnAlarmrecoveryfan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort b = 0x01;
            SettingBitValue3(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoverycomp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort b = 0x02;
            SettingBitValue3(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoverylp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort b = 0x04;
            SettingBitValue3(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoveryhp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort b = 0x08;
            SettingBitValue3(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoveryint_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort b = 0x10;
            SettingBitValue3(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoveryop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort b = 0x20;
            SettingBitValue3(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoveryeocr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort b = 0x40;
            SettingBitValue3(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmrecoveryheater_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 449;
            ushort b = 0x80;
            SettingBitValue3(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }
    }
}
