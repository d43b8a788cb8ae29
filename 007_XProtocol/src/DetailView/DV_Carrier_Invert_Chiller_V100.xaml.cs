/*
 * A WPF detail view for one controller that turns incoming byte frames into model values, plots
 * three of them on a rolling real-time chart, and sends setting changes or on/off bit toggles back
 * to the controller. UpdateUI hands each frame to the model and then queues UpdateRealtimeGraph on
 * the plotter's dispatcher, which trims expired points and appends the model's current dTemp, dLP
 * and dHP. Init must run after InitializeComponent, because it reads the "model" resource and the
 * realtimePlotter declared in XAML. The toggle handlers start from the controller's recent_data
 * word, flip one masked bit and write the result through SetValueForController.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Carrier_Invert_Chiller_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Carrier_Invert_Chiller_V100 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resources in Init rather than constructed here, so UpdateUI, the
        /// graph update and every setter read the same instance.
        /// </summary>
        DV_Carrier_Invert_Chiller_V100Model model;

        /// <summary>
        /// Init gives indexes 0 to 2 to the three plotted series.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Each collection holds one plotted series. UpdateRealtimeGraph appends to all three with
        /// one shared timestamp, so their points stay aligned in time.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// Leaves controller unset, so UpdateUI returns at once and the run and defrost handlers
        /// show an error box.
        /// </summary>
        public DV_Carrier_Invert_Chiller_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Sets controller before Init so the header text block shows controller.Name.
        /// </summary>
        public DV_Carrier_Invert_Chiller_V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }

        void Init()
        {
            model = Resources["model"] as DV_Carrier_Invert_Chiller_V100Model;
            rt_colors = new Color[] {

                Color.FromRgb(0xff, 0x00, 0x00),
                Color.FromRgb(0x00, 0xff, 0x36),

                Color.FromRgb(0x2a, 0x00, 0xff),
                Color.FromRgb(0xa7, 0x96, 0xff),
                
                Color.FromRgb(0xfb, 0x5f, 0xff),
                Color.FromRgb(0x5a, 0xaa, 0x6b)
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Each collection is wrapped in its own data source, so the plotter draws from the
            // same collection objects that UpdateRealtimeGraph later adds to and removes from.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("in_freezer_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("hp"));
        }

        //차트에 표시할 데이타소스 생성
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            //컬렉션을 인자로 제공
            var graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
            //XGraphAxis에 맞는 매핑 정의형
            Func<RealtimeGraphItem, double> xMappingFunc = new Func<RealtimeGraphItem, double>(
                    ci => dateAxis.ConvertToDouble(ci.Date));
            //Y값은 그대로.
            Func<RealtimeGraphItem, double> yTransformFunc = new Func<RealtimeGraphItem, double>(
                    ci => ci.Rate);

            // X goes through dateAxis so points line up on the chart's date axis, while Y is the
            // stored Rate unchanged.
            graph.SetXMapping(xMappingFunc);
            graph.SetYMapping(yTransformFunc);
            return graph;
        }

        /// <summary>
        /// The model is updated on the calling thread. The graph change is posted with BeginInvoke,
        /// which returns without waiting, so the queued call reads whatever model values are
        /// current when it runs.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null) return;
            model.Update(data);
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph), null);
        }

        private delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// Drops points from the front of each series while they are older than RealtimeGraphWidth
        /// minutes, then appends one point per series. For example, a width of 10 gives 600
        /// seconds: a point 601 s old is removed, and the loop stops at a 599 s one. Stopping at
        /// the first kept point relies on points being appended in time order.
        /// </summary>
        void UpdateRealtimeGraph()
        {
            // Captured once so all three new points share one Date. The age checks below read
            // DateTime.Now afresh on each pass.
            DateTime now = DateTime.Now;
            // An exception anywhere in the trimming or appending ends this update with no message,
            // and the collections stay as they were at that moment.
            try
            {
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        var xRt = rtgraph_col1[0];
                        if ((DateTime.Now - xRt.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60)) rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        var xRt =rtgraph_col2[0];
                        if ((DateTime.Now - xRt.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60)) rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        var xRt = rtgraph_col3[0];
                        if ((DateTime.Now - xRt.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60)) rtgraph_col3.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Only series 1's newest point is checked. If now is not later than it, for
                // example when two queued updates run within one clock tick, no series gets a
                // point, so none gains a point the others lack.
                if (rtgraph_col1.Count > 0)
                {
                    var lastRt = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= lastRt.Date) return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate =model.dTemp });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.dLP });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = model.dHP });
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Resets the view by delegating entirely to the model's Init.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Toggles bit 0 of word 23, starting from the last value received for it in
        /// controller.recent_data.
        /// </summary>
        private void SystemRun_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangePowerValue(23, (ushort)controller.recent_data[23], 0b1);
        }
        /// <summary>
        /// Same pattern as the run toggle, but for bit 0 of word 32 through the defrost variant,
        /// which makes no second write.
        /// </summary>
        private void OutsideDefrostOuput_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangeDefrostValue(32, (ushort)controller.recent_data[32], 0b1);
        }
        /// <summary>
        /// The range text shows one decimal place when model.Point is set. The call passes index 1
        /// and 10d, where the other setters pass 1d, with limits of -80 to 40 in the unit chosen by
        /// model.TempUnit.
        /// </summary>
        private void SetTemp_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string strRange = string.Empty;
            if (model.Point) strRange = string.Format("{0} : -80.0~40.0{1}", Res2Str("range"), model.TempUnit ? "℉" : "℃");
            else strRange = string.Format("{0} : -80~40{1}", Res2Str("range"), model.TempUnit ? "℉" : "℃");
            SetupControllerValue("운전 온도", model.SetTemp, model.TempUnit ? "℉" : "℃",1, 10d, strRange, -80d, 40d);
        }
        /// <summary>
        /// Index 4 with limits of 1 to 10, in the same unit as the set temperature.
        /// </summary>
        private void SetTempDev_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string strRange = string.Format("{0} : 1~10{1}", Res2Str("range"), model.TempUnit ? "℉" : "℃");
            SetupControllerValue("운전 편차 값", model.SetTempDev, model.TempUnit ? "℉" : "℃",4, 1d, strRange, 1d, 10d);
        }
        private void SetDefrostReturnTemp_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string strRange = string.Format("{0} : -80~40{1}", Res2Str("range"), model.TempUnit ? "℉" : "℃");
            SetupControllerValue("제상 복귀 온도", model.SetDefrostReturnTemp, model.TempUnit ? "℉" : "℃",9, 1d, strRange, -80d, 40d);
        }
        /// <summary>
        /// Index 10 with limits of 1 to 24, labelled in hours.
        /// </summary>
        private void SetDefrostCycle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string strRange = string.Format("{0} : 1~24{1}", Res2Str("range"), "시");
            SetupControllerValue("제상 간격", model.SetDefrostCycle, "시",10, 1d, strRange,1d, 24d);
        }
        /// <summary>
        /// Index 11 with limits of 1 to 59, labelled in minutes.
        /// </summary>
        private void SetDefrostTiem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string strRange = string.Format("{0} : 1~59{1}", Res2Str("range"), "분");
            SetupControllerValue("제상 시간", model.SetDefrostTiem, "분", 11, 1d, strRange, 1d, 59d);
        }
        /// <summary>
        /// Index 12 with limits of 0 to 30 minutes. The two compressor delay setters below use the
        /// same range at indexes 16 and 17.
        /// </summary>
        private void SetDrainTime_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string strRange = string.Format("{0} : 0~30{1}", Res2Str("range"), "분");
            SetupControllerValue("제수 시간", model.SetDrainTime, "분", 12, 1d, strRange, 0d, 30d);
        }

        private void SetFirstCompDelayTime_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string strRange = string.Format("{0} : 0~30{1}", Res2Str("range"), "분");
            SetupControllerValue("최초 압축기 지연시간", model.SetFirstCompDelayTime, "분", 16, 1d, strRange, 0d, 30d);
        }

        private void SetCompDelayTime_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string strRange = string.Format("{0} : 0~30{1}", Res2Str("range"), "분");
            SetupControllerValue("압축기 지연시간", model.SetCompDelayTime, "분", 17, 1d, strRange, 0d, 30d);
        }

        /// <summary>
        /// Refuses NORMAL-authority users. Otherwise it reads the current state from the masked
        /// bits, asks to stop if they are set or to start if not, and writes the word with only
        /// those bits changed. If that write succeeds, it also writes 0 to address 36.
        /// </summary>
        protected bool SetupChangePowerValue(ushort address, ushort value, ushort mask)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            bool onoff = (value & mask) > 0;
            string apply;
            if (onoff) apply = Res2Str("stop_run");
            else apply = Res2Str("start_run");
            MessageBoxResult result = MessageBox.Show(apply, Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return false;
            onoff = !onoff;
            // Clears the masked bits and then sets them only when turning on, so other bits keep
            // their value. For example, value 0x0005 with mask 1 while running becomes 0x0004.
            ushort newValue = (ushort)(value & (~mask));
            newValue |= (ushort)(onoff ? mask : 0x0);
            string strMsg = string.Format("{0} : {1}", Res2Str("operation"), onoff ? Res2Str("run") : Res2Str("stop"));
            string strMsg2 = string.Format("{0} : {1}", Res2Str("operation"), onoff ? "냉장 운전" : Res2Str("stop"));
            if (SetValueForController(address, newValue, strMsg, 1, onoff ? 1 : 0))
            {
                // The result of this second write is not checked, and the applied message follows
                // either way.
                SetValueForController(36, 0 , strMsg2, 1, onoff ? 1 : 0);
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // Returns the new state whether or not the write succeeded, so false covers a refusal,
            // a No answer and a request to stop alike.
            return onoff;
        }
        /// <summary>
        /// Same confirm, flip and write steps as SetupChangePowerValue, but with a single write and
        /// no follow-up register.
        /// </summary>
        protected bool SetupChangeDefrostValue(ushort address, ushort value, ushort mask)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            bool onoff = (value & mask) > 0;
            string apply;
            if (onoff) apply = Res2Str("stop_run");
            else apply = Res2Str("start_run");
            MessageBoxResult result = MessageBox.Show(apply, Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return false;
            onoff = !onoff;
            ushort newValue = (ushort)(value & (~mask));
            newValue |= (ushort)(onoff ? mask : 0x0);
            string strMsg = string.Format("{0} : {1}", Res2Str("operation"), onoff ? Res2Str("run") : Res2Str("stop"));
            if (SetValueForController(address, newValue, strMsg, 1, onoff ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return onoff;
        }
    }
}
