/*
 * Decodes a fixed-layout controller status buffer into an HVAC detail screen with output and alarm
 * LEDs, current readings, setpoints, accumulated run hours, an animation and an eight-series
 * realtime chart. UpdateUI reads bit flags and big-endian 16-bit words at fixed offsets of the
 * byte array it is given. It hands UI changes to dispatcher-marshalling helpers, and it sends the
 * chart samples through BeginInvoke, so the chart collections are only changed on the plotter's
 * dispatcher. Two stop flags that UpdateUI writes are turned into blinking banners by a one-second
 * DispatcherTimer. The button handlers read the controller's recent_data and pass new setpoints,
 * the power toggle and the weekly schedule to the base-class setters.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Util;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470V123.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470V123 : BaseDetailView
    {
        /// <summary>
        /// Line colours for the eight chart series, indexed 0..7 in the same order as the
        /// rtgraph_col collections they are paired with in Init.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// The on and off border styles are taken from the view's resources in Init and reused by
        /// SetHVACStateCall for the cooling, heating, humidify and dehumidify indicators.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// One sample list per chart series, in this order: temperature, humidity, outdoor
        /// temperature and humidity, exhaust temperature and humidity, mixed temperature and
        /// humidity. All eight are appended together with the same timestamp, and each is pruned by
        /// age on its own.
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
        /// UpdateUI sets these flags from the status bits, and stopFlickerTimer_Tick reads them
        /// once a second to decide whether each stop banner blinks or stays hidden.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;
        /// <summary>
        /// Drives the blinking of the stop banners and holds no state of its own beyond its
        /// interval.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Leaves the base controller field unassigned, so imgPower_MouseUp takes its error branch
        /// until something else sets it.
        /// </summary>
        public DV_HVACDDC470V123()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller name is written to the header before the controller is stored. Init then
        /// builds the chart and the timer, so the view is fully wired whichever constructor is
        /// used.
        /// </summary>
        public DV_HVACDDC470V123(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, because it uses realtimePlotter, dateAxis and the
        /// XAML resources. It pairs each collection with a colour and a localized legend title,
        /// loads the two state styles and starts the blink timer.
        /// </summary>
        private void Init()
        {
            // The colours are fixed RGB values. rt_colors[i] goes to the series whose collection
            // is rtgraph_col(i+1) in the AddLineGraph calls below.
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(75, 95, 95);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            rt_colors[7] = Color.FromRgb(120, 88, 0);

            // The collections are created before the data sources wrap them. The chart observes
            // these exact instances, so replacing one later would disconnect its line.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Every line is drawn 2 units thick, and the order here sets the legend order. The
            // eight values handed to UpdateRealtimeGraph at the end of UpdateUI arrive in this
            // same order.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("oa_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("ea_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("ea_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("mix_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("mix_humi"));

            // Moves the chart legend to the right edge of the plot area.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // The "as" casts give null if a resource is not a Style, and SetHVACStateCall would
            // then assign null and clear the border's style.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // DispatcherTimer ticks on the dispatcher that created it, so the banner toggling in
            // the tick handler touches controls without marshalling. It starts at construction and
            // runs while the view is loaded.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // With a one-second interval, an active stop banner shows for one tick and hides for
            // the next, which gives a two-second blink cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Calling Start on a timer that is already running keeps it running. After the view
            // has been unloaded, this restarts the timer when the view is loaded again.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Each stop banner is driven by its own flag. While the flag is true, its visibility flips
        /// every tick. While the flag is false, the banner is forced to Hidden, so clearing a flag
        /// hides it within one second.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Hidden, not Collapsed, keeps the banner's layout space, so the surrounding
                // layout doesn't shift while it blinks.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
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
        /// Wraps a sample collection for DynamicDataDisplay. X comes from each item's Date through
        /// dateAxis.ConvertToDouble, so the points line up with the date axis, and Y comes from
        /// Rate. Because the source is built on an ObservableCollection, items added or removed
        /// later update the line.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Decodes one status frame: output LEDs and stop flags first, then alarm LEDs, current
        /// readings, mode indicators, setpoints, run hours and the variable-output mode, then
        /// animation keys, and last one chart sample. The chart sample is queued with BeginInvoke,
        /// so it is added after this method has returned.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame is ignored and the screen keeps its previous values. Any other
            // frame must hold at least 315 bytes, because data[314] is the highest offset read.
            // Output LEDs come from bit masks of data[18], data[20] and data[22], and alarm LEDs
            // from data[93] to data[96].
            if (data == null) return;
            if (data.Length == 0) return;

            #region 상위 아이콘 업데이트
            //공급팬
            SetLEDForSystem(data[18], 0x01, imgOutputSupplyFan);
            //환기팬
            SetLEDForSystem(data[18], 0x02, imgOutputReturnFan);
            //냉방1 3방향 밸브
            SetLEDForSystem(data[18], 0x04, imgOutputSol1);
            //냉방1
            SetLEDForSystem(data[18], 0x08, imgOutputComp1);
            //냉방2 3방향 밸브
            SetLEDForSystem(data[18], 0x10, imgOutputSol2);
            //냉방2
            SetLEDForSystem(data[18], 0x20, imgOutputComp2);
            //냉방3 3방향 밸브
            SetLEDForSystem(data[18], 0x40, imgOutputSol3);
            //냉방3
            SetLEDForSystem(data[18], 0x80, imgOutputComp3);

            //냉방4 3방향 밸브
            SetLEDForSystem(data[20], 0x01, imgOutputSol4);
            //냉방4
            SetLEDForSystem(data[20], 0x02, imgOutputComp4);
            //난방1
            SetLEDForSystem(data[20], 0x04, imgOutputHeater1);
            //난방2
            SetLEDForSystem(data[20], 0x08, imgOutputHeater2);
            //난방3
            SetLEDForSystem(data[20], 0x10, imgOutputHeater3);
            //난방4
            SetLEDForSystem(data[20], 0x20, imgOutputHeater4);
            //난방5
            SetLEDForSystem(data[20], 0x40, imgOutputHeater5);
            //가습1
            SetLEDForSystem(data[20], 0x80, imgOutputHumi1);
            //가습2
            SetLEDForSystem(data[22], 0x01, imgOutputHumi2);
            //가변출력
            SetLEDForSystem(data[22], 0x02, imgOutputVariable);
            //급수
            SetLEDForSystem(data[22], 0x04, imgOutputWaterSupply);

            //비상정지
            bool bAlarmHoron;
            // The emergency-stop banner is used only when data[216] is nonzero. The flag is true
            // when bit 0 of data[28] and bit 4 (16) of data[187] agree. For example, 0x01 and 0x10
            // give true, and 0x01 and 0x00 give false.
            bool bDoHoron;
            if (data[216] != 0)
            {
                bAlarmHoron = (data[28] & 1) > 0 ? true : false;
                bDoHoron = (data[187] & 16) > 0 ? true : false;
                if (bAlarmHoron == bDoHoron)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
                bHaronStop = false;

            //원격정지
            bool bAlarmRemote;
            bool bDoRemote;
            // The remote-stop banner works the same way: it is enabled by data[218] and compares
            // bit 1 of data[28] with bit 5 (32) of data[187]. Equal bits, either both set or both
            // clear, set bRemoteStop.
            if (data[218] != 0)
            {
                bAlarmRemote = (data[28] & 2) > 0 ? true : false;
                bDoRemote = (data[187] & 32) > 0 ? true : false;
                if (bAlarmRemote == bDoRemote)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
                bRemoteStop = false;
            #endregion

            // Every 16-bit field is stored high byte first. Each block below copies the low byte
            // into bValue[0] and the high byte into bValue[1], so on a little-endian host
            // BitConverter rebuilds the value. The buffer is reused for every field.
            byte[] bValue = new byte[2];
            Int16 s16;
            UInt16 u16;
            double dTemper = 0;
            double dHumi = 0;
            double dValue = 0;
            string strShow;

            // The Temper2..4 and Humi2..4 slots keep the outdoor, exhaust and mixed readings until
            // the chart call at the end. Temper1 and Humi1 are only scratch values for the
            // setpoint and deviation displays.
            double dDevTemper1 = 0;
            double dDevHumi1 = 0;
            double dDevTemper2 = 0;
            double dDevHumi2 = 0;
            double dDevTemper3 = 0;
            double dDevHumi3 = 0;
            double dDevTemper4 = 0;
            double dDevHumi4 = 0;

            // These strings hold the formatted step and hour texts before they are shown. Each is
            // assigned and displayed in its own block.
            string cooling_step = "";
            string heating_step = "";
            string humi_step = "";
            string dehumi_step = "";
            string comp1_accum = "";
            string comp2_accum = "";
            string comp3_accum = "";
            string comp4_accum = "";
            string humi1_accum = "";
            string humi2_accum = "";
            string heating1_accum = "";
            string heating2_accum = "";
            string heating3_accum = "";
            string heating4_accum = "";
            string heating5_accum = "";

            #region 알람 발생 상태 업데이트
            //공급팬
            SetLEDForWarning(data[94], 0x01, imgWarnSupplyFan);
            //환기팬
            SetLEDForWarning(data[94], 0x02, imgWarnReturnFan);
            //AI1
            SetLEDForWarning(data[94], 0x10, imgWarnAI1Sensor);
            //AI2
            SetLEDForWarning(data[94], 0x20, imgWarnAI2Sensor);
            //AI3
            SetLEDForWarning(data[94], 0x40, imgWarnAI3Sensor);
            //AI4
            SetLEDForWarning(data[94], 0x80, imgWarnAI4Sensor);
            //온도
            SetLEDForWarning(data[93], 0x01, imgWarnTemperSensor);
            //습도
            SetLEDForWarning(data[93], 0x02, imgWarnHumiSensor);
            //냉방1
            SetLEDForWarning(data[93], 0x04, imgWarnComp1);
            //냉방2
            SetLEDForWarning(data[93], 0x08, imgWarnComp2);
            //냉방3
            SetLEDForWarning(data[93], 0x10, imgWarnComp3);
            //냉방4
            SetLEDForWarning(data[93], 0x20, imgWarnComp4);
            //난방
            SetLEDForWarning(data[93], 0x40, imgWarnHeater);
            //가습
            SetLEDForWarning(data[93], 0x80, imgWarnHumidifier);
            
            //누수
            SetLEDForWarning(data[96], 0x01, imgWarnWaterLeak);
            //수위 Bar 연결
            SetLEDForWarning(data[96], 0x02, imgWarnWaterLevelBarConnect);
            //수위 부족
            SetLEDForWarning(data[96], 0x04, imgWarnLowWaterLevel);
            //저온
            SetLEDForWarning(data[96], 0x08, imgWarnLowTemper);
            //고온
            SetLEDForWarning(data[96], 0x10, imgWarnHighTemper);
            //저습
            SetLEDForWarning(data[96], 0x20, imgWarnLowHumi);
            //고습
            SetLEDForWarning(data[96], 0x40, imgWarnHighHumi);
            //급수
            SetLEDForWarning(data[96], 0x80, imgWarnWaterSupply);
            
            //차압
            SetLEDForWarning(data[95], 0x01, imgWarnDifferentailPressure);
            //외기 온도
            SetLEDForWarning(data[95], 0x04, imgWarnOutdoorTemperSensor);
            //외기 습도
            SetLEDForWarning(data[95], 0x08, imgWarnOutdoorHumiSensor);
            //배기 온도
            SetLEDForWarning(data[95], 0x10, imgWarnExhaustTemperSensor);
            //배기 습도
            SetLEDForWarning(data[95], 0x20, imgWarnExhaustHumiSensor);
            //혼합 온도
            SetLEDForWarning(data[95], 0x40, imgWarnMixedTemperSensor);
            //혼합 습도
            SetLEDForWarning(data[95], 0x80, imgWarnMixedHumiSensor);
            #endregion

            #region 현재 값 업데이트
            //온도
            bValue[0] = data[30];
            // Temperature is a signed word in tenths of a degree. For example, data[29]=0x00 and
            // data[30]=0xFB give 251, shown as 25.1℃, while 0xFF and 0x9C give -100, shown as
            // -10.0℃. The value is also passed to the animation as text.
            bValue[1] = data[29];
            s16 = BitConverter.ToInt16(bValue, 0);
            dTemper = s16 * 0.1;
            strShow = string.Format("{0:F1}℃", dTemper);
            UpdateTextBlock(curTemper, strShow);

            //update ani
            UpdateAnimation(ani, "Temper", string.Format("{0:F1}", dTemper));

            //습도
            bValue[0] = data[32];
            // Humidity is read as unsigned, because it can't be negative. A raw 0x0262, which is
            // 610, is shown as 61.0%.
            bValue[1] = data[31];
            u16 = BitConverter.ToUInt16(bValue, 0);
            dHumi = u16 * 0.1;
            strShow = string.Format("{0:F1}%", dHumi);
            UpdateTextBlock(curHumid, strShow);

            //update ani
            UpdateAnimation(ani, "Humi", string.Format("{0:F1}", dHumi));

            //AO2
            bValue[0] = data[36];
            // The AO2 and AO4 words are shown as whole percentages with no scaling, so a raw 75
            // reads "75%".
            bValue[1] = data[35];
            u16 = BitConverter.ToUInt16(bValue, 0);
            strShow = u16.ToString() + "%";
            UpdateTextBlock(txtAO2, strShow);

            //AO4
            bValue[0] = data[40];
            bValue[1] = data[39];
            u16 = BitConverter.ToUInt16(bValue, 0);
            strShow = u16.ToString() + "%";
            UpdateTextBlock(txtAO4, strShow);

            //AI1
            bValue[0] = data[44];
            // Each AI channel is a signed word in tenths. How it is shown depends on its selector
            // byte (data[302], 304, 306, 308): 0 shows the localized "unused" text, 1 appends ℃,
            // and any other value appends bar. A raw 123 with selector 2 reads "12.3bar".
            bValue[1] = data[43];
            s16 = BitConverter.ToInt16(bValue, 0);
            dValue = s16 * 0.1;
            // The decoded value is formatted with default ToString instead of F1, so a whole
            // number such as 20.0 is shown as "20".
            if (data[302] == 0) // AI Sel
                strShow = Res2Str("unused");
            else if (data[302] == 1)
                strShow = dValue.ToString() + "℃";
            else // bar
                strShow = dValue.ToString() + "bar";
            UpdateTextBlock(txtAI1, strShow);

            //AI2
            bValue[0] = data[46];
            bValue[1] = data[45];
            s16 = BitConverter.ToInt16(bValue, 0);
            dValue = s16 * 0.1;
            if (data[304] == 0) // AI Sel
                strShow = Res2Str("unused");
            else if (data[304] == 1)
                strShow = dValue.ToString() + "℃";
            else // bar
                strShow = dValue.ToString() + "bar";
            UpdateTextBlock(txtAI2, strShow);

            //AI3
            bValue[0] = data[48];
            bValue[1] = data[47];
            s16 = BitConverter.ToInt16(bValue, 0);
            dValue = s16 * 0.1;
            if (data[306] == 0) // AI Sel
                strShow = Res2Str("unused");
            else if (data[306] == 1)
                strShow = dValue.ToString() + "℃";
            else // bar
                strShow = dValue.ToString() + "bar";
            UpdateTextBlock(txtAI3, strShow);

            //AI4
            bValue[0] = data[50];
            bValue[1] = data[49];
            s16 = BitConverter.ToInt16(bValue, 0);
            dValue = s16 * 0.1;
            if (data[308] == 0) // AI Sel
                strShow = Res2Str("unused");
            else if (data[308] == 1)
                strShow = dValue.ToString() + "℃";
            else // bar
                strShow = dValue.ToString() + "bar";
            UpdateTextBlock(txtAI4, strShow);

            //제습Step
            bValue[0] = data[56];
            // The dehumidify, cooling, heating and humidify stage counts are plain unsigned words
            // with a localized suffix appended, such as "3" followed by the "step" resource text.
            bValue[1] = data[55];
            u16 = BitConverter.ToUInt16(bValue, 0);            
            dehumi_step = u16.ToString() + Res2Str("step");
            UpdateTextBlock(txtDehumiStep, dehumi_step);

            //냉방Step
            bValue[0] = data[58];
            bValue[1] = data[57];
            u16 = BitConverter.ToUInt16(bValue, 0);            
            cooling_step = u16.ToString() + Res2Str("step");
            UpdateTextBlock(txtCoolingStep, cooling_step);

            //난방Step
            bValue[0] = data[60];
            bValue[1] = data[59];
            u16 = BitConverter.ToUInt16(bValue, 0);            
            heating_step = u16.ToString() + Res2Str("step");
            UpdateTextBlock(txtHeatingStep, heating_step);

            //가습Step
            bValue[0] = data[62];
            bValue[1] = data[61];
            u16 = BitConverter.ToUInt16(bValue, 0);            
            humi_step = u16.ToString() + Res2Str("step");
            UpdateTextBlock(txtHumiStep, humi_step);

            //외기 온도
            bValue[0] = data[64];
            // Outdoor temperature and humidity are decoded before the sensor-use check. When
            // data[310] is 0 the labels show "-", but the decoded values still go into the chart.
            bValue[1] = data[63];
            s16 = BitConverter.ToInt16(bValue, 0);
            dDevTemper2 = s16 * 0.1;
            // A single use byte, data[310], controls both the outdoor temperature and humidity
            // labels. Exhaust uses data[312] and mixed uses data[314] in the same way.
            if (data[310] == 0) // Use OA T/H Sensor
                strShow = "-";
            else
                strShow = dDevTemper2.ToString() + "℃";
            UpdateTextBlock(curOutdoorTemper, strShow);

            //외기 습도
            bValue[0] = data[66];
            bValue[1] = data[65];
            u16 = BitConverter.ToUInt16(bValue, 0);
            dDevHumi2 = u16 * 0.1;
            if (data[310] == 0)
                strShow = "-";
            else
                strShow = dDevHumi2.ToString() + "%";
            UpdateTextBlock(curOutdoorHumi, strShow);

            //배기 온도
            bValue[0] = data[68];
            // Exhaust readings use the same scheme: a signed temperature and an unsigned humidity,
            // both in tenths. They go to chart series 5 and 6.
            bValue[1] = data[67];
            s16 = BitConverter.ToInt16(bValue, 0);
            dDevTemper3 = s16 * 0.1;
            if (data[312] == 0) // Use EA T/H Sensor
                strShow = "-";
            else
                strShow = dDevTemper3.ToString() + "℃";
            UpdateTextBlock(curExhaustTemper, strShow);

            //배기 습도
            bValue[0] = data[70];
            bValue[1] = data[69];
            u16 = BitConverter.ToUInt16(bValue, 0);
            dDevHumi3 = u16 * 0.1;
            if (data[312] == 0)
                strShow = "-";
            else
                strShow = dDevHumi3.ToString() + "%";
            UpdateTextBlock(curExhaustHumi, strShow);

            //혼합 온도
            bValue[0] = data[72];
            // Mixed readings use the same scheme and go to chart series 7 and 8. data[314] is the
            // highest offset UpdateUI reads.
            bValue[1] = data[71];
            s16 = BitConverter.ToInt16(bValue, 0);
            dDevTemper4 = s16 * 0.1;
            if (data[314] == 0) // Use MA T/H Sensor
                strShow = "-";
            else
                strShow = dDevTemper4.ToString() + "℃";
            UpdateTextBlock(curMixedTemper, strShow);

            //혼합 습도
            bValue[0] = data[74];
            bValue[1] = data[73];
            u16 = BitConverter.ToUInt16(bValue, 0);
            dDevHumi4 = u16 * 0.1;
            if (data[314] == 0)
                strShow = "-";
            else
                strShow = dDevHumi4.ToString() + "%";
            UpdateTextBlock(curMixedHumi, strShow);

            // data[92] holds the mode bits: 0x02 cooling, 0x04 heating, 0x08 humidify and 0x10
            // dehumidify. Each bit switches its border between the on and off styles, and the
            // whole byte is also passed to SetImagePowerButton with 1.
            SetImagePowerButton(imgPower, data[92], 1);
            if ((data[92] & 0x02) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);
            if ((data[92] & 0x04) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);
            if ((data[92] & 0x08) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);
            if ((data[92] & 0x10) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);
            #endregion

            #region ini 데이터 업데이트
            //설정값 온도
            bValue[0] = data[122];
            // The temperature setpoint is a signed word in tenths (-200 becomes -20.0℃). The
            // humidity setpoint that follows is an unsigned word in tenths.
            bValue[1] = data[121];
            s16 = BitConverter.ToInt16(bValue, 0);
            dDevTemper1 = s16 * 0.1;
            strShow = dDevTemper1.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, strShow);

            //설정값 습도
            bValue[0] = data[124];
            bValue[1] = data[123];
            u16 = BitConverter.ToUInt16(bValue, 0);
            dDevHumi1 = u16 * 0.1;
            strShow = dDevHumi1.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, strShow);

            //설정값 편차
            dDevTemper1 = data[126] * 0.1;
            // The four deviations are single bytes in tenths, read from data[126], 128, 130 and
            // 132, so the largest value they can show is 25.5. A byte of 15 shows as 1.5℃ or 1.5%.
            strShow = dDevTemper1.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, strShow);
            dDevTemper1 = data[128] * 0.1;
            strShow = dDevTemper1.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, strShow);
            dDevHumi1 = data[130] * 0.1;
            strShow = dDevHumi1.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, strShow);
            dDevHumi1 = data[132] * 0.1;
            strShow = dDevHumi1.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, strShow);
            #endregion

            #region IO 데이터 업데이트
            //냉방1
            bValue[0] = data[232];
            // Accumulated run times for cooling 1-4, heating 1-5 and humidify 1-2 are unsigned
            // words read from data[231] to data[252]. Each is shown as a whole number followed by
            // the localized "hours" text, up to 65535.
            bValue[1] = data[231];
            u16 = BitConverter.ToUInt16(bValue, 0);
            comp1_accum = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, comp1_accum);

            //냉방2
            bValue[0] = data[234];
            bValue[1] = data[233];
            u16 = BitConverter.ToUInt16(bValue, 0);
            comp2_accum = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, comp2_accum);

            //냉방3
            bValue[0] = data[236];
            bValue[1] = data[235];
            u16 = BitConverter.ToUInt16(bValue, 0);
            comp3_accum = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp3AccumTime, comp3_accum);

            //냉방4
            bValue[0] = data[238];
            bValue[1] = data[237];
            u16 = BitConverter.ToUInt16(bValue, 0);
            comp4_accum = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp4AccumTime, comp4_accum);

            //난방1
            bValue[0] = data[240];
            bValue[1] = data[239];
            u16 = BitConverter.ToUInt16(bValue, 0);
            heating1_accum = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating1AccumTime, heating1_accum);

            //난방2
            bValue[0] = data[242];
            bValue[1] = data[241];
            u16 = BitConverter.ToUInt16(bValue, 0);
            heating2_accum = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating2AccumTime, heating2_accum);

            //난방3
            bValue[0] = data[244];
            bValue[1] = data[243];
            u16 = BitConverter.ToUInt16(bValue, 0);
            heating3_accum = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating3AccumTime, heating3_accum);

            //난방4
            bValue[0] = data[246];
            bValue[1] = data[245];
            u16 = BitConverter.ToUInt16(bValue, 0);
            heating4_accum = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating4AccumTime, heating4_accum);

            //난방5
            bValue[0] = data[248];
            bValue[1] = data[247];
            u16 = BitConverter.ToUInt16(bValue, 0);
            heating5_accum = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating5AccumTime, heating5_accum);

            //가습1
            bValue[0] = data[250];
            bValue[1] = data[249];
            u16 = BitConverter.ToUInt16(bValue, 0);
            humi1_accum = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumi1AccumTime, humi1_accum);

            //가습2
            bValue[0] = data[252];
            bValue[1] = data[251];
            u16 = BitConverter.ToUInt16(bValue, 0);
            humi2_accum = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumi2AccumTime, humi2_accum);

            //가변출력
            if (data[278] == 0)
                strShow = Res2Str("wl");
            else if (data[278] == 1)
                strShow = Res2Str("dehumi");
            // data[278] selects the variable-output label: 0 shows the "wl" resource text and 1
            // shows "dehumi". Any other value leaves strShow as it was set by the mixed-humidity
            // block above.
            UpdateTextBlock(txtVariable, strShow);
            #endregion

            //update ani
            if ((data[18] & 0x01) > 0)
                UpdateAnimation(ani, "SAFan", true);
            else
                UpdateAnimation(ani, "SAFan", false);
            // The animation keys use the same bits as the output LEDs above: data[18] 0x01, 0x08
            // and 0x20, data[20] 0x04 to 0x20 and 0x80, and data[22] 0x01. Only these nine outputs
            // have animation keys.
            if ((data[18] & 0x08) > 0)
                UpdateAnimation(ani, "Cooling1", true);
            else
                UpdateAnimation(ani, "Cooling1", false);
            if ((data[18] & 0x20) > 0)
                UpdateAnimation(ani, "Cooling2", true);
            else
                UpdateAnimation(ani, "Cooling2", false);
            if ((data[20] & 0x04) > 0)
                UpdateAnimation(ani, "Heating1", true);
            else
                UpdateAnimation(ani, "Heating1", false);
            if ((data[20] & 0x08) > 0)
                UpdateAnimation(ani, "Heating2", true);
            else
                UpdateAnimation(ani, "Heating2", false);
            if ((data[20] & 0x10) > 0)
                UpdateAnimation(ani, "Heating3", true);
            else
                UpdateAnimation(ani, "Heating3", false);
            if ((data[20] & 0x20) > 0)
                UpdateAnimation(ani, "Heating4", true);
            else
                UpdateAnimation(ani, "Heating4", false);
            if ((data[20] & 0x80) > 0)
                UpdateAnimation(ani, "Steam1", true);
            else
                UpdateAnimation(ani, "Steam1", false);
            if ((data[22] & 0x01) > 0)
                UpdateAnimation(ani, "Steam2", true);
            else
                UpdateAnimation(ani, "Steam2", false);

            //update graph
            UpdateRealtimeGraph(dTemper, dHumi, dDevTemper2, dDevHumi2, dDevTemper3, dDevHumi3, dDevTemper4, dDevHumi4);
        }

        /// <summary>
        /// Delegate type used to marshal ShowTHCurrentInCurValuesPanelCall onto a row's dispatcher.
        /// </summary>
        delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);

        /// <summary>
        /// 온습도 표시 Row를 보일지 말지 결정하는 함수
        /// </summary>
        /// <param name="rdef"></param>
        /// <param name="bShow"></param>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            // If the caller is already on the row's thread, the height is changed right away.
            // Otherwise the change is queued with BeginInvoke and happens later.
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);

        }

        /// <summary>
        /// Shows a row at a fixed height of 45 pixels or collapses it to a height of 0. The row is
        /// never removed from the grid.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Delegate type for queuing the eight chart values onto the plotter's dispatcher.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5,
                                                 double value6, double value7, double value8);

        /// <summary>
        /// Always uses BeginInvoke, even when called on the UI thread. The bound
        /// ObservableCollections are therefore changed only on the plotter's thread, and the call
        /// returns before the sample is added.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5,
                                         double value6, double value7, double value8)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2,
                                                   value3, value4, value5, value6, value7, value8);
        }

        /// <summary>
        /// Removes samples older than the configured window from each series, then appends one new
        /// sample to all eight with the same timestamp. Exceptions are logged rather than rethrown,
        /// so the frame update that queued this call is not affected.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, 
                                             double value6, double value7, double value8)
        {
            // The timestamp is taken once, so all eight new points share the same X value. The age
            // checks below read DateTime.Now again.
            DateTime now = DateTime.Now;
            try
            {
                // Each series is trimmed from its front, because samples are appended in time
                // order. The loop stops at the first sample still inside the window or when the
                // list is empty.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem gitem = rtgraph_col1[0];
                        // RealtimeGraphWidth is multiplied by 60 to get seconds. For example, a
                        // width of 5 keeps about 300 seconds of samples, and a sample 301 seconds
                        // old is removed.
                        if ((DateTime.Now - gitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // The same age trim is repeated for each of the other seven series. Each one is
                // checked independently, so they stay aligned only because they always receive
                // samples together.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem gitem = rtgraph_col2[0];
                        if ((DateTime.Now - gitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem gitem = rtgraph_col3[0];
                        if ((DateTime.Now - gitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem gitem = rtgraph_col4[0];
                        if ((DateTime.Now - gitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem gitem = rtgraph_col5[0];
                        if ((DateTime.Now - gitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem gitem = rtgraph_col6[0];
                        if ((DateTime.Now - gitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem gitem = rtgraph_col7[0];
                        if ((DateTime.Now - gitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem gitem = rtgraph_col8[0];
                        if ((DateTime.Now - gitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // If the clock has not moved past the newest sample, for example when two frames
                // are handled within the clock's resolution or the clock has gone backwards, the
                // new sample is dropped. Series 1 stands in for all eight because they share
                // timestamps.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem gitem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= gitem.Date) // overlapping
                        return;
                }

                // Add a value
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                // The seven remaining series are appended right after series 1 with the same
                // timestamp, which keeps their counts and dates in step.
                rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem { Date = now, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem { Date = now, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem { Date = now, Rate = value6 });
                rtgraph_col7.Add(new RealtimeGraphItem { Date = now, Rate = value7 });
                rtgraph_col8.Add(new RealtimeGraphItem { Date = now, Rate = value8 });
            }
            catch (Exception ex)
            {
                // Any exception during pruning or appending is written to the log with its stack
                // trace and then swallowed.
                Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Always queues the style change with BeginInvoke on the border's dispatcher, so it can be
        /// called from any thread. The change is applied asynchronously.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Applies one of the two styles loaded in Init. Nothing is cached, so calling it again
        /// with the same state just assigns the same style again.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Passes the label, the current text, the unit, the identifier 259, the value 10, a range
        /// text and the limits -20.0 to 80.0 to SetupControllerValue. UpdateUI shows this setting
        /// as raw × 0.1.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 259,
                                     10, string.Format("{0}:-20.0~80.0℃", Res2Str("range")), -20.0, 80.0);
        }

        /// <summary>
        /// Humidity setpoint: identifier 260, limits 0 to 100, and the same value 10.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 260,
                10, string.Format("{0}:0.0~100.0%", Res2Str("range")), 0, 100);
        }

        /// <summary>
        /// The four deviation buttons use identifiers 261 to 264 and limits 0.1 to 9.9. These
        /// limits are narrower than the 25.5 that the one-byte display can show.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 261,
                10, string.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 262,
                10, string.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 263,
                10, string.Format("{0}:0.1~9.9%", Res2Str("range")), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 264,
                10, string.Format("{0}:0.1~9.9%", Res2Str("range")), 0.1, 9.9);
        }

        /// <summary>
        /// With no controller assigned, an error box is shown and nothing is sent.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes 244, the current recent_data[44] word and 1 to SetupChangePowerValue. The
            // same word's bit 0 is the power check in btnSchedule_Click.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Fills the schedule dialog from recent_data and, if the user confirms, writes the
        /// schedule back field by field. Unlike imgPower_MouseUp, it doesn't check for a missing
        /// controller.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ScheduleWndForHVAC scheduleWnd = new SetupWindows.ScheduleWndForHVAC();

            // Check boxes are only ever set to true here, so a zero in recent_data leaves the
            // dialog's default state. The day-use flags are at 85 to 91, from Sunday to Saturday.
            if (controller.recent_data[162] > 0)
                scheduleWnd.chkUseSchedule.IsChecked = true;
            if (controller.recent_data[85] > 0)
                scheduleWnd.chkSundayUse.IsChecked = true;
            // Start times are read from recent_data[71..77] and end times from [78..84], from
            // Sunday to Saturday. Each value is used directly as a combo-box index, so the stored
            // value must be a valid item index.
            scheduleWnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            scheduleWnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if (controller.recent_data[86] > 0)
                scheduleWnd.chkMondayUse.IsChecked = true;
            scheduleWnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            scheduleWnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0)
                scheduleWnd.chkTuesdayUse.IsChecked = true;
            scheduleWnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            scheduleWnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0)
                scheduleWnd.chkWednsdayUse.IsChecked = true;
            scheduleWnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            scheduleWnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0)
                scheduleWnd.chkThursdayUse.IsChecked = true;
            scheduleWnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            scheduleWnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0)
                scheduleWnd.chkFridayUse.IsChecked = true;
            scheduleWnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            scheduleWnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0)
                scheduleWnd.chkSaturdayUse.IsChecked = true;
            scheduleWnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            scheduleWnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // Nothing is written unless the dialog returns true. Cancelling or closing it leaves
            // the controller unchanged.
            if (scheduleWnd.ShowDialog() == true)
            {
                //define value
                int do_op = controller.recent_data[44];
                // Bit 0 of recent_data[44] is tested. If it is set, a message is shown and none of
                // the edited values are written.
                bool power = (do_op & (1 << 0)) > 0 ? true : false;
                if (power)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return; //don't allow if power is on
                }

                ushort stepNum = 0;

                //schedule
                stepNum = 0;
                // The overall schedule enable is written as 1 or 0 to 362, before any day values.
                SetValueForController(362, scheduleWnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                //startTime
                stepNum = (ushort)scheduleWnd.cmbSundayStartTime.SelectedIndex;
                // Start-time indexes go to 271 to 277, from Sunday to Saturday. Each combo index
                // is cast to ushort as it is.
                SetValueForController(271, stepNum);
                stepNum = (ushort)scheduleWnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, stepNum);
                stepNum = (ushort)scheduleWnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, stepNum);
                stepNum = (ushort)scheduleWnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, stepNum);
                stepNum = (ushort)scheduleWnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, stepNum);
                stepNum = (ushort)scheduleWnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, stepNum);
                stepNum = (ushort)scheduleWnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, stepNum);

                //endTime
                stepNum = (ushort)scheduleWnd.cmbSundayEndTime.SelectedIndex;
                // End-time indexes go to 278 to 284, from Sunday to Saturday.
                SetValueForController(278, stepNum);
                stepNum = (ushort)scheduleWnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, stepNum);
                stepNum = (ushort)scheduleWnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, stepNum);
                stepNum = (ushort)scheduleWnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, stepNum);
                stepNum = (ushort)scheduleWnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, stepNum);
                stepNum = (ushort)scheduleWnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, stepNum);
                stepNum = (ushort)scheduleWnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, stepNum);

                //use
                stepNum = (ushort)(scheduleWnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                // Day-use flags go to 285 to 291 as 1 or 0, from Sunday to Saturday.
                SetValueForController(285, stepNum);
                stepNum = (ushort)(scheduleWnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(286, stepNum);
                stepNum = (ushort)(scheduleWnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(287, stepNum);
                stepNum = (ushort)(scheduleWnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(288, stepNum);
                stepNum = (ushort)(scheduleWnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(289, stepNum);
                stepNum = (ushort)(scheduleWnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(290, stepNum);
                stepNum = (ushort)(scheduleWnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only this last write passes the "changed_schedule" message text, so the
                // confirmation is tied to the end of the sequence.
                SetValueForController(291, stepNum, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Returns every display to a blank or off state, using the same helpers as UpdateUI. It
        /// reads no data and doesn't touch the chart collections, so chart history is kept.
        /// </summary>
        public override void InitializeUI()
        {
            //----------------------------------------------------------
            //변경되는 UI
            //----------------------------------------------------------
            //HVAC 동작 상태
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            // The power image gets 0 for both its byte and its argument. The stop banners are
            // hidden directly instead of being left to the next timer tick.
            SetImagePowerButton(imgPower, 0, 0);
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            //설정값 온도
            UpdateTextBlock(txtSetupTemper, "");

            //설정값 습도
            UpdateTextBlock(txtSetupHumid, "");

            //설정값 변위
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            //현재 온도
            UpdateTextBlock(curTemper, "");

            //현재 습도
            UpdateTextBlock(curHumid, "");

            // 각 외기 혼합 등 현재값
            UpdateTextBlock(curOutdoorTemper, "");
            UpdateTextBlock(curOutdoorHumi, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curExhaustHumi, "");
            UpdateTextBlock(curMixedTemper, "");
            UpdateTextBlock(curMixedHumi, "");

            //출력 상태
            SetLEDForSystem(0, 0x01, imgOutputSupplyFan);                        //공급팬
            // Passing 0 as the status byte means no mask bit matches, so each output LED gets the
            // same input as a cleared bit would give it in UpdateUI. The masks are kept the same
            // as in UpdateUI.
            SetLEDForSystem(0, 0x02, imgOutputReturnFan);                        //환기팬
            SetLEDForSystem(0, 0x04, imgOutputSol1);                        //3웨이 밸브 1
            SetLEDForSystem(0, 0x08, imgOutputComp1);                        //냉각1
            SetLEDForSystem(0, 0x10, imgOutputSol2);                        //3웨이 밸브 2
            SetLEDForSystem(0, 0x20, imgOutputComp2);                        //냉각2
            SetLEDForSystem(0, 0x40, imgOutputSol3);                        //3웨이 밸브 3
            SetLEDForSystem(0, 0x80, imgOutputComp3);                        //냉각3

            SetLEDForSystem(0, 0x01, imgOutputSol4);                        //3웨이 밸브 4
            SetLEDForSystem(0, 0x02, imgOutputComp4);                        //냉각4
            SetLEDForSystem(0, 0x04, imgOutputHeater1);                        //히터1
            SetLEDForSystem(0, 0x08, imgOutputHeater2);                        //히터2
            SetLEDForSystem(0, 0x10, imgOutputHeater3);                        //히터3
            SetLEDForSystem(0, 0x20, imgOutputHeater4);                        //히터4
            SetLEDForSystem(0, 0x40, imgOutputHeater5);                        //히터5
            SetLEDForSystem(0, 0x80, imgOutputHumi1);                        //스팀 1

            SetLEDForSystem(0, 0x01, imgOutputHumi2);                        //스팀 2
            SetLEDForSystem(0, 0x02, imgOutputVariable);                        //가변출력
            SetLEDForSystem(0, 0x04, imgOutputWaterSupply);                      //급수

            //Warning
            SetLEDForWarning(0, 0x01, imgWarnSupplyFan);                        //공급팬
            // The alarm LEDs are cleared the same way, with a zero byte and the same mask that
            // UpdateUI uses for each LED.
            SetLEDForWarning(0, 0x02, imgWarnReturnFan);                        //환기팬
            SetLEDForWarning(0, 0x10, imgWarnAI1Sensor);                        //AI1
            SetLEDForWarning(0, 0x20, imgWarnAI2Sensor);                        //AI2
            SetLEDForWarning(0, 0x40, imgWarnAI3Sensor);                        //AI3
            SetLEDForWarning(0, 0x80, imgWarnAI4Sensor);                        //AI4
            SetLEDForWarning(0, 0x01, imgWarnTemperSensor);                     //온도
            SetLEDForWarning(0, 0x02, imgWarnHumiSensor);                       //습도
            SetLEDForWarning(0, 0x04, imgWarnComp1);                            //냉방1
            SetLEDForWarning(0, 0x08, imgWarnComp2);                            //냉방2
            SetLEDForWarning(0, 0x10, imgWarnComp3);                            //냉방3
            SetLEDForWarning(0, 0x20, imgWarnComp4);                            //냉방4
            SetLEDForWarning(0, 0x40, imgWarnHeater);                           //난방
            SetLEDForWarning(0, 0x80, imgWarnHumidifier);                       //가습
            SetLEDForWarning(0, 0x01, imgWarnWaterLeak);                        //누수
            SetLEDForWarning(0, 0x02, imgWarnWaterLevelBarConnect);             //수위 Bar 연결
            SetLEDForWarning(0, 0x04, imgWarnLowWaterLevel);                    //수위 부족
            SetLEDForWarning(0, 0x08, imgWarnLowTemper);                        //저온
            SetLEDForWarning(0, 0x10, imgWarnHighTemper);                       //고온
            SetLEDForWarning(0, 0x20, imgWarnLowHumi);                          //저습
            SetLEDForWarning(0, 0x40, imgWarnHighHumi);                         //고습
            SetLEDForWarning(0, 0x80, imgWarnWaterSupply);                      //급수
            SetLEDForWarning(0, 0x01, imgWarnDifferentailPressure);             //차압
            SetLEDForWarning(0, 0x04, imgWarnOutdoorTemperSensor);              //외기 온도
            SetLEDForWarning(0, 0x08, imgWarnOutdoorHumiSensor);                //외기 습도
            SetLEDForWarning(0, 0x10, imgWarnExhaustTemperSensor);              //배기 온도
            SetLEDForWarning(0, 0x20, imgWarnExhaustHumiSensor);                //배기 습도
            SetLEDForWarning(0, 0x40, imgWarnMixedTemperSensor);                //혼합 온도
            SetLEDForWarning(0, 0x80, imgWarnMixedHumiSensor);                  //혼합 습도

            //AO1
            UpdateTextBlock(txtAO1, "");
            // All four AO labels and all four AI labels are blanked here. UpdateUI writes only
            // txtAO2 and txtAO4 among the AO labels.
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");

            UpdateTextBlock(txtAI1, "");
            UpdateTextBlock(txtAI2, "");
            UpdateTextBlock(txtAI3, "");
            UpdateTextBlock(txtAI4, "");

            //HVAC Stage
            UpdateTextBlock(txtDehumiStep, "");
            // The stage labels and, below them, every accumulated-hours label are set to an empty
            // string, so no unit suffix remains until the next frame.
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");

            //냉방1 누적 시간
            UpdateTextBlock(txtComp1AccumTime, "");

            //냉방2 누적 시간
            UpdateTextBlock(txtComp2AccumTime, "");

            //냉방3 누적 시간
            UpdateTextBlock(txtComp3AccumTime, "");

            //냉방4 누적 시간
            UpdateTextBlock(txtComp4AccumTime, "");

            //가습1 누적 시간
            UpdateTextBlock(txtHumi1AccumTime, "");

            //가습2 누적 시간
            UpdateTextBlock(txtHumi2AccumTime, "");

            //난방1 누적 시간
            UpdateTextBlock(txtHeating1AccumTime, "");

            //난방2 누적 시간
            UpdateTextBlock(txtHeating2AccumTime, "");

            //난방3 누적 시간
            UpdateTextBlock(txtHeating3AccumTime, "");

            //난방4 누적 시간
            UpdateTextBlock(txtHeating4AccumTime, "");

            //난방5 누적 시간
            UpdateTextBlock(txtHeating5AccumTime, "");
        }
    }
}
