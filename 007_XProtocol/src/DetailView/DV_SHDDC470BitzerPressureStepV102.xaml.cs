/*
 * Shows one controller's register snapshot as a detail view and lets the user edit its setup
 * registers. UpdateUI takes a raw byte array and decodes each register through Util.CalAddress by
 * its address number. It pushes text, bit-flag LEDs, row heights and graph samples to the
 * controls, then hands seven readings to UpdateRealtimeGraph, which queues them onto the plotter's
 * dispatcher so UpdateRealtimeGraphCall can append them to the collections built in Init. Stop
 * flags decoded in UpdateUI drive a one-second blink timer. Click handlers read current values
 * from controller.recent_data, indexed by address minus 200, and pass the address and limits to
 * base-class setup helpers.
 */
using System;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using System.Windows.Threading;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.Charts;

using XProtocol.SetupWindows;
using Common;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SHDDC470BitzerPressureStepV102.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SHDDC470BitzerPressureStepV102 : BaseDetailView
    {
        /// <summary>
        /// One sample list per plotted series, in the order Init registers them with the plotter.
        /// rtgraph_col1 (low pressure) receives a sample on every accepted update. rtgraph_col2 to
        /// rtgraph_col7 receive one only when the matching bit of the sensor-enable mask built in
        /// UpdateUI is set, so they can be shorter than rtgraph_col1.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;

        /// <summary>
        /// Blink timer for the two stop texts. UpdateUI enables it while either stop flag is set
        /// and disables it when both are clear. The Unloaded handler in Init also stops it.
        /// </summary>
        private DispatcherTimer tFlicker;
        /// <summary>
        /// Remote-stop state, set by UpdateUI whenever the address-242 register is non-zero. The
        /// tick handler reads it to decide whether txtRemoteStop is shown on a visible phase.
        /// </summary>
        private bool bFlickerRemoteStop;
        /// <summary>
        /// Input-stop state, set by UpdateUI whenever the address-232 register is non-zero. It is
        /// read the same way as the remote-stop flag, but for txtInputStop.
        /// </summary>
        private bool bFlickerInputStop;
        /// <summary>
        /// Blink phase, inverted on every tick. Ticks that find it true show the flagged texts, and
        /// ticks that find it false hide both. Each flagged text is therefore visible for one
        /// second and hidden for the next.
        /// </summary>
        private bool bFlicker = false;

        /// <summary>
        /// Signature matching UpdateRealtimeGraphCall, so that method can be queued through
        /// Dispatcher.BeginInvoke with its seven readings and the sensor-enable mask as arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, byte bUseGraph);

        /// <summary>
        /// Parameterless constructor. It does not assign controller, so controller keeps whatever
        /// the base class holds. Of the click handlers, only imgPower_MouseUp checks controller for
        /// null before using it.
        /// </summary>
        public DV_SHDDC470BitzerPressureStepV102()
        {
            // Must run before Init, because Init adds line graphs to realtimePlotter and later
            // code reads dateAxis, and both are created by the XAML.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Constructor used with a live controller. The name goes into the header text block, and
        /// ctrl becomes the source of recent_data for every setup handler below.
        /// </summary>
        public DV_SHDDC470BitzerPressureStepV102(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            // Init comes last, after the controller is stored. Init itself does not read the
            // controller.
            Init();
        }

        /// <summary>
        /// Builds the blink timer and the seven graph series. Each collection is wrapped as a data
        /// source and handed to the plotter once; afterwards UpdateRealtimeGraphCall only adds to
        /// and removes from these same collection objects.
        /// </summary>
        private void Init()
        {
            tFlicker = new DispatcherTimer();
            // A one-second interval makes each blink phase last one second.
            tFlicker.Interval = new TimeSpan(0, 0, 1);
            tFlicker.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping on Unloaded keeps the tick from touching the text blocks after the view
            // leaves the tree. Nothing here restarts the timer on a later Loaded; the next
            // UpdateUI call with a stop flag set enables it again, because the timer is then off.
            Unloaded += (s, e) => tFlicker.Stop();

            // Seven colours, one per series. Index i colours the series built from
            // rtgraph_col(i+1) below, so these entries, the collections and the AddLineGraph calls
            // must stay in the same order.
            Color[] c = new Color[7];
            c[0] = Color.FromRgb(0xFF, 0xA1, 0x00);        ///< 저압
            c[1] = Color.FromRgb(0x4B, 0xFA, 0x06);        ///< 고압
            c[2] = Color.FromRgb(0xFF, 0x03, 0xC7);        ///< 유압
            c[3] = Color.FromRgb(0xA7, 0x96, 0xFF);        ///< 토출온도
            c[4] = Color.FromRgb(0x4B, 0x5F, 0x5F);        ///< 외기온도
            c[5] = Color.FromRgb(0xFF, 0xBA, 0x00);        ///< 입구온도
            c[6] = Color.FromRgb(0x78, 0x58, 0x00);        ///< 출구온도

            // The collection objects created here are the ones the data sources wrap. If a field
            // were later replaced with a new collection, new samples would go to an object the
            // plotter is not reading.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();

            // Each series is drawn with line thickness 2 and carries a Korean legend label naming
            // its reading. The call order fixes the legend order.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), c[0], 2, "저압");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), c[1], 2, "고압");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), c[2], 2, "유압");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), c[3], 2, "토출온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), c[4], 2, "외기온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), c[5], 2, "입구온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), c[6], 2, "출구온도");

            // The legend is moved to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a sample collection for the plotter. The X value is the sample's timestamp
        /// converted by the chart's own dateAxis, so points sit on that time axis. The Y value is
        /// Rate, passed through unchanged. The returned source keeps a reference to the collection
        /// passed in, not a copy of it.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // The conversion must use the same dateAxis the chart displays, or the plotted X
            // values would not line up with the axis labels.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }
        
        /// <summary>
        /// Runs once per second while the timer is enabled. It alternates a show phase and a hide
        /// phase for the two stop texts. On show phases each text follows its own flag, so a text
        /// whose flag has just cleared is hidden even mid-blink.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (bFlicker)
            {
                // Visible phase: each text is shown only if its own flag is set. For example, with
                // only bFlickerInputStop set, txtInputStop blinks and txtRemoteStop stays hidden.
                if (bFlickerInputStop)
                    ShowControl(txtInputStop, true);
                else
                    ShowControl(txtInputStop, false);

                if (bFlickerRemoteStop)
                    ShowControl(txtRemoteStop, true);
                else
                    ShowControl(txtRemoteStop, false);
            }
            else
            {
                // Hidden phase: both texts are hidden regardless of the flags.
                ShowControl(txtInputStop, false);
                ShowControl(txtRemoteStop, false);
            }

            // Toggling last makes the next tick take the other branch. Starting from false, the
            // ticks go hide, show, hide, show.
            bFlicker = !bFlicker;
        }

        /// <summary>
        /// Decodes the whole snapshot in one pass, in ascending register order apart from the stop
        /// flags, and finishes by queuing one graph sample. Null or empty data returns before any
        /// control changes, so the screen keeps its previous values. Direct data[pos] indexing
        /// needs the array to reach every position Util.CalAddress returns. A shorter array throws
        /// IndexOutOfRangeException partway through, after the earlier controls have already been
        /// updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // shortData holds signed registers such as pressures, temperatures and calibration
            // offsets, so negative readings keep their sign. addr holds unsigned registers such as
            // times, counts and enum codes.
            short shortData;

            ushort addr;
            // display is shared by every enum and setup block below. Blocks that assign it only
            // for listed codes leave the previous block's string in it for any other code.
            string display;

            // Filled in the monitor section but used only at the end, where they become the seven
            // graph values. All seven are assigned on every call that gets past the empty checks.
            double lowPressValue = 0;
            double highPressValue = 0;
            double OPValue = 0;
            double dischargeTemperValue = 0;
            double OATemperValue = 0;
            double inletValue = 0;
            double outletValue = 0;
            byte useGraph = 0;  // graph 2 to 7

            int pos;

            // 시스템-펌프
            pos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            // Register 207: the byte at the converted position plus one carries eight output
            // flags, one bit each from 0x01 to 0x80. Every call below tests a different single bit
            // of that same byte. The byte before it is not read for this register.
            SetLEDForSystem(data[pos], 0x01, imgOutputPump);
            // 시스템-CSV
            SetLEDForSystem(data[pos], 0x02, imgOutputCSV);
            // 시스템-HSV
            SetLEDForSystem(data[pos], 0x04, imgOutputHSV);
            // 시스템-CMain
            SetLEDForSystem(data[pos], 0x08, imgOutputCMain);
            // 시스템-CY
            SetLEDForSystem(data[pos], 0x10, imgOutputCY);
            // 시스템-CD
            SetLEDForSystem(data[pos], 0x20, imgOutputCD);
            // 시스템-CR1
            SetLEDForSystem(data[pos], 0x40, imgOutputCR1);
            // 시스템-CR2
            SetLEDForSystem(data[pos], 0x80, imgOutputCR2);

            // Register 208 follows the same pattern: eight more output flags in the byte at
            // position plus one.
            pos = Util.CalAddress.mGetConverterAddressPos(208) + 1;
            // 시스템-CR3
            SetLEDForSystem(data[pos], 0x01, imgOutputCR3);
            // 시스템-CR4
            SetLEDForSystem(data[pos], 0x02, imgOutputCR4);
            // 시스템-Economizer
            SetLEDForSystem(data[pos], 0x04, imgOutputEconomizer);
            // 시스템-Injection
            SetLEDForSystem(data[pos], 0x08, imgOutputInjection);
            // 시스템-Condenser Fan 1
            SetLEDForSystem(data[pos], 0x10, imgOutputCondenserFan1);
            // 시스템-Condenser Fan 2
            SetLEDForSystem(data[pos], 0x20, imgOutputCondenserFan2);
            // 시스템-Condenser Fan 3
            SetLEDForSystem(data[pos], 0x40, imgOutputCondenserFan3);
            // 시스템-Condenser Fan 4
            SetLEDForSystem(data[pos], 0x80, imgOutputCondenserFan4);

            // Register 209 uses only the low four bits. The upper four bits of this byte are not
            // read here.
            pos = Util.CalAddress.mGetConverterAddressPos(209) + 1;
            // 시스템-Bypass
            SetLEDForSystem(data[pos], 0x01, imgOutputBypass);
            // 시스템-Defrost
            SetLEDForSystem(data[pos], 0x02, imgOutputDefrostOutput);
            // 시스템-4Way
            SetLEDForSystem(data[pos], 0x04, imgOutput4Way);
            // 시스템-Alarm
            SetLEDForSystem(data[pos], 0x08, imgOutputAlarm);

            // Run Mode
            display = "";
            // Run mode is an enum code: 0, 1 and 2 select the stop, cooling and heating labels.
            // display was emptied just before, so any other code leaves txtRunMode blank.
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            if (addr == 0)
                display = "정지모드";
            else if (addr == 1)
                display = "냉방모드";
            else if (addr == 2)
                display = "난방모드";
            UpdateTextBlock(txtRunMode, display);

            // Defrost
            pos = Util.CalAddress.mGetConverterAddressPos(217) + 1;
            // Defrost condition flags, one LED per bit. This register uses the low four bits, and
            // the next register, read the same way, uses two.
            SetLEDForSystem(data[pos], 0x01, imgDefrostCycle);
            SetLEDForSystem(data[pos], 0x02, imgDefrostTemper);
            SetLEDForSystem(data[pos], 0x04, imgDefrostCompAccumTime);
            SetLEDForSystem(data[pos], 0x08, imgDefrostForcedDefrost);

            pos = Util.CalAddress.mGetConverterAddressPos(218) + 1;
            SetLEDForSystem(data[pos], 0x01, imgDefrostRunTime);
            SetLEDForSystem(data[pos], 0x02, imgDefrostTemperCondition);

            // Monitor LP
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            // Signed register scaled by 0.1: a raw 125 becomes 12.5 and prints as 12.5Bar, and a
            // raw -15 becomes -1.5Bar. The scaled value is also kept as graph series 1, which is
            // always plotted.
            lowPressValue = shortData * 0.1;
            UpdateTextBlock(txtLP, string.Format("{0:F1}Bar", lowPressValue));

            // Monitor HP
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            // High pressure uses the same scaling and becomes series 2. That series is plotted
            // only when the HP sensor register further down is 1, but this text block is filled in
            // either way.
            highPressValue = shortData * 0.1;
            UpdateTextBlock(txtHP, string.Format("{0:F1}Bar", highPressValue));

            // Monitor OP
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            // Oil pressure becomes series 3 and is gated by bit 0x02 of the sensor mask, which is
            // set when the OP sensor register is 1.
            OPValue = shortData * 0.1;
            UpdateTextBlock(txtOP, string.Format("{0:F1}Bar", OPValue));

            // Monitor Discharge
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            // Temperatures use the same 0.1 scaling with a ℃ suffix: a raw 853 prints as 85.3℃.
            // Discharge temperature is series 4, gated by bit 0x04.
            dischargeTemperValue = shortData * 0.1;
            UpdateTextBlock(txtDischargeTemper, string.Format("{0:F1}℃", dischargeTemperValue));

            // Monitor OA
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            // Outdoor-air temperature is series 5, gated by bit 0x08. A negative raw value such as
            // -52 prints as -5.2℃.
            OATemperValue = shortData * 0.1;
            UpdateTextBlock(txtOATemper, string.Format("{0:F1}℃", OATemperValue));

            // Monitor Inlet
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            // Inlet temperature is series 6, gated by bit 0x10.
            inletValue = shortData * 0.1;
            UpdateTextBlock(txtInlet, string.Format("{0:F1}℃", inletValue));

            // Monitor Outlet
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            // Outlet temperature is series 7, gated by bit 0x20. It is the last reading captured
            // for the graph.
            outletValue = shortData * 0.1;
            UpdateTextBlock(txtOutlet, string.Format("{0:F1}℃", outletValue));

            // Monitor Defrost Cycle Maintain
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            // Countdown rows collapse when idle. A non-zero remaining value sets the grid row to
            // 20 pixels and prints the number with a minutes suffix, so 15 prints as 15분. Zero
            // sets the height to 0, and the old text stays in place but hidden.
            if (addr > 0)
            {
                SetRowDefinitionHeight(this.rdfDefrostCycle, 20, GridUnitType.Pixel);
                UpdateTextBlock(txtDefrostCycleMaintain, string.Format("{0}분", addr));
            }
            else
                SetRowDefinitionHeight(this.rdfDefrostCycle, 0, GridUnitType.Pixel);

            // Monitor Defrost Run Maintain
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            // Same collapsing-row rule, with a seconds suffix instead of minutes. The following
            // countdown registers up to the outage-recovery one repeat this pattern, each with its
            // own row and text block.
            if (addr > 0)
            {
                SetRowDefinitionHeight(this.rdfDefrostRun, 20, GridUnitType.Pixel);
                UpdateTextBlock(txtDefrostMaintain, string.Format("{0}초", addr));
            }
            else
                SetRowDefinitionHeight(this.rdfDefrostRun, 0, GridUnitType.Pixel);

            // Monitor Defrost Compressor Accumlate Time
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            // Compressor accumulated time uses minutes like the defrost cycle row. Any non-zero
            // value makes the row visible again at 20 pixels.
            if (addr > 0)
            {
                SetRowDefinitionHeight(this.rdfDefrostCompAccum, 20, GridUnitType.Pixel);
                UpdateTextBlock(txtDefrostCompAccumTime, string.Format("{0}분", addr));
            }
            else
                SetRowDefinitionHeight(this.rdfDefrostCompAccum, 0, GridUnitType.Pixel);

            // Monitor Change Mode Delay Maintain
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            // Register 232 is skipped in this run of countdowns. It is read further down as the
            // input-stop flag.
            if (addr > 0)
            {
                SetRowDefinitionHeight(this.rdfChangeMode, 20, GridUnitType.Pixel);
                UpdateTextBlock(txtChangeModeMaintain, string.Format("{0}초", addr));
            }
            else
                SetRowDefinitionHeight(this.rdfChangeMode, 0, GridUnitType.Pixel);

            // Monitor Start-Run Maintain
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            if (addr > 0)
            {
                SetRowDefinitionHeight(this.rdfStartRun, 20, GridUnitType.Pixel);
                UpdateTextBlock(txtStartMaintain, string.Format("{0}초", addr));
            }
            else
                SetRowDefinitionHeight(this.rdfStartRun, 0, GridUnitType.Pixel);

            // Monitor Step1 Maintain
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            // Step countdowns 1 to 4 use consecutive registers and separate rows. Each one shows
            // or hides on its own, so several can be visible at once.
            if (addr > 0)
            {
                SetRowDefinitionHeight(this.rdfStep1, 20, GridUnitType.Pixel);
                UpdateTextBlock(txtStep1Maintain, string.Format("{0}초", addr));
            }
            else
                SetRowDefinitionHeight(this.rdfStep1, 0, GridUnitType.Pixel);

            // Monitor Step2 Maintain
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            if (addr > 0)
            {
                SetRowDefinitionHeight(this.rdfStep2, 20, GridUnitType.Pixel);
                UpdateTextBlock(txtStep2Maintain, string.Format("{0}초", addr));
            }
            else
                SetRowDefinitionHeight(this.rdfStep2, 0, GridUnitType.Pixel);

            // Monitor Step3 Maintain
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (addr > 0)
            {
                SetRowDefinitionHeight(this.rdfStep3, 20, GridUnitType.Pixel);
                UpdateTextBlock(txtStep3Maintain, string.Format("{0}초", addr));
            }
            else
                SetRowDefinitionHeight(this.rdfStep3, 0, GridUnitType.Pixel);

            // Monitor Step4 Maintain
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            if (addr > 0)
            {
                SetRowDefinitionHeight(this.rdfStep4, 20, GridUnitType.Pixel);
                UpdateTextBlock(txtStep4Maintain, string.Format("{0}초", addr));
            }
            else
                SetRowDefinitionHeight(this.rdfStep4, 0, GridUnitType.Pixel);

            // Monitor Compressor Restart Maintain
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            // Compressor-restart countdown. It follows the same seconds rule and collapses at
            // zero.
            if (addr > 0)
            {
                SetRowDefinitionHeight(this.rdfCompRestart, 20, GridUnitType.Pixel);
                UpdateTextBlock(txtCompRestartMaintain, string.Format("{0}초", addr));
            }
            else
                SetRowDefinitionHeight(this.rdfCompRestart, 0, GridUnitType.Pixel);

            // Monitor Stop Delay Maintain
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            if (addr > 0)
            {
                SetRowDefinitionHeight(this.rdfStopDelay, 20, GridUnitType.Pixel);
                UpdateTextBlock(txtStopDelay, string.Format("{0}초", addr));
            }
            else
                SetRowDefinitionHeight(this.rdfStopDelay, 0, GridUnitType.Pixel);

            // Monitor OutageReturnDelay Maintain
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            // Outage-recovery countdown. It is the last of the collapsing rows in this run.
            if (addr > 0)
            {
                SetRowDefinitionHeight(this.rdfOutageRecovery, 20, GridUnitType.Pixel);
                UpdateTextBlock(txtOutage, string.Format("{0}초", addr));
            }
            else
                SetRowDefinitionHeight(this.rdfOutageRecovery, 0, GridUnitType.Pixel);

            // 원격정지
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            // Any non-zero value counts as set. The flag is only stored here; the blinking itself
            // happens on timer ticks.
            bFlickerRemoteStop = (addr > 0);

            // 입력정지
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            // Both stop flags are stored before the timer decision below, so that decision sees
            // the current state of each.
            bFlickerInputStop = (addr > 0);

            // With neither flag set, the timer is switched off and both texts are hidden at once,
            // so neither text is left showing from the last visible phase. Otherwise the timer is
            // enabled only when it is currently off. bFlicker keeps the phase it had, so the first
            // tick after re-enabling may either show or hide.
            if (false == bFlickerInputStop && false == bFlickerRemoteStop)
            {
                tFlicker.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
                ShowControl(txtInputStop, false);
            }
            else
            {
                if (false == tFlicker.IsEnabled)
                    tFlicker.IsEnabled = true;
            }

            // Current Step
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            // Current step codes 0 to 5 select stop, start-run, 25%, 50%, 75% and 100%. display is
            // not reset before this chain, so a code outside 0 to 5 leaves the run-mode string
            // assigned earlier in display and shows it in txtCurStep.
            if (addr == 0)
                display = "정지";
            else if (addr == 1)
                display = "스타트운전";
            else if (addr == 2)
                display = "25%";
            else if (addr == 3)
                display = "50%";
            else if (addr == 4)
                display = "75%";
            else if (addr == 5)
                display = "100%";
            UpdateTextBlock(txtCurStep, display);

            // POWER
            pos = Util.CalAddress.mGetConverterAddressPos(244) + 1;
            // Bit 0x01 of the byte at position plus one is the power state and drives the power
            // button image. Bits 0x02 and 0x04 of that byte light the cooling and heating LEDs.
            // The byte before it, at pos - 1, supplies the defrost and freeze-protection LEDs from
            // its bits 0x02 and 0x04.
            SetImagePowerButton(imgPower, data[pos], 0x01);
            // 운전상태 - 냉방기동
            SetLEDForSystem(data[pos], 0x02, imgSystemCooling);
            // 운전상태 - 난방기동
            SetLEDForSystem(data[pos], 0x04, imgSystemHeating);
            // 운전상태 - 제상기동
            SetLEDForSystem(data[pos - 1], 0x02, imgSystemDefrost);
            // 운전상태 - 동파방지
            SetLEDForSystem(data[pos - 1], 0x04, imgSystemFreezeProtection);

            // 경고 - 저압센서
            pos = Util.CalAddress.mGetConverterAddressPos(245) + 1;
            // Warning flags go through SetLEDForWarning instead of SetLEDForSystem. This byte
            // drives seven sensor warnings in bits 0x01 to 0x40; bit 0x80 is not read.
            SetLEDForWarning(data[pos], 0x01, imgWarnLPSensor);
            // 경고 - 고압센서
            SetLEDForWarning(data[pos], 0x02, imgWarnHPSensor);
            // 경고 - 유압센서
            SetLEDForWarning(data[pos], 0x04, imgWarnOPSensor);
            // 경고 - 토출온도센서
            SetLEDForWarning(data[pos], 0x08, imgWarnDischargeSensor);
            // 경고 - 외기온도센서
            SetLEDForWarning(data[pos], 0x10, imgWarnOASensor);
            // 경고 - 인입온도센서
            SetLEDForWarning(data[pos], 0x20, imgWarnInlet);
            // 경고 - 인출온도센서
            SetLEDForWarning(data[pos], 0x40, imgWarnOutlet);

            // Steps back one byte to the same register's other byte, which carries eight more
            // warning bits. pos is reused, so it is recomputed from the next address before the
            // following register is read.
            pos = pos - 1;
            // 경고 - 펌프
            SetLEDForWarning(data[pos], 0x01, imgWarnPump);
            // 경고 - 콤프레서
            SetLEDForWarning(data[pos], 0x02, imgWarnComp);
            // 경고 - 저압입력
            SetLEDForWarning(data[pos], 0x04, imgWarnLPInput);
            // 경고 - 고압입력
            SetLEDForWarning(data[pos], 0x08, imgWarnHPInput);
            // 경고 - INT입력
            SetLEDForWarning(data[pos], 0x10, imgWarnINT);
            // 경고 - 유량스위치
            SetLEDForWarning(data[pos], 0x20, imgWarnOilFlow);
            // 경고 - 유면입력
            SetLEDForWarning(data[pos], 0x40, imgWarnOilLevel);
            // 경고 - 수류스위치
            SetLEDForWarning(data[pos], 0x80, imgWarnWaterFlow);

            // Register 246 packs eight further warnings into the byte at position plus one. Its
            // other byte is read right after.
            pos = Util.CalAddress.mGetConverterAddressPos(246) + 1;
            // 경고 - 상순체크
            SetLEDForWarning(data[pos], 0x01, imgWarnReversePhase);
            // 경고 - COND FAN1
            SetLEDForWarning(data[pos], 0x02, imgWarnCondenserFan1);
            // 경고 - COND FAN2
            SetLEDForWarning(data[pos], 0x04, imgWarnCondenserFan2);
            // 경고 - COND FAN3
            SetLEDForWarning(data[pos], 0x08, imgWarnCondenserFan3);
            // 경고 - COND FAN4
            SetLEDForWarning(data[pos], 0x10, imgWarnCondenserFan4);
            // 경고 - 저압스위칭추시
            SetLEDForWarning(data[pos], 0x20, imgWarnLPUnstable);
            // 경고 - DP모드
            SetLEDForWarning(data[pos], 0x40, imgWarnDP);
            // 경고 - 고고온
            SetLEDForWarning(data[pos], 0x80, imgWarnDischargeHighTemper);

            // Only two bits of the byte before are used here: 0x01 and 0x02.
            pos = pos - 1;
            // 경고 - 고고압
            SetLEDForWarning(data[pos], 0x01, imgWarnHP);
            // 경고 - 유면차압
            SetLEDForWarning(data[pos], 0x02, imgWarnOilDP);

            // Setup - PowerCut
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            // Most setup times share one convention: 0 shows the localized unused string, and any
            // other value prints the number followed by the localized seconds string. For example,
            // 30 prints as 30 followed by Res2Str("sec").
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerCutReturn, display);

            // Setup - Stop Delay
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, display);

            // Setup - COMP Delay
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, display);

            // Setup - COMP Restart
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompRestart, display);

            // Setup - Cond Fan Delay
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupCondenserFanDelay, display);

            // Setup - Mode
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            // Only codes 1 and 2 are handled, matching the two choices btnSetupMode_Click offers.
            // Any other code keeps the condenser-fan-delay string still held in display.
            if (addr == 1)
                display = "냉방모드";
            else if (addr == 2)
                display = "난방모드";
            UpdateTextBlock(txtSetupMode, display);

            // Setup - ModelChangeDelay
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 254);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupChangeModeDelay, display);

            // Setup - LP
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            // Setup pressures are signed, scaled by 0.1, and have no unused case. The edit handler
            // for this register passes 10 together with limits -1 and 35; 10 is the reciprocal of
            // this 0.1 factor.
            UpdateTextBlock(txtSetupLP, string.Format("{0:F1}Bar", shortData * 0.1));

            // Setup - StartTime
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 256);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupStartTime, display);

            // Setup - Run50
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            // Run50 through Run100 occupy addresses 257 to 261. Their edit handlers bound each one
            // by values read from the neighbouring addresses, so editing one threshold can narrow
            // the allowed range of the next.
            UpdateTextBlock(txtSetupRun50, string.Format("{0:F1}Bar", shortData * 0.1));

            // Setup - Stop75
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            UpdateTextBlock(txtSetupStop75, string.Format("{0:F1}Bar", shortData * 0.1));

            // Setup - Run75
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            UpdateTextBlock(txtSetupRun75, string.Format("{0:F1}Bar", shortData * 0.1));

            // Setup - Stop100
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            UpdateTextBlock(txtSetupStop100, string.Format("{0:F1}Bar", shortData * 0.1));

            // Setup - Run100
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            UpdateTextBlock(txtSetupRun100, string.Format("{0:F1}Bar", shortData * 0.1));

            // Setup - Cond Fan HP
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            UpdateTextBlock(txtSetupCondenserFanHP, string.Format("{0:F1}Bar", shortData * 0.1));

            // Setup - Cond Fan HP Dev
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            UpdateTextBlock(txtSetupCondenserFanHPDev, string.Format("{0:F1}Bar", shortData * 0.1));

            // Setup - Alarm DP
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            UpdateTextBlock(txtSetupAlarmDP, string.Format("{0:F1}Bar", shortData * 0.1));

            // Setup - Pump Operation
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            if (addr == 0)
                display = Res2Str("manual");
            else if (addr == 1)
                display = Res2Str("auto");
            UpdateTextBlock(txtSetupPumpOperation, display);

            // Setup - Cond Fan Step
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            // Fan step count: 0 shows unused. Any other value is joined by string concatenation to
            // the step resource, so 3 becomes "3" followed by Res2Str("step").
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = addr + Res2Str("step");
            UpdateTextBlock(txtSetupCondenserFanStep, display);

            // Setup - FAN Switch
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            // Fan switching is a two-value enum. The same two Korean labels appear in
            // btnSetupCondenserFanSwitching_Click with the same codes 0 and 1.
            if (addr == 0)
                display = "순차";
            else if (addr == 1)
                display = "적산";
            UpdateTextBlock(txtSetupCondenserFanSwitching, display);

            // Setup - Screw model
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            // Screw model codes 0, 1 and 2 map to the three model names also listed in
            // btnSetupScrewModel_Click.
            if (addr == 0)
                display = "CSH";
            else if (addr == 1)
                display = "HS64";
            else if (addr == 2)
                display = "HS74";
            UpdateTextBlock(txtSetupScrewModel, display);

            // Setup - YD
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupYD, display);

            // Setup - StepRun
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            // Step-run setting: 0 and 1 select the one-stage and three-stage labels.
            if (addr == 0)
                display = "1단계";
            else if (addr == 1)
                display = "3단계";
            UpdateTextBlock(txtSetupStepRun, display);

            // Setup - Run50 Time
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            // This duration is in minutes rather than seconds, and 0 still means unused.
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("minute"));
            UpdateTextBlock(txtSetupSetRun50, display);

            // Setup - Step1 Delay
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupStep1Delay, display);

            // Setup - Step2 Delay
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupStep2Delay, display);

            // Setup - Step3 Delay
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupStep3Delay, display);

            // Setup - Step4 Delay
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 275);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupStep4Delay, display);

            // Setup - CompStopTemper
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            // Raw 0 is reserved for unused, and any other value prints scaled by 0.1 in ℃. The
            // matching edit range starts at 0.1, the first value above that reserved 0.
            if (shortData == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0:F1}℃", shortData * 0.1);
            UpdateTextBlock(txtSetupCompStopTemper, display);

            // Setup - Injection Output
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            // Injection output has three modes: 0 unused, 1 time and 2 temperature, all shown
            // through localized strings.
            if (addr == 0)
                display = Res2Str("unused");
            else if (addr == 1)
                display = Res2Str("time");
            else if (addr == 2)
                display = Res2Str("temper");
            UpdateTextBlock(txtSetupInjectionOutput, display);

            // Setup - Injection Temper
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 278);
            // The injection temperature and stop deviation below have no unused case. They always
            // print scaled by 0.1 in ℃.
            UpdateTextBlock(txtSetupInjectionTemper, string.Format("{0:F1}℃", shortData * 0.1));

            // Setup - Injection StopDev
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 279);
            UpdateTextBlock(txtSetupInjectionStopDev, string.Format("{0:F1}℃", shortData * 0.1));

            // Setup - Injection Delay
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            // There is no unused case, so 0 prints as 0 followed by the seconds string. The edit
            // handler's range starts at 1.
            UpdateTextBlock(txtSetupInjectionDelay, string.Format("{0}{1}", addr, Res2Str("sec")));

            // Setup - Alarm Pump
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);
            // Alarm delay block: each register below is 0 for unused or a number of seconds,
            // except LP-unstable, which uses a count suffix.
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmPump, display);

            // Setup - Alarm COMP
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 284);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmComp, display);

            // Setup - Alarm LP Input
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 285);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLPInput, display);

            // Setup - Alarm HP Input
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmHPInput, display);

            // Setup - Alarm INT
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 287);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmINT, display);

            // Setup - Alarm OilFlow
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 288);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmOilFlow, display);

            // Setup - Alarm OilLevel
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmOilLevel, display);

            // Setup - Alarm OilDP
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 290);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmOilDP, display);

            // Setup - Alarm WaterFlow
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 291);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmWaterFlow, display);

            // Setup - Alarm ReversePhase
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 292);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmReversePhase, display);

            // Setup - Alarm COND Fan
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 293);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            // Only the first of the four condenser-fan alarm registers is displayed.
            // btnSetupAlarmCondenserFan_Click passes all four addresses, 293 to 296.
            UpdateTextBlock(txtSetupAlarmCondenserFan, display);

            // Setup - Alarm Cooling
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 297);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmCooling, display);

            // Setup - Alarm Heating
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmHeating, display);

            // Setup - Alarm Defrost
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmDefrost, display);

            // Setup - Alarm Remote
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 300);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmRemote, display);

            // Setup - Alarm LPUnstable
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 301);
            // This alarm value prints with the count suffix instead of seconds, so 5 prints as 5
            // followed by Res2Str("count").
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("count"));
            UpdateTextBlock(txtSetupAlarmLPUnstable, display);

            // Setup - Alarm DPTime
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmDPTime, display);

            // Setup - HP Sensor
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            // Sensor enable: 0 shows unused and collapses the sensor's monitor row, and 1 shows
            // used, opens the row to 40 pixels and sets the sensor's bit in useGraph. Any other
            // value takes neither branch: the row height is unchanged, the bit stays clear, and
            // the text block shows whatever string display already held.
            if (addr == 0)
            {
                display = Res2Str("unused");
                this.SetRowDefinitionHeight(this.rdfHP, 0, GridUnitType.Pixel);
            }
            else if (addr == 1)
            {
                display = Res2Str("used");
                // Bit 0x01 enables series 2 (high pressure) in UpdateRealtimeGraphCall. The
                // following sensors set 0x02, 0x04, 0x08, 0x10 and 0x20 for series 3 to 7, so
                // useGraph can reach 0x3F with every sensor in use.
                useGraph |= 1;
                this.SetRowDefinitionHeight(this.rdfHP, 40, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupHPSensor, display);

            // Setup - OP Sensor
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (addr == 0)
            {
                display = Res2Str("unused");
                this.SetRowDefinitionHeight(this.rdfOP, 0, GridUnitType.Pixel);
            }
            else if (addr == 1)
            {
                display = Res2Str("used");
                // Setting this bit lets oil-pressure samples enter rtgraph_col3. While it is
                // clear, that series gets no new points and its old ones age out of the window.
                useGraph |= 2;
                this.SetRowDefinitionHeight(this.rdfOP, 40, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupOPSensor, display);

            // Setup - Discharge Sensor
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (addr == 0)
            {
                display = Res2Str("unused");
                this.SetRowDefinitionHeight(this.rdfDischarge, 0, GridUnitType.Pixel);
            }
            else if (addr == 1)
            {
                display = Res2Str("used");
                useGraph |= 4;
                // The discharge-temperature bit 0x04 feeds rtgraph_col4.
                this.SetRowDefinitionHeight(this.rdfDischarge, 40, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupDischargeSensor, display);

            // Setup - OA Sensor
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (addr == 0)
            {
                display = Res2Str("unused");
                this.SetRowDefinitionHeight(this.rdfOA, 0, GridUnitType.Pixel);
            }
            else if (addr == 1)
            {
                display = Res2Str("used");
                useGraph |= 8;
                // The outdoor-air bit 0x08 feeds rtgraph_col5.
                this.SetRowDefinitionHeight(this.rdfOA, 40, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupOASensor, display);

            // Setup - Inlet Sensor
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            if (addr == 0)
            {
                display = Res2Str("unused");
                this.SetRowDefinitionHeight(this.rdfInlet, 0, GridUnitType.Pixel);
            }
            else if (addr == 1)
            {
                display = Res2Str("used");
                useGraph |= 16;
                // The inlet bit 0x10 feeds rtgraph_col6.
                this.SetRowDefinitionHeight(this.rdfInlet, 40, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupInlet, display);

            // Setup - Outlet Sensor
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
            if (addr == 0)
            {
                display = Res2Str("unused");
                this.SetRowDefinitionHeight(this.rdfOutlet, 0, GridUnitType.Pixel);
            }
            else if (addr == 1)
            {
                display = Res2Str("used");
                useGraph |= 32;
                // The outlet bit 0x20 feeds rtgraph_col7, the last series.
                this.SetRowDefinitionHeight(this.rdfOutlet, 40, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupOutlet, display);

            // Setup - LP Cal
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            // Calibration offsets are signed and scaled by 0.1, in Bar for pressures and ℃ for
            // temperatures. Their edit handlers allow -10.0 to 10.0, so a raw -25 prints as
            // -2.5Bar.
            UpdateTextBlock(txtSetupLPCal, string.Format("{0:F1}Bar", shortData * 0.1));

            // Setup - HP Cal
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            UpdateTextBlock(txtSetupHPCal, string.Format("{0:F1}Bar", shortData * 0.1));

            // Setup - OP Cal
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(txtSetupOPCal, string.Format("{0:F1}Bar", shortData * 0.1));

            // Setup - Discharge Cal
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 314);
            UpdateTextBlock(txtSetupDischargeCal, string.Format("{0:F1}℃", shortData * 0.1));

            // Setup - OA Cal
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 315);
            UpdateTextBlock(txtSetupOACal, string.Format("{0:F1}℃", shortData * 0.1));

            // Setup - Inlet Cal
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 316);
            UpdateTextBlock(txtSetupInletCal, string.Format("{0:F1}℃", shortData * 0.1));

            // Setup - Outlet Cal
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
            UpdateTextBlock(txtSetupOutletCal, string.Format("{0:F1}℃", shortData * 0.1));

            // 적산시간-펌프운전
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            // Accumulated running hours have no unused case; 0 prints as 0 hours. The reset
            // buttons clear these registers through ClearAccumTime.
            display = string.Format("{0}{1}", addr, Res2Str("hours"));
            UpdateTextBlock(txtPumpAccumTime, display);

            // 적산시간-콤프운전
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            display = string.Format("{0}{1}", addr, Res2Str("hours"));
            UpdateTextBlock(txtCompAccumTime, display);

            // 적산시간-응축팬1
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 325);
            display = string.Format("{0}{1}", addr, Res2Str("hours"));
            UpdateTextBlock(txtCondenserFan1AccumTime, display);

            // 적산시간-응축팬2
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
            display = string.Format("{0}{1}", addr, Res2Str("hours"));
            UpdateTextBlock(txtCondenserFan2AccumTime, display);

            // 적산시간-응축팬3
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 327);
            display = string.Format("{0}{1}", addr, Res2Str("hours"));
            UpdateTextBlock(txtCondenserFan3AccumTime, display);

            // 적산시간-응축팬4
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            display = string.Format("{0}{1}", addr, Res2Str("hours"));
            UpdateTextBlock(txtCondenserFan4AccumTime, display);


            // Setup - CompRunType
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 344);
            // Compressor run type has two codes, 0 and 1, and btnSetupCompRunType_Click offers the
            // same two.
            if (addr == 0)
                display = "Y-D방식";
            else if (addr == 1)
                display = "PW방식";
            UpdateTextBlock(txtSetupCompRunType, display);

            // Setup - StopStart
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 345);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopStart, display);

            // Setup - CoolingDelay
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 346);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, display);

            // Setup - Alarm HP
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            // Raw -11 means unused. Scaled, it would be -1.1, just under the -1.0 lower limit of
            // btnSetupAlarmHP_Click, so no editable value produces it by accident. Any other raw
            // value prints scaled by 0.1 in Bar.
            if (shortData == -11)
                display = Res2Str("unused");
            else
                display = string.Format("{0:F1}Bar", shortData * 0.1);
            UpdateTextBlock(txtSetupAlarmHP, display);

            // Setup - 4-Way
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 348);
            if (addr == 0)
                display = "냉방 시 ON";
            else if (addr == 1)
                display = "난방 시 ON";
            UpdateTextBlock(txtSetup4Way, display);

            // Setup - ModelChange
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 349);
            if (addr == 0)
                display = "외부입력";
            else if (addr == 1)
                display = "모니터";
            UpdateTextBlock(txtSetupChangeModeType, display);

            // Setup - Defrost Type
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 350);
            // Defrost type codes 0 to 4: 0 is unused, 1 to 3 use localized names, and 4 is a
            // Korean literal. btnSetupDefrostType_Click lists the same five codes.
            if (addr == 0)
                display = Res2Str("unused");
            else if (addr == 1)
                display = Res2Str("natural");
            else if (addr == 2)
                display = Res2Str("heater");
            else if (addr == 3)
                display = Res2Str("hotgas");
            else if (addr == 4)
                display = "역사이클";
            UpdateTextBlock(txtSetupDefrostType, display);

            // Setup - Defrost StartCycle
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);
            // The defrost start cycle is in hours. 0 means unused, and the edit range 1 to 24
            // never produces 0.
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostStartCycle, display);

            // Setup - Defrost StartOATemper
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 352);
            // Raw -301 means unused. Scaled, it would be -30.1, just below the -30.0 lower limit
            // of the matching edit handler. The end-temperature register further down uses the
            // same reserved value.
            if (shortData == -301)
                display = Res2Str("unused");
            else
                display = string.Format("{0:F1}℃", shortData * 0.1);
            UpdateTextBlock(txtSetupDefrostStartOATemper, display);

            // Setup - Defrost StartTemperMaintain 
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 353);
            // There is no unused case; 0 prints as 0 seconds.
            display = string.Format("{0}{1}", addr, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostStartTemperMaintain, display);

            // Setup - Defrost StartCompAccumTime
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 354);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostStartCompAccumTime, display);

            // Setup - Defrost StartCondition
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 355);
            // Start condition is a two-value enum: individual versus all conditions satisfied.
            if (addr == 0)
                display = "개별만족";
            else if (addr == 1)
                display = "전체만족";
            UpdateTextBlock(txtSetupDefrostStartCondition, display);

            // Setup - Defrost EndRunTime
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 356);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostEndRunTime, display);

            // Setup - Defrost EndMinimumRun
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 357);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostEndMinimumRun, display);

            // Setup - Defrost EndOATemper
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            // The same -301 reserved value as the start temperature, checked the same way.
            if (shortData == -301)
                display = Res2Str("unused");
            else
                display = string.Format("{0:F1}℃", shortData * 0.1);
            UpdateTextBlock(txtSetupDefrostEndOATemper, display);

            // Setup - Defrost EndCondition
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 359);
            // End condition: 0 and 1 select the one-or-more and two-or-more labels.
            if (addr == 0)
                display = "한 개 이상";
            else if (addr == 1)
                display = "두 개 이상";
            UpdateTextBlock(txtSetupDefrostEndCondition, display);

            // Setup - Freeze Protection
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 360);
            // Freeze protection on or off. Its temperature, deviation and run time below are shown
            // even while it is unused.
            if (addr == 0)
                display = Res2Str("unused");
            else if (addr == 1)
                display = Res2Str("used");
            UpdateTextBlock(txtSetupFreezeProtection, display);

            // Setup - Freeze Protection Temper
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            // Freeze-protection temperature and deviation always print scaled by 0.1 in ℃, without
            // an unused case.
            display = string.Format("{0:F1}℃", shortData * 0.1);
            UpdateTextBlock(txtSetupFreezeProtectionTemper, display);

            // Setup - Freeze Protection Dev
            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 362);
            display = string.Format("{0:F1}℃", shortData * 0.1);
            UpdateTextBlock(txtSetupFreezeProtectionDev, display);

            // Setup - Freeze Protection RunTime
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 363);
            // The run time prints in minutes with no unused case. The stop time after it does
            // treat 0 as unused.
            display = string.Format("{0}{1}", addr, Res2Str("minute"));
            UpdateTextBlock(txtSetupFreezeProtectionRunTime, display);

            // Setup - Freeze Protection StopTime
            addr = Util.CalAddress.mGetConverterAddrToUInt16(data, 364);
            if (addr == 0)
                display = Res2Str("unused");
            else
                display = string.Format("{0}{1}", addr, Res2Str("minute"));
            UpdateTextBlock(txtSetupFreezeProtectionStopTime, display);

            // Queued last, after every register has been decoded, so useGraph carries all six
            // sensor bits. The seven values are the scaled monitor readings, not raw register
            // values.
            UpdateRealtimeGraph(lowPressValue, highPressValue, OPValue, dischargeTemperValue, OATemperValue, inletValue, outletValue, useGraph);
        }

        /// <summary>
        /// BeginInvoke returns at once and runs UpdateRealtimeGraphCall later on the plotter's
        /// dispatcher, so UpdateUI does not wait for the graph. The doubles and the byte are boxed
        /// into the argument array when queued, so a later snapshot cannot change a sample that is
        /// already waiting.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, byte bUseGraph)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, bUseGraph);
        }

        /// <summary>
        /// Trims old samples, then appends one sample to rtgraph_col1 and to each enabled series,
        /// all stamped with a single curTime, so points added together share an identical X value.
        /// Any exception is logged and not rethrown, so a failed update loses only that sample and
        /// later updates still run.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, byte bUseGraph)
        {
            // Read once so every series gets the same timestamp. The trimming below reads
            // DateTime.Now afresh for each comparison.
            DateTime curTime = DateTime.Now;

            try
            {
                // Drops from the front every sample older than RealtimeGraphWidth minutes. A width
                // of 10 gives 600 seconds, so a sample 601 seconds old is removed. Samples are
                // appended in time order, so testing only col[0] stops at the first one still
                // inside the window. Trimming runs even when the duplicate check below then skips
                // the update.
                foreach (ObservableCollection<RealtimeGraphItem> col in new[] { rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4, rtgraph_col5, rtgraph_col6, rtgraph_col7 })
                {
                    while (col != null && col.Count > 0 && (DateTime.Now - col[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) col.RemoveAt(0);
                }

                // rtgraph_col1 gets a point on every accepted update, so its last timestamp serves
                // as the reference for all series. If curTime is not later than that point, for
                // example two calls that read the same DateTime.Now, the whole update returns, and
                // no series receives a duplicate or out-of-order point.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curTime <= lastItem.Date)
                        return;
                }

                // Low pressure is always appended, which is what keeps rtgraph_col1 usable as the
                // reference in the check above.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = curTime, Rate = value1 });

                // Each remaining series is gated by one bit of the mask UpdateUI built from the
                // sensor registers. For example, with useGraph 0x05, only high pressure (0x01) and
                // discharge temperature (0x04) are appended besides low pressure.
                if ((bUseGraph & 0x01) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = curTime, Rate = value2 });
                if ((bUseGraph & 0x02) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = curTime, Rate = value3 });
                if ((bUseGraph & 0x04) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = curTime, Rate = value4 });
                if ((bUseGraph & 0x08) > 0)
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = curTime, Rate = value5 });
                if ((bUseGraph & 0x10) > 0)
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = curTime, Rate = value6 });
                if ((bUseGraph & 0x20) > 0)
                    rtgraph_col7.Add(new RealtimeGraphItem() { Date = curTime, Rate = value7 });
            }
            catch (Exception ex)
            {
                // The message and stack trace go to the log with the method name as a prefix. The
                // UI shows nothing.
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The only handler that checks controller for null. It shows an error box and returns
        /// before recent_data is read.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes address 244, that register's current value from recent_data[44] (address
            // minus 200), and mask 0x01, the same power bit that UpdateUI shows through
            // SetImagePowerButton.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], (ushort)0x01);
        }

        /// <summary>
        /// Offers only codes 1 and 2, matching the two cases UpdateUI displays for address 253.
        /// Unlike the other list handlers, it passes a Korean label string where the others pass
        /// the sender, with the current value from recent_data[53].
        /// </summary>
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            
            SetupControllerListValue("운전모드", controller.recent_data[53], 253, false, items);
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            // Low-pressure setting with a scale of 10 and limits -1 to 35. These match the range
            // text and the 0.1 display scaling of address 255.
            SetupControllerValue(sender, "Bar", (ushort)255, 10, "범위:-1.0~35.0Bar", -1, 35);
        }

        private void btnSetupRun50_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound is the raw LP setting at address 255 plus one raw step, scaled: LP
            // raw 20 gives (20 + 1) * 0.1 = 2.1 Bar, so Run50 cannot be set equal to LP. The upper
            // bound is recent_data[58], the address-258 register, scaled by 0.1.
            double LPValue = (controller.recent_data[55] + 1) * 0.1;
            double Stop100Value = controller.recent_data[58] * 0.1;
            string msg = string.Format("{0}:{1:F1}~{2:F1}Bar", Res2Str("range"), LPValue, Stop100Value);

            SetupControllerValue(sender, "Bar", (ushort)257, 10, msg, LPValue, Stop100Value);
        }

        private void btnSetupStop75_Click(object sender, RoutedEventArgs e)
        {
            // Stop75 may range from the current Run50 (address 257) up to one step below Run75
            // (address 259). With Run50 raw 30 and Run75 raw 60, the range is 3.0 to 5.9 Bar.
            double Run50Value = controller.recent_data[57] * 0.1;
            double Run75Value = (controller.recent_data[59] - 1) * 0.1;
            string msg = string.Format("{0}:{1:F1}~{2:F1}Bar", Res2Str("range"), Run50Value, Run75Value);

            SetupControllerValue(sender, "Bar", (ushort)258, 10, msg, Run50Value, Run75Value);
        }

        private void btnSetupRun75_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound is one step above the address-258 register and the upper bound is
            // address 260 scaled. With 258 raw 45 the range starts at 4.6 Bar.
            double Stop75Value = (controller.recent_data[58] + 1) * 0.1;
            double Stop100Value = controller.recent_data[60] * 0.1;
            string msg = string.Format("{0}:{1:F1}~{2:F1}Bar", Res2Str("range"), Stop75Value, Stop100Value);

            SetupControllerValue(sender, "Bar", (ushort)259, 10, msg, Stop75Value, Stop100Value);
        }

        private void btnSetupStop100_Click(object sender, RoutedEventArgs e)
        {
            // Stop100 may range from Run75 (address 259) up to one step below Run100 (address
            // 261). Together these handlers keep Stop75 ≥ Run50, Run75 > Stop75, Stop100 ≥ Run75
            // and Run100 > Stop100.
            double Run75Value = controller.recent_data[59] * 0.1;
            double Run100Value = (controller.recent_data[61] - 1) * 0.1;
            string msg = string.Format("{0}:{1:F1}~{2:F1}Bar", Res2Str("range"), Run75Value, Run100Value);

            SetupControllerValue(sender, "Bar", (ushort)260, 10, msg, Run75Value, Run100Value);
        }

        private void btnSetupRun100_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound is one raw step above the Stop100 register at address 260. Stop100
            // raw 80 gives (80 + 1) * 0.1 = 8.1 Bar, which also appears in the range message.
            double Stop100Value = (controller.recent_data[60] + 1) * 0.1;
            string msg = string.Format("{0}:{1:F1}~15.0Bar", Res2Str("range"), Stop100Value);

            SetupControllerValue(sender, "Bar", (ushort)261, 10, msg, Stop100Value, 150);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));
            items.Add(3, Res2Str("hotgas"));
            items.Add(4, "역사이클");

            // The current value comes from recent_data[150], the address-350 register. The list
            // mirrors the five codes UpdateUI decodes for it.
            SetupControllerListValue(sender, controller.recent_data[150], 350, false, items);
        }

        private void btnSetupDefrostStartCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            string strUnit = Res2Str("hours");
            // Passes 0 with the unused label, plus a flag telling whether the current value
            // recent_data[151] already equals 0. For address 351 the index is 351 - 200 = 151. The
            // numeric range is 1 to 24 hours with scale 1.
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, "범위:1~24" + strUnit, 1, 24, false, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDefrostStartOATemper_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 352;
            string strUnit = "℃";
            string dispRange = "범위:-30.0~70.0" + strUnit;
            // Passes scale 10 with limits -30 to 70, along with the reserved -301 and the unused
            // label. The flag tells whether recent_data[152] currently holds -301.
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, dispRange, -30, 70, false, -301, Res2Str("unused"), (controller.recent_data[addr - 200] == -301));
        }

        private void btnSetupDefrostStartTemperMaintain_Click(object sender, RoutedEventArgs e)
        {
            // Uses the plain helper with no unused choice, in line with UpdateUI, which shows
            // address 353 without an unused case.
            SetupControllerValue(sender, Res2Str("sec"), (ushort)353, 1, "범위:1~" + 360 + Res2Str("sec"), 1, 360);
        }

        private void btnSetupDefrostStartCompAccumTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 354;

            string strUnit = Res2Str("hours");
            // Same shape as the start-cycle handler, for address 354: 1 to 24 hours, with 0 as the
            // unused value checked against recent_data[154].
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, "범위:1~24" + strUnit, 1, 24, false, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDefrostStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "개별만족");
            items.Add(1, "전체만족");

            // Two-value list for address 355, with the current value taken from recent_data[155].
            SetupControllerListValue(sender, controller.recent_data[155], 355, false, items);
        }

        private void btnSetupDefrostEndRunTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 356;

            string strUnit = Res2Str("minute");
            // Run-time limit of 1 to 60 minutes. 0 is the unused value and is checked against
            // recent_data[156].
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, "범위:1~60" + strUnit, 1, 60, false, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDefrostEndMinimumRun_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 357;

            string strUnit = Res2Str("minute");
            // Minimum run of 1 to 60 minutes for address 357, with the same 0 unused value.
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, "범위:1~60" + strUnit, 1, 60, false, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDefrostEndOATemper_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 358;

            string strUnit = "℃";
            string dispRange = "범위:-30.0~70.0" + strUnit;
            // Mirrors the start-temperature handler for address 358, checking recent_data[158]
            // against -301.
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, dispRange, -30, 70, false, -301, Res2Str("unused"), (controller.recent_data[addr - 200] == -301));
        }

        private void btnSetupDefrostEndCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "한 개 이상");
            items.Add(1, "두 개 이상");

            // Two-value list for address 359, matching the one-or-more and two-or-more labels
            // UpdateUI shows.
            SetupControllerListValue(sender, controller.recent_data[159], 359, false, items);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // Index 48 is address 248 minus 200. Range 1 to 250 seconds, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)248, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same rule for the stop delay at address 249, using recent_data[49].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)249, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 346;

            // Cooling delay at address 346 reads recent_data[146] to test for the unused value 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 250;

            // Compressor delay: 1 to 250 seconds, or unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 251;

            // Compressor restart allows up to 600 seconds instead of 250.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupCondenserFanDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 252;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupPumpOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "수동");
            items.Add(1, "자동");

            // The list labels are Korean literals, while UpdateUI shows codes 0 and 1 through
            // Res2Str("manual") and Res2Str("auto").
            SetupControllerListValue(sender, controller.recent_data[65], 265, true, items);
        }

        private void btnSetupChangeModeType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "외부입력");
            items.Add(1, "모니터");

            SetupControllerListValue(sender, controller.recent_data[149], 349, true, items);
        }

        private void btnSetupChangeModeDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 254;

            // Mode-change delay at address 254, 1 to 250 seconds or unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetup4Way_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "냉방 시 ON");
            items.Add(1, "난방 시 ON");

            // 4-way setting, with codes 0 and 1 read from recent_data[148].
            SetupControllerListValue(sender, controller.recent_data[148], 348, true, items);
        }

        private void btnSetupCondenserFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "1스텝");
            items.Add(2, "2스텝");
            items.Add(3, "3스텝");
            items.Add(4, "4스텝");

            // Codes 0 to 4 for the fan step count. 0 is labelled unused here, as it is in
            // UpdateUI.
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, items);
        }

        private void btnSetupCondenserFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "순차");
            items.Add(1, "적산");

            SetupControllerListValue(sender, controller.recent_data[67], 267, true, items);
        }

        private void btnSetupCondenserFanHP_Click(object sender, RoutedEventArgs e)
        {
            // Condenser-fan HP threshold, -1.0 to 35.0 Bar with scale 10, sent through
            // ParameterSetupControllerValue rather than SetupControllerValue.
            ParameterSetupControllerValue(sender, "Bar", (ushort)262, 10, "범위:-1.0~35.0Bar", -1, 35);
        }

        private void btnSetupCondenserFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation for the same threshold is limited to -1.0 to 5.0 Bar.
            ParameterSetupControllerValue(sender, "Bar", (ushort)263, 10, "범위:-1.0~5.0Bar", -1, 5);
        }

        private void btnSetupScrewModel_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "CSH");
            items.Add(1, "HS64");
            items.Add(2, "HS74");

            SetupControllerListValue(sender, controller.recent_data[68], 268, true, items);
        }

        private void btnSetupCompRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "Y-D 방식");
            items.Add(1, "PW방식");

            // Current value from recent_data[144], the address-344 register.
            SetupControllerListValue(sender, controller.recent_data[144], 344, true, items);
        }

        private void btnSetupYD_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 269;

            // Y-D time at address 269, 1 to 300 seconds or unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~300초", 1, 300, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupStepRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "1단계");
            items.Add(1, "3단계");

            // Step-run choice at address 270, codes 0 and 1.
            SetupControllerListValue(sender, controller.recent_data[70], 270, true, items);
        }

        private void btnSetupSetRun50_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 271;

            // The Run50 time is in minutes, 1 to 250 or unused, matching the minutes suffix
            // UpdateUI uses for address 271.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), addr, 1, "범위:1~250분", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 256;

            // Start time at address 256, 1 to 250 seconds or unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupStep1Delay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 272;

            // Step delays 1 to 4 sit at addresses 272 to 275. Each allows 1 to 600 seconds or
            // unused and reads its own recent_data entry.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupStep2Delay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 273;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupStep3Delay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 274;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupStep4Delay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 275;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupStopStart_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 345;

            // Stop-start time at address 345, 1 to 250 seconds or unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmPump_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 283;

            // The alarm delay handlers from here on share one shape: a seconds value of 1 to 250,
            // or 600 for some, with 0 as unused, checked against recent_data[addr - 200].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 284;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmLPInput_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 285;

            // The LP-input alarm allows up to 600 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmHPInput_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmINT_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmOilFlow_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmOilLevel_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 289;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmOilDP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 290;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 291;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmReversePhase_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 292;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmCondenserFan_Click(object sender, RoutedEventArgs e)
        {
            // Passes all four condenser-fan alarm addresses 293 to 296 in one call. The unused
            // check looks only at recent_data[93], the first of them, which is also the only one
            // UpdateUI displays.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 
                                293,
                                294,
                                295,
                                296
            }, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[93] == 0));
        }

        private void btnSetupAlarmCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 297;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmHeating_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 298;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 299;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 300;

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 301;

            // Counted rather than timed: 1 to 20 with the count unit, and 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), addr, 1, "범위:1~20회", 1, 20, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmDPTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 302;

            // DP alarm time allows up to 600 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            string strUnit = "Bar";
            string dispRange = "범위:-1.0~35.0" + strUnit;
            // Scale 10 with limits -1 to 35, and -11 as the unused value. That is the same value
            // UpdateUI tests when it displays address 347.
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, dispRange, -1, 35, false, -11, Res2Str("unused"), (controller.recent_data[addr - 200] == -11));
        }

        private void btnSetupAlarmDP_Click(object sender, RoutedEventArgs e)
        {
            // Alarm DP threshold, 0 to 10.0 Bar with scale 10.
            ParameterSetupControllerValue(sender, "Bar", (ushort)264, 10, "범위:0~10.0Bar", 0, 10);
        }

        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Sensor on/off lists for addresses 304 to 309. A change here alters, from the next
            // snapshot on, which graph series get samples and whether the matching monitor row is
            // shown.
            SetupControllerListValue(sender, controller.recent_data[104], 304, true, items);
        }

        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[105], 305, true, items);
        }

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[106], 306, true, items);
        }

        private void btnSetupOASensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[107], 307, true, items);
        }

        private void btnSetupInlet_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[108], 308, true, items);
        }

        private void btnSetupOutlet_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[109], 309, true, items);
        }

        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets for pressures and temperatures all use scale 10 and limits -10
            // to 10.
            ParameterSetupControllerValue(sender, "Bar", (ushort)311, 10, "범위:-10.0~10.0Bar", -10, 10);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", (ushort)312, 10, "범위:-10.0~10.0Bar", -10, 10);
        }

        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", (ushort)313, 10, "범위:-10.0~10.0Bar", -10, 10);
        }

        private void btnSetupDischargeCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)314, 10, "범위:-10.0~10.0℃", -10, 10);
        }

        private void btnSetupOACal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)315, 10, "범위:-10.0~10.0℃", -10, 10);
        }

        private void btnSetupInletCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)316, 10, "범위:-10.0~10.0℃", -10, 10);
        }

        private void btnSetupOutletCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)317, 10, "범위:-10.0~10.0℃", -10, 10);
        }

        private void btnSetupCompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 276;

            string strUnit = "℃";
            string dispRange = "범위:0.1~150.0" + strUnit;
            // Limits 0.1 to 150 with scale 10, so the smallest editable value sits just above the
            // reserved 0 that means unused.
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, dispRange, 0.1, 150, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupInjectionTemper_Click(object sender, RoutedEventArgs e)
        {
            // Injection temperature: 0.1 to 150.0℃, without an unused choice.
            ParameterSetupControllerValue(sender, "℃", (ushort)278, 10, "범위:0.1~150.0℃", 0.1, 150);
        }

        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            // The stop deviation allows 0.1 to 10.0℃.
            ParameterSetupControllerValue(sender, "℃", (ushort)279, 10, "범위:0.1~10.0℃", 0.1, 10);
        }

        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("time"));
            items.Add(2, Res2Str("temper"));

            // Three output modes, read from recent_data[77].
            SetupControllerListValue(sender, controller.recent_data[77], 277, true, items);
        }

        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            // Injection delay: 1 to 250 seconds with no unused option, although UpdateUI would
            // print a stored 0 as 0 seconds.
            ParameterSetupControllerValue(sender, Res2Str("sec"), (ushort)280, 1, "범위:1~250" + Res2Str("sec"), 1, 250);
        }

        private void btnSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[160], 360, true, items);
        }

        private void btnSetupFreezeProtectionTemper_Click(object sender, RoutedEventArgs e)
        {
            // Freeze-protection temperature: -50.0 to 100.0℃ with scale 10.
            ParameterSetupControllerValue(sender, "℃", (ushort)361, 10, "범위:-50.0~100.0℃", -50, 100);
        }

        private void btnSetupFreezeProtectionDev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation is limited to 0.1 to 9.9℃.
            ParameterSetupControllerValue(sender, "℃", (ushort)362, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupFreezeProtectionRunTime_Click(object sender, RoutedEventArgs e)
        {
            // Run time: 1 to 250 minutes, with no unused option.
            ParameterSetupControllerValue(sender, Res2Str("minute"), (ushort)363, 1, "범위:1~250" + Res2Str("minute"), 1, 250);
        }

        private void btnSetupFreezeProtectionStopTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 364;

            // Stop time: 1 to 250 minutes, or unused when 0, matching UpdateUI's display of
            // address 364.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), addr, 1, "범위:1~250분", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnInitPumpAccumTime_Click(object sender, RoutedEventArgs e)
        {
            // Each reset button names its counter in the confirmation text and targets one of
            // addresses 323 to 328.
            ClearAccumTime("펌프운전", (ushort)323);
        }

        private void btnInitCompAccumTime_Click(object sender, RoutedEventArgs e)
        {
            ClearAccumTime("콤프운전", (ushort)324);
        }

        private void btnInitCondenserFan1AccumTime_Click(object sender, RoutedEventArgs e)
        {
            ClearAccumTime("응축팬1", (ushort)325);
        }

        private void btnInitCondenserFan2AccumTime_Click(object sender, RoutedEventArgs e)
        {
            ClearAccumTime("응축팬2", (ushort)326);
        }

        private void btnInitCondenserFan3AccumTime_Click(object sender, RoutedEventArgs e)
        {
            ClearAccumTime("응축팬3", (ushort)327);
        }

        private void btnInitCondenserFan4AccumTime_Click(object sender, RoutedEventArgs e)
        {
            ClearAccumTime("응축팬4", (ushort)328);
        }

        /// <summary>
        /// Resets one accumulated-hours counter to zero. It refuses while the controller reports
        /// IsRunning and asks for confirmation before writing.
        /// </summary>
        private void ClearAccumTime(string name, ushort address)
        {
            // The running check comes before the confirmation box, so a user is never asked to
            // confirm a reset that would be refused.
            if (this.controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (MessageBox.Show(name + " 적산시간을 초기화하시겠습니까?", "적산시간 초기화", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Writes 0 to the address, passing a Korean completion message that names the
                // counter. A false result shows XProtocolManager's DisplayErrMsg in an error box.
                if (false == SetValueForController(address, 0, name + " 적산시간을 초기화했습니다."))
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Returns every LED and the power image to a zero state and empties every text block. Row
        /// heights, graph collections, stop flags and the blink timer are left as they were.
        /// </summary>
        public override void InitializeUI()
        {
            // A zero byte with a zero mask means every bit test sees 0.
            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0x00, 0x00, imgOutput4Way);
            SetLEDForSystem(0x00, 0x00, imgOutputAlarm);
            SetLEDForSystem(0x00, 0x00, imgOutputBypass);
            SetLEDForSystem(0x00, 0x00, imgOutputCD);
            SetLEDForSystem(0x00, 0x00, imgOutputCMain);
            SetLEDForSystem(0x00, 0x00, imgOutputCondenserFan1);
            SetLEDForSystem(0x00, 0x00, imgOutputCondenserFan2);
            SetLEDForSystem(0x00, 0x00, imgOutputCondenserFan3);
            SetLEDForSystem(0x00, 0x00, imgOutputCondenserFan4);
            SetLEDForSystem(0x00, 0x00, imgOutputCR1);
            SetLEDForSystem(0x00, 0x00, imgOutputCR2);
            SetLEDForSystem(0x00, 0x00, imgOutputCR3);
            SetLEDForSystem(0x00, 0x00, imgOutputCR4);
            SetLEDForSystem(0x00, 0x00, imgOutputCSV);
            SetLEDForSystem(0x00, 0x00, imgOutputCY);
            SetLEDForSystem(0x00, 0x00, imgOutputDefrostOutput);
            SetLEDForSystem(0x00, 0x00, imgOutputEconomizer);
            SetLEDForSystem(0x00, 0x00, imgOutputHSV);
            SetLEDForSystem(0x00, 0x00, imgOutputInjection);
            SetLEDForSystem(0x00, 0x00, imgOutputPump);

            SetLEDForSystem(0x00, 0x00, imgDefrostCompAccumTime);
            SetLEDForSystem(0x00, 0x00, imgDefrostCycle);
            SetLEDForSystem(0x00, 0x00, imgDefrostForcedDefrost);
            SetLEDForSystem(0x00, 0x00, imgDefrostRunTime);
            SetLEDForSystem(0x00, 0x00, imgDefrostTemper);
            SetLEDForSystem(0x00, 0x00, imgDefrostTemperCondition);

            // Warning LEDs are reset here through SetLEDForSystem, whereas UpdateUI drives them
            // with SetLEDForWarning.
            SetLEDForSystem(0x00, 0x00, imgWarnCondenserFan1);
            SetLEDForSystem(0x00, 0x00, imgWarnComp);
            SetLEDForSystem(0x00, 0x00, imgWarnCondenserFan2);
            SetLEDForSystem(0x00, 0x00, imgWarnCondenserFan3);
            SetLEDForSystem(0x00, 0x00, imgWarnCondenserFan4);
            SetLEDForSystem(0x00, 0x00, imgWarnDischargeHighTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnDischargeSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnDP);
            SetLEDForSystem(0x00, 0x00, imgWarnHP);
            SetLEDForSystem(0x00, 0x00, imgWarnHPInput);
            SetLEDForSystem(0x00, 0x00, imgWarnHPSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnInlet);
            SetLEDForSystem(0x00, 0x00, imgWarnINT);
            SetLEDForSystem(0x00, 0x00, imgWarnLPInput);
            SetLEDForSystem(0x00, 0x00, imgWarnLPSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnLPUnstable);
            SetLEDForSystem(0x00, 0x00, imgWarnOASensor);
            SetLEDForSystem(0x00, 0x00, imgWarnOilDP);
            SetLEDForSystem(0x00, 0x00, imgWarnOilFlow);
            SetLEDForSystem(0x00, 0x00, imgWarnOilLevel);
            SetLEDForSystem(0x00, 0x00, imgWarnOPSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnOutlet);
            SetLEDForSystem(0x00, 0x00, imgWarnPump);
            SetLEDForSystem(0x00, 0x00, imgWarnReversePhase);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterFlow);

            // Clearing text does not restore collapsed rows, because only UpdateUI sets row
            // heights.
            UpdateTextBlock(txtChangeModeMaintain, "");
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtCompRestartMaintain, "");
            UpdateTextBlock(txtCondenserFan1AccumTime, "");
            UpdateTextBlock(txtCondenserFan2AccumTime, "");
            UpdateTextBlock(txtCondenserFan3AccumTime, "");
            UpdateTextBlock(txtCondenserFan4AccumTime, "");
            UpdateTextBlock(txtCurStep, "");
            UpdateTextBlock(txtDefrostCompAccumTime, "");
            UpdateTextBlock(txtDefrostCycleMaintain, "");
            UpdateTextBlock(txtDefrostMaintain, "");
            UpdateTextBlock(txtDischargeTemper, "");
            UpdateTextBlock(txtHP, "");
            UpdateTextBlock(txtInlet, "");
            // Emptying the stop texts does not stop the blink timer. If it is still enabled, ticks
            // keep changing their visibility until UpdateUI clears both flags.
            UpdateTextBlock(txtInputStop, "");
            UpdateTextBlock(txtLP, "");
            UpdateTextBlock(txtOATemper, "");
            UpdateTextBlock(txtOP, "");
            UpdateTextBlock(txtOutage, "");
            UpdateTextBlock(txtOutlet, "");
            UpdateTextBlock(txtPumpAccumTime, "");
            UpdateTextBlock(txtRemoteStop, "");
            UpdateTextBlock(txtRunMode, "");
            UpdateTextBlock(txtSetup4Way, "");
            UpdateTextBlock(txtSetupAlarmComp, "");
            UpdateTextBlock(txtSetupAlarmCondenserFan, "");
            UpdateTextBlock(txtSetupAlarmCooling, "");
            UpdateTextBlock(txtSetupAlarmDefrost, "");
            UpdateTextBlock(txtSetupAlarmDP, "");
            UpdateTextBlock(txtSetupAlarmDPTime, "");
            UpdateTextBlock(txtSetupAlarmHeating, "");
            UpdateTextBlock(txtSetupAlarmHP, "");
            UpdateTextBlock(txtSetupAlarmHPInput, "");
            UpdateTextBlock(txtSetupAlarmINT, "");
            UpdateTextBlock(txtSetupAlarmLPInput, "");
            UpdateTextBlock(txtSetupAlarmLPUnstable, "");
            UpdateTextBlock(txtSetupAlarmOilDP, "");
            UpdateTextBlock(txtSetupAlarmOilFlow, "");
            UpdateTextBlock(txtSetupAlarmOilLevel, "");
            UpdateTextBlock(txtSetupAlarmPump, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAlarmReversePhase, "");
            UpdateTextBlock(txtSetupAlarmWaterFlow, "");
            UpdateTextBlock(txtSetupChangeModeDelay, "");
            UpdateTextBlock(txtSetupChangeModeType, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompRestart, "");
            UpdateTextBlock(txtSetupCompRunType, "");
            UpdateTextBlock(txtSetupCompStopTemper, "");
            UpdateTextBlock(txtSetupCondenserFanDelay, "");
            UpdateTextBlock(txtSetupCondenserFanHP, "");
            UpdateTextBlock(txtSetupCondenserFanHPDev, "");
            UpdateTextBlock(txtSetupCondenserFanStep, "");
            UpdateTextBlock(txtSetupCondenserFanSwitching, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostEndCondition, "");
            UpdateTextBlock(txtSetupDefrostEndMinimumRun, "");
            UpdateTextBlock(txtSetupDefrostEndOATemper, "");
            UpdateTextBlock(txtSetupDefrostEndRunTime, "");
            UpdateTextBlock(txtSetupDefrostStartCompAccumTime, "");
            UpdateTextBlock(txtSetupDefrostStartCondition, "");
            UpdateTextBlock(txtSetupDefrostStartCycle, "");
            UpdateTextBlock(txtSetupDefrostStartOATemper, "");
            UpdateTextBlock(txtSetupDefrostStartTemperMaintain, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDischargeCal, "");
            UpdateTextBlock(txtSetupDischargeSensor, "");
            UpdateTextBlock(txtSetupFreezeProtection, "");
            UpdateTextBlock(txtSetupFreezeProtectionDev, "");
            UpdateTextBlock(txtSetupFreezeProtectionRunTime, "");
            UpdateTextBlock(txtSetupFreezeProtectionStopTime, "");
            UpdateTextBlock(txtSetupFreezeProtectionTemper, "");
            UpdateTextBlock(txtSetupHPCal, "");
            UpdateTextBlock(txtSetupHPSensor, "");
            UpdateTextBlock(txtSetupInjectionDelay, "");
            UpdateTextBlock(txtSetupInjectionOutput, "");
            UpdateTextBlock(txtSetupInjectionStopDev, "");
            UpdateTextBlock(txtSetupInjectionTemper, "");
            UpdateTextBlock(txtSetupInlet, "");
            UpdateTextBlock(txtSetupInletCal, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupLPCal, "");
            UpdateTextBlock(txtSetupMode, "");
            UpdateTextBlock(txtSetupOACal, "");
            UpdateTextBlock(txtSetupOASensor, "");
            UpdateTextBlock(txtSetupOPCal, "");
            UpdateTextBlock(txtSetupOPSensor, "");
            UpdateTextBlock(txtSetupOutlet, "");
            UpdateTextBlock(txtSetupOutletCal, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupPumpOperation, "");
            UpdateTextBlock(txtSetupRun100, "");
            UpdateTextBlock(txtSetupRun50, "");
            UpdateTextBlock(txtSetupRun75, "");
            UpdateTextBlock(txtSetupScrewModel, "");
            UpdateTextBlock(txtSetupSetRun50, "");
            UpdateTextBlock(txtSetupStartTime, "");
            UpdateTextBlock(txtSetupStep1Delay, "");
            UpdateTextBlock(txtSetupStep2Delay, "");
            UpdateTextBlock(txtSetupStep3Delay, "");
            UpdateTextBlock(txtSetupStep4Delay, "");
            UpdateTextBlock(txtSetupStepRun, "");
            UpdateTextBlock(txtSetupStop100, "");
            UpdateTextBlock(txtSetupStop75, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupStopStart, "");
            UpdateTextBlock(txtSetupYD, "");
            UpdateTextBlock(txtStartMaintain, "");
            UpdateTextBlock(txtStep1Maintain, "");
            UpdateTextBlock(txtStep2Maintain, "");
            UpdateTextBlock(txtStep3Maintain, "");
            UpdateTextBlock(txtStep4Maintain, "");
            UpdateTextBlock(txtStopDelay, "");
        }
    }
}
