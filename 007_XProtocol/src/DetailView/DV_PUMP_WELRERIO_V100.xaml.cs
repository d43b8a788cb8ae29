/*
 * Shows one controller's live state and settings, and plots two sensor readings over time. Each
 * constructor sets the title, adding a schedule-control suffix when needed, then runs Init. Init
 * takes the model from the XAML resources and binds two line graphs to observable point lists.
 * When UpdateUI receives raw controller data, it loads the data into the model and queues
 * UpdateRealtimeGraph on the plotter's dispatcher. That method drops points older than the graph
 * width and appends new ones. The click handlers open base-class setup dialogs, passing a device
 * address and usually the matching current value from controller.recent_data.
 */
using System;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Media;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_PUMP_WELRERIO_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_PUMP_WELRERIO_V100 : BaseDetailView
    {
        /// <summary>
        /// Set in Init from the XAML resource; UpdateUI, UpdateRealtimeGraph and InitializeUI all
        /// dereference it without a null check.
        /// </summary>
        private DV_PUMP_WELRERIO_V100Model model = null;

        #region realtimeline
        /// <summary>
        /// Index 0 colours the first series and index 1 the second, matching the order of the
        /// AddLineGraph calls.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Used to marshal UpdateRealtimeGraph onto the plotter's dispatcher, so the point lists
        /// change on that thread.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// Points for the first line, taken from model.dCurTempSensor while AI1SensorUse is set;
        /// they are kept oldest first because new points are only appended.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;//온도
        ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;//습도

        /// <summary>
        /// This constructor does not assign controller, so while it stays null UpdateUI returns at
        /// once and the power click shows an error.
        /// </summary>
        public DV_PUMP_WELRERIO_V100()
        {
            InitializeComponent();
            Init();
        }

        public DV_PUMP_WELRERIO_V100(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            // The same title logic is repeated in UpdateUI, so the suffix follows later changes of
            // the schedule flag.
            if (controller.ScheduleControlUse)
            {
                UpdateTextBlock(txtDetailController, controller.Name + "(스케줄 제어중)");
            }
            else
            {
                UpdateTextBlock(txtDetailController, controller.Name);
            }
            Init();
        }

        private void Init()
        {
            // An "as" cast gives null when the resource is missing or of another type, and later
            // model calls would then throw.
            model = Resources["model"] as DV_PUMP_WELRERIO_V100Model;//xaml리소스로 바인딩한 모델 가져오기
            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            // The lists must exist before the graphs are created, because each data source wraps
            // its list and the plot reads from it.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            //그래프 생성
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "습도");
        }

        /// <summary>
        /// Builds a source over the given list: X is the item's Date converted through dateAxis, Y
        /// is its Rate, so adding or removing list items changes what the line shows.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }
        #endregion

        //UI업데이트(헥사 결과값)
        public override void UpdateUI(byte[] data)
        {
            // UpdateUI refreshes the title, loads the bytes into the model and queues the graph
            // update; with no controller nothing is done, including the graph.
            if (null == controller)
                return;
            //스케줄 사용중 처리
            if (controller.ScheduleControlUse)
            {
                UpdateTextBlock(txtDetailController, controller.Name + "(스케줄 제어중)");
            }
            else
            {
                UpdateTextBlock(txtDetailController, controller.Name);
            }
            //컨트롤러의 data를 모델에 치환
            model.Update(data);

            //realtimeGraph 업데이트
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        /// <summary>
        /// Trims, then guards against a repeated timestamp, then appends; for example, with
        /// RealtimeGraphWidth 10 the limit is 600 seconds, so a point 601 seconds old is removed
        /// and one 599 seconds old stops the trim.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            // One timestamp is taken so both series get the same Date for this tick; the trim
            // loops call DateTime.Now again.
            DateTime current_time = DateTime.Now;
            // Any exception in trimming or appending is caught and ignored, so that tick adds
            // nothing further.
            try
            {
                //그래프 표시 범위 설정
                while (rtgraph_col1.Count > 0)//[col1]                
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    // Because items are in time order, the loop stops at the first point inside
                    // the window and never scans the rest.
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // Trimmed separately because the two lists can differ in length when only one
                // sensor is enabled.
                while (rtgraph_col2.Count > 0)//[col2]                
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                //현재 시간 설정
                if (rtgraph_col1.Count > 0)
                {
                    // Only the first list is checked: if its newest point is not older than
                    // current_time, neither series gets a point; when that list is empty the
                    // append goes ahead.
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (current_time <= item.Date)
                        return;
                }

                //입력
                if (model.AI1SensorUse)
                {
                    // When AI1SensorUse is off, nothing is added and the existing points age out
                    // through the trim.
                    rtgraph_col1.Add(new RealtimeGraphItem()
                    {
                        Date = current_time,
                        Rate = model.dCurTempSensor
                    });
                }
                //입력
                if (model.AI2SensorUse)
                {
                    // Same rule for the second series, fed from model.dCurHumiSensor under
                    // AI2SensorUse.
                    rtgraph_col2.Add(new RealtimeGraphItem()
                    {
                        Date = current_time,
                        Rate = model.dCurHumiSensor
                    });
                }
                          
            }
            catch (Exception) { }
        }

        //모델 초기화
        public override void InitializeUI()
        {
            // Resets the model's values through its own Init.
            model.Init();
        }

        //전원제어
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so the user is told and
            // nothing is sent.
            if (null == controller)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Write addresses here sit 200 above the recent_data index they read: address 240
            // pairs with recent_data[40].
            SetupChangePowerValue(240, (ushort)controller.recent_data[40], 2, 1);
        }

        private void btnReturnPower_Click(object sender, RoutedEventArgs e)
        {
            // Seconds setting at address 244, allowed 1 to 250; the last argument is true when the
            // stored value is 0, which goes with the "unused" label.
            SetupControllerValue_SingleMatchedValue(sender, "초", 244, 1.0, Range2Str("1~250", "초"), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[44] == 0);
        }

        private void btnStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "초", 245, 1.0, Range2Str("1~250", "초"), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[45] == 0);
        }

        private void btnInputTime1_Click(object sender, RoutedEventArgs e)
        {
            // Input times 1 to 8 use addresses 248 to 255 and read recent_data[48] to [55], with
            // the same 1 to 250 second range and zero-means-unused flag.
            SetupControllerValue_SingleMatchedValue(sender, "초", 248, 1.0, Range2Str("1~250", "초"), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnInputTime2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "초", 249, 1.0, Range2Str("1~250", "초"), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnInputTime3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "초", 250, 1.0, Range2Str("1~250", "초"), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnInputTime4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "초", 251, 1.0, Range2Str("1~250", "초"), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnInputTime5_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "초", 252, 1.0, Range2Str("1~250", "초"), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnInputTime6_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "초", 253, 1.0, Range2Str("1~250", "초"), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnInputTime7_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "초", 254, 1.0, Range2Str("1~250", "초"), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnInputTime8_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "초", 255, 1.0, Range2Str("1~250", "초"), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnTempSensorUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            // Offers 0 or 1 as a choice list, shows recent_data[66] as the current value and
            // writes to address 266.
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, items);
        }

        private void btnHumiSensorUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            // Same choice list for the second sensor flag: recent_data[67] and address 267.
            SetupControllerListValue(sender, controller.recent_data[67], 267, true, items);
        }

        private void btnAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration for inputs 1 to 8 uses addresses 274 to 281, passes 10 with limits -9.9
            // to 9.9, and, unlike the handlers above, passes no current value from recent_data.
            ParameterSetupControllerValue(sender, "", 274, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 275, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 276, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 277, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI5Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 278, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI6Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 279, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI7Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 280, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI8Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 281, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnRecodeTempHigh_Click(object sender, RoutedEventArgs e)
        {
            // Temperature limit pair at addresses 282 (high) and 283 (low), both allowed -50 to
            // 100.
            ParameterSetupControllerValue(sender, "℃", 282, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnRecodeTempLow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 283, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnRecodeHumiHigh_Click(object sender, RoutedEventArgs e)
        {
            // Humidity limits at 284 and 285, allowed 0 to 100.
            ParameterSetupControllerValue(sender, "%", 284, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnRecodeHumiLow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 285, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnRecodeWindSpeedHigh_Click(object sender, RoutedEventArgs e)
        {
            // Wind speed limits at 286 and 287, allowed 0 to 100.
            ParameterSetupControllerValue(sender, "m/sec", 286, 10, Range2Str("0.0~100.0", "m/sec"), 0, 100);
        }

        private void btnRecodeWindSpeedLow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "m/sec", 287, 10, Range2Str("0.0~100.0", "m/sec"), 0, 100);
        }

        private void btnRecodePressureHigh_Click(object sender, RoutedEventArgs e)
        {            
            // Pressure limits at 288 and 289 start at 0.1, not 0, up to 10.
            ParameterSetupControllerValue(sender, "mmAq", 288, 10, Range2Str("0.1~10.0", "mmAq"), 0.1, 10);
        }

        private void btnRecodePressureLow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "mmAq", 289, 10, Range2Str("0.1~10.0", "mmAq"), 0.1, 10);
        }

        private void btnInputContact1_Click(object sender, RoutedEventArgs e)
        {
            // Contact types cannot be changed while the controller runs; the user is told and
            // nothing is sent.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // All eight contacts share address 246 and each owns one bit, with mask and position
            // both the bit's value: contact 1 uses 1, contact 3 uses 4 (1 << 2), and the labels
            // are N.C and N.O.
            ushort addr = 246;
            ushort nBitPos = 1;
            ushort nMask = 1;
            SettingBitValue3(sender, addr, nMask, nBitPos, "N.C", "N.O");
        }

        private void btnInputContact2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            ushort addr = 246;
            ushort nBitPos = 2;
            ushort nMask = 2;
            SettingBitValue3(sender, addr, nMask, nBitPos, "N.C", "N.O");
        }

        private void btnInputContact3_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort addr = 246;
            ushort nBitPos = 4;
            ushort nMask = 4;
            SettingBitValue3(sender, addr, nMask, nBitPos, "N.C", "N.O");
        }

        private void btnInputContact4_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            ushort addr = 246;
            ushort nBitPos = 8;
            ushort nMask = 8;
            SettingBitValue3(sender, addr, nMask, nBitPos, "N.C", "N.O");
        }

        private void btnInputContact5_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            ushort addr = 246;
            ushort nBitPos = 16;
            ushort nMask = 16;
            SettingBitValue3(sender, addr, nMask, nBitPos, "N.C", "N.O");
        }

        private void btnInputContact6_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            ushort addr = 246;
            ushort nBitPos = 32;
            ushort nMask = 32;
            SettingBitValue3(sender, addr, nMask, nBitPos, "N.C", "N.O");
        }

        private void btnInputContact7_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            ushort addr = 246;
            ushort nBitPos = 64;
            ushort nMask = 64;
            SettingBitValue3(sender, addr, nMask, nBitPos, "N.C", "N.O");
        }

        private void btnInputContact8_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            ushort addr = 246;
            // Contact 8 uses 128 (1 << 7), the highest bit of a byte, so the eight contacts fill
            // bits 0 to 7.
            ushort nBitPos = 128;
            ushort nMask = 128;
            SettingBitValue3(sender, addr, nMask, nBitPos, "N.C", "N.O");
        }
    }
}
