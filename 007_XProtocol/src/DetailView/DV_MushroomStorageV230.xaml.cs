/*
 * Code-behind for one controller's detail view: it feeds each received data frame into a bound
 * model, keeps a rolling realtime chart of temperature, humidity and CO₂, and turns button clicks
 * into setup requests. UpdateUI hands the frame to the model, then queues the model's three
 * current readings onto the plotter's dispatcher, where old points are trimmed and one new point
 * goes into each of three collections the chart reads. Each setup handler names a setting number,
 * a unit, range text and limits, and reads the current value from controller.recent_data at that
 * number minus 200, so setting 248 reads recent_data[48]. Bit-packed settings 272, 291 and 303
 * pass a single-bit value with its 16-bit complement mask. Handlers that read
 * controller.recent_data use controller with no null check; only the power and forced-defrost
 * handlers test it first.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Util;
using System.Windows.Controls.Primitives;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows.MushrommStorage_V230;

namespace XProtocol.DetailView
{
    public partial class DV_MushroomStorageV230 : BaseDetailView
    {
        /// <summary>
        /// Point lists for the three chart lines, in chart order: temperature, humidity, CO₂,
        /// matching rt_colors indexes 0 to 2. All three get a point with the same timestamp on each
        /// update and lose points by the same age rule, so they keep matching dates.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// Taken from the XAML resource dictionary in Init. UpdateUI, InitializeUI and the chart
        /// update all read from this one instance.
        /// </summary>
        private XProtocol.DetailView.Models.DV_MushroomStorageV230Model model;

        /// <summary>
        /// Line colours for the three series, filled in Init in the same order as the rtgraph
        /// collections.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// Unlike the other constructor, this one assigns no controller before Init runs, so the
        /// model only gets a controller name if one is already set.
        /// </summary>
        public DV_MushroomStorageV230()
        {
            InitializeComponent();
            Init();
        }

        public DV_MushroomStorageV230(Common.Controller ctrl)
        {
            InitializeComponent();
            // controller has to be set before Init, because Init copies its Name into the model.
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Binds the model and builds the three chart lines. It has to run after
        /// InitializeComponent, since it reads this.Resources["model"] and realtimePlotter, which
        /// only exist once the XAML is loaded.
        /// </summary>
        private void Init()
        {

            // The 'as' cast gives null if the resource is missing or of another type. The null
            // then surfaces later, at the first use of model.
            model = this.Resources["model"] as XProtocol.DetailView.Models.DV_MushroomStorageV230Model;
            if (controller != null) model.ControllerName = controller.Name;


            rt_colors = new Color[3];
            rt_colors[0] = Color.FromRgb(255, 0, 0);    // temp
            rt_colors[1] = Color.FromRgb(0, 255, 54);   // humi
            rt_colors[2] = Color.FromRgb(42, 0, 255);   // co2

            // The collections are created before AddLineGraph so that each data source wraps the
            // same instance UpdateRealtimeGraphCall later appends to.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();


            // Each line is drawn 2 units thick. The temperature and humidity legends come from
            // localized resources; the CO₂ legend is a fixed string.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "CO₂");
        }

        /// <summary>
        /// Wraps a point collection as a chart source. X is each item's Date converted through
        /// dateAxis, and Y is its Rate. The source holds the collection itself rather than a
        /// snapshot, so adding or removing items is what moves the plotted line.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);
            return source;
        }


        /// <summary>
        /// Called with each received frame. The model parses the bytes first, so the three readings
        /// sent to the graph come from this same frame.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            UpdateRealtimeGraph(model.dCurrentTemp, model.dCurrentHumi, model.dCurrentCO2);
        }

        /// <summary>
        /// Signature used to marshal the three readings onto the plotter's dispatcher through
        /// BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);
        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            // BeginInvoke queues the call and returns at once, so the caller never waits for
            // drawing, and the chart-bound collections are only changed on the plotter's
            // dispatcher thread. The object array carries the values in the delegate's parameter
            // order.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3 });
        }

        /// <summary>
        /// Removes points from the front while the oldest is older than RealtimeGraphWidth minutes.
        /// It stops at the first point young enough, which assumes points were appended in time
        /// order. With a width of 10, every point more than 600 seconds old is dropped. An empty
        /// collection ends the loop at once.
        /// </summary>
        private void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
        {
            while (true)
            {
                if (col.Count > 0)
                {
                    RealtimeGraphItem item = col[0];
                    // The width is in minutes, hence the times 60 against TotalSeconds.
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        col.RemoveAt(0);
                    else
                        break;
                }
                else
                    break;
            }
        }

        /// <summary>
        /// Runs on the plotter's dispatcher. It trims all three series, then adds one point to
        /// each, all stamped with the same 'now'. Any exception is logged and swallowed, so a
        /// failed update loses that sample without stopping later ones.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            DateTime now = DateTime.Now;

            try
            {
                RemoveExpiredDataInChart(rtgraph_col1);
                RemoveExpiredDataInChart(rtgraph_col2);
                RemoveExpiredDataInChart(rtgraph_col3);

                // Only the first series' last date is checked. If the clock has not moved past it
                // (same tick, or the system time set back), the whole sample is skipped, so all
                // three series keep equal dates and no point goes backward in time.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item3 = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item3.Date) return;
                }

                // The three adds use the same timestamp and order, so index i refers to the same
                // moment in every series.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
            }
            catch (Exception e)
            {
                Logging.PrintLog("DV_FanControlController_V100::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Power toggle for setting 228. It passes the current value from recent_data[28] and the
        /// bit value 0x1, and shows an error instead when no controller is attached.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // Forced defrost sends the same setting and current value but 0x100 (bit 8) in
                // place of 0x1.
                SetupChangePowerValue(228, (ushort)controller.recent_data[28], (ushort)0x1);
            }
        }

        /// <summary>
        /// Same flow as the power handler on setting 228, but passes bit value 0x100 instead of
        /// 0x1.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                SetupChangePowerValue(228, (ushort)controller.recent_data[28], (ushort)0x100);
            }
        }

        /// <summary>
        /// Resets the view by delegating to the model's Init. The chart collections are left as
        /// they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Returns true and shows a notice when the controller reports IsRunning, and false
        /// otherwise. It reads controller without a null check.
        /// </summary>
        public bool ControllerOnCantChangeValue()
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Setting 232, limits -40 to 80. Here 10 is passed alongside range text shown to one
        /// decimal, while whole-number settings such as CO₂ at 234 pass 1.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : -40.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, @"℃", 232, 10, szRange, -40, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Setting 233, humidity target, limits 0.0 to 100.0 with 10 passed, like temperature.
            string szRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, @"%", 233, 10, szRange, 0.0, 100.0);
        }

        private void btnSetupCo2_Click(object sender, RoutedEventArgs e)
        {
            // Setting 234 takes whole PPM values from 0 to 10000, so 1 is passed instead of 10.
            string szRange = string.Format("{0} : 0~10000PPM", Res2Str("range"));
            SetupControllerValue(sender, @"PPM", 234, 1, szRange, 0, 10000);
        }

        /// <summary>
        /// List settings pass a title, the current value from recent_data[Index - 200] (here
        /// recent_data[35]), the setting number, a flag and the numbered choices. This one takes
        /// its title from the button's own caption through BtnTitleReturn.
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 235;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("manual"));
            lvi.Add(1, Res2Str("auto"));
            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[Index - 200], Index, false, lvi);
        }

        private void btnSetupRepeatTimeOP_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 236;
            // Setting 236, read back from recent_data[36]. Choices 0 and 1 are the unused and used
            // labels.
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            // The title joins two resource strings instead of reading the button caption.
            SetupControllerListValue(Res2Str("air_blow") + Res2Str("repeat_run_switching_op"), controller.recent_data[Index - 200], Index, false, lvi);
        }

        private void btnSetupRepeatTime_Click(object sender, RoutedEventArgs e)
        {
            // Settings 237 and 238 both take 1 to 360 minutes, whole numbers, so 1 is passed.
            string szRange = string.Format("{0} : 1~360 {1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(sender, Res2Str("minute"), 237, 1, szRange, 1, 360);
        }

        private void btnSetupRepeatStop_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~360 {1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(sender, Res2Str("minute"), 238, 1, szRange, 1, 360);
        }

        private void btnSetupFanmovehumid_Click(object sender, RoutedEventArgs e)
        {
            // Setting 332 lies outside the 228 to 315 block but follows the same minus-200 rule,
            // reading recent_data[132].
            ushort Index = 332;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("stop2"));
            lvi.Add(1, Res2Str("run"));
            SetupControllerListValue(Res2Str("fan_operation_during_humid"), controller.recent_data[Index - 200], Index, false, lvi);
        }

        /// <summary>
        /// Builds a title from a button whose Content is a StackPanel with at least two children,
        /// the first and last both TextBlocks. Any other shape returns an empty string. The first
        /// TextBlock's text comes back with every colon removed, so a caption "Mode:" gives "Mode".
        /// </summary>
        private string BtnTitleReturn(object sender)
        {
            Button btn = sender as Button;
            if (btn == null) return "";

            StackPanel sp = btn.Content as StackPanel;
            if (sp == null) return "";
            if (sp.Children.Count < 2) return "";

            TextBlock tb1 = sp.Children[0] as TextBlock;
            TextBlock tb2 = sp.Children[sp.Children.Count - 1] as TextBlock;

            if (tb1 == null || tb2 == null) return "";

            // Replace removes every colon in the text, not just a trailing one.
            return tb1.Text.Replace(":", "");
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Cooling, heating and humidify deviations (239 to 241) share the 0.1 to 20.0 range
            // with 10 passed.
            string szRange = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            SetupControllerValue(sender, @"℃", 239, 10, szRange, 0.1, 20.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            SetupControllerValue(sender, @"℃", 240, 10, szRange, 0.1, 20.0);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0.1~20.0%", Res2Str("range"));
            SetupControllerValue(sender, @"%", 241, 10, szRange, 0.1, 20.0);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Setting 329 uses a lower limit of 1.0 instead of the 0.1 of the other deviations.
            ushort index = 329;
            string szRange = string.Format("{0} : 1.0~20.0%" , Res2Str("range"));

            SetupControllerValue(sender, @"%", index, 10, szRange, 1.0, 20.0);
        }

        private void btnSetupDehumiStopTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0.1~20.0{1}", Res2Str("range"), @"℃");
            // Single-matched form. After the limits it passes a flag, the value 0 tied to the
            // 'unused' label, and whether the current value recent_data[130] already equals that
            // 0. The lower limit passed is 0, the matched value, while the shown range starts at
            // 0.1.
            SetupControllerValue_SingleMatchedValue(sender, @"℃", 330, 10, szRange, 0, 20.0, true, 0 ,  Res2Str("unused"), controller.recent_data[130] == 0);
        }

        private void btnSetupCo2Deviation_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~300PPM", Res2Str("range"));
            // Setting 242 takes whole PPM values from 1 to 300, so 1 is passed.
            SetupControllerValue(sender, @"PPM", 242, 1, szRange, 1, 300);
        }

        private void btnSetupbtnSetupNightModeEnable_Click(object sender, RoutedEventArgs e)
        {
            // Setting 243, read from recent_data[43]. The title is the button caption, and choices
            // 0 and 1 are unused and used.
            ushort Index = 243;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[Index - 200], Index, false, lvi);
        }

        private void btnSetupbtnSetupNightModeTemp_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            // Night-mode temperature (244) allows -20.0 to 80.0, a narrower low end than the -40.0
            // of the day target at 232.
            SetupControllerValue(sender, @"℃", 244, 10, szRange, -20, 80);
        }

        private void btnSetupbtnSetupNightModeHumid_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, @"%", 245, 10, szRange, 0.0, 100.0);
        }

        private void btnSetupbtnSetupNightModeStart_Click(object sender, RoutedEventArgs e)
        {
            // Night start takes hours 0 to 23 and night stop (247) takes 1 to 24, both whole
            // numbers with 1 passed.
            string szRange = string.Format("{0} : 0~23 {1}", Res2Str("range"), Res2Str("hour"));
            SetupControllerValue(sender, Res2Str("hour"), 246, 1, szRange, 0, 23);
        }

        private void btnSetupbtnSetupNightModeStop_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~24 {1}", Res2Str("range"), Res2Str("hour"));
            SetupControllerValue(sender, Res2Str("hour"), 247, 1, szRange, 1, 24);
        }

        private void btnSetupFanMode_Click(object sender, RoutedEventArgs e)
        {
            // Three fan modes, values 0 to 2. The current value comes from recent_data[48].
            ushort Index = 248;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("cooling_mode"));
            lvi.Add(1, Res2Str("heating_mode"));
            lvi.Add(2, Res2Str("constant_temp_mode"));
            SetupControllerListValue(Res2Str("fan") + Res2Str("set_mode"), controller.recent_data[Index - 200], Index, false, lvi);
        }

        private void btnSetupFanMin_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~100%", Res2Str("range"));
            // 00 is the integer 0. Settings 249 to 252 all take whole percentages 0 to 100.
            SetupControllerValue(sender, "%", 249, 1, szRange, 00, 100);
        }

        private void btnSetupFanMax_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 250, 1, szRange, 00, 100);
        }

        private void btnSetupFanNightMin_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 251, 1, szRange, 00, 100);
        }

        private void btnSetupFanNightMax_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 252, 1, szRange, 00, 100);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Setting 253. The read index 53 is written as a literal but follows the minus-200
            // rule. As in the other delay handlers up to 258, 0 is tied to 'unused' and is also
            // the lower limit, while the text shows 1 to 250 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 256, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 257, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 258, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupDrivechoice_Click(object sender, RoutedEventArgs e)
        {
            // Setting 333, read from recent_data[133]. Choices 0 and 1 are the individual and
            // group operation labels.
            ushort Index = 333;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("indivisual_operation"));
            lvi.Add(1, Res2Str("group_operation"));
            SetupControllerListValue(Res2Str("operation_select"), controller.recent_data[Index - 200], Index, false, lvi);
        }

        private void btnSetupDrivegroup_Click(object sender, RoutedEventArgs e)
        {
            // Setting 334 offers three group choices, 0 to 2, with 0 covering both groups.
            ushort Index = 334;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("group_1_ 2"));
            lvi.Add(1, Res2Str("group1"));
            lvi.Add(2, Res2Str("group2"));
            SetupControllerListValue(Res2Str("operation_group"), controller.recent_data[Index - 200], Index, false, lvi);
        }

        private void btnSetupFanChoice_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 335;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            // Fan choice labels are fixed strings. Value 0 selects both fans, 1 and 2 a single
            // fan.
            lvi.Add(0, "FAN1,2");
            lvi.Add(1, "FAN1");
            lvi.Add(2, "FAN2");
            SetupControllerListValue(Res2Str("fan_select"), controller.recent_data[Index - 200], Index, false, lvi);
        }

        private void btnSetupCompSel_Click(object sender, RoutedEventArgs e)
        {
            // Choice 3 lists both compressors, the sum of the single-compressor values 1 and 2.
            // From here the flag passed is true, as for the heater, defrost, dehumidify, AO and
            // schedule lists; the list handlers above pass false.
            ushort Index = 259;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();

            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, @"Comp1");
            lvi.Add(2, @"Comp2");
            lvi.Add(3, @"Comp1 , Comp2");

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[Index - 200], Index, true, lvi);
        }

        private void btnSetupCompSW_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 260;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();

            // Setting 260 offers two switching orders, 0 and 1, with fixed labels.
            lvi.Add(0, @"FIFO");
            lvi.Add(1, @"Trandem");

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[Index - 200], Index, true, lvi);
        }

        private void btnSetupHeatingSel_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 261;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();

            // Heater selection mirrors the compressor one: 0 unused, 1 and 2 single heaters, 3
            // both.
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, @"RH1");
            lvi.Add(2, @"RH2");
            lvi.Add(3, @"RH1 , RH2");

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[Index - 200], Index, true, lvi);
        }

        private void btnSetupHeatingSW_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 262;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();

            // Setting 262 offers the same two switching labels as 260.
            lvi.Add(0, @"FIFO");
            lvi.Add(1, @"Trandem");

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[Index - 200], Index, true, lvi);
        }

        private void btnSetupEnableHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 263;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            // Settings 263 and 264 both offer unused and used, read from recent_data[63] and
            // recent_data[64].
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[Index - 200], Index, false, lvi);
        }

        private void btnSetupHumiInCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 264;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[Index - 200], Index, false, lvi);
        }

        private void btnSetupEnableDeHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 331;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            // Here sender itself is passed in place of a title string, so the call resolves to an
            // overload that takes the button.
            SetupControllerListValue(sender, controller.recent_data[Index - 200], Index, true, lvi);
        }

        private void btnSetupDefrosting_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 265;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();

            // Setting 265 offers three defrost triggers, 0 to 2.
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("cycle"));
            lvi.Add(2, Res2Str("comp_run_time"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[Index - 200], Index, true, lvi);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 266;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();

            // Setting 266 offers three defrost methods, 0 to 2.
            lvi.Add(0, Res2Str("natural"));
            lvi.Add(1, Res2Str("heater"));
            lvi.Add(2, Res2Str("mix"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[Index - 200], Index, true, lvi);
        }

        private void btnSetupDefrostStartTime_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~24 {1}", Res2Str("range"), Res2Str("hour"));
            // Goes through ParameterSetupControllerValue instead of SetupControllerValue, with the
            // same argument layout: setting 267, 1 to 24 hours.
            ParameterSetupControllerValue(sender, Res2Str("hour"), 267, 1, szRange, 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~200 {1}", Res2Str("range"), Res2Str("minute"));
            // Setting 268 takes whole minutes from 1 to 200.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 268, 1, szRange, 1, 200);
        }

        private void btnSetupDefrostAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            // Settings 269 and 270 allow up to 360 seconds. 0 is matched to 'unused' and read from
            // recent_data[69] and recent_data[70].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 269, 1, szRange, 0, 360, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        private void btnSetupDefrostCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 270, 1, szRange, 0, 360, true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        private void btnSetupDefrostHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~240 {1}", Res2Str("range"), Res2Str("minute"));
            // Setting 271 takes whole minutes from 1 to 240.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 271, 1, szRange, 1, 240);
        }

        /// <summary>
        /// Contact polarity for one bit of setting 272. Index is the bit value (1 for FAN OCR1),
        /// and getMaskValue gives its complement, 0xFFFE. The labels offered are N.C and N.O. Bits
        /// run FAN1 1, Comp1 2, LP1 4, HP1 8, then the second units at 16, 32, 64, 128.
        /// </summary>
        private void btnSetupContctInputFan1_Click(object sender, RoutedEventArgs e)
        {
            uint Index = 1;

            SettingParameterBitValue(@"FAN OCR1", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        private void btnSetupContctInputFan2_Click(object sender, RoutedEventArgs e)
        {
            uint Index = 16;

            // FAN2 is bit value 16, so the mask is 16 ^ 0xFFFF = 0xFFEF.
            SettingParameterBitValue(@"FAN OCR2", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        private void btnSetupContctInputComp1_Click(object sender, RoutedEventArgs e)
        {
            uint Index = 2;

            SettingParameterBitValue(@"Comp1 OCR", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        private void btnSetupContctInputComp2_Click(object sender, RoutedEventArgs e)
        {
            uint Index = 32;

            SettingParameterBitValue(@"Comp2 OCR", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        private void btnSetupContctInputLP1_Click(object sender, RoutedEventArgs e)
        {
            uint Index = 4;

            SettingParameterBitValue(@"LP1", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        private void btnSetupContctInputLP2_Click(object sender, RoutedEventArgs e)
        {
            uint Index = 64;

            SettingParameterBitValue(@"LP2", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        private void btnSetupContctInputHP1_Click(object sender, RoutedEventArgs e)
        {
            uint Index = 8;

            SettingParameterBitValue(@"HP1", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        private void btnSetupContctInputHP2_Click(object sender, RoutedEventArgs e)
        {
            uint Index = 128;

            SettingParameterBitValue(@"HP2", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        private void btnSetupContctInputRemote_Click(object sender, RoutedEventArgs e)
        {
            // Bits 8 to 12 carry Remote, Door, RPS, SC and Sh. Here 1 << 8 = 256 gives mask
            // 0xFEFF.
            uint Index = (uint)(1 << 8);

            SettingParameterBitValue(@"Remote", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        private void btnSetupContctInputDoor_Click(object sender, RoutedEventArgs e)
        {
            uint Index = (uint)(1 << 9);

            SettingParameterBitValue(@"Door", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        private void btnSetupContctInputRPS_Click(object sender, RoutedEventArgs e)
        {
            uint Index = (uint)(1 << 10);

            SettingParameterBitValue(@"RPS", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        private void btnSetupContctInputSC_Click(object sender, RoutedEventArgs e)
        {
            uint Index = (uint)(1 << 11);

            SettingParameterBitValue(@"SC", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        private void btnSetupContctInputSH_Click(object sender, RoutedEventArgs e)
        {
            uint Index = (uint)(1 << 12);

            SettingParameterBitValue(@"Sh", 272, (ushort)Index, (ushort)getMaskValue((int)Index), @"N.C", @"N.O");
        }

        /// <summary>
        /// XOR with 0xFFFF flips the low 16 bits, giving a mask that keeps every bit except the
        /// chosen one: 4 becomes 0xFFFB. Inputs of 0x10000 or more keep their high bits, and the
        /// callers' ushort cast drops them.
        /// </summary>
        private int getMaskValue(int value) { return value ^ 0xFFFF; }

        private void btnSetupContctInputFan1Time_Click(object sender, RoutedEventArgs e)
        {
            // Contact delay settings 273 to 285 run FAN1, Comp1, LP1, HP1 (273 to 276), then FAN2,
            // Comp2, LP2, HP2 (277 to 280), then Remote, Door, RPS, SC, Sh. 0 is tied to 'unused'
            // and compared with recent_data[Index - 200].
            ushort Index = 273;
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupContctInputFan2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 277;
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupContctInputComp1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 274;
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupContctInputComp2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 278;
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupContctInputLP1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 275;
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupContctInputLP2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 279;
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupContctInputHP1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 276;
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupContctInputHP2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 280;
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupContctInputRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 281;
            string szRange = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));
            // Remote's delay allows up to 600 seconds, where the other contact delays stop at 250.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupContctInputDoorTime_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 282;
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupContctInputRPSTime_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 283;
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupContctInputSCTime_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 284;
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupContctInputSHTime_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 285;
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), Index, 1, szRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 286;
            string szRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            // The value -201 tied to 'unused' lies below the -20.0 lower limit. The flag compares
            // recent_data[86] with that same -201.
            SetupControllerValue_SingleMatchedValue(sender, "℃", Index, 10, szRange, -20.0, 80.0, true, -201, Res2Str("unused"), controller.recent_data[Index - 200] == -201);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 287;
            string szRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", Index, 10, szRange, -20.0, 80.0, true, -201, Res2Str("unused"), controller.recent_data[Index - 200] == -201);
        }

        private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 288;
            string szRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            // The humidity alarms (288 and 289) use -1 as the value tied to 'unused'.
            SetupControllerValue_SingleMatchedValue(sender, "%", Index, 10, szRange, 0.0, 100.0, true, -1, Res2Str("unused"), controller.recent_data[Index - 200] == -1);
        }

        private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 289;
            string szRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", Index, 10, szRange, 0.0, 100.0, true, -1, Res2Str("unused"), controller.recent_data[Index - 200] == -1);
        }

        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 290;
            string szRange = string.Format("{0} : 1~20{1}", Res2Str("range"), Res2Str("count"));
            // The LP count takes 1 to 20 with 1 as the lower limit, while 0 is the value tied to
            // 'unused'.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), Index, 1, szRange, 1, 20, true, 0, Res2Str("unused"), controller.recent_data[Index - 200] == 0);
        }

        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 292;
            string szRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            // Calibration offsets 292 and 293 allow -20.0 to 20.0 with 10 passed. The CO₂ offset
            // at 294 takes whole PPM from -200 to 200.
            ParameterSetupControllerValue(sender, "℃", Index, 10, szRange, -20, 20);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 293;
            string szRange = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", Index, 10, szRange, -20, 20);
        }

        private void btnSetupCO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 294;
            string szRange = string.Format("{0} : -200~200PPM", Res2Str("range"));
            ParameterSetupControllerValue(sender, "PPM", Index, 1, szRange, -200, 200);
        }

        private void btnSetupEnableMonitorSen1_Click(object sender, RoutedEventArgs e)
        {
            // Setting 291 holds one enable bit per monitoring sensor: values 1, 2, 4 with masks
            // 0xFFFE, 0xFFFD, 0xFFFB. These literals equal what getMaskValue returns for the same
            // bits.
            SettingParameterBitValue(Res2Str("monitoring_temper_sensor1"), 291, (ushort)1, (ushort)0xFFFE, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupEnableMonitorSen2_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(Res2Str("monitoring_temper_sensor2"), 291, (ushort)2, (ushort)0xFFFD, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupEnableMonitorSen3_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(Res2Str("monitoring_temper_sensor3"), 291, (ushort)4, (ushort)0xFFFB, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupMonitorSenCal1_Click(object sender, RoutedEventArgs e)
        {
            // Sensor offsets 295 to 297 share the -20.0 to 20.0 range of the main temperature
            // offset.
            ushort Index = 295;
            string szRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", Index, 10, szRange, -20, 20);
        }

        private void btnSetupMonitorSenCal2_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 296;
            string szRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", Index, 10, szRange, -20, 20);
        }

        private void btnSetupMonitorSenCal3_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 297;
            string szRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", Index, 10, szRange, -20, 20);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // Settings 299 to 302 each pick one of the same eight sources, 0 to 7, for one analog
            // output. The current value comes from recent_data[99] to recent_data[102].
            ushort Index = 299;

            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();

            lvi.Add(0, Res2Str("cooling"));
            lvi.Add(1, Res2Str("heating"));
            lvi.Add(2, Res2Str("humidify"));
            lvi.Add(3, @"CO₂");
            lvi.Add(4, Res2Str("fan_rate"));
            lvi.Add(5, Res2Str("temper"));
            lvi.Add(6, Res2Str("humi"));
            lvi.Add(7, Res2Str("co2_status"));

            SetupControllerListValue(@"AO1" + Res2Str("choice"), controller.recent_data[Index - 200], Index, true, lvi);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 300;

            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();

            lvi.Add(0, Res2Str("cooling"));
            lvi.Add(1, Res2Str("heating"));
            lvi.Add(2, Res2Str("humidify"));
            lvi.Add(3, @"CO₂");
            lvi.Add(4, Res2Str("fan_rate"));
            lvi.Add(5, Res2Str("temper"));
            lvi.Add(6, Res2Str("humi"));
            lvi.Add(7, Res2Str("co2_status"));

            SetupControllerListValue(@"AO2" + Res2Str("choice"), controller.recent_data[Index - 200], Index, true, lvi);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 301;

            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("cooling"));
            lvi.Add(1, Res2Str("heating"));
            lvi.Add(2, Res2Str("humidify"));
            lvi.Add(3, @"CO₂");
            lvi.Add(4, Res2Str("fan_rate"));
            lvi.Add(5, Res2Str("temper"));
            lvi.Add(6, Res2Str("humi"));
            lvi.Add(7, Res2Str("co2_status"));

            SetupControllerListValue(@"AO3" + Res2Str("choice"), controller.recent_data[Index - 200], Index, true, lvi);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 302;

            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("cooling"));
            lvi.Add(1, Res2Str("heating"));
            lvi.Add(2, Res2Str("humidify"));
            lvi.Add(3, @"CO₂");
            lvi.Add(4, Res2Str("fan_rate"));
            lvi.Add(5, Res2Str("temper"));
            lvi.Add(6, Res2Str("humi"));
            lvi.Add(7, Res2Str("co2_status"));

            SetupControllerListValue(@"AO4" + Res2Str("choice"), controller.recent_data[Index - 200], Index, true, lvi);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // Output corrections 304 to 307 take whole percentages from -20 to 20.
            ushort Index = 304;
            string szRange = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", Index, 1, szRange, -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 305;
            string szRange = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", Index, 1, szRange, -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 306;
            string szRange = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", Index, 1, szRange, -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 307;
            string szRange = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", Index, 1, szRange, -20, 20);
        }

        private void btnSetupAO1Direction_Click(object sender, RoutedEventArgs e)
        {
            // Setting 303 holds one direction bit per analog output: values 1, 2, 4, 8 with masks
            // 0xFFFE, 0xFFFD, 0xFFFB, 0xFFF7.
            SettingParameterBitValue(Res2Str("ao1_direction"), 303, (ushort)1, (ushort)0xFFFE, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupAO2Direction_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(Res2Str("ao2_direction"), 303, (ushort)2, (ushort)0xFFFD, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupAO3Direction_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(Res2Str("ao3_direction"), 303, (ushort)4, (ushort)0xFFFB, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupAO4Direction_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(Res2Str("ao4_direction"), 303, (ushort)8, (ushort)0xFFF7, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 308;
            string szRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            // Settings 308 and 309 pass 1 with limits 0 to 100.
            ParameterSetupControllerValue(sender, "%", Index, 1, szRange, 0, 100);
        }

        private void btnSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 309;
            string szRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", Index, 1, szRange, 0, 100);
        }

        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 310;
            string szRange = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            // Record limits 310 to 313 pass 10 for temperature (-50.0 to 100.0) and humidity (0.0
            // to 100.0). The CO₂ limits 314 and 315 pass 1 for 0 to 10000 PPM.
            ParameterSetupControllerValue(sender, "℃", Index, 10, szRange, -50, 100);
        }

        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 311;
            string szRange = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", Index, 10, szRange, -50, 100);
        }

        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 312;
            string szRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", Index, 10, szRange, 0, 100);
        }

        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 313;
            string szRange = string.Format("{0} : 0.0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", Index, 10, szRange, 0, 100);
        }

        private void btnSetupRecordCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 314;
            string szRange = string.Format("{0} : 0~10000PPM", Res2Str("range"));
            ParameterSetupControllerValue(sender, "PPM", Index, 1, szRange, 0, 10000);
        }

        private void btnSetupRecordCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort Index = 315;
            string szRange = string.Format("{0} : 0~10000PPM", Res2Str("range"));
            ParameterSetupControllerValue(sender, "PPM", Index, 1, szRange, 0, 10000);
        }

        private void btnSetupScheduleused_Click(object sender, RoutedEventArgs e)
        {
            // Setting 336, read from recent_data[136], turns schedule use on or off. The schedule
            // itself is edited in the window opened by btnScheduleSetting_Click.
            ushort Index = 336;
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("use_schedule"), controller.recent_data[Index - 200], Index, true, lvi);
        }

        /// <summary>
        /// Opens the schedule window modally, owned by the main window so it stays above it, and
        /// hands it this view's controller. The handler blocks until the window closes.
        /// </summary>
        private void btnScheduleSetting_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.MushrommStorage_V230.SetupWnd_MushrommStorage_V230 setupwindow = new XProtocol.SetupWindows.MushrommStorage_V230.SetupWnd_MushrommStorage_V230();

            setupwindow.Owner = Application.Current.MainWindow;
            setupwindow.controller = controller;

            setupwindow.ShowDialog();
        }
    }
}
