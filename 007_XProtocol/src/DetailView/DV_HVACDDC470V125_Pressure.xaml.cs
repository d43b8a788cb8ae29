/*
 * Shows the live state of one HVAC controller that also handles positive and negative pressure,
 * and lets the operator change its settings. UpdateUI takes a raw status frame and decodes 16-bit
 * words (high byte first) and bit flags at fixed byte offsets. It pushes the results into text
 * blocks, LEDs, the unit animation, row heights and an eight-series realtime chart. It also sets
 * the two stop flags that a one-second DispatcherTimer reads to blink the stop banners. The setup
 * buttons take current values from controller.recent_data and pass a setting number, scale, range
 * and limits to base-class dialogs; the schedule button instead builds one 8-byte write frame for
 * each schedule field the operator changed.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Charts.Maps;
using System.Data;
using Common;
using Facilities;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470V125_Pressure.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470V125_Pressure : BaseDetailView
    {
        /// <summary>
        /// Line colours for the eight realtime series, used by position: entry i colours the series
        /// fed by the (i+1)-th collection, so the order here must match the AddLineGraph calls in
        /// Init.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// One point list per chart series, in the order temperature, humidity, outdoor
        /// temperature, outdoor humidity, exhaust temperature, exhaust humidity, mixed temperature,
        /// mixed humidity. All eight always receive a point with the same timestamp in one step and
        /// are pruned by the same age rule, so they stay the same length and aligned in time.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        ObservableCollection<RealtimeGraphItem> rtgraph_col8;

        /// <summary>
        /// Border styles looked up once in Init and swapped onto the cooling, heating, humidify and
        /// dehumidify borders by SetHVACStateCall; null if the resource key is missing.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;
        /// <summary>
        /// Written by UpdateUI on every frame and read only by the timer tick, which turns it into
        /// a blinking banner; a frame that clears it hides the banner on the next tick.
        /// </summary>
        private bool bHaronStop = false;
        /// <summary>
        /// Remote-stop counterpart of bHaronStop: set by UpdateUI from data[28] bit 1 against
        /// data[187] bit 5, and consumed by the one-second blink tick.
        /// </summary>
        private bool bRemoteStop = false;
        /// <summary>
        /// Runs on the UI thread, so its tick can touch the banner text blocks directly without
        /// marshalling.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Parameterless constructor: leaves controller unset, so handlers that read
        /// controller.recent_data need the other constructor or a later assignment.
        /// </summary>
        public DV_HVACDDC470V125_Pressure() : base()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Main constructor. It binds the view to one controller, whose recent_data array the setup
        /// buttons and the schedule dialog read for current values.
        /// </summary>
        public DV_HVACDDC470V125_Pressure(Common.Controller ctrl, string controllerName) : base()
        {
            InitializeComponent();

            // The controller caption is written before Init, so it is already in place when the
            // chart and timer are built.
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            // Init must follow InitializeComponent, because it uses the XAML-created plotter, the
            // style resources, the banners and the animation control.
            Init();
        }

        /// <summary>
        /// One-time setup shared by both constructors: builds the chart series, fetches the on/off
        /// styles, starts the banner blink timer and puts the animation into its full-step start
        /// state.
        /// </summary>
        private void Init()
        {
            // Eight colours, one per series; index 0 (red) goes to room temperature and index 7 to
            // mixed humidity.
            rt_colors = new Color[]
            {
                Color.FromRgb(255, 0, 0), Color.FromRgb(0, 255, 54),
                Color.FromRgb(42, 0, 255), Color.FromRgb(167, 150, 255),
                Color.FromRgb(75, 95, 95), Color.FromRgb(90, 170, 107),
                Color.FromRgb(255, 186, 0), Color.FromRgb(120, 88, 0)
            };

            // New empty collections. The chart watches these instances, so later code must add to
            // and remove from them and never replace them.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Each series gets a data source over its collection, line thickness 2 and a localized
            // legend label; the add order sets the legend order.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("oa_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("ea_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("ea_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("mix_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("mix_humi"));

            // Puts the chart legend on the right edge of the plot area.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // The `as` casts yield null instead of throwing when a resource is missing or is not a
            // Style; a null style would then clear the border style when applied.
            hvacOnStyle = Resources["HVACStateON"] as Style;
            hvacOffStyle = Resources["HVACStateOFF"] as Style;

            // Blink timer for the stop banners: each tick flips the visibility of any banner whose
            // flag is set, so a set flag gives a two-second cycle (one second visible, one second
            // hidden).
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // Sets a one-second interval; it takes effect on both the immediate Start below and
            // every restart from the Loaded handler.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Starts at construction; the Loaded handler calls Start again, and Unloaded stops the
            // timer so it does not tick while the view is out of the visual tree.
            stopFlickerTimer.Start();
            // Loaded and Unloaded can fire more than once as the view is shown and hidden, so the
            // timer follows every attach and detach.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // Starts the animation with its largest layouts (4 cooling, 5 heating, 2 humidify
            // steps) until the first frame sets the configured counts in UpdateUI.
            ani.SetCoolingStep(4);  // 4 step
            ani.SetHeatingStep(5);  // 5 step
            ani.SetHumiStep(2);     // 2 step

            // Marks indices 0 through 5 as running in all three groups, so every stage is lit
            // before data arrives. UpdateUI later overwrites only cooling 1-4, heating 1-5 and
            // humidify 1-2, so the other indices keep this state.
            for (int i = 0; i < 6; i++)
            {
                ani.OperatingCoolingStep(i, true);
                ani.OperatingHeatingStep(i, true);
                ani.OperatingHumiStep(i, true);
            }
        }

        /// <summary>
        /// Delegate used to re-post ShowGrid onto the row's dispatcher thread.
        /// </summary>
        private delegate void ShowGridDelegate(System.Windows.Controls.RowDefinition control, bool b);

        /// <summary>
        /// Shows or hides one grid row by height (45 px visible, 0 hidden) so the rows below close
        /// up. Calls from UpdateUI may come from a non-UI thread, so it checks thread access first.
        /// </summary>
        private void ShowGrid(System.Windows.Controls.RowDefinition control, bool b)
        {
            // On the owning thread it applies the height at once; otherwise it queues the same
            // call and returns before the height changes.
            if (control.CheckAccess())
            {
                // The 45 px height here must match ShowTHCurrentInCurValuesPanelCall, which sizes
                // rows the same way.
                if (b) control.Height = new GridLength(45);
                else control.Height = new GridLength(0);
            }
            else
            {
                // The queued call re-enters ShowGrid on the UI thread, where CheckAccess is true,
                // so it takes the direct branch and cannot recurse again.
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), control, b);
            }
        }

        /// <summary>
        /// Runs once a second. For each banner it toggles visibility while its flag is set and
        /// forces it hidden when the flag is clear. Hidden (not Collapsed) keeps the banner's
        /// layout space, so the blinking does not shift other controls.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // While the flag stays set, the banner's state flips each second: Visible becomes
            // Hidden and Hidden becomes Visible.
            if (bHaronStop)
            {
                // Visibility is compared with Visible only, so a Collapsed banner (as left by
                // ShowControl in InitializeUI, if it collapses) counts as not visible and is made
                // Visible on the first tick.
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Clearing the flag hides the banner on the next tick at the latest, whatever
                // phase the blink was in.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

            // The same toggle for the remote-stop banner. It runs independently, so both banners
            // can blink at once, in phase or not depending on their start ticks.
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// Wraps one point collection so the chart redraws as points are added or removed: the X
        /// value is the point's time as converted by the date axis, and the Y value is its Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // The data source keeps the live collection, not a copy, so later Add and RemoveAt
            // calls on that collection are what the chart shows.
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X comes from dateAxis, so the series lines up with that axis's time scale rather
            // than with raw ticks.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // Y is the stored value as is; UpdateUI has already applied the 0.1 scaling before
            // passing it to the graph.
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }
        /// <summary>
        /// Decodes one status frame into the whole view. Each 16-bit field is stored high byte
        /// first, so the code copies data[n+1] into numbers[0] and data[n] into numbers[1] before
        /// BitConverter reads them on a little-endian host. Fields are read up to data[348], and
        /// the frame must reach at least that index or an exception is thrown partway through,
        /// leaving the view partly updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves every control as it was; there is no partial decode of
            // short frames beyond this check.
            if (data == null) return;
            if (data.Length == 0) return;

            // Two-byte scratch buffer reused for every 16-bit field. Each use sets both bytes
            // first, except the AO target and similar single-byte fields, which only use
            // numbers[0] as a plain byte.
            byte[] numbers = new byte[2];

            Int16 i16;
            UInt16 u16;
            double dValue;
            string workStr;

            // Starts at 9999, but it is always overwritten by the first decode below before it
            // reaches the graph.
            double temper = 9999;
            double humi;
            double oa_temper;
            double oa_humi;
            double ea_temper;
            double ea_humi;
            double mix_temp;
            double mix_humi;
            string variableSymbol = string.Empty;
            string step;
            string cooling_step = string.Empty;
            string heating_step = string.Empty;
            string humi_step = string.Empty;
            string dehumi_step = string.Empty;
            string pos_setting = string.Empty;
            string neg_setting = string.Empty;
            bool[] bHumiStep = new bool[4];

            //out put
            SetLEDForSystem(data[18], 0x0001, imgOutputSupplyFan);
            // Output LEDs come from three status bytes: data[18] holds the fans and the
            // solenoid/compressor pairs 1-3, data[20] holds pair 4, heaters 1-5 and humidifier 1,
            // and data[22] holds humidifier 2, the variable output and water supply. The same bits
            // drive the animation stages just below.
            SetLEDForSystem(data[18], 0x0002, imgOutputReturnFan);
            SetLEDForSystem(data[18], 0x0004, imgOutputSol1);
            SetLEDForSystem(data[18], 0x0008, imgOutputComp1);
            SetLEDForSystem(data[18], 0x0010, imgOutputSol2);
            SetLEDForSystem(data[18], 0x0020, imgOutputComp2);
            SetLEDForSystem(data[18], 0x0040, imgOutputSol3);
            SetLEDForSystem(data[18], 0x0080, imgOutputComp3);

            // Second output byte: bit 0x01 is solenoid 4 and 0x02 compressor 4, then 0x04 through
            // 0x40 are heaters 1-5 and 0x80 is humidifier 1.
            SetLEDForSystem(data[20], 0x0001, imgOutputSol4);
            SetLEDForSystem(data[20], 0x0002, imgOutputComp4);
            SetLEDForSystem(data[20], 0x0004, imgOutputHeater1);
            SetLEDForSystem(data[20], 0x0008, imgOutputHeater2);
            SetLEDForSystem(data[20], 0x0010, imgOutputHeater3);
            SetLEDForSystem(data[20], 0x0020, imgOutputHeater4);
            SetLEDForSystem(data[20], 0x0040, imgOutputHeater5);
            SetLEDForSystem(data[20], 0x0080, imgOutputHumi1);

            // Only the low three bits of data[22] are mapped here; the upper bits are not shown.
            SetLEDForSystem(data[22], 0x0001, imgOutputHumi2);
            SetLEDForSystem(data[22], 0x0002, imgOutputVariable);
            SetLEDForSystem(data[22], 0x0004, imgOutputWaterSupply);

            // Cooling stage n lights when compressor n runs: compressors 1-3 are bits 0x08, 0x20
            // and 0x80 of data[18], and compressor 4 is bit 0x02 of data[20]. For example,
            // data[18] = 0x28 lights stages 1 and 2 only.
            if ((data[18] & 0x8) > 0) ani.OperatingCoolingStep(1, true);
            else ani.OperatingCoolingStep(1, false);
            if ((data[18] & 0x20) > 0) ani.OperatingCoolingStep(2, true);
            else ani.OperatingCoolingStep(2, false);
            if ((data[18] & 0x80) > 0) ani.OperatingCoolingStep(3, true);
            else ani.OperatingCoolingStep(3, false);
            if ((data[20] & 0x2) > 0) ani.OperatingCoolingStep(4, true);
            else ani.OperatingCoolingStep(4, false);

            // Heating stages 1-5 follow heater bits 0x04 to 0x40 of data[20] one to one; for
            // example, data[20] = 0x1C lights heating stages 1, 2 and 3.
            if ((data[20] & 0x4) > 0) ani.OperatingHeatingStep(1, true);
            else ani.OperatingHeatingStep(1, false);
            if ((data[20] & 0x8) > 0) ani.OperatingHeatingStep(2, true);
            else ani.OperatingHeatingStep(2, false);
            if ((data[20] & 0x10) > 0) ani.OperatingHeatingStep(3, true);
            else ani.OperatingHeatingStep(3, false);
            if ((data[20] & 0x20) > 0) ani.OperatingHeatingStep(4, true);
            else ani.OperatingHeatingStep(4, false);
            if ((data[20] & 0x40) > 0) ani.OperatingHeatingStep(5, true);
            else ani.OperatingHeatingStep(5, false);

            // Humidify stage 1 uses the top bit of data[20], while stage 2 continues in the lowest
            // bit of data[22], because the humidifier outputs straddle two status bytes.
            if ((data[20] & 0x80) > 0) ani.OperatingHumiStep(1, true);
            else ani.OperatingHumiStep(1, false);

            // Humidifier 2 is the same bit that drives imgOutputHumi2 above, so the LED and the
            // animation always agree.
            if ((data[22] & 0x1) > 0) ani.OperatingHumiStep(2, true);
            else ani.OperatingHumiStep(2, false);

            // in put : 고정 위치에 있는 값이 아닌 디비에 정의된 위치의 값을 읽어서 처리.

            // H-Aaron Stop
            if (data[216] != 0)
            {
                // The Halon check runs only while data[216] is non-zero. data[216] is also the low
                // byte of the Halon alarm delay shown further down, so a delay whose low byte is 0
                // forces the flag off.
                bool bitFromInput = ((data[28] & 0x1) > 0) ? true : false; // 지정된 위치에 정의된 입력값
                // Reference bit from the configured input layout (bit 0x10 of data[187]); it gives
                // the input level that counts as the stop condition.
                bool bitFromDb = ((data[187] & 0x10) > 0) ? true : false; // 디비에 0번 비트로 정의된 입력값
                // Stop is flagged when the live input equals the reference level, not when it is
                // simply 1. For example, input 1 with reference 1 means stop, input 0 with
                // reference 0 also means stop, and input 1 with reference 0 means normal.
                if (bitFromInput == bitFromDb)
                {    //false:정상상태 , H-Aaorn Stop ON
                    bHaronStop = true;
                }
                else
                {
                    bHaronStop = false;
                }
            }
            else
            {
                // With the check disabled the flag is cleared, so a blinking banner goes dark on
                // the next tick.
                bHaronStop = false;
            }

            // Remote Stop
            if (data[218] != 0)
            {
                // Remote stop uses the next bit pair: live input bit 0x02 of data[28] against
                // reference bit 0x20 of data[187], gated by data[218], which is also the low byte
                // of the remote delay shown later.
                bool bitInputValue = ((data[28] & (byte)0x2) == (byte)0x2) ? true : false; //지정된 위치에 정의된 입력값
                bool bitStopValue = ((data[187] & (byte)0x20) == (byte)0x20) ? true : false; // 디비에 1번 비트로 정의된 입력값
                // The same equality rule as the Halon check: matching levels mean stop, whichever
                // level that is.
                if (bitInputValue == bitStopValue)
                {
                    bRemoteStop = true;
                }
                else
                {
                    bRemoteStop = false;
                }
            }
            else
            {
                // A zero gate byte clears the flag whatever the input bits say.
                bRemoteStop = false;
            }
            // 온습도
            numbers[0] = data[30]; numbers[1] = data[29];
            // Signed read, so below-zero room temperatures decode correctly. For example, data[29]
            // = 0xFF and data[30] = 0xE7 give -25, shown as -2.5℃; 0x00, 0xFA gives 250, shown as
            // 25.0℃.
            i16 = BitConverter.ToInt16(numbers, 0);
            // This value is also series 1 of the graph; it is the only reading here shown with a
            // fixed one-decimal format.
            temper = (i16 * 0.1);
            // "{0:F1}" always prints one decimal (25 → "25.0℃"); the outdoor, exhaust and mixed
            // readings below use plain ToString and so drop trailing zeros.
            workStr = string.Format("{0:F1}℃", temper);
            UpdateTextBlock(curTemper, workStr);

            numbers[0] = data[32]; numbers[1] = data[31];
            // Humidity is read unsigned, so a raw 0xFFFF would show as 6553.5% rather than a
            // negative value; the normal range of 0-1000 maps to 0.0-100.0%.
            u16 = BitConverter.ToUInt16(numbers, 0);
            // The scaled value feeds both the text and series 2 of the graph.
            humi = u16 * 0.1;
            workStr = string.Format("{0:F1}%", humi);
            UpdateTextBlock(curHumid, workStr);

            // AO1 VALUE
            numbers[0] = data[34]; numbers[1] = data[33];
            // The four AO readings are plain unsigned percentages with no scaling: a raw 75 shows
            // as "75%".
            u16 = BitConverter.ToUInt16(numbers, 0);
            // No decimal handling: the raw word is the whole-number percentage.
            workStr = u16.ToString() + "%";
            UpdateTextBlock(txtAO1, workStr);
            // AO 2 VALUE
            numbers[0] = data[36]; numbers[1] = data[35];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + "%";
            UpdateTextBlock(txtAO2, workStr);
            // AO3 VALUE
            numbers[0] = data[38]; numbers[1] = data[37];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + "%";
            UpdateTextBlock(txtAO3, workStr);
            // AO4 VALUE
            numbers[0] = data[40]; numbers[1] = data[39];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + "%";
            UpdateTextBlock(txtAO4, workStr);
            // AI1 VAVLE
            numbers[0] = data[44]; numbers[1] = data[43];
            // AI readings are signed whole percentages, shown only when the matching channel-use
            // byte (data[302] for AI1, then 304, 306, 308) is 1; 0 shows the localized "unused"
            // text.
            i16 = BitConverter.ToInt16(numbers, 0);
            // The same use byte later decides whether the AI row is visible, so a channel marked
            // unused both reads "unused" here and has its row collapsed further down.
            if (data[302] == 0) workStr = Res2Str("unused");
            else if (data[302] == 1) workStr = i16.ToString() + "%";
            UpdateTextBlock(txtAI1, workStr);
            // The current-values panel repeats the AI text under the AO label, so both places
            // always show the same string.
            UpdateTextBlock(curAO1Value, workStr);
            // AI2 VALUE
            numbers[0] = data[46]; numbers[1] = data[45];
            i16 = BitConverter.ToInt16(numbers, 0);
            if (data[304] == 0) workStr = Res2Str("unused");
            else if (data[304] == 1) workStr = i16.ToString() + "%";
            UpdateTextBlock(txtAI2, workStr);
            UpdateTextBlock(curAO2Value, workStr);
            //AI3 VAVLE
            numbers[0] = data[48]; numbers[1] = data[47];
            i16 = BitConverter.ToInt16(numbers, 0);
            UpdateTextBlock(curAO3Value, workStr);
            if (data[306] == 0) workStr = Res2Str("unused");
            else if (data[306] == 1) workStr = i16.ToString() + "%";
            UpdateTextBlock(txtAI3, workStr);
            UpdateTextBlock(curAO3Value, workStr);
            // AI4 VALUE
            numbers[0] = data[50]; numbers[1] = data[49];
            i16 = BitConverter.ToInt16(numbers, 0);
            if (data[308] == 0) workStr = Res2Str("unused");
            else if (data[308] == 1) workStr = i16.ToString() + "%";
            UpdateTextBlock(txtAI4, workStr);
            UpdateTextBlock(curAO4Value, workStr);

            numbers[0] = data[56]; numbers[1] = data[55];
            // The four step counters (dehumidify, cooling, heating, humidify) are unsigned words
            // shown as count plus the localized "step" suffix, e.g. raw 2 → "2" + step text.
            u16 = BitConverter.ToUInt16(numbers, 0);
            // step is rebuilt for each counter before it is copied into the per-counter string, so
            // each label gets only its own value.
            step = u16.ToString() + Res2Str("step");
            // The per-counter copies hold the same text as step.
            dehumi_step = step;
            UpdateTextBlock(txtDehumiStep, dehumi_step);

            numbers[0] = data[58]; numbers[1] = data[57];
            u16 = BitConverter.ToUInt16(numbers, 0);
            step = u16.ToString() + Res2Str("step");
            cooling_step = step;
            UpdateTextBlock(txtCoolingStep, cooling_step);

            numbers[0] = data[60]; numbers[1] = data[59];
            u16 = BitConverter.ToUInt16(numbers, 0);
            step = u16.ToString() + Res2Str("step");
            heating_step = step;
            UpdateTextBlock(txtHeatingStep, heating_step);

            numbers[0] = data[62]; numbers[1] = data[61];
            u16 = BitConverter.ToUInt16(numbers, 0);
            step = u16.ToString() + Res2Str("step");
            humi_step = step;
            UpdateTextBlock(txtHumiStep, humi_step);

            // 외기 온습도!!!
            numbers[0] = data[64]; numbers[1] = data[63];
            // Outdoor temperature is signed tenths like room temperature. It is always decoded and
            // plotted, but shown as "-" when the outdoor sensor byte data[310] is 0.
            i16 = BitConverter.ToInt16(numbers, 0);
            // Computed before the sensor check, so the graph still receives this value when the
            // sensor is switched off.
            oa_temper = i16 * 0.1;
            // data[310] also controls the outdoor row's visibility further down; only the text is
            // replaced here.
            if (data[310] == 0) workStr = "-";
            else workStr = oa_temper.ToString() + "℃";
            UpdateTextBlock(curOutdoorTemper, workStr);

            numbers[0] = data[66]; numbers[1] = data[65];
            u16 = BitConverter.ToUInt16(numbers, 0);
            // Outdoor humidity uses the same data[310] gate as outdoor temperature, so both appear
            // or turn into "-" together.
            oa_humi = u16 * 0.1;
            if (data[310] == 0) workStr = "-";
            else workStr = oa_humi.ToString() + "%";
            UpdateTextBlock(curOutdoorHumi, workStr);

            // 배기 온습도!!!
            numbers[0] = data[68]; numbers[1] = data[67];
            i16 = BitConverter.ToInt16(numbers, 0);
            ea_temper = i16 * 0.1;
            // Exhaust readings are gated by data[312] in the same way, and mixed readings by
            // data[314].
            if (data[312] == 0) workStr = "-";
            else workStr = ea_temper.ToString() + "℃";
            UpdateTextBlock(curExhaustTemper, workStr);

            numbers[0] = data[70]; numbers[1] = data[69];
            u16 = BitConverter.ToUInt16(numbers, 0);
            ea_humi = u16 * 0.1;
            if (data[312] == 0) workStr = "-";
            else workStr = ea_humi.ToString() + "%";
            UpdateTextBlock(curExhaustHumi, workStr);

            // 혼합 온습도!!!
            numbers[0] = data[72]; numbers[1] = data[71];
            i16 = BitConverter.ToInt16(numbers, 0);
            mix_temp = i16 * 0.1;
            // Mixed temperature is still plotted as series 7 when data[314] is 0; only its text
            // becomes "-".
            if (data[314] == 0) workStr = "-";
            else workStr = mix_temp.ToString() + "℃";
            UpdateTextBlock(curMixedTemper, workStr);

            numbers[0] = data[74]; numbers[1] = data[73];
            u16 = BitConverter.ToUInt16(numbers, 0);
            mix_humi = u16 * 0.1;
            if (data[314] == 0) workStr = "-";
            else workStr = mix_humi.ToString() + "%";
            UpdateTextBlock(curMixedHumi, workStr);

            // 전원
            SetImagePowerButton(imgPower, data[92], 0x01);

            // Power byte data[92]: bit 0x01 drives the power button image, and bits 0x02 to 0x10
            // switch the cooling, heating, humidify and dehumidify borders between the on and off
            // styles. For example, 0x05 means powered and heating.
            if ((data[92] & 0x02) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);
            if ((data[92] & 0x04) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);
            if ((data[92] & 0x08) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);
            if ((data[92] & 0x10) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);

            // Warning
            SetLEDForWarning(data[94], 0x0001, imgWarnSupplyFan);
            // Warning bytes follow the same bit-per-LED scheme: data[94] holds the fans and the
            // AI1-AI4 sensors (bits 0x04 and 0x08 are not mapped here).
            SetLEDForWarning(data[94], 0x0002, imgWarnReturnFan);
            SetLEDForWarning(data[94], 0x0010, imgWarnAI1Sensor);
            SetLEDForWarning(data[94], 0x0020, imgWarnAI2Sensor);
            SetLEDForWarning(data[94], 0x0040, imgWarnAI3Sensor);
            SetLEDForWarning(data[94], 0x0080, imgWarnAI4Sensor);

            // data[93] holds the main sensor, compressor, heater and humidifier faults, one bit
            // each from 0x01 to 0x80.
            SetLEDForWarning(data[93], 0x0001, imgWarnTemperSensor);
            SetLEDForWarning(data[93], 0x0002, imgWarnHumiSensor);
            SetLEDForWarning(data[93], 0x0004, imgWarnComp1);
            SetLEDForWarning(data[93], 0x0008, imgWarnComp2);
            SetLEDForWarning(data[93], 0x0010, imgWarnComp3);
            SetLEDForWarning(data[93], 0x0020, imgWarnComp4);
            SetLEDForWarning(data[93], 0x0040, imgWarnHeater);
            SetLEDForWarning(data[93], 0x0080, imgWarnHumidifier);

            // data[96] holds the water and limit alarms, using all eight bits.
            SetLEDForWarning(data[96], 0x0001, imgWarnWaterLeak);
            SetLEDForWarning(data[96], 0x0002, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(data[96], 0x0004, imgWarnLowWaterLevel);
            SetLEDForWarning(data[96], 0x0008, imgWarnLowTemper);
            SetLEDForWarning(data[96], 0x0010, imgWarnHighTemper);
            SetLEDForWarning(data[96], 0x0020, imgWarnLowHumi);
            SetLEDForWarning(data[96], 0x0040, imgWarnHighHumi);
            SetLEDForWarning(data[96], 0x0080, imgWarnWaterSupply);

            // data[95] holds the differential-pressure alarm and the outdoor, exhaust and mixed
            // sensor faults; bit 0x02 is not mapped.
            SetLEDForWarning(data[95], 0x0001, imgWarnDifferentailPressure);
            SetLEDForWarning(data[95], 0x0004, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[95], 0x0008, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[95], 0x0010, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[95], 0x0020, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[95], 0x0040, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[95], 0x0080, imgWarnMixedHumiSensor);

            // 설정값 읽어오기
            // Set Tempearture (0.1℃) : 121(Low byte), 122(High byte)
            numbers[0] = data[122]; numbers[1] = data[121];
            // Set temperature is read with data[121] as the high byte and data[122] as the low
            // byte, signed, in tenths. For example, 0x00 and 0xE6 give 230, shown as 23℃ (plain
            // ToString drops the ".0").
            i16 = BitConverter.ToInt16(numbers, 0);
            // The 0.1 factor matches the scale of 10 that btnSetupTemper_Click passes when writing
            // this setting back.
            dValue = i16 * 0.1;
            workStr = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, workStr);

            // Set Humidity (0.1%) : 123,124
            numbers[0] = data[124]; numbers[1] = data[123];
            // Set humidity is unsigned tenths: raw 505 shows as 50.5%.
            u16 = BitConverter.ToUInt16(numbers, 0);
            dValue = u16 * 0.1;
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, workStr);

            // Set Cooling Deviation (0.1℃) : 125,126
            dValue = (data[126] * 0.1);
            // The deviation above comes from the single low byte data[126] times 0.1, so it covers
            // 0.0-25.5; the high byte data[125] is not read. The three deviations below follow the
            // same rule.
            workStr = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, workStr);

            // Set Heating Deviation (0.1℃) : 127,128
            dValue = (data[128] * 0.1);
            workStr = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, workStr);

            // Set Humidifying Deviation (0.1%) : 129,130
            dValue = (data[130] * 0.1);
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, workStr);

            // Set Dehumidifying Deviation(0.1%) : 131,132
            dValue = (data[132] * 0.1);
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, workStr);

            // 264 : Accum (압축기 1
            numbers[0] = data[232]; numbers[1] = data[231];
            // Accumulated run hours for compressors 1-4, heaters 1-5 and humidifiers 1-2 are
            // unsigned words of whole hours, read pairwise from data[231] to data[252].
            u16 = BitConverter.ToUInt16(numbers, 0);
            // The localized "hours" suffix is appended directly, with no separator.
            workStr = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, workStr);

            // 265 : Accum (압축기 2
            numbers[0] = data[234]; numbers[1] = data[233];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, workStr);

            // 266 : Accum (압축기 3
            numbers[0] = data[236]; numbers[1] = data[235];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp3AccumTime, workStr);

            // 267 : Accum (압축기 4
            numbers[0] = data[238]; numbers[1] = data[237];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp4AccumTime, workStr);

            // 268 : Accum (히터 1
            numbers[0] = data[240]; numbers[1] = data[239];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating1AccumTime, workStr);

            // 269 : Accum (히터 2
            numbers[0] = data[242]; numbers[1] = data[241];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating2AccumTime, workStr);

            // 270 : Accum (히터 3
            numbers[0] = data[244]; numbers[1] = data[243];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating3AccumTime, workStr);

            // 271 : Accum (히터 4
            numbers[0] = data[246]; numbers[1] = data[245];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating4AccumTime, workStr);

            // 272 : Accum (히터 5
            numbers[0] = data[248]; numbers[1] = data[247];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating5AccumTime, workStr);

            // 273 : Accum (증기가습 1
            numbers[0] = data[250]; numbers[1] = data[249];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumi1AccumTime, workStr);

            // 274 : Accum (증기가습 2
            numbers[0] = data[252]; numbers[1] = data[251];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumi2AccumTime, workStr);

            // The variable output's role comes from data[278]: 0 shows the water-leak text and 1
            // the dehumidify text.
            if (data[278] == 0) workStr = Res2Str("wl");
            else if (data[278] == 1) workStr = Res2Str("dehumi");
            UpdateTextBlock(txtVariable, workStr);

            //fan animation
            if ((data[18] & 0x1) > 0) UpdateAnimation(ani, "Fan", true);
            else UpdateAnimation(ani, "Fan", false);

            // 327 : 전원 복귀 시 운전 Delay 설정 
            // 377 : 전원 복귀 시 운전 Delay(Second)
            string unit = string.Empty;
            // The delay settings use one pattern: an unsigned whole-second word where 0 means the
            // delay is off and shows "unused" with no unit; any other value shows the number plus
            // the localized seconds suffix.
            numbers[0] = data[100]; numbers[1] = data[99];
            u16 = BitConverter.ToUInt16(numbers, 0);
            // 0 is the value that stands for "unused", matching the 0 passed as the unused value
            // in btnSetupPowerReturn_Click.
            if (u16 == 0)
            {
                workStr = Res2Str("unused");
                unit = "";
            }
            else
            {
                workStr = u16.ToString();
                unit = Res2Str("sec");
            }
            // unit is reset in both branches, so no suffix carries over from an earlier field.
            workStr += unit;
            UpdateTextBlock(txtSetupPowerReturn, workStr);

            // 328 : 정지 시 송풍기 지연 설정
            // 378 : 정지 시 송풍기 지연(Second)
            workStr = string.Empty;
            // Fan stop delay: same zero-means-unused rule, read from data[101..102].
            numbers[0] = data[102]; numbers[1] = data[101];
            u16 = BitConverter.ToUInt16(numbers, 0);
            if (u16 == 0)
            {
                workStr = Res2Str("unused");
                unit = "";
            }
            else
            {
                workStr = u16.ToString();
                unit = Res2Str("sec");
            }
            workStr += unit;
            UpdateTextBlock(txtSetupStopDelay, workStr);

            // 329 : 냉각 운전은 Delay 설정
            // 379 : 냉각 운전 Delay(Second)
            workStr = string.Empty;
            // Cooling delay, then heating, humidify and pump-down delays further down, at
            // successive word pairs up to data[109..110].
            numbers[0] = data[104]; numbers[1] = data[103];
            u16 = BitConverter.ToUInt16(numbers, 0);
            if (u16 == 0)
            {
                workStr = Res2Str("unused");
                unit = "";
            }
            else
            {
                workStr = u16.ToString();
                unit = Res2Str("sec");
            }
            workStr += unit;
            UpdateTextBlock(txtSetupCoolingDelay, workStr);

            // 330 : 가온운전 Delay 설정
            // 380 : 가온운전 Delay(Second)
            workStr = string.Empty;
            numbers[0] = data[106]; numbers[1] = data[105];
            u16 = BitConverter.ToUInt16(numbers, 0);
            if (u16 == 0)
            {
                workStr = Res2Str("unused");
                unit = "";
            }
            else
            {
                workStr = u16.ToString();
                unit = Res2Str("sec");
            }
            workStr += unit;
            UpdateTextBlock(txtSetupHeatingDelay, workStr);

            // 331 : 증기가습 Delay 설정
            // 381 : 증기가습 Delay (Second)
            workStr = string.Empty;
            numbers[0] = data[108]; numbers[1] = data[107];
            u16 = BitConverter.ToUInt16(numbers, 0);
            if (u16 == 0)
            {
                workStr = Res2Str("unused");
                unit = "";
            }
            else
            {
                workStr = u16.ToString();
                unit = Res2Str("sec");
            }
            workStr += unit;
            UpdateTextBlock(txtSetupHumidDelay, workStr);

            // 332 : Pump Down Delay 설정
            // 382 : Pump Down Delay (Second)
            workStr = string.Empty;
            numbers[0] = data[110]; numbers[1] = data[109];
            u16 = BitConverter.ToUInt16(numbers, 0);
            if (u16 == 0)
            {
                workStr = Res2Str("unused");
                unit = "";
            }
            else
            {
                workStr = u16.ToString();
                unit = Res2Str("sec");
            }
            workStr += unit;
            UpdateTextBlock(txtSetupPumpDown, workStr);

            // 333 : 상한온도 알람 설정
            // -201 : 알람 미사용 / 383 : 상한 온도 Alarm ( ℃)
            workStr = string.Empty;
            numbers[0] = data[112]; numbers[1] = data[111];
            // Signed so that the sentinel and below-zero limits can be stored.
            i16 = BitConverter.ToInt16(numbers, 0);
            // The raw value -201 (which would otherwise read as -20.1℃) marks the high-temperature
            // alarm as unused; the check uses the raw value before scaling, so -200 still shows as
            // -20℃.
            if (i16 == -201)
            {
                workStr = Res2Str("unused");
                unit = "";
            }
            else
            {
                // Any other raw value is in tenths of a degree: 355 → 35.5℃.
                dValue = (i16 * 0.1);
                workStr = dValue.ToString();
                unit = "℃";
            }
            workStr += unit;
            UpdateTextBlock(txtSetupHighTempAlarm, workStr);

            // 334 : 하한온도 알람 설정
            // -201 : 알람 미사용 / 384 : 하한 온도 Alarm ℃)
            workStr = string.Empty;
            numbers[0] = data[114]; numbers[1] = data[113];
            i16 = BitConverter.ToInt16(numbers, 0);
            if (i16 == -201)
            {
                workStr = Res2Str("unused");
                unit = "";
            }
            else
            {
                dValue = (i16 * 0.1);
                workStr = dValue.ToString();
                unit = "℃";
            }
            workStr += unit;
            UpdateTextBlock(txtSetupLowTempAlarm, workStr);

            // 335 : 상한습도 알람 설정 
            // -1 : 알람 미사용 / 385 : 상한 습도 Alarm (%)
            workStr = string.Empty;
            numbers[0] = data[116]; numbers[1] = data[115];
            // Humidity alarm limits are signed tenths of a percent.
            i16 = BitConverter.ToInt16(numbers, 0);
            // For humidity alarms the unused sentinel is raw -1, not -201;
            // btnSetupHighHumidAlarm_Click and btnSetuplowHumidAlarm_Click pass the same -1.
            if (i16 == -1)
            {
                workStr = Res2Str("unused");
                unit = "";
            }
            else
            {
                dValue = (i16 * 0.1);
                workStr = dValue.ToString();
                unit = "%";
            }
            workStr += unit;
            UpdateTextBlock(txtSetupHighHumidAlarm, workStr);

            // 336 : 하한습도 알람 설정
            // -1: 알람 미사용/386 : 하한 습도 Alarm (%) (예 45.5% = 455)
            workStr = string.Empty;
            numbers[0] = data[118]; numbers[1] = data[117];
            i16 = BitConverter.ToInt16(numbers, 0);
            if (i16 == -1)
            {
                workStr = Res2Str("unused");
                unit = "";
            }
            else
            {
                dValue = (i16 * 0.1);
                workStr = dValue.ToString();
                unit = "%";
            }
            workStr += unit;
            UpdateTextBlock(txtSetuplowHumidAlarm, workStr);

            // 337 : 제습상한온도 설정
            // 387 : 제습정지온도 (℃) (예18.2. 뱌록 제습 운전중이라도 온도가 이 값 이하가 되면 제습 운전을
            // 정지, 제습 설정이 없으면 5도로 고정)
            numbers[0] = data[120]; numbers[1] = data[119];
            // Dehumidify stop temperature: signed tenths with no sentinel, so it is always shown
            // as a number, e.g. 182 → 18.2℃.
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDeHumidStopTemp, workStr);

            // 339 : 냉각 운전 단수 선정
            // 389 : 냉각 운전 단수 0 : 미사용, 1 : 1단, 2 : 2단, 3 : 3단, 4 : 4단, 5 : 직접 비례,6 : 역비례
            workStr = string.Empty;
            // The cooling step mode also resizes the animation: 0 gives zero stages, 1-4 give that
            // many stages, and the proportional modes 5 and 6 give one stage. workStr is cleared
            // first, so any other value leaves the label empty.
            numbers[0] = data[134]; numbers[1] = data[133];
            u16 = BitConverter.ToUInt16(numbers, 0);
            // With 0, the animation is set to zero cooling stages as well as showing "unused".
            if (u16 == 0)
            {
                workStr = Res2Str("unused");
                ani.SetCoolingStep(u16);
            }
            else if (u16 > 0 && u16 < 5)
            {
                // Modes 1-4 map straight onto the stage count: mode 3 draws three cooling stages.
                ani.SetCoolingStep(u16);
                workStr = u16.ToString() + Res2Str("step");
            }
            else if (u16 == 5)
            {
                workStr = Res2Str("direct_prop");
                // A proportional mode has a single variable output, so the animation draws it as
                // one stage.
                ani.SetCoolingStep(1);
            }
            else if (u16 == 6)
            {
                workStr = Res2Str("inverse_prop");
                ani.SetCoolingStep(1);
            }
            // Reached for every value; an out-of-range value writes the empty string cleared
            // above.
            UpdateTextBlock(txtSetupCoolingStep, workStr);

            // 341 : 제습 방식 설정
            // 391 : 제습 방식 ( 0 : 미사용, 1 : 냉각, 2 : 가온 )
            if (data[136] == 0) workStr = Res2Str("unused");
            else if (data[136] == 1) workStr = Res2Str("cooling");
            else if (data[136] == 2) workStr = Res2Str("heating");
            // Dehumidify method from data[136]: 0 unused, 1 by cooling, 2 by heating.
            UpdateTextBlock(txtSetupDehumidAlternation, workStr);

            // 342 : 가온 운전 단수 설정 
            // 392 : 가온 동작 단수 ( 0 : 미사용, 1 : 1단, 2: 2단, 3: 3단, 4: 4단, 5 : 5단, 6 : 직접 비례, 7 : 역비례)
            workStr = string.Empty;
            numbers[0] = data[138]; numbers[1] = data[137];
            // Heating modes run one higher than cooling: 0 unused, 1-5 give that many heating
            // stages, 6 and 7 are the proportional modes with one animated stage.
            u16 = BitConverter.ToUInt16(numbers, 0);
            if (u16 == 0)
            {
                workStr = Res2Str("unused");
                ani.SetHeatingStep(u16);
            }
            else if (u16 > 0 && u16 < 6)
            {
                ani.SetHeatingStep(u16);
                workStr = u16.ToString() + Res2Str("step");
            }
            else if (u16 == 6)
            {
                workStr = Res2Str("direct_prop");
                // The proportional heating modes likewise show a single animated stage.
                ani.SetHeatingStep(1);
            }
            else if (u16 == 7)
            {
                workStr = Res2Str("inverse_prop");
                ani.SetHeatingStep(1);
            }
            UpdateTextBlock(txtSetupHeatingStep, workStr);

            // 343 : 가습 설정
            // 393 : 가습 동작 단수 ( 0 : 미사용, 1 : 1단, 2 : 2단, 3 : 직접 비례. 4 : 역비례)            
            workStr = string.Empty;
            numbers[0] = data[140]; numbers[1] = data[133];
            u16 = BitConverter.ToUInt16(numbers, 0);
            // Humidify modes: 0 unused, 1-2 give that many stages, 3 and 4 are the proportional
            // modes with one stage; other values leave the label empty.
            if (u16 == 0)
            {
                workStr = Res2Str("unused");
                ani.SetHumiStep(u16);
            }
            else if (u16 > 0 && u16 < 3)
            {
                workStr = u16.ToString() + Res2Str("step");
                ani.SetHumiStep(u16);
            }
            else if (u16 == 3)
            {
                workStr = Res2Str("direct_prop");
                // One animated humidify stage for either proportional mode.
                ani.SetHumiStep(1);
            }
            else if (u16 == 4)
            {
                workStr = Res2Str("inverse_prop");
                ani.SetHumiStep(1);
            }
            UpdateTextBlock(txtSetupHumidStep, workStr);

            // 344 : 냉각 중 습도 제어 설정? (냉각시 가습으로 습도 유지)
            // 394 : 냉각 동작시 습도 유지 ( 0 : 미사용, 1 : 사용)
            if (data[142] == 0) workStr = Res2Str("unused");
            else if (data[142] == 1) workStr = Res2Str("used");
            // Cooling-with-humidify option from data[142]: 0 shows unused and 1 shows used.
            UpdateTextBlock(txtSetupCoolingHumid, workStr);

            // 364 : SF 알람 지연 설정
            // 414 : SF 알람 Delay(Second)346 : AO 2 채널 사용 인풋 설정
            // 396 : 사용 인풋 정보 ( 0 : 미사용, 1 : 가압-1, 2 : 가압-2, 3 : 감압-1, 4 : 감압-2)
            workStr = string.Empty;
            // The alarm delays (SF, RF, compressor, heating, humidify, leak, differential
            // pressure, Halon, remote) are unsigned whole seconds with no zero special case: 0
            // shows as "0" plus the seconds suffix.
            numbers[0] = data[192]; numbers[1] = data[191];
            u16 = BitConverter.ToUInt16(numbers, 0);
            // Unlike the delays above, 0 is shown as a number here, matching the 0-250 range that
            // btnSetupSFAlarm_Click allows.
            workStr = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupSFAlarm, workStr);

            // 365 : RF 알람 지연 설정
            // 415 : RF 알람 Delay(Second)349 : AI 1 - 외기 센서 (TD30)
            // 399 : CH1 센서종류 ( 10 : 미사용, 20 ~ 38 : RFD23 Ch1 타입)
            workStr = string.Empty;
            numbers[0] = data[194]; numbers[1] = data[193];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRFAlarm, workStr);

            // 366 : 압축기 고압 차단 및 송풍기 누설검지 알람 지연 설정?
            // 416 : 압축기 Lock 감지, 송풍기 누설감지 Delay(Second) 350 : AI 2 - 배기 센서 (TD30)
            // 400 : CH2 센서종류 ( 10 : 미사용, 20 ~ 38 : RFD23 Ch2 타입)
            workStr = string.Empty;
            numbers[0] = data[196]; numbers[1] = data[195];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompAlarm, workStr);

            // 374 : 가온 운전 이상 알람 지연 설정
            // 424 : 가온 문제 감지 Delay ( seconds ) 354 : AI 6 - 원격 운전/정지 신호 입력
            // 404 : CH6 센서종류 ( 10 : 미사용, 30 : 입력 - DIGITALINPUT )
            workStr = string.Empty;
            numbers[0] = data[204]; numbers[1] = data[203];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingAlarm, workStr);

            // 375 : 가습 이상 알람 지연 설정
            // 425 : 가습 문제 감지 Delay ( seconds ) 355 : AI 7 - HARON STOP 신호 입력
            // 405 : CH7 센서종류 ( 10 : 미사용, 30 : 입력 - DIGITALINPUT )
            workStr = string.Empty;
            numbers[0] = data[206]; numbers[1] = data[205];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumidAlarm, workStr);

            // 376 : 누수 알람 지연 설정
            // 426 : 누수 감지 Delay ( seconds ) 356 : AI 8 - 누수 입력
            // 406 : CH8 센서종류 ( 10 : 미사용, 30 : 입력 - DIGITALINPUT )
            workStr = string.Empty;
            numbers[0] = data[208]; numbers[1] = data[207];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLeakAlarm, workStr);

            // 377 : 차압 알람 지연 설정
            // 427 : 차압 감지 Delay ( seconds )
            workStr = string.Empty;
            numbers[0] = data[210]; numbers[1] = data[209];
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDPAlarm, workStr);

            // 379 : 할론 알람 지연 설정
            // 429 : 할론 감지 연 설(ᄼ 2 second) 358 : DO1 - 실렌노요드 또는 LV1 입력
            // 408 : DO1 신호 타입 ( 0 : Normally Open, 1 : Normally Close)
            workStr = string.Empty;
            numbers[0] = data[216]; numbers[1] = data[215];
            // data[216], the low byte read here, is the same byte that gates the Halon stop check
            // near the top of this method.
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHalonAlarm, workStr);

            // 380 : 원격 감지 지연 설정
            // 430 : 원격 감지 Delay ( seconds ) 359 : DO2 - 실렌노요드 또는 LV2 입력
            // 409 : DO2 신호 타입 ( 0 : Normally Open, 1 : Normally Close)
            workStr = string.Empty;
            numbers[0] = data[218]; numbers[1] = data[217];
            // data[218], this word's low byte, likewise gates the remote stop check.
            u16 = BitConverter.ToUInt16(numbers, 0);
            workStr = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteAlarm, workStr);

            // 온도 보정 (0.1℃)
            numbers[0] = data[228]; numbers[1] = data[227];
            // Temperature correction is signed tenths: -15 shows as -1.5℃, within the ±9.9 range
            // the correction button allows.
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTempCorrection, workStr);

            // 습도 보정 (0.1%)
            numbers[0] = data[230]; numbers[1] = data[229];
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCorrection, workStr);

            // AO1 출력 대상
            numbers[0] = data[254];
            // AO output target codes 0-12 map to the same labels, in the same order, as the list
            // in btnSetupAO1Output_Click; only data[254], the low byte, is read.
            if (numbers[0] == 0) workStr = Res2Str("cooling");
            else if (numbers[0] == 1) workStr = Res2Str("heating");
            else if (numbers[0] == 2) workStr = Res2Str("humidify");
            else if (numbers[0] == 3) workStr = Res2Str("temper");
            else if (numbers[0] == 4) workStr = Res2Str("humi");
            else if (numbers[0] == 5) workStr = "OA";
            else if (numbers[0] == 6) workStr = "EA";
            else if (numbers[0] == 7) workStr = "RA";
            else if (numbers[0] == 8) workStr = "SA";
            else if (numbers[0] == 9) workStr = Res2Str("positive_press1");
            else if (numbers[0] == 10) workStr = Res2Str("positive_press2");
            else if (numbers[0] == 11) workStr = Res2Str("negative_press1");
            else if (numbers[0] == 12) workStr = Res2Str("negative_press2");
            // The label is written whatever the code; the same table is repeated for AO2 to AO4 at
            // data[256], data[258] and data[260].
            UpdateTextBlock(txtSetupAO1Output, workStr);

            // AO2 출력 대상
            numbers[0] = data[256];
            // The same code table as AO1, applied to AO2.
            if (numbers[0] == 0) workStr = Res2Str("cooling");
            else if (numbers[0] == 1) workStr = Res2Str("heating");
            else if (numbers[0] == 2) workStr = Res2Str("humidify");
            else if (numbers[0] == 3) workStr = Res2Str("temper");
            else if (numbers[0] == 4) workStr = Res2Str("humi");
            else if (numbers[0] == 5) workStr = "OA";
            else if (numbers[0] == 6) workStr = "EA";
            else if (numbers[0] == 7) workStr = "RA";
            else if (numbers[0] == 8) workStr = "SA";
            else if (numbers[0] == 9) workStr = Res2Str("positive_press1");
            else if (numbers[0] == 10) workStr = Res2Str("positive_press2");
            else if (numbers[0] == 11) workStr = Res2Str("negative_press1");
            else if (numbers[0] == 12) workStr = Res2Str("negative_press2");
            UpdateTextBlock(txtSetupAO2Output, workStr);

            // AO3 출력 대상
            numbers[0] = data[258];
            if (numbers[0] == 0) workStr = Res2Str("cooling");
            else if (numbers[0] == 1) workStr = Res2Str("heating");
            else if (numbers[0] == 2) workStr = Res2Str("humidify");
            else if (numbers[0] == 3) workStr = Res2Str("temper");
            else if (numbers[0] == 4) workStr = Res2Str("humi");
            else if (numbers[0] == 5) workStr = "OA";
            else if (numbers[0] == 6) workStr = "EA";
            else if (numbers[0] == 7) workStr = "RA";
            else if (numbers[0] == 8) workStr = "SA";
            else if (numbers[0] == 9) workStr = Res2Str("positive_press1");
            else if (numbers[0] == 10) workStr = Res2Str("positive_press2");
            else if (numbers[0] == 11) workStr = Res2Str("negative_press1");
            else if (numbers[0] == 12) workStr = Res2Str("negative_press2");
            UpdateTextBlock(txtSetupAO3Output, workStr);

            // AO4 출력 대상
            numbers[0] = data[260];
            if (numbers[0] == 0) workStr = Res2Str("cooling");
            else if (numbers[0] == 1) workStr = Res2Str("heating");
            else if (numbers[0] == 2) workStr = Res2Str("humidify");
            else if (numbers[0] == 3) workStr = Res2Str("temper");
            else if (numbers[0] == 4) workStr = Res2Str("humi");
            else if (numbers[0] == 5) workStr = "OA";
            else if (numbers[0] == 6) workStr = "EA";
            else if (numbers[0] == 7) workStr = "RA";
            else if (numbers[0] == 8) workStr = "SA";
            else if (numbers[0] == 9) workStr = Res2Str("positive_press1");
            else if (numbers[0] == 10) workStr = Res2Str("positive_press2");
            else if (numbers[0] == 11) workStr = Res2Str("negative_press1");
            else if (numbers[0] == 12) workStr = Res2Str("negative_press2");
            UpdateTextBlock(txtSetupAO4Output, workStr);

            // AO1 보정 (%)
            numbers[0] = data[262]; numbers[1] = data[261];
            // AO corrections are signed whole percentages with no scaling, matching the scale of 1
            // and the ±50 range used by the AO correction buttons.
            i16 = BitConverter.ToInt16(numbers, 0);
            // Widening to double changes nothing; raw -12 prints as "-12%".
            dValue = i16;
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Correction, workStr);

            // AO2 보정 (%)
            numbers[0] = data[264]; numbers[1] = data[263];
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = i16;
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupAO2Correction, workStr);

            // AO3 보정 (%)
            numbers[0] = data[266]; numbers[1] = data[265];
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = i16;
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupAO3Correction, workStr);

            // AO4 보정 (%)
            numbers[0] = data[268]; numbers[1] = data[267];
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = i16;
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupAO4Correction, workStr);

            // 온도 하한 (0.1℃)
            numbers[0] = data[270]; numbers[1] = data[269];
            // Temperature and humidity limits are signed tenths; the limit buttons write them back
            // with a scale of 10.
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTempLowerLimit, workStr);

            // 온도 상한 (0.1℃)
            numbers[0] = data[272]; numbers[1] = data[271];
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTempUpperLimit, workStr);

            // 습도 하한 (0.1%)
            numbers[0] = data[274]; numbers[1] = data[273];
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumidLowerLimit, workStr);

            // 습도 상한 (0.1%)
            numbers[0] = data[276]; numbers[1] = data[275];
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumidUpperLimit, workStr);

            // 냉각/가온/가습 교번 운전
            if (data[282] == 0) workStr = Res2Str("sequential");
            else workStr = Res2Str("integral_shift_run");
            // The alternation bytes use zero for sequential and any non-zero value for the shift
            // mode, so a value such as 2 still shows the shift text.
            UpdateTextBlock(txtSetupCoolingAlternation, workStr);

            // Heating alternation uses the same zero or non-zero rule, and humidify alternation
            // follows at data[286].
            if (data[284] == 0) workStr = Res2Str("sequential");
            else workStr = Res2Str("integral_shift_run");
            UpdateTextBlock(txtSetupHeatingAlternation, workStr);

            if (data[286] == 0) workStr = Res2Str("sequential");
            else workStr = Res2Str("integral_shift_run");
            UpdateTextBlock(txtSetupHumidAlternation, workStr);

            // 댐퍼 개도 (%)
            UpdateTextBlock(txtSetupOADamper, data[294].ToString() + "%");
            // Damper openings are single bytes of whole percent (0-255 possible), so no word
            // decode is needed; the damper buttons read the same settings from
            // recent_data[145..148].
            UpdateTextBlock(txtSetupRADamper, data[296].ToString() + "%");
            UpdateTextBlock(txtSetupEADamper, data[298].ToString() + "%");
            UpdateTextBlock(txtSetupSADamper, data[300].ToString() + "%");

            // 347 : AO 3 채널 사용 인풋 설정
            // 397 : 사용 인풋 정보 ( 0 : 미사용, 1 : 가압-1, 2 : 가압-2, 3 : 감압-1, 4 : 감압-2)
            if (data[302] == 0)
            {
                workStr = Res2Str("unused");
                // A channel marked unused collapses its row in the current-values panel to zero
                // height.
                ShowGrid(rdefAO1, false);
            }
            else if (data[302] == 1)
            {
                workStr = Res2Str("used");
                // A used channel gets a 45 px row and a fixed name: AI1 and AI2 are the
                // positive-pressure inputs, AI3 and AI4 the negative-pressure inputs.
                ShowGrid(rdefAO1, true);
                // The label is fixed per channel and does not depend on the AO target codes read
                // above.
                UpdateTextBlock(txtAO1Name, Res2Str("positive_press1"));
            }
            // The setup field shows only used or unused, not which pressure input the channel is.
            UpdateTextBlock(txtSetupAI1Input, workStr);

            // 347 : AO 3 채널 사용 인풋 설정
            // 397 : 사용 인풋 정보 ( 0 : 미사용, 1 : 가압-1, 2 : 가압-2, 3 : 감압-1, 4 : 감압-2)
            if (data[304] == 0)
            {
                workStr = Res2Str("unused");
                ShowGrid(rdefAO2, false);
            }
            else if (data[304] == 1)
            {
                workStr = Res2Str("used");
                ShowGrid(rdefAO2, true);
                UpdateTextBlock(txtAO2Name, Res2Str("positive_press2"));
            }
            UpdateTextBlock(txtSetupAI2Input, workStr);

            // 347 : AO 3 채널 사용 인풋 설정
            // 397 : 사용 인풋 정보 ( 0 : 미사용, 1 : 가압-1, 2 : 가압-2, 3 : 감압-1, 4 : 감압-2)
            if (data[306] == 0)
            {
                workStr = Res2Str("unused");
                ShowGrid(rdefAO3, false);
            }
            else if (data[306] == 1)
            {
                workStr = Res2Str("used");
                ShowGrid(rdefAO3, true);
                UpdateTextBlock(txtAO3Name, Res2Str("negative_press1"));
            }
            UpdateTextBlock(txtSetupAI3Input, workStr);

            // 347 : AO 3 채널 사용 인풋 설정
            // 397 : 사용 인풋 정보 ( 0 : 미사용, 1 : 가압-1, 2 : 가압-2, 3 : 감압-1, 4 : 감압-2)
            if (data[308] == 0)
            {
                workStr = Res2Str("unused");
                ShowGrid(rdefAO4, false);
            }
            else if (data[308] == 1)
            {
                workStr = Res2Str("used");
                ShowGrid(rdefAO4, true);
                UpdateTextBlock(txtAO4Name, Res2Str("negative_press2"));
            }
            UpdateTextBlock(txtSetupAI4Input, workStr);

            // 352 : 외기온습도 옵션
            // 401 : 외기 센서  ( 0 : 미사용, 1 : 사용)
            if (data[310] == 0)
            {
                workStr = Res2Str("unused");
                // The outdoor, exhaust and mixed rows follow their sensor bytes data[310],
                // data[312] and data[314], the same bytes that turned the readings into "-"
                // earlier.
                ShowGrid(rdefOA, false);
            }
            else if (data[310] == 1)
            {
                workStr = Res2Str("used");
                // Visible rows use the 45 px height that ShowGrid applies.
                ShowGrid(rdefOA, true);
            }
            UpdateTextBlock(txtSetupOutdoorSensor, workStr);

            // 353 : 배기온습도 옵션
            // 402 : 배기 센서  ( 0 : 미사용, 1 : 사용)
            if (data[312] == 0)
            {
                workStr = Res2Str("unused");
                ShowGrid(rdefEA, false);
            }
            else if (data[312] == 1)
            {
                workStr = Res2Str("used");
                ShowGrid(rdefEA, true);
            }
            UpdateTextBlock(txtSetupExhaustSensor, workStr);

            // 354 : 혼합온습도 옵션
            // 403 : 혼합 센서  ( 0 : 미사용, 1 : 사용)
            if (data[314] == 0)
            {
                workStr = Res2Str("unused");
                ShowGrid(rdefMA, false);
            }
            else if (data[314] == 1)
            {
                workStr = Res2Str("used");
                ShowGrid(rdefMA, true);
            }
            UpdateTextBlock(txtSetupMixSensor, workStr);

            // 357 : 외기온도 보정
            // 407 : 외기온도 보정 (0.1℃)
            numbers[0] = data[316]; numbers[1] = data[315];
            // The outdoor, exhaust and mixed corrections are signed tenths, like the main
            // temperature and humidity corrections.
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupOutdoorTempCorrection, workStr);

            // 외기습도 보정 (0.1%)
            numbers[0] = data[318]; numbers[1] = data[317];
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, workStr);

            // 359 : 배기온도 보정
            // 409 : 배기온도 보정 (0.1℃)
            numbers[0] = data[320]; numbers[1] = data[319];
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupExhaustTempCorrection, workStr);

            // 361 : 배기습도 보정
            // 411 : 배기습도 보정 (0.1%)
            numbers[0] = data[322]; numbers[1] = data[321];
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupExhaustHumidCorrection, workStr);

            // 363 : 혼합온도 보정
            // 413 : 혼합온도 보정 (0.1℃)
            numbers[0] = data[324]; numbers[1] = data[323];
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupMixTempCorrection, workStr);

            // 365 : 혼합습도 보정
            // 415 : 혼합습도 보정 (0.1%)
            numbers[0] = data[326]; numbers[1] = data[325];
            i16 = BitConverter.ToInt16(numbers, 0);
            dValue = (i16 * 0.1);
            workStr = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupMixHumidCorrection, workStr);

            // 374 : 가압 (+) 출력 제한 설정
            // 434 : 가압 (+) 출력 제한 (%)
            numbers[0] = data[334]; numbers[1] = data[333];
            // Pressure output limits and deviations are signed whole percentages shown without
            // scaling, matching the scale of 1 that the pressure buttons use.
            i16 = BitConverter.ToInt16(numbers, 0);
            workStr = i16.ToString() + "%";
            UpdateTextBlock(txtSetupPositivePressure, workStr);

            // 375 : 가압 (+) 출력 편차 설정
            // 435 : 가압 (+) 출력 편차 (%)
            numbers[0] = data[336]; numbers[1] = data[335];
            i16 = BitConverter.ToInt16(numbers, 0);
            workStr = i16.ToString() + "%";
            UpdateTextBlock(txtSetupPositivePressureDev, workStr);

            // 376 : 가압 (-) 출력 제한 설정
            // 436 : 가압 (-) 출력 제한 (%)
            numbers[0] = data[338]; numbers[1] = data[337];
            i16 = BitConverter.ToInt16(numbers, 0);
            workStr = i16.ToString() + "%";
            UpdateTextBlock(txtSetupNegativePressure, workStr);

            // 377 : 가압 (-) 출력 편차 설정
            // 437 : 가압 (-) 출력 편차 (%)
            numbers[0] = data[340]; numbers[1] = data[339];
            i16 = BitConverter.ToInt16(numbers, 0);
            workStr = i16.ToString() + "%";
            UpdateTextBlock(txtSetupNegativePressureDev, workStr);

            // 378 : AI 1 - 연동기 압력감지 보정
            // 438 : AI 1 - 감압-1 압력감지 보정 ( 0.1 , %)
            numbers[0] = data[342]; numbers[1] = data[341];
            // AI sensor corrections are printed as raw signed whole numbers with a percent sign;
            // no 0.1 factor is applied, and the AI correction buttons write them with a scale of
            // 1.
            i16 = BitConverter.ToInt16(numbers, 0);
            workStr = i16.ToString() + "%";
            UpdateTextBlock(txtSetupAI1SensorCorrection, workStr);

            // 379 : AI 2 - 압력감지 보정
            // 439 : AI 2 - 가압-2 압력감지 보정 ( 0.1 , %)
            numbers[0] = data[344]; numbers[1] = data[343];
            i16 = BitConverter.ToInt16(numbers, 0);
            workStr = i16.ToString() + "%";
            UpdateTextBlock(txtSetupAI2SensorCorrection, workStr);

            // 380 : AI 3 - 압력감지 보정
            // 440 : AI 3 - 감압-1 압력감지 보정 ( 0.1 , %)
            numbers[0] = data[346]; numbers[1] = data[345];
            i16 = BitConverter.ToInt16(numbers, 0);
            workStr = i16.ToString() + "%";
            UpdateTextBlock(txtSetupAI3SensorCorrection, workStr);

            // 381 : AI 4 - 압력감지 보정
            // 441 : AI 4 - 감압-2 압력감지 보정 ( 0.1 , %)
            numbers[0] = data[348]; numbers[1] = data[347];
            i16 = BitConverter.ToInt16(numbers, 0);
            workStr = i16.ToString() + "%";
            UpdateTextBlock(txtSetupAI4SensorCorrection, workStr);

            // 그래프 갱신
            UpdateRealtimeGraph(temper, humi, oa_temper, oa_humi, ea_temper, ea_humi, mix_temp, mix_humi);
        }

        /// <summary>
        /// Delegate for re-posting the row-height change onto the row's dispatcher.
        /// </summary>
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(System.Windows.Controls.RowDefinition rdef, bool bShow);
        /// <summary>
        /// Shows or hides a row like ShowGrid, with the height set split into a separate Call
        /// method.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(System.Windows.Controls.RowDefinition rdef, bool bShow)
        {
            // On the UI thread the height is applied at once; from any other thread it is queued
            // and this method returns first.
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        /// <summary>
        /// Uses the same 45 and 0 heights as ShowGrid, so rows sized by either method line up.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(System.Windows.Controls.RowDefinition rdef, bool bShow)
        {
            if (bShow) rdef.Height = new GridLength(45.0);
            else rdef.Height = new GridLength(0.0);
        }

        /// <summary>
        /// Delegate carrying the eight readings across to the chart's dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8);
        /// <summary>
        /// Called once at the end of UpdateUI. It always queues the work instead of checking thread
        /// access, so the point is appended after UpdateUI returns, even when called on the UI
        /// thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            // BeginInvoke boxes the eight doubles and returns at once; the values are fixed at
            // call time, so later frames cannot change a point already queued.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8);
        }

        /// <summary>
        /// Trims each series to the configured time window, then appends one aligned point to all
        /// eight series. It runs on the UI thread, so the chart sees each collection change on its
        /// own thread.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            // One timestamp is taken for the whole call, so all eight new points share the same
            // Date.
            DateTime now = DateTime.Now;

            // Any exception in pruning or appending is logged and swallowed. Changes made before
            // the failure stay, and the next call starts again from that state.
            try
            {
                RealtimeGraphItem item;

                // Points are only appended in time order, so the oldest point is always at index
                // 0. The loop removes from the front until the first point young enough to keep,
                // or until the list is empty.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        // The window is RealtimeGraphWidth minutes times 60. For example, with a
                        // width of 5 the cut-off is 300 s: a point 301 s old is removed and one
                        // 299 s old stops the loop.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Series 2 to 8 are pruned by the same rule; because every series gets its points
                // at the same moments, they lose the same points.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        item = rtgraph_col5[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        item = rtgraph_col6[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        item = rtgraph_col7[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        item = rtgraph_col8[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Only series 1 is checked, since all eight share timestamps. If the clock has not
                // moved past the last point (two calls within the same clock tick, or the clock
                // set back), the whole frame is skipped so no series gets a duplicate or
                // out-of-order time.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Returning here skips all eight appends, which keeps the series the same
                    // length.
                    if (now <= item.Date) return;
                }

                // Each series gets its own new item, all dated with the shared timestamp taken at
                // the start.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = value6 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = value7 });
                rtgraph_col8.Add(new RealtimeGraphItem() { Date = now, Rate = value8 });
            }
            catch (Exception e)
            {
                // The log line carries the exception message and stack trace; the method then
                // returns with no retry.
                Util.Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Delegate for posting a border style change to the UI thread.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Always queues the style change, even on the UI thread, so style updates from
        /// InitializeUI and UpdateUI are applied later in the order they were called.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            // The border's own dispatcher is used, so the call works from any thread.
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Swaps between the two preloaded styles; if a style resource was missing in Init, the
        /// border's style is set to null.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// The setup buttons pass the base-class dialog a title, the current display text, a unit,
        /// a setting number, a scale, a range label and the numeric limits. In this file the
        /// setting number is the recent_data index plus 200, and UpdateUI reads that word's low
        /// byte at data[2 × index + 4].
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Setting 259 with scale 10 matches the set temperature UpdateUI decodes from
            // data[121..122] in tenths; the limits -20 and 80 are in display units.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 259, 10, (string.Format("{0}:-20.0~80.0℃", Res2Str("range"))), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Set humidity uses scale 10 and limits 0-100, matching the tenths UpdateUI shows from
            // data[123..124].
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 260, 10, (string.Format("{0}:0.0~100.0%", Res2Str("range"))), 0, 100);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The deviations use scale 10 with limits 0.1-9.9, matching the 0.1 factor applied to
            // their single low byte in UpdateUI.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 261, 10
                , (string.Format("{0}:0.1~9.9℃", Res2Str("range"))), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 262, 10
                , (string.Format("{0}:0.1~9.9℃", Res2Str("range"))), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 263, 10
                , (string.Format("{0}:0.1~9.0%", Res2Str("range"))), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 264, 10
                , (string.Format("{0}:0.1~9.0%", Res2Str("range"))), 0.1, 9.9);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // The damper buttons take the current value from recent_data instead of the text
            // block. Index 145 follows the index-plus-200 rule to setting 345 and sits at
            // data[294], where UpdateUI reads the OA damper byte.
            SetupControllerValue(Res2Str("oa_damper"), controller.recent_data[145].ToString() + "%", "%", 345, 1,
                string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            // EA damper: recent_data[147] → setting 347 → data[298] in the status frame.
            SetupControllerValue(Res2Str("ea_damper"), controller.recent_data[147].ToString() + "%", "%", 347, 1,
                string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), controller.recent_data[146].ToString() + "%", "%", 346, 1,
                string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), controller.recent_data[148].ToString() + "%", "%", 348, 1,
                string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupNegativePressureDev_Click(object sender, RoutedEventArgs e)
        {
            // The pressure deviation settings use scale 1 and 0-20%, matching the unscaled
            // whole-percent display in UpdateUI.
            SetupControllerValue(Res2Str("negative_press_dev"),
                txtSetupNegativePressureDev.Text, "%", 368, 1,
                (string.Format("{0}:0~20%", Res2Str("range"))), 0, 20);
        }

        private void btnSetupNegativePressure_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("negative_press_set"),
                txtSetupNegativePressure.Text, "%", 367, 1,
                (string.Format("{0}:0~100%", Res2Str("range"))), 0, 100);
        }

        private void btnSetupPositivePressureDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("positive_press_dev"),
                txtSetupPositivePressureDev.Text, "%", 366, 1,
                (string.Format("{0}:0~20%", Res2Str("range"))), 0, 20);
        }

        private void btnSetupPositivePressure_Click(object sender, RoutedEventArgs e)
        {
            // The positive-pressure limit (setting 365) uses the full 0-100% range with scale 1.
            SetupControllerValue(Res2Str("positive_press_set"),
                txtSetupPositivePressure.Text, "%", 365, 1,
                (string.Format("{0}:0~100%", Res2Str("range"))), 0, 100);
        }
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The SingleMatchedValue variant adds one special value outside the normal 1-250
            // range: 0, labelled "unused". The last argument says whether the current stored value
            // already equals 0, here from recent_data[48], the word UpdateUI shows at
            // data[99..100].
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"),
                txtSetupPowerReturn.Text, Res2Str("sec"), 248, 1,
                string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay uses the same 0-means-unused convention: recent_data[49] → setting 249 →
            // data[101..102].
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"),
                txtSetupStopDelay.Text, Res2Str("sec"), 249, 1,
                string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"),
                txtSetupCoolingDelay.Text, Res2Str("sec"), 250, 1,
                string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"),
               txtSetupHeatingDelay.Text, Res2Str("sec"), 251, 1,
               string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
               true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"),
               txtSetupHumidDelay.Text, Res2Str("sec"), 252, 1,
               string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
               true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {

            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"),
               txtSetupPumpDown.Text, Res2Str("sec"), 253, 1,
               string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
               true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Dehumidify stop temperature uses the Parameter dialog variant, scale 10, with limits
            // -20 to 90℃.
            ParameterSetupControllerValue(Res2Str("dehumi_stop_temper"),
                txtSetupDeHumidStopTemp.Text, "℃", 258, 10,
                (string.Format("{0}:-20.0~90.0℃", Res2Str("range"))), -20, 90);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // The list maps each stored code to its label; the codes 0-6 are the same ones
            // UpdateUI turns into the cooling step text and animation stage count.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("direct_prop"));
            list.Add(6, Res2Str("inverse_prop"));

            // recent_data[65] gives the current code, which lines up with setting 265 and with
            // data[133..134], where UpdateUI reads the cooling mode.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[65], 265, true, list);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("step5"));
            list.Add(6, Res2Str("direct_prop"));
            list.Add(7, Res2Str("inverse_prop"));

            // The heating list adds step 5, so the proportional codes move to 6 and 7, as in
            // UpdateUI's heating decode.
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 267, true, list);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("direct_prop"));
            list.Add(4, Res2Str("inverse_prop"));

            // The humidify list has only two fixed steps, so its proportional codes are 3 and 4.
            SetupControllerListValue(Res2Str("humi_step"),
                controller.recent_data[68], 268, true, list);
        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequential"));
            list.Add(1, Res2Str("integral_shift_run"));

            // The alternation lists offer only codes 0 and 1, although UpdateUI shows any non-zero
            // stored value as the shift mode.
            SetupControllerListValue(Res2Str("cooling_shift"),
                controller.recent_data[139], 339, true, list);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequential"));
            list.Add(1, Res2Str("integral_shift_run"));

            SetupControllerListValue(Res2Str("heating_shift"),
                controller.recent_data[140], 340, true, list);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequential"));
            list.Add(1, Res2Str("integral_shift_run"));

            SetupControllerListValue(Res2Str("humidify_shift"),
                controller.recent_data[141], 341, true, list);
        }

        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling"));
            list.Add(2, Res2Str("heating"));

            // Dehumidify method, codes 0-2, read from recent_data[66] → setting 266 →
            // data[135..136].
            SetupControllerListValue(Res2Str("dehumi_type"),
                controller.recent_data[66], 266, true, list);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            // Cooling-with-humidify option: recent_data[69] → setting 269 → data[141..142].
            SetupControllerListValue(Res2Str("set_humi_in_cooling"),
                controller.recent_data[69], 269, true, list);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delays allow 0-250 s with scale 1; 0 is an ordinary value here, not the unused
            // marker.
            ParameterSetupControllerValue(Res2Str("sf_alarm_time"),
                txtSetupSFAlarm.Text, Res2Str("sec"), 294, 1,
                string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("rf_alarm_time"),
                txtSetupRFAlarm.Text, Res2Str("sec"), 295, 1,
                string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("alarm_time_comp"),
                txtSetupCompAlarm.Text, Res2Str("sec"), 296, 1,
                string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("alarm_time_heating"),
                txtSetupHeatingAlarm.Text, Res2Str("sec"), 300, 1,
                string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humidify_alarm_time"),
                txtSetupHumidAlarm.Text, Res2Str("sec"), 301, 1,
                string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("alarm_time_wl"),
                txtSetupLeakAlarm.Text, Res2Str("sec"), 302, 1,
                string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("dp_alarm_time"),
                txtSetupDPAlarm.Text, Res2Str("sec"), 303, 1,
                string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The Halon delay is setting 306, whose low byte data[216] also gates the Halon stop
            // check in UpdateUI.
            ParameterSetupControllerValue(Res2Str("alarm_time_halon"),
                txtSetupHalonAlarm.Text, Res2Str("sec"), 306, 1,
                string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("alarm_time_remote"),
                txtSetupRemoteAlarm.Text, Res2Str("sec"), 307, 1,
                string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms keep -201 as their "unused" value, compared against the raw
            // stored word in recent_data[55], matching the sentinel UpdateUI tests before scaling.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"),
                txtSetupLowTempAlarm.Text, "℃", 255, 10,
                (string.Format("{0}:-20.0~90.0℃", Res2Str("range"))), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The high-temperature alarm is setting 254 with the same -201 sentinel, read from
            // recent_data[54].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"),
                txtSetupHighTempAlarm.Text, "℃", 254, 10,
                (string.Format("{0}:-20.0~90.0℃", Res2Str("range"))), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms use -1 as the unused value, as in UpdateUI.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"),
                txtSetuplowHumidAlarm.Text, "%", 257, 10,
                (string.Format("{0}:0.0~100.0%", Res2Str("range"))), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"),
                txtSetupHighHumidAlarm.Text, "%", 256, 10,
                (string.Format("{0}:0.0~100.0%", Res2Str("range"))), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The temperature limits allow -50 to 100℃ with scale 10, which is wider than the set
            // temperature range.
            ParameterSetupControllerValue(Res2Str("temper_max"),
                txtSetupTempUpperLimit.Text, "℃", 334, 10,
                (string.Format("{0}:-50.0~100.0℃", Res2Str("range"))), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("temper_min"),
                txtSetupTempLowerLimit.Text, "℃", 333, 10,
                (string.Format("{0}:-50.0~100.0℃", Res2Str("range"))), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_max_set"),
                txtSetupHumidUpperLimit.Text, "%", 336, 10,
                (string.Format("{0}:0~100.0%", Res2Str("range"))), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_min_set"),
                txtSetupHumidLowerLimit.Text, "%", 335, 10,
                (string.Format("{0}:0~100.0%", Res2Str("range"))), 0, 100);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            // The sensor switches write 0 or 1; UpdateUI then hides or shows the matching row and
            // turns the readings into "-" when it is 0.
            SetupControllerListValue(Res2Str("oa_sensor"),
                controller.recent_data[153], 353, true, list);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("ea_sensor"),
                controller.recent_data[154], 354, true, list);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("mix_sensor"),
                controller.recent_data[155], 355, true, list);
        }

        private void btnSetupAI1Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            // AI channel use: recent_data[149] → setting 349 → data[302], the byte that gates
            // AI1's reading and row in UpdateUI.
            SetupControllerListValue(Res2Str("ai1_input_set"),
                controller.recent_data[149], 349, true, list);
        }

        private void btnSetupAI2Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("ai2_input_set"),
                controller.recent_data[150], 350, true, list);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("ai3_input_set"),
                controller.recent_data[151], 351, true, list);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("ai4_input_set"),
                controller.recent_data[152], 352, true, list);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // The thirteen output-target codes must stay in step with the decode table for
            // data[254] in UpdateUI, which uses the same order.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("humidify"));
            list.Add(3, Res2Str("temper"));
            list.Add(4, Res2Str("humi"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, Res2Str("positive_press1"));
            list.Add(10, Res2Str("positive_press2"));
            list.Add(11, Res2Str("negative_press1"));
            list.Add(12, Res2Str("negative_press2"));

            // AO1 target: recent_data[125] → setting 325 → data[254].
            SetupControllerListValue(Res2Str("ao1_output_set"),
                controller.recent_data[125], 325, true, list);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("humidify"));
            list.Add(3, Res2Str("temper"));
            list.Add(4, Res2Str("humi"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, Res2Str("positive_press1"));
            list.Add(10, Res2Str("positive_press2"));
            list.Add(11, Res2Str("negative_press1"));
            list.Add(12, Res2Str("negative_press2"));

            SetupControllerListValue(Res2Str("ao2_output_set"),
                controller.recent_data[126], 326, true, list);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("humidify"));
            list.Add(3, Res2Str("temper"));
            list.Add(4, Res2Str("humi"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, Res2Str("positive_press1"));
            list.Add(10, Res2Str("positive_press2"));
            list.Add(11, Res2Str("negative_press1"));
            list.Add(12, Res2Str("negative_press2"));

            SetupControllerListValue(Res2Str("ao3_output_set"),
                controller.recent_data[127], 327, true, list);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("humidify"));
            list.Add(3, Res2Str("temper"));
            list.Add(4, Res2Str("humi"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, Res2Str("positive_press1"));
            list.Add(10, Res2Str("positive_press2"));
            list.Add(11, Res2Str("negative_press1"));
            list.Add(12, Res2Str("negative_press2"));

            SetupControllerListValue(Res2Str("ao4_output_set"),
                controller.recent_data[128], 328, true, list);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // The AO corrections allow -50 to 50 with scale 1, shown unscaled in UpdateUI.
            ParameterSetupControllerValue(Res2Str("ao1_cal"),
                txtSetupAO1Correction.Text, "%", 329, 1,
                (string.Format("{0}:-50~50%", Res2Str("range"))), -50, 50);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"),
                txtSetupAO2Correction.Text, "%", 330, 1,
                (string.Format("{0}:-50~50%", Res2Str("range"))), -50, 50);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao3_cal"),
                txtSetupAO3Correction.Text, "%", 331, 1,
                (string.Format("{0}:-50~50%", Res2Str("range"))), -50, 50);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao4_cal"),
                txtSetupAO4Correction.Text, "%", 332, 1,
                (string.Format("{0}:-50~50%", Res2Str("range"))), -50, 50);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Temperature corrections allow ±9.9℃ with scale 10; the humidity corrections below
            // allow ±20%.
            ParameterSetupControllerValue(Res2Str("temper_cal"),
                txtSetupTempCorrection.Text, "℃", 312, 10,
                (string.Format("{0}:-9.9~9.9℃", Res2Str("range"))), -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"),
                txtSetupHumidCorrection.Text, "%", 313, 10,
                (string.Format("{0}:-20.0~20.0%", Res2Str("range"))), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"),
                txtSetupOutdoorTempCorrection.Text, "℃", 356, 10,
                (string.Format("{0}:-9.9~9.9℃", Res2Str("range"))), -9.9, 9.9);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"),
                txtSetupOutdoorHumidCorrection.Text, "%", 357, 10,
                (string.Format("{0}:-20.0~20.0%", Res2Str("range"))), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"),
                txtSetupExhaustTempCorrection.Text, "℃", 358, 10,
                (string.Format("{0}:-9.9~9.9℃", Res2Str("range"))), -9.9, 9.9);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"),
                txtSetupExhaustHumidCorrection.Text, "%", 359, 10,
                (string.Format("{0}:-20.0~20.0%", Res2Str("range"))), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"),
                txtSetupMixTempCorrection.Text, "℃", 360, 10,
                (string.Format("{0}:-9.9~9.9℃", Res2Str("range"))), -9.9, 9.9);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"),
                txtSetupMixHumidCorrection.Text, "%", 361, 10,
                (string.Format("{0}:-20.0~20.0%", Res2Str("range"))), -20, 20);
        }

        private void btnSetupAI1SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The AI sensor corrections are written with scale 1 and limits ±20, matching
            // UpdateUI's unscaled display.
            ParameterSetupControllerValue(Res2Str("ai1_sensor_cal"),
                txtSetupAI1SensorCorrection.Text, "%", 369, 1,
                (string.Format("{0}:-20~20%", Res2Str("range"))), -20, 20);
        }

        private void btnSetupAI2SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ai2_sensor_cal"),
                txtSetupAI2SensorCorrection.Text, "%", 370, 1,
                (string.Format("{0}:-20~20%", Res2Str("range"))), -20, 20);
        }

        private void btnSetupAI3SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ai3_sensor_cal"),
                txtSetupAI3SensorCorrection.Text, "%", 371, 1,
                (string.Format("{0}:-20~20%", Res2Str("range"))), -20, 20);
        }

        private void btnSetupAI4SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ai4_sensor_cal"),
                txtSetupAI4SensorCorrection.Text, "%", 372, 1,
                (string.Format("{0}:-20~20%", Res2Str("range"))), -20, 20);
        }

        /// <summary>
        /// Returns the view to its no-data state: all borders off, power image cleared, banners
        /// hidden, readings and setup texts blanked, every LED off, and the animation back to the
        /// full-step layout that Init sets.
        /// </summary>
        public override void InitializeUI()
        {
            // These go through the queued SetHVACState, so they land after any style changes
            // already queued by an earlier UpdateUI.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // 전원
            SetImagePowerButton(imgPower, (byte)0, (byte)0);

            // The banners are hidden here, but the stop flags keep their last values, so a set
            // flag starts the blinking again on the next timer tick.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // 설정값
            UpdateTextBlock(txtSetupTemper, "");
            // Only part of the setup fields are blanked; the delay, alarm, correction and mode
            // fields keep their last text until the next frame.
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curOutdoorTemper, "");
            UpdateTextBlock(curOutdoorHumi, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curExhaustHumi, "");
            UpdateTextBlock(curMixedTemper, "");
            UpdateTextBlock(curMixedHumi, "");

            // OUTPUT
            SetLEDForSystem(0, 0x0001, imgOutputSupplyFan);
            // Passing 0 as the status byte clears every masked bit, so each output LED gets its
            // off image whatever its mask.
            SetLEDForSystem(0, 0x0002, imgOutputReturnFan);
            SetLEDForSystem(0, 0x0004, imgOutputSol1);
            SetLEDForSystem(0, 0x0008, imgOutputComp1);
            SetLEDForSystem(0, 0x0010, imgOutputSol2);
            SetLEDForSystem(0, 0x0020, imgOutputComp2);
            SetLEDForSystem(0, 0x0040, imgOutputSol3);
            SetLEDForSystem(0, 0x0080, imgOutputComp3);

            SetLEDForSystem(0, 0x0001, imgOutputSol4);
            SetLEDForSystem(0, 0x0002, imgOutputComp4);
            SetLEDForSystem(0, 0x0004, imgOutputHeater1);
            SetLEDForSystem(0, 0x0008, imgOutputHeater2);
            SetLEDForSystem(0, 0x0010, imgOutputHeater3);
            SetLEDForSystem(0, 0x0020, imgOutputHeater4);
            SetLEDForSystem(0, 0x0040, imgOutputHeater5);
            SetLEDForSystem(0, 0x0080, imgOutputHumi1);

            SetLEDForSystem(0, 0x0001, imgOutputHumi2);
            SetLEDForSystem(0, 0x0002, imgOutputVariable);
            SetLEDForSystem(0, 0x0004, imgOutputWaterSupply);

            // Warning
            SetLEDForWarning(0, 0x0001, imgWarnSupplyFan);
            // The warning LEDs are likewise forced off by testing their masks against 0.
            SetLEDForWarning(0, 0x0002, imgWarnReturnFan);
            SetLEDForWarning(0, 0x0010, imgWarnAI1Sensor);
            SetLEDForWarning(0, 0x0020, imgWarnAI2Sensor);
            SetLEDForWarning(0, 0x0040, imgWarnAI3Sensor);
            SetLEDForWarning(0, 0x0080, imgWarnAI4Sensor);

            SetLEDForWarning(0, 0x0001, imgWarnTemperSensor);
            SetLEDForWarning(0, 0x0002, imgWarnHumiSensor);
            SetLEDForWarning(0, 0x0004, imgWarnComp1);
            SetLEDForWarning(0, 0x0008, imgWarnComp2);
            SetLEDForWarning(0, 0x0010, imgWarnComp3);
            SetLEDForWarning(0, 0x0020, imgWarnComp4);
            SetLEDForWarning(0, 0x0040, imgWarnHeater);
            SetLEDForWarning(0, 0x0080, imgWarnHumidifier);

            SetLEDForWarning(0, 0x0001, imgWarnWaterLeak);
            SetLEDForWarning(0, 0x0002, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0, 0x0004, imgWarnLowWaterLevel);
            SetLEDForWarning(0, 0x0008, imgWarnLowTemper);
            SetLEDForWarning(0, 0x0010, imgWarnHighTemper);
            SetLEDForWarning(0, 0x0020, imgWarnLowHumi);
            SetLEDForWarning(0, 0x0040, imgWarnHighHumi);
            SetLEDForWarning(0, 0x0080, imgWarnWaterSupply);

            SetLEDForWarning(0, 0x0001, imgWarnDifferentailPressure);
            SetLEDForWarning(0, 0x0004, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 0x0008, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 0x0010, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 0x0020, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 0x0040, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 0x0080, imgWarnMixedHumiSensor);

            // AO and AI values, step counters and run hours are blanked, but the curAO*Value panel
            // texts and the row heights are left as they were.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAI1, "");
            UpdateTextBlock(txtAI2, "");
            UpdateTextBlock(txtAI3, "");
            UpdateTextBlock(txtAI4, "");

            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");

            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHeating5AccumTime, "");

            // Restores the start layout of 4 cooling, 5 heating and 2 humidify stages, all lit, as
            // Init does.
            ani.SetCoolingStep(4);  // 4 step
            ani.SetHeatingStep(5);  // 5 step
            ani.SetHumiStep(2);     // 2 step

            for (int i = 0; i < 6; i++)
            {
                ani.OperatingCoolingStep(i, true);
                ani.OperatingHeatingStep(i, true);
                ani.OperatingHumiStep(i, true);
            }
        }

        /// <summary>
        /// Power toggle: it needs a controller, because the current power word comes from
        /// recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller it shows an error box and sends nothing.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // 0xF4 is 244, which the index-plus-200 rule links to recent_data[44] and to data[92],
            // the byte whose bit 0x01 UpdateUI shows as power. The current word and mask 0x0001
            // are passed so the base method can change that bit.
            SetupChangePowerValue(0xf4, (ushort)controller.recent_data[44], 0x0001);
        }

        /// <summary>
        /// Loads the dialog from recent_data, remembers the loaded values, and after OK sends one
        /// write frame for each field that differs. Nothing is sent while the unit is running.
        /// Frames go out in a fixed order: the overall use flag, the seven start times, the seven
        /// stop times, then the seven day-use flags.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is modal and owned by this handler; its controls are read directly once
            // ShowDialog returns.
            SetupWindows.ScheduleWndForHVAC dlg = new SetupWindows.ScheduleWndForHVAC();

            // Becomes true after the first frame is sent; it decides whether the next frame
            // carries the notification arguments.
            bool bRun = false;

            // 0 : 스케줄 사용, 1 ~ 7 : 일 ~ 토 사용
            bool[] bCheckUse = new bool[8];
            // 0 ~ 6 : 일 ~ 토
            int[] iStartIdx = new int[7];
            // These snapshots are what the dialog values are compared against after OK, so only
            // changed combos produce frames.
            int[] iEndIdx = new int[7];

            // recent_data[162] is the overall schedule flag; any positive value counts as enabled.
            if (controller.recent_data[162] > 0) { dlg.chkUseSchedule.IsChecked = true; bCheckUse[0] = true; }
            if (controller.recent_data[85] > 0) { dlg.chkSundayUse.IsChecked = true; bCheckUse[1] = true; }
            // The combo index is the stored time code itself, so the stored value and the list
            // position must match.
            dlg.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            dlg.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];
            // The index is captured after assignment, so it is whatever the combo accepted from
            // the stored value.
            iStartIdx[0] = dlg.cmbSundayStartTime.SelectedIndex;
            iEndIdx[0] = dlg.cmbSundayEndTime.SelectedIndex;

            if (controller.recent_data[86] > 0) { dlg.chkMondayUse.IsChecked = true; bCheckUse[2] = true; }
            dlg.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            dlg.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];
            iStartIdx[1] = dlg.cmbMondayStartTime.SelectedIndex;
            iEndIdx[1] = dlg.cmbMondayEndTime.SelectedIndex;

            if (controller.recent_data[87] > 0) { dlg.chkTuesdayUse.IsChecked = true; bCheckUse[3] = true; }
            dlg.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            dlg.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];
            iStartIdx[2] = dlg.cmbTuesdayStartTime.SelectedIndex;
            iEndIdx[2] = dlg.cmbTuesdayEndTime.SelectedIndex;

            if (controller.recent_data[88] > 0) { dlg.chkWednsdayUse.IsChecked = true; bCheckUse[4] = true; }
            dlg.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            dlg.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];
            iStartIdx[3] = dlg.cmbWednsdayStartTime.SelectedIndex;
            iEndIdx[3] = dlg.cmbWednsdayEndTime.SelectedIndex;

            if (controller.recent_data[89] > 0) { dlg.chkThursdayUse.IsChecked = true; bCheckUse[5] = true; }
            dlg.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            dlg.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];
            iStartIdx[4] = dlg.cmbThursdayStartTime.SelectedIndex;
            iEndIdx[4] = dlg.cmbThursdayEndTime.SelectedIndex;

            if (controller.recent_data[90] > 0) { dlg.chkFridayUse.IsChecked = true; bCheckUse[6] = true; }
            dlg.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            dlg.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];
            iStartIdx[5] = dlg.cmbFridayStartTime.SelectedIndex;
            iEndIdx[5] = dlg.cmbFridayEndTime.SelectedIndex;

            if (controller.recent_data[91] > 0) { dlg.chkSaturdayUse.IsChecked = true; bCheckUse[7] = true; }
            dlg.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            dlg.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];
            iStartIdx[6] = dlg.cmbSaturdayStartTime.SelectedIndex;
            iEndIdx[6] = dlg.cmbSaturdayEndTime.SelectedIndex;

            // Only the OK path sends anything; cancelling discards all dialog edits.
            if ((bool)dlg.ShowDialog() == true)
            {
                // Bit 0 of recent_data[44] is the same power bit the power button toggles; while
                // it is set, schedule writes are refused.
                int checkVal = controller.recent_data[44];
                // For example, recent_data[44] = 0x0003 means running, so only the message is
                // shown.
                bool bIsRunningState = ((checkVal & 0x1) > 0) ? true : false;

                if (bIsRunningState == true)
                {
                    // Nothing is written in this case, even though the operator confirmed the
                    // dialog.
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {
                    // The frame buffer is rebuilt for each changed field; each frame is handed to
                    // SetCommandForController right after it is built.
                    byte[] changeData = null;
                    ushort useValue = 0;
                    ushort addr = 0;
                    ushort count = 1;
                    UInt16 crc;
                    byte[] arrayForCRC;
                    // Every first frame is sent with this index and message, whichever field
                    // changed first, so a change to, say, only Friday's use flag is still sent
                    // with index 0x10F.
                    ushort changeIndex = 0x10f;
                    // The localized notice goes only with the first frame, so the user sees one
                    // notice per dialog session.
                    string inform = Res2Str("changed_schedule");

                    //[범위 : 범위에 대한상세설명ℍ (например : 숫자 0.0 - 100.0 , 온도 -99 - 99)]

                    // 0	Use/Unuse			[미사용/사용]	0x0000 / 0x0001

                    if (bCheckUse[0] != (bool)dlg.chkUseSchedule.IsChecked)
                    {
                        // Change Make!			
                        count = 1;
                        // Each write frame is eight bytes: controller ID, function byte 6, two
                        // address bytes, two value bytes and two CRC bytes.
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        // The address bytes 0x01 and 0x6A are written directly here; 0x016A is
                        // 362, which the index-plus-200 rule links to recent_data[162], the flag
                        // loaded into chkUseSchedule.
                        changeData[2] = 0x1;
                        changeData[3] = 0x6a;
                        changeData[4] = 0;
                        // The value is 0 or 1 in a single low byte; changeData[4] stays 0 as the
                        // high byte.
                        if (dlg.chkUseSchedule.IsChecked == true) useValue = (byte)1;
                        else useValue = 0;
                        changeData[5] = (byte)useValue;
                        // The CRC covers only the first six bytes, never the CRC slots themselves.
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        // GetBytes gives the low byte first on a little-endian host; reversing it
                        // puts the high byte at changeData[6] and the low byte at changeData[7].
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];
                        // This is always the first frame of the session, so it is sent with the
                        // notification arguments.
                        SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        // Setting the flag here makes every later frame in this session use the
                        // plain overload.
                        bRun = true;
                    }

                    //-------------------------------------------------------
                    // 1	Sun Start Time			min [0 - 144]
                    if (iStartIdx[0] != dlg.cmbSundayStartTime.SelectedIndex) // 콤보박스에서 바뀐 값만 적용
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        // The day frames use the same layout as the use-flag frame, but build the
                        // address from a ushort instead of writing the bytes directly.
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        // 0x10F is 271, which links to recent_data[71], the Sunday start the combo
                        // was loaded from. The start times run 0x10F-0x115 (Sun-Sat), the stop
                        // times 0x116-0x11C, and the day-use flags 0x11D-0x123.
                        addr = 0x10f;
                        // The bytes are written in reverse of GetBytes, so the frame holds the
                        // high byte first: 0x10F becomes 0x01, 0x0F.
                        arrayForCRC = BitConverter.GetBytes(addr);
                        // change endian
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];
                        // The cast to byte keeps only the low eight bits of the index, so the high
                        // value byte is always 0. For example, index 36 is sent as 0x00, 0x24.
                        useValue = (byte)dlg.cmbSundayStartTime.SelectedIndex;
                        // Reused scratch array; the value bytes are also swapped to high byte
                        // first.
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        // change endian
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];
                        // The CRC is computed only after all six header and value bytes are final,
                        // because it covers them.
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        // If the use flag already went out, this frame is sent plainly; otherwise
                        // it is the first frame and takes the notification arguments.
                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 2	Mon Start Time			min [0 - 144]
                    if (iStartIdx[1] != dlg.cmbMondayStartTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        // Monday start: 0x110 is 272, linked to recent_data[72]. Each following
                        // day adds one to the address.
                        addr = 0x110;
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];
                        useValue = (byte)dlg.cmbMondayStartTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 3	Tue Start Time			min [0 - 144]
                    if (iStartIdx[2] != dlg.cmbTuesdayStartTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x111;
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];
                        useValue = (byte)dlg.cmbTuesdayStartTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 4	Wed Start Time			min [0 - 144]
                    if (iStartIdx[3] != dlg.cmbWednsdayStartTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x112;
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];
                        useValue = (byte)dlg.cmbWednsdayStartTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 5	Thu_Start_Time		min [0 - 144]
                    if (iStartIdx[4] != dlg.cmbThursdayStartTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x113;
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];
                        useValue = (byte)dlg.cmbThursdayStartTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 6	Fri_Start_Time			min [0 - 144]
                    if (iStartIdx[5] != dlg.cmbFridayStartTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x114;
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];
                        useValue = (byte)dlg.cmbFridayStartTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 7	Sat_Start_Time		min [0 - 144]
                    if (iStartIdx[6] != dlg.cmbSaturdayStartTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x115;
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];
                        useValue = (byte)dlg.cmbSaturdayStartTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 8	Sun_Stop_Time			min [0 - 144]
                    if (iEndIdx[0] != dlg.cmbSundayEndTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        // Sunday stop: 0x116 is 278, linked to recent_data[78], the value loaded
                        // into cmbSundayEndTime.
                        addr = 0x116;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        useValue = (byte)dlg.cmbSundayEndTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 9	Mon_Stop_Time			min [0 - 144]
                    if (iEndIdx[1] != dlg.cmbMondayEndTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x117;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        useValue = (byte)dlg.cmbMondayEndTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 10	Tue_Stop_Time			min [0 - 144]
                    if (iEndIdx[2] != dlg.cmbTuesdayEndTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x118;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        useValue = (byte)dlg.cmbTuesdayEndTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 11	Wed_Stop_Time			min [0 - 144]
                    if (iEndIdx[3] != dlg.cmbWednsdayEndTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x119;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        useValue = (byte)dlg.cmbWednsdayEndTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 12	Thu_Stop_Time			min [0 - 144]
                    if (iEndIdx[4] != dlg.cmbThursdayEndTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x11A;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        useValue = (byte)dlg.cmbThursdayEndTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 13	Fri_Stop_Time			min [0 - 144]
                    if (iEndIdx[5] != dlg.cmbFridayEndTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x11B;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        useValue = (byte)dlg.cmbFridayEndTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 14	Sat_Stop_Time			min [0 - 144]
                    if (iEndIdx[6] != dlg.cmbSaturdayEndTime.SelectedIndex)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x11C;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        useValue = (byte)dlg.cmbSaturdayEndTime.SelectedIndex;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 15	Sun_Use		[미사용/사용]	0x0000 / 0x0001
                    if (bCheckUse[1] != (bool)dlg.chkSundayUse.IsChecked)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        // Sunday use: 0x11D is 285, linked to recent_data[85], the byte that set
                        // chkSundayUse when the dialog was loaded.
                        addr = 0x11D;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        if (dlg.chkSundayUse.IsChecked == true) useValue = 1;
                        else useValue = 0;
                        // useValue is 0 or 1, so after the swap the frame holds 0x00 and then 0x00
                        // or 0x01.
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 16	Mon_Use		[미사용/사용]	0x0000 / 0x0001
                    if (bCheckUse[2] != (bool)dlg.chkMondayUse.IsChecked)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x11E;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        if (dlg.chkMondayUse.IsChecked == true) useValue = 1;
                        else useValue = 0;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 17	Tue_Use		[미사용/사용]	0x0000 / 0x0001
                    if (bCheckUse[3] != (bool)dlg.chkTuesdayUse.IsChecked)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x11F;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        if (dlg.chkTuesdayUse.IsChecked == true) useValue = 1;
                        else useValue = 0;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 18	Wed_Use		[미사용/사용]	0x0000 / 0x0001
                    if (bCheckUse[4] != (bool)dlg.chkWednsdayUse.IsChecked)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x120;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        if (dlg.chkWednsdayUse.IsChecked == true) useValue = 1;
                        else useValue = 0;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 19	Thu_Use		[미사용/사용]	0x0000 / 0x0001
                    if (bCheckUse[5] != (bool)dlg.chkThursdayUse.IsChecked)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x121;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        if (dlg.chkThursdayUse.IsChecked == true) useValue = 1;
                        else useValue = 0;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 20	Fri_Use		[미사용/사용]	0x0000 / 0x0001
                    if (bCheckUse[6] != (bool)dlg.chkFridayUse.IsChecked)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        addr = 0x122;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        if (dlg.chkFridayUse.IsChecked == true) useValue = 1;
                        else useValue = 0;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }

                    // 21	Sat_Use		[미사용/사용]	0x0000 / 0x0001
                    if (bCheckUse[7] != (bool)dlg.chkSaturdayUse.IsChecked)
                    {
                        // Change Make!
                        changeData = new byte[6 + 2];
                        changeData[0] = controller.ID;
                        changeData[1] = 6;
                        // Saturday use closes the sequence: 0x123 is 291, linked to
                        // recent_data[91].
                        addr = 0x123;
                        // register
                        arrayForCRC = BitConverter.GetBytes(addr);
                        changeData[2] = arrayForCRC[1];
                        changeData[3] = arrayForCRC[0];

                        // start value
                        if (dlg.chkSaturdayUse.IsChecked == true) useValue = 1;
                        else useValue = 0;
                        arrayForCRC = BitConverter.GetBytes(useValue);
                        changeData[4] = arrayForCRC[1];
                        changeData[5] = arrayForCRC[0];

                        // crc
                        crc = Util.CRC.GetCRC16(changeData, 6);
                        arrayForCRC = BitConverter.GetBytes(crc);
                        Array.Reverse(arrayForCRC);
                        changeData[6] = arrayForCRC[0];
                        changeData[7] = arrayForCRC[1];

                        // This is the last possible frame; if no field changed, bRun stays false
                        // and no command or notice is sent at all.
                        if (bRun == true) SetCommandForController(changeData, changeData.Length);
                        else SetCommandForController(changeData, changeData.Length, changeIndex, inform);
                        bRun = true;
                    }
                }
            }
        }
    }
}
