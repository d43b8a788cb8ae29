/*
 * Shows one controller's live readings and lets the user change its settings. Raw data passed to
 * UpdateUI goes to the model first. A graph refresh is then queued on the plotter's dispatcher,
 * where three time-ordered point collections are trimmed to a rolling window and extended with the
 * model's current values. The click handlers open a setup prompt for one register through
 * inherited helpers, and most of them read the current value from controller.recent_data at the
 * register address minus 200. Init runs only from the constructor that takes a Controller, and it
 * creates the model reference, collections and graphs that the update path needs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using XControls;
using Common;
using Facilities;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDDC470DaldaRaV103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDDC470DaldaRaV103 : BaseDetailView
    {      
        #region Member Variables

        /// <summary>
        /// Points for the first plotted series, kept oldest first: UpdateRealtimeGraphCall trims
        /// from index 0 and appends at the end.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;     // 컨트롤러 실시간 그래프 1
        /// <summary>
        /// Points for the second series; it gains points only while model.UseSensorAI1 is false.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;     // 컨트롤러 실시간 그래프 2
        /// <summary>
        /// Points for the third series; it gains points only while model.UseSensorAI2 is true.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;     // 컨트롤러 실시간 그래프 3
        /// <summary>
        /// Holds the three LineGraph objects returned by AddLineGraph in Init, one per collection
        /// above and in the same order.
        /// </summary>
        private LineGraph[] gragh = new LineGraph[3];                  // 실시간 그래프 표시 객체
        /// <summary>
        /// Line colours for the three series, indexed like gragh and filled in Init.
        /// </summary>
        private Color[] rt_colors = null;                                      // 필드 색상

        // 실시간 그래프 업데이트 델리게이트
        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// Taken from the XAML resource named "model" in Init. UpdateUI, InitializeUI and the graph
        /// update all go through it, so it stays null if Init never runs.
        /// </summary>
        private XProtocol.DetailView.Models.DV_UCDDC470DaldaRaV103Model model;

        #endregion // Member Variables

        /// <summary>
        /// Only loads the XAML. Controller, model and the graph collections stay unset, so the
        /// update methods need the other constructor.
        /// </summary>
        public DV_UCDDC470DaldaRaV103()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null ctrl is accepted here; Init then skips copying the controller name into the
        /// model.
        /// </summary>
        public DV_UCDDC470DaldaRaV103(Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;

            // Init reads controller, so the assignment above must come first.
            Init();
        }

        /// <summary>
        /// Binds the view to its model and builds the chart. Each series gets one collection, one
        /// data source and one line, drawn with thickness 2 and named from localized resources.
        /// </summary>
        private void Init()
        {
            
            // The as cast yields null if the resource is missing or of another type, and every
            // later model call assumes it succeeded.
            model = this.Resources["model"] as DV_UCDDC470DaldaRaV103Model;
            // Without a controller the model keeps whatever ControllerName it already had.
            if (controller != null) { model.ControllerName = controller.Name; }

            // Index i colours series i, so this order must match the gragh slots below.
            rt_colors = new Color[3];

            rt_colors[0] = Color.FromRgb(0xff, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 0xff, 0x36); ;
            rt_colors[2] = Color.FromRgb(0x2A, 0, 0xff);

            // The collections are created before AddLineGraph because each data source wraps its
            // collection directly.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Series 0 is labelled with the "temper" resource. UpdateRealtimeGraphCall fills it
            // from CurAI1Temp or CurTemp, depending on model.UseSensorAI1.
            gragh[0] = realtimePlotter.AddLineGraph
            (
                CreateRealtimeGraphDataSource(rtgraph_col1),
                rt_colors[0],
                2,
                Res2Str("temper")
            );

            // Series 1, labelled "humi", is fed CurHumi only while the AI1 sensor is not in use.
            gragh[1] = realtimePlotter.AddLineGraph
            (
                CreateRealtimeGraphDataSource(rtgraph_col2),
                rt_colors[1],
                2,
                Res2Str("humi")
            );
            // Series 2, labelled "defrost_temper", is fed CurAI2DefrostTemp only while the AI2
            // sensor is in use.
            gragh[2] = realtimePlotter.AddLineGraph
            (
                CreateRealtimeGraphDataSource(rtgraph_col3),
                rt_colors[2],
                2,
                Res2Str("defrost_temper")
            );

            // 범례 우측 정렬
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        #region Common Function

        // 그래프 객체 생성
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // The source reads the live collection, so the later Add and RemoveAt calls in
            // UpdateRealtimeGraphCall are what change the plotted line.
            EnumerableDataSource<RealtimeGraphItem> searchedDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is passed through dateAxis so that a point's timestamp lands in the date axis's
            // own numeric scale; Y is the stored reading unchanged.
            searchedDataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            searchedDataSource.SetYMapping(ci => ci.Rate);
            return searchedDataSource;
        }
        /// <summary>
        /// Entry point for each new data frame from the controller.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // The model is updated first because the queued graph update reads its Cur values and
            // UseSensor flags.
            model.Update(data);
            // Returns at once; the actual graph change runs later on the UI dispatcher.
            UpdateRealtimeGraph();
        }

        // 실시간 그래프 UI 업데이트 
        private void UpdateRealtimeGraph()
        {
            // BeginInvoke queues the call without waiting. The collections the chart reads are
            // therefore changed only on the plotter's dispatcher thread, not on whichever thread
            // called UpdateUI, and queued calls run one after another in order.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall));
        }

        // 실시간 그래프 최신 데이터 반영 업데이트
        private void UpdateRealtimeGraphCall()
        {
            // One timestamp is taken up front and shared by all three series, so the points added
            // in one pass line up on the X axis.
            DateTime newDate = DateTime.Now;

            // Any exception ends the pass with no message, and points already removed or added in
            // this pass stay as they are.
            try
            {
                RealtimeGraphItem rgi;
                // Drops expired points from the front. Items are appended in time order, so the
                // first one inside the window ends the loop. Example: RealtimeGraphWidth 5 gives a
                // 300 s window, so a point 301 s old is removed and one 299 s old stops the loop.
                // An empty collection breaks out at once.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        rgi = rtgraph_col1[0];
                        // RealtimeGraphWidth is multiplied by 60, so it is taken as minutes. Each
                        // check measures age against the current clock, not against newDate.
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // Same trimming for the second series. It runs even when this series gets no new
                // points, so a series that stops being fed empties after one window width.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        rgi = rtgraph_col2[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // Same trimming for the third series, with the same emptying of an unfed line
                // after one window.
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        rgi = rtgraph_col3[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Guards against a duplicate or backward timestamp. If the newest stored point of
                // the first series is at or after newDate, this pass adds nothing to any series.
                // Only the first series is checked, because it is the one that receives a point on
                // every pass that gets this far. With an empty first series there is nothing to
                // compare, and the pass continues.
                if (rtgraph_col1.Count > 0)
                {
                    rgi = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (newDate <= rgi.Date)
                        return;
                }

                // Slots 1 and 2 decide whether the second and third series get a point this pass:
                // humidity only while UseSensorAI1 is false, defrost temperature only while
                // UseSensorAI2 is true.
                bool[] gVisible = { true, !model.UseSensorAI1, model.UseSensorAI2 };

                // The first series switches its source with UseSensorAI1 rather than stopping, so
                // it keeps gaining points whichever sensor setting is active.
                if (model.UseSensorAI1)
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.CurAI1Temp });
                else
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.CurTemp });

                // CurHumi is plotted only when AI1 is not in use. Otherwise this series receives
                // nothing, and its old points age out through the trim above.
                if (gVisible[1])
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.CurHumi });

                // Plotted from CurAI2DefrostTemp only while the AI2 sensor is in use.
                if (gVisible[2])
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.CurAI2DefrostTemp });

            }
            catch (Exception)
            {

            }
        }

        #endregion // Common Function 종료

        #region Initialize

        // UI 초기화
        public override void InitializeUI()
        {
            // Resets only the model; the graph collections keep their points.
            model.Init();
        }

        #endregion // Initialize 종료

        #region Events

        // 제어기 전원 온/오프 셋팅
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so the user gets an error box
            // and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);

                return;
            }

            // Register 0xf4 is 244, and 244 - 200 = 44, so recent_data[44] holds its current
            // value. This follows the address-minus-200 layout used by the handlers below. The
            // value is cast to ushort before it is passed along with the argument 1.
            SetupChangePowerValue(0xf4, (ushort)controller.recent_data[44], 1);
        }
        // 강제 착상 온/오프 셋팅
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Same controller check as the power handler.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);

                return;
            }

            // Uses the same register 0xf4 and the same current value as the power handler; only
            // the last argument differs, 0x20 here instead of 1.
            SetupChangeDefrostValue(0xf4, (ushort)controller.recent_data[44], 0x20);
        }


        #endregion // Events 종료

        #region 불연속 차압 설정

        /// <summary>
        /// Each handler in this region offers a seconds setting at scale 1.0, plus an extra choice
        /// with stored value 0 labelled "unused". Because 0 is below the minimum of 1, it cannot
        /// clash with a real setting. The last argument is true when the register currently holds
        /// 0. Here 0xfa is 250, so the current value is recent_data[50].
        /// </summary>
        private void CPTimeFANEOCR_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0xfa;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0xfb reads recent_data[51]. This field allows up to 600 seconds, so the range text and
        /// the max of 600 change together.
        /// </summary>
        private void CPTimeCOMP1EOCR_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0xfb;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~600", Res2Str("sec")),
                                                    1, 600,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0xfc reads recent_data[52], with a range of 1 to 250 s.
        /// </summary>
        private void CPTimeLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0xfc;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0xfd reads recent_data[53].
        /// </summary>
        private void CPTimeHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0xfd;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0xfe reads recent_data[54].
        /// </summary>
        private void CPTimeINT1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0xfe;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0xff reads recent_data[55]; like 0xfb, it allows up to 600 seconds.
        /// </summary>
        private void CPTimeCOMP2EOCR_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0xff;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~600", Res2Str("sec")),
                                                    1, 600,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0x100 is 256, so the current value is recent_data[56].
        /// </summary>
        private void CPTimeLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x100;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// 0x101 reads recent_data[57].
        /// </summary>
        private void CPTimeHP2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x101;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// 0x102 reads recent_data[58].
        /// </summary>
        private void CPTimeINT2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x102;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0x103 reads recent_data[59].
        /// </summary>
        private void CPTimeOverHeatTC_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x103;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// 0x104 reads recent_data[60].
        /// </summary>
        private void CPTimeOverCoolTC_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x104;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0x105 reads recent_data[61].
        /// </summary>
        private void CPTimeRP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x105;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0x106 reads recent_data[62].
        /// </summary>
        private void CPTimeDoor_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x106;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0x107 is 263, so recent_data[63]. The 14 addresses in this region run without gaps from
        /// 0xfa.
        /// </summary>
        private void CPTimeRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x107;

            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        #endregion // 불연속 차압 설정 종료

        #region 센서 사용 유무 설정

        /// <summary>
        /// Two-choice list, 0 and 1, for register 0x117 (279, so recent_data[79]), passed with its
        /// current raw value. The graph update reads model.UseSensorAI1 to decide which values are
        /// plotted.
        /// </summary>
        private void UseSensorAI1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x117;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        /// <summary>
        /// Same choices for 0x118, read from recent_data[80]. model.UseSensorAI2 decides whether
        /// the third graph series gets points.
        /// </summary>
        private void UseSensorAI2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x118;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        #endregion // 센서 사용 유무 설정 종료

        #region 온습도 보정

        /// <summary>
        /// Calibration offset for register 0x11b, set through ParameterSetupControllerValue. That
        /// helper is given only the address, with no current value from recent_data and no extra
        /// "unused" choice. The 10.0 scale pairs with the one-decimal range text.
        /// </summary>
        private void CalAi1_Click(object sender, RoutedEventArgs e)
        {
            // 온도1 보정
            ushort addr = 0x11b;
            ParameterSetupControllerValue(sender,
                                          "℃", addr,
                                          10.0f,
                                          Range2Str("-20~20.0", "℃"),
                                          -20.0, 20.0);
        }

        /// <summary>
        /// Register 0x11c, with the same limits and scale as 0x11b.
        /// </summary>
        private void CalAi2_Click(object sender, RoutedEventArgs e)
        {
            // 온도2 보정
            ushort addr = 0x11c;
            ParameterSetupControllerValue(sender,
                                          "℃", addr,
                                          10.0f,
                                          Range2Str("-20~20.0", "℃"),
                                          -20.0, 20.0);
        }

        /// <summary>
        /// Register 0x12d, with the same -20 to 20 limits.
        /// </summary>
        private void CalTemp_Click(object sender, RoutedEventArgs e)
        {
            // 온도 보정
            ushort addr = 0x12d;
            ParameterSetupControllerValue(sender,
                                          "℃", addr,
                                          10.0f,
                                          Range2Str("-20~20.0", "℃"),
                                          -20.0, 20.0);
        }

        /// <summary>
        /// Humidity offset at 0x131; same numeric limits as the temperature offsets, but with a %
        /// unit.
        /// </summary>
        private void CalHumi_Click(object sender, RoutedEventArgs e)
        {
            // 습도 보정
            ushort addr = 0x131;
            ParameterSetupControllerValue(sender,
                                          "%", addr,
                                          10.0f,
                                          Range2Str("-20~20.0", "%"),
                                          -20.0, 20.0);
        }
        #endregion // 온습도 보정 종료

        #region 아날로그 출력 설정


        /// <summary>
        /// Two-choice list for register 0x11f (recent_data[87]): value 0 is "fan_rate" and 1 is
        /// "heating_prop". The four AOSet handlers differ only in address, 0x11f to 0x122.
        /// </summary>
        private void AOSet1_Click(object sender, RoutedEventArgs e)
        {
            // 송풍기1
            ushort addr = 0x11f;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("fan_rate"));
            items.Add(1, Res2Str("heating_prop"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        /// <summary>
        /// 0x120, read from recent_data[88].
        /// </summary>
        private void AOSet2_Click(object sender, RoutedEventArgs e)
        {
            // 송풍기2
            ushort addr = 0x120;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("fan_rate"));
            items.Add(1, Res2Str("heating_prop"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        /// <summary>
        /// 0x121, read from recent_data[89].
        /// </summary>
        private void AOSet3_Click(object sender, RoutedEventArgs e)
        {
            // 송풍기3
            ushort addr = 0x121;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("fan_rate"));
            items.Add(1, Res2Str("heating_prop"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        /// <summary>
        /// 0x122, read from recent_data[90].
        /// </summary>
        private void AOSet4_Click(object sender, RoutedEventArgs e)
        {
            // 송풍기4
            ushort addr = 0x122;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("fan_rate"));
            items.Add(1, Res2Str("heating_prop"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }


        /// <summary>
        /// Output offsets 0x123 to 0x126 use scale 1.0 with whole-number range text, unlike the
        /// 10.0 scale of the temperature offsets.
        /// </summary>
        private void AOCal1_Click(object sender, RoutedEventArgs e)
        {
            // 아날로그 출력값1 보정
            ushort addr = 0x123;
            ParameterSetupControllerValue(sender,
                                          "%", addr,
                                          1.0f,
                                          Range2Str("-20~20", "%"),
                                          -20.0f, 20.0f);
        }

        /// <summary>
        /// Register 0x124, with the same limits as 0x123.
        /// </summary>
        private void AOCal2_Click(object sender, RoutedEventArgs e)
        {
            // 아날로그 출력값2 보정
            ushort addr = 0x124;
            ParameterSetupControllerValue(sender,
                                          "%", addr,
                                          1.0f,
                                          Range2Str("-20~20", "%"),
                                          -20.0f, 20.0f);
        }

        /// <summary>
        /// Register 0x125, with the same limits as 0x123.
        /// </summary>
        private void AOCal3_Click(object sender, RoutedEventArgs e)
        {
            // 아날로그 출력값3 보정
            ushort addr = 0x125;
            ParameterSetupControllerValue(sender,
                                          "%", addr,
                                          1.0f,
                                          Range2Str("-20~20", "%"),
                                          -20.0f, 20.0f);
        }


        /// <summary>
        /// Register 0x126, the last of the four output offsets.
        /// </summary>
        private void AOCal4_Click(object sender, RoutedEventArgs e)
        {
            // 아날로그 출력값4 보정
            ushort addr = 0x126;
            ParameterSetupControllerValue(sender,
                                          "%", addr,
                                          1.0f,
                                          Range2Str("-20~20", "%"),
                                          -20.0f, 20.0f);
        }

        #endregion // 아날로그 출력 설정 종료

        #region 일반 선택 항목

        #region 온도
        /// <summary>
        /// Setpoint at 0x139, with scale 10.0, limits -45 to 80.0 and no "unused" choice.
        /// </summary>
        private void SetTemp_Click(object sender, RoutedEventArgs e)
        {
            // 온도
            ushort addr = 0x139;
            ParameterSetupControllerValue(sender,
                                          "℃", addr,
                                          10.0f,
                                          Range2Str("-45~80.0", "℃"),
                                          -45, 80.0);
        }

        /// <summary>
        /// Setpoint at 0x13a, with scale 10.0 and a % unit.
        /// </summary>
        private void SetHumi_Click(object sender, RoutedEventArgs e)
        {
            // 습도
            ushort addr = 0x13a;
            ParameterSetupControllerValue(sender,
                                          "%", addr,
                                          10.0f,
                                          Range2Str("5~99.9", "%"),
                                          -5, 99.9);
        }

        #endregion // 온도 종료

        #region 냉방


        /// <summary>
        /// Deviation at 0x13b, from 0.2 to 20 at scale 10.0.
        /// </summary>
        private void SetCoolDev_Click(object sender, RoutedEventArgs e)
        {
            // 냉각 편차
            ushort addr = 0x13b;
            ParameterSetupControllerValue(sender,
                                          "℃", addr,
                                          10.0f,
                                          Range2Str("0.2~20", "℃"),
                                          0.2, 20);
        }

        #endregion // 냉방 종료

        #region 난방

        /// <summary>
        /// Register 0x13c, with the same limits as the cooling deviation.
        /// </summary>
        private void SetHeatDev_Click(object sender, RoutedEventArgs e)
        {
            // 가열 편차
            ushort addr = 0x13c;
            ParameterSetupControllerValue(sender,
                                          "℃", addr,
                                          10.0f,
                                          Range2Str("0.2~20", "℃"),
                                          0.2, 20);
        }

        #endregion // 난방 종료

        #region 습도

        /// <summary>
        /// Register 0x13d, from 0.5 to 20 % at scale 10.0.
        /// </summary>
        private void SetHumiDev_Click(object sender, RoutedEventArgs e)
        {
            // 가습 편차
            ushort addr = 0x13d;
            ParameterSetupControllerValue(sender,
                                          "%", addr,
                                          10.0f,
                                          Range2Str("0.5~20.0", "%"),
                                          0.5, 20);
        }

        /// <summary>
        /// Register 0x13e, with the same limits as 0x13d.
        /// </summary>
        private void SetDeHumiDev_Click(object sender, RoutedEventArgs e)
        {
            // 제습 편차
            ushort addr = 0x13e;
            ParameterSetupControllerValue(sender,
                                          "%", addr,
                                          10.0f,
                                          Range2Str("0.5~20.0", "%"),
                                          0.5, 20);
        }

        #endregion // 습도 종료

        #region 송풍기

        /// <summary>
        /// Whole-percent value from 0 to 100 at 0x13f. Here 0 is a real setting, and no "unused"
        /// choice is offered.
        /// </summary>
        private void SetFanProp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x13f;
            ParameterSetupControllerValue(sender,
                                          "%", addr,
                                          1.0f,
                                          Range2Str("0~100", "%"),
                                          0, 100);
        }

        #endregion // 송풍기 종료

        #region 압축기 지연

        /// <summary>
        /// 0x141 reads recent_data[121]: 1 to 250 s, with a stored 0 shown as "unused".
        /// </summary>
        private void SetReStartTime_Click(object sender, RoutedEventArgs e)
        {
            // 최단 휴지 시간
            ushort addr = 0x141;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0x142 reads recent_data[122], with the same limits and "unused" value 0.
        /// </summary>
        private void SetStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // 최소 운전 시간
            ushort addr = 0x142;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        #endregion // 압축기 지연 종료

        #region 송풍기 운전

        /// <summary>
        /// Three-choice list at 0x143 (recent_data[123]): 0 manual, 1 auto, 2 mixing.
        /// </summary>
        private void SetAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x143;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        /// <summary>
        /// Minutes from 1 to 60 at 0x144 (recent_data[124]), at scale 1.0, with 0 meaning "unused".
        /// </summary>
        private void SetAirBlowShiftRunTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x144;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("minute"), addr,
                                                    1.0f,
                                                    Range2Str("1~60", Res2Str("minute")),
                                                    1, 60,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0x145 reads recent_data[125], with the same limits as the run time.
        /// </summary>
        private void SetAirBlowShiftStopTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 0x145;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("minute"), addr,
                                                    1.0f,
                                                    Range2Str("1~60", Res2Str("minute")),
                                                    1, 60,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        #endregion // 송풍기 운전종료

        #region 펌프다운 설정
        /// <summary>
        /// 0x146 reads recent_data[126]: 1 to 600 s, with 0 as "unused".
        /// </summary>
        private void SetPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // 펌프다운 시간
            ushort addr = 0x146;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~600", Res2Str("sec")),
                                                    1, 600,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        #endregion // 펌프다운 설정 종료


        #region 냉방 flash 단계

        /// <summary>
        /// 0x147 reads recent_data[127]: 1 to 250 s, with 0 as "unused".
        /// </summary>
        private void SetCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // 냉각 단계 출력 지연시간
            ushort addr = 0x147;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0x148 reads recent_data[128], with the same limits.
        /// </summary>
        private void SetHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // 가열 단계 출력지연 시간
            ushort addr = 0x148;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0x149 reads recent_data[129], with the same limits.
        /// </summary>
        private void SetCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // 냉각 부족시 가열 압축기 적용 지연
            ushort addr = 0x149;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        #endregion // 냉방 flash 단계 종료

        #region 냉/난방 단계
        /// <summary>
        /// List at 0x14b (recent_data[131]): 0 unused, 1 step1, 2 step2.
        /// </summary>
        private void SetCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // 냉방 출력 단계
            ushort addr = 0x14b;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        /// <summary>
        /// 0x14c (recent_data[132]) has one more choice than the cooling list: value 3,
        /// "heating_prop".
        /// </summary>
        private void SetHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // 난방 출력 단계
            ushort addr = 0x14c;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("heating_prop"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        #endregion // 냉/난방 단계 종료 

        #region 냉난방 출력 Shift 
        /// <summary>
        /// 0x14d (recent_data[133]): 0 seq_shift, 1 integral_shift, 2 simultaneous.
        /// </summary>
        private void SetCoolingShift_Click(object sender, RoutedEventArgs e)
        {
            // 냉방단계 Shift
            ushort addr = 0x14d;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            items.Add(2, Res2Str("simultaneous"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        /// <summary>
        /// 0x14e (recent_data[134]) offers only values 0 and 1; "simultaneous" is not listed here.
        /// </summary>
        private void SetHeatingShift_Click(object sender, RoutedEventArgs e)
        {
            // 난방단계 Shift
            ushort addr = 0x14e;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }
        #endregion // 냉난방 출력 Shift 종료

        #region 습도 출력단계

        /// <summary>
        /// 0x14f (recent_data[135]): 0 unused, 1 used.
        /// </summary>
        private void SetHumiStep_Click(object sender, RoutedEventArgs e)
        {
            // 가습 출력단계
            ushort addr = 0x14f;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        /// <summary>
        /// 0x150 (recent_data[136]), with the same two choices.
        /// </summary>
        private void SetDeHumiStep_Click(object sender, RoutedEventArgs e)
        {
            // 제습 출력단계
            ushort addr = 0x150;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        #endregion // 습도 출력단계 종료

        #region 착상 조건

        /// <summary>
        /// 0x151 (recent_data[137]): 0 natural, 1 heater.
        /// </summary>
        private void SetDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // 착상 방식
            ushort addr = 0x151;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        /// <summary>
        /// Hours from 1 to 24 at 0x152, at scale 1.0 and with no "unused" choice, unlike the
        /// second-based delays nearby.
        /// </summary>
        private void SetDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // 착상 주기
            ushort addr = 0x152;
            ParameterSetupControllerValue(sender,
                                          Res2Str("hours"), addr,
                                          1.0f,
                                          Range2Str("1~24", Res2Str("hours")),
                                          1, 24);
        }

        /// <summary>
        /// Minutes from 1 to 60 at 0x153, with no "unused" choice.
        /// </summary>
        private void SetDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // 착상 시간
            ushort addr = 0x153;
            ParameterSetupControllerValue(sender,
                                          Res2Str("minute"), addr,
                                          1.0f,
                                          Range2Str("1~60", Res2Str("minute")),
                                          1, 60);
        }

        /// <summary>
        /// 0x154 reads recent_data[140]: 1 to 250 s, with 0 as "unused".
        /// </summary>
        private void SetDefrostAfterFanDelay_Click(object sender, RoutedEventArgs e)
        {
            // 착상 후 송풍기 on 지연 시간
            ushort addr = 0x154;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0x155 reads recent_data[141], with the same limits.
        /// </summary>
        private void SetDefrostAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // 착상 중지후 냉방 재시작 지연
            ushort addr = 0x155;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("sec"), addr,
                                                    1.0f,
                                                    Range2Str("1~250", Res2Str("sec")),
                                                    1, 250,
                                                    true, 
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// 0x156 is 342, so the current value is recent_data[142].
        /// </summary>
        private void SetDefrostStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // 착상 중지 온도
            ushort addr = 0x156;
            // The scale of 10 means the register holds tenths of a degree, so 12.5 ℃ is stored as
            // 125. The "unused" choice is written unscaled as -451 (-45.1 ℃) in the register, just
            // below the -45.0 minimum. That stored -451 is what the last argument tests for to
            // show "unused".
            SetupControllerValue_SingleMatchedValue(sender,
                                                    "℃", addr,
                                                    10.0f,
                                                    Range2Str("-45.0~80.0", "℃"),
                                                    -45, 80.0,
                                                    true,
                                                    -451, Res2Str("unused"), controller.recent_data[addr - 200] == -451);
        }

        #endregion // 착상 조건 종료

        #region 착상 설정

        /// <summary>
        /// List at 0x157 (recent_data[143]): 0 unused, 1 cycle, 2 comp_run_time.
        /// </summary>
        private void SetDefrostSet_Click(object sender, RoutedEventArgs e)
        {
            // 착상 출력 시작 조건
            ushort addr = 0x157;
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cycle"));
            items.Add(2, Res2Str("comp_run_time"));

            SetupControllerListValue(sender,
                                     controller.recent_data[addr - 200],
                                     addr,
                                     true, items);
        }

        /// <summary>
        /// Hours from 1 to 24 at 0x158, with no "unused" choice.
        /// </summary>
        private void SetDefrostCompRumTime_Click(object sender, RoutedEventArgs e)
        {
            // 압축기 ON 누적 시간
            ushort addr = 0x158;
            ParameterSetupControllerValue(sender,
                                          Res2Str("hours"), addr,
                                          1.0f,
                                          Range2Str("1~24", Res2Str("hours")),
                                          1, 24);
        }

        #endregion // 착상 설정 종료

        #region 알람 설정

        /// <summary>
        /// 0x15b (recent_data[147]) uses the same -451 "unused" marker as the defrost stop
        /// temperature, with an upper limit of 90.0 instead of 80.0.
        /// </summary>
        private void SetLowTempAlram_Click(object sender, RoutedEventArgs e)
        {
            // 저온 알람 설정값
            ushort addr = 0x15b;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    "℃", addr,
                                                    10.0f,
                                                    Range2Str("-45.0~90.0", "℃"),
                                                    -45, 90.0,
                                                    true,
                                                    -451, Res2Str("unused"), controller.recent_data[addr - 200] == -451);
        }

        /// <summary>
        /// 0x15c (recent_data[148]), with the same limits and marker as the low alarm.
        /// </summary>
        private void SetHighTempAlram_Click(object sender, RoutedEventArgs e)
        {
            // 고온 알람 설정값
            ushort addr = 0x15c;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    "℃", addr,
                                                    10.0f,
                                                    Range2Str("-45.0~90.0", "℃"),
                                                    -45, 90.0,
                                                    true,
                                                    -451, Res2Str("unused"), controller.recent_data[addr - 200] == -451);
        }

        /// <summary>
        /// 0x15d is 349, so the current value is recent_data[149].
        /// </summary>
        private void SetLowHumiAlram_Click(object sender, RoutedEventArgs e)
        {
            // 저습 알람 설정값
            ushort addr = 0x15d;
            // Stored in tenths. "Unused" is written unscaled, so the register holds -1, just below
            // the 0.0 minimum, and that -1 is the value tested to show "unused".
            SetupControllerValue_SingleMatchedValue(sender,
                                                    "%", addr,
                                                    10.0f,
                                                    Range2Str("0.0~99.9", "%"),
                                                    0.0, 99,
                                                    true,
                                                    -1, Res2Str("unused"), controller.recent_data[addr - 200] == -1);
        }

        /// <summary>
        /// 0x15e (recent_data[150]) uses the same -1 marker as the low humidity alarm.
        /// </summary>
        private void SetHighHumiAlram_Click(object sender, RoutedEventArgs e)
        {
            // 고습 알람 설정값
            ushort addr = 0x15e;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    "%", addr,
                                                    10.0f,
                                                    Range2Str("0.0~99.9", "%"),
                                                    0.0, 99,
                                                    true,
                                                    -1, Res2Str("unused"), controller.recent_data[addr - 200] == -1);
        }

        /// <summary>
        /// Count from 1 to 10 at 0x15f (351, so recent_data[151]), with 0 as "unused". This is the
        /// highest address read here, so recent_data must hold at least 152 entries for every
        /// handler to work.
        /// </summary>
        private void SetLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // 압력스위치 잦은 동작 확인
            ushort addr = 0x15f;
            SetupControllerValue_SingleMatchedValue(sender,
                                                    Res2Str("count"), addr,
                                                    1.0f,
                                                    Range2Str("1~10", Res2Str("count")),
                                                    1, 10,
                                                    true,
                                                    0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        #endregion

        #endregion
    }
}
