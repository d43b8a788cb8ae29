/*
 * Shows one air-quality controller's live readings and lets the user change its settings. UpdateUI
 * passes each raw data frame to the model declared in XAML, then posts UpdateRealtimeGraph to the
 * plotter's dispatcher. That method trims points older than the configured graph width and appends
 * the model's current seven readings, one to each collection that Init bound to a line on
 * realtimePlotter. Each click handler builds a range note and passes a unit, a setting number, a
 * factor and bounds to the base-class setup helpers or to XProtocolManager; the current value
 * comes from controller.recent_data, the model or the button's own text. Init must run after
 * InitializeComponent, because it reads the model resource and the plotter and axis declared in
 * XAML.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using XProtocol.DetailView.Models;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using Microsoft.Research.DynamicDataDisplay.Common.Palettes;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Windows.Media.Effects;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Drawing;
using System.Windows.Interop;
using XProtocol.SetupWindows;
using XProtocol.DetailView;
using Common;
using Newtonsoft.Json;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_IAQ07_VOC_V10.xaml에 대한 상호 작용 논리
    /// </summary>
    /// 
    public partial class DV_IAQ07_VOC_V10 : BaseDetailView
    {
        // detail view model
        private DV_IAQ07_VOC_V10Model model;

        /*
         xSensor kit data 
             */
        // rt graph data
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// There is one collection per series, in this order: col1 CO2, col2 VOC, col3 humidity,
        /// col4 temperature, col5 PM1.0, col6 PM2.5, col7 PM10. Init and UpdateRealtimeGraph both
        /// rely on this order. Items are appended in time order, so index 0 holds the oldest point,
        /// and the trimming loops depend on that.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;    
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        /// <summary>
        /// Line colours are indexed like the series: rt_colors[0] goes to col1 and rt_colors[6] to
        /// col7. The array needs seven entries, or Init's indexing throws.
        /// </summary>
        private System.Windows.Media.Color[] rt_colors = null;       

        /// <summary>
        /// This constructor leaves controller null, so UpdateUI does nothing, and handlers that
        /// read controller.recent_data need the other constructor. The model and graph are still
        /// set up.
        /// </summary>
        public DV_IAQ07_VOC_V10()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// controller is assigned before Init, and the name is written after InitializeComponent,
        /// because txtDetailController comes from the XAML.
        /// </summary>
        public DV_IAQ07_VOC_V10(Controller ctrl) : base()
        {
            this.InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }

        private void Init()
        {
            // This is the instance declared in the view's XAML resources under the key "model", so
            // the XAML bindings and this code share one object. The as-cast yields null if that
            // key holds another type.
            model = Resources["model"] as DV_IAQ07_VOC_V10Model;

            // 실시간 그래프 색상 생성
            rt_colors = new System.Windows.Media.Color[7] 
            {   
                System.Windows.Media.Color.FromRgb(0xff, 0x00, 0x00),   // red
                System.Windows.Media.Color.FromRgb(0x00, 0xff, 0x00),   // green
                System.Windows.Media.Color.FromRgb(0x00, 0x00, 0xff),   // blue
                System.Windows.Media.Color.FromRgb(0xff, 0x7f, 0x00),   // orange
                System.Windows.Media.Color.FromRgb(0xff, 0x00, 0xff),   // magenta
                System.Windows.Media.Color.FromRgb(0x00, 0xff, 0xff),   // cyan         
                System.Windows.Media.Color.FromRgb(0xff, 0xba, 0x00)    // yellow
            };

            // 7개의 실시간 그래프 데이터 생성 (CO2, VOC, 습도, 온도, pm1.0, pm2.5, pm10.0)
                // rt graph data
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Each collection is created once here and kept for the view's lifetime. The data
            // sources built below hold these instances, so assigning a new collection to a field
            // later would leave its line showing the old one.
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();

            // 7개의 실시간 그래프를 그린다.(CO2, VOC, 습도, 온도, pm1.0, pm2.5, pm10.0)
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "CO₂");
            // Series are added in col1 to col7 order with width 2. The legend text for CO₂, PM1.0,
            // PM2.5 and PM10 is fixed, while VOC, humidity and temperature come from Res2Str
            // lookups.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("voc"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "PM1.0");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "PM2.5");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "PM10");
        }

        // 인자로 넘어온 x,y 좌표 RealtimeGraphItem을 이용하여 EnumerableDataSource 객체를 생성하고 xy에 대한 매핑을 설정하여 반환
        private EnumerableDataSource< RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates )
        {
            // The collection is wrapped, not copied, so the later Add and RemoveAt calls in
            // UpdateRealtimeGraph are what the line shows. X goes through
            // dateAxis.ConvertToDouble, which places each DateTime on the plotter's date axis
            // scale; Y is the raw Rate.
            EnumerableDataSource<RealtimeGraphItem> financeDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            financeDataSource.SetXMapping( ci => dateAxis.ConvertToDouble( ci.Date ) );
            financeDataSource.SetYMapping( ci => ci.Rate );
            return financeDataSource;
        }
        
        /// <summary>
        /// Update Detail view
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A view built without a controller ignores frames entirely, so neither the model nor
            // the graph changes.
            if (controller == null)
                return;

            // The model is updated on the caller's thread, while the graph work is posted with
            // BeginInvoke to the plotter's dispatcher and runs later. The sample it records is
            // whatever the model holds when it runs, which may not be this frame. One graph update
            // is queued per call.
            model.Update(data);

            // 실시간 그래프 갱신 
            // 그래프 갱신은 Dispatcher를 거쳐야 나타난다.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph), null);
        }

        /// <summary>
        /// 주기마다 데이터를 수집하고 그래프를 갱신
        /// -RealtimeGraphItem 객체를 생성하여 ObservableCollection에 추가하면 데이터 갱신이 리플렉션 된다.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// Runs on the dispatcher thread. Each call first drops expired points from all seven
        /// series, then appends one point per series with the same timestamp, so the seven
        /// collections grow and shrink together.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            // Captured once so all seven new points share one timestamp; the trimming loops below
            // read DateTime.Now afresh on each pass.
            DateTime now = DateTime.Now;

            // 그래프 폭(분)을 벗어난 오래된 데이터부터 제거
            try
            {
                // Removes points from the front while the oldest is more than RealtimeGraphWidth
                // minutes old, and stops at the first younger one. Example: width 5 gives a
                // 300-second window; points 320 s and 305 s old are removed, and a point 290 s old
                // stops the loop. An empty collection skips the loop.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rtg = rtgraph_col1[0];
                    if ((DateTime.Now - rtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // Same trimming for the VOC series; the loops for col2 to col7 differ from the
                // first only in the collection they touch.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem rtg = rtgraph_col2[0];
                    if ((DateTime.Now - rtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem rtg = rtgraph_col3[0];
                    if ((DateTime.Now - rtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem rtg = rtgraph_col4[0];
                    if ((DateTime.Now - rtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem rtg = rtgraph_col5[0];
                    if ((DateTime.Now - rtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem rtg = rtgraph_col6[0];
                    if ((DateTime.Now - rtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem rtg = rtgraph_col7[0];
                    if ((DateTime.Now - rtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }

                // 생성된 데이터가 최신 데이터가 아니면 넘어감
                if(rtgraph_col1.Count > 0)
                {
                    // Only col1's last point is checked, because every series receives points with
                    // the same timestamp. If the clock has not moved past that point (equal to it,
                    // or earlier after a clock change), nothing is added, which keeps X values
                    // increasing.
                    RealtimeGraphItem rrg = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= rrg.Date)
                        return;
                }
                
                // Values are copied from the model at this moment, and adding them to the
                // ObservableCollections makes the bound lines redraw. Any exception in this method
                // is caught and dropped, with nothing logged or rethrown.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = model.CO2 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.VOC });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = model.Humi });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = model.Temp });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = model.PM_1_0 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = model.PM_2_5 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = model.PM_10_0 });         
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Initialize Detail view
        /// </summary>
        public override void InitializeUI()
        {
            // Resets the model only; the graph collections keep their points.
            model.Init();
        }

        //
        // menu
        //

        public string GetTitle( object btn )
        {
            // Expects the layout used by these setup buttons: Content is a StackPanel whose first
            // child is the title TextBlock. Any other shape (not a Button, no StackPanel, no
            // child, wrong child type) throws inside the try and yields null.
            try
            {
                return (((btn as Button).Content as StackPanel).Children[0] as TextBlock).Text;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string GetCurValue( object btn )
        {
            // Uses the same layout as GetTitle but reads the second child, the TextBlock showing
            // the current value. Returns null when that child is missing or the layout differs.
            try
            {
                return (((btn as Button).Content as StackPanel).Children[1] as TextBlock).Text;
            }
            catch (Exception)
            {
                return null;
            }
        }


        //
        // Parameter Setting
        //     
        private void btnParamAlarmOutputCondition_Click(object sender, RoutedEventArgs e)
        {
            // Option codes run 0 to 7: 0 carries the "total" label, and 1 to 7 follow the series
            // order. The current choice is recent_data[41]. The setting number 241 is 200 above
            // that index, as in the other list handlers here (61→261, 104→304).
            ListValueItems list_val = new ListValueItems();
            list_val.Add(0, Res2Str("total"));
            list_val.Add(1, "CO₂");
            list_val.Add(2, "VOC");
            list_val.Add(3, Res2Str("humi"));
            list_val.Add(4, Res2Str("temper"));
            list_val.Add(5, "PM1.0");
            list_val.Add(6, "PM2.5");
            list_val.Add(7, "PM10");
            SetupControllerListValue(sender, controller.recent_data[41], 241, false, list_val);
        }


        //
        // Sensor Kit Setting
        //        
        private void btnSensorSamplingCount_Click(object sender, RoutedEventArgs e)
        {
            // Accepts 2 to 32 samples with factor 1.
            string note = string.Format("{0}:2 ~ 32{1}", Res2Str("range"), Res2Str("count"));
            SetupControllerValue(sender, Res2Str("count"), 243, 1, note, 2, 32);
        }

        // co2 calibration
        private void btnSensorCalCo2_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets accept negative values. Settings 246 to 252 follow the series
            // order (CO2, VOC, humidity, temperature, PM1.0, PM2.5, PM10), and each passes factor
            // 1.
            string note = string.Format("{0}:-1000 ~ 1000ppm", Res2Str("range"));
            SetupControllerValue(sender, "ppm", 246, 1, note, -1000, 1000);
        }

        // voc calibration
        private void btnSensorCalVOC_Click(object sender, RoutedEventArgs e)
        {
            // The note text follows the model's current VOC unit.
            string note = string.Format("{0}:-500 ~ 500{1}", Res2Str("range"), model.VOC_Unit );
            SetupControllerValue(sender, "ppb", 247, 1, note, -500, 500);
        }
        // humi calibration
        private void btnSensorCalHumi_Click(object sender, RoutedEventArgs e)
        {
            // Humidity and temperature offsets share the range -10 to 10 in their own units.
            string note = string.Format("{0}:-10 ~ 10%", Res2Str("range"));
            SetupControllerValue(sender, "%", 248, 1, note, -10, 10);
        }
        // temp calibration
        private void btnSensorCalTemp_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:-10 ~ 10℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 249, 1, note, -10, 10);
        }

        // pm1.0 calibration
        private void btnSensorCalPM10_Click(object sender, RoutedEventArgs e)
        {
            // The three PM offsets share one range, -500 to 500 ㎍/㎥.
            string note = string.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 250, 1, note, -500, 500);
        }
        // pm2.5 calibration
        private void btnSensorCalPM25_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 251, 1, note, -500, 500);
        }
        // pm10 calibration
        private void btnSensorCalPM100_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 252, 1, note, -500, 500);
        }
   

        //
        // 개별 조정
        //  
        // co2 calibration

        private void btnSensorCalCo2_S_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the offsets above, this overload takes a title string and takes the current
            // value from the model instead of the button. It passes 100 where the offsets pass 1,
            // with bounds 0.01 to 3.00. The title is the localized calibration name with "-S"
            // appended.
            string note = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("co2_cal") + "-S", model.SensorCal_CO2_S, "%", 292, 100, note, 0.01, 3.00);
        }

        // voc calibration
        private void btnSensorCalVOC_S_Click(object sender, RoutedEventArgs e)
        {
            // Settings 292 to 298 follow the same series order as the offsets; only the title
            // resource, model property and setting number change.
            string note = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("voc_cal") + "-S", model.SensorCal_VOC_S, "%", 293, 100, note, 0.01, 3.00);
        }
        // humi calibration
        private void btnSensorCalHumi_S_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("humi_cal") + "-S", model.SensorCal_Humi_S, "%", 294, 100, note, 0.01, 3.00);
        }
        // temp calibration
        private void btnSensorCalTemp_S_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("temper_cal") + "-S", model.SensorCal_Temp_S, "%", 295, 100, note, 0.01, 3.00);
        }

        // pm1.0 calibration
        private void btnSensorCalPM10_S_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("pm10_cal") + "-S", model.SensorCal_PM_1_0_S, "%", 296, 100, note, 0.01, 3.00);
        }
        // pm2.5 calibration
        private void btnSensorCalPM25_S_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("pm25_cal") + "-S", model.SensorCal_PM_2_5_S, "%", 297, 100, note, 0.01, 3.00);
        }
        // pm10 calibration
        private void btnSensorCalPM100_S_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("pm100_cal") + "-S", model.SensorCal_PM_10_0_S, "%", 298, 100, note, 0.01, 3.00);
        }

        //
        // 알람 설정
        //
        private void btnAlarmSettingCo2Max_Click(object sender, RoutedEventArgs e)
        {
            // The matched-value variant pairs the value 0 with the "unused" label. The last
            // argument is true when the current value recent_data[53] is 0.
            string note = string.Format("{0}:0 ~ 5000ppm", Res2Str("range"));            
            SetupControllerValue_SingleMatchedValue(sender, "ppm", 253, 1, note, 0, 5000, false, 0, Res2Str("unused"), controller.recent_data[53] == 0 );
        }

        private void btnAlarmSettingVOCMax_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 270000{1}", Res2Str("range"), model.VOC_Unit);
            // VOC calls XProtocolManager's IntCDAB variant directly, with the button's title and
            // current text, the model's VOC unit and an upper bound of 270000; 0 still pairs with
            // "unused". The next alarm, humidity, uses 256, so no handler here uses 255.
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB_SingleMatchedValue(controller, GetTitle(sender), GetCurValue(sender), model.VOC_Unit, 254, 1, note, 0, 270000,
                0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnAlarmSettingHumiMax_Click(object sender, RoutedEventArgs e)
        {
            // The bound is 95 %, and 0 is the unused value, checked against recent_data[56].
            string note = string.Format("{0}:0 ~ 95%", Res2Str("range"));         
            SetupControllerValue_SingleMatchedValue(sender, "%", 256, 1, note, 0, 95, false, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnAlarmSettingTempMax_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:-20 ~ 80℃", Res2Str("range"));
            // The lower bound passed is -21, one below the -20 shown in the note, and -21 is also
            // the value paired with the "unused" label. Because the bound is -21, that value lies
            // within the accepted range. The last argument is true when recent_data[57] equals
            // -21.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 257, 1, note, -21, 80, false, -21, Res2Str("unused"), controller.recent_data[57] == -21);
        }

        // PM1.0

        private void btnAlarmSettingPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            // The three PM alarms share 0 to 1000 ㎍/㎥ and pair 0 with "unused". They are settings
            // 258 to 260, checked against recent_data[58] to [60].
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 258, 1, note, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }
        // PM25
        private void btnAlarmSettingPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 259, 1, note, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        // PM10

        private void btnAlarmSettingPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 260, 1, note, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }
        

        //
        // 아날로그 설정
        //
        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            // Output source codes run 0 to 6: 0 unused, then CO₂, humidity, temperature, PM1.0,
            // PM2.5, PM10. VOC has no entry, so these codes do not match the alarm output list,
            // where 2 means VOC. The four output handlers build the same list and differ only in
            // the recent_data index (61 to 64) and the setting (261 to 264).
            ListValueItems list_val = new ListValueItems();
            list_val.Add(0, Res2Str("unused"));
            list_val.Add(1, "CO₂");
            list_val.Add(2, Res2Str("humi"));
            list_val.Add(3, Res2Str("temper"));
            list_val.Add(4, "PM1.0");
            list_val.Add(5, "PM2.5");
            list_val.Add(6, "PM10");
            SetupControllerListValue(sender, controller.recent_data[61], 261, false, list_val);
        }

        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list_val = new ListValueItems();
            list_val.Add(0, Res2Str("unused"));
            list_val.Add(1, "CO₂");
            list_val.Add(2, Res2Str("humi"));
            list_val.Add(3, Res2Str("temper"));
            list_val.Add(4, "PM1.0");
            list_val.Add(5, "PM2.5");
            list_val.Add(6, "PM10");
            SetupControllerListValue(sender, controller.recent_data[62], 262, false, list_val);
        }

        private void btnSetupAO3Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list_val = new ListValueItems();
            list_val.Add(0, Res2Str("unused"));
            list_val.Add(1, "CO₂");
            list_val.Add(2, Res2Str("humi"));
            list_val.Add(3, Res2Str("temper"));
            list_val.Add(4, "PM1.0");
            list_val.Add(5, "PM2.5");
            list_val.Add(6, "PM10");
            SetupControllerListValue(sender, controller.recent_data[63], 263, false, list_val);
        }

        private void btnSetupAO4Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list_val = new ListValueItems();
            list_val.Add(0, Res2Str("unused"));
            list_val.Add(1, "CO₂");
            list_val.Add(2, Res2Str("humi"));
            list_val.Add(3, Res2Str("temper"));
            list_val.Add(4, "PM1.0");
            list_val.Add(5, "PM2.5");
            list_val.Add(6, "PM10");
            SetupControllerListValue(sender, controller.recent_data[64], 264, false, list_val);
        }

        private void btnAnalogAO1Min_Click(object sender, RoutedEventArgs e)
        {
            // Voltage limits are 0 to 10 V. Minimums are settings 265 to 268 for outputs 1 to 4,
            // and maximums are 269 to 272.
            string note = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            SetupControllerValue(sender, "V", 265, 1, note, 0, 10);
        }

        private void btnAnalogAO2Min_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            SetupControllerValue(sender, "V", 266, 1, note, 0, 10);
        }

        private void btnAnalogAO3Min_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            SetupControllerValue(sender, "V", 267, 1, note, 0, 10);
        }

        private void btnAnalogAO4Min_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            SetupControllerValue(sender, "V", 268, 1, note, 0, 10);
        }

        private void btnAnalogAO1Max_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            SetupControllerValue(sender, "V", 269, 1, note, 0, 10);
        }

        private void btnAnalogAO2Max_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            SetupControllerValue(sender, "V", 270, 1, note, 0, 10);
        }

        private void btnAnalogAO3Max_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            SetupControllerValue(sender, "V", 271, 1, note, 0, 10);
        }

        private void btnAnalogAO4Max_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            SetupControllerValue(sender, "V", 272, 1, note, 0, 10);
        }

        // co2

        private void btnAnalogCo2Min_Click(object sender, RoutedEventArgs e)
        {
            // Scaling limits come per measurement, as a min/max pair of consecutive settings: CO₂
            // 273/274, humidity 275/276, temperature 277/278, PM1.0 279/280, PM2.5 281/282, PM10
            // 283/284.
            string note = string.Format("{0}:0 ~ 5000ppm", Res2Str("range"));
            SetupControllerValue(sender, "ppm", 273, 1, note, 0, 5000);
        }

        private void btnAnalogCo2Max_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 5000ppm", Res2Str("range"));
            SetupControllerValue(sender, "ppm", 274, 1, note, 0, 5000);
        }

        // humi
        private void btnAnalogHumiMin_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 275, 1, note, 0, 100);
        }

        private void btnAnalogHumiMax_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 276, 1, note, 0, 100);
        }

        // temp
        private void btnAnalogTempMin_Click(object sender, RoutedEventArgs e)
        {
            // Temperature is the only scaling range here that goes below zero.
            string note = string.Format("{0}:-20 ~ 100℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 277, 1, note, -20, 100);
        }

        private void btnAnalogTempMax_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:-20 ~ 100℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 278, 1, note, -20, 100);
        }

        // PM1.0
        private void btnAnalogPM10Min_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 279, 1, note, 0, 1000);
        }

        private void btnAnalogPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 280, 1, note, 0, 1000);
        }

        // PM2.5

        private void btnAnalogPM25Min_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 281, 1, note, 0, 1000);
        }

        private void btnAnalogPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 282, 1, note, 0, 1000);
        }

        //PM10

        private void btnAnalogPM100Min_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 283, 1, note, 0, 1000);
        }

        private void btnAnalogPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 284, 1, note, 0, 1000);
        }

        // min voc
        private void btnAnalogVOCMin_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 270000{1}", Res2Str("range"), model.VOC_Unit);
            // VOC scaling bypasses the base helpers and uses the IntCDAB call with the model's VOC
            // unit. The minimum is 305 and the maximum 307, so no handler here uses 306.
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), model.VOC_Unit, 305, 1, note, 0, 270000);
        }

        // max voc 
        private void btnAnalogVOCMax_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0}:0 ~ 270000{1}", Res2Str("range"), model.VOC_Unit);
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), model.VOC_Unit, 307, 1, note, 0, 270000);
        }


        // voc units
        private void btnSetupVOC_Unit_Click(object sender, RoutedEventArgs e)
        {
            // Codes are 0 ppb, 1 ppm and 2 ㎍/㎥, and the current choice is recent_data[104].
            // Several VOC handlers in this view read model.VOC_Unit for their note and unit text.
            ListValueItems list_val = new ListValueItems();
            list_val.Add(0, "ppb");
            list_val.Add(1, "ppm");
            list_val.Add(2, "㎍/㎥");            
            SetupControllerListValue(sender, controller.recent_data[104], 304, false, list_val);
        }
    }
}
