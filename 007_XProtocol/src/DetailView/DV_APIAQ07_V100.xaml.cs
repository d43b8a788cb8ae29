/*
 * Shows one controller's readings and settings. Each block of bytes passed to UpdateUI goes to the
 * model declared in the XAML resources. The view then reads that model to show or collapse the
 * air-quality rows and buttons, and to add one point per series to a seven-line realtime chart.
 * The chart keeps its points in seven ObservableCollections, one per series, which Init wraps as
 * data sources. UpdateRealtimeGraph runs on the plotter's dispatcher, trims each collection to the
 * configured time window and appends a shared timestamp. The click handlers pair a register
 * address with a range, scale factor or bit mask and pass them to base-class setup helpers,
 * reading current values from controller.recent_data at the address minus 200.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_APIAQ07_V100 : BaseDetailView
    {
        /// <summary>
        /// Taken from the "model" resource in Init, so the instance declared in the XAML is the one
        /// UpdateUI feeds and UpdateRealtimeGraph reads. The as-cast leaves it null when that
        /// resource has another type.
        /// </summary>
        private DV_APIAQ07_V100Model model;
        /// <summary>
        /// Line colours for the seven series, indexed in the same order as the rtgraph_col fields
        /// and the AddLineGraph calls in Init.
        /// </summary>
        private System.Windows.Media.Color[] rt_colors = null;
        /// <summary>
        /// Point history for CO₂. col2 to col7 hold VOC, humidity, temperature, PM1.0, PM2.5 and
        /// PM10 in that order, matching the series labels in Init. Every graph pass adds one item
        /// to all seven with the same Date, so their timestamps move in step.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;

        /// <summary>
        /// Does not assign controller. While it stays null, UpdateUI returns before touching the
        /// model and the power click shows the invalid-controller message. The model and chart are
        /// still set up by Init.
        /// </summary>
        public DV_APIAQ07_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init and shows its Name in txtDetailController. ctrl must
        /// not be null, because its Name is read straight away.
        /// </summary>
        public DV_APIAQ07_V100(Common.Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;

            UpdateTextBlock(txtDetailController, controller.Name);

            Init();
        }

        /// <summary>
        /// Needs InitializeComponent to have run first, because both the "model" resource and
        /// realtimePlotter come from the XAML.
        /// </summary>
        private void Init()
        {
            model = this.Resources["model"] as Models.DV_APIAQ07_V100Model;

            //그라프선
            rt_colors = new System.Windows.Media.Color[7];
            // Indexes 0 to 6 pair with the graphs added below, so reordering one list means
            // reordering the other.
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0, 255, 0);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(0, 0, 255);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(255, 127, 0);
            rt_colors[4] = System.Windows.Media.Color.FromRgb(255, 0, 255);
            rt_colors[5] = System.Windows.Media.Color.FromRgb(0, 255, 255);
            rt_colors[6] = System.Windows.Media.Color.FromRgb(255, 186, 0);

            // Each collection is handed to its own data source below, so the items
            // UpdateRealtimeGraph adds later are what the matching line reads.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();

            // Each line is drawn 2 units thick. The CO₂ and PM labels are fixed text; the VOC,
            // humidity and temperature labels come from the localized resources through Res2Str.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("voc"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "PM1.0");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "PM2.5");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "PM10");
        }

        /// <summary>
        /// Wraps one collection for the plotter. X is the item's Date converted by dateAxis into
        /// the axis's numeric scale, and Y is Rate.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Called with each new block of controller data. The model parses the bytes first, so both
        /// the visibility switch and the queued graph update see the new values.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Without a controller nothing is parsed or shown, and the chart gets no new point.
            if (controller == null)
                return;

            model.Update(data);

            // The sensor state is compared as display text: model.IAQsensorused is matched against
            // the localized "unused" string. When they match, the five gas and dust rows get zero
            // height, and the level display and the six alarm and deviation buttons are hidden.
            if (model.IAQsensorused == Res2Str("unused"))
            {
                ShowTHCurrentInCurValuesPanel(NowCO2, false);
                ShowTHCurrentInCurValuesPanel(NowVOC, false);
                ShowTHCurrentInCurValuesPanel(NowPM, false);
                ShowTHCurrentInCurValuesPanel(NowPM25, false);
                ShowTHCurrentInCurValuesPanel(NowPM10, false);

                ShowControl(APlevel, false);

                ShowControl(btnSetupPM25, false);
                ShowControl(btnSetupPM10, false);
                ShowControl(btnSetupPMVOC, false);

                ShowControl(btnSetupPM25dev, false);
                ShowControl(btnSetupPM10dev, false);
                ShowControl(btnSetupPMVOCdev, false);
            }
            else
            {
                // Any other text, including an empty one, shows all of them again. Because this
                // runs on every update, the rows come back as soon as the model stops reporting
                // "unused".
                ShowTHCurrentInCurValuesPanel(NowCO2, true);
                ShowTHCurrentInCurValuesPanel(NowVOC, true);
                ShowTHCurrentInCurValuesPanel(NowPM, true);
                ShowTHCurrentInCurValuesPanel(NowPM25, true);
                ShowTHCurrentInCurValuesPanel(NowPM10, true);

                ShowControl(APlevel, true);

                ShowControl(btnSetupPM25, true);
                ShowControl(btnSetupPM10, true);
                ShowControl(btnSetupPMVOC, true);

                ShowControl(btnSetupPM25dev, true);
                ShowControl(btnSetupPM10dev, true);
                ShowControl(btnSetupPMVOCdev, true);
            }

            // Queued rather than called, because UpdateUI may arrive off the UI thread, as the
            // CheckAccess test in ShowTHCurrentInCurValuesPanel allows for. The graph reads the
            // model's Current values when the queued call runs, so a later Update that lands
            // before then supplies the plotted values.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(this.UpdateRealtimeGraph));

        }

        private delegate void ShowControlDelegate(System.Windows.FrameworkElement element, bool bShow);

        /// <summary>
        /// Lets ShowTHCurrentInCurValuesPanelCall be queued on the row's dispatcher together with
        /// its two arguments.
        /// </summary>
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);

        /// <summary>
        /// Parameterless signature matching UpdateRealtimeGraph, for the BeginInvoke at the end of
        /// UpdateUI.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// Runs the height change at once when already on the row's thread, otherwise queues it. A
        /// queued change lands after this returns, so the row can briefly keep its old height.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(this.ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            // 45 is the shown row height, and 0 collapses the row so the grid closes the gap.
            if (bShow)
                rdef.Height = new System.Windows.GridLength(45);
            else
                rdef.Height = new System.Windows.GridLength(0);
        }

        /// <summary>
        /// Adds one sample per series and drops samples older than the window. The window is
        /// RealtimeGraphWidth minutes: with a width of 10, an item is removed once it is more than
        /// 600 seconds old.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            // One timestamp is taken before trimming and shared by all seven new items, so a
            // sample has the same X in every series.
            DateTime time_stamp = DateTime.Now;

            // Any exception in trimming or adding ends this pass with no report. Items already
            // added stay, and the next UpdateUI queues another pass.
            try
            {
                // Items are appended in time order, so the oldest is at index 0 and removal stops
                // at the first item still inside the window. Each comparison re-reads DateTime.Now
                // and the window width.
                while (rtgraph_col1.Count > 0)
                {
                    var first = rtgraph_col1[0];

                    if ((DateTime.Now - first.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // Same trim for VOC. The following loops repeat it for humidity, temperature and
                // the three dust series with the same cutoff, so the collections normally keep the
                // same dates.
                while (rtgraph_col2.Count > 0)
                {
                    var first = rtgraph_col2[0];

                    if ((DateTime.Now - first.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    var first = rtgraph_col3[0];

                    if ((DateTime.Now - first.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col4.Count > 0)
                {
                    var first = rtgraph_col4[0];

                    if ((DateTime.Now - first.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col5.Count > 0)
                {
                    var first = rtgraph_col5[0];

                    if ((DateTime.Now - first.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col6.Count > 0)
                {
                    var first = rtgraph_col6[0];

                    if ((DateTime.Now - first.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }

                // Last trim, for PM10. After it, only the CO₂ series is checked for the time
                // guard.
                while (rtgraph_col7.Count > 0)
                {
                    var first = rtgraph_col7[0];

                    if ((DateTime.Now - first.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }

                // Only CO₂'s last item is checked, which works because every pass adds to all
                // seven together. If the clock has not moved past that item, as with two queued
                // passes in the same clock tick or a clock set back, the pass adds nothing. This
                // keeps Date values strictly increasing, which the front trimming above depends
                // on.
                if (rtgraph_col1.Count > 0)
                {
                    var last = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (time_stamp <= last.Date)
                    {
                        return;
                    }
                }

                // Each series takes the model's current reading of its kind, in this order: CO₂,
                // VOC, humidity, temperature, PM (labelled PM1.0), PM2.5 and PM10.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = time_stamp, Rate = model.CurrentCO2 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = time_stamp, Rate = model.CurrentVOC });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = time_stamp, Rate = model.CurrentHumi });
                rtgraph_col4.Add(new RealtimeGraphItem { Date = time_stamp, Rate = model.CurrentTemp });
                rtgraph_col5.Add(new RealtimeGraphItem { Date = time_stamp, Rate = model.CurrentPM });
                rtgraph_col6.Add(new RealtimeGraphItem { Date = time_stamp, Rate = model.CurrentPM25 });
                rtgraph_col7.Add(new RealtimeGraphItem { Date = time_stamp, Rate = model.CurrentPM10 });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets the model through its own Init. The chart collections are left alone, so old
        /// points stay until they age out of the window.
        /// </summary>
        public override void InitializeUI() { model.Init(); }

        #region *** event handler ***

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller only the localized error box appears. Otherwise register 249 is
            // written through SetupChangePowerValue, seeded with recent_data[49]. The data index
            // is the address minus 200, and every handler below that reads recent_data uses the
            // same offset.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            else
            {
                // 249	Power Off/On
                SetupChangePowerValue(249, (ushort)controller.recent_data[49], 2, 1);
            }
        }

        // 250	PM25 알람
        private void btnSetupPM25_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The range text and the numeric limits are passed separately, so changing a limit
            // means editing both the string and the last two arguments. At factor 1 the register
            // holds whole µg/m³.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 1000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 250, 1, strRangeGuide, 0, 1000);
        }

        // 251	PM25 편차
        private void btnSetupPM25dev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Deviation register 251 uses the same µg/m³ unit but caps at 300 instead of 1000.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 300㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 251, 1, strRangeGuide, 0, 300);
        }

        // 252	PM1.0 알람
        private void btnSetupPM10_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Writes register 252 with the same 0 to 1000 limits as 250.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 1000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 252, 1, strRangeGuide, 0, 1000);
        }

        // 253	PM1.0 편차
        private void btnSetupPM10dev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 300㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 253, 1, strRangeGuide, 0, 300);
        }

        // 254	PM10(VOC) 알람
        private void btnSetupPMVOC_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Register 254 allows up to 40000, forty times the 1000 ceiling of the dust alarms
            // above. The text and the max argument have to agree.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 40000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 254, 1, strRangeGuide, 0, 40000);
        }

        // 255	PM10(VOC) 편차
        private void btnSetupPMVOCdev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Deviation register 255 caps at 1000, unlike the 300 used for 251 and 253.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 1000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 255, 1, strRangeGuide, 0, 1000);
        }

        // 256	환기풍속
        private void btnSetupEafan_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // List index 0 means manual and 1 means auto. The current choice is read from
            // recent_data[56], which is register 256 under the minus-200 offset.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[56], 256, false, items);
        }

        // 월 on/off
        private void btnMonday_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Register 259 holds one bit per weekday, from Sunday at bit 0 (0x0001) to Saturday at
            // bit 6 (0x0040). Each day handler passes only its own bit, with run and stop2 as the
            // labels.
            ushort addr = 259;
            ushort mask = 0x0002;  // 0000 0000  0000 0010

            SettingBitValue3(sender, addr, mask, mask, Res2Str("run"), Res2Str("stop2"));
        }

        // 화 on/off
        private void btnTuseday_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr = 259;
            ushort mask = 0x0004;  // 0000 0000  0000 0100

            SettingBitValue3(sender, addr, mask, mask, Res2Str("run"), Res2Str("stop2"));
        }

        // 수 on/off
        private void btnWednesday_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr = 259;
            ushort mask = 0x0008;  // 0000 0000  0000 1000

            SettingBitValue3(sender, addr, mask, mask, Res2Str("run"), Res2Str("stop2"));
        }

        // 목 on/off
        private void btnThursday_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr = 259;
            ushort mask = 0x0010;  // 0000 0000  0001 0000

            SettingBitValue3(sender, addr, mask, mask, Res2Str("run"), Res2Str("stop2"));
        }

        // 금 on/off
        private void btnFriday_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr = 259;
            ushort mask = 0x0020;  // 0000 0000  0010 0000

            SettingBitValue3(sender, addr, mask, mask, Res2Str("run"), Res2Str("stop2"));
        }

        // 토 on/off
        private void btnSaturday_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr = 259;
            ushort mask = 0x0040;  // 0000 0000  0100 0000

            SettingBitValue3(sender, addr, mask, mask, Res2Str("run"), Res2Str("stop2"));
        }

        // 일 on/off
        private void btnSunday_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Sunday takes bit 0, below Monday's bit 1, so the week in this register starts on
            // Sunday.
            ushort addr = 259;
            ushort mask = 0x0001;  // 0000 0000  0000 0001

            SettingBitValue3(sender, addr, mask, mask, Res2Str("run"), Res2Str("stop2"));
        }

        //260	필터청정 시작시간(시, 분)
        private void btnFiltercleaningstarttime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // DayCount stays 0, so addr is 260 + 0 * 10 = 260. Each further day in the inline note
            // would move the address by 10.
            int DayCount = 0; // 년월일시분 0 : 월 1 : 화 2 : 수 3 : 목 4 : 금
            ushort addr = (ushort)(260 + DayCount * 10);

            // The dialog is seeded with the model's current start hour and minute, not with
            // recent_data.
            SetupControllerTwoBytesTimeValue24(
                                       string.Format("{0}", Res2Str("filtercleaning_starttime")),
                                       model.Filtercleaningstarttimehour, model.Filtercleaningstarttimemin, addr);
        }

        //261	필터청정 종료시간(시, 분)
        private void btnFiltercleaningendtime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same scheme as the start time: 261 + 0 * 10 = 261, seeded with the model's end hour
            // and minute.
            int DayCount = 0; // 년월일시분 0 : 월 1 : 화 2 : 수 3 : 목 4 : 금
            ushort addr = (ushort)(261 + DayCount * 10);

            SetupControllerTwoBytesTimeValue24(
                                       string.Format("{0}", Res2Str("filtercleaning_starttime")),
                                       model.Filtercleaningendtimehours, model.Filtercleaningendtimemin, addr);
        }

        //263	정전복귀지연
        private void btnOutagerecovery_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Range is 0 to 600 seconds at factor 1. 0 is also the matched value shown as
            // "unused", and the last argument is true when recent_data[63] is 0.
            string rangeText = string.Format("{0} : {1}{2}", Res2Str("range"), "0~600", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 1, rangeText, 0, 600,
                                                    true, 0, Res2Str("unused"), controller.recent_data[63] == (ushort)0);
        }

        //264	운전정지지연
        private void btnStopdelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Register 264 has the same 0 to 600 s limits and the same 0-as-unused rule, read back
            // from recent_data[64].
            string rangeText = string.Format("{0} : {1}{2}", Res2Str("range"), "0~600", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 264, 1, rangeText, 0, 600,
                                                    true, 0, Res2Str("unused"), controller.recent_data[64] == (ushort)0);
        }

        //265	댐퍼지연
        private void btnDamperdelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : {1}{2}", Res2Str("range"), "0~600", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 265, 1, rangeText, 0, 600,
                                                    true, 0, Res2Str("unused"), controller.recent_data[65] == (ushort)0);
        }

        //266	순환기지연
        private void btnCyclicfandelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Register 266 follows the same pattern, with its current value taken from
            // recent_data[66].
            string rangeText = string.Format("{0} : {1}{2}", Res2Str("range"), "0~600", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, rangeText, 0, 600,
                                                    true, 0, Res2Str("unused"), controller.recent_data[66] == (ushort)0);
        }

        //267	히터지연
        private void btnHeaterdelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : {1}{2}", Res2Str("range"), "0~600", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 267, 1, rangeText, 0, 600,
                                                    true, 0, Res2Str("unused"), controller.recent_data[67] == (ushort)0);
        }

        //268	약	
        private void btnWeakwind_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The weak, middle and strong fan percentages live in 268 to 270, each 0 to 100 at
            // factor 1.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 100%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 268, 1, strRangeGuide, 0, 100);
        }

        //269	중	
        private void btnMiddlewind_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 100%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 269, 1, strRangeGuide, 0, 100);
        }

        //270	강		
        private void btnStrongwind_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 100%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 270, 1, strRangeGuide, 0, 100);
        }

        //257	순환기출력
        private void btnCirculationfanOutput_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Register 257 sits between the list settings 256 and 258 but is a plain percentage
            // entry.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 100%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 257, 1, strRangeGuide, 0, 100);
        }

        //258	환기수동풍량
        private void btnEafanmanualairflow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Index 0 to 3 maps to off, weak, middle and strong, labelled with the same wind texts
            // as the percentage settings at 268 to 270. The current choice comes from
            // recent_data[58].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("off"));
            items.Add(1, Res2Str("weak_wind"));
            items.Add(2, Res2Str("middle_wind"));
            items.Add(3, Res2Str("strong_wind"));

            SetupControllerListValue(sender, controller.recent_data[58], 258, false, items);
        }

        //271	상단 PM25 알람	
        private void btnPM25Top_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Registers 271 to 274 take the top, good, normal and bad PM2.5 thresholds in that
            // order, all 0 to 1000 µg/m³.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 1000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 271, 1, strRangeGuide, 0, 1000);
        }

        //272	양호 PM25 알람
        private void btnPM25Good_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 1000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 272, 1, strRangeGuide, 0, 1000);
        }

        //273	보통 PM25 알람
        private void btnPM25normal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 1000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 273, 1, strRangeGuide, 0, 1000);
        }

        //274	나쁨 PM25 알람
        private void btnPM25Bad_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 1000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 274, 1, strRangeGuide, 0, 1000);
        }

        //275	상단 PM10 알람
        private void btnPM10Top_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Registers 275 to 278 repeat the four thresholds for PM10 with the same limits.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 1000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 275, 1, strRangeGuide, 0, 1000);
        }

        //276	양호 PM10 알람
        private void btnPM10Good_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 1000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 276, 1, strRangeGuide, 0, 1000);
        }

        //277	보통 PM10 알람
        private void btnPM10normal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 1000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 277, 1, strRangeGuide, 0, 1000);
        }

        //278	나쁨 PM10 알람
        private void btnPM10Bad_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 1000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 278, 1, strRangeGuide, 0, 1000);
        }

        //279	상단 VOC 알람
        private void btnVOCTop_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Registers 279 to 282 do the same for VOC, with the 40000 ceiling used by 254.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 40000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 279, 1, strRangeGuide, 0, 40000);
        }

        //280	양호 VOC 알람
        private void btnVOCGood_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 40000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 280, 1, strRangeGuide, 0, 40000);
        }

        //281	보통 VOC 알람
        private void btnVOCnormal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 40000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 281, 1, strRangeGuide, 0, 40000);
        }

        //282	나쁨 VOC 알람
        private void btnVOCBad_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 40000㎍/㎥");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "㎍/㎥", 282, 1, strRangeGuide, 0, 40000);
        }

        //283	AI1 사용유무
        private void btnAI1used_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Register 283 packs the use flags for four analog inputs, from AI1 at bit 0 (0x0001)
            // to AI4 at bit 3 (0x0008).
            ushort addr = 283;
            ushort mask = 0x0001;  // 0000 0000  0000 0001

            SettingBitValue3(sender, addr, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        //283	AI2 사용유무
        private void btnAI2used_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr = 283;
            ushort mask = 0x0002;  // 0000 0000  0000 0010

            SettingBitValue3(sender, addr, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        //283	AI3 사용유무
        private void btnAI3used_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr = 283;
            ushort mask = 0x0004;  // 0000 0000  0000 0100

            SettingBitValue3(sender, addr, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        //283	AI4 사용유무
        private void btnAI4used_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr = 283;
            ushort mask = 0x0008;  // 0000 0000  0000 1000

            SettingBitValue3(sender, addr, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        //288	IAQ센서 사용유무
        private void btnIAQsensorused_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Register 288 bit 0 is the IAQ sensor flag. Its used and unused labels are the same
            // localized texts that UpdateUI compares model.IAQsensorused against.
            ushort addr = 288;
            ushort mask = 0x0001;  // 0000 0000  0000 0001

            SettingBitValue3(sender, addr, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        //284	AI1'℃보정
        private void btnAI1con_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Factor 10 gives one decimal place, so the -10.0 to 10.0 ℃ offset is held as -100 to
            // 100 in the register.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "-10.0 ~ 10.0℃");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "℃", 284, 10, strRangeGuide, -10, 10);
        }

        //285	AI2'℃보정
        private void btnAI2con_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "-10.0 ~ 10.0℃");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "℃", 285, 10, strRangeGuide, -10, 10);
        }

        //286	AI3'℃보정
        private void btnAI3con_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "-10.0 ~ 10.0℃");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "℃", 286, 10, strRangeGuide, -10, 10);
        }

        //287	AI4 보정
        private void btnAI4con_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The AI4 offset is in Pa at factor 1, so it takes whole pascals only, unlike the ℃
            // offsets of AI1 to AI3.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "-10 ~ 10Pa");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "Pa", 287, 1, strRangeGuide, -10, 10);
        }

        //289	실내 저온 설정 온도
        private void btnTemplow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // At factor 10 the ±999.9 ℃ limits correspond to register values of ±9999.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "-999.9 ~ 999.9℃");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "℃", 289, 10, strRangeGuide, -999.9, 999.9);
        }

        //290	실내 고온 설정 온도
        private void btnTemphigh_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "-999.9 ~ 999.9℃");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "℃", 290, 10, strRangeGuide, -999.9, 999.9);
        }

        //291	실내 저차압 설정 압력
        private void btnStaticpressurelow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The pressure limits at 291 and 292 are whole pascals from -300 to 300.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "-300 ~ 300Pa");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "Pa", 291, 1, strRangeGuide, -300, 300);
        }

        //292	실내 고차압 설정 압력
        private void btnStaticpressurehight_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "-300 ~ 300Pa");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "Pa", 292, 1, strRangeGuide, -300, 300);
        }

        //293	D1 DI Mode
        // 환기설비 환기 N.O or N.C
        private void btnDIEafan_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Register 293 carries the contact-type bits for the digital inputs. The N.C and N.O
            // labels are fixed text, not localized.
            ushort addr = 293;
            ushort mask = 0x0001;  // 0000 0000  0000 0001
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        //293	D2 DI Mode
        // 환기설비 순환기 N.O or N.C
        private void btnDICirculationfan_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr = 293;
            ushort mask = 0x0002;  // 0000 0000  0000 0010
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        //293	D3 DI Mode
        // 환기설비 열원기 N.O or N.C
        private void btnDIHeater_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr = 293;
            ushort mask = 0x0004;  // 0000 0000  0000 0100
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        //293	D4 DI Mode
        // 환기설비 원격 정지 N.O or N.C
        private void btnDIRemotestop_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr = 293;
            ushort mask = 0x1000;  // 0001 0000  0000 0000
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }

        //294	환기설비 지연 AB04	DI지연								294
        private void btnDITimeEafan_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unlike the delays at 263 to 267, these use factor 10, so 0.0 to 600.0 s is set in
            // tenths. 0 still doubles as "unused", matched against recent_data[94].
            string rangeText = string.Format("{0} : {1}{2}", Res2Str("range"), "0.0~600.0", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 294, 10, rangeText, 0, 600,
                                                    true, 0, Res2Str("unused"), controller.recent_data[94] == (ushort)0);
        }

        //295	순환기 지연		AB05	DI지연								295
        private void btnDITimeCirculationfan_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : {1}{2}", Res2Str("range"), "0.0~600.0", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 295, 10, rangeText, 0, 600,
                                                    true, 0, Res2Str("unused"), controller.recent_data[95] == (ushort)0);
        }

        //296	열원기 지연		AB06	DI지연								296
        private void btnDITimeHeater_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : {1}{2}", Res2Str("range"), "0.0~600.0", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 296, 10, rangeText, 0, 600,
                                                    true, 0, Res2Str("unused"), controller.recent_data[96] == (ushort)0);
        }

        //306	환기설비 원격 정지 지연
        private void btnDITimeRemotestop_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : {1}{2}", Res2Str("range"), "0.0~600.0", Res2Str("sec"));

            // Register 306 is read back from recent_data[106], keeping the minus-200 offset even
            // though it sits apart from 294 to 296.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 306, 10, rangeText, 0, 600,
                                                    true, 0, Res2Str("unused"), controller.recent_data[106] == (ushort)0);
        }

        //307	실내 저온 알람 설정 온도
        private void btnLowTempAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strTempUnit = "℃";
            string rangeText = string.Format("{0} : {1}{2}", Res2Str("range"), "-1000.0~999.9", strTempUnit);

            // The match value -10000 is shown as "unused". At a factor of 10 it equals -1000.0,
            // the lower limit of the range. The last argument is true when the stored value is
            // that -10000.
            SetupControllerValue_SingleMatchedValue(sender, strTempUnit, 307, 10, rangeText, -1000, 999.9,
                                                    true, -10000, Res2Str("unused"), (short)controller.recent_data[107] == -10000);
        }

        //308	실내 고온 알람 설정 온도
        private void btnHighTempAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strTempUnit = "℃";
            string rangeText = string.Format("{0} : {1}{2}", Res2Str("range"), "-1000.0~999.9", strTempUnit);

            // recent_data holds ushort values, so it is cast to short before the comparison: the
            // raw 55536 then reads as -10000. Without the cast, the comparison with -10000 could
            // never be true.
            SetupControllerValue_SingleMatchedValue(sender, strTempUnit, 308, 10, rangeText, -1000, 999.9,
                                                    true, -10000, Res2Str("unused"), (short)controller.recent_data[108] == -10000);
        }

        //309	온도알람복귀편차
        private void btnTempalarmreturndev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The minimum is 0.1 rather than 0, so at factor 10 the smallest storable return
            // deviation is 1.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0.1 ~ 100.0℃");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "℃", 309, 10, strRangeGuide, 0.1, 100);
        }

        //324	AO1 DO Type
        private void btnAO1Type_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each analog output's role is chosen from a list: 0 unused, 1 EA fan, 2 circulation
            // fan. AO1 to AO4 use registers 324 to 327, read from recent_data[124] to [127].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("circulation_fan"));

            SetupControllerListValue(sender, controller.recent_data[124], 324, false, items);
        }

        //325	AO2 DO Type
        private void btnAO2Type_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("circulation_fan"));

            SetupControllerListValue(sender, controller.recent_data[125], 325, false, items);
        }

        //326	AO3 DO Type
        private void btnAO3Type_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("circulation_fan"));

            SetupControllerListValue(sender, controller.recent_data[126], 326, false, items);
        }

        //327	AO4 DO Type
        private void btnAO4Type_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("circulation_fan"));

            SetupControllerListValue(sender, controller.recent_data[127], 327, false, items);
        }

        //328	AO1보정
        private void btnAO1cal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Output calibration for AO1 to AO4 lives in 328 to 331, in whole percent from -10 to
            // 10.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "-10 ~ 10%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 328, 1, strRangeGuide, -10, 10);
        }

        //329	AO2보정
        private void btnAO2cal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "-10 ~ 10%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 329, 1, strRangeGuide, -10, 10);
        }

        //330	AO3보정
        private void btnAO3cal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "-10 ~ 10%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 330, 1, strRangeGuide, -10, 10);
        }

        //331	AO4보정
        private void btnAO4cal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "-10 ~ 10%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 331, 1, strRangeGuide, -10, 10);
        }

        //332	AO1 방향성
        private void btnAO1dir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Register 332 holds the direction bits, from AO1 at bit 0 to AO4 at bit 3, labelled
            // reverse and direct.
            ushort addr0 = 332;
            ushort mask = 0x0001;

            SettingBitValue3(sender, addr0, mask, mask, Res2Str("reverse"), Res2Str("direct"));
        }

        //332	AO2 방향성
        private void btnAO2dir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr0 = 332;
            ushort mask = 0x0002;

            SettingBitValue3(sender, addr0, mask, mask, Res2Str("reverse"), Res2Str("direct"));
        }

        //332	AO3 방향성
        private void btnAO3dir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr0 = 332;
            ushort mask = 0x0004;

            SettingBitValue3(sender, addr0, mask, mask, Res2Str("reverse"), Res2Str("direct"));
        }

        //332	AO4 방향성
        private void btnAO4dir_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr0 = 332;
            ushort mask = 0x0008;

            SettingBitValue3(sender, addr0, mask, mask, Res2Str("reverse"), Res2Str("direct"));
        }

        //333	AO1 off 전기밸브제어
        private void btnOffsetAO1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Register 333 uses the same bit layout as 332, holding a used or unused flag for each
            // output.
            ushort addr0 = 333;
            ushort mask = 0x0001;  // 0000 0000  0000 0001
            SettingBitValue3(sender, addr0, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        //333	AO2 off 전기밸브제어
        private void btnOffsetAO2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr0 = 333;
            ushort mask = 0x0002;  // 0000 0000  0000 0010
            SettingBitValue3(sender, addr0, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        //333	AO3 off 전기밸브제어
        private void btnOffsetAO3_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr0 = 333;
            ushort mask = 0x0004;  // 0000 0000  0000 0100
            SettingBitValue3(sender, addr0, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        //333	AO4 off 전기밸브제어
        private void btnOffsetAO4_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort addr0 = 333;
            ushort mask = 0x0008;  // 0000 0000  0000 1000
            SettingBitValue3(sender, addr0, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        //334	AO1 가감속 설정	
        private void btnAo1acc_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Ramp times in 334 to 337 run from 0.1 to 20.0 s at factor 10, which is register
            // values 1 to 200. Here the unit comes from Res2Str, unlike the fixed unit strings
            // elsewhere.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0.1 ~ 20.0" + Res2Str("sec"));
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, Res2Str("sec"), 334, 10, strRangeGuide, 0.1, 20);
        }

        //335	AO2 가감속 설정
        private void btnAo2acc_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0.1 ~ 20.0" + Res2Str("sec"));
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, Res2Str("sec"), 335, 10, strRangeGuide, 0.1, 20);
        }

        //336	AO3 가감속 설정
        private void btnAo3acc_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0.1 ~ 20.0" + Res2Str("sec"));
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, Res2Str("sec"), 336, 10, strRangeGuide, 0.1, 20);
        }

        //337	AO4 가감속 설정
        private void btnAo4acc_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0.1 ~ 20.0" + Res2Str("sec"));
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, Res2Str("sec"), 337, 10, strRangeGuide, 0.1, 20);
        }

        //338	AO1 하한 설정
        private void btnAo1lower_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Lower limits for AO1 to AO4 sit in 338 to 341, all 0 to 100 percent at factor 1.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 100%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 338, 1, strRangeGuide, 0, 100);
        }

        //339	AO2 하한 설정
        private void btnAo2lower_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 100%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 339, 1, strRangeGuide, 0, 100);
        }

        //340	AO3 하한 설정
        private void btnAo3lower_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 100%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 340, 1, strRangeGuide, 0, 100);
        }

        //341	AO4 하한 설정
        private void btnAo4lower_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 100%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 341, 1, strRangeGuide, 0, 100);
        }

        //342	AO1 상한 설정
        private void btnAo1upper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Upper limits sit in 342 to 345, each four registers after the matching lower limit.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 100%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 342, 1, strRangeGuide, 0, 100);
        }

        //343	AO2 상한 설정
        private void btnAo2upper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 100%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 343, 1, strRangeGuide, 0, 100);
        }

        //344	AO3 상한 설정
        private void btnAo3upper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 100%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 344, 1, strRangeGuide, 0, 100);
        }

        //345	AO4 상한 설정
        private void btnAo4upper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // AO4 upper limit, the highest register address this view writes.
            string strRangeGuide = string.Format("{0}:{1}", Res2Str("range"), "0 ~ 100%");
            // unit, base, guide 은 영어로 고정.
            SetupControllerValue(sender, "%", 345, 1, strRangeGuide, 0, 100);
        }

        #endregion

    }
}
