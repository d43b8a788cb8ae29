/*
 * Shows one received byte frame from a cold-air dryer controller on a detail page and sends
 * operator edits back to that controller. UpdateUI reads single bytes and two-byte words at fixed
 * frame offsets. It turns them into localized text, indicator states, equipment animations and a
 * blinking pause marker. It then passes the present temperature and humidity to a two-series live
 * plot, which is trimmed and appended on the plot's dispatcher. The click handlers build range
 * text or choice lists and call setup helpers from BaseDetailView with a write address; where they
 * read controller.recent_data, the index is that address minus 200. Init must run after
 * InitializeComponent because it wires the timer and plot series onto XAML elements.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.DDC470_ColdAirDryer_V52;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ColdAirDryerDDC470V52.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ColdAirDryerDDC470V52 : BaseDetailView
    {
        /// <summary>
        /// Time-stamped temperature points behind the first plot series. They are appended in
        /// rising time order on the plot's dispatcher and removed from the front once they are
        /// older than the configured graph width.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Humidity points for the second series. They are added in the same step as rtgraph_col1
        /// with the same timestamp, so both collections hold matching X values.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Toggles the pause marker once a second. UpdateUI enables it while bit 0x80 of byte 92 is
        /// set and disables it when that bit is clear.
        /// </summary>
        private DispatcherTimer tFlickerPause;

        /// <summary>
        /// Signature used to marshal a temperature and humidity pair onto the plot's dispatcher
        /// through BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// 생성자2
        /// </summary>
        public DV_ColdAirDryerDDC470V52()
        {
            // The XAML elements must exist before Init runs, because Init attaches series to
            // realtimePlotter and builds data sources that reference dateAxis.
            InitializeComponent();
            // This form does not assign controller or the controller name text.
            Init();
        }

        /// <summary>
        /// 생성자1
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="controllerName"></param>
        public DV_ColdAirDryerDDC470V52(Common.Controller ctrl, String controllerName)
        {
            InitializeComponent();

            // The name text is filled in as soon as the XAML is built, before any frame has
            // arrived.
            UpdateTextBlock(txtDetailController, controllerName);

            // The click handlers and ChangeClock read recent_data from this controller, and
            // imgPower_MouseUp checks it for null before writing.
            this.controller = ctrl;

            // Init does not use controller, so calling it after the assignment only keeps the same
            // order as the other constructor's final step.
            Init();
        }

        /// <summary>
        /// 컨트롤 초기화를 함.
        /// </summary>
        private void Init()
        {
            // Sets up the pause-blink timer and the two live plot series; each constructor calls
            // it once. The one-second interval gives one second visible and one second hidden.
            tFlickerPause = new DispatcherTimer();
            tFlickerPause.Interval = new TimeSpan(0, 0, 1);
            tFlickerPause.Tick += tFlickerPause_Tick;
            // Stopping on Unloaded keeps the timer from toggling a page that is no longer shown. A
            // later UpdateUI with the pause bit set enables it again.
            Unloaded += (s, e) => tFlickerPause.Stop();

            // Element 0 colours the first series and element 1 the second, so their order must
            // match the AddLineGraph calls below.
            System.Windows.Media.Color[] RT_LINECOLOR = { 
		            System.Windows.Media.Color.FromRgb(255, 161, 0), 
		            System.Windows.Media.Color.FromRgb(75, 250, 6) 
	            };

            // Each data source wraps the collection instance it is given, so these must exist
            // before the sources are built. Replacing these fields later would leave the plot
            // bound to the old collections.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Adds a series with line thickness 2, its legend text taken from the temperature
            // resource, and its points taken from rtgraph_col1.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), RT_LINECOLOR[0], 2, Res2Str("temper"));  // 실시간 그래프 #1
            // The humidity series reads rtgraph_col2, which UpdateRealtimeGraphCall appends
            // together with rtgraph_col1.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), RT_LINECOLOR[1], 2, Res2Str("humi"));  // 실시간 그래프 #2

            // Puts the legend on the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

        }// Init

        /// <summary>
        /// 그래프 데이터 소스를 생성한다.
        /// </summary>
        /// <param name="rates"></param>
        /// <returns></returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the given collection itself, not a copy, so later Add and RemoveAt calls on it
            // change what this source enumerates.
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X is converted by dateAxis, the same axis that draws the time labels, so a point's
            // horizontal position depends only on its Date.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // Y is the Rate as stored, which UpdateUI has already scaled to degrees or percent.
            ds.SetYMapping(ci => ci.Rate);

            return ds;

        }    // CreateRealtimeGraphDataSource



        /// <summary>
        /// 일시정지 Blink 기능
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tFlickerPause_Tick(object sender, EventArgs e)
        {
            // Flips stkPause on each tick. With the one-second interval, the pause marker shows
            // for one second and hides for the next.
            if (stkPause.Visibility == System.Windows.Visibility.Visible)
                ShowControl(stkPause, false);
            else ShowControl(stkPause, true);
        }//tFlickerPause_Tick

        /// <summary>
        /// 수신 데이터로 화면을 갱신한다.
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(Byte[] data)
        {
            // Null or empty frames are ignored and leave the previous readout in place. A
            // non-empty frame shorter than the highest offset read below (byte 698) makes an index
            // throw partway through, after the earlier fields have already been updated.
            if (data == null) return;
            if (data.Length == 0) return;

            // Scratch buffer reused for every two-byte word. tmpArray[0] takes the byte at the
            // higher offset and tmpArray[1] the lower one, so on a little-endian host the byte at
            // the lower offset becomes the high byte.
            Byte[] tmpArray = new Byte[2];
            Int16 val16;
            UInt16 valU16;
            double val;

            String STemp;

            // Byte 118 picks the drive mode: 0 shows the dry label, and any other value shows
            // refrigeration.
            STemp = data[118] == 0 ? Res2Str("dry") : Res2Str("refrigeration");
            UpdateTextBlock(txtSetupDriveMode, STemp);

            // The branch tests the text just chosen, so it follows the same zero or nonzero rule.
            // Refrigeration shows the cooling settings block and hides the drying countdowns and
            // step; dry mode does the reverse.
            if (STemp == Res2Str("refrigeration"))
            {
                // **** 냉각모드인경우
                // 모드 화면 세팅
                ShowControl(bdSetupCoolingMode, true);
                // The drying run and stop remaining times and the current drying step are hidden
                // together with their titles, so no title is left without a value.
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
                // **** 제습모드인경우
                ShowControl(bdSetupCoolingMode, false);
                // Dry mode shows the drying settings block and the six drying title and value
                // elements that refrigeration hides.
                ShowControl(bdSetupDryMode, true);
                ShowControl(txtDryingRunExtraTimeTitle, true);
                ShowControl(txtDryingStopExtraTimeTitle, true);
                ShowControl(txtCurrentDryingStepTitle, true);
                ShowControl(txtDryingRunExtraTime, true);
                ShowControl(txtDryingStopExtraTime, true);
                ShowControl(txtCurrentDryingStep, true);
            }

            // Word at bytes 99–100. Example: byte 99 = 0x01 and byte 100 = 0x2C give 0x012C = 300,
            // shown as 300 followed by the seconds unit. A raw 0 shows the unused text instead.
            tmpArray[0] = data[100];
            tmpArray[1] = data[99];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutRestore, STemp);

            // The words at bytes 101–102, 103–104, 105–106 and 107–108 follow the same rule:
            // unsigned seconds, with 0 shown as unused.
            tmpArray[0] = data[102];
            tmpArray[1] = data[101];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, STemp);

            tmpArray[0] = data[104];
            tmpArray[1] = data[103];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, STemp);

            tmpArray[0] = data[106];
            tmpArray[1] = data[105];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, STemp);

            tmpArray[0] = data[108];
            tmpArray[1] = data[107];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, STemp);

            // Single-byte choices. Byte 110 is 0 for manual and any other value for auto. Byte 114
            // is 0 for whole-system stop and anything else for individual stop.
            UpdateTextBlock(txtSetupAirBlowType, data[110] == 0 ? Res2Str("manual") : Res2Str("auto"));
            // Byte 112 is tested against 1, not 0. A 1 shows the one-step label, and every other
            // value, including 0, shows two-step. This matches the codes 1 and 2 offered by
            // btnSetupCompStep_Click.
            UpdateTextBlock(txtSetupCompStep, data[112] == 1 ? Res2Str("comp_step1") : Res2Str("comp_step2"));
            UpdateTextBlock(txtSetupAlramRun, data[114] == 0 ? Res2Str("stop_whole_system") : Res2Str("indivisual_stop"));
            // Three-way byte 120: 0 shows step run, 1 shows repeat run, and any larger value shows
            // the dry-refrigeration label. btnSetupDryRun_Click offers the same codes 0, 1 and 2.
            UpdateTextBlock(txtSetupDryRun, data[120] == 0 ? Res2Str("step_run") : (data[120] == 1 ? Res2Str("repeat_run") : Res2Str("dry_refrigeration")));
            // The dry step count has no unused case, so a raw 0 displays as 0 followed by the step
            // unit.
            tmpArray[0] = data[122];
            tmpArray[1] = data[121];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            UpdateTextBlock(txtSetupDryStep, valU16.ToString() + Res2Str("step"));

            // Signed words scaled by 0.1 carry temperatures and humidities. Example: bytes 325–326
            // = 0x00FD give 253, about 25.3℃, and 0xFF38 gives −200, about −20.0℃. Negative
            // settings need the Int16 conversion, because UInt16 would read 0xFF38 as 65336.
            tmpArray[0] = data[326];
            tmpArray[1] = data[325];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            STemp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, STemp);

            // The humidity setting uses the same scaling, and here a raw 0 shows as 0%, not as
            // unused.
            tmpArray[0] = data[330];
            tmpArray[1] = data[329];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            STemp = val.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, STemp);

            // A tolerance of 0 is the unused marker, checked on the raw word before scaling, so
            // 0.0 never appears as a value. btnSetupCoolingTolerance_Click passes the same 0
            // marker and unused label.
            tmpArray[0] = data[332];
            tmpArray[1] = data[331];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            if (val16 == 0) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupCoolingTolerance, STemp);

            // Heating tolerance at bytes 333–334: a raw 0 shows unused, and any other value shows
            // tenths of a degree.
            tmpArray[0] = data[334];
            tmpArray[1] = data[333];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            STemp = val.ToString() + "℃";
            if (val16 == 0) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingTolerance, STemp);

            // Humidifying deviation at bytes 337–338: 0 means unused, and any other value is
            // scaled by 0.1 into percent.
            tmpArray[0] = data[338];
            tmpArray[1] = data[337];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            STemp = val.ToString() + "%";
            if (val16 == 0) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "%";
            }
            UpdateTextBlock(txtSetupCoolingDevHumid, STemp);

            // Word at bytes 341–342, shown in percent with 0 as unused. btnSetupDevDefrost_Click
            // edits this readout with a 0.1–20.0% range and the same 0 marker.
            tmpArray[0] = data[342];
            tmpArray[1] = data[341];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            STemp = val.ToString() + "%";
            if (val16 == 0) STemp = Res2Str("unused");
            UpdateTextBlock(txtSetupDevDefrost, STemp);

            // Constant-temperature deviation: 0 means unused, otherwise tenths of a degree.
            tmpArray[0] = data[344];
            tmpArray[1] = data[343];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            if (val16 == 0) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupUnTemperDev, STemp);

            // Switching time is an unsigned count of seconds, with 0 meaning unused.
            tmpArray[0] = data[346];
            tmpArray[1] = data[345];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused");
            else
            {
                STemp = valU16.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupChangeTime, STemp);

            // The sub-heater start and stop deviations at bytes 347–350 are signed tenths of a
            // degree, with 0 as unused.
            tmpArray[0] = data[348];
            tmpArray[1] = data[347];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            if (val16 == 0) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupSubHeaterRunDev, STemp);

            tmpArray[0] = data[350];
            tmpArray[1] = data[349];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            if (val16 == 0) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupSubHeaterStopDev, STemp);

            // The sub-fan set temperature has no unused case, so a raw 0 is shown as 0℃.
            tmpArray[0] = data[352];
            tmpArray[1] = data[351];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            STemp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupSubFanTemper, STemp);

            tmpArray[0] = data[354];
            tmpArray[1] = data[353];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            if (val16 == 0) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupSubFanTemperDev, STemp);

            // Only 0 shows the upper-limit label, and any nonzero word shows lower-limit. This
            // matches the 0 and 1 list in btnSetupSubFanRunType_Click.
            tmpArray[0] = data[356];
            tmpArray[1] = data[355];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            if (val16 == 0) STemp = Res2Str("upper_limit");
            else STemp = Res2Str("lower_limit");
            UpdateTextBlock(txtSetupSubFanRunType, STemp);

            // Valve stop wait is in seconds, with 0 meaning unused.
            tmpArray[0] = data[358];
            tmpArray[1] = data[357];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupValveStopWait, STemp);

            // The damper humidity set point is tenths of a percent with no unused case. Its
            // deviation at bytes 361–362 does use 0 as unused.
            tmpArray[0] = data[360];
            tmpArray[1] = data[359];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            STemp = val.ToString() + "%";
            UpdateTextBlock(txtSetupDamperHumid, STemp);

            tmpArray[0] = data[362];
            tmpArray[1] = data[361];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            if (val16 == 0) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "%";
            }
            UpdateTextBlock(txtSetupDamperDev, STemp);

            // Byte 364: 0 shows natural defrost, and any other value shows heater.
            UpdateTextBlock(txtSetupDefrostOutType, data[364] == 0 ? Res2Str("natural") : Res2Str("heater"));

            // The defrost cycle in hours and the defrost run time in minutes have no unused case,
            // so 0 appears as a number.
            tmpArray[0] = data[366];
            tmpArray[1] = data[365];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            STemp = valU16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, STemp);

            tmpArray[0] = data[368];
            tmpArray[1] = data[367];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            STemp = valU16.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostRunTime, STemp);

            // The delay words at bytes 369–372 are seconds, with 0 meaning unused.
            tmpArray[0] = data[370];
            tmpArray[1] = data[369];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirblowDelay, STemp);

            tmpArray[0] = data[372];
            tmpArray[1] = data[371];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDACoolingDelay, STemp);

            // Unlike its neighbours, this word counts minutes, though 0 still means unused.
            tmpArray[0] = data[374];
            tmpArray[1] = data[373];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupHighTemperAlram, STemp);

            // The warning delays at bytes 379–394 and 413–414 are all seconds, with 0 meaning
            // unused.
            tmpArray[0] = data[380];
            tmpArray[1] = data[379];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnAirBlow, STemp);

            tmpArray[0] = data[382];
            tmpArray[1] = data[381];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnComp, STemp);

            tmpArray[0] = data[384];
            tmpArray[1] = data[383];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnLP, STemp);

            tmpArray[0] = data[386];
            tmpArray[1] = data[385];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnHP, STemp);

            tmpArray[0] = data[388];
            tmpArray[1] = data[387];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnInt, STemp);

            tmpArray[0] = data[390];
            tmpArray[1] = data[389];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnOP, STemp);

            tmpArray[0] = data[392];
            tmpArray[1] = data[391];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnEOCR, STemp);

            tmpArray[0] = data[394];
            tmpArray[1] = data[393];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnHeater, STemp);

            tmpArray[0] = data[414];
            tmpArray[1] = data[413];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = valU16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnRemote, STemp);

            // Sensor calibration offsets are signed tenths with no unused case, so a negative
            // offset appears with a minus sign.
            tmpArray[0] = data[422];
            tmpArray[1] = data[421];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            STemp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupCalTemperSensor, STemp);

            tmpArray[0] = data[424];
            tmpArray[1] = data[423];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            STemp = val.ToString() + "%";
            UpdateTextBlock(txtSetupCalHumidSensor, STemp);

            // An analog-output function code from 0 to 3 selects the air-blow, damper, temperature
            // or humidity text. btnSetupAO1_Click through btnSetupAO4_Click offer the same four
            // codes.
            tmpArray[0] = data[426];
            tmpArray[1] = data[425];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("air_blow");
            else if (valU16 == 1) STemp = Res2Str("damper");
            else if (valU16 == 2) STemp = Res2Str("temper");
            else if (valU16 == 3) STemp = Res2Str("humi");
            UpdateTextBlock(txtSetupAO1, STemp);

            tmpArray[0] = data[428];
            tmpArray[1] = data[427];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("air_blow");
            else if (valU16 == 1) STemp = Res2Str("damper");
            else if (valU16 == 2) STemp = Res2Str("temper");
            else if (valU16 == 3) STemp = Res2Str("humi");
            UpdateTextBlock(txtSetupAO2, STemp);

            tmpArray[0] = data[430];
            tmpArray[1] = data[429];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("air_blow");
            else if (valU16 == 1) STemp = Res2Str("damper");
            else if (valU16 == 2) STemp = Res2Str("temper");
            else if (valU16 == 3) STemp = Res2Str("humi");
            UpdateTextBlock(txtSetupAO3, STemp);

            tmpArray[0] = data[432];
            tmpArray[1] = data[431];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("air_blow");
            else if (valU16 == 1) STemp = Res2Str("damper");
            else if (valU16 == 2) STemp = Res2Str("temper");
            else if (valU16 == 3) STemp = Res2Str("humi");
            UpdateTextBlock(txtSetupAO4, STemp);

            // Output calibrations are whole percent: signed words with no 0.1 scaling. This
            // matches the 1 passed after the address and the −50 to 50 range in
            // btnSetupCalAO1_Click.
            tmpArray[0] = data[434];
            tmpArray[1] = data[433];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            STemp = val16.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO1, STemp);

            tmpArray[0] = data[436];
            tmpArray[1] = data[435];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            STemp = val16.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO2, STemp);

            tmpArray[0] = data[438];
            tmpArray[1] = data[437];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            STemp = val16.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO3, STemp);

            tmpArray[0] = data[440];
            tmpArray[1] = data[439];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            STemp = val16.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO4, STemp);

            // The lower and upper temperature limits at bytes 445–448 are signed tenths with no
            // unused case.
            tmpArray[0] = data[446];
            tmpArray[1] = data[445];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            STemp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperLowerLimit, STemp);

            tmpArray[0] = data[448];
            tmpArray[1] = data[447];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            STemp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperUpperLimit, STemp);

            // Defrost-run flags: 0 shows unused and any nonzero value shows used. These are the
            // same two choices offered by btnSetupDefrostRun_Click and
            // btnSetupCoolingDefrostRun_Click.
            tmpArray[0] = data[454];
            tmpArray[1] = data[453];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = Res2Str("used");
            UpdateTextBlock(txtSetupDefrostRun, STemp);

            tmpArray[0] = data[456];
            tmpArray[1] = data[455];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused"); else STemp = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingDefrostRun, STemp);

            // The low and high temperature warnings use −201 as their unused marker instead of 0,
            // so 0.0℃ and negative settings down to −20.0℃ still display as readings. Example:
            // 0xFF37 = −201 shows unused, while 0xFF38 = −200 shows about −20.0℃.
            tmpArray[0] = data[458];
            tmpArray[1] = data[457];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            if (val16 == -201) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupWarnLowTemper, STemp);

            tmpArray[0] = data[460];
            tmpArray[1] = data[459];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            if (val16 == -201) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupWarnHighTemper, STemp);

            // The humidity warnings go back to 0 as the unused marker.
            tmpArray[0] = data[462];
            tmpArray[1] = data[461];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            if (val16 == 0) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "%";
            }
            UpdateTextBlock(txtSetupWarnLowHumid, STemp);

            tmpArray[0] = data[464];
            tmpArray[1] = data[463];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            if (val16 == 0) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "%";
            }
            UpdateTextBlock(txtSetupWarnHighHumid, STemp);

            // The LP instability count is shown in times per hour, with 0 meaning unused.
            tmpArray[0] = data[466];
            tmpArray[1] = data[465];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("unused");
            else STemp = valU16.ToString() + Res2Str("count_per_hour");
            UpdateTextBlock(txtSetupWarnLPInSecurity, STemp);

            // The heating compressor stop temperature uses −1 (raw 0xFFFF) as its unused marker,
            // so 0.0℃ stays a valid setting. btnSetupHeatingCompStopTemper_Click passes −1 as its
            // matching marker.
            tmpArray[0] = data[548];
            tmpArray[1] = data[547];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            if (val16 == -1) STemp = Res2Str("unused");
            else
            {
                val = val16 * 0.1;
                STemp = val.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupHeatingCompStopTemper, STemp);

            // The return deviation has no unused case.
            tmpArray[0] = data[550];
            tmpArray[1] = data[549];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            STemp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingCompReturnDev, STemp);

            // Restart step: 0 shows the stop-step text, and any other value shows the step number.
            // btnSetupReturnStep_Click passes 0 with that same text.
            tmpArray[0] = data[698];
            tmpArray[1] = data[697];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            if (valU16 == 0) STemp = Res2Str("step_at_stop");
            else STemp = valU16.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupReturnStep, STemp);

            // The clock comes from single bytes at even offsets 4–14. The year byte is an offset
            // from 2000, and D2 pads month, day and time. Example: hour byte 9, minute 5 and
            // second 0 give 09:05:00.
            STemp = String.Format("{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}",
                data[14] + 2000, data[12], data[10], data[4], data[6], data[8]);
            UpdateTextBlock(txtSetupWatch, STemp);

            // The power image reflects byte 92 through the base helper. The 0x80 bit of that same
            // byte drives the pause blink below.
            SetImagePowerButton(imgPower, data[92], 1);

            // Checking IsEnabled first leaves an already running blink timer untouched as frames
            // keep arriving.
            if ((data[92] & 0x80) > 0)
            {
                if (!tFlickerPause.IsEnabled)
                    tFlickerPause.IsEnabled = true;
            }
            else
            {
                // Disabling the timer alone could leave stkPause visible if the last tick showed
                // it, so it is hidden explicitly.
                tFlickerPause.IsEnabled = false;
                ShowControl(stkPause, false);
            }

            // Warning bits: byte 94 supplies eight, byte 93 eight, and byte 96 its low six. Each
            // mask drives one warning indicator.
            SetLEDForWarning(data[94], 0x01, imgWarnAirBlow);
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

            // Output bits: byte 18 uses bits 0x01–0x40, byte 20 all eight bits, and byte 22 its
            // low four. The animation tests below reuse these same bits.
            SetLEDForSystem(data[18], 0x01, imgOutputAirBlow);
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

            // The defrost animation runs while either the sub-heater output (0x20) or the defrost
            // heater output (0x40) of byte 18 is on.
            if ((data[18] & 0x20) > 0 || (data[18] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);


            // SV1
            if ((data[18] & 0x02) > 0 || (data[18] & 0x08) > 0 || (data[18] & 0x10) > 0 || (data[20] & 0x08) > 0)
            {
                // Both valve animations start if any valve output is on: SV1 (byte 18, 0x02),
                // cooling SV (0x08), heating SV (0x10) or SV2 (byte 20, 0x08).
                UpdateAnimation(ani, "SolenoidValve1", true);
                UpdateAnimation(ani, "SolenoidValve2", true);
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve1", false);
                UpdateAnimation(ani, "SolenoidValve2", false);
            }

            // Comp1
            if ((data[18] & 0x04) > 0)
            {
                // Compressor 1 and condenser 1 follow only the compressor-1 output bit, 0x04 of
                // byte 18.
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }

            // Comp2
            if ((data[20] & 0x10) > 0)
            {
                // Compressor 2 and condenser 2 follow only the compressor-2 output bit, 0x10 of
                // byte 20.
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            // PipeLine
            if ((data[18] & 0x02) > 0 ||
                (data[18] & 0x08) > 0 ||
                (data[18] & 0x10) > 0 ||
                (data[18] & 0x04) > 0 ||
                (data[20] & 0x08) > 0)
                UpdateAnimation(ani, "Pipe1", true);
            else
                UpdateAnimation(ani, "Pipe1", false);

            // Pipe2 uses the same four valve bits as Pipe1 above, but pairs them with compressor 2
            // instead of compressor 1. Example: byte 18 = 0x04 with byte 20 = 0 runs Pipe1,
            // Compressor1 and Condensor1, while Pipe2 and both valves stay stopped. The evaporator
            // animation after this follows the air-blow bit 0x01 of byte 18.
            if ((data[18] & 0x02) > 0 ||
                (data[18] & 0x08) > 0 ||
                (data[18] & 0x10) > 0 ||
                (data[20] & 0x10) > 0 ||
                (data[20] & 0x08) > 0)
                UpdateAnimation(ani, "Pipe2", true);
            else
                UpdateAnimation(ani, "Pipe2", false);

            // Evaporator
            if ((data[18] & 0x01) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Present temperature: signed tenths at bytes 29–30, formatted to one decimal with F1.
            // For example, 253 shows as 25.3℃ and −15 as −1.5℃.
            tmpArray[0] = data[30];
            tmpArray[1] = data[29];
            val16 = BitConverter.ToInt16(tmpArray, 0);
            val = val16 * 0.1;
            // Kept so the live plot receives the scaled number, not the display string.
            var f1 = val;
            STemp = String.Format("{0:F1}℃", val);
            UpdateTextBlock(curTemper, STemp);

            // Present humidity is read unsigned, unlike temperature, so it is never negative. For
            // example, 0x0258 = 600 shows as 60.0%.
            tmpArray[0] = data[32];
            tmpArray[1] = data[31];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            val = valU16 * 0.1;
            var f2 = val;
            STemp = String.Format("{0:F1}%", val);
            UpdateTextBlock(curHumid, STemp);


            // Remaining defrost times: word indexes 232 and 233 become minutes and seconds, and
            // 230 and 231 become hours and minutes, read from this same frame through the
            // CalAddress helper.
            STemp = String.Format("{0}{1} {2}{3}",
                Util.CalAddress.mGetConverterAddrToUInt16(data, 232), Res2Str("minute"), Util.CalAddress.mGetConverterAddrToUInt16(data, 233), Res2Str("sec"));
            UpdateTextBlock(txtDefrostingExtraTime, STemp);
            STemp = String.Format("{0}{1} {2}{3}",
                Util.CalAddress.mGetConverterAddrToUInt16(data, 230), Res2Str("hours"), Util.CalAddress.mGetConverterAddrToUInt16(data, 231), Res2Str("minute"));
            UpdateTextBlock(txtDefrostCycleExtraTime, STemp);
            // The drying run and stop remaining times pad each part to two digits, so 1 h 5 min 3
            // s shows as 01, 05 and 03, each followed by its unit. These elements are hidden in
            // refrigeration mode but are still updated.
            STemp = String.Format("{0:D2}{1} {2:D2}{3} {4:D2}{5}",
                Util.CalAddress.mGetConverterAddrToUInt16(data, 227), Res2Str("hours"), Util.CalAddress.mGetConverterAddrToUInt16(data, 228), Res2Str("minute"), Util.CalAddress.mGetConverterAddrToUInt16(data, 229), Res2Str("sec"));
            UpdateTextBlock(txtDryingRunExtraTime, STemp);
            STemp = String.Format("{0:D2}{1} {2:D2}{3} {4:D2}{5}",
                Util.CalAddress.mGetConverterAddrToUInt16(data, 234), Res2Str("hours"), Util.CalAddress.mGetConverterAddrToUInt16(data, 235), Res2Str("minute"), Util.CalAddress.mGetConverterAddrToUInt16(data, 236), Res2Str("sec"));
            UpdateTextBlock(txtDryingStopExtraTime, STemp);
            // Fan and damper output ratios are unsigned tenths of a percent, at bytes 87–88 and
            // 85–86.
            tmpArray[0] = data[88];
            tmpArray[1] = data[87];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            val = valU16 * 0.1;
            STemp = val.ToString() + "%";
            UpdateTextBlock(txtFanRatioOutput, STemp);

            tmpArray[0] = data[86];
            tmpArray[1] = data[85];
            valU16 = BitConverter.ToUInt16(tmpArray, 0);
            val = valU16 * 0.1;
            STemp = val.ToString() + "%";
            UpdateTextBlock(txtDamperRadioOutput, STemp);

            // Byte 554 counts steps from 0, so a 0 shows as step 1.
            STemp = String.Format("{0}{1}", data[554] + 1, Res2Str("step"));
            UpdateTextBlock(txtCurrentDryingStep, STemp);

            // Runs after all text updates. It only queues the plot change and does not wait for
            // it.
            UpdateRealtimeGraph(f1, f2);

        }//UpdateUI

        /// <summary>
        /// Queues the append on realtimePlotter's dispatcher with BeginInvoke and returns at once.
        /// The ObservableCollections bound to the plot are therefore changed only on that thread,
        /// as WPF requires for bound collections.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
                    new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }//UpdateRealtimeGraph


        /// <summary>
        /// Runs on the plot's dispatcher. It trims both series to the graph width, then appends one
        /// point to each unless the time has not moved past the last stored point.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // Taken once so both new points share the same Date. The age checks below read a fresh
            // DateTime.Now on each pass.
            DateTime curTime = DateTime.Now;

            // Any exception from trimming or adding is logged and swallowed, so it does not escape
            // the dispatcher callback.
            try
            {
                // 그래프 폭(분)보다 오래된 데이터는 버퍼에서 제거한다.
                while (true)
                {
                    // Removes points from the front while the oldest one is older than
                    // RealtimeGraphWidth minutes. It stops at the first newer point, which relies
                    // on the points being stored in time order.
                    if (rtgraph_col1.Count > 0)
                    {
                        var cur = rtgraph_col1[0];

                        // Example: with a width of 10 the limit is 600 seconds, so a point 601
                        // seconds old is removed and one 599 seconds old ends the loop.
                        if ((DateTime.Now - cur.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // The second series is trimmed by the same rule. Both lists receive points at the
                // same moments, so they shed the same points.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        var cur = rtgraph_col2[0];

                        if ((DateTime.Now - cur.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // x축에 일정간격으로 값을 할당시킨다.
                if (rtgraph_col1.Count > 0)
                {
                    // Skips the append when the clock has not moved past the last stored point,
                    // for example two queued calls within one clock tick or a system time set
                    // backwards. This keeps X strictly rising and the front-trim loops valid. Only
                    // rtgraph_col1 is checked because both lists are appended together below.
                    var last = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curTime <= last.Date)
                        return;
                }


                // Both points use the same curTime, so the two series stay aligned point for
                // point.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = curTime, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = curTime, Rate = value2 });

            }
            catch (Exception e)
            {
                // The message and stack trace go to the application log, and the plot keeps
                // whatever points it already had.
                Util.Logging.PrintLog("DV_ColdAirDryerDDC470V52::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }


        }//UpdateRealtimeGraphCall


        /// <summary>
        /// 제습 운전
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDryRun_Click(object sender, RoutedEventArgs e)
        {
            // Codes 0–2 match the three-way text UpdateUI shows for byte 120.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("step_run"));
            items.Add(1, Res2Str("repeat_run"));
            items.Add(2, Res2Str("dry_refrigeration"));

            // The current value comes from recent_data[58] and the write goes to address 258. This
            // handler passes the clicked button instead of a title, and false where most handlers
            // here pass true.
            SetupControllerListValue(sender, controller.recent_data[58], (ushort)258, false, items);
        }//btnSetupDryRun_Click

        /// <summary>
        /// 제습 스텝 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDryStep_Click(object sender, RoutedEventArgs e)
        {
            // Offers steps 1 to 20, each labelled with its number and the step unit. Step 0 is not
            // offered.
            ListValueItems items = new ListValueItems();
            for (int i = 1; i <= 20; i++)
            {
                items.Add(i, String.Format("{0}{1}", i, Res2Str("step")));
            }

            // Reads recent_data[59] and writes to address 259.
            SetupControllerListValue(sender, controller.recent_data[59], (ushort)259, true, items);
        }

        /// <summary>
        /// 제습 스텝 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            // Opens the step drive setup window modally with this page's controller. ShowDialog
            // blocks here until the window is closed.
            var window = new SetupWnd_ColdAirDryer_V52_StepDrive();

            // Owning the dialog by the main window keeps it above the application and closes it
            // along with the main window.
            window.Owner = Application.Current.MainWindow;
            window.controller = controller;
            window.ShowDialog();
        }

        /// <summary>
        /// 날짜/시간 클릭시 동작
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWatch_Click(object sender, RoutedEventArgs e)
        {
            // ChangeClock shows its own success or error messages.
            ChangeClock();
        }//btnSetupWatch_Click

        /// <summary>
        /// 전원
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // With no controller there is nothing to read or write, so an error box is shown and
            // nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return;
            }

            // Sends a power change to address 244 based on the current word recent_data[44]. The
            // trailing 1 matches the 1 passed to SetImagePowerButton in UpdateUI.
            this.SetupChangePowerValue((ushort)244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// 날짜/시간 변경
        /// </summary>
        /// <returns></returns>
        private bool ChangeClock()
        {
            // Returns true only after the dialog is accepted and all six writes are issued. It
            // returns false when there is no controller, the dialog is cancelled or a step throws.
            bool bRet = false;

            if (controller != null)
            {
                // Get Value
                Int32 year = controller.recent_data[5] + 2000;
                // The clock is read from recent_data words 0–5, the same words written back at
                // addresses 200–205.
                Int32 month = controller.recent_data[4];
                Int32 day = controller.recent_data[3];
                Int32 hour = controller.recent_data[0];
                Int32 minute = controller.recent_data[1];
                Int32 second = controller.recent_data[2];

                SetupWnd_DateTime window = new SetupWnd_DateTime();
                window.Owner = Application.Current.MainWindow;

                window.txtYear.Text = year.ToString();
                // The month and day lists start at 1, so their index is the value minus 1. The
                // hour, minute and second lists start at 0 and use the value directly. Example:
                // month 3 selects index 2.
                window.cmbMonth.SelectedIndex = (int)month - 1;
                window.cmbDay.SelectedIndex = (int)day - 1;
                window.cmbHour.SelectedIndex = hour;
                window.cmbMinute.SelectedIndex = minute;
                window.cmbSecond.SelectedIndex = second;

                try
                {
                    // ShowDialog returns a nullable bool, and only an accepted dialog leads to any
                    // write.
                    if ((bool)window.ShowDialog())
                    {
                        // Convert.ToInt32 throws on non-numeric year text. The catch below logs it
                        // and shows the message, and no write has been sent at that point.
                        year = Convert.ToInt32(window.txtYear.Text);
                        month = window.cmbMonth.SelectedIndex + 1;
                        day = window.cmbDay.SelectedIndex + 1;
                        hour = window.cmbHour.SelectedIndex;
                        minute = window.cmbMinute.SelectedIndex;
                        second = window.cmbSecond.SelectedIndex;

                        // The confirmation text is built from the values the user chose, not from
                        // any reply from the controller.
                        String msg = String.Format(Res2Str("current_time_set_message"),
                            year, month, day, hour, minute, second);


                        // The year is sent as an offset from 2000, the same form in which it is
                        // read. The fields are written from year down to day, then hour, minute
                        // and second.
                        this.SetValueForController((ushort)205, (double)(year - 2000));
                        this.SetValueForController((ushort)204, (double)month);
                        this.SetValueForController((ushort)203, (double)day);
                        this.SetValueForController((ushort)200, (double)hour);
                        this.SetValueForController((ushort)201, (double)minute);
                        // Only this last write carries the confirmation message.
                        this.SetValueForController((ushort)202, (double)second, msg);

                        MessageBox.Show(Res2Str("applied"), Res2Str("confirm"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);

                        bRet = true;
                    }
                }
                catch (Exception e)
                {
                    // Logs the failing step with its stack trace, then shows only the message to
                    // the user.
                    Util.Logging.PrintLog("DV_ColdAirDryerDDC470V52::ChangeClock() : " + e.Message + "\n" + e.StackTrace);
                    MessageBox.Show(e.Message, Res2Str("error"),
                        System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);

                    bRet = false;
                }
            }

            return bRet;

        }//ChangeClock

        public override void InitializeUI()
        {
            // Clears every readout. The warning and output indicators go through SetLEDForSystem
            // with value and mask 0, and then each text block is set to an empty string.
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
            SetLEDForSystem(0, 0, imgOutputDry6Step);
            SetLEDForSystem(0, 0, imgOutputVenti);
            SetLEDForSystem(0, 0, imgOutputHeatingSV);
            SetLEDForSystem(0, 0, imgOutputHumid);
            SetLEDForSystem(0, 0, imgOutputSubFan);
            SetLEDForSystem(0, 0, imgOutputSubHeater);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);

            // The text readouts are emptied, while the panel visibility set by drive mode and the
            // pause marker are left as they are.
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

            // The clock text is emptied last.
            UpdateTextBlock(txtSetupWatch, "");
        }

        /// <summary>
        /// Set temperature uses a range of −20 to 80, both as shown text and as the min and max
        /// arguments. The 10 after address 361 pairs with the 0.1 factor UpdateUI applies to this
        /// value.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 361, 10, temp, -20, 80);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Cooling tolerance: range 0.1 to 10, 0 as the unused marker with its label, and a
            // flag for whether recent_data[164] is already 0.
            string temp = String.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃",
                364, 10, temp, 0.1, 10, false, 0, Res2Str("unused"), controller.recent_data[164] == 0);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            // Heating tolerance uses the same layout with recent_data[165] and address 365.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃",
                365, 10, temp, 0.1, 10, false, 0, Res2Str("unused"), controller.recent_data[165] == 0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0~99.9%", Res2Str("range"));
            // The humidity set point runs from 0 to 99.9 in tenths and has no unused option.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%",
                363, 10, temp, 0, 99.9);
        }

        private void btnSetupCoolingDevHumid_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0.1~20.0%", Res2Str("range"));
            // Humidifying deviation runs from 0.1 to 20.0%, with 0 as the unused marker, checked
            // against recent_data[167].
            SetupControllerValue_SingleMatchedValue(Res2Str("humidifi_dev"), txtSetupCoolingDevHumid.Text, "%",
                367, 10, temp, 0.1, 20, false, 0, Res2Str("unused"), controller.recent_data[167] == 0);
        }

        private void btnSetupDevDefrost_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0.1~20.0%", Res2Str("range"));
            // The matching readout shows a raw 0 as unused, which the recent_data[169] check
            // mirrors here.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumidifi_dev"), txtSetupDevDefrost.Text, "%",
                369, 10, temp, 0.1, 20, false, 0, Res2Str("unused"), controller.recent_data[169] == 0);
        }

        private void btnSetupCoolingDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Two-item 0 and 1 list, read from recent_data[226] and written to address 426.
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[226], (ushort)426, true, items);
        }
        
        private void btnSetupPowerCutRestore_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Seconds use the 1 after the address instead of 10, matching UpdateUI, which shows
            // these words unscaled. The range is 1 to 250, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutRestore.Text, Res2Str("sec"),
                248, 1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Same seconds layout, using recent_data[49] and address 249.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                249, 1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Same seconds layout, using recent_data[50] and address 250.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                250, 1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Same seconds layout, using recent_data[51] and address 251.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"),
                251, 1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Same seconds layout, using recent_data[52] and address 252.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"),
                252, 1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            // Code 0 is manual and 1 is auto, matching the zero or nonzero test on byte 110 in
            // UpdateUI.
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[53], (ushort)253, true, items);
        }

        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(1, Res2Str("comp_step1"));
            items.Add(2, Res2Str("comp_step2"));

            // Offers only 1 and 2. UpdateUI shows every value other than 1 as two-step.
            SetupControllerListValue(Res2Str("comp_step"), controller.recent_data[54], (ushort)254, true, items);
        }

        private void btnSetupAlramRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop_whole_system"));
            items.Add(1, Res2Str("indivisual_stop"));

            // Code 0 stops the whole system and 1 stops individually, as read from byte 114.
            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[55], (ushort)255, true, items);
        }

        private void btnSetupValveStopWait_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            // The range is wider than its neighbours, 1 to 360 seconds, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("valve_delay"), txtSetupValveStopWait.Text, Res2Str("sec"),
                377, 1, temp, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[177] == 0);
        }

        private void btnSetupChangeTime_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("sec"));
            // Switching time runs from 1 to 60 seconds, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("switching_time"), txtSetupChangeTime.Text, Res2Str("sec"),
                371, 1, temp, 1, 60, true, 0, Res2Str("unused"), controller.recent_data[171] == 0);
        }

        private void btnSetupUnTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            // Tenths of a degree from 0.1 to 10.0, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("constant_temp_dev"), txtSetupUnTemperDev.Text, "℃",
                370, 10, temp, 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[170] == 0);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Two-item 0 and 1 list, read from recent_data[225] and written to address 425.
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[225], (ushort)425, true, items);
        }

        private void btnSetupSubHeaterRunDev_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            // Sub-heater start deviation: 0.1 to 20.0℃ in tenths, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("sub_heater_start_dev"), txtSetupSubHeaterRunDev.Text, "℃",
                372, 10, temp, 0.1, 20, true, 0, Res2Str("unused"), controller.recent_data[172] == 0);
        }

        private void btnSetupSubHeaterStopDev_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            // The stop deviation mirrors the start deviation with recent_data[173] and address
            // 373.
            SetupControllerValue_SingleMatchedValue(Res2Str("sub_heater_stop_dev"), txtSetupSubHeaterStopDev.Text, "℃",
                373, 10, temp, 0.1, 20, true, 0, Res2Str("unused"), controller.recent_data[173] == 0);
        }

        private void btnSetupHeatingCompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0.0~80.0℃", Res2Str("range"));
            // Passes −1 as the unused marker, and the current-value check compares
            // recent_data[272] with −1, matching the readout rule for bytes 547–548.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_comp_stop_temper"), txtSetupHeatingCompStopTemper.Text, "℃",
                472, 10, temp, 0, 80, true, -1, Res2Str("unused"), controller.recent_data[272] == -1);
        }

        private void btnSetupHeatingCompReturnDev_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            // Edited as a plain value with no unused option, like its readout.
            ParameterSetupControllerValue(Res2Str("heating_comp_recovery_dev"), txtSetupHeatingCompReturnDev.Text, "℃",
                473, 10, temp, 0.1, 20);
        }

        private void btnSetupSubFanTemper_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            // Plain value from −20 to 80℃ in tenths, with no unused option.
            ParameterSetupControllerValue(Res2Str("sub_fan_set_temper"), txtSetupSubFanTemper.Text, "℃",
                374, 10, temp, -20, 80);
        }

        private void btnSetupSubFanTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            // Range 0.1 to 30.0℃, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("sub_fan_temper_dev"), txtSetupSubFanTemperDev.Text, "℃",
                375, 10, temp, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupSubFanRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("upper_limit"));
            items.Add(1, Res2Str("lower_limit"));

            // Code 0 is upper limit and 1 is lower limit. Here the address is passed without a
            // ushort cast, unlike the other list handlers.
            SetupControllerListValue(Res2Str("sub_fan_run_type"), controller.recent_data[176], 376, true, items);
        }

        private void btnSetupDamperHumid_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0~100.0%", Res2Str("range"));
            // Plain value from 0 to 100.0% in tenths, with no unused option.
            ParameterSetupControllerValue(Res2Str("damper_output_set_humi"), txtSetupDamperHumid.Text, "%",
                378, 10, temp, 0, 100);
        }

        private void btnSetupDamperDev_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0.1~20.0%", Res2Str("range"));
            // Damper deviation runs from 0.1 to 20.0%, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_output_dev"), txtSetupDamperDev.Text, "%",
                379, 10, temp, 0.1, 20, true, 0, Res2Str("unused"), controller.recent_data[179] == 0);
        }

        private void btnSetupReturnStep_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~20{1}", Res2Str("range"), Res2Str("step"));
            // 0 here is labelled with the stop-step text instead of unused, matching how UpdateUI
            // shows a raw 0 at bytes 697–698.
            SetupControllerValue_SingleMatchedValue(Res2Str("step_at_restart"), txtSetupReturnStep.Text, Res2Str("step"),
                547, 1, temp, 1, 20, true, 0, Res2Str("step_at_stop"), controller.recent_data[347] == 0);
        }

        private void btnSetupDefrostOutType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));

            // Code 0 is natural and 1 is heater, matching byte 364 in UpdateUI.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[180], (ushort)380, true, items);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));
            // Whole hours from 1 to 24, with no unused option.
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"),
                381, 1, temp, 1, 24);
        }

        private void btnSetupDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("minute"));
            // Whole minutes from 1 to 60, with no unused option.
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostRunTime.Text, Res2Str("minute"),
                382, 1, temp, 1, 60);
        }

        private void btnSetupDAAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Seconds from 1 to 250, with 0 as unused, using recent_data[183].
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"), txtSetupAirblowDelay.Text, Res2Str("sec"),
                383, 1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[183] == 0);
        }

        private void btnSetupDACoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Seconds from 1 to 250, with 0 as unused, using recent_data[184].
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupDACoolingDelay.Text, Res2Str("sec"),
                384, 1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[184] == 0);
        }

        private void btnSetupDAHighTemperAlram_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("minute"));
            // Counted in minutes, not seconds, matching the minute unit UpdateUI shows for this
            // word.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperAlram.Text, Res2Str("minute"),
                385, 1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[185] == 0);
        }

        private void btnSetupWarnAirBlow_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Seconds from 1 to 250, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blow_alarm"), txtSetupWarnAirBlow.Text, Res2Str("sec"),
                388, 1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[188] == 0);
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // This variant takes two addresses, 389 and 396, and the clicked button instead of a
            // title. The current-value check reads only recent_data[189], the first address minus
            // 200.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 389, 396 },
                1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[189] == 0);
        }

        private void btnSetupWarnLP_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Two-address variant using 390 and 397, checked against recent_data[190].
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 390, 397 },
                1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[190] == 0);
        }

        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Two-address variant using 391 and 398, checked against recent_data[191].
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 391, 398 },
                1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        private void btnSetupWarnHeater_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Single address 395, checked against recent_data[195].
            SetupControllerValue_SingleMatchedValue(Res2Str("heater_alarm"), txtSetupWarnHeater.Text, Res2Str("sec"),
                395, 1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[195] == 0);
        }
        
        private void btnSetupWarnOP_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Two-address variant using 393 and 400.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 393, 400 },
                1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[193] == 0);
        }

        private void btnSetupWarnInt_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Two-address variant using 392 and 399.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 392, 399 },
                1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[192] == 0);
        }

        private void btnSetupWarnEOCR_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Two-address variant using 394 and 401.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 394, 401 },
                1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[194] == 0);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Address 405 pairs with recent_data[205], following the same minus-200 rule.
            SetupControllerValue_SingleMatchedValue(Res2Str("remote_alarm"), txtSetupWarnRemote.Text, Res2Str("sec"),
                405, 1, temp, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[205] == 0);
        }

        private void btnSetupWarnLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            // Uses −201 as the unused marker so that 0.0℃ remains a settable threshold, matching
            // UpdateUI's check on bytes 457–458.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemper.Text, "℃",
                427, 10, temp, -20, 80, true, -201, Res2Str("unused"), controller.recent_data[227] == -201);
        }

        private void btnSetupWarnHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            // Same −201 marker for the high temperature warning, with recent_data[228].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemper.Text, "℃",
                428, 10, temp, -20, 80, true, -201, Res2Str("unused"), controller.recent_data[228] == -201);
        }

        private void btnSetupWarnLowHumid_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0~100.0%", Res2Str("range"));
            // Edited as a plain 0–100.0% value through ParameterSetupControllerValue.
            ParameterSetupControllerValue(Res2Str("low_humi_alarm"), txtSetupWarnLowHumid.Text, "%",
                429, 10, temp, 0, 100);
        }

        private void btnSetupWarnHighHumid_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("high_humi_alarm"), txtSetupWarnHighHumid.Text, "%",
                430, 10, temp, 0, 100);
        }

        private void btnSetupWarnLPInSecurity_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : 1~20{1}", Res2Str("range"), Res2Str("count_per_hour"));
            // Times per hour from 1 to 20, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupWarnLPInSecurity.Text,
                Res2Str("count_per_hour"), 431, 1, temp, 1, 20, true, 0, Res2Str("unused"), controller.recent_data[231] == 0);
        }

        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("air_blow"));
            items.Add(1, Res2Str("damper"));
            items.Add(2, Res2Str("temper"));
            items.Add(3, Res2Str("humi"));

            // Codes 0–3 match the four labels UpdateUI picks for the analog-output words.
            SetupControllerListValue("AO1", controller.recent_data[211], (ushort)411, true, items);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("air_blow"));
            items.Add(1, Res2Str("damper"));
            items.Add(2, Res2Str("temper"));
            items.Add(3, Res2Str("humi"));

            // Same four codes, using recent_data[212] and address 412.
            SetupControllerListValue("AO2", controller.recent_data[212], (ushort)412, true, items);
        }

        private void btnSetuAO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("air_blow"));
            items.Add(1, Res2Str("damper"));
            items.Add(2, Res2Str("temper"));
            items.Add(3, Res2Str("humi"));

            // Same four codes, using recent_data[213] and address 413.
            SetupControllerListValue("AO3", controller.recent_data[213], (ushort)413, true, items);
        }

        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("air_blow"));
            items.Add(1, Res2Str("damper"));
            items.Add(2, Res2Str("temper"));
            items.Add(3, Res2Str("humi"));

            // Same four codes, using recent_data[214] and address 414.
            SetupControllerListValue("AO4", controller.recent_data[214], (ushort)414, true, items);
        }

        private void btnSetupCalAO1_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : -50~50%", Res2Str("range"));
            // Whole percent from −50 to 50, with the 1 after the address matching the unscaled
            // readout.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupCalAO1.Text, "%",
                415, 1, temp, -50, 50);
        }

        private void btnSetupCalAO2_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : -50~50%", Res2Str("range"));
            // Same layout for output 2 at address 416.
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupCalAO2.Text, "%",
                416, 1, temp, -50, 50);
        }

        private void btnSetupCalAO3_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : -50~50%", Res2Str("range"));
            // Same layout for output 3 at address 417.
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupCalAO3.Text, "%",
                417, 1, temp, -50, 50);
        }

        private void btnSetupCalAO4_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : -50~50%", Res2Str("range"));
            // Same layout for output 4 at address 418.
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupCalAO4.Text, "%",
                418, 1, temp, -50, 50);
        }

        private void btnSetupTemperUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            // Tenths of a degree from −50 to 100, written to address 422.
            ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupTemperUpperLimit.Text, "℃",
                422, 10, temp, -50, 100);
        }

        private void btnSetupTemperLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            // The lower limit uses the same range as the upper limit, written to address 421.
            ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupTemperLowerLimit.Text, "℃",
                421, 10, temp, -50, 100);
        }

        private void btnSetupCalTemperSensor_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            // Offset from −9.9 to 9.9 in tenths.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupCalTemperSensor.Text, "℃",
                409, 10, temp, -9.9, 9.9);
        }

        private void btnSetupCalHumidSensor_Click(object sender, RoutedEventArgs e)
        {
            string temp = String.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            // The unit passed to the helper is percent, with a range of −20 to 20 in tenths.
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupCalHumidSensor.Text, "%",
                410, 10, temp, -20, 20);
        }

        private void btn_Setup_DriveMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("dry"));
            items.Add(1, Res2Str("refrigeration"));

            // Code 0 is dry and 1 is refrigeration, matching the byte-118 test that switches the
            // panels in UpdateUI.
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[57], (ushort)257, true, items);
        }

    }
}
