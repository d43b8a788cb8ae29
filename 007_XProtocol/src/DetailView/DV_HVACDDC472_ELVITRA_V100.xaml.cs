/*
 * Code-behind for a detail view of one controller. It shows the controller's name and feeds each
 * received data frame to a model object declared in the XAML resources. It also plots four of that
 * model's sensor values (temperature, humidity, wind speed, pressure) on a realtime chart that
 * keeps only the last RealtimeGraphWidth minutes. Init must run after InitializeComponent, because
 * it reads the model resource and the realtimePlotter element that the XAML creates. UpdateUI
 * updates the model on the calling thread and queues the graph update on the plotter's dispatcher,
 * so the four point collections are changed only from there. The remaining handlers hand setting
 * changes to base-class helpers with an address number and, in most cases, the current value from
 * controller.recent_data; where both appear, the address is the recent_data index plus 200.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using XProtocol.SetupWindows;
using Util;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Threading;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC472_ELVITRA_V100.xaml에 대한 상호 작용 논리입니다.
    /// </summary>
    public partial class DV_HVACDDC472_ELVITRA_V100 : BaseDetailView
    {
        /// <summary>
        /// Line colours for the four series, indexed in the same order as rtgraph_col1 to
        /// rtgraph_col4 in Init.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// Taken from the "model" resource with an as-cast, so it is null if that resource is
        /// absent or of another type; UpdateUI and InitializeUI call into it directly.
        /// </summary>
        DV_HVACDDC472_ELVITRA_V100Model model;

        /// <summary>
        /// One point list per chart series: col1 temperature, col2 humidity, col3 wind speed, col4
        /// pressure. UpdateRealtimeGraph appends one point to each list with the same timestamp, so
        /// the four lists stay aligned by time.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;

        /// <summary>
        /// Does not assign controller; UpdateUI does nothing while it is null.
        /// </summary>
        public DV_HVACDDC472_ELVITRA_V100()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Binds the view to ctrl and shows its name, with the schedule-control suffix when
        /// ScheduleControlUse is set; UpdateUI repeats this check so the label follows later
        /// changes.
        /// </summary>
        public DV_HVACDDC472_ELVITRA_V100(Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;

            if (controller.ScheduleControlUse)
                UpdateTextBlock(txtDetailController, controller.Name + "(스케줄 제어중)");
            else
                UpdateTextBlock(txtDetailController, controller.Name);

            Init();
        }

        /// <summary>
        /// Resolves the model and builds the chart: each series gets its own collection wrapped in
        /// a data source, a colour, line thickness 2 and a legend label.
        /// </summary>
        private void Init()
        {
            this.model = this.Resources["model"] as DV_HVACDDC472_ELVITRA_V100Model;
            
            
            rt_colors = new Color[4];
            rt_colors[0] = Color.FromRgb(0xff, 0x00, 0x00);
            rt_colors[1] = Color.FromRgb(0x00, 0xff, 0x36);
            rt_colors[2] = Color.FromRgb(0x2a, 0x00, 0xff);
            rt_colors[3] = Color.FromRgb(0xa7, 0x96, 0xff);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            // The Nth collection gets rt_colors[N-1] and the matching label, and
            // UpdateRealtimeGraph fills the collections from the model fields in this same order,
            // so the three must be kept in step when a series is changed.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "습도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "풍속");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "양압");
        }
        /// <summary>
        /// Maps each point to chart coordinates: X is its Date converted through dateAxis, Y is its
        /// Rate. The collection passed in is the one held in the field, so points added or removed
        /// there are what this source enumerates.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {

            EnumerableDataSource<RealtimeGraphItem> retGraph = new EnumerableDataSource<RealtimeGraphItem>(rates);
            retGraph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            retGraph.SetYMapping(ci => ci.Rate);
            return retGraph;
        }

        /// <summary>
        /// Matches UpdateRealtimeGraph's signature so it can be queued with Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
       


        /// <summary>
        /// Called with each received data frame; refreshes the name label, hands the bytes to the
        /// model, then queues one graph update.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null)
                return;
            
            if (controller.ScheduleControlUse)
                UpdateTextBlock(txtDetailController, controller.Name + "(스케줄 제어중)");
            else
                UpdateTextBlock(txtDetailController, controller.Name);

            

            // The queued graph update reads the model's sensor fields when it runs, not when it is
            // queued, so it shows whatever values have been parsed by the time the dispatcher
            // reaches it.
            model.Update(data);

            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }
        /// <summary>
        /// Runs on the plotter's dispatcher. It first drops points older than the window, then
        /// appends one point per series. The window is RealtimeGraphWidth * 60 seconds; for a width
        /// of 10 that is 600 s, so a point stamped 601 s ago is removed and one 599 s old is kept.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            // Taken once so all four new points share one timestamp; the age checks in the loop
            // read the clock again each time.
            DateTime dtt = DateTime.Now;
            // Any exception is caught and ignored, so a failed update leaves the lists in whatever
            // state they had reached and the next call carries on from there.
            try{
                // Each pass removes the oldest point from each list in turn, col1 to col4. It
                // stops at the first list whose oldest point is still inside the window or, after
                // col1, is empty. Because points are added to all four lists together with one
                // timestamp, an expired head in col1 means the other lists' heads carry that same
                // time.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem it = rtgraph_col1[0];
                    if ((DateTime.Now - it.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;

                    if (rtgraph_col2.Count == 0)
                        break;
                    it = rtgraph_col2[0];
                    if ((DateTime.Now - it.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;

                    if (rtgraph_col3.Count == 0)
                        break;
                    it = rtgraph_col3[0];
                    if ((DateTime.Now - it.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;

                    if (rtgraph_col4.Count == 0)
                        break;
                    it = rtgraph_col4[0];
                    if ((DateTime.Now - it.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                // Skips this update when the newest point is not older than dtt, so two updates
                // landing in the same clock tick add only one point and timestamps stay strictly
                // increasing in each list.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem it = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dtt <= it.Date)
                        return;

                }

                // Reads the model fields as they are now; points go to the lists in the same
                // series order as the graphs were added in Init.
                RealtimeGraphItem item1 = new RealtimeGraphItem();
                item1.Date = dtt;
                item1.Rate = model.dCurTempSensor;
                rtgraph_col1.Add(item1);

                RealtimeGraphItem item2 = new RealtimeGraphItem();
                item2.Date = dtt;
                item2.Rate = model.dCurHumiSensor;
                rtgraph_col2.Add(item2);

                RealtimeGraphItem item3 = new RealtimeGraphItem();
                item3.Date = dtt;
                item3.Rate = model.dCurWindSpeedSensor;
                rtgraph_col3.Add(item3);

                RealtimeGraphItem item4 = new RealtimeGraphItem();
                item4.Date = dtt;
                item4.Rate = model.dCurPressureSensor;
                rtgraph_col4.Add(item4);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Resets the view by resetting the model; the chart lists are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Power toggle on mouse-up. With no controller it shows an error box and returns;
        /// otherwise it passes address 240 and the current value from recent_data[40] to
        /// SetupChangePowerValue.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(240, (ushort)controller.recent_data[40], 2, 1);
        }

        private void btnReturnPower_Click(object sender, RoutedEventArgs e)
        {
            // Seconds setting in the range 1 to 250 at address 244 with scale 1. The 0 is passed
            // alongside the "unused" text, and the final argument is true exactly when the current
            // value recent_data[44] is 0.
            SetupControllerValue_SingleMatchedValue((Button)sender, "초", 244, 1, Range2Str("1~250", "초"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[44] == 0 ? true : false);
        }

        private void btnStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the return-power handler, for address 245 and recent_data[45].
            SetupControllerValue_SingleMatchedValue((Button)sender, "초", 245, 1, Range2Str("1~250", "초"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[45] == 0 ? true : false);
        }

        private void btnInputTime1_Click(object sender, RoutedEventArgs e)
        {
            // Input time handlers share one pattern, each passing an address and the recent_data
            // index 200 below it: here 248 and 48, then 249, then 251 to 258.
            SetupControllerValue_SingleMatchedValue((Button)sender, "초", 248, 1, Range2Str("1~250", "초"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0 ? true : false);
        }

        private void btnInputTime2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue((Button)sender, "초", 249, 1, Range2Str("1~250", "초"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0 ? true : false);
        }

        private void btnInputTime4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue((Button)sender, "초", 251, 1, Range2Str("1~250", "초"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0 ? true : false);
        }

        private void btnInputTime5_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue((Button)sender, "초", 252, 1, Range2Str("1~250", "초"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0 ? true : false);
        }

        private void btnInputTime6_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue((Button)sender, "초", 253, 1, Range2Str("1~250", "초"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0 ? true : false);
        }

        private void btnInputTime7_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue((Button)sender, "초", 254, 1, Range2Str("1~250", "초"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0 ? true : false);
        }

        private void btnInputTime8_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue((Button)sender, "초", 255, 1, Range2Str("1~250", "초"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0 ? true : false);
        }

        private void btnInputTime9_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue((Button)sender, "초", 256, 1, Range2Str("1~250", "초"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0 ? true : false);
        }

        private void btnInputTime10_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue((Button)sender, "초", 257, 1, Range2Str("1~250", "초"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0 ? true : false);
        }

        private void btnInputTime11_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue((Button)sender, "초", 258, 1, Range2Str("1~250", "초"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0 ? true : false);
        }

        private void btnTempSensorChoice_Click(object sender, RoutedEventArgs e)
        {
            // Choice list for the temperature sensor source: values 0 to 7 are labelled AI1 to
            // AI8. The current selection is read from recent_data[66] and the address passed is
            // 266.
            ListValueItems items = new ListValueItems();
            items.Add(0, "AI1");
            items.Add(1, "AI2");
            items.Add(2, "AI3");
            items.Add(3, "AI4");
            items.Add(4, "AI5");
            items.Add(5, "AI6");
            items.Add(6, "AI7");
            items.Add(7, "AI8");

            SetupControllerListValue((Button)sender, controller.recent_data[66], 266, true, items);
        }

        private void btnHumiSensorChoice_Click(object sender, RoutedEventArgs e)
        {
            // Same eight-entry list as the temperature choice, for recent_data[67] and address
            // 267.
            ListValueItems items = new ListValueItems();
            items.Add(0, "AI1");
            items.Add(1, "AI2");
            items.Add(2, "AI3");
            items.Add(3, "AI4");
            items.Add(4, "AI5");
            items.Add(5, "AI6");
            items.Add(6, "AI7");
            items.Add(7, "AI8");

            SetupControllerListValue((Button)sender, controller.recent_data[67], 267, true, items);
        }

        private void btnWindSpeedSensorChoice_Click(object sender, RoutedEventArgs e)
        {
            // Wind speed source, with the same list as the other sensor choices.
            ListValueItems items = new ListValueItems();
            items.Add(0, "AI1");
            items.Add(1, "AI2");
            items.Add(2, "AI3");
            items.Add(3, "AI4");
            items.Add(4, "AI5");
            items.Add(5, "AI6");
            items.Add(6, "AI7");
            items.Add(7, "AI8");

            // Current selection from recent_data[68], written through address 268.
            SetupControllerListValue((Button)sender, controller.recent_data[68], 268, true, items);
        }

        private void btnPressureSensorChoice_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "AI1");
            items.Add(1, "AI2");
            items.Add(2, "AI3");
            items.Add(3, "AI4");
            items.Add(4, "AI5");
            items.Add(5, "AI6");
            items.Add(6, "AI7");
            items.Add(7, "AI8");

            // Pressure source: recent_data[69] and address 269.
            SetupControllerListValue((Button)sender, controller.recent_data[69], 269, true, items);
        }

        private void btnAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets for AI1 to AI8 use addresses 274 to 281 in input order, each
            // with range -9.9 to 9.9 and the same 10 argument. Unlike the other handlers, they
            // pass no current value from recent_data.
            ParameterSetupControllerValue((Button)sender, "", 274, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "", 275, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "", 276, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "", 277, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI5Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "", 278, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI6Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "", 279, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI7Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "", 280, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnAI8Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "", 281, 10, Range2Str("-9.9~9.9", ""), -9.9, 9.9);
        }

        private void btnRecodeTempHigh_Click(object sender, RoutedEventArgs e)
        {
            // High/low threshold pairs follow from here: temperature 282/283 (-50 to 100 ℃),
            // humidity 284/285 (0 to 100 %), wind speed 286/287 (0 to 100 m/sec), pressure 288/289
            // (0.1 to 10 mmAq). The high value always takes the even address.
            ParameterSetupControllerValue((Button)sender, "℃", 282, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnRecodeTempLow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "℃", 283, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnRecodeHumiHigh_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "%", 284, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnRecodeHumiLow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "%", 285, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnRecodeWindSpeedHigh_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "m/sec", 286, 10, Range2Str("0.0~100.0", "m/sec"), 0, 100);
        }

        private void btnRecodeWindSpeedLow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "m/sec", 287, 10, Range2Str("0.0~100.0", "m/sec"), 0, 100);
        }

        private void btnRecodePressureHigh_Click(object sender, RoutedEventArgs e)
        {
            // The pressure range starts at 0.1, not 0, so unlike the other thresholds, zero is
            // outside the allowed range.
            ParameterSetupControllerValue((Button)sender, "mmAq", 288, 10, Range2Str("0.1~10.0", "mmAq"), 0.1, 10);
        }

        private void btnRecodePressureLow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue((Button)sender, "mmAq", 289, 10, Range2Str("0.1~10.0", "mmAq"), 0.1, 10);
        }

        /// <summary>
        /// Contact-type settings are refused while the controller is running: a notice is shown and
        /// nothing is changed.
        /// </summary>
        private void btnInputContact1_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // All contact handlers share address 246 and differ only in bitMask. Contact n uses
            // bit n-1, so mask = 1 << (n - 1); for example, contact 1 gives 1 and contact 9 gives
            // 256.
            ushort address = 246;
            ushort bitMask = 1;

            // The same mask is passed as both mask arguments, with the labels N.C and N.O for the
            // two states of that bit.
            SettingBitValue3(sender, address, bitMask, bitMask, "N.C", "N.O");
        }

        private void btnInputContact2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort address = 246;
            ushort bitMask = 2;

            SettingBitValue3(sender, address, bitMask, bitMask, "N.C", "N.O");
        }

        private void btnInputContact4_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort address = 246;
            ushort bitMask = 8;

            SettingBitValue3(sender, address, bitMask, bitMask, "N.C", "N.O");
        }

        private void btnInputContact5_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort address = 246;
            ushort bitMask = 16;

            SettingBitValue3(sender, address, bitMask, bitMask, "N.C", "N.O");
        }

        private void btnInputContact6_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort address = 246;
            ushort bitMask = 32;

            SettingBitValue3(sender, address, bitMask, bitMask, "N.C", "N.O");
        }

        private void btnInputContact7_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort address = 246;
            ushort bitMask = 64;

            SettingBitValue3(sender, address, bitMask, bitMask, "N.C", "N.O");
        }

        private void btnInputContact8_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort address = 246;
            ushort bitMask = 128;

            SettingBitValue3(sender, address, bitMask, bitMask, "N.C", "N.O");
        }

        private void btnInputContact9_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort address = 246;
            ushort bitMask = 256;

            SettingBitValue3(sender, address, bitMask, bitMask, "N.C", "N.O");
        }

        private void btnInputContact10_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort address = 246;
            ushort bitMask = 512;

            SettingBitValue3(sender, address, bitMask, bitMask, "N.C", "N.O");
        }

        private void btnInputContact11_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Bit 10 of address 246; 1024 is the highest mask used by these handlers.
            ushort address = 246;
            ushort bitMask = 1024;

            SettingBitValue3(sender, address, bitMask, bitMask, "N.C", "N.O");
        }

    }
}
