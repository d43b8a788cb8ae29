/*
 * Shows a live detail view for one controller. Each incoming data frame is decoded by a shared
 * model, and four sensor temperatures from it are plotted on a scrolling real-time chart. A large
 * set of click handlers opens setup dialogs that write individual controller registers. UpdateUI
 * runs model.Update first, then queues a chart update onto the plotter's dispatcher, where old
 * points are pruned and new points are appended with one common timestamp. In every handler that
 * reads a current value, the controller.recent_data index is the register address minus 200. That
 * value is passed with a range, a unit and either a numeric factor, a list of choices or a bit
 * mask. Init must run after InitializeComponent, because it uses the plotter, the date axis and
 * the model resource that come from the markup.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Facilities;
using XProtocol.SetupWindows;
using System.Windows.Threading;

using Util;
using XProtocol.DetailView.Models;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_BraraNiaV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_BraraNiaV100 : BaseDetailView
    {
        /// <summary>
        /// Point buffers for the four plotted series, kept in ascending time order, oldest first.
        /// Index 0 is what RemoveExpiredDataInChart trims, and the last item of the first buffer is
        /// what the duplicate-tick check compares against.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        /// <summary>
        /// View model taken from this view's resources; Update decodes each frame into it, and the
        /// four sensor temperatures plotted are read from it right after.
        /// </summary>
        private DV_BraraNiaV100Model model;
        /// <summary>
        /// Line colours for the four series, indexed 0..3 in the same order as the collections they
        /// are paired with in Init.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// Leaves controller unset, so Init skips naming the model and imgPower_MouseUp refuses to
        /// send; the other setup handlers dereference controller and expect one to be set.
        /// </summary>
        public DV_BraraNiaV100() {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init runs so that Init can copy its name into the model.
        /// </summary>
        public DV_BraraNiaV100(Common.Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// Called by both constructors after InitializeComponent, because the model resource,
        /// realtimePlotter and dateAxis used here are not available earlier.
        /// </summary>
        private void Init()
        {
            // Looked up by the resource key "model"; every later call in this class goes through
            // this instance, so the lookup and cast must succeed.
            model = this.Resources["model"] as DV_BraraNiaV100Model;

            if(controller != null) model.ControllerName = controller.Name;

            // One colour per series; the graph setup below indexes this array, so its length must
            // match the number of series.
            rt_colors = new Color[4];
            rt_colors[0] = Color.FromRgb(255, 161, 0);
            rt_colors[1] = Color.FromRgb(75, 250, 6);
            rt_colors[2] = Color.FromRgb(255, 3, 199);
            rt_colors[3] = Color.FromRgb(3, 15, 255);


            // Each collection starts empty and is wrapped by its own data source below, so later
            // adds and removals are what the plot draws from; replacing a field would leave the
            // chart on the old instance.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // Each series is drawn with line width 2 and a legend label from the string resources;
            // series n pairs collection n with colour n-1.
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("number1_sensor_temp"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("number2_sensor_temp"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("number3_sensor_temp"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("number4_sensor_temp"));
        }

        /// <summary>
        /// Wraps a point collection for the plotter: X is the item's Date converted through
        /// dateAxis into the axis's double scale, Y is Rate unchanged. The mappings are lambdas, so
        /// they run whenever the plot reads the points, not once here.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates) {
            EnumerableDataSource<RealtimeGraphItem> dataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            dataSource.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            dataSource.SetYMapping(ci => ci.Rate);
            return dataSource;
        }

        
        /// <summary>
        /// Entry point for each incoming frame. The model must be updated first because the four
        /// plotted values are read from it straight afterwards; the chart work is only queued, so
        /// this returns before any point is added.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            model.Update(data);

            // Realtime 그래프를 갱신한다.
            UpdateRealtimeGraph(model.Num1Sensortemp, model.Num2Sensortemp, model.Num3Sensortemp, model.Num4Sensortemp);
        }
        

        /// <summary>
        /// BeginInvoke queues the call and returns at once. The four doubles are boxed into the
        /// argument array now, so later frames cannot change what this queued call plots.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4)
        {
            // 원격 스레드인 realtimePlotter의 스레드에서 UpdatRealtimeGraphCall이 실행될 수 있도록 해줌
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4 });
        }

        /// <summary>
        /// The signature must match UpdateRealtimeGraphCall exactly so that BeginInvoke can bind
        /// the four boxed doubles to its parameters.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4);

        /// <summary>
        /// Drops points from the front of a collection while they are older than the configured
        /// graph width. It relies on ascending time order, which UpdateRealtimeGraphCall keeps by
        /// appending only strictly newer points, so it can stop at the first point that is still
        /// young enough. An empty collection ends the loop at once.
        /// </summary>
        private void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
        {
            while (true)
            {
                if (col.Count > 0)
                {
                    RealtimeGraphItem item = col[0];

                    // RealtimeGraphWidth is multiplied by 60, so it is taken in minutes. With a
                    // width of 10 the limit is 600 seconds: a point 601 seconds old is removed,
                    // and one 599 seconds old stops the loop.
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) col.RemoveAt(0);
                    else break;
                }
                else break;
            }
        }


        /// <summary>
        /// Runs on the plotter's dispatcher thread, so it may change the collections the chart
        /// reads. The timestamp is taken when this call runs, not when the frame arrived, and all
        /// four points share it.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4)
        {
            DateTime dt = DateTime.Now;

            try
            {
                // Realtime 그래프를 설정된 분량 만큼만 그릴 수 있도록 유지 시간이 지난 데이터를 삭제

                RemoveExpiredDataInChart(rtgraph_col1);
                // Each series is trimmed on its own. Because all four receive the same timestamps,
                // they lose the same points and stay the same length.
                RemoveExpiredDataInChart(rtgraph_col2);
                RemoveExpiredDataInChart(rtgraph_col3);
                RemoveExpiredDataInChart(rtgraph_col4);

                
                // 무조건 추가만 시키게 되면 여러개의 BMS가 설치된 Node의 경우 tick이 중첩되기 때문에 에러가 발생하므로
                // 이번 Tick보다 이전 tick의 경우 Update를 시키지 않고 넘어가도록 한다.
                if (rtgraph_col1.Count > 0)
                {
                    // Only the first series is checked, since its last timestamp stands for all
                    // four. If two queued calls run within one clock tick, dt equals the last Date
                    // and the whole update is skipped, so no series gets two points with the same
                    // X value.
                    RealtimeGraphItem ritem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= ritem.Date) return; 
                }


                // The four adds happen together after the check, which keeps index i in every
                // collection on the same timestamp.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = dt, Rate = value4 });

            }
            catch (Exception ex)
            {
                // Any exception in pruning or appending is logged with its stack trace and not
                // rethrown, so one failed update does not stop later ones.
                Logging.PrintLog("DV_FanControlController_V100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Without a controller it shows an error and sends nothing. Otherwise it passes register
        /// 252 and the current raw value from recent_data[52] to SetupChangePowerValue, with the
        /// constants 2 and 1 passed unchanged.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
           
            if (controller == null) {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue((UInt16)252, (UInt16)controller.recent_data[52], 2, 1);
        }

        /// <summary>
        /// Resets only the model. The chart collections are left as they are, so old points stay
        /// until they age out in RemoveExpiredDataInChart.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Warns the user and returns true when the controller reports it is running, so a caller
        /// can abort a change; otherwise it returns false with no message. It reads controller
        /// directly, so a controller must be set.
        /// </summary>
        public bool ControllerOnCantChangeValue()
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return true;
            }
            return false;
        }

        /// <summary>
        /// List dialog for register 253, opened with the current value from recent_data[53]. The
        /// keys 0..4 are the raw register values offered as choices.
        /// </summary>
        private void btnOpmode_Click(object sender, RoutedEventArgs e)
        {
            // ListValue 설정 개체는 ComboBox와 비슷한 설정화면을 생성하기 때문에, 해당 값에 대한 string resource가 필요하다.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("summer"));
            items.Add(2, Res2Str("season1"));
            items.Add(3, Res2Str("season2"));
            items.Add(4, Res2Str("winter"));
            SetupControllerListValue(sender, controller.recent_data[53], (UInt16)253, true, items);
        }

        /// <summary>
        /// Numeric setup for register 254, limited to 0..100.0 %. It passes 10, as every handler
        /// here whose range is written to one decimal place does; handlers with whole-number ranges
        /// pass 1.
        /// </summary>
        private void btnHighhumidmodesetting_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)254, 10, range, 0, 100.0);
        }

        /// <summary>
        /// Same pattern for register 255, but the minimum is 0.1, so zero lies outside the allowed
        /// range.
        /// </summary>
        private void btnHighhumidmodedev_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.1~5.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)255, 10, range, 0.1, 5.0);
        }

        /// <summary>
        /// Register 257 in seconds, 0..250, passing 1. The value 0 is both the range minimum and
        /// the value shown as unused; the last argument tells the helper whether recent_data[57]
        /// already holds 0. The unit is appended to the format string before formatting, so {0} is
        /// filled only with the range label; with labels "Range" and "s" the text would read "Range
        /// :0~250s".
        /// </summary>
        private void btnOutagerecovery_Click(object sender, RoutedEventArgs e)
        {
            //unused으로 표시할 수 있는 단일 값 세팅 버튼 예시
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)257, (UInt16)1, String.Format("{0} :0~250" + Res2Str("sec"), Res2Str("range")), 0.0, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        /// <summary>
        /// Register 259, read from recent_data[59], with the same limits and unused handling as
        /// register 257.
        /// </summary>
        private void btnModedelay_Click(object sender, RoutedEventArgs e)
        {
            //unused으로 표시할 수 있는 단일 값 세팅 버튼 예시
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)259, (UInt16)1, String.Format("{0} :0~250" + Res2Str("sec"), Res2Str("range")), 0.0, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        /// <summary>
        /// Register 260, read from recent_data[60], with the same settings as the two handlers
        /// above.
        /// </summary>
        private void btnDischargedelay_Click(object sender, RoutedEventArgs e)
        {
            //unused으로 표시할 수 있는 단일 값 세팅 버튼 예시
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)260, (UInt16)1, String.Format("{0} :0~250" + Res2Str("sec"), Res2Str("range")), 0.0, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        /// <summary>
        /// Register 261 offers only the keys 0 and 1; the current value shown comes from
        /// recent_data[61].
        /// </summary>
        private void btnDrivinglogic_Click(object sender, RoutedEventArgs e)
        {
            // ListValue 설정 개체는 ComboBox와 비슷한 설정화면을 생성하기 때문에, 해당 값에 대한 string resource가 필요하다.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("3interlocking"));
            items.Add(1, Res2Str("4interlocking"));
            SetupControllerListValue(sender, controller.recent_data[61], (UInt16)261, true, items);
        }

        /// <summary>
        /// Register 262 holds several on/off flags. This handler uses mask 1, and the three
        /// handlers below use 2, 4 and 8, so each of the four modes names its own bit of the same
        /// register.
        /// </summary>
        private void btnUsesummermode_Click(object sender, RoutedEventArgs e)
        {
            // 설정한 값이 설정화면에 표시되지 않아 이벤트 처리코드를 직접 구현하는 예시

            UInt16 reg_address = 262;
            UInt16 reg_value = 1;
            SettingBitValue3(sender, reg_address, reg_value, reg_value, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUseseason1mode_Click(object sender, RoutedEventArgs e)
        {
            // 설정한 값이 설정화면에 표시되지 않아 이벤트 처리코드를 직접 구현하는 예시

            UInt16 reg_address = 262;
            // Mask 2, the second flag bit of register 262.
            UInt16 reg_value = 2;
            SettingBitValue3(sender, reg_address, reg_value, reg_value, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUseseason2mode_Click(object sender, RoutedEventArgs e)
        {
            // 설정한 값이 설정화면에 표시되지 않아 이벤트 처리코드를 직접 구현하는 예시

            UInt16 reg_address = 262;
            // Mask 4, the third flag bit of register 262.
            UInt16 reg_value = 4;
            SettingBitValue3(sender, reg_address, reg_value, reg_value, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUsewintermode_Click(object sender, RoutedEventArgs e)
        {
            // 설정한 값이 설정화면에 표시되지 않아 이벤트 처리코드를 직접 구현하는 예시

            UInt16 reg_address = 262;
            // Mask 8. Masks 1, 2, 4 and 8 share no bits, so the four mode buttons each address a
            // different flag.
            UInt16 reg_value = 8;
            SettingBitValue3(sender, reg_address, reg_value, reg_value, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Outdoor temperature thresholds at registers 263 to 268 all accept -30.0..80.0 ℃, pass 10
        /// and differ only in the register.
        /// </summary>
        private void btnSummeroutlo_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -30.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)263, 10, range, -30, 80.0);
        }

        private void btnSeason1outhi_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -30.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)264, 10, range, -30, 80.0);
        }

        private void btnSeason1outlo_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -30.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)265, 10, range, -30, 80.0);

        }

        private void btnSeason2outhi_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -30.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)266, 10, range, -30, 80.0);
        }

        private void btnSeason2outlo_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -30.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)267, 10, range, -30, 80.0);
        }

        private void btnWinterouthi_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -30.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)268, 10, range, -30, 80.0);
        }

        /// <summary>
        /// Registers 269 and 270 use the same -30.0..80.0 ℃ limits as the outdoor thresholds above.
        /// </summary>
        private void btnEcfantemplowlimit_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -30.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)269, 10, range, -30, 80.0);
        }

        private void btnEcfantempupperlimit_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -30.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)270, 10, range, -30, 80.0);
        }

        /// <summary>
        /// Register 271 holds digital-input contact types as bits: masks 1 and 2 here and 32 for
        /// remote stop. No handler in this class uses masks 4, 8 or 16. The labels "N.C" and "N.O"
        /// are literal text, not resource keys.
        /// </summary>
        private void btnDIblackout_Click(object sender, RoutedEventArgs e)
        {
            UInt16 reg_address = 271;
            UInt16 reg_value = 1;
            SettingBitValue3(sender, reg_address, reg_value, reg_value, "N.C", "N.O");

        }

        private void btnDIfire_Click(object sender, RoutedEventArgs e)
        {
            UInt16 reg_address = 271;
            UInt16 reg_value = 2;
            SettingBitValue3(sender, reg_address, reg_value, reg_value, "N.C", "N.O");
        }

        /// <summary>
        /// Mask 32 is the sixth bit of register 271.
        /// </summary>
        private void btnDIremotestop_Click(object sender, RoutedEventArgs e)
        {
            UInt16 reg_address = 271;
            UInt16 reg_value = 32;
            SettingBitValue3(sender, reg_address, reg_value, reg_value, "N.C", "N.O");
        }

        /// <summary>
        /// Delay in seconds for register 272, 0..600, with 0 doubling as the unused value; it is
        /// checked against recent_data[72].
        /// </summary>
        private void btnDITimeblackout_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)272, (UInt16)1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0.0, 600, true, 0, Res2Str("unused"), controller.recent_data[72] == 0);
        }

        /// <summary>
        /// Register 273, checked against recent_data[73], with the same 0..600 second limits.
        /// </summary>
        private void btnDITimefire_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)273, (UInt16)1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0.0, 600, true, 0, Res2Str("unused"), controller.recent_data[73] == 0);
        }

        /// <summary>
        /// Register 277 pairs with recent_data[77]; the address skips 274..276, and the index skips
        /// with it.
        /// </summary>
        private void btnDITimeremotestop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)277, (UInt16)1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0.0, 600, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        /// <summary>
        /// Here 0 lies inside the -20.0..80.0 ℃ range, so it cannot mark unused. The value -201 is
        /// used instead and is compared directly with the raw value in recent_data[84].
        /// </summary>
        private void btnLowtempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)284, (UInt16)10, String.Format("{0} :-20.0~80.0℃", Res2Str("range")), -20.0, 80, true, (-201), Res2Str("unused"), controller.recent_data[84] == -201);
        }

        /// <summary>
        /// Same as the low alarm limit, for register 285 and recent_data[85], with the same -201
        /// unused value.
        /// </summary>
        private void btnHightempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)285, (UInt16)10, String.Format("{0} :-20.0~80.0℃", Res2Str("range")), -20.0, 80, true, (-201), Res2Str("unused"), controller.recent_data[85] == -201);
        }

        /// <summary>
        /// Humidity alarm limits return to 0 as the unused value, which is also the lower end of
        /// their 0..90.0 % range.
        /// </summary>
        private void btnLowhumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", (UInt16)286, (UInt16)10, String.Format("{0} :0~90.0%", Res2Str("range")), 0, 90.0, true, 0, Res2Str("unused"), controller.recent_data[86] == 0);
        }

        private void btnHighhumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", (UInt16)287, (UInt16)10, String.Format("{0} :0~90.0%", Res2Str("range")), 0, 90.0, true, 0, Res2Str("unused"), controller.recent_data[87] == 0);
        }

        /// <summary>
        /// A single flag at mask 1 of register 288, shown as used or unused.
        /// </summary>
        private void btnAI1enable_Click(object sender, RoutedEventArgs e)
        {
            UInt16 reg_address = 288;
            UInt16 reg_value = 1;
            SettingBitValue3(sender, reg_address, reg_value, reg_value, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Calibration offset for register 289, -9.9..9.9 ℃, passing 10, symmetric around zero.
        /// </summary>
        private void btnAI1cal_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)289, 10, range, -9.9, 9.9);
        }

        /// <summary>
        /// Selects the control sensor at register 297 from keys 0, 1 and 2, where 2 is labelled
        /// with the "avg" resource; the current value comes from recent_data[97].
        /// </summary>
        private void btnControlsensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("number1_sensor"));
            items.Add(1, Res2Str("number2_sensor"));
            items.Add(2, Res2Str("avg"));


            SetupControllerListValue(sender, controller.recent_data[97], (UInt16)297, true, items);
        }

        /// <summary>
        /// Sensor correction offsets: registers 298 to 301 cover sensors 1 and 2, and 357 to 360
        /// cover sensors 3 and 4. All accept -9.9..9.9 and pass 10; the temperature ones use ℃ and
        /// the humidity ones %.
        /// </summary>
        private void btnNumber1sensortempcor_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)298, 10, range, -9.9, 9.9);
        }

        private void btnNumber1sensorhumicor_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -9.9~9.9%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)299, 10, range, -9.9, 9.9);
        }

        private void btnNumber2sensortempcor_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)300, 10, range, -9.9, 9.9);
        }

        private void btnNumber2sensorhumicor_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -9.9~9.9%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)301, 10, range, -9.9, 9.9);
        }

        /// <summary>
        /// The sensor 3 and 4 corrections sit at 357..360, apart from the 298..301 block used by
        /// sensors 1 and 2.
        /// </summary>
        private void btnNumber3sensortempcor_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)357, 10, range, -9.9, 9.9);
        }

        private void btnNumber3sensorhumicor_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -9.9~9.9%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)358, 10, range, -9.9, 9.9);
        }

        private void btnNumber4sensortempcor_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)359, 10, range, -9.9, 9.9);
        }

        private void btnNumber4sensorhumicor_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -9.9~9.9%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)360, 10, range, -9.9, 9.9);
        }

        /// <summary>
        /// Output type for analog output 1 at register 316, with the current value from
        /// recent_data[116]. Keys 1..8 carry literal ECFAN labels, and only key 0 uses a resource
        /// string. The seven handlers that follow build the same list and differ only in register
        /// (317..323) and index (117..123).
        /// </summary>
        private void btnAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "ECFAN1");
            items.Add(2, "ECFAN2");
            items.Add(3, "ECFAN3");
            items.Add(4, "ECFAN4");
            items.Add(5, "ECFAN5");
            items.Add(6, "ECFAN6");
            items.Add(7, "ECFAN7");
            items.Add(8, "ECFAN8");

            SetupControllerListValue(sender, controller.recent_data[116], (UInt16)316, true, items);
        }

        private void btnAO2Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "ECFAN1");
            items.Add(2, "ECFAN2");
            items.Add(3, "ECFAN3");
            items.Add(4, "ECFAN4");
            items.Add(5, "ECFAN5");
            items.Add(6, "ECFAN6");
            items.Add(7, "ECFAN7");
            items.Add(8, "ECFAN8");

            SetupControllerListValue(sender, controller.recent_data[117], (UInt16)317, true, items);
        }

        private void btnAO3Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "ECFAN1");
            items.Add(2, "ECFAN2");
            items.Add(3, "ECFAN3");
            items.Add(4, "ECFAN4");
            items.Add(5, "ECFAN5");
            items.Add(6, "ECFAN6");
            items.Add(7, "ECFAN7");
            items.Add(8, "ECFAN8");

            SetupControllerListValue(sender, controller.recent_data[118], (UInt16)318, true, items);
        }

        private void btnAO4Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "ECFAN1");
            items.Add(2, "ECFAN2");
            items.Add(3, "ECFAN3");
            items.Add(4, "ECFAN4");
            items.Add(5, "ECFAN5");
            items.Add(6, "ECFAN6");
            items.Add(7, "ECFAN7");
            items.Add(8, "ECFAN8");

            SetupControllerListValue(sender, controller.recent_data[119], (UInt16)319, true, items);
        }

        private void btnAO5Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "ECFAN1");
            items.Add(2, "ECFAN2");
            items.Add(3, "ECFAN3");
            items.Add(4, "ECFAN4");
            items.Add(5, "ECFAN5");
            items.Add(6, "ECFAN6");
            items.Add(7, "ECFAN7");
            items.Add(8, "ECFAN8");

            SetupControllerListValue(sender, controller.recent_data[120], (UInt16)320, true, items);
        }

        private void btnAO6Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "ECFAN1");
            items.Add(2, "ECFAN2");
            items.Add(3, "ECFAN3");
            items.Add(4, "ECFAN4");
            items.Add(5, "ECFAN5");
            items.Add(6, "ECFAN6");
            items.Add(7, "ECFAN7");
            items.Add(8, "ECFAN8");

            SetupControllerListValue(sender, controller.recent_data[121], (UInt16)321, true, items);
        }

        private void btnAO7Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "ECFAN1");
            items.Add(2, "ECFAN2");
            items.Add(3, "ECFAN3");
            items.Add(4, "ECFAN4");
            items.Add(5, "ECFAN5");
            items.Add(6, "ECFAN6");
            items.Add(7, "ECFAN7");
            items.Add(8, "ECFAN8");

            SetupControllerListValue(sender, controller.recent_data[122], (UInt16)322, true, items);
        }

        private void btnAO8Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "ECFAN1");
            items.Add(2, "ECFAN2");
            items.Add(3, "ECFAN3");
            items.Add(4, "ECFAN4");
            items.Add(5, "ECFAN5");
            items.Add(6, "ECFAN6");
            items.Add(7, "ECFAN7");
            items.Add(8, "ECFAN8");

            SetupControllerListValue(sender, controller.recent_data[123], (UInt16)323, true, items);
        }

        /// <summary>
        /// Output calibration at registers 324 to 331, with a whole-number range of -10..10 %, so 1
        /// is passed.
        /// </summary>
        private void btnAO1cal_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)324, 1, range, -10, 10);
        }

        private void btnAO2cal_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)325, 1, range, -10, 10);
        }

        private void btnAO3cal_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)326, 1, range, -10, 10);
        }

        private void btnAO4cal_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)327, 1, range, -10, 10);
        }

        private void btnAO5cal_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)328, 1, range, -10, 10);
        }

        private void btnAO6cal_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)329, 1, range, -10, 10);
        }

        private void btnAO7cal_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)330, 1, range, -10, 10);
        }

        private void btnAO8cal_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)331, 1, range, -10, 10);
        }

        /// <summary>
        /// Acceleration time at registers 333 to 340, with 332 skipped: 0.0..20.0 seconds, passing
        /// 10. The seconds unit is appended to the format string before {0} is filled.
        /// </summary>
        private void btnAO1acc_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)333, 10, range, 0, 20);
        }

        private void btnAO2acc_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)334, 10, range, 0, 20);
        }

        private void btnAO3acc_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)335, 10, range, 0, 20);
        }

        private void btnAO4acc_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)336, 10, range, 0, 20);
        }

        private void btnAO5acc_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)337, 10, range, 0, 20);
        }

        private void btnAO6acc_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)338, 10, range, 0, 20);
        }

        private void btnAO7acc_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)339, 10, range, 0, 20);
        }

        private void btnAO8acc_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)340, 10, range, 0, 20);
        }

        /// <summary>
        /// Lower limits for outputs 1..8 at registers 341 to 348, 0..100 %, passing 1.
        /// </summary>
        private void btnAO1lower_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)341, 1, range, 0, 100);
        }

        private void btnAO2lower_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)342, 1, range, 0, 100);
        }

        /// <summary>
        /// Register 343 for output 3 lies between 342 and 344 in the same lower-limit block.
        /// </summary>
        private void btnA3lower_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)343, 1, range, 0, 100);
        }

        private void btnAO4lower_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)344, 1, range, 0, 100);
        }

        private void btnAO5lower_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)345, 1, range, 0, 100);
        }

        private void btnAO6lower_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)346, 1, range, 0, 100);
        }

        private void btnAO7lower_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)347, 1, range, 0, 100);
        }

        private void btnAO8lower_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)348, 1, range, 0, 100);
        }

        /// <summary>
        /// Upper limits for outputs 1..8 at registers 349 to 356, with the same 0..100 % limits as
        /// the lower ones.
        /// </summary>
        private void btnAO1upper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)349, 1, range, 0, 100);
        }

        private void btnAO2upper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)350, 1, range, 0, 100);
        }

        private void btnAO3upper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)351, 1, range, 0, 100);
        }

        private void btnAO4upper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)352, 1, range, 0, 100);
        }

        private void btnAO5upper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)353, 1, range, 0, 100);
        }

        private void btnAO6upper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)354, 1, range, 0, 100);
        }

        private void btnAO7upper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)355, 1, range, 0, 100);
        }

        /// <summary>
        /// Register 356 is the last upper limit; the sensor 3 temperature correction at 357 follows
        /// it directly.
        /// </summary>
        private void btnAO8upper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)356, 1, range, 0, 100);
        }
    }
}
