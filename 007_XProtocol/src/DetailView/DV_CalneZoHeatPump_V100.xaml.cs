/*
 * Shows a heat-pump controller's live state and sends setting changes back to it. UpdateUI hands
 * each received byte block to the view model, copies the parsed values into display strings on the
 * animation model, and adds one point per sensor to five line series on a realtime chart. Each
 * value has a flag; when it is set, the text "7F" is shown instead of the number and no graph
 * point is added for it. Graph changes are queued onto the plotter's dispatcher thread, and points
 * older than the configured window are dropped. Button handlers build value or list prompts for
 * controller addresses 0x4000 to 0x4009, using the controller's last received words as current
 * values.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System;
using System.Resources;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;

using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_CalneZoHeatPump_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_CalneZoHeatPump_V100 : BaseDetailView
    {
        /// <summary>
        /// Parsed state of the last received block, taken from the XAML resource "model" during
        /// Init.
        /// </summary>
        DetailView.Models.DV_CalneZoHeatPump_V100Model model;
        /// <summary>
        /// Holds the strings shown by the animated diagram control "ani"; UpdateUI and InitializeUI
        /// write to it.
        /// </summary>
        Facilities.CalneZoHeatPumpModel ani_model;

        /// <summary>
        /// Leaves controller null, so ControllerName is not set and btnRun shows an error instead
        /// of sending.
        /// </summary>
        public DV_CalneZoHeatPump_V100()
        {
            InitializeComponent();
            Init();
        }
        public DV_CalneZoHeatPump_V100(Controller ctrl)
        {
            InitializeComponent();
            // The controller must be assigned before Init, which copies its Name into the model.
            controller = ctrl;
            Init();
        }
        /// <summary>
        /// Must run after InitializeComponent, because it reads the XAML resources and the "ani"
        /// element.
        /// </summary>
        private void Init()
        {
            model = this.Resources["model"]
                    as DetailView.Models.DV_CalneZoHeatPump_V100Model;
            ani_model = ani.GetModel();
            if(controller != null)
                model.ControllerName = controller.Name;

            // The colours are used by index in the same order as the five series below.
            Color[] clrlist = new Color[] {
                Color.FromRgb(23,63,95),
                Color.FromRgb(32,99,155),
                Color.FromRgb(60,174,163),
                Color.FromRgb(246,213,92),
                Color.FromRgb(237, 85, 59)
            };
            
            //init data plot
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();

            // The series order is outdoor, discharge, indoor, high pressure, low pressure. It
            // matches the argument order UpdateUI passes to UpdateRealtimeGraph, so col1..col5
            // always receive the matching sensor.
            Plotter2DExtensions.AddLineGraph(realtimePlotter,
                CreateRealtimeGraphDataSource(rtgraph_col1), clrlist[0], 2, Res2Str("outdoor_temp"));

            Plotter2DExtensions.AddLineGraph(realtimePlotter,
                CreateRealtimeGraphDataSource(rtgraph_col2), clrlist[1], 2, Res2Str("discharge_temper"));

            Plotter2DExtensions.AddLineGraph(realtimePlotter,
                CreateRealtimeGraphDataSource(rtgraph_col3), clrlist[2], 2, Res2Str("indoor_temp"));

            Plotter2DExtensions.AddLineGraph(realtimePlotter,
                CreateRealtimeGraphDataSource(rtgraph_col4), clrlist[3], 2, Res2Str("hp"));

            Plotter2DExtensions.AddLineGraph(realtimePlotter,
                CreateRealtimeGraphDataSource(rtgraph_col5), clrlist[4], 2, Res2Str("lp"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }
        /// <summary>
        /// Wraps the live collection, so later Add and RemoveAt calls on it are what the plotter
        /// reads. X is the item's time converted through dateAxis, and Y is its Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);
            return source;
        }
        public override void UpdateUI(byte[] data)
        {
            // The model must parse the data before its flags and values are read below. Unflagged
            // values use one decimal place, so an OATemp of 23.456 becomes "23.5℃".
            model.Update(data);
            if (model.IS_7F_OATemp) ani_model.OATemp = "7F";
            else ani_model.OATemp = $"{model.OATemp:F1}℃";
            if (model.IS_7F_IndoorTemp) ani_model.IndoorTemp = "7F";
            else ani_model.IndoorTemp = $"{model.IndoorTemp:F1}℃";
            if (model.IS_7F_DischargeTemp) ani_model.DischargeTemp = "7F";
            else ani_model.DischargeTemp = $"{model.DischargeTemp:F1}℃";
            if (model.IS_7F_HP) ani_model.HP = "7F";
            else ani_model.HP = $"{model.HP:F1}㎏f/㎠";
            if (model.IS_7F_LP) ani_model.LP = "7F";
            else ani_model.LP = $"{model.LP:F1}㎏f/㎠";

            // The indoor setpoint has no flag, so it is always formatted as a number.
            ani_model.Setting_IndoorTemp = $"{model.Setting_IndoorTemp:F1}℃";

            UpdateRealtimeGraph(model.OATemp, model.DischargeTemp, model.IndoorTemp, model.HP, model.LP,
                                model.IS_7F_OATemp, model.IS_7F_DischargeTemp, model.IS_7F_IndoorTemp,
                                model.IS_7F_HP, model.IS_7F_LP);
        }

        delegate void UpdateRealtimGraphDelegate(
            double value1, double value2, double value3, double value4, double value5,
            bool alarmvalue1, bool alarmvalue2, bool alarmvalue3, bool alarmvalue4, bool alarmvalue5);

        //Graph data
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;

        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5,
                                            bool alarmvalue1, bool alarmvalue2, bool alarmvalue3, bool alarmvalue4, bool alarmvalue5)
        {
            // BeginInvoke returns at once and runs UpdateRealtimeGraphCall later on the plotter's
            // thread. This lets UpdateUI be called from a non-UI thread. The object array must
            // follow the delegate's parameter order.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), 
                new object[] { value1, value2, value3, value4, value5, alarmvalue1, alarmvalue2, alarmvalue3, alarmvalue4, alarmvalue5 });
        }
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5,
                                                bool alarmvalue1, bool alarmvalue2, bool alarmvalue3, bool alarmvalue4, bool alarmvalue5)
        {
            // One timestamp is shared by all five series for this sample.
            DateTime dt = DateTime.Now;
            try
            {
                // Age is measured on col2's oldest point, and the first point of every series is
                // removed together. With RealtimeGraphWidth 5, points older than 300 seconds are
                // trimmed, one step per loop pass, until col2's oldest point is within the window.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    var span = DateTime.Now - item.Date;
                    if (span.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                        if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                        if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                        if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                        if (rtgraph_col5 != null && rtgraph_col5.Count > 0) rtgraph_col5.RemoveAt(0);
                    }
                    else break;
                }

                // The whole sample is skipped if its time is not later than col1's last point.
                // This keeps X strictly increasing when two queued calls read the same clock
                // value.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem last = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= last.Date) return;
                }

                // A flagged value adds nothing, so that series only gets points for unflagged
                // samples.
                if (alarmvalue1 == false) rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                if (alarmvalue2 == false) rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
                if (alarmvalue3 == false) rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });
                if (alarmvalue4 == false) rtgraph_col4.Add(new RealtimeGraphItem() { Date = dt, Rate = value4 });
                if (alarmvalue5 == false) rtgraph_col5.Add(new RealtimeGraphItem() { Date = dt, Rate = value5 });
            }
            catch (Exception e) { }
        }
        /// <summary>
        /// Resets both models, for example when the view is cleared.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
            ani_model.Init();
        }
        //control
        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            
            // Passes the current word at recent_data[7], bit mask 0x0001, address 0x4000 and
            // factor 1, along with recent_data[8].
            SetupChangePowerValue((UInt16)controller.recent_data[7], 0x0001, 0x4000, 1, (UInt16)controller.recent_data[8]);
        }
        private void btnSetupIndoorTemp_Click(object sender, RoutedEventArgs e)
        {
            // Celsius and pressure items use factor 10, while the minute and second items use 1.
            // None of these calls passes real limits, since the range is double.MinValue to
            // double.MaxValue.
            SetupControllerValue(sender, "℃", 0x4001, 10, "", double.MinValue, double.MaxValue);
        }
        private void btnSetupCompRestartStandby_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("minute"), 0x4002, 1, "", double.MinValue, double.MaxValue);
        }
        private void btnSetupCompRestartTempDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x4003, 10, "", double.MinValue, double.MaxValue);
        }
        private void btnSetupFanAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            // The current choice comes from recent_data[12]: 0 means stop and 1 means operation.
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("stop2"));
            list.Add(1, Res2Str("operation"));

            SetupControllerListValue(sender, controller.recent_data[12], 0x4004, false, list);
        }
        private void btnSetupHPUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "㎏f/㎠", 0x4005, 10, "", double.MinValue, double.MaxValue);
        }
        private void btnSetupLPLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "㎏f/㎠", 0x4006, 10, "", double.MinValue, double.MaxValue);
        }
        private void btnSetupFanRuntime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 0x4008, 1, "", double.MinValue, double.MaxValue);
        }
        private void btnSetupCompSensor_Click(object sender, RoutedEventArgs e)
        {
            // The current choice comes from recent_data[17]: 0 is the low-pressure sensor and 1 is
            // the high-pressure sensor.
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("lp_sensor"));
            list.Add(1, Res2Str("hp_sensor"));
            SetupControllerListValue(sender, controller.recent_data[17], 0x4009, false, list);
        }
        private void btnMode_Click(object sender, RoutedEventArgs e)
        {
            // The mode lives in the low three bits of the word at recent_data[7], and the other
            // bits are kept. For example, with val 0x0015 the cleared value curval is 0x0010. The
            // options are then 0x0014 (air blow), 0x0011 (cooling) and 0x0013 (auto).
            UInt16 val = (UInt16)controller.recent_data[7];
            UInt16 mask = (UInt16)0x07;
            UInt16 v1 = (UInt16)0x0001;
            UInt16 v2 = (UInt16)0x0003;
            UInt16 v3 = (UInt16)0x0004;

            UInt16 curval = (UInt16)(val & ~mask);
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();

            values.Add(curval | v3, Res2Str("air_blow"));
            values.Add(curval | v1, Res2Str("cooling_run"));
            values.Add(curval | v2, Res2Str("auto_run"));

            // The air-blow entry is passed as the default value.
            SetupControllerListValue(Res2Str("op_mode"), 0x4000, values, curval | v3);
        }

        /// <summary>
        /// Takes an item name instead of a sender. Users with NORMAL authority get a message and
        /// nothing is sent; all others go through XProtocolManager's list-value setup for this
        /// controller.
        /// </summary>
        private void SetupControllerListValue(string itemName, ushort address, SetupWindows.ListValueItems values, int defaultvalue)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            XProtocolManager.Instance().ChangeControllerListValueSetup(controller, itemName, defaultvalue, address, values);
        }
    }
}
