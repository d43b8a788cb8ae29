/*
 * Shows a detail view for one controller. Each incoming data frame goes to a model declared in
 * XAML, and the model's values are then sampled into seven time-stamped series on a real-time
 * chart. UpdateUI updates the model on the calling thread and queues UpdateRealtimeGraph on the
 * plotter's dispatcher. That method trims points older than the configured window and appends one
 * point per series read from the model. Init creates the buffers, colors and line graphs once, and
 * must run after InitializeComponent because it reads the XAML resource and named chart elements.
 * Each click handler passes a fixed number, a unit label, a range text and bounds to a base-class
 * setup helper.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using HVACControlLibrary;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using XControls;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
    /// Interaction logic for DV_IAQ07_V10.xaml
    /// </summary>
	public partial class DV_IAQ07_V10 : BaseDetailView
    {
        //
        // 초기화 그리고 UI 업데이트
        //
        private Models.DV_IAQ07_V10Model model;

#region 실시간 그래프 속성
        /// <summary>
        /// One color per series, indexed in the same order as rtgraph_col1 to rtgraph_col7 and the
        /// AddLineGraph calls in Init, so the array needs at least seven entries.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Point buffers for the seven plotted series, labeled in Init as CO₂, VOC, humidity,
        /// temperature, PM1.0, PM2.5 and PM10 in order. The chart's data sources wrap these same
        /// collection objects, so reassigning a field after Init would leave the chart bound to the
        /// old collection.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;

        /// <summary>
        /// Parameterless signature so UpdateRealtimeGraph can be queued through
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
#endregion

        /// <summary>
        /// This constructor does not assign controller here, so UpdateUI does nothing until a
        /// controller is set, though Init still builds the empty chart.
        /// </summary>
        public DV_IAQ07_V10()
        {
            this.InitializeComponent();
            Init();
        }

        /// <summary>
        /// controller is assigned before its Name is written into txtDetailController, and
        /// InitializeComponent runs first so that named TextBlock exists.
        /// </summary>
        public DV_IAQ07_V10(Controller ctrl)
        {
            this.InitializeComponent();
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }

        /// <summary>
        /// Builds the model reference, colors, buffers and line graphs. Calling it a second time
        /// would add a second set of seven line graphs bound to new collections.
        /// </summary>
        private void Init()
        {
            // The model is a XAML resource keyed "model", so the view's markup and this code share
            // one instance. The `as` cast yields null if the resource is missing or of another
            // type, and UpdateUI and InitializeUI would then fail on it.
            model = this.Resources["model"] as Models.DV_IAQ07_V10Model;

            //생상초기화
            rt_colors = new Color[7];
            rt_colors[0] = Color.FromRgb(0xff, 0x00, 0x00);
            rt_colors[1] = Color.FromRgb(0x00, 0xff, 0x00);
            rt_colors[2] = Color.FromRgb(0x00, 0x00, 0xff);
            rt_colors[3] = Color.FromRgb(0xff, 0x7f, 0x00);
            rt_colors[4] = Color.FromRgb(0xff, 0x00, 0xff);
            rt_colors[5] = Color.FromRgb(0x00, 0xff, 0xff);
            rt_colors[6] = Color.FromRgb(0xff, 0xba, 0x00);

            //실시간 그래프 데이터 초기화
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();

            // Legend order, colors and labels follow the buffer index. They must stay aligned with
            // the model properties appended in UpdateRealtimeGraph: CO2 goes into col1, VOC into
            // col2, and so on. Every line is drawn 2 wide.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("voc"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "PM1.0");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "PM2.5");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "PM10");
        }

        /// <summary>
        /// Wraps one buffer (the collection reference itself) in a data source. X is the item's
        /// Date converted through dateAxis so points line up with the chart's date axis, and Y is
        /// Rate unchanged.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var _ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            _ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            _ds.SetYMapping(ci => ci.Rate);
            return _ds;
        }

        /// <summary>
        /// Called with each received data frame. The model parses the frame synchronously, while
        /// the chart update is queued and reads the model later. The chart therefore plots whatever
        /// values the model holds when the queued call runs.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Without a controller the frame is ignored entirely, and neither the model nor the
            // chart changes.
            if (controller == null)
                return;
            
            // If several frames arrive before the queued calls run, each call reads the latest
            // model values. Calls within the same clock tick are then dropped by the timestamp
            // check in UpdateRealtimeGraph.
            model.Update(data);

            //RealtimeGraph
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        /// <summary>
        /// Runs on the plotter's dispatcher. It first trims each buffer to the time window, then
        /// appends one point per series stamped with the same time. Any exception is swallowed, so
        /// a failure partway through leaves the buffers as they stand at that moment, with nothing
        /// reported.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            // One timestamp is captured before trimming and shared by all seven new points, so the
            // series stay aligned on X.
            DateTime curr = DateTime.Now;
            try
            {
                //apply range
                while (true)
                {
                    // Points are appended in time order, so the oldest sits at index 0 and removal
                    // stops at the first point still inside the window. The window is
                    // RealtimeGraphWidth minutes: with a width of 10, any point more than 600
                    // seconds old is removed. Each check reads DateTime.Now afresh rather than
                    // curr.
                    if (rtgraph_col1.Count > 0)
                    {
                        var item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // The same trimming is applied to each remaining buffer in turn, so every buffer
                // is trimmed independently even though all of them receive points together.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        var item = rtgraph_col2[0];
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
                        var item = rtgraph_col3[0];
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
                        var item = rtgraph_col4[0];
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
                        var item = rtgraph_col5[0];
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
                        var item = rtgraph_col6[0];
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
                        var item = rtgraph_col7[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                //저장된 데이터와 시간이 같은지를 확인 한다.
                if (rtgraph_col1.Count > 0)
                {
                    // Only col1 is checked, which relies on all seven buffers getting their points
                    // together. If the clock has not passed the last stored point, for example
                    // with two queued updates in one clock tick or a clock set backwards, the
                    // sample is skipped so X values stay strictly increasing.
                    RealtimeGraphItem last = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curr <= last.Date)
                        return;
                }

                // Each point takes the model's current value for its series, in the same order as
                // the labels and colors set in Init.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = curr, Rate = model.CO2 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = curr, Rate = model.VOC });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = curr, Rate = model.Humi });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = curr, Rate = model.Temp });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = curr, Rate = model.PM_1_0 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = curr, Rate = model.PM_2_5 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = curr, Rate = model.PM_10_0 });
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Resets the model through its Init. The chart buffers are not cleared here, so points
        /// already plotted stay until they age out of the window.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        //
        // 이벤트 처리
        //
        #region UserEvents

        //파라미터 출력 조건
        private void btnParamAlarmOutputCondition_Click(object sender, RoutedEventArgs e)
        {
            // Choices for the list dialog: 0 stands for the localized "total", then one code per
            // measurement. Here code 2 is VOC, while in the analog output type lists below VOC has
            // no code and 2 is humidity.
            var items = new ListValueItems();
            items.Add(0, Res2Str("total"));
            items.Add(1, "CO₂");
            items.Add(2, "VOC");
            items.Add(3, Res2Str("humi"));
            items.Add(4, Res2Str("temper"));
            items.Add(5, "PM1.0");
            items.Add(6, "PM2.5");
            items.Add(7, "PM10");
            // The current selection comes from recent_data[41] and the setting is sent with 241.
            // In every list and alarm handler here, the recent_data index equals the number passed
            // with it minus 200; keep that pairing when adding handlers.
            SetupControllerListValue(sender, controller.recent_data[41], 241, false, items);
        }

        //샘플링 횟수
        private void btnSensorSamplingCount_Click(object sender, RoutedEventArgs e)
        {
            // The supplement is the range hint shown to the user, built from the localized "range"
            // label, the bounds and a unit, here 2 ~ 32 followed by the count label. The same
            // bounds are passed separately as limits, so the text and the limits must be changed
            // together.
            string supplement = string.Format("{0}:{1} ~ {2}{3}", Res2Str("range"), 2, 32, Res2Str("count"));
            SetupControllerValue(sender, Res2Str("count"), 242, 1, supplement, 2, 32);
        }

        //측정 보정시 실제 측정 CO2
        private void btnSensorCalCo2_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets use signed ranges centered on zero: ±1000 ppm for CO₂ here, ±10
            // for humidity and temperature, and ±500 ㎍/㎥ for each PM value below.
            string supplement = string.Format("{0}:{1} ~ {2}{3}", Res2Str("range"), -1000, 1000, "ppm");
            SetupControllerValue(sender, "ppm", 245, 1, supplement, -1000, 1000);
        }

        //측정 보정시 실제 측정 HUMI
        private void btnSensorCalHumi_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}{3}", Res2Str("range"), -10, 10, "%");
            SetupControllerValue(sender, "%", 247, 1, supplement, -10, 10);
        }

        private void btnSensorCalTemp_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}{3}", Res2Str("range"), -10, 10, "℃");
            SetupControllerValue(sender, "℃", 248, 1, supplement, -10, 10);
        }

        private void btnSensorCalPM10_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}{3}", Res2Str("range"), -500, 500, "㎍/㎥");
            SetupControllerValue(sender, "㎍/㎥", 249, 1, supplement, -500, 500);
        }

        private void btnSensorCalPM25_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}{3}", Res2Str("range"), -500, 500, "㎍/㎥");
            SetupControllerValue(sender, "㎍/㎥", 250, 1, supplement, -500, 500);
        }

        private void btnSensorCalPM100_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}{3}", Res2Str("range"), -500, 500, "㎍/㎥");
            SetupControllerValue(sender, "㎍/㎥", 251, 1, supplement, -500, 500);
        }

        //단일 보정 CO2
        private void btnSensorCalCo2_S_Click(object sender, RoutedEventArgs e)
        {
            // The single-calibration handlers use another overload. Instead of sender they pass a
            // title (a localized name plus "-S") and the current model value. They pass 100 where
            // the offset handlers pass 1, with fractional bounds 0.01 to 3.00 and the localized
            // "x_" unit.
            string supplement = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("co2_cal") + "-S", model.SensorCal_CO2_S, Res2Str("x_"), 290, 100, supplement, 0.01, 3.00);
        }

        private void btnSensorCalHumi_S_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("humi_cal") + "-S", model.SensorCal_Humi_S, Res2Str("x_"), 292, 100, supplement, 0.01, 3.00);
        }

        private void btnSensorCalTemp_S_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("temper_cal") + "-S", model.SensorCal_Temp_S, Res2Str("x_"), 293, 100, supplement, 0.01, 3.00);
        }

        private void btnSensorCalPM10_S_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            // The three PM handlers pass 294, 295 and 296 with the model's PM_1_0, PM_2_5 and
            // PM_10_0 single-calibration values, in that order.
            SetupControllerValue(Res2Str("pm10_cal") + "-S", model.SensorCal_PM_1_0_S, Res2Str("x_"), 294, 100, supplement, 0.01, 3.00);
        }

        private void btnSensorCalPM25_S_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("pm25_cal") + "-S", model.SensorCal_PM_2_5_S, Res2Str("x_"), 295, 100, supplement, 0.01, 3.00);
        }

        private void btnSensorCalPM100_S_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("pm100_cal") + "-S", model.SensorCal_PM_10_0_S, Res2Str("x_"), 296, 100, supplement, 0.01, 3.00);
        }

        private void btnAlarmSettingCo2Max_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}ppm", Res2Str("range"), 0, 5000);
            // Alarm maxima use the matched-value variant. Besides the range, it receives a value
            // (0 here) paired with the localized "unused" text, plus a flag showing whether
            // recent_data[52] currently equals that value.
            SetupControllerValue_SingleMatchedValue(sender, "ppm", 252, 1, supplement, 0, 5000, false, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnAlarmSettingVOCMax_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}level", Res2Str("range"), 0, 3);
            // The VOC alarm uses a 0 to 3 level scale, with level 0 again paired with the unused
            // text.
            SetupControllerValue_SingleMatchedValue(sender, "level", 253, 1, supplement, 0, 3, false, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnAlarmSettingHumiMax_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}%", Res2Str("range"), 0, 95);
            SetupControllerValue_SingleMatchedValue(sender, "%", 254, 1, supplement, 0, 95, false, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnAlarmSettingTempMax_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}℃", Res2Str("range"), -20, 80);
            // Temperature differs from the other alarms. The range text says -20 ~ 80, but -21 is
            // passed as the lower bound and as the value paired with the unused text. A stored -21
            // therefore sits just below the shown range and is displayed as unused rather than as
            // a temperature.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 255, 1, supplement, -21, 80, false, -21, Res2Str("unused"), controller.recent_data[55] == -21);
        }

        private void btnAlarmSettingPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}㎍/㎥", Res2Str("range"), 0, 1000);
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 256, 1, supplement, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnAlarmSettingPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}㎍/㎥", Res2Str("range"), 0, 1000);
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 257, 1, supplement, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnAlarmSettingPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}㎍/㎥", Res2Str("range"), 0, 1000);
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 258, 1, supplement, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            // Analog output sources: 0 is unused and VOC has no code. All four AO type handlers
            // build this same list and differ only in recent_data index (59 to 62) and number (259
            // to 262).
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CO₂");
            items.Add(2, Res2Str("humi"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, "PM1.0");
            items.Add(5, "PM2.5");
            items.Add(6, "PM10");
            SetupControllerListValue(sender, controller.recent_data[59], 259, false, items);
        }

        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CO₂");
            items.Add(2, Res2Str("humi"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, "PM1.0");
            items.Add(5, "PM2.5");
            items.Add(6, "PM10");
            SetupControllerListValue(sender, controller.recent_data[60], 260, false, items);
        }

        private void btnSetupAO3Type_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CO₂");
            items.Add(2, Res2Str("humi"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, "PM1.0");
            items.Add(5, "PM2.5");
            items.Add(6, "PM10");
            SetupControllerListValue(sender, controller.recent_data[61], 261, false, items);
        }

        private void btnSetupAO4Type_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CO₂");
            items.Add(2, Res2Str("humi"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, "PM1.0");
            items.Add(5, "PM2.5");
            items.Add(6, "PM10");
            SetupControllerListValue(sender, controller.recent_data[62], 262, false, items);
        }

        private void btnAnalogAO1Min_Click(object sender, RoutedEventArgs e)
        {
            // Output voltage limits for the four analog outputs, each 0 to 10 V. Minima use 263 to
            // 266 and maxima 267 to 270, in AO1 to AO4 order.
            string supplement = string.Format("{0}:{1} ~ {2}V", Res2Str("range"), 0, 10);
            SetupControllerValue(sender, "V", 263, 1, supplement, 0, 10);
        }

        private void btnAnalogAO2Min_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}V", Res2Str("range"), 0, 10);
            SetupControllerValue(sender, "V", 264, 1, supplement, 0, 10);
        }

        private void btnAnalogAO3Min_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}V", Res2Str("range"), 0, 10);
            SetupControllerValue(sender, "V", 265, 1, supplement, 0, 10);
        }

        private void btnAnalogAO4Min_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}V", Res2Str("range"), 0, 10);
            SetupControllerValue(sender, "V", 266, 1, supplement, 0, 10);
        }

        private void btnAnalogAO1Max_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}V", Res2Str("range"), 0, 10);
            SetupControllerValue(sender, "V", 267, 1, supplement, 0, 10);
        }

        private void btnAnalogAO2Max_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}V", Res2Str("range"), 0, 10);
            SetupControllerValue(sender, "V", 268, 1, supplement, 0, 10);
        }

        private void btnAnalogAO3Max_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}V", Res2Str("range"), 0, 10);
            SetupControllerValue(sender, "V", 269, 1, supplement, 0, 10);
        }

        private void btnAnalogAO4Max_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}V", Res2Str("range"), 0, 10);
            SetupControllerValue(sender, "V", 270, 1, supplement, 0, 10);
        }

        private void btnAnalogCo2Min_Click(object sender, RoutedEventArgs e)
        {
            // Min and max pairs per measurement follow with consecutive numbers 271 to 282: CO₂ 0
            // to 5000 ppm, humidity 0 to 100 %, temperature -20 to 100 ℃, and each PM value 0 to
            // 1000 ㎍/㎥.
            string supplement = string.Format("{0}:{1} ~ {2}ppm", Res2Str("range"), 0, 5000);
            SetupControllerValue(sender, "ppm", 271, 1, supplement, 0, 5000);
        }

        private void btnAnalogCo2Max_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}ppm", Res2Str("range"), 0, 5000);
            SetupControllerValue(sender, "ppm", 272, 1, supplement, 0, 5000);
        }

        private void btnAnalogHumiMin_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}%", Res2Str("range"), 0, 100);
            SetupControllerValue(sender, "%", 273, 1, supplement, 0, 100);
        }

        private void btnAnalogHumiMax_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}%", Res2Str("range"), 0, 100);
            SetupControllerValue(sender, "%", 274, 1, supplement, 0, 100);
        }

        private void btnAnalogTempMin_Click(object sender, RoutedEventArgs e)
        {
            // Temperature is the only pair in this block with a negative lower bound, and both its
            // min and max share the -20 to 100 range.
            string supplement = string.Format("{0}:{1} ~ {2}℃", Res2Str("range"), -20, 100);
            SetupControllerValue(sender, "℃", 275, 1, supplement, -20, 100);
        }

        private void btnAnalogTempMax_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}℃", Res2Str("range"), -20, 100);
            SetupControllerValue(sender, "℃", 276, 1, supplement, -20, 100);
        }

        private void btnAnalogPM10Min_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}㎍/㎥", Res2Str("range"), 0, 1000);
            SetupControllerValue(sender, "㎍/㎥", 277, 1, supplement, 0, 1000);
        }

        private void btnAnalogPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}㎍/㎥", Res2Str("range"), 0, 1000);
            SetupControllerValue(sender, "㎍/㎥", 278, 1, supplement, 0, 1000);
        }

        private void btnAnalogPM25Min_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}㎍/㎥", Res2Str("range"), 0, 1000);
            SetupControllerValue(sender, "㎍/㎥", 279, 1, supplement, 0, 1000);
        }

        private void btnAnalogPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}㎍/㎥", Res2Str("range"), 0, 1000);
            SetupControllerValue(sender, "㎍/㎥", 280, 1, supplement, 0, 1000);
        }

        private void btnAnalogPM100Min_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}㎍/㎥", Res2Str("range"), 0, 1000);
            SetupControllerValue(sender, "㎍/㎥", 281, 1, supplement, 0, 1000);
        }

        /// <summary>
        /// Ends the PM pairs: 277/278, 279/280 and 281/282 are the min/max numbers for the handlers
        /// named PM10, PM25 and PM100 in turn, all with the same 0 to 1000 range.
        /// </summary>
        private void btnAnalogPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string supplement = string.Format("{0}:{1} ~ {2}㎍/㎥", Res2Str("range"), 0, 1000);
            SetupControllerValue(sender, "㎍/㎥", 282, 1, supplement, 0, 1000);
        }
        #endregion
    }
}
