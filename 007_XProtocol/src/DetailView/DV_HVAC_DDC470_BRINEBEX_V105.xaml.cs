/*
 * Shows a live eight-series temperature and humidity chart for one controller and turns button
 * clicks into writes of controller settings. Each frame passed to UpdateUI refreshes the model,
 * reads eight readings from it and hands them to the chart's dispatcher thread. There,
 * UpdateRealtimeGraphCall trims points older than the configured window and appends one point to
 * every series. Most click handlers refuse while controller.IsRunning is true and otherwise call a
 * base-class setup helper with a write address, the current raw value from controller.recent_data,
 * a unit, a range text and numeric limits. The schedule handler instead fills a dialog from the
 * model and writes 22 values in a fixed order. Init must run before UpdateUI, InitializeUI or any
 * constructor step that touches model.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;

using XProtocol.DetailView.Models;
using Util;

using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_HVAC_DDC470_BRINEBEX_V105 : BaseDetailView
    {
        /// <summary>
        /// One color per chart series. Index i colors gragh[i] and the collection rtgraph_col(i+1),
        /// so the colors, the collections and the AddLineGraph calls must stay in the same order.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// Backing lists for the eight chart series. Items are added and removed only in
        /// UpdateRealtimeGraphCall, and always in all eight lists together. Their counts and the
        /// Date at each index therefore stay equal across lists, and the trimming loop, which
        /// inspects only the first list, depends on that.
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
        /// Line handles returned by AddLineGraph. Init fills slots 0 through 7, one per series, in
        /// the same order as rt_colors.
        /// </summary>
        LineGraph[] gragh = new LineGraph[12];

        /// <summary>
        /// Taken from the XAML resource keyed "model" in Init, not created here. UpdateUI reads the
        /// current readings from it, and btnSchedule reads the schedule fields that pre-fill its
        /// dialog.
        /// </summary>
        private DV_HVAC_DDC470_BRINEBEX_V105Model model;
        /// <summary>
        /// Signature used to carry the eight readings through Dispatcher.BeginInvoke. It must match
        /// UpdateRealtimeGraphCall parameter for parameter, or the queued call fails when it runs.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8);

        /// <summary>
        /// Builds the view without a controller, so controller keeps whatever the base class gives
        /// it. btnPower is the only handler here that checks controller for null before use.
        /// </summary>
        public DV_HVAC_DDC470_BRINEBEX_V105()
        {
            // InitializeComponent has to come first, because Init reads this.Resources and
            // realtimePlotter, and the XAML creates both.
            InitializeComponent();

            Init();
        }

        public DV_HVAC_DDC470_BRINEBEX_V105(Controller ctrl)
        {
            InitializeComponent();
            // controller is assigned before Init, though Init itself reads only resources and the
            // plotter.
            controller = ctrl;

            Init();

            // Must come after Init, because model is null until Init assigns it from the
            // resources.
            model.ControllerName = ctrl.Name;
        }

        /// <summary>
        /// Prepares the model and the chart. It fetches the model, defines the eight colors,
        /// creates one empty collection per series and registers each collection as a line graph of
        /// width 2 with a Korean legend label.
        /// </summary>
        private void Init()
        {
            // The as-cast yields null if the resource is missing or has another type. Every later
            // use of model, starting with the constructor's ControllerName line, would then throw
            // NullReferenceException.
            model = this.Resources["model"] as DV_HVAC_DDC470_BRINEBEX_V105Model;

            //realtime graph
            rt_colors = new Color[8];
            // Eight fixed RGB colors, in the same order as the AddLineGraph calls below.
            rt_colors[0] = Color.FromRgb(247, 219, 2);
            rt_colors[1] = Color.FromRgb(195, 0, 16);
            rt_colors[2] = Color.FromRgb(146, 0, 51);
            rt_colors[3] = Color.FromRgb(0, 128, 128);
            rt_colors[4] = Color.FromRgb(128, 0, 128);
            rt_colors[5] = Color.FromRgb(0, 128, 0);
            rt_colors[6] = Color.FromRgb(128, 128, 0);
            rt_colors[7] = Color.FromRgb(0, 0, 128);


            // The collections start empty, so the chart shows nothing until the first UpdateUI
            // reaches the dispatcher.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();


            // Legend labels in order: current temperature, current humidity, outdoor air
            // temperature, outdoor air humidity, exhaust temperature, exhaust humidity, mixed
            // temperature and mixed humidity. They must stay aligned with the model properties
            // read in UpdateUI, because v1 goes to rtgraph_col1, v2 to rtgraph_col2, and so on.
            gragh[0] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "현재온도");
            gragh[1] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "현재습도");
            gragh[2] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "외기온도");
            gragh[3] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "외기습도");
            gragh[4] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "배기온도");
            gragh[5] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "배기습도");
            gragh[6] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "혼합온도");
            gragh[7] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, "혼합습도");

            // Places the chart's legend at the right edge of the plotter.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps one series collection for the chart. The x value of each item is its Date, turned
        /// into a double by dateAxis, and the y value is its Rate. The collection passed here is
        /// the same object that UpdateRealtimeGraphCall later appends to and trims.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> date = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Converting with dateAxis puts the x values on the scale that axis uses, so points
            // line up with its time labels.
            date.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            date.SetYMapping(ci => ci.Rate);
            return date;
        }

        /// <summary>
        /// 화면을 갱신한다.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // These zero defaults are overwritten right after model.Update, so no series ever
            // receives them.
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double v4 = 0;
            double v5 = 0;
            double v6 = 0;
            double v7 = 0;
            double v8 = 0;

            // model 갱신
            model.Update(data);

            // Reads back the values model.Update has just decoded from data. The order v1 to v8
            // matches the series order set in Init, so swapping two of these lines swaps the
            // plotted curves under their labels.
            v1 = model.dCur_Temp;
            v2 = model.dCur_Humi;
            v3 = model.dCur_OATemp;
            v4 = model.dCur_OAHumi;
            v5 = model.dCur_EATemp;
            v6 = model.dCur_EAHumi;
            v7 = model.dCur_MixTemp;
            v8 = model.dCur_MixHumi;

            // 실시간 그래프 갱신
            UpdateRealtimeGraph(v1, v2, v3, v4, v5, v6, v7, v8);
        }


        /// <summary>
        /// Queues the chart update on the plotter's dispatcher and returns at once. The eight
        /// values travel as BeginInvoke arguments, so the queued call uses the readings from this
        /// moment even if the model changes before it runs. All edits to the series collections
        /// therefore happen on the dispatcher's thread, whichever thread calls UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8 );
        }

        /// <summary>
        /// Runs on the dispatcher thread. It first drops the oldest point from every series while
        /// the oldest point of series 1 is older than the window, then appends one point to each
        /// series, all stamped with the same time.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            // Taken once and shared by all eight new points, so the points at any index keep equal
            // Dates across the series.
            DateTime now = DateTime.Now;

            try
            {
                #region delete old rate info
                // The loop ends when series 1 is empty or its first point falls inside the window.
                // The window is RealtimeGraphWidth minutes. With a width of 10, points older than
                // 600 seconds go, so a point stamped 10:00:00 is removed on the first update after
                // 10:10:00.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        // Only series 1 is inspected. The other seven are trimmed in step with it,
                        // which holds because all eight always gain points together.
                        RealtimeGraphItem r = rtgraph_col1[0];
                        TimeSpan deltaTime = DateTime.Now - r.Date;
                        if (deltaTime.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            // Removing index 0 from each list removes the same timestamp from
                            // every series. The null and Count checks prevent an exception if a
                            // list is ever shorter than series 1.
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0) rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0) rtgraph_col6.RemoveAt(0);
                            if (rtgraph_col7 != null && rtgraph_col7.Count > 0) rtgraph_col7.RemoveAt(0);
                            if (rtgraph_col8 != null && rtgraph_col8.Count > 0) rtgraph_col8.RemoveAt(0);

                        }
                        else break;
                    }
                    else break;
                }
                #endregion

                // Skips the whole update when the new time is not later than the last plotted
                // point, for example when two updates land on the same clock tick or the clock
                // moves back. This keeps the Dates in each series strictly increasing.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem r = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= r.Date) return;
                }

                // All eight appends use the same now, which keeps the counts equal for the
                // trimming loop.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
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
                // Any exception from the chart update is logged with its message and stack trace
                // and then swallowed, so later updates still run.
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region 버튼 이벤트


        /// <summary>
        /// The only handler that checks controller for null; it shows an error dialog and stops. It
        /// does not test IsRunning first, unlike most setting handlers.
        /// </summary>
        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // In every handler of this view, the recent_data index passed as the current value
            // equals the write address minus 0xC8. Here 0x00F4 − 0xC8 = 0x2C = 44, the same
            // element whose bit 0 btnSchedule reads as the running flag. For the cooling step,
            // 0x0109 − 0xC8 = 0x41. Keep that pairing when adding a setting.
            SetupChangePowerValue(0x00F4, (ushort)controller.recent_data[44], 1);
        }


        /// <summary>
        /// Setpoint handlers pass the unit, the write address, the factor 10.0, a range text for
        /// the dialog and the numeric limits. Unlike the deviation handlers below, they do not test
        /// controller.IsRunning first.
        /// </summary>
        private void btnSetupSet_Temp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x0103, 10.0, Range2Str("-20.0~100.0", "℃"), -20.0, 100.0);
        }

        /// <summary>
        /// Humidity setpoint. Same shape as the temperature setpoint, with % units and limits of
        /// 0.0 to 100.0.
        /// </summary>
        private void btnSetupSet_Humi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x0104, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        /// <summary>
        /// OATemp setpoint. It shares the −20.0 to 100.0 limits of the room setpoint but writes
        /// address 0x017A.
        /// </summary>
        private void btnSetupSet_OATemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃",  0x017A, 10.0, Range2Str("-20.0~100.0", "℃"), -20.0, 100.0);
        }

        /// <summary>
        /// Deviation settings are refused while controller.IsRunning is true, with an error box
        /// captioned by the "notify" text. Otherwise the temperature deviations accept 0.1 to 5.0
        /// ℃.
        /// </summary>
        private void btnSetupDev_Cool_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "℃", 0x0105, 10.0, Range2Str("0.1~5.0", "℃"), 0.1, 5.0);
        }

        private void btnSetupDev_Heat_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "℃", 0x0106, 10.0, Range2Str("0.1~5.0", "℃"), 0.1, 5.0);
        }

        /// <summary>
        /// Humidity deviations accept 0.1 to 9.9 %, a wider range than the 5.0 cap on the
        /// temperature deviations.
        /// </summary>
        private void btnSetupDev_Humi_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x0107, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDev_Dehumi_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x0108, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// OA deviation uses ℃ units but takes the 0.1 to 9.9 range of the humidity deviations
        /// rather than the 5.0 cap.
        /// </summary>
        private void btnSetupDev_OA_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "℃", 0x017B, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Delay-type parameters use factor 1 and a range of 1 to 250 seconds. They also pass true,
        /// the value 0 and the "unused" text. The last argument is true when the stored raw value
        /// at recent_data[0x30] is 0; by the minus-0xC8 pairing, that element belongs to address
        /// 0x00f8.
        /// </summary>
        private void btnSetupParam_OutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00f8, 1, 
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x30] == 0
                    );
        }

        /// <summary>
        /// Same shape as outage recovery, one address higher: 0x00f9 paired with recent_data[0x31].
        /// </summary>
        private void btnSetupParam_StopDelay_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00f9, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x31] == 0
                    );
        }

        /// <summary>
        /// Next in the block of consecutive delay addresses 0x00f8 to 0x00fd, each paired with an
        /// index 0x30 to 0x35.
        /// </summary>
        private void btnSetupParam_CoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00fa, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x32] == 0
                    );
        }

        private void btnSetupParam_HeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00fb, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x33] == 0
                    );
        }

        /// <summary>
        /// Humidity delay at 0x00fc. It follows the same 1 to 250 second pattern with 0 as the
        /// "unused" value.
        /// </summary>
        private void btnSetupParam_HumiDelay_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00fc, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x34] == 0
                    );
        }

        /// <summary>
        /// Last of the consecutive delay block: 0x00fd paired with recent_data[0x35].
        /// </summary>
        private void btnSetupParam_PumpDown_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00fd, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x35] == 0
                    );
        }

        /// <summary>
        /// Temperature variant of the delay pattern. It uses factor 10 and a range of 1.0 to 30.0
        /// ℃, still offers 0 as the "unused" value, and takes recent_data[0x3a] == 0 as the flag.
        /// </summary>
        private void btnSetupParam_StopDehumiTemp_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, "℃", 0x0102, 10, 
                    Range2Str("1.0~30.0", "℃"), 1.0, 30.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x3a] == 0 
                    );
        }

        /// <summary>
        /// 0x0177 and 0x017E lie outside the 0x00f8 to 0x00fd block of the other delays. Their
        /// indices still follow the minus-0xC8 pairing: 0x0177 goes with 0xaf and 0x017E with 0xb6.
        /// </summary>
        private void btnSetupParam_DamperDelay_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0177, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0xaf] == 0
                    );
        }

        private void btnSetupParam_FanDelay_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x017E, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0xb6] == 0
                    );
        }



        /// <summary>
        /// List settings build a ListValueItems of integer keys and labels and pass the current raw
        /// value with it. The cooling step offers keys 0 to 6: not used, 1 to 4 steps, direct
        /// proportional and inverse proportional.
        /// </summary>
        private void btnSetupOPSystem_CoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "사용안함");
            listitem.Add(1, "1스텝");
            listitem.Add(2, "2스텝");
            listitem.Add(3, "3스텝");
            listitem.Add(4, "4스텝");
            listitem.Add(5, "정비례");
            listitem.Add(6, "역비례");

            // The list is built before the running check, so it is simply discarded when the
            // change is refused.
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x41], 0x0109, true, listitem);
        }

        /// <summary>
        /// The heating step has one more step than cooling, keys 0 to 7 with a 5-step entry. Its
        /// proportional keys are therefore 6 and 7 here, but 5 and 6 for cooling.
        /// </summary>
        private void btnSetupOPSystem_HeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "사용안함");
            listitem.Add(1, "1스텝");
            listitem.Add(2, "2스텝");
            listitem.Add(3, "3스텝");
            listitem.Add(4, "4스텝");
            listitem.Add(5, "5스텝");
            listitem.Add(6, "정비례");
            listitem.Add(7, "역비례");

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x43], 0x010b, true, listitem);
        }

        /// <summary>
        /// The humidification step offers only not used, 1 step and the two proportional modes,
        /// keys 0 to 3.
        /// </summary>
        private void btnSetupOPSystem_HumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "사용안함");
            listitem.Add(1, "1스텝");
            listitem.Add(2, "정비례");
            listitem.Add(3, "역비례");

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x44], 0x010c, true, listitem);
        }

        /// <summary>
        /// The choices depend on the dehumidification mode stored at recent_data[0x42], the element
        /// btnSetupOPSystem_Dehumi edits: 0 not used, 1 cooling dehumidification, 2 heating
        /// dehumidification. Mode 1 rebuilds the cooling-step list and mode 2 the heating-step
        /// list. Any other stored value falls through every branch, and nothing is shown.
        /// </summary>
        private void btnSetupOPSystem_DehumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = null;


            // With mode 0, the list holds only key 0, not used.
            if (controller.recent_data[0x42] == 0) //dehumi func none
            {
                listitem = new ListValueItems();
                listitem.Add(0, "사용안함");

                if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                else SetupControllerListValue(sender, controller.recent_data[0xb0], 0x0178, true, listitem);
            }
            else if( controller.recent_data[0x42] == 1) //dehumi cooling
            {
                // The same seven keys as btnSetupOPSystem_CoolingStep. Keep both lists identical
                // if either changes.
                listitem = new ListValueItems();
                listitem.Add(0, "사용안함");
                listitem.Add(1, "1스텝");
                listitem.Add(2, "2스텝");
                listitem.Add(3, "3스텝");
                listitem.Add(4, "4스텝");
                listitem.Add(5, "정비례");
                listitem.Add(6, "역비례");

                if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                else SetupControllerListValue(sender, controller.recent_data[0xb0], 0x0178, true, listitem);
            }
            else if( controller.recent_data[0x42] == 2) //dehumi heating
            {
                // The same eight keys as btnSetupOPSystem_HeatingStep, including the 5-step entry.
                listitem = new ListValueItems();
                listitem.Add(0, "사용안함");
                listitem.Add(1, "1스텝");
                listitem.Add(2, "2스텝");
                listitem.Add(3, "3스텝");
                listitem.Add(4, "4스텝");
                listitem.Add(5, "5스텝");
                listitem.Add(6, "정비례");
                listitem.Add(7, "역비례");

                if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                else SetupControllerListValue(sender, controller.recent_data[0xb0], 0x0178, true, listitem);
            }
        }

        /// <summary>
        /// Cooling rotation mode: key 0 is sequential rotation and key 1 is accumulated rotation.
        /// The heating handler below uses the same list at the next address, 0x0154.
        /// </summary>
        private void btnSetupOPSystem_SwitchCool_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "순차교번");
            listitem.Add(1, "적산교번");

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x8b], 0x0153, true, listitem);
        }
     

        private void btnSetupOPSystem_SwitchHeat_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "순차교번");
            listitem.Add(1, "적산교번");

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x8c], 0x0154, true, listitem);
        }

        /// <summary>
        /// Writes the mode that btnSetupOPSystem_DehumiStep reads at recent_data[0x42] to choose
        /// its list. After a change, the step choices follow once recent_data reports the new mode.
        /// </summary>
        private void btnSetupOPSystem_Dehumi_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "사용안함");
            listitem.Add(1, "냉방제습");
            listitem.Add(2, "난방제습");

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x42], 0x010a, true, listitem);
        }

        /// <summary>
        /// A plain on/off list: key 0 is not used and key 1 is used.
        /// </summary>
        private void btnSetupOPSystem_HumiWhileCool_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "사용안함");
            listitem.Add(1, "사용함");

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x45], 0x010d, true, listitem);
        }

        /// <summary>
        /// Two-choice list: key 0 is leak and key 1 is dehumidification.
        /// </summary>
        private void btnSetupOPSystem_DO18_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "누수");
            listitem.Add(1, "제습");

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x89], 0x0151, true, listitem);
        }

        /// <summary>
        /// Two-choice list for the control sensor, keys 0 and 1.
        /// </summary>
        private void btnSetupOPSystem_ControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "STH-CR5N");
            listitem.Add(1, "AI");

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0xad], 0x0175, true, listitem);
        }

        /// <summary>
        /// The upper limit comes from recent_data[0xb5], the element paired with 0x017D, which the
        /// OAHighTemp handler writes. It is scaled by 0.1, so a raw 350 gives an upper limit of
        /// 35.0 ℃. The range text shows a Korean label for the maximum intake temperature instead
        /// of a number.
        /// </summary>
        private void btnSetupOPSystem_OALowTemp_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "℃", 0x017C, 10.0, 
                Range2Str("-20.0~외기최대도입온도", "℃"), -20.0, 0.1 * controller.recent_data[0xb5]);
        }

        /// <summary>
        /// Mirror of the low setting. The lower limit is 0.1 × recent_data[0xb4], the element
        /// paired with 0x017C, so a raw −50 gives −5.0 ℃. Together the two limits keep the low
        /// value at or below the high value as last reported in recent_data.
        /// </summary>
        private void btnSetupOPSystem_OAHighTemp_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "℃", 0x017D, 10.0 
                , Range2Str("외기최소도입온도~100.0", "℃"), 0.1 * controller.recent_data[0xb4], 100.0);
        }


        /// <summary>
        /// Uses the shared two-item list from Useing. Address 0x016a is also the first value that
        /// btnSchedule writes.
        /// </summary>
        private void btnSetupSchedule_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = Useing();
            SetupControllerListValue(sender, controller.recent_data[0xa2], 0x016a, true, listitem);
        }

        /// <summary>
        /// Day-of-week choice with keys 1 to 7 from DayOfWeek, Sunday first.
        /// </summary>
        private void btnSetupScheduleDayOfWeek_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = DayOfWeek();
            SetupControllerListValue(sender, controller.recent_data[0x46], 0x010e, true, listitem);
        }


        /// <summary>
        /// Opens the schedule dialog pre-filled from the model. On a true result it writes the
        /// enable flag, then seven start indices, seven finish indices and seven day flags, 22
        /// writes in that order.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC dlg = new ScheduleWndForHVAC();

            #region display current schedule status
            // Checkboxes are only ever set to true here. When a model flag is false, the box keeps
            // whatever state the dialog starts with.
            if (model.Schedule_Use)
                dlg.chkUseSchedule.IsChecked = true;

            //sunday
            if (model.Schedule_Use_Sunday)
                dlg.chkSundayUse.IsChecked = true;
            // The model's start and finish values are used directly as combo indices, and the
            // selected index is what is written back, so the two must use the same numbering.
            dlg.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            dlg.cmbSundayEndTime.SelectedIndex = model.Schedule_Finish_Sunday;

            //monday
            if (model.Schedule_Use_Monday)
                dlg.chkMondayUse.IsChecked = true;
            dlg.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            dlg.cmbMondayEndTime.SelectedIndex = model.Schedule_Finish_Monday;

            //tuesday
            if (model.Schedule_Use_Tuesday)
                dlg.chkTuesdayUse.IsChecked = true;
            dlg.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            dlg.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Finish_Tuesday;


            //wednesday
            if (model.Schedule_Use_Wednesday)
                dlg.chkWednsdayUse.IsChecked = true;
            dlg.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday;
            dlg.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Finish_Wednesday;

            //thursday
            if (model.Schedule_Use_Thursday)
                dlg.chkThursdayUse.IsChecked = true;
            dlg.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            dlg.cmbThursdayEndTime.SelectedIndex = model.Schedule_Finish_Thursday;


            //friday
            if (model.Schedule_Use_Friday)
                dlg.chkFridayUse.IsChecked = true;
            dlg.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            dlg.cmbFridayEndTime.SelectedIndex = model.Schedule_Finish_Friday;


            //saturday
            if (model.Schedule_Use_Saturday)
                dlg.chkSaturdayUse.IsChecked = true;
            dlg.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            dlg.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Finish_Saturday;

            #endregion

            // Nothing is written unless ShowDialog returns true.
            if (dlg.ShowDialog().Value)
            {
                // The running test happens only after the dialog closes, and it uses bit 0 of
                // recent_data[0x2c] instead of controller.IsRunning. A raw 0x03 counts as running;
                // 0x02 does not. When running, everything entered in the dialog is discarded.
                int pwr = controller.recent_data[0x2c];
                bool isRun = (pwr & 0x01) > 0;

                if (isRun)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {
                    // Reused for every write below, and reassigned before each one.
                    ushort val = 0;

                    // The enable flag is written first, to 0x016a, the same address
                    // btnSetupSchedule edits.
                    SetValueForController(0x016a, Convert.ToUInt16(dlg.chkUseSchedule.IsChecked.Value ? 1 : 0));

                    /* 요일별 시작 설정 ---------------------------------------------*/
                    #region start time
                    //sunday
                    val = (ushort)(dlg.cmbSundayStartTime.SelectedIndex);
                    // Start indices go to seven consecutive addresses, 0x010f to 0x0115, Sunday
                    // first. A SelectedIndex of −1 would become 65535 after the unchecked ushort
                    // cast.
                    SetValueForController(0x010f, val);

                    //monday
                    val = (ushort)(dlg.cmbMondayStartTime.SelectedIndex);
                    SetValueForController(0x0110, val);

                    //tuesday
                    val = (ushort)(dlg.cmbTuesdayStartTime.SelectedIndex);
                    SetValueForController(0x0111, val);

                    //wednesday                    
                    val = (ushort)(dlg.cmbWednsdayStartTime.SelectedIndex);
                    SetValueForController(0x0112, val);

                    //thursday
                    val = (ushort)(dlg.cmbThursdayStartTime.SelectedIndex);
                    SetValueForController(0x0113, val);


                    //friday
                    val = (ushort)(dlg.cmbFridayStartTime.SelectedIndex);
                    SetValueForController(0x0114, val);

                    //saturday
                    val = (ushort)(dlg.cmbSaturdayStartTime.SelectedIndex);
                    SetValueForController(0x0115, val);
                    #endregion
                    /*---------------------------------------------------------------*/


                    /* 요일별 종료 설정 ---------------------------------------------*/
                    #region finish time
                    //sunday
                    val = (ushort)(dlg.cmbSundayEndTime.SelectedIndex);
                    // Finish indices continue at 0x0116 to 0x011c, in the same day order.
                    SetValueForController(0x0116, val);

                    //monday
                    val = (ushort)(dlg.cmbMondayEndTime.SelectedIndex);
                    SetValueForController(0x0117, val);

                    //tuesday
                    val = (ushort)(dlg.cmbTuesdayEndTime.SelectedIndex);
                    SetValueForController(0x0118, val);

                    //wednesday
                    val = (ushort)(dlg.cmbWednsdayEndTime.SelectedIndex);
                    SetValueForController(0x0119, val);

                    //thursday
                    val = (ushort)(dlg.cmbThursdayEndTime.SelectedIndex);
                    SetValueForController(0x011a, val);


                    //friday
                    val = (ushort)(dlg.cmbFridayEndTime.SelectedIndex);
                    SetValueForController(0x011b, val);

                    //saturday
                    val = (ushort)(dlg.cmbSaturdayEndTime.SelectedIndex);
                    SetValueForController(0x011c, val);
                    #endregion
                    /*---------------------------------------------------------------*/


                    /* 요일별 사용여부 -------------------------------------------*/
                    #region used day
                    //sunday
                    val = (ushort)(dlg.chkSundayUse.IsChecked.Value ? (byte)1 : (byte)0);
                    // Day flags go to 0x011d to 0x0123. The casts turn each checkbox into 1 or 0.
                    // IsChecked.Value throws InvalidOperationException if a box is left in the
                    // indeterminate state.
                    SetValueForController(0x011d, val);

                    //monday
                    val = (ushort)(dlg.chkMondayUse.IsChecked.Value ? (byte)1 : (byte)0);
                    SetValueForController(0x011e, val);

                    //tuesday
                    val = (ushort)(dlg.chkTuesdayUse.IsChecked.Value ? (byte)1 : (byte)0);
                    SetValueForController(0x011f, val);

                    //wednesday
                    val = (ushort)(dlg.chkWednsdayUse.IsChecked.Value ? (byte)1 : (byte)0);
                    SetValueForController(0x0120, val);

                    //thursday
                    val = (ushort)(dlg.chkThursdayUse.IsChecked.Value ? (byte)1 : (byte)0);
                    SetValueForController(0x0121, val);

                    //friday
                    val = (ushort)(dlg.chkFridayUse.IsChecked.Value ? (byte)1 : (byte)0);
                    SetValueForController(0x0122, val);

                    //saturday
                    val = (ushort)(dlg.chkSaturdayUse.IsChecked.Value ? (byte)1 : (byte)0);
                    // Only this last of the 22 writes passes the changed_schedule text, so that
                    // message comes at the end of the sequence.
                    SetValueForController(0x0123, val, Res2Str("changed_schedule"));
                    #endregion
                    /*-------------------------------------------------------------*/
                }
            }
        }


        
        #region 경보입력 설정버튼 그룹

        /// <summary>
        /// Alarm input polarity. Every DI handler targets word 0x124 and one bit of it, passing the
        /// mask as both bit arguments with the labels N.C and N.O. DI1 uses mask 0x01, and each
        /// following input doubles the mask, up to 0x4000 for DI15.
        /// </summary>
        private void btnDI1_SF_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x01;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        /// <summary>
        /// Mask 0x02, bit 1 of the same word 0x124.
        /// </summary>
        private void btnDI2_RF_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x02;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        private void btnDI3_Comp1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x04;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        private void btnDI4_Comp2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x08;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        private void btnDI5_Comp3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x10;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        private void btnDI6_Comp4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x20;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        private void btnDI7_RH_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x40;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        /// <summary>
        /// 0x080 is the same mask as 0x80, bit 7.
        /// </summary>
        private void btnDI8_HH_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x080;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        /// <summary>
        /// From DI9 on, the masks go past the low byte: 0x100 is bit 8.
        /// </summary>
        private void btnDI9_WLeak_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x100;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        private void btnDI10_DP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x200;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        private void btnDI11_WLvl1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x400;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        private void btnDI12_WLvl2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x800;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        private void btnDI13_Haron_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x1000;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        private void btnDI14_Remote_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x2000;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 14 is the highest mask used. Among the 16 bits of the word, only 0x8000 is not used
        /// by these handlers.
        /// </summary>
        private void btnDI15_NoHeat_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x124;
            ushort bitno = 0x4000;

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SettingBitValue3(sender, addr, bitno, bitno, "N.C", "N.O");
        }
        #endregion

        #region 경보설정 설정버튼 그룹
        /// <summary>
        /// Alarm delays follow the delay pattern: 1 to 250 seconds plus 0 as "unused". This one is
        /// address 0x0126, paired with recent_data[0x5e].
        /// </summary>
        private void btnSetAlarm_SF_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0126, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x5e] == 0
                    );
        }

        private void btnSetAlarm_RF_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0127, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x5f] == 0
                    );
        }

        /// <summary>
        /// Comp delay is at 0x0128. The next handler jumps to 0x012c, and its index jumps with it
        /// to 0x64.
        /// </summary>
        private void btnSetAlarm_Comp_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0128, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x60] == 0
                    );
        }

        private void btnSetAlarm_Heat_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x012c, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x64] == 0
                    );
        }

        private void btnSetAlarm_Humi_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x012d, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x65] == 0
                    );
        }

        private void btnSetAlarm_WLeak_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x012e, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x66] == 0
                    );
        }

        private void btnSetAlarm_DP_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x012f, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x67] == 0
                    );
        }

        /// <summary>
        /// Haron and Remote delays use 0x0132 and 0x0133, paired with indices 0x6a and 0x6b.
        /// </summary>
        private void btnSetAlarm_Haron_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0132, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x6a] == 0
                    );
        }

        private void btnSetAlarm_Remote_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0133, 1,
                    Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x6b] == 0
                    );
        }

        /// <summary>
        /// Temperature alarm limits use factor 10 and a range of −20.0 to 80.0 ℃. Their flag
        /// compares the stored raw value with −201 instead of 0.
        /// </summary>
        private void btnSetAlarm_LowTemp_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, "℃", 0x00ff, 10, 
                    Range2Str("-20.0~80.0", "℃"), -20.0, 80.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x37] == -201
                    );
        }

        /// <summary>
        /// The high-temperature limit is at 0x00fe, one below the low limit's 0x00ff.
        /// </summary>
        private void btnSetAlarm_HighTemp_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, "℃", 0x00fe, 10, 
                    Range2Str("-20.0~80.0", "℃"), -20.0, 80.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x36] == -201
                    );
        }

        /// <summary>
        /// Humidity alarm limits use 0.0 to 100.0 % and compare the stored raw value with −1 for
        /// the flag.
        /// </summary>
        private void btnSetAlarm_LowHumi_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, "%", 0x0101, 10,
                    Range2Str("0.0~100.0", "%"), 0.0, 100.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x39] == -1
                    );
        }

        private void btnSetAlarm_HighHumi_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupControllerValue_SingleMatchedValue(sender, "%", 0x0100, 10,
                    Range2Str("0.0~100.0", "%"), 0.0, 100.0,
                    true, 0, Res2Str("unused"), controller.recent_data[0x38] == -1
                    );
        }
        #endregion

        #region 기록설정 설정버튼 그룹
        /// <summary>
        /// Recording limits accept −50.0 to 100.0 ℃, reaching lower than the −20.0 of the
        /// setpoints. The lower limit is at 0x014d, one below the upper limit.
        /// </summary>
        private void btnRecord_TempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "℃", 0x014e, 10, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnRecord_TempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "℃", 0x014d, 10, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        /// <summary>
        /// Humidity recording limits: upper at 0x0150, lower at 0x014f.
        /// </summary>
        private void btnRecord_HumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x0150, 10, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnRecord_HumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x014f, 10, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }
        #endregion


        #region 아날로그 입력 설정 버튼 그룹
        /// <summary>
        /// Sensor calibration offsets all accept −20.0 to 20.0 in their unit, with factor 10.
        /// Temperature and humidity sit in adjacent address pairs: 0x0138/0x0139, then
        /// 0x0173/0x0174, then 0x0164 to 0x0169.
        /// </summary>
        private void btnCal_TempSensor_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "℃", 0x0138, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);

        }

        private void btnCal_HumiSensor_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x0139, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        /// <summary>
        /// Monitor sensor offsets use 0x0173 and 0x0174, away from the main sensor pair at 0x0138.
        /// </summary>
        private void btnCal_MonitorTempSensorr_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "℃", 0x0173, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }

        private void btnCal_MonitorHumiSensor_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x0174, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        /// <summary>
        /// The OA, EA and MIX sensor offsets use six consecutive addresses, 0x0164 to 0x0169,
        /// temperature before humidity for each.
        /// </summary>
        private void btnCal_OATempSensor_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "℃", 0x0164, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }

        private void btnCal_OAHumiSensor_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x0165, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnCal_EATempSensor_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "℃", 0x0166, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }

        private void btnCal_EAHumiSensor_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x0167, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnCal_MIXTempSensor_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "℃", 0x0168, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }

        private void btnCal_MIXHumiSensor_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x0169, 10, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }
        #endregion

        #region 아날로그 출력 설정 버튼 그룹
        /// <summary>
        /// Function choice for an analog output, keys 0 to 10: cooling, heating, humidification,
        /// temperature, humidity, OA, EA, RA, SA, fan and MIX. The same list is rebuilt in each of
        /// the four AO handlers, so a change must be made in all four.
        /// </summary>
        private void btnSetAO_AO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "냉방");
            listitem.Add(1, "난방");
            listitem.Add(2, "가습");
            listitem.Add(3, "온도");
            listitem.Add(4, "습도");
            listitem.Add(5, "OA");
            listitem.Add(6, "EA");
            listitem.Add(7, "RA");
            listitem.Add(8, "SA");
            listitem.Add(9, "팬");
            listitem.Add(10, "MIX");


            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x7d], 0x0145, true, listitem);
        }

        /// <summary>
        /// AO2 to AO4 write 0x0146 to 0x0148, one address per output, with the current value from
        /// 0x7e to 0x80.
        /// </summary>
        private void btnSetAO_AO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "냉방");
            listitem.Add(1, "난방");
            listitem.Add(2, "가습");
            listitem.Add(3, "온도");
            listitem.Add(4, "습도");
            listitem.Add(5, "OA");
            listitem.Add(6, "EA");
            listitem.Add(7, "RA");
            listitem.Add(8, "SA");
            listitem.Add(9, "팬");
            listitem.Add(10, "MIX");


            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x7e], 0x0146, true, listitem);
        }

        private void btnSetAO_AO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "냉방");
            listitem.Add(1, "난방");
            listitem.Add(2, "가습");
            listitem.Add(3, "온도");
            listitem.Add(4, "습도");
            listitem.Add(5, "OA");
            listitem.Add(6, "EA");
            listitem.Add(7, "RA");
            listitem.Add(8, "SA");
            listitem.Add(9, "팬");
            listitem.Add(10, "MIX");


            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x7f], 0x0147, true, listitem);
        }

        private void btnSetAO_AO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "냉방");
            listitem.Add(1, "난방");
            listitem.Add(2, "가습");
            listitem.Add(3, "온도");
            listitem.Add(4, "습도");
            listitem.Add(5, "OA");
            listitem.Add(6, "EA");
            listitem.Add(7, "RA");
            listitem.Add(8, "SA");
            listitem.Add(9, "팬");
            listitem.Add(10, "MIX");


            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x80], 0x0148, true, listitem);
        }

        /// <summary>
        /// AO calibration uses factor 1 and whole-number percent limits of −20 to 20, unlike the
        /// one-decimal range texts of the sensor offsets. The AO offsets occupy 0x149 to 0x14c.
        /// </summary>
        private void btnSetAO_AO1Cal_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x149, 1, Range2Str("-20~20", "%"), -20.0, 20.0);
        }

        private void btnSetAO_AO2Cal_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x14a, 1, Range2Str("-20~20", "%"), -20.0, 20.0);
        }

        private void btnSetAO_AO3Cal_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x14b, 1, Range2Str("-20~20", "%"), -20.0, 20.0);
        }

        private void btnSetAO_AO4Cal_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerValue(sender, "%", 0x14c, 1, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        #endregion

        #region 환경설정 버튼 그룹 -----------------------------------------
        /// <summary>
        /// Enable switches for the extra sensors. Each is a 0/1 list at one of the consecutive
        /// addresses 0x015f to 0x0163.
        /// </summary>
        private void btnSensorUse_MonitorTemp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "사용안함");
            listitem.Add(1, "사용함");

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x97], 0x015f, true, listitem);
        }

        private void btnSensorUse_MonitorHumi_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "사용안함");
            listitem.Add(1, "사용함");


            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x98], 0x0160, true, listitem);
        }

        /// <summary>
        /// OA, EA and Mix sensor switches continue at 0x0161 to 0x0163, with current values from
        /// 0x99 to 0x9b.
        /// </summary>
        private void btnSetupOASensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "사용안함");
            listitem.Add(1, "사용함");

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x99], 0x0161, true, listitem);
        }

        private void btnSetupEASensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "사용안함");
            listitem.Add(1, "사용함");

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x9a], 0x0162, true, listitem);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitem = new ListValueItems();
            listitem.Add(0, "사용안함");
            listitem.Add(1, "사용함");

            if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            else SetupControllerListValue(sender, controller.recent_data[0x9b], 0x0163, true, listitem);
        }
        #endregion

        #endregion

        #region 다른 쓰레드에서 호출될 함수
        /// <summary>
        /// Passes straight to model.Init and leaves the chart collections alone, so plotted history
        /// is kept.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
        #endregion

        #region ListValueItem 생성.
        /// <summary>
        /// Keys start at 1 for Sunday, not 0. The value at recent_data[0x46] is passed alongside
        /// these keys as the current choice.
        /// </summary>
        private ListValueItems DayOfWeek()
        {
            ListValueItems items = new ListValueItems();
            items.Add(1, Res2Str("sun"));
            items.Add(2, Res2Str("mon"));
            items.Add(3, Res2Str("tue"));
            items.Add(4, Res2Str("wed"));
            items.Add(5, Res2Str("thu"));
            items.Add(6, Res2Str("fri"));
            items.Add(7, Res2Str("sat"));

            return items;
        }

        /// <summary>
        /// Key 0 is labelled with the "unused" text and key 1 with the "used" text, both from
        /// Res2Str.
        /// </summary>
        private ListValueItems Useing()
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            return items;
        }
        #endregion
    }
}
