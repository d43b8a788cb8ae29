/*
 * Drives the detail view for one HVAC controller. UpdateUI decodes a raw status buffer into text
 * blocks, LED images, ON/OFF border styles and an eight-line real-time chart. The click handlers
 * open setup dialogs, or build write frames that send new values back to the controller. Init
 * builds the chart series, caches the border styles and starts a one-second timer; UpdateUI sets
 * the two stop flags that the timer reads to blink the stop labels. Chart points and border styles
 * are changed only through Dispatcher.BeginInvoke, so that work runs on the element's own thread.
 * The setup handlers take their current values from controller.recent_data, not from the buffer
 * passed to UpdateUI.
 */
using Common;
using Facilities;
using System;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using XProtocol.SetupWindows;

using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470C3H8HU3V101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470C3H8HU3V101 : BaseDetailView
    {
        #region DataSourceClass
        /// <summary>
        /// Eight point lists, one per chart line, filled together by UpdateRealtimeGraphCall in the
        /// order Init registers them: room temperature and humidity, then the outdoor, exhaust and
        /// mix temperature/humidity pairs. Each list stays in date order, because points are only
        /// appended at the end and only removed from the front.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8;

        /// <summary>
        /// Line colours, indexed like the eight point lists; Init fills all eight entries and gives
        /// entry i to the series built from list i+1.
        /// </summary>
        private Color[] rt_colors = null;

        #region Interop for HVAC
        //HVAC
        private Style hvacOnStyle = null;
        /// <summary>
        /// Border styles looked up by key in Init and swapped by SetHVACStateCall. The 'as Style'
        /// lookups leave a field null when the key is missing or holds another type, and
        /// SetHVACStateCall would then assign null to the border's Style.
        /// </summary>
        private Style hvacOffStyle = null;
        #endregion

        #region Stop Flicker
        // H/A ON 상태에서 ON ON  or OFF OFF이면 스탑상태라고 인식
        // 1초간 2Hz 정보 표출후 빨강으로 노멀은 검정으로 알려줌

        private bool bHaronStop = false;
        /// <summary>
        /// Stop flags written by UpdateUI on every buffer and read by stopFlickerTimer_Tick.
        /// UpdateUI resets each one to false before its check, so a flag stays set only while the
        /// condition is present in the latest buffer.
        /// </summary>
        private bool bRemoteStop = false;

        /// <summary>
        /// Timer that blinks the two stop labels. Init starts it once, and the Loaded/Unloaded
        /// handlers start and stop it as the view enters and leaves the visual tree.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;
        #endregion
        #endregion

        /// <summary>
        /// Parameterless constructor: builds the XAML tree and runs the chart and timer setup, but
        /// never assigns controller or the header text.
        /// </summary>
        public DV_HVACDDC470C3H8HU3V101()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Constructor for a live controller. It shows controllerName in the header and stores ctrl
        /// for the setup, power and schedule handlers, which read controller.recent_data and
        /// controller.ID, then runs Init. InitializeComponent must come first, because
        /// UpdateTextBlock and Init both use named XAML elements.
        /// </summary>
        public DV_HVACDDC470C3H8HU3V101(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Shared setup for both constructors: builds the eight chart series, caches the two border
        /// styles and wires the blink timer. AddLineGraph is called without any check, so running
        /// this a second time would add another eight lines to realtimePlotter.
        /// </summary>
        private void Init()
        {
            #region H/A
            // One colour per chart series, by index; the RGB bytes are fixed literals.
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(0xFF, 0x00, 0x00);
            rt_colors[1] = Color.FromRgb(0x00, 0xFF, 0x36);
            rt_colors[2] = Color.FromRgb(0x2A, 0x00, 0xFF);
            rt_colors[3] = Color.FromRgb(0xA7, 0x96, 0xFF);
            rt_colors[4] = Color.FromRgb(0x4B, 0x5F, 0x5F);
            rt_colors[5] = Color.FromRgb(0x5A, 0xAA, 0x6B);
            rt_colors[6] = Color.FromRgb(0xFF, 0xBA, 0x00);
            rt_colors[7] = Color.FromRgb(0x78, 0x58, 0x00);

            // Empty lists that each become the data of one chart line below, so they must exist
            // before AddLineGraph is called.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Adds one line per list, with width 2 and a localized legend name. This order fixes
            // which colour and legend name belong to each of the eight values that
            // UpdateRealtimeGraphCall appends.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("oa_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("ea_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("ea_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("mix_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("mix_humi"));

            // Places the legend against the plot's right edge.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            #region HVAC
            //HVAC
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            // Both styles must resolve from the resources; otherwise SetHVACStateCall assigns null
            // for that state.
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;
            #endregion

            #region StopFlicker
            // A DispatcherTimer created here belongs to the constructing thread's dispatcher, so
            // Tick runs on the UI thread and can set the visibility of txtHaronStop and
            // txtRemoteStop directly.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // One-second interval, and each tick flips a label's visibility. A stopped label is
            // therefore shown for one second and hidden for the next, a two-second cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Restarting on Loaded and stopping on Unloaded keeps the timer from ticking while the
            // view is out of the tree. The Start call above covers the time before the first
            // Loaded event.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            #endregion
            #endregion
        }

        /// <summary>
        /// Blinks each stop label while its flag is set and forces the label hidden once the flag
        /// clears. Hidden rather than Collapsed keeps the label's layout space, so nearby controls
        /// do not shift on every tick. Example: bHaronStop is true and the label is visible, so
        /// this tick hides it and the next tick shows it; when the flag turns false, the label is
        /// hidden at the next tick, at most one second later.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // STOP Flickering
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            // Same toggle for the remote stop label. It runs independently of the first, so both
            // labels can blink at the same time, not necessarily in phase.
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }




        /// <summary>
        /// Wraps a point list as a chart data source: X is the point's Date converted to the date
        /// axis's numeric scale, and Y is its Rate. Each of the eight lines in Init gets its own
        /// source built here.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The mapping lambdas capture dateAxis and run when the chart reads points, not when
            // the source is created.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Decodes one status buffer and refreshes every live and setup field it covers. Values sit
        /// at fixed offsets. Two-byte values are stored high byte first and rebuilt through the
        /// two-element reverse array. Only null and empty buffers are rejected. If a buffer ends
        /// before the highest direct offset read, data[236], an IndexOutOfRangeException is raised
        /// partway through, after the earlier fields have already been updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or zero-length buffer leaves every field as it was; no other length check
            // follows.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Scratch pair reused for every big-endian value. Element 0 takes the low byte (the
            // higher buffer index) and element 1 the high byte, which is the order BitConverter
            // reads on a little-endian host such as x86/x64 Windows.
            byte[] reverse = new byte[2];

            #region temp current, set 값 및 출력
            // The current readings are kept as doubles because they feed the chart at the end. A
            // sensor whose text shows '-' still passes its decoded number to the chart.
            double temper_cur = 0.0;
            double humid_cur = 0.0;
            double outdoor_temper_cur = 0.0;
            double outdoor_humid_cur = 0.0;
            double exhaust_temper_cur = 0.0;
            double exhaust_humid_cur = 0.0;
            double mix_temp_cur = 0.0;
            double mix_humid_cur = 0.0;

            string curCoolingStep = string.Empty;
            string curCoolingAlternation = string.Empty;

            string curHeatingStep = string.Empty;
            string curHeatingAlternation = string.Empty;

            string curHumidStep = string.Empty;
            string curDehumidStep = string.Empty;
            #endregion

            #region temp to string
            string strTemper = string.Empty;
            string strHumid = string.Empty;
            string strOuterTemper = string.Empty;
            string strOuterHumid = string.Empty;
            string strExhaustTemper = string.Empty;
            string strExhaustHumid = string.Empty;
            string strMixTemper = string.Empty;
            string strMixHumid = string.Empty;

            string strAO1 = string.Empty;
            string strAO2 = string.Empty;
            string strAO3 = string.Empty;
            string strAO4 = string.Empty;

            string strAI1 = string.Empty;
            string strAI2 = string.Empty;
            string strAI3 = string.Empty;
            string strAI4 = string.Empty;

            string strCoolingStep = string.Empty;
            string strHeatingStep = string.Empty;
            string strHumiStep = string.Empty;
            string strComp1AccumTime = string.Empty;
            string strComp2AccumTime = string.Empty;
            string strComp3AccumTime = string.Empty;
            string strHumi1AccumTime = string.Empty;
            string strHumi2AccumTime = string.Empty;
            string strHeating1AccumTime = string.Empty;
            string strHeating2AccumTime = string.Empty;
            string strHeating3AccumTime = string.Empty;
            string strHeating4AccumTime = string.Empty;
            string strHeating5AccumTime = string.Empty;
            string strHeating6AccumTime = string.Empty;
            string strHeating7AccumTime = string.Empty;
            string strHeating8AccumTime = string.Empty;

            string strSetupTemper = string.Empty;
            string strSetupHumid = string.Empty;
            string strSetupCoolingDeviation = string.Empty;
            string strSetupHeatingDeviation = string.Empty;
            string strSetupHumidifyDeviation = string.Empty;
            string strSetupDehumidifyDeviation = string.Empty;
            string strSetupOADamper = string.Empty;
            string strSetupEADamper = string.Empty;
            string strSetupRADamper = string.Empty;
            string strSetupSADamper = string.Empty;

            string strPowerReturn = string.Empty;
            string strStopDelay = string.Empty;
            string strCoolingDelay = string.Empty;
            string strHeatingDelay = string.Empty;
            string strHumidDelay = string.Empty;
            string strPumpDown = string.Empty;
            string strHighTempAlarm = string.Empty;
            string strLowTempAlarm = string.Empty;
            string strHighHumidAlarm = string.Empty;
            string strLowHumidAlarm = string.Empty;
            string strDeHumidStopTemp = string.Empty;
            string strHumidStep = string.Empty;

            string strCoolingAlternation = string.Empty;
            string strHeatingAlternation = string.Empty;
            string strHumidAlternation = string.Empty;
            string strDehumidAlternation = string.Empty;

            string strCoolingHumid = string.Empty;
            string strSFAlarm = string.Empty;
            string strRFAlarm = string.Empty;
            string strCompAlarm = string.Empty;
            string strHeatingAlarm = string.Empty;
            string strHumidAlarm = string.Empty;
            string strLeakAlarm = string.Empty;
            string strDPAlarm = string.Empty;
            string strHalonAlarm = string.Empty;
            string strRemoteAlarm = string.Empty;

            string strAO1Output = string.Empty;
            string strAO2Output = string.Empty;
            string strAO3Output = string.Empty;
            string strAO4Output = string.Empty;

            string strAO1Correction = string.Empty;
            string strAO2Correction = string.Empty;
            string strAO3Correction = string.Empty;
            string strAO4Correction = string.Empty;

            string strAI1Input = string.Empty;
            string strAI2Input = string.Empty;
            string strAI3Input = string.Empty;
            string strAI4Input = string.Empty;

            string strTempCorrection = string.Empty;
            string strHumidCorrection = string.Empty;

            string strTempLowerLimit = string.Empty;
            string strTempUpperLimit = string.Empty;
            string strHumidLowerLimit = string.Empty;
            string strHumidUpperLimit = string.Empty;

            string strOutdoorSensor = string.Empty;
            string strExhaustSensor = string.Empty;
            string strMixSensor = string.Empty;

            string strOutdoorTempCorr = string.Empty;
            string strOutdoorHumidCorr = string.Empty;
            string strExhaustTempCorr = string.Empty;
            string strExhaustHumidCorr = string.Empty;
            string strMixTempCorr = string.Empty;
            string strMixHumidCorr = string.Empty;

            string strAI1SensorCorrection = string.Empty;
            string strAI2SensorCorrection = string.Empty;
            string strAI3SensorCorrection = string.Empty;
            string strAI4SensorCorrection = string.Empty;
            #endregion

            #region HVAC
            // 출력LED는 이미 시스템 상태에 따라 나오는 값이라 쓸필요 없지만
            // FAN-SOL-COMP등 세부적인 Output정보는 보여줘야한다.

            #region System Out
            SetLEDForSystem(data[18], 0x01, imgOutputSupplyFan);
            // Each bit of data[18] lights one output LED: 0x01 supply fan, 0x02 return fan, then
            // the solenoid/compressor pairs 0x04/0x08, 0x10/0x20 and 0x40/0x80. Example: data[18]
            // = 0x0B (0000 1011) lights the supply fan, the return fan and compressor 1 only.
            SetLEDForSystem(data[18], 0x02, imgOutputReturnFan);
            SetLEDForSystem(data[18], 0x04, imgOutputSol1);
            SetLEDForSystem(data[18], 0x08, imgOutputComp1);
            SetLEDForSystem(data[18], 0x10, imgOutputSol2);
            SetLEDForSystem(data[18], 0x20, imgOutputComp2);
            SetLEDForSystem(data[18], 0x40, imgOutputSol3);
            SetLEDForSystem(data[18], 0x80, imgOutputComp3);

            // data[20] holds one bit per heater, from 0x01 for heater 1 up to 0x80 for heater 8.
            SetLEDForSystem(data[20], 0x01, imgOutputHeater1);
            SetLEDForSystem(data[20], 0x02, imgOutputHeater2);
            SetLEDForSystem(data[20], 0x04, imgOutputHeater3);
            SetLEDForSystem(data[20], 0x08, imgOutputHeater4);
            SetLEDForSystem(data[20], 0x10, imgOutputHeater5);
            SetLEDForSystem(data[20], 0x20, imgOutputHeater6);
            SetLEDForSystem(data[20], 0x40, imgOutputHeater7);
            SetLEDForSystem(data[20], 0x80, imgOutputHeater8);

            // Only the three lowest bits of data[22] drive LEDs; its upper five bits are not shown
            // by this view.
            SetLEDForSystem(data[22], 0x01, imgOutputHumi1);
            SetLEDForSystem(data[22], 0x02, imgOutputHumi2);
            SetLEDForSystem(data[22], 0x04, imgOutputHumi3);

            #endregion

            #region H/A Remote Stop Set Check
            // data[28].0   : haron stop
            //       .1     : remote stop
            // data[187].4  : hAlm
            // data[187].5  : RemoteAlarm
            // data[216] : HalonDelay
            // data[218] : RemoteDelay
            // stop 체크 
            bHaronStop = false;
            // The halon stop check runs only when data[216] is non-zero; that byte is the low byte
            // of the halon alarm delay decoded further down. Inside, a stop is flagged when the
            // status bit data[28] & 0x01 equals the alarm bit data[187] & 0x10. Example: data[28]
            // = 0x01 and data[187] = 0x10 makes both true, so it is a stop; data[28] = 0x01 and
            // data[187] = 0x00 makes them differ, so it is not.
            if (data[216] != 0)
            {
                bool alm = (data[187] & 0x10) > 0;
                bool st = (data[28] & 0x01) > 0;
                if (st == alm)
                    bHaronStop = true;
            }

            bRemoteStop = false;
            // The remote stop uses the same rule with data[218], the low byte of the remote alarm
            // delay, status bit 0x02 of data[28] and alarm bit 0x20 of data[187]. Both flags were
            // reset just before, so a zero delay byte always leaves its flag false.
            if (data[218] != 0)
            {
                bool alm = (data[187] & 0x20) > 0;
                bool st = (data[28] & 0x02) > 0;
                if (st == alm)
                    bRemoteStop = true;
            }

            #endregion

            #region temp humid

            #region HVAC temper, humid current, set
            // Room temperature is a signed 16-bit value in tenths of a degree, built from data[29]
            // (high byte) and data[30] (low byte). Example: 0x00, 0xFB gives 251, shown as 25.1℃;
            // 0xFF, 0x9C gives -100, shown as -10.0℃. F1 always prints one decimal.
            reverse[0] = data[30];
            reverse[1] = data[29];
            short t_temper_cur_s = BitConverter.ToInt16(reverse, 0);
            temper_cur = t_temper_cur_s * 0.1;
            strTemper = string.Format("{0:F1}℃", temper_cur);
            UpdateTextBlock(curTemper, strTemper);

            reverse[0] = data[32];
            reverse[1] = data[31];
            // Humidity is read as unsigned tenths, so it never shows as negative: 0x02, 0x58 gives
            // 600, shown as 60.0%.
            ushort t_humid_cur = BitConverter.ToUInt16(reverse, 0);
            humid_cur = t_humid_cur * 0.1;
            strHumid = string.Format("{0:F1}%", humid_cur);
            UpdateTextBlock(curHumid, strHumid);

            reverse[0] = data[34];
            reverse[1] = data[33];
            // AO1–AO4 readings are whole percent with no scaling, taken from the consecutive pairs
            // 33/34 to 39/40. Example: 0x00, 0x32 is shown as '50%'.
            ushort t_ao1 = BitConverter.ToUInt16(reverse, 0);
            strAO1 = Convert.ToString(t_ao1) + "%";
            UpdateTextBlock(txtAO1, strAO1);

            reverse[0] = data[36];
            reverse[1] = data[35];
            ushort t_ao2 = BitConverter.ToUInt16(reverse, 0);
            strAO2 = Convert.ToString(t_ao2) + "%";
            UpdateTextBlock(txtAO2, strAO2);

            reverse[0] = data[38];
            reverse[1] = data[37];
            ushort t_ao3 = BitConverter.ToUInt16(reverse, 0);
            strAO3 = Convert.ToString(t_ao3) + "%";
            UpdateTextBlock(txtAO3, strAO3);

            reverse[0] = data[40];
            reverse[1] = data[39];
            ushort t_ao4 = BitConverter.ToUInt16(reverse, 0);
            strAO4 = Convert.ToString(t_ao4) + "%";
            UpdateTextBlock(txtAO4, strAO4);

            reverse[0] = data[44];
            reverse[1] = data[43];
            // AI inputs are signed tenths, and the unit depends on the input type read at register
            // 351. Type 0 shows the 'unused' text, type 1 appends ℃, and any other value, not only
            // 2, appends bar. Convert.ToString prints the double without a fixed decimal count,
            // unlike the F1 format used for the room readings.
            short t_ai1 = BitConverter.ToInt16(reverse, 0);
            double ai1 = t_ai1 * 0.1;
            ushort ai1_type = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);
            if (ai1_type == 0)
                strAI1 = Res2Str("unused");
            else if (ai1_type == 1)
                strAI1 = Convert.ToString(ai1) + "℃";
            else
                strAI1 = Convert.ToString(ai1) + "bar";
            UpdateTextBlock(txtAI1, strAI1);

            reverse[0] = data[46];
            reverse[1] = data[45];
            short t_ai2 = BitConverter.ToInt16(reverse, 0);
            double ai2 = t_ai2 * 0.1;
            ushort ai2_type = Util.CalAddress.mGetConverterAddrToUInt16(data, 352);
            if (ai2_type == 0)
                strAI2 = Res2Str("unused");
            else if (ai2_type == 1)
                strAI2 = Convert.ToString(ai2) + "℃";
            else
                strAI2 = Convert.ToString(ai2) + "bar";
            UpdateTextBlock(txtAI2, strAI2);

            reverse[0] = data[48];
            reverse[1] = data[47];
            short t_ai3 = BitConverter.ToInt16(reverse, 0);
            double ai3 = t_ai3 * 0.1;
            ushort ai3_type = Util.CalAddress.mGetConverterAddrToUInt16(data, 353);
            if (ai3_type == 0)
                strAI3 = Res2Str("unused");
            else if (ai3_type == 1)
                strAI3 = Convert.ToString(ai3) + "℃";
            else
                strAI3 = Convert.ToString(ai3) + "bar";
            UpdateTextBlock(txtAI3, strAI3);

            reverse[0] = data[50];
            reverse[1] = data[49];
            short t_ai4 = BitConverter.ToInt16(reverse, 0);
            double ai4 = t_ai4 * 0.1;
            ushort ai4_type = Util.CalAddress.mGetConverterAddrToUInt16(data, 354);
            if (ai4_type == 0)
                strAI4 = Res2Str("unused");
            else if (ai4_type == 1)
                strAI4 = Convert.ToString(ai4) + "℃";
            else
                strAI4 = Convert.ToString(ai4) + "bar";
            UpdateTextBlock(txtAI4, strAI4);

            reverse[0] = data[56];
            reverse[1] = data[55];
            // Current step counters are plain unsigned counts followed by the localized 'step'
            // text: dehumidify at 55/56, then cooling, heating and humidify at the next three
            // pairs.
            ushort t_dh = BitConverter.ToUInt16(reverse, 0);
            curDehumidStep = Convert.ToString(t_dh) + Res2Str("step");
            UpdateTextBlock(txtDehumiStep, curDehumidStep);

            reverse[0] = data[58];
            reverse[1] = data[57];
            ushort t_cooling = BitConverter.ToUInt16(reverse, 0);
            curCoolingStep = Convert.ToString(t_cooling) + Res2Str("step");
            UpdateTextBlock(txtCoolingStep, curCoolingStep);

            reverse[0] = data[60];
            reverse[1] = data[59];
            ushort t_heating = BitConverter.ToUInt16(reverse, 0);
            curHeatingStep = Convert.ToString(t_heating) + Res2Str("step");
            UpdateTextBlock(txtHeatingStep, curHeatingStep);

            reverse[0] = data[62];
            reverse[1] = data[61];
            ushort t_humidi = BitConverter.ToUInt16(reverse, 0);
            curHumidStep = Convert.ToString(t_humidi) + Res2Str("step");
            UpdateTextBlock(txtHumiStep, curHumidStep);

            #endregion

            #region Outdoor sensor
            reverse[0] = data[64];
            reverse[1] = data[63];
            short t_outdoor_temper_cur_s = BitConverter.ToInt16(reverse, 0);
            outdoor_temper_cur = t_outdoor_temper_cur_s * 0.1;
            // Outdoor readings show '-' when register 355 is 0, and the value whenever it is
            // non-zero. The same register is read again for humidity and for the used/unused text
            // in the setup panel.
            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 355) == 0)
                strOuterTemper = "-";
            else
                strOuterTemper = outdoor_temper_cur.ToString() + "℃";
            UpdateTextBlock(curOutdoorTemper, strOuterTemper);

            reverse[0] = data[66];
            reverse[1] = data[65];
            ushort t_outdoor_humid_cur = BitConverter.ToUInt16(reverse, 0);
            outdoor_humid_cur = t_outdoor_humid_cur * 0.1;
            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 355) == 0)
                strOuterHumid = "-";
            else
                strOuterHumid = outdoor_humid_cur.ToString() + "%";

            UpdateTextBlock(curOutdoorHumi, strOuterHumid);
            #endregion

            #region Exhaust Sensor
            reverse[0] = data[68];
            reverse[1] = data[67];
            short t_exhaust_temper_cur_s = BitConverter.ToInt16(reverse, 0);
            // The exhaust and mix pairs follow the same pattern, with registers 356 and 357
            // deciding whether '-' is shown.
            exhaust_temper_cur = t_exhaust_temper_cur_s * 0.1;
            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 356) == 0)
                strExhaustTemper = "-";
            else
                strExhaustTemper = exhaust_temper_cur.ToString() + "℃";
            UpdateTextBlock(curExhaustTemper, strExhaustTemper);

            reverse[0] = data[70];
            reverse[1] = data[69];
            ushort t_exhaust_humid_cur = BitConverter.ToUInt16(reverse, 0);
            exhaust_humid_cur = t_exhaust_humid_cur * 0.1;
            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 356) == 0)
                strExhaustHumid = "-";
            else
                strExhaustHumid = exhaust_humid_cur.ToString() + "%";
            UpdateTextBlock(curExhaustHumi, strExhaustHumid);
            #endregion

            #region Mix sensor
            reverse[0] = data[72];
            reverse[1] = data[71];
            short t_mix_temp_cur = BitConverter.ToInt16(reverse, 0);
            mix_temp_cur = t_mix_temp_cur * 0.1;
            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 357) == 0)
                strMixTemper = "-";
            else
                strMixTemper = mix_temp_cur.ToString() + "℃";
            UpdateTextBlock(curMixedTemper, strMixTemper);

            reverse[0] = data[74];
            reverse[1] = data[73];
            ushort t_mix_humid_cur = BitConverter.ToUInt16(reverse, 0);
            mix_humid_cur = t_mix_humid_cur * 0.1;
            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 357) == 0)
                strMixHumid = "-";
            else
                strMixHumid = mix_humid_cur.ToString() + "%";
            UpdateTextBlock(curMixedHumi, strMixHumid);
            #endregion

            #endregion
            #region Power, On/Off
            // data[92] carries the run state. Bit 0x01 goes to the power button image through mask
            // 1. Bits 0x02, 0x04, 0x08 and 0x10 choose the ON or OFF style for the cooling,
            // heating, humidify and dehumidify borders. Example: 0x05 shows the unit powered with
            // heating ON and the other three OFF.
            SetImagePowerButton(imgPower, data[92], 1);

            if ((data[92] & 0x02) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((data[92] & 0x04) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((data[92] & 0x08) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((data[92] & 0x10) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);
            #endregion

            #region AlarmWarning
            // 바이트는 96 95 94 93 순으로 표기
            SetLEDForWarning(data[94], 0x01, imgWarnSupplyFan);
            // Warning LEDs come from four bytes. In data[94], 0x01 and 0x02 are the fans, 0x04 is
            // heater 2, and 0x10 to 0x80 are the four AI sensor faults in order. Bit 0x08 of
            // data[94] and bit 0x02 of data[95] have no LED here.
            SetLEDForWarning(data[94], 0x02, imgWarnReturnFan);
            SetLEDForWarning(data[94], 0x04, imgWarnHeater2);
            SetLEDForWarning(data[94], 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(data[94], 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(data[94], 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(data[94], 0x80, imgWarnAI4Sensor);

            // data[93]: temperature sensor, humidity sensor, compressors 1–4, heater and
            // humidifier, one bit each from 0x01 upward.
            SetLEDForWarning(data[93], 0x01, imgWarnTemperSensor);
            SetLEDForWarning(data[93], 0x02, imgWarnHumiSensor);
            SetLEDForWarning(data[93], 0x04, imgWarnComp1);
            SetLEDForWarning(data[93], 0x08, imgWarnComp2);
            SetLEDForWarning(data[93], 0x10, imgWarnComp3);
            SetLEDForWarning(data[93], 0x20, imgWarnComp4);
            SetLEDForWarning(data[93], 0x40, imgWarnHeater);
            SetLEDForWarning(data[93], 0x80, imgWarnHumidifier);

            // data[96]: water leak, water level, the low/high temperature and humidity alarms, and
            // water supply, one bit each.
            SetLEDForWarning(data[96], 0x01, imgWarnWaterLeak);
            SetLEDForWarning(data[96], 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(data[96], 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(data[96], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[96], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[96], 0x20, imgWarnLowHumi);
            SetLEDForWarning(data[96], 0x40, imgWarnHighHumi);
            SetLEDForWarning(data[96], 0x80, imgWarnWaterSupply);

            // data[95]: differential pressure on 0x01, then the outdoor, exhaust and mixed sensor
            // faults as temperature/humidity pairs from 0x04 to 0x80.
            SetLEDForWarning(data[95], 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(data[95], 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[95], 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[95], 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[95], 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[95], 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[95], 0x80, imgWarnMixedHumiSensor);
            #endregion

            #region Getting data(temper, humid set, delay time)
            // The setpoint for address 0x0103 (decimal 259) sits at data[121]/[122]. The same
            // layout, with address A at bytes (A − 200) × 2 + 3 and the byte after it, also places
            // the delay, step, alarm and alarm-delay pairs below. Example: 0x00F8 = 248 lands at
            // data[99]/[100]. Temperature is signed tenths here and humidity unsigned tenths.
            reverse[0] = data[122];
            reverse[1] = data[121];
            short t_temper_set_s = BitConverter.ToInt16(reverse, 0);
            double temper_set = t_temper_set_s * 0.1;
            strSetupTemper = temper_set.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, strSetupTemper);

            reverse[0] = data[124];
            reverse[1] = data[123];
            ushort t_humid_set = BitConverter.ToUInt16(reverse, 0);
            double humid_set = t_humid_set * 0.1;
            strSetupHumid = humid_set.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, strSetupHumid);

            // Each deviation is read from a single byte in tenths, so it ranges from 0.0 to 25.5;
            // only the low byte of its pair is used. Example: data[126] = 15 is shown as 1.5℃.
            double cooling_dev = data[126] * 0.1;
            strSetupCoolingDeviation = cooling_dev.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, strSetupCoolingDeviation);

            double heating_dev = data[128] * 0.1;
            strSetupHeatingDeviation = heating_dev.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, strSetupHeatingDeviation);

            double humidify_dev = data[130] * 0.1;
            strSetupHumidifyDeviation = humidify_dev.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, strSetupHumidifyDeviation);

            double dehumidfiy_dev = data[132] * 0.1;
            strSetupDehumidifyDeviation = dehumidfiy_dev.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, strSetupDehumidifyDeviation);

            // Compressor Up/Down Time
            reverse[0] = data[232];
            // Compressor run hours are unsigned 16-bit counts from the pairs 231/232 to 235/236,
            // shown as whole numbers followed by the localized 'hours' text. Example: 0x01, 0x2C
            // is shown as 300.
            reverse[1] = data[231];
            ushort t_comp1 = BitConverter.ToUInt16(reverse, 0);
            strComp1AccumTime = Convert.ToString(t_comp1) + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, strComp1AccumTime);

            reverse[0] = data[234];
            reverse[1] = data[233];
            ushort t_comp2 = BitConverter.ToUInt16(reverse, 0);
            strComp2AccumTime = Convert.ToString(t_comp2) + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, strComp2AccumTime);

            reverse[0] = data[236];
            reverse[1] = data[235];
            ushort t_comp3 = BitConverter.ToUInt16(reverse, 0);
            strComp3AccumTime = Convert.ToString(t_comp3) + Res2Str("hours");
            UpdateTextBlock(txtComp3AccumTime, strComp3AccumTime);

            // Heater, Humidifier Up/Down Time
            ushort heat1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            // Run hours for heaters 1–8 and humidifiers 1–2 are read by register index, 317 to
            // 326, through the shared address helper rather than by byte offset, and use the same
            // number-plus-'hours' format.
            strHeating1AccumTime = string.Format("{0}{1}", heat1, Res2Str("hours"));
            UpdateTextBlock(txtHeating1AccumTime, strHeating1AccumTime);

            ushort heat2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            strHeating2AccumTime = string.Format("{0}{1}", heat2, Res2Str("hours"));
            UpdateTextBlock(txtHeating2AccumTime, strHeating2AccumTime);

            ushort heat3 = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            strHeating3AccumTime = string.Format("{0}{1}", heat3, Res2Str("hours"));
            UpdateTextBlock(txtHeating3AccumTime, strHeating3AccumTime);

            ushort heat4 = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            strHeating4AccumTime = string.Format("{0}{1}", heat4, Res2Str("hours"));
            UpdateTextBlock(txtHeating4AccumTime, strHeating4AccumTime);

            ushort heat5 = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            strHeating5AccumTime = string.Format("{0}{1}", heat5, Res2Str("hours"));
            UpdateTextBlock(txtHeating5AccumTime, strHeating5AccumTime);

            ushort heat6 = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            strHeating6AccumTime = string.Format("{0}{1}", heat6, Res2Str("hours"));
            UpdateTextBlock(txtHeating6AccumTime, strHeating6AccumTime);

            ushort heat7 = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            strHeating7AccumTime = string.Format("{0}{1}", heat7, Res2Str("hours"));
            UpdateTextBlock(txtHeating7AccumTime, strHeating7AccumTime);

            ushort heat8 = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            strHeating8AccumTime = string.Format("{0}{1}", heat8, Res2Str("hours"));
            UpdateTextBlock(txtHeating8AccumTime, strHeating8AccumTime);

            ushort hu1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 325);
            strHumi1AccumTime = string.Format("{0}{1}", hu1, Res2Str("hours"));
            UpdateTextBlock(txtHumi1AccumTime, strHumi1AccumTime);

            ushort hu2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
            strHumi2AccumTime = string.Format("{0}{1}", hu2, Res2Str("hours"));
            UpdateTextBlock(txtHumi2AccumTime, strHumi2AccumTime);
            #endregion

            #region Using structure data
            string tail = string.Empty;

            // The delay settings share one pattern. An unsigned pair of 0 prints the localized
            // 'unused' text alone; any other value prints the number plus the 'sec' text. tail is
            // set in both branches, so no suffix carries over from one field to the next. Example:
            // data[99..100] = 0x00, 0x1E is shown as 30 plus the seconds text.
            reverse[0] = data[100];
            reverse[1] = data[99];
            ushort power_return = BitConverter.ToUInt16(reverse, 0);
            if (power_return == 0)
            {
                strPowerReturn = Res2Str("unused");
                tail = "";
            }
            else
            {
                strPowerReturn = Convert.ToString(power_return);
                tail = Res2Str("sec");
            }
            strPowerReturn += tail;
            UpdateTextBlock(txtSetupPowerReturn, strPowerReturn);

            reverse[0] = data[102];
            reverse[1] = data[101];
            ushort stop_delay = BitConverter.ToUInt16(reverse, 0);
            if (stop_delay == 0)
            {
                strStopDelay = Res2Str("unused");
                tail = "";
            }
            else
            {
                strStopDelay = Convert.ToString(stop_delay);
                tail = Res2Str("sec");
            }
            strStopDelay += tail;
            UpdateTextBlock(txtSetupStopDelay, strStopDelay);

            reverse[0] = data[104];
            reverse[1] = data[103];
            ushort cooling_delay = BitConverter.ToUInt16(reverse, 0);
            if (cooling_delay == 0)
            {
                strCoolingDelay = Res2Str("unused");
                tail = "";
            }
            else
            {
                strCoolingDelay = Convert.ToString(cooling_delay);
                tail = Res2Str("sec");
            }
            strCoolingDelay += tail;
            UpdateTextBlock(txtSetupCoolingDelay, strCoolingDelay);

            reverse[0] = data[106];
            reverse[1] = data[105];
            ushort heating_delay = BitConverter.ToUInt16(reverse, 0);
            if (heating_delay == 0)
            {
                strHeatingDelay = Res2Str("unused");
                tail = "";
            }
            else
            {
                strHeatingDelay = Convert.ToString(heating_delay);
                tail = Res2Str("sec");
            }
            strHeatingDelay += tail;
            UpdateTextBlock(txtSetupHeatingDelay, strHeatingDelay);

            reverse[0] = data[108];
            reverse[1] = data[107];
            ushort humid_delay = BitConverter.ToUInt16(reverse, 0);
            if (humid_delay == 0)
            {
                strHumidDelay = Res2Str("unused");
                tail = "";
            }
            else
            {
                strHumidDelay = Convert.ToString(humid_delay);
                tail = Res2Str("sec");
            }
            strHumidDelay += tail;
            UpdateTextBlock(txtSetupHumidDelay, strHumidDelay);

            reverse[0] = data[110];
            reverse[1] = data[109];
            ushort pump_down = BitConverter.ToUInt16(reverse, 0);
            if (pump_down == 0)
            {
                strPumpDown = Res2Str("unused");
                tail = "";
            }
            else
            {
                strPumpDown = Convert.ToString(pump_down);
                tail = Res2Str("sec");
            }
            strPumpDown += tail;
            UpdateTextBlock(txtSetupPumpDown, strPumpDown);

            // Temperature alarm limits are signed tenths, with -201 reserved as the 'unused'
            // marker, so -20.1℃ can never be shown as a limit. Example: 0xFF, 0x37 is -201 and
            // shows 'unused'; 0x02, 0x58 is 600 and shows 60 with ℃.
            reverse[0] = data[112];
            reverse[1] = data[111];
            short high_temp_alarm = BitConverter.ToInt16(reverse, 0);
            if (high_temp_alarm == -201)
            {
                strHighTempAlarm = Res2Str("unused");
                tail = "";
            }
            else
            {
                double temper = high_temp_alarm * 0.1;
                strHighTempAlarm = temper.ToString();
                tail = "℃";
            }
            strHighTempAlarm += tail;
            UpdateTextBlock(txtSetupHighTempAlarm, strHighTempAlarm);

            reverse[0] = data[114];
            reverse[1] = data[113];
            short low_temp_alarm = BitConverter.ToInt16(reverse, 0);
            if (low_temp_alarm == -201)
            {
                strLowTempAlarm = Res2Str("unused");
                tail = "";
            }
            else
            {
                double temper = low_temp_alarm * 0.1;
                strLowTempAlarm = temper.ToString();
                tail = "℃";
            }
            strLowTempAlarm += tail;
            UpdateTextBlock(txtSetupLowTempAlarm, strLowTempAlarm);

            reverse[0] = data[116];
            reverse[1] = data[115];
            short high_humid_alarm = BitConverter.ToInt16(reverse, 0);
            // Humidity alarm limits use -1, the bytes 0xFF, 0xFF, as the 'unused' marker; every
            // other value is shown as tenths with '%'.
            if (high_humid_alarm == -1)
            {
                strHighHumidAlarm = Res2Str("unused");
                tail = "";
            }
            else
            {
                double temper = high_humid_alarm * 0.1;
                strHighHumidAlarm = temper.ToString();
                tail = "%";
            }
            strHighHumidAlarm += tail;
            UpdateTextBlock(txtSetupHighHumidAlarm, strHighHumidAlarm);

            reverse[0] = data[118];
            reverse[1] = data[117];
            short low_humid_alarm = BitConverter.ToInt16(reverse, 0);
            if (low_humid_alarm == -1)
            {
                strLowHumidAlarm = Res2Str("unused");
                tail = "";
            }
            else
            {
                double temper = low_humid_alarm * 0.1;
                strLowHumidAlarm = temper.ToString();
                tail = "%";
            }
            strLowHumidAlarm += tail;
            UpdateTextBlock(txtSetuplowHumidAlarm, strLowHumidAlarm);

            // The dehumidify stop temperature has no 'unused' marker on this path; it is always
            // shown as signed tenths followed by ℃.
            reverse[0] = data[120];
            reverse[1] = data[119];
            short dehumid_stop_temp = BitConverter.ToInt16(reverse, 0);
            double stop_temp = dehumid_stop_temp * 0.1;
            strDeHumidStopTemp = stop_temp.ToString() + "℃";
            UpdateTextBlock(txtSetupDeHumidStopTemp, strDeHumidStopTemp);



            // Cooling step setting: 0 is unused, 1–3 are shown as that number plus 'step', and 4
            // and 5 are the direct and inverse proportional texts. Any other value matches no
            // branch and leaves strCoolingStep empty, so the field is blanked.
            reverse[0] = data[134];
            reverse[1] = data[133];
            ushort t_cooling_pres = BitConverter.ToUInt16(reverse, 0);
            if (t_cooling_pres == 0)
                strCoolingStep = Res2Str("unused");
            else if (t_cooling_pres > 0 && t_cooling_pres < 4)
                strCoolingStep = t_cooling_pres.ToString() + Res2Str("step");
            else if (t_cooling_pres == 4)
                strCoolingStep = Res2Str("direct_prop");
            else if (t_cooling_pres == 5)
                strCoolingStep = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupCoolingStep, strCoolingStep);

            // Dehumidify alternation is one byte: 0 unused, 1 cooling, 2 heating. Any other value
            // blanks the field.
            if (data[136] == 0)
                strDehumidAlternation = Res2Str("unused");
            else if (data[136] == 1)
                strDehumidAlternation = Res2Str("cooling");
            else if (data[136] == 2)
                strDehumidAlternation = Res2Str("heating");
            UpdateTextBlock(txtSetupDehumidAlternation, strDehumidAlternation);

            reverse[0] = data[138];
            reverse[1] = data[137];
            ushort t_heating_pres = BitConverter.ToUInt16(reverse, 0);
            // Heating step uses a wider range: 1–8 are step counts, and 9 and 10 are the
            // proportional modes. Any value above 10 blanks the field.
            if (t_heating_pres == 0)
                strHeatingStep = Res2Str("unused");
            else if (t_heating_pres > 0 && t_heating_pres < 9)
                strHeatingStep = t_heating_pres.ToString() + Res2Str("step");
            else if (t_heating_pres == 9)
                strHeatingStep = Res2Str("direct_prop");
            else if (t_heating_pres == 10)
                strHeatingStep = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupHeatingStep, strHeatingStep);

            reverse[0] = data[140];
            reverse[1] = data[133];
            ushort t_humidifier_pres = BitConverter.ToUInt16(reverse, 0);
            // Humidifier step mapping: 1–3 are steps, 4 is direct and 5 is inverse; any value
            // above 5 blanks the field.
            if (t_humidifier_pres == 0)
            {
                strHumidStep = Res2Str("unused");
            }
            else if (t_humidifier_pres > 0 && t_humidifier_pres < 4)
            {
                strHumidStep = t_humidifier_pres.ToString() + Res2Str("step");
            }
            else if (t_humidifier_pres == 4)
            {
                strHumidStep = Res2Str("direct_prop");
            }
            else if (t_humidifier_pres == 5)
            {
                strHumidStep = Res2Str("inverse_prop");
            }
            UpdateTextBlock(txtSetupHumidStep, strHumidStep);

            // data[142]: 0 shows unused and 1 shows used; any other value blanks the field.
            if (data[142] == 0)
                strCoolingHumid = Res2Str("unused");
            else if (data[142] == 1)
                strCoolingHumid = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, strCoolingHumid);

            // Alarm delays start at pair 191/192: 0 shows 'unused', anything else shows seconds.
            // The pairs skip bytes 197–202 and 211–214, which this method does not display.
            reverse[0] = data[192];
            reverse[1] = data[191];
            ushort supply_fan = BitConverter.ToUInt16(reverse, 0);
            if (supply_fan == 0)
                strSFAlarm = Res2Str("unused");
            else
                strSFAlarm = string.Format("{0}{1}", supply_fan.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, strSFAlarm);

            reverse[0] = data[194];
            reverse[1] = data[193];
            ushort return_fan = BitConverter.ToUInt16(reverse, 0);
            if (return_fan == 0)
                strRFAlarm = Res2Str("unused");
            else
                strRFAlarm = string.Format("{0}{1}", return_fan.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, strRFAlarm);

            reverse[0] = data[196];
            reverse[1] = data[195];
            ushort comp = BitConverter.ToUInt16(reverse, 0);
            if (comp == 0)
                strCompAlarm = Res2Str("unused");
            else
                strCompAlarm = string.Format("{0}{1}", comp.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, strCompAlarm);

            reverse[0] = data[204];
            reverse[1] = data[203];
            ushort heating = BitConverter.ToUInt16(reverse, 0);
            if (heating == 0)
                strHeatingAlarm = Res2Str("unused");
            else
                strHeatingAlarm = string.Format("{0}{1}", heating.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, strHeatingAlarm);

            reverse[0] = data[206];
            reverse[1] = data[205];
            ushort humid = BitConverter.ToUInt16(reverse, 0);
            if (humid == 0)
                strHumidAlarm = Res2Str("unused");
            else
                strHumidAlarm = string.Format("{0}{1}", humid.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidAlarm, strHumidAlarm);

            reverse[0] = data[208];
            reverse[1] = data[207];
            ushort leak = BitConverter.ToUInt16(reverse, 0);
            if (leak == 0)
                strLeakAlarm = Res2Str("unused");
            else
                strLeakAlarm = string.Format("{0}{1}", leak.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupLeakAlarm, strLeakAlarm);

            reverse[0] = data[210];
            reverse[1] = data[209];
            ushort dp = BitConverter.ToUInt16(reverse, 0);
            if (dp == 0)
                strDPAlarm = Res2Str("unused");
            else
                strDPAlarm = string.Format("{0}{1}", dp.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, strDPAlarm);

            // The halon and remote alarm delays reuse bytes 216 and 218, which also gate the stop
            // checks near the top of this method.
            reverse[0] = data[216];
            reverse[1] = data[215];
            ushort halon = BitConverter.ToUInt16(reverse, 0);
            if (halon == 0)
                strHalonAlarm = Res2Str("unused");
            else
                strHalonAlarm = string.Format("{0}{1}", halon.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, strHalonAlarm);

            reverse[0] = data[218];
            reverse[1] = data[217];
            ushort remote = BitConverter.ToUInt16(reverse, 0);
            if (remote == 0)
                strRemoteAlarm = Res2Str("unused");
            else
                strRemoteAlarm = string.Format("{0}{1}", remote.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, strRemoteAlarm);

            // AO1 output assignment at register 327: 0–4 map to localized mode texts, and 5–8 to
            // the literal labels OA, EA, RA and SA. Any value above 8 blanks the field. The helper
            // is called again for each comparison, so the same register can be read up to nine
            // times.
            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 327) == 0)
                strAO1Output = Res2Str("cooling");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 327) == 1)
                strAO1Output = Res2Str("heating");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 327) == 2)
                strAO1Output = Res2Str("humidify");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 327) == 3)
                strAO1Output = Res2Str("temper");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 327) == 4)
                strAO1Output = Res2Str("humi");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 327) == 5)
                strAO1Output = "OA";
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 327) == 6)
                strAO1Output = "EA";
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 327) == 7)
                strAO1Output = "RA";
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 327) == 8)
                strAO1Output = "SA";
            UpdateTextBlock(txtSetupAO1Output, strAO1Output);

            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 328) == 0)
                strAO2Output = Res2Str("cooling");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 328) == 1)
                strAO2Output = Res2Str("heating");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 328) == 2)
                strAO2Output = Res2Str("humidify");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 328) == 3)
                strAO2Output = Res2Str("temper");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 328) == 4)
                strAO2Output = Res2Str("humi");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 328) == 5)
                strAO2Output = "OA";
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 328) == 6)
                strAO2Output = "EA";
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 328) == 7)
                strAO2Output = "RA";
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 328) == 8)
                strAO2Output = "SA";
            // AO2 uses the same nine-value table at register 328; AO3 and AO4 follow at 329 and
            // 330.
            UpdateTextBlock(txtSetupAO2Output, strAO2Output);

            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 329) == 0)
                strAO3Output = Res2Str("cooling");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 329) == 1)
                strAO3Output = Res2Str("heating");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 329) == 2)
                strAO3Output = Res2Str("humidify");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 329) == 3)
                strAO3Output = Res2Str("temper");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 329) == 4)
                strAO3Output = Res2Str("humi");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 329) == 5)
                strAO3Output = "OA";
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 329) == 6)
                strAO3Output = "EA";
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 329) == 7)
                strAO3Output = "RA";
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 329) == 8)
                strAO3Output = "SA";
            UpdateTextBlock(txtSetupAO3Output, strAO3Output);

            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 330) == 0)
                strAO4Output = Res2Str("cooling");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 330) == 1)
                strAO4Output = Res2Str("heating");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 330) == 2)
                strAO4Output = Res2Str("humidify");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 330) == 3)
                strAO4Output = Res2Str("temper");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 330) == 4)
                strAO4Output = Res2Str("humi");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 330) == 5)
                strAO4Output = "OA";
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 330) == 6)
                strAO4Output = "EA";
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 330) == 7)
                strAO4Output = "RA";
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 330) == 8)
                strAO4Output = "SA";
            UpdateTextBlock(txtSetupAO4Output, strAO4Output);


            // Correction AO1~AO4
            strAO1Correction = string.Format("{0}{1}", Util.CalAddress.mGetConverterAddrToUInt16(data, 331), "%");
            // The AO1–AO4 correction percentages come from registers 331–334 and are printed as
            // whole numbers followed by '%'.
            UpdateTextBlock(txtSetupAO1Correction, strAO1Correction);

            strAO2Correction = string.Format("{0}{1}", Util.CalAddress.mGetConverterAddrToUInt16(data, 332), "%");
            UpdateTextBlock(txtSetupAO2Correction, strAO2Correction);

            strAO3Correction = string.Format("{0}{1}", Util.CalAddress.mGetConverterAddrToUInt16(data, 333), "%");
            UpdateTextBlock(txtSetupAO3Correction, strAO3Correction);

            strAO4Correction = string.Format("{0}{1}", Util.CalAddress.mGetConverterAddrToUInt16(data, 334), "%");
            UpdateTextBlock(txtSetupAO4Correction, strAO4Correction);


            // Temp, Humid Correction
            reverse[0] = data[228];
            // The main temperature and humidity corrections are signed tenths from the pairs
            // 227/228 and 229/230, so negative offsets keep their sign. Example: 0xFF, 0xF6 is
            // -10, shown as -1℃.
            reverse[1] = data[227];
            short tTemp = BitConverter.ToInt16(reverse, 0);
            double dTemp = tTemp * 0.1;
            strTempCorrection = dTemp.ToString() + "℃";
            UpdateTextBlock(txtSetupTempCorrection, strTempCorrection);

            reverse[0] = data[230];
            reverse[1] = data[229];
            short tHumid = BitConverter.ToInt16(reverse, 0);
            double dHumid = tHumid * 0.1;
            strHumidCorrection = dHumid.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCorrection, strHumidCorrection);

            // Sensor Limit
            short low_temp_limit = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            // Sensor limits are read with the signed helper at registers 335–338, in tenths: lower
            // and upper temperature, then lower and upper humidity.
            double low_temper = low_temp_limit * 0.1;
            strTempLowerLimit = low_temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTempLowerLimit, strTempLowerLimit);

            short high_temp_limit = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            double high_temper = high_temp_limit * 0.1;
            strTempUpperLimit = high_temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTempUpperLimit, strTempUpperLimit);

            short low_humid_limit = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            double low_humidity = low_humid_limit * 0.1;
            strHumidLowerLimit = low_humidity.ToString() + "%";
            UpdateTextBlock(txtSetupHumidLowerLimit, strHumidLowerLimit);

            short high_humid_limit = Util.CalAddress.mGetConverterAddrToInt16(data, 338);
            double high_humidity = high_humid_limit * 0.1;
            strHumidUpperLimit = high_humidity.ToString() + "%";
            UpdateTextBlock(txtSetupHumidUpperLimit, strHumidUpperLimit);

            // Alterations
            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 341) == 0)
                strCoolingAlternation = Res2Str("seq_shift");
            else
                strCoolingAlternation = Res2Str("integral_shift");
            // Alternation registers 341–343: 0 shows the seq_shift text and any non-zero value
            // shows integral_shift, so unlike the step fields these are never blank.
            UpdateTextBlock(txtSetupCoolingAlternation, strCoolingAlternation);

            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 342) == 0)
                strHeatingAlternation = Res2Str("seq_shift");
            else
                strHeatingAlternation = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, strHeatingAlternation);

            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 343) == 0)
                strHumidAlternation = Res2Str("seq_shift");
            else
                strHumidAlternation = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidAlternation, strHumidAlternation);

            // Damper OA, RA, EA, SA
            strSetupOADamper = string.Format("{0}{1}", Util.CalAddress.mGetConverterAddrToUInt16(data, 347), "%");
            // Damper percentages are whole numbers at registers 347 (OA), 348 (RA), 349 (EA) and
            // 350 (SA).
            UpdateTextBlock(txtSetupOADamper, strSetupOADamper);

            strSetupRADamper = string.Format("{0}{1}", Util.CalAddress.mGetConverterAddrToUInt16(data, 348), "%");
            UpdateTextBlock(txtSetupRADamper, strSetupRADamper);

            strSetupEADamper = string.Format("{0}{1}", Util.CalAddress.mGetConverterAddrToUInt16(data, 349), "%");
            UpdateTextBlock(txtSetupEADamper, strSetupEADamper);

            strSetupSADamper = string.Format("{0}{1}", Util.CalAddress.mGetConverterAddrToUInt16(data, 350), "%");
            UpdateTextBlock(txtSetupSADamper, strSetupSADamper);

            // Sensor using...
            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 355) == 0)
                strOutdoorSensor = Res2Str("unused");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 355) == 1)
                strOutdoorSensor = Res2Str("used");
            // Sensor enable registers 355–357: 0 shows unused, 1 shows used, and other values
            // blank this field. The live readings above only test for 0, so they still show a
            // value in that case.
            UpdateTextBlock(txtSetupOutdoorSensor, strOutdoorSensor);

            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 356) == 0)
                strExhaustSensor = Res2Str("unused");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 356) == 1)
                strExhaustSensor = Res2Str("used");
            UpdateTextBlock(txtSetupExhaustSensor, strExhaustSensor);

            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 357) == 0)
                strMixSensor = Res2Str("unused");
            else if (Util.CalAddress.mGetConverterAddrToUInt16(data, 357) == 1)
                strMixSensor = Res2Str("used");
            UpdateTextBlock(txtSetupMixSensor, strMixSensor);

            // Outdoor, exhaust and mix corrections are signed tenths at registers 358–363, with
            // temperature then humidity for each sensor.
            short out_temp_corr = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            double t_out_temp_corr = out_temp_corr * 0.1;
            strOutdoorTempCorr = t_out_temp_corr.ToString() + "℃";
            UpdateTextBlock(txtSetupOutdoorTempCorrection, strOutdoorTempCorr);

            short out_humid_corr = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            double t_out_humid_corr = out_humid_corr * 0.1;
            strOutdoorHumidCorr = t_out_humid_corr.ToString() + "%";
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, strOutdoorHumidCorr);

            short exhaust_temp_corr = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            double t_exhaust_temp_corr = exhaust_temp_corr * 0.1;
            strExhaustTempCorr = t_exhaust_temp_corr.ToString() + "℃";
            UpdateTextBlock(txtSetupExhaustTempCorrection, strExhaustTempCorr);

            short exhaust_humid_corr = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            double t_exhaust_humid_corr = exhaust_humid_corr * 0.1;
            strExhaustHumidCorr = t_exhaust_humid_corr.ToString() + "%";
            UpdateTextBlock(txtSetupExhaustHumidCorrection, strExhaustHumidCorr);

            short mix_temp_corr = Util.CalAddress.mGetConverterAddrToInt16(data, 362);
            double t_mix_temp_corr = mix_temp_corr * 0.1;
            strMixTempCorr = t_mix_temp_corr.ToString() + "℃";
            UpdateTextBlock(txtSetupMixTempCorrection, strMixTempCorr);

            short mix_humid_corr = Util.CalAddress.mGetConverterAddrToInt16(data, 363);
            double t_mix_humid_corr = mix_humid_corr * 0.1;
            strMixHumidCorr = t_mix_humid_corr.ToString() + "%";
            UpdateTextBlock(txtSetupMixHumidCorrection, strMixHumidCorr);

            // The ai*_type values are read again from the same registers 351–354 used for the live
            // AI units, mapping 0, 1 and 2 to unused, temperature sensor and pressure sensor. Any
            // other value blanks this field, while the live reading above still shows bar.
            ai1_type = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);
            if (ai1_type == 0)
                strAI1Input = Res2Str("unused");
            else if (ai1_type == 1)
                strAI1Input = Res2Str("temper_sensor");
            else if (ai1_type == 2)
                strAI1Input = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI1Input, strAI1Input);

            ai2_type = Util.CalAddress.mGetConverterAddrToUInt16(data, 352);
            if (ai2_type == 0)
                strAI2Input = Res2Str("unused");
            else if (ai2_type == 1)
                strAI2Input = Res2Str("temper_sensor");
            else if (ai2_type == 2)
                strAI2Input = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI2Input, strAI2Input);

            ai3_type = Util.CalAddress.mGetConverterAddrToUInt16(data, 353);
            if (ai3_type == 0)
                strAI3Input = Res2Str("unused");
            else if (ai3_type == 1)
                strAI3Input = Res2Str("temper_sensor");
            else if (ai3_type == 2)
                strAI3Input = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI3Input, strAI3Input);

            ai4_type = Util.CalAddress.mGetConverterAddrToUInt16(data, 354);
            if (ai4_type == 0)
                strAI4Input = Res2Str("unused");
            else if (ai4_type == 1)
                strAI4Input = Res2Str("temper_sensor");
            else if (ai4_type == 2)
                strAI4Input = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI4Input, strAI4Input);

            // AI sensor corrections at registers 371–374 are signed tenths shown without a unit.
            short ai1_correct = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            double ai1_input = ai1_correct * 0.1;
            strAI1SensorCorrection = Convert.ToString(ai1_input);
            UpdateTextBlock(txtSetupAI1SensorCorrection, strAI1SensorCorrection);

            short ai2_correct = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            double ai2_input = ai2_correct * 0.1;
            strAI2SensorCorrection = Convert.ToString(ai2_input);
            UpdateTextBlock(txtSetupAI2SensorCorrection, strAI2SensorCorrection);

            short ai3_correct = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            double ai3_input = ai3_correct * 0.1;
            strAI3SensorCorrection = Convert.ToString(ai3_input);
            UpdateTextBlock(txtSetupAI3SensorCorrection, strAI3SensorCorrection);

            short ai4_correct = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            double ai4_input = ai4_correct * 0.1;
            strAI4SensorCorrection = Convert.ToString(ai4_input);
            UpdateTextBlock(txtSetupAI4SensorCorrection, strAI4SensorCorrection);

            #endregion
            #region RealtimeGraph Update
            // Hands the eight decoded readings to the chart in the series order set up in Init.
            // The call only queues the work on the plotter's dispatcher and returns at once.
            UpdateRealtimeGraph(temper_cur, humid_cur, outdoor_temper_cur, outdoor_humid_cur, exhaust_temper_cur, exhaust_humid_cur, mix_temp_cur, mix_humid_cur);
            #endregion
            #endregion
        }

        /// <summary>
        /// Shows or hides a grid row by setting its height. It runs directly when already on the
        /// row's thread and otherwise queues the change on the row's dispatcher, so a call from
        /// another thread takes effect later.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);

        /// <summary>
        /// Uses a fixed height of 45 when shown and zero when hidden; any earlier height of the row
        /// is not kept.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Always queues the update with BeginInvoke, even when already on the UI thread. The eight
        /// collections are therefore changed only on the plotter's dispatcher, and the calls from
        /// UpdateUI are applied in the order they were queued.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8);
        }

        /// <summary>
        /// Delegate whose signature matches UpdateRealtimeGraphCall, used by the BeginInvoke call
        /// above.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8);

        /// <summary>
        /// Runs on the plotter's thread. It first drops expired points from the front of each list,
        /// then appends one point with the same timestamp to all eight lists. The window length is
        /// XProtocolManager.Instance().RealtimeGraphWidth minutes. Any exception is logged and
        /// swallowed, so a failure leaves the lists as far as they had been changed.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            // One timestamp taken here is shared by all eight new points, so the lines stay
            // aligned on the X axis; the age checks below read DateTime.Now again instead.
            DateTime t_datetime = DateTime.Now;

            try
            {
                RealtimeGraphItem aItem;
                // The list is in date order, so removal stops at the first point still inside the
                // window. Example: a width of 10 gives 600 seconds; a front point 601 seconds old
                // is removed, and a 599-second-old one ends the loop. An empty list ends the loop
                // at once.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        aItem = rtgraph_col1[0];
                        if ((DateTime.Now - aItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                // The same trimming is repeated for lists 2 through 8. Each list is trimmed by its
                // own ages, but all are appended together with one shared timestamp, so they hold
                // the same dates.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        aItem = rtgraph_col2[0];
                        if ((DateTime.Now - aItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        aItem = rtgraph_col3[0];
                        if ((DateTime.Now - aItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        aItem = rtgraph_col4[0];
                        if ((DateTime.Now - aItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        aItem = rtgraph_col5[0];
                        if ((DateTime.Now - aItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        aItem = rtgraph_col6[0];
                        if ((DateTime.Now - aItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        aItem = rtgraph_col7[0];
                        if ((DateTime.Now - aItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        aItem = rtgraph_col8[0];
                        if ((DateTime.Now - aItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // Skips the append when the newest point in list 1 is not older than this call's
                // timestamp, which keeps dates strictly increasing if two calls read the same
                // clock value. Only list 1 is checked, because the eight lists are always appended
                // together.
                if (rtgraph_col1.Count > 0)
                {
                    aItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (t_datetime <= aItem.Date)
                    {
                        return;
                    }
                }

                // All eight appends happen together, so index i in every list refers to the same
                // sample time.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = t_datetime, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = t_datetime, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = t_datetime, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem { Date = t_datetime, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem { Date = t_datetime, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem { Date = t_datetime, Rate = value6 });
                rtgraph_col7.Add(new RealtimeGraphItem { Date = t_datetime, Rate = value7 });
                rtgraph_col8.Add(new RealtimeGraphItem { Date = t_datetime, Rate = value8 });
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region HVAC
        /// <summary>
        /// Queues the style change on the border's dispatcher and never touches bd on the calling
        /// thread, so it can be called from UpdateUI or InitializeUI on any thread.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// true selects hvacOnStyle and false selects hvacOffStyle, both cached in Init.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState == true)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }
        #endregion


        #region SetupButtonClick
        /// <summary>
        /// Setpoint buttons pass the unit text, the write address, a scale, the range text for the
        /// dialog, and the numeric min and max. The scale 10 pairs with the tenths that UpdateUI
        /// shows for the same setting; here the temperature setpoint at 0x0103 allows -20.0 to
        /// 80.0℃.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x0103, 10, Range2Str("-20.0~80.0", "℃"), -20, +80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x0104, 10, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The four deviation setpoints share the 0.1–9.9 range at consecutive addresses 0x0105
            // to 0x0108: cooling, heating, humidify, then dehumidify.
            SetupControllerValue(sender, "℃", 0x0105, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x0106, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x0107, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x0108, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        // OA, RA, EA, SA
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Damper buttons use scale 1 and 0–100%. Their addresses run OA 0x015B, RA 0x015C, EA
            // 0x015D and SA 0x015E, which are the decimal registers 347–350 that UpdateUI reads
            // for the same dampers.
            SetupControllerValue(sender, "%", 0x015B, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x015D, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x015C, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x015E, 1, Range2Str("0~100", "%"), 0, 100);
        }




        /// <summary>
        /// The delay buttons pass 0 and the 'unused' text alongside the 1–250 second range,
        /// matching UpdateUI, which shows a delay of 0 as 'unused'. The final flag is true when
        /// recent_data[48] is 0. In every handler here, the recent_data index is the write address
        /// minus 200: 0x00F8 = 248 gives 48.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // 0x00F8
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00F8, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[48] == 0x00));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // 0x00F9
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00F9, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[49] == 0x00));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // 0x00FA
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00FA, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[50] == 0x00));
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // 0x00FB
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00FB, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[51] == 0x00));
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            // 0x00FC
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00FC, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[52] == 0x00));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // 0x00FD
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00FD, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[53] == 0x00));
        }

        /// <summary>
        /// Dehumidify stop temperature uses the same extra-value form, with scale 10, a range of
        /// 0.1–30.0℃ and recent_data[58] for address 0x0102 = 258.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // 0x0102
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x0102, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30.0, true, 0, Res2Str("unused"), (controller.recent_data[58] == 0x00));
        }

        /// <summary>
        /// List setups pass the current value from recent_data (here [65] for 0x0109 = 265), the
        /// write address, and items that pair each value to be written with its label.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // 0x0109
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("unused"));
            t_items.Add(0x01, Res2Str("step1"));
            t_items.Add(0x02, Res2Str("step2"));
            t_items.Add(0x03, Res2Str("step3"));
            t_items.Add(0x04, Res2Str("step4"));
            t_items.Add(0x05, Res2Str("step5"));
            t_items.Add(0x06, Res2Str("direct_prop"));
            t_items.Add(0x07, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[65], 0x0109, true, t_items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // 0x010B
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("unused"));
            t_items.Add(0x01, Res2Str("step1"));
            t_items.Add(0x02, Res2Str("step2"));
            t_items.Add(0x03, Res2Str("step3"));
            t_items.Add(0x04, Res2Str("direct_prop"));
            t_items.Add(0x05, Res2Str("inverse_prop"));
            // HEX주소만 다르지 쓰는방식은 btnCoolingStep참고
            SetupControllerListValue(sender, controller.recent_data[67], 0x010B, true, t_items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            // 0x010C
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("unused"));
            t_items.Add(0x01, Res2Str("step1"));
            t_items.Add(0x02, Res2Str("step2"));
            t_items.Add(0x03, Res2Str("direct_prop"));
            t_items.Add(0x04, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[68], 0x010C, true, t_items);
        }

        /// <summary>
        /// The alternation lists write 0 for seq_shift and 1 for integral_shift, the two states
        /// UpdateUI tells apart at registers 341–343 (0x0155–0x0157).
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // 0x0155
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("seq_shift"));
            t_items.Add(0x01, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[141], 0x0155, true, t_items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // 0x0156
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("seq_shift"));
            t_items.Add(0x01, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[142], 0x0156, true, t_items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // 0x0157
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("seq_shift"));
            t_items.Add(0x01, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[143], 0x0157, true, t_items);
        }

        /// <summary>
        /// Dehumidify alternation values 0–2 match the single-byte decode of data[136] in UpdateUI.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // 0x010A
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("unused"));
            t_items.Add(0x01, Res2Str("cooling"));
            t_items.Add(0x02, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[66], 0x010A, true, t_items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            // 0x010D
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("unused"));
            t_items.Add(0x01, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[69], 0x010D, true, t_items);
        }

        /// <summary>
        /// Alarm-delay buttons allow 0–250 seconds and also offer 0 labelled 'unused', matching
        /// UpdateUI's display of 0. The addresses 0x0126 onward map to recent_data[94] onward.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0126, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0x00);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0127, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0x00);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0128, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0x00);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x012C, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0x00);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x012D, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0x00);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x012E, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0x00);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x012F, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0x00);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0132, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0x00);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0133, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0x00);
        }

        /// <summary>
        /// Limit and correction buttons call ParameterSetupControllerValue with the same argument
        /// layout as SetupControllerValue: unit, address, scale, range text, min, max. The low
        /// temperature alarm at 0x00FF uses scale 10 and -20.0 to 80.0℃.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x00FF, 10, Range2Str("-20.0~80.0", "℃"), -20, +80);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x00FE, 10, Range2Str("-20.0~80.0", "℃"), -20, +80);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0101, 10, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0100, 10, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        /// <summary>
        /// Sensor limits allow -50.0 to 100.0℃ and 0.0 to 100.0% at addresses 0x014F–0x0152, the
        /// registers 335–338 decoded in UpdateUI.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0150, 10, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x014F, 10, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0152, 10, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0151, 10, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        /// <summary>
        /// Sensor enable lists write 0 or 1 to 0x0163–0x0165. These are registers 355–357, which
        /// also decide whether the live readings show '-'.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            // 0x0163
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("unused"));
            t_items.Add(0x01, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[155], 0x0163, true, t_items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            // 0x0164
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("unused"));
            t_items.Add(0x01, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[156], 0x0164, true, t_items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            // 0x0165
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("unused"));
            t_items.Add(0x01, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[157], 0x0165, true, t_items);
        }

        /// <summary>
        /// AI input type lists write 0–2 to 0x015F–0x0162 (registers 351–354). Changing one also
        /// changes the unit UpdateUI appends to that live AI reading.
        /// </summary>
        private void btnSetupAI1Input_Click(object sender, RoutedEventArgs e)
        {
            // 0x015F
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("unused"));
            t_items.Add(0x01, Res2Str("temper_sensor"));
            t_items.Add(0x02, Res2Str("pressure_sensor"));

            SetupControllerListValue(sender, controller.recent_data[151], 0x015F, true, t_items);
        }

        private void btnSetupAI2Input_Click(object sender, RoutedEventArgs e)
        {
            // 0x0160
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("unused"));
            t_items.Add(0x01, Res2Str("temper_sensor"));
            t_items.Add(0x02, Res2Str("pressure_sensor"));

            SetupControllerListValue(sender, controller.recent_data[152], 0x0160, true, t_items);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            // 0x0161
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("unused"));
            t_items.Add(0x01, Res2Str("temper_sensor"));
            t_items.Add(0x02, Res2Str("pressure_sensor"));

            SetupControllerListValue(sender, controller.recent_data[153], 0x0161, true, t_items);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            // 0x0162
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("unused"));
            t_items.Add(0x01, Res2Str("temper_sensor"));
            t_items.Add(0x02, Res2Str("pressure_sensor"));

            SetupControllerListValue(sender, controller.recent_data[154], 0x0162, true, t_items);
        }

        /// <summary>
        /// AO output lists offer the same nine values, 0–8, that UpdateUI decodes at registers
        /// 327–330 (0x0147–0x014A).
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // 0x0147
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("cooling"));
            t_items.Add(0x01, Res2Str("heating"));
            t_items.Add(0x02, Res2Str("humidify"));
            t_items.Add(0x03, Res2Str("temper"));
            t_items.Add(0x04, Res2Str("humi"));
            t_items.Add(0x05, "OA");
            t_items.Add(0x06, "EA");
            t_items.Add(0x07, "RA");
            t_items.Add(0x08, "SA");

            SetupControllerListValue(sender, controller.recent_data[127], 0x0147, true, t_items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            // 0x0148
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("cooling"));
            t_items.Add(0x01, Res2Str("heating"));
            t_items.Add(0x02, Res2Str("humidify"));
            t_items.Add(0x03, Res2Str("temper"));
            t_items.Add(0x04, Res2Str("humi"));
            t_items.Add(0x05, "OA");
            t_items.Add(0x06, "EA");
            t_items.Add(0x07, "RA");
            t_items.Add(0x08, "SA");

            SetupControllerListValue(sender, controller.recent_data[128], 0x0148, true, t_items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            // 0x0149
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("cooling"));
            t_items.Add(0x01, Res2Str("heating"));
            t_items.Add(0x02, Res2Str("humidify"));
            t_items.Add(0x03, Res2Str("temper"));
            t_items.Add(0x04, Res2Str("humi"));
            t_items.Add(0x05, "OA");
            t_items.Add(0x06, "EA");
            t_items.Add(0x07, "RA");
            t_items.Add(0x08, "SA");

            SetupControllerListValue(sender, controller.recent_data[129], 0x0149, true, t_items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            // 0x014A
            SetupWindows.ListValueItems t_items = new ListValueItems();
            t_items.Add(0x00, Res2Str("cooling"));
            t_items.Add(0x01, Res2Str("heating"));
            t_items.Add(0x02, Res2Str("humidify"));
            t_items.Add(0x03, Res2Str("temper"));
            t_items.Add(0x04, Res2Str("humi"));
            t_items.Add(0x05, "OA");
            t_items.Add(0x06, "EA");
            t_items.Add(0x07, "RA");
            t_items.Add(0x08, "SA");

            SetupControllerListValue(sender, controller.recent_data[130], 0x014A, true, t_items);
        }

        /// <summary>
        /// AO corrections use scale 1 and a range of -50 to 50% at addresses 0x014B–0x014E.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x014B, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x014C, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x014D, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x014E, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        /// <summary>
        /// Correction ranges are ±9.9℃ for temperature and ±20.0% for humidity, both with scale 10.
        /// The outdoor, exhaust and mix corrections at 0x0166–0x016B use the same pairs of ranges.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0138, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0139, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0166, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0167, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0168, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0169, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x016A, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x016B, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        /// <summary>
        /// AI sensor corrections are unitless values from -20.0 to 20.0 with scale 10, at
        /// 0x0173–0x0176 (registers 371–374).
        /// </summary>
        private void btnSetupAI1SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 0x0173, 10, Range2Str("-20.0~20.0", ""), -20.0, 20.0);
        }

        private void btnSetupAI2SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 0x0174, 10, Range2Str("-20.0~20.0", ""), -20.0, 20.0);
        }

        private void btnSetupAI3SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 0x0175, 10, Range2Str("-20.0~20.0", ""), -20.0, 20.0);
        }

        private void btnSetupAI4SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 0x0176, 10, Range2Str("-20.0~20.0", ""), -20.0, 20.0);
        }
        #endregion

        /// <summary>
        /// Power toggle. Without a controller it shows an error box. Otherwise it passes address
        /// 0x00F4, the current value recent_data[44] and mask 0x01 to SetupChangePowerValue. Bit
        /// 0x01 of recent_data[44] is the same on-bit the schedule handler checks.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                SetupChangePowerValue(0x00F4, (ushort)controller.recent_data[44], 0x01);
            }
        }

        /// <summary>
        /// Opens the schedule dialog preloaded from recent_data. If the dialog is confirmed while
        /// the unit is off, it writes 22 single-value frames: schedule use, seven start times,
        /// seven end times and seven day flags.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC t_form = new ScheduleWndForHVAC();
            // Check boxes are only ever set to true here, so a zero byte leaves a box in the
            // dialog's default state. Day flags are recent_data[85–91], start indices [71–77] and
            // end indices [78–84], Sunday first. The schedule-use flag is [162].
            if (controller.recent_data[162] > 0)
                t_form.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[85] > 0)
                t_form.chkSundayUse.IsChecked = true;
            t_form.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            t_form.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if (controller.recent_data[86] > 0)
                t_form.chkMondayUse.IsChecked = true;
            t_form.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            t_form.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0)
                t_form.chkTuesdayUse.IsChecked = true;
            t_form.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            t_form.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0)
                t_form.chkWednsdayUse.IsChecked = true;
            t_form.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            t_form.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0)
                t_form.chkThursdayUse.IsChecked = true;
            t_form.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            t_form.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0)
                t_form.chkFridayUse.IsChecked = true;
            t_form.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            t_form.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0)
                t_form.chkSaturdayUse.IsChecked = true;
            t_form.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            t_form.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];


            // A cancelled dialog sends nothing.
            if (t_form.ShowDialog().Value == true)
            {
                // Refuses any change while bit 0x01 of recent_data[44] is set, and shows the
                // localized message instead of sending.
                int input = (int)controller.recent_data[44];
                bool bOn = ((input & 0x01) > 0);
                if (bOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort sendValue = 0x00;
                ushort sendAddress = 0x00;

                // Each frame is eight bytes: controller ID, function byte 0x06, address high then
                // low, value high then low, and two CRC bytes computed over the first six. This
                // first frame writes address 0x016A with 1 when schedule use is checked and 0
                // otherwise.
                byte[] patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                patternArr[2] = 0x01;
                patternArr[3] = 0x6A;
                patternArr[4] = 0x00;
                patternArr[5] = (byte)((t_form.chkUseSchedule.IsChecked.Value == true) ? 0x01 : 0x00);
                // The CRC bytes are stored as arrCRC[1] then arrCRC[0], the reverse of
                // BitConverter's order on a little-endian host.
                ushort crc = Util.CRC.GetCRC16(patternArr, 6);
                byte[] arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                // Each frame is handed to SetCommandForController as soon as it is built.
                // patternArr is then replaced with a new array rather than overwritten, so the
                // frame already handed over is not changed by later writes.
                SetCommandForController(patternArr, patternArr.Length);


                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                // arrCRC is also used for the address and value bytes before it holds the CRC.
                // Example: 0x010F gives GetBytes {0x0F, 0x01}, so patternArr[2] = 0x01 and
                // patternArr[3] = 0x0F.
                sendAddress = (ushort)0x010F;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                // Start times go to the consecutive addresses 0x010F (Sunday) through 0x0115
                // (Saturday); each value sent is the combo box's selected index.
                sendValue = (ushort)t_form.cmbSundayStartTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0110;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbMondayStartTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0111;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbTuesdayStartTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0112;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbWednsdayStartTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0113;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbThursdayStartTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0114;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbFridayStartTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0115;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbSaturdayStartTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);


                // End times follow at 0x0116 (Sunday) through 0x011C (Saturday), in the same day
                // order.
                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0116;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbSundayEndTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0117;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbMondayEndTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0118;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbTuesdayEndTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0119;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbWednsdayEndTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x011A;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbThursdayEndTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x011B;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbFridayEndTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x011C;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)t_form.cmbSaturdayEndTime.SelectedIndex;
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);


                // Day-use flags at 0x011D–0x0123 write 1 for a checked box and 0 otherwise.
                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x011D;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)((t_form.chkSundayUse.IsChecked.Value == true) ? 0x01 : 0x00);
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x011E;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)((t_form.chkMondayUse.IsChecked.Value == true) ? 0x01 : 0x00);
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x011F;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)((t_form.chkTuesdayUse.IsChecked.Value == true) ? 0x01 : 0x00);
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0120;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)((t_form.chkWednsdayUse.IsChecked.Value == true) ? 0x01 : 0x00);
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0121;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)((t_form.chkThursdayUse.IsChecked.Value == true) ? 0x01 : 0x00);
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0122;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)((t_form.chkFridayUse.IsChecked.Value == true) ? 0x01 : 0x00);
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                SetCommandForController(patternArr, patternArr.Length);

                patternArr = new byte[8];
                patternArr[0] = controller.ID;
                patternArr[1] = 0x06;
                sendAddress = (ushort)0x0123;
                arrCRC = BitConverter.GetBytes(sendAddress);
                patternArr[2] = arrCRC[1];
                patternArr[3] = arrCRC[0];
                sendValue = (ushort)((t_form.chkSaturdayUse.IsChecked.Value == true) ? 0x01 : 0x00);
                arrCRC = BitConverter.GetBytes(sendValue);
                patternArr[4] = arrCRC[1];
                patternArr[5] = arrCRC[0];
                crc = Util.CRC.GetCRC16(patternArr, 6);
                arrCRC = BitConverter.GetBytes(crc);
                patternArr[6] = arrCRC[1];
                patternArr[7] = arrCRC[0];

                // Only this last frame uses the overload that also takes address 0x010F and the
                // 'changed_schedule' text.
                SetCommandForController(patternArr, patternArr.Length, 0x010F, Res2Str("changed_schedule"));
            }
        }

        #region intialize

        /// <summary>
        /// Resets the view to an empty state: border styles OFF, power image off, stop labels
        /// hidden, main readings and setpoints blank, LEDs off. It does not clear the chart lists
        /// or the stop flags, so the timer keeps blinking a label whose flag the last UpdateUI left
        /// set.
        /// </summary>
        public override void InitializeUI()
        {
            #region HVAC 연동

            //HVAC
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            #endregion
            #region HVAC
            //HVAC
            SetImagePowerButton(imgPower, 0x00, 0x00);

            #region Stop Flicker
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);
            #endregion
            #endregion

            #region Set Left Panel
            // Only the six main setpoints are blanked here; the delay, alarm, step and correction
            // setup fields keep their last text.
            UpdateTextBlock(txtSetupTemper, "");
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

            #region HVAC 초기화
            // Every call passes 0x00 as the value, so every mask tests clear and each LED is drawn
            // off, whatever mask is given.
            SetLEDForSystem(0x00, 0x01, imgOutputSupplyFan);
            SetLEDForSystem(0x00, 0x02, imgOutputReturnFan);
            SetLEDForSystem(0x00, 0x04, imgOutputSol1);
            SetLEDForSystem(0x00, 0x08, imgOutputComp1);
            SetLEDForSystem(0x00, 0x10, imgOutputSol2);
            SetLEDForSystem(0x00, 0x20, imgOutputComp2);
            SetLEDForSystem(0x00, 0x40, imgOutputSol3);
            SetLEDForSystem(0x00, 0x80, imgOutputComp3);

            SetLEDForSystem(0x00, 0x04, imgOutputHeater1);
            SetLEDForSystem(0x00, 0x08, imgOutputHeater2);
            SetLEDForSystem(0x00, 0x10, imgOutputHeater3);
            SetLEDForSystem(0x00, 0x10, imgOutputHeater4);
            SetLEDForSystem(0x00, 0x10, imgOutputHeater5);
            SetLEDForSystem(0x00, 0x10, imgOutputHeater6);
            SetLEDForSystem(0x00, 0x10, imgOutputHeater7);
            SetLEDForSystem(0x00, 0x10, imgOutputHeater8);

            SetLEDForSystem(0x00, 0x80, imgOutputHumi1);
            SetLEDForSystem(0x00, 0x01, imgOutputHumi2);
            SetLEDForSystem(0x00, 0x01, imgOutputHumi3);

            SetLEDForWarning(0x00, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(0x00, 0x02, imgWarnReturnFan);
            SetLEDForWarning(0x00, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(0x00, 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(0x00, 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(0x00, 0x80, imgWarnAI4Sensor);

            SetLEDForWarning(0x00, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(0x00, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(0x00, 0x04, imgWarnComp1);
            SetLEDForWarning(0x00, 0x08, imgWarnComp2);
            SetLEDForWarning(0x00, 0x10, imgWarnComp3);
            SetLEDForWarning(0x00, 0x20, imgWarnComp4);
            SetLEDForWarning(0x00, 0x40, imgWarnHeater);
            SetLEDForWarning(0x00, 0x40, imgWarnHeater2);
            SetLEDForWarning(0x00, 0x80, imgWarnHumidifier);

            SetLEDForWarning(0x00, 0x01, imgWarnWaterLeak);
            SetLEDForWarning(0x00, 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0x00, 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(0x00, 0x08, imgWarnLowTemper);
            SetLEDForWarning(0x00, 0x10, imgWarnHighTemper);
            SetLEDForWarning(0x00, 0x20, imgWarnLowHumi);
            SetLEDForWarning(0x00, 0x40, imgWarnHighHumi);
            SetLEDForWarning(0x00, 0x80, imgWarnWaterSupply);

            SetLEDForWarning(0x00, 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(0x00, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0x00, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0x00, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0x00, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0x00, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(0x00, 0x80, imgWarnMixedHumiSensor);
            #endregion

            #region HVAC 추가사항
            // The AO/AI readings, current steps and run-hour counters are blanked to match the
            // live panel fields that UpdateUI fills.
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

            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");

            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHeating5AccumTime, "");
            UpdateTextBlock(txtHeating6AccumTime, "");
            UpdateTextBlock(txtHeating7AccumTime, "");
            UpdateTextBlock(txtHeating8AccumTime, "");
            #endregion

            #endregion
        }
        #endregion
    }
}
