/*
 * Shows one controller's CO₂, VOC, humidity, temperature and three PM readings as live line
 * graphs, and lets the user change the controller's settings. Incoming byte frames reach UpdateUI,
 * which passes them to the model declared in XAML. UpdateUI then queues UpdateRealtimeGraph on the
 * plotter's dispatcher, which trims old samples and appends one point per reading to seven
 * collections that Init bound to line graphs. The click handlers build a range message or a list
 * of choices and pass it, with a numeric code and limits, to the SetupControllerValue family of
 * helpers. Init must run after InitializeComponent, because it reads the model resource and the
 * realtimePlotter and dateAxis elements that XAML creates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.Charts;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_IAQ07_V101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_IAQ07_V101 : BaseDetailView
    {
        /// <summary>
        /// View model taken from the XAML resource named "model" in Init; UpdateUI feeds it raw
        /// frames, UpdateRealtimeGraph reads its reading properties, and the -S handlers read its
        /// calibration values.
        /// </summary>
        DV_IAQ07_V10Model model;

        /// <summary>
        /// One sample history per plotted series, in the order CO₂, VOC, humidity, temperature,
        /// PM1.0, PM2.5, PM10. Samples are appended in time order, so index 0 holds the oldest
        /// sample, and the trim loops rely on that.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        /// <summary>
        /// Line colours indexed in the same order as the seven collections; Init fills all seven
        /// slots before any graph is added.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Builds a view with no controller, so UpdateUI returns at once for this instance and the
        /// controller-name text is left unset.
        /// </summary>
        public DV_IAQ07_V101()
        {
            InitializeComponent();
            Init();
        }

        public DV_IAQ07_V101(Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            // controller must be assigned before this call because the name is read from it; Init
            // afterwards does not touch controller.
            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }

        void Init()
        {
            // The as cast leaves model null if the resource is missing or of another type; every
            // later use of model assumes the cast succeeded.
            model = this.Resources["model"] as DV_IAQ07_V10Model;

            // Red, green, blue, orange, magenta, cyan and amber, for series 1 to 7 in that order.
            rt_colors = new System.Windows.Media.Color[7];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0x00);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(0x00, 0x00, 0xFF);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(0xFF, 0x7F, 0x00);
            rt_colors[4] = System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0xFF);
            rt_colors[5] = System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0xFF);
            rt_colors[6] = System.Windows.Media.Color.FromRgb(0xFF, 0xBA, 0x00);

            // The collections are created before the graphs because each AddLineGraph call below
            // wraps one of them.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();

            // Each series is drawn 2.0 thick in its rt_colors colour. The last argument is the
            // legend text: it comes from Res2Str for VOC, humidity and temperature and is fixed
            // text for CO₂ and the PM names.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), this.rt_colors[0], 2.0, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), this.rt_colors[1], 2.0, Res2Str("voc"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), this.rt_colors[2], 2.0, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), this.rt_colors[3], 2.0, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), this.rt_colors[4], 2.0, "PM1.0");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), this.rt_colors[5], 2.0, "PM2.5");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), this.rt_colors[6], 2.0, "PM10");
        }

        EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // The data source reads its items from the given collection, so the Add and RemoveAt
            // calls in UpdateRealtimeGraph are what the drawn line follows.
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X goes through the plotter's date axis so that DateTime stamps become the doubles
            // the chart plots; Y is the stored reading.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        public override void UpdateUI(byte[] data)
        {
            // A view built without a controller ignores frames entirely, before the model sees
            // them.
            if (controller == null) return;

            // The model is updated on the calling thread; only the graph work is deferred.
            model.Update(data);

            // BeginInvoke queues UpdateRealtimeGraph on the plotter's dispatcher without waiting,
            // so the collections are changed on that thread. When it runs, it reads whatever the
            // model holds at that moment, which may already reflect a later frame.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph), null);
        }
        void UpdateRealtimeGraph()
        {
            DateTime recent_time;
            // Captured once, before trimming, so all seven new points share one timestamp and the
            // duplicate check below compares against that same instant.
            DateTime cur_time = DateTime.Now;
            try
            {
                // Drops samples from the front of the CO₂ series while the oldest is more than
                // RealtimeGraphWidth minutes old. With a width of 5 the cut-off is 300 seconds: a
                // 301-second-old sample is removed, and the loop stops at the first one 300
                // seconds old or younger. Because samples are in time order, stopping there leaves
                // no older ones behind.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        recent_time = rtgraph_col1[0].Date;
                        if ((DateTime.Now - recent_time).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                // The same trimming for the VOC series; each of the following loops repeats it for
                // one more series and stops as soon as its collection is empty.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        recent_time = rtgraph_col2[0].Date;
                        if ((DateTime.Now - recent_time).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        recent_time = rtgraph_col3[0].Date;
                        if ((DateTime.Now - recent_time).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        recent_time = rtgraph_col4[0].Date;
                        if ((DateTime.Now - recent_time).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        recent_time = rtgraph_col5[0].Date;
                        if ((DateTime.Now - recent_time).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        recent_time = rtgraph_col6[0].Date;
                        if ((DateTime.Now - recent_time).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                // Last trim loop, for PM10; after it each series holds only samples inside the
                // window as measured when its own loop ran.
                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        recent_time = rtgraph_col7[0].Date;
                        if ((DateTime.Now - recent_time).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // If the newest CO₂ sample is not older than cur_time, nothing is appended to any
                // series, so two updates landing within one clock tick do not add points with the
                // same X. Checking only the first series is enough because all seven are appended
                // together with the same Date.
                if (rtgraph_col1.Count > 0)
                {
                    recent_time = rtgraph_col1[rtgraph_col1.Count - 1].Date;
                    if (cur_time <= recent_time) return;
                }

                // The seven Adds follow the legend order set up in Init, each taking one model
                // property at the shared instant.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.CO2 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.VOC });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.Humi });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.Temp });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.PM_1_0 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.PM_2_5 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.PM_10_0 });
            }
            catch (Exception)
            {

            }
        }

        public override void InitializeUI()
        {
            // Resets only the model; the graph collections keep their samples.
            model.Init();
        }

        #region MISC SETUP

        private void btnParamAlarmOutputCondition_Click(object sender, RoutedEventArgs e)
        {
            // Each choice pairs a stored number with its label: 0 is the combined choice, and 1 to
            // 7 follow the seven readings, including VOC.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("total"));
            items.Add(1, "CO₂");
            items.Add(2, "VOC");
            items.Add(3, Res2Str("humi"));
            items.Add(4, Res2Str("temper"));
            items.Add(5, "PM1.0");
            items.Add(6, "PM2.5");
            items.Add(7, "PM10");
            // The current selection comes from controller.recent_data[41], and the list is passed
            // with code 0xF1 and false.
            SetupControllerListValue(
                sender
                , controller.recent_data[41]
                , 0xF1 // 241
                , false
                , items);
        }
        
        private void btnSensorSamplingCount_Click(object sender, RoutedEventArgs e)
        {
            // The text repeats the 2 and 32 limits passed below, so the message and the limits
            // must change together.
            string message = string.Format("{0}:2 ~ 32{1}", Res2Str("range"), Res2Str("count"));

            SetupControllerValue(
                sender
                , Res2Str("count")
                , 0xF2 // 242
                , 1
                , message
                , 2
                , 32);
        }

        /// <summary>
        /// The calibration handlers share one shape: unit text, code, 1, range message, then
        /// symmetric limits. Here the limits are ±1000 ppm for CO₂; the following handlers use ±10
        /// for humidity and temperature and ±500 for the PM values.
        /// </summary>
        private void btnSensorCalCo2_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:-1000 ~ 1000ppm", Res2Str("range"));

            SetupControllerValue(
                sender
                , "ppm"
                , 0xF5 // 245
                , 1
                , message
                , -1000
                , 1000);
        }
        /// <summary>
        /// Humidity calibration, code 0xF7, limits -10 to 10 %.
        /// </summary>
        private void btnSensorCalHumi_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:-10 ~ 10%", Res2Str("range"));

            SetupControllerValue(
                sender
                , "%"
                , 0xF7 // 247
                , 1
                , message
                , -10
                , 10);
        }
        /// <summary>
        /// Temperature calibration, code 0xF8, with the same ±10 limits as humidity.
        /// </summary>
        private void btnSensorCalTemp_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:-10 ~ 10℃", Res2Str("range"));

            SetupControllerValue(
                sender
                , "℃"
                , 0xF8 // 248
                , 1
                , message
                , -10
                , 10);
        }
        /// <summary>
        /// The three PM calibration handlers differ only by code, 0xF9, 0xFA and 0xFB, and share
        /// the ±500 ㎍/㎥ limits.
        /// </summary>
        private void btnSensorCalPM10_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));

            SetupControllerValue(
                sender
                , "㎍/㎥"
                , 0xF9 // 249
                , 1
                , message
                , -500
                , 500);
        }
        private void btnSensorCalPM25_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));

            SetupControllerValue(
                sender
                , "㎍/㎥"
                , 0xFA // 250
                , 1
                , message
                , -500
                , 500);
        }
        private void btnSensorCalPM100_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));

            SetupControllerValue(
                sender
                , "㎍/㎥"
                , 0xFB // 251
                , 1
                , message
                , -500
                , 500);
        }

        /// <summary>
        /// Unlike the handlers above, this overload takes a title and the current value from the
        /// model instead of the sender. It passes 100 where the others pass 1, and its limits are
        /// fractional, 0.01 to 3.
        /// </summary>
        private void btnSensorCalCo2_S_Click(object sender, RoutedEventArgs e)
        {
            // The 0.01 ~ 3.00 text mirrors the limits passed below.
            string message = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));

            SetupControllerValue(
                Res2Str("co2_cal") + "-S"
                , model.SensorCal_CO2_S
                , Res2Str("x_")
                , 0x122 // 290
                , 100
                , message
                , 0.01
                , 3);
        }
        private void btnSensorCalHumi_S_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));

            // Humidity -S, code 0x124, reading model.SensorCal_Humi_S.
            SetupControllerValue(
                Res2Str("humi_cal") + "-S"
                , model.SensorCal_Humi_S
                , Res2Str("x_")
                , 0x124 // 292
                , 100
                , message
                , 0.01
                , 3);
        }
        private void btnSensorCalTemp_S_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));

            // Temperature -S, code 0x125, reading model.SensorCal_Temp_S.
            SetupControllerValue(
                Res2Str("temper_cal") + "-S"
                , model.SensorCal_Temp_S
                , Res2Str("x_")
                , 0x125 // 293
                , 100
                , message
                , 0.01
                , 3);
        }
        private void btnSensorCalPM10_S_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));

            // PM -S handlers use codes 0x126 to 0x128 in the same order as the PM calibration
            // handlers above.
            SetupControllerValue(
                Res2Str("pm10_cal") + "-S"
                , model.SensorCal_PM_1_0_S
                , Res2Str("x_")
                , 0x126 // 294
                , 100
                , message
                , 0.01
                , 3);
        }
        private void btnSensorCalPM25_S_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));

            SetupControllerValue(
                Res2Str("pm25_cal") + "-S"
                , model.SensorCal_PM_2_5_S
                , Res2Str("x_")
                , 0x127 // 295
                , 100
                , message
                , 0.01
                , 3);
        }
        private void btnSensorCalPM100_S_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));

            // The current value is the model property as last refreshed by UpdateUI, so the helper
            // receives the value from the most recent frame.
            SetupControllerValue(
                Res2Str("pm100_cal") + "-S"
                , model.SensorCal_PM_10_0_S
                , Res2Str("x_")
                , 0x128 // 296
                , 100
                , message
                , 0.01
                , 3);
        }

        private void btnAlarmSettingCo2Max_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 5000ppm", Res2Str("range"));

            // Alarm handlers pass false, a match value and the Res2Str("unused") label after the
            // limits. The final flag is true when the stored value equals that match value; here
            // it is true when recent_data[52] is 0.
            SetupControllerValue_SingleMatchedValue(
                sender
                , "ppm"
                , 0xFC // 252
                , 1
                , message
                , 0
                , 5000
                , false
                , 0
                , Res2Str("unused")
                , controller.recent_data[52] == 0x00);
        }
        private void btnAlarmSettingVOCMax_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 3level", Res2Str("range"));

            // The VOC alarm uses levels 0 to 3 and compares recent_data[53] with 0.
            SetupControllerValue_SingleMatchedValue(
                sender
                , "level"
                , 0xFD // 253
                , 1
                , message
                , 0
                , 3
                , false
                , 0
                , Res2Str("unused")
                , controller.recent_data[53] == 0x00);
        }
        private void btnAlarmSettingHumiMax_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 95%", Res2Str("range"));

            // The humidity alarm uses 0 to 95 % and compares recent_data[54] with 0.
            SetupControllerValue_SingleMatchedValue(
                sender
                , "%"
                , 0xFE // 254
                , 1
                , message
                , 0
                , 95
                , false
                , 0
                , Res2Str("unused")
                , controller.recent_data[54] == 0x00);
        }
        private void btnAlarmSettingTempMax_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:-20 ~ 80℃", Res2Str("range"));

            // Here the lower limit and the match value are both -21, one below the -20 in the
            // message, so -21 is selectable outside the printed range and is paired with the
            // Res2Str("unused") label.
            SetupControllerValue_SingleMatchedValue(
                sender
                , "℃"
                , 0xFF // 255
                , 1
                , message
                , -21
                , 80
                , false
                , -21
                , Res2Str("unused")
                , controller.recent_data[55] == -21);
        }
        private void btnAlarmSettingPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            // The PM alarm handlers, codes 0x100 to 0x102, share the 0 to 1000 range and read
            // recent_data[56] to [58] in turn.
            SetupControllerValue_SingleMatchedValue(
                sender
                , "㎍/㎥"
                , 0x100 // 256
                , 1
                , message
                , 0
                , 1000
                , false
                , 0
                , Res2Str("unused")
                , controller.recent_data[56] == 0x00);
        }
        private void btnAlarmSettingPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(
                sender
                , "㎍/㎥"
                , 0x101 // 257
                , 1
                , message
                , 0
                , 1000
                , false
                , 0
                , Res2Str("unused")
                , controller.recent_data[57] == 0x00);
        }
        private void btnAlarmSettingPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(
                sender
                , "㎍/㎥"
                , 0x102 // 258
                , 1
                , message
                , 0
                , 1000
                , false
                , 0
                , Res2Str("unused")
                , controller.recent_data[58] == 0x00);
        }

        #endregion

        #region AI SETUP

        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            // Choices for AO1. Unlike the alarm-condition list, 0 is the Res2Str("unused") entry
            // and VOC is absent, so 1 to 6 are CO₂, humidity, temperature and the three PM values.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CO₂");
            items.Add(2, Res2Str("humi"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, "PM1.0");
            items.Add(5, "PM2.5");
            items.Add(6, "PM10");
            // The current choice comes from recent_data[59]; AO2 to AO4 below use the same list
            // with recent_data[60] to [62] and codes 0x104 to 0x106.
            SetupControllerListValue(
                sender
                , controller.recent_data[59]
                , 0x103 // 259
                , false
                , items);
        }

        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            // Same list as AO1; a change to the choices must be repeated in all four AO handlers.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CO₂");
            items.Add(2, Res2Str("humi"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, "PM1.0");
            items.Add(5, "PM2.5");
            items.Add(6, "PM10");
            SetupControllerListValue(
                sender
                , controller.recent_data[60]
                , 0x104 // 260
                , false
                , items);
        }

        private void btnSetupAO3Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CO₂");
            items.Add(2, Res2Str("humi"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, "PM1.0");
            items.Add(5, "PM2.5");
            items.Add(6, "PM10");
            SetupControllerListValue(
                sender
                , controller.recent_data[61]
                , 0x105 // 261
                , false
                , items);
        }

        private void btnSetupAO4Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CO₂");
            items.Add(2, Res2Str("humi"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, "PM1.0");
            items.Add(5, "PM2.5");
            items.Add(6, "PM10");
            SetupControllerListValue(
                sender
                , controller.recent_data[62]
                , 0x106 // 262
                , false
                , items);
        }

        private void btnAnalogAO1Min_Click(object sender, RoutedEventArgs e)
        {
            // The AO Min handlers share the 0 to 10 V limits and use codes 0x107 to 0x10A for AO1
            // to AO4.
            string message = string.Format("{0}:0 ~ 10V", Res2Str("range"));

            SetupControllerValue(
                sender
                , "V"
                , 0x107 // 263
                , 1
                , message
                , 0
                , 10);
        }
        private void btnAnalogAO2Min_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 10V", Res2Str("range"));

            SetupControllerValue(
                sender
                , "V"
                , 0x108 // 264
                , 1
                , message
                , 0
                , 10);
        }
        private void btnAnalogAO3Min_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 10V", Res2Str("range"));

            SetupControllerValue(
                sender
                , "V"
                , 0x109 // 265
                , 1
                , message
                , 0
                , 10);
        }
        private void btnAnalogAO4Min_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 10V", Res2Str("range"));

            SetupControllerValue(
                sender
                , "V"
                , 0x10A // 266
                , 1
                , message
                , 0
                , 10);
        }

        private void btnAnalogAO1Max_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 10V", Res2Str("range"));

            // The AO Max handlers follow with codes 0x10B to 0x10E in the same AO1 to AO4 order.
            SetupControllerValue(
                sender
                , "V"
                , 0x10B // 267
                , 1
                , message
                , 0
                , 10);
        }
        private void btnAnalogAO2Max_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 10V", Res2Str("range"));

            SetupControllerValue(
                sender
                , "V"
                , 0x10C // 268
                , 1
                , message
                , 0
                , 10);
        }
        private void btnAnalogAO3Max_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 10V", Res2Str("range"));

            SetupControllerValue(
                sender
                , "V"
                , 0x10D // 269
                , 1
                , message
                , 0
                , 10);
        }
        private void btnAnalogAO4Max_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 10V", Res2Str("range"));

            SetupControllerValue(
                sender
                , "V"
                , 0x10E // 270
                , 1
                , message
                , 0
                , 10);
        }

        private void btnAnalogCo2Min_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 5000ppm", Res2Str("range"));

            // Per-reading Min/Max pairs follow, each pair on consecutive codes; CO₂ uses 0x10F and
            // 0x110 with 0 to 5000 ppm.
            SetupControllerValue(
                sender
                , "ppm"
                , 0x10F // 271
                , 1
                , message
                , 0
                , 5000);
        }
        private void btnAnalogCo2Max_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 5000ppm", Res2Str("range"));

            SetupControllerValue(
                sender
                , "ppm"
                , 0x110 // 272
                , 1
                , message
                , 0
                , 5000);
        }

        private void btnAnalogHumiMin_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 100%", Res2Str("range"));

            // Humidity uses 0x111 and 0x112 with 0 to 100 %.
            SetupControllerValue(
                sender
                , "%"
                , 0x111 // 273
                , 1
                , message
                , 0
                , 100);

        }
        private void btnAnalogHumiMax_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 100%", Res2Str("range"));

            SetupControllerValue(
                sender
                , "%"
                , 0x112 // 274
                , 1
                , message
                , 0
                , 100);
        }

        private void btnAnalogTempMin_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:-20 ~ 100℃", Res2Str("range"));

            // Temperature uses 0x113 and 0x114 with -20 to 100 ℃, wider than the alarm's upper
            // limit of 80.
            SetupControllerValue(
                sender
                , "℃"
                , 0x113 // 275
                , 1
                , message
                , -20
                , 100);
        }
        private void btnAnalogTempMax_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:-20 ~ 100℃", Res2Str("range"));

            SetupControllerValue(
                sender
                , "℃"
                , 0x114 // 276
                , 1
                , message
                , -20
                , 100);
        }

        private void btnAnalogPM10Min_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            // The three PM pairs, codes 0x115 to 0x11A, share the 0 to 1000 ㎍/㎥ limits.
            SetupControllerValue(
                sender
                , "㎍/㎥"
                , 0x115 // 277
                , 1
                , message
                , 0
                , 1000);
        }
        private void btnAnalogPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue(
                sender
                , "㎍/㎥"
                , 0x116 // 278
                , 1
                , message
                , 0
                , 1000);
        }
        private void btnAnalogPM25Min_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue(
                sender
                , "㎍/㎥"
                , 0x117 // 279
                , 1
                , message
                , 0
                , 1000);
        }
        private void btnAnalogPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue(
                sender
                , "㎍/㎥"
                , 0x118 // 280
                , 1
                , message
                , 0
                , 1000);
        }
        private void btnAnalogPM100Min_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue(
                sender
                , "㎍/㎥"
                , 0x119 // 281
                , 1
                , message
                , 0
                , 1000);
        }
        private void btnAnalogPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            // 0x11A is the highest code used by these handlers.
            SetupControllerValue(
                sender
                , "㎍/㎥"
                , 0x11A // 282
                , 1
                , message
                , 0
                , 1000);
        }
        #endregion

        #region Delegates
        /// <summary>
        /// Matches UpdateRealtimeGraph's signature so UpdateUI can wrap that method for
        /// Dispatcher.BeginInvoke.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate();
        #endregion
    }
}
