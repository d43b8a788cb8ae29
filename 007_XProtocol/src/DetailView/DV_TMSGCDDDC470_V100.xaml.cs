/*
 * Shows one controller's data in a WPF detail view and writes setup values back to the controller.
 * On each data frame, UpdateUI passes the raw bytes to the XAML-declared model and, for NORMAL
 * users, hides every tab after the first on the first frame. It then queues ten model readings
 * onto the plotter's dispatcher, where UpdateRealtimeGraphCall drops points older than the
 * configured graph width and appends one timestamped point per series. The click handlers pass a
 * register address, scale, range text and limits to base-class setup helpers, mostly reading the
 * current value from controller.recent_data at the address minus 200. The two schedule handlers
 * fill a ScheduleWndForHVAC from the model and, on confirmation, write only the hour registers
 * that differ from the controller's latest bytes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using Common;
using XProtocol.DetailView.Models;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.Charts;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TMSGCDDDC470_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TMSGCDDDC470_V100 : BaseDetailView
    {
        /* Properties */
        private DetailView.Models.DV_TMSGCDDDC470_V100Model model;

        /* RealtimeGraph (타입과 관련없이 공통으로 사용) */
        private Color[] rt_colors = null;
        /// <summary>
        /// One collection per plotted line, in legend order: series 1 to 3 and 4 to 6 are labelled
        /// as the two tank groups, 7 to 10 as the heat pump in/out lines. Init wraps each
        /// collection itself in a data source, so adding or removing items later changes what the
        /// chart draws. Series 1 also serves as the timestamp reference for the duplicate check in
        /// UpdateRealtimeGraphCall.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col9 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col10 = null;

        /// <summary>
        /// Becomes true once the tab hiding for NORMAL users has run, so later frames skip it. For
        /// any other authority it stays false, and the check is simply repeated on each frame
        /// without effect.
        /// </summary>
        private bool bCheckUserAuth = false;

        /* Constructors */
        public DV_TMSGCDDDC470_V100()
        {
            // InitializeComponent must run before Init, because Init reads the model from
            // Resources and uses realtimePlotter and dateAxis, which exist only after the XAML is
            // loaded.
            InitializeComponent();
            // This constructor does not assign controller, so Init leaves the model's controller
            // name unset.
            Init();
        }

        // AnyDAQControlSystem에서 사용 할 Constructor
        public DV_TMSGCDDDC470_V100(Controller ctrl, string controllerName) : base()
        {
            InitializeComponent();
            // Assigned before Init so that Init can copy controller.Name into the model.
            controller = ctrl;

            Init();
        }

        /* Common Methods */
        private void Init()
        {
            // The model is the instance declared in the XAML resources under the key "model", so
            // bindings in the view and this code share one object. If the resource were another
            // type, the as-cast would give null and the next uses of model would throw.
            model = Resources["model"] as DetailView.Models.DV_TMSGCDDDC470_V100Model;

            if(controller != null)
                model.ControllerName = controller.Name;

            /* 그래프에서 사용 할 선들에 대한 색 설정 */
            rt_colors = new Color[13];
            // Series n (from 1) is drawn with rt_colors[n-1].
            rt_colors[0] = Color.FromRgb(247, 219, 2);
            rt_colors[1] = Color.FromRgb(195, 0, 16);
            rt_colors[2] = Color.FromRgb(146, 0, 51);
            rt_colors[3] = Color.FromRgb(47, 79, 126);
            rt_colors[4] = Color.FromRgb(37, 124, 123);
            rt_colors[5] = Color.FromRgb(76, 103, 13);
            rt_colors[6] = Color.FromRgb(42, 59, 53);
            rt_colors[7] = Color.FromRgb(130, 112, 38);
            rt_colors[8] = Color.FromRgb(173, 108, 7);
            rt_colors[9] = Color.FromRgb(99, 46, 38);
            rt_colors[10] = Color.FromRgb(170, 175, 168);
            rt_colors[11] = Color.FromRgb(38, 34, 34);
            rt_colors[12] = Color.FromRgb(215, 34, 130);


            /* RealTime Graph Source 생성 */
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col10 = new ObservableCollection<RealtimeGraphItem>();

            // Each line gets a data source over its collection, a colour, thickness 2 and a legend
            // label built from a localized resource string plus a suffix. The order of these calls
            // must match the argument order of UpdateRealtimeGraph, because value1 goes to
            // rtgraph_col1 and so on.
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col1), rt_colors[0], 2, Res2Str("hot_water_tank") + "1");
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col2), rt_colors[1], 2, Res2Str("hot_water_tank") + "2");
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col3), rt_colors[2], 2, Res2Str("hot_water_tank") + "3");
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col4), rt_colors[3], 2, Res2Str("cold_water_tank") + "1");
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col5), rt_colors[4], 2, Res2Str("cold_water_tank") + "2");
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col6), rt_colors[5], 2, Res2Str("cold_water_tank") + "3");
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col7), rt_colors[6], 2, Res2Str("heatpump_hot_water") + " In");
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col8), rt_colors[7], 2, Res2Str("heatpump_hot_water") + " Out");
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col9), rt_colors[8], 2, Res2Str("heatpump_cold_water") + " In");
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col10), rt_colors[9], 2, Res2Str("heatpump_cold_water") + " Out");

            // Puts the legend at the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a collection in a DynamicDataDisplay data source. The source stores the mapping
        /// lambdas and applies them to each item when the chart reads the points.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the item's Date converted through the same dateAxis the chart displays, so the
            // points line up with its time ticks.
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            // Y is the stored reading, plotted unchanged.
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /* Override Methods */
        public override void UpdateUI(byte[] data)
        {
            // The model must parse the new bytes first, because the values passed to the graph
            // below are read from its properties.
            model.Update(data);

            // For NORMAL users, this block hides every tab except the first one, on the first
            // frame only.
            if (!bCheckUserAuth && OwnerAuthority == UserAuthority.NORMAL)
            {
                // The first tab in tabControl.Items is skipped and stays visible. Every later tab
                // is passed to ShowControl with false.
                bool first = true;
                foreach (TabItem item in tabControl.Items)
                {
                    if (first)
                        first = false;
                    else
                        ShowControl(item, false);
                }

                // Set after the loop so the hiding is not repeated on later frames.
                bCheckUserAuth = true;
            }

            // Ten readings in the same order as the series created in Init. Only these model
            // properties are graphed. Other model fields reach the screen only through XAML
            // bindings.
            this.UpdateRealtimeGraph(model.D_HotWaterTank1, model.D_HotWaterTank2, model.D_HotWaterTank3, model.D_ColdWaterTank1, model.D_ColdWaterTank2, model.D_ColdWaterTank3, model.D_HeatpumpHotWaterIn, model.D_HeatpumpHotWaterOut, model.D_HeatpumpColdWaterIn, model.D_HeatpumpColdWaterOut);
        }

        /// <summary>
        /// Dispatcher.BeginInvoke takes a Delegate and an object array, so a concrete delegate type
        /// with the ten double parameters is needed to route the call.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10);
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10)
        {
            // Queues the graph update on the plotter's dispatcher thread and returns without
            // waiting. The collections the chart reads are then changed only on that thread,
            // whichever thread called UpdateUI.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8, value9, value10);
        }

        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10)
        {
            // Taken once so that all ten new points share one timestamp. The trimming loops below
            // read DateTime.Now again on each check.
            DateTime curr = DateTime.Now;

            //X축의 시간 설정에 따라 설정된 시간까지만 그래프 표시
            try
            {
                RealtimeGraphItem temp;
                // Points are appended in time order, so the oldest is at index 0. This loop
                // removes from the front while that point is older than RealtimeGraphWidth
                // minutes, and stops at the first one still inside the window. Example: a width of
                // 10 gives 600 seconds. A point 601 seconds old is removed, and one 599 seconds
                // old ends the loop.
                while (rtgraph_col1.Count > 0)
                {
                    temp = rtgraph_col1[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // Same front trimming for series 2.
                while (rtgraph_col2.Count > 0)
                {
                    temp = rtgraph_col2[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                // Same front trimming for series 3.
                while (rtgraph_col3.Count > 0)
                {
                    temp = rtgraph_col3[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                // Same trimming for series 4. The window value is read from the singleton manager
                // on every check, so a change to the graph width applies on the next update.
                while (rtgraph_col4.Count > 0)
                {
                    temp = rtgraph_col4[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                // Same front trimming for series 5.
                while (rtgraph_col5.Count > 0)
                {
                    temp = rtgraph_col5[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                // Same front trimming for series 6.
                while (rtgraph_col6.Count > 0)
                {
                    temp = rtgraph_col6[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }

                // Same front trimming for series 7.
                while (rtgraph_col7.Count > 0)
                {
                    temp = rtgraph_col7[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }
                // Same front trimming for series 8.
                while (rtgraph_col8.Count > 0)
                {
                    temp = rtgraph_col8[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }
                // Same front trimming for series 9.
                while (rtgraph_col9.Count > 0)
                {
                    temp = rtgraph_col9[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col9.RemoveAt(0);
                    else
                        break;
                }
                // Same front trimming for series 10.
                while (rtgraph_col10.Count > 0)
                {
                    temp = rtgraph_col10[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col10.RemoveAt(0);
                    else
                        break;
                }


                //그래프 라인 갱신
                if (rtgraph_col1.Count > 0)
                {
                    // If series 1 already ends at or after curr, no point is added to any series.
                    // This keeps timestamps strictly increasing when two queued updates read the
                    // same clock value. Checking only series 1 is enough because the ten Add calls
                    // below always run together with one shared timestamp.
                    temp = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curr <= temp.Date)
                        return;
                }

                // Appends value1 to value10 to series 1 to 10 with the same time, so every series
                // gains exactly one point per accepted update.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = curr, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = curr, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = curr, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = curr, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = curr, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = curr, Rate = value6 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = curr, Rate = value7 });
                rtgraph_col8.Add(new RealtimeGraphItem() { Date = curr, Rate = value8 });
                rtgraph_col9.Add(new RealtimeGraphItem() { Date = curr, Rate = value9 });
                rtgraph_col10.Add(new RealtimeGraphItem() { Date = curr, Rate = value10 });
            }
            catch (Exception e)
            {
                // Because this runs from the dispatcher queue, an exception is logged with its
                // message and stack trace instead of being thrown out of the queued call. Points
                // already added before the failure stay in place.
                Logging.PrintLog("DV_TMSGCDDDC470_V100::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Power click. With no controller, it shows a localized error box and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only the power handler checks controller for null. The other handlers below use
            // controller directly.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else
                SetupChangePowerValue(264, (ushort)controller.recent_data[64], 1);
        }

        /// <summary>
        /// Operation mode choice: list value 0 is labelled cooling and 1 heating. The current value
        /// from recent_data[69] is passed so the helper can show it for address 269.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            // Maps list values to localized labels for the selection dialog.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));

            // The false argument is forwarded unchanged to the base-class helper.
            SetupControllerListValue(sender, controller.recent_data[69], 269, false, items);
        }

        /// <summary>
        /// Heat storage mode for address 270: 0 is labelled auto and 1 hybrid. The current value is
        /// read from recent_data[70].
        /// </summary>
        private void btnSetupHeatStorageMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("hybrid"));

            // Same list-value helper as the operation mode, using the address-minus-200 offset.
            SetupControllerListValue(sender, controller.recent_data[70], 270, false, items);
        }

        private void btnSetupHotWaterHeatStorage_Click(object sender, RoutedEventArgs e)
        {
            // Hot water heat storage temperature at address 271, limited to -40 to 80 ℃. Every
            // one-decimal ℃ range in this file passes 10 as the scale argument, while whole-unit
            // ranges such as minutes and seconds pass 1.
            SetupControllerValue(sender, "℃", 271, 10, Range2Str("-40.0~80.0", "℃"), -40, 80);
        }


        private void btnSetupHotWaterHeatStorageDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation for the value at 271, stored at 272, limited to 0.1 to 40 ℃ with the same
            // scale of 10.
            SetupControllerValue(sender, "℃", 272, 10, Range2Str("0.1~40.0", "℃"), 0.1, 40);
        }

        private void btnSetupColdWaterHeatStorage_Click(object sender, RoutedEventArgs e)
        {
            // Cold water heat storage temperature at 273, with the same -40 to 80 ℃ limits as 271.
            SetupControllerValue(sender, "℃", 273, 10, Range2Str("-40.0~80.0", "℃"), -40, 80);
        }

        private void btnSetupColdWaterHeatStorageDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation for 273, stored at 274, limited to 0.1 to 40 ℃.
            SetupControllerValue(sender, "℃", 274, 10, Range2Str("0.1~40.0", "℃"), 0.1, 40);
        }

        private void btnSetupManualFloorHeatDissipation_Click(object sender, RoutedEventArgs e)
        {
            // Address 275 holds one flag per output, each labelled run or stop2. The masks are 0x2
            // floor, 0x4 hot water, 0x8 recirculation, 0x10 HP1, 0x20 HP2, 0x80 solar 1 and 0x100
            // solar 2. This handler passes 2 as both the mask and the set value, so only bit 1 is
            // toggled.
            SettingBitValue2(sender, 275, 2, 2, Res2Str("run"), Res2Str("stop2"));
        }

        private void btnSetupManualHP1_Click(object sender, RoutedEventArgs e)
        {
            // Bit 0x10 of address 275, for the first heat pump.
            SettingBitValue2(sender, 275, 0x10, 0x10, Res2Str("run"), Res2Str("stop2"));
        }

        private void btnSetupManualHP2_Click(object sender, RoutedEventArgs e)
        {
            // Bit 0x20 of address 275, for the second heat pump.
            SettingBitValue2(sender, 275, 0x20, 0x20, Res2Str("run"), Res2Str("stop2"));
        }

        private void btnSetupManualSolar1_Click(object sender, RoutedEventArgs e)
        {
            // Bit 0x80 of address 275. Bit 0x40 is not used by any handler in this file.
            SettingBitValue2(sender, 275, 0x80, 0x80, Res2Str("run"), Res2Str("stop2"));
        }

        private void btnSetupManualSolar2_Click(object sender, RoutedEventArgs e)
        {
            // Bit 0x100 of address 275. This is above the low byte, so the register is treated as
            // a full 16-bit word.
            SettingBitValue2(sender, 275, 0x100, 0x100, Res2Str("run"), Res2Str("stop2"));
        }


        private void btnSetupFCUHeatDissipation_Click(object sender, RoutedEventArgs e)
        {
            // Address 276 holds the auto/manual selections: bit 1 FCU, 2 floor, 4 HP remote, 8
            // solar heat storage, 16 solar heat 1 and 32 solar heat 2. This sets bit 1.
            SettingBitValue2(sender, 276, 1, 1, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnSetupFloorHeatDissipation_Click(object sender, RoutedEventArgs e)
        {
            // Bit 2 of address 276, floor heat dissipation auto/manual.
            SettingBitValue2(sender, 276, 2, 2, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnSetupHotWaterHeatDissipation_Click(object sender, RoutedEventArgs e)
        {
            // Bit 4 of the run/stop register 275, not of 276, even though it sits among the 276
            // handlers.
            SettingBitValue2(sender, 275, 4, 4, Res2Str("run"), Res2Str("stop2"));
        }

        private void btnSetupRecirculationHeatDissipation_Click(object sender, RoutedEventArgs e)
        {
            // Bit 8 of the run/stop register 275.
            SettingBitValue2(sender, 275, 8, 8, Res2Str("run"), Res2Str("stop2"));
        }

        private void btnSetupHPRemote_Click(object sender, RoutedEventArgs e)
        {
            // Bit 4 of address 276.
            SettingBitValue2(sender, 276, 4, 4, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnSetupSolarHeatStorage_Click(object sender, RoutedEventArgs e)
        {
            // Bit 8 of address 276.
            SettingBitValue2(sender, 276, 8, 8, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnSetupSolarHeat1_Click(object sender, RoutedEventArgs e)
        {
            // Bit 16 (0x10) of address 276.
            SettingBitValue2(sender, 276, 16, 16, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnSetupSolarHeat2_Click(object sender, RoutedEventArgs e)
        {
            // Bit 32 (0x20) of address 276.
            SettingBitValue2(sender, 276, 32, 32, Res2Str("auto"), Res2Str("manual"));
        }


        private void btnSetupHPRemoteDelay_Click(object sender, RoutedEventArgs e)
        {
            // HP remote delay at 277, whole minutes from 1 to 60, so the scale argument is 1.
            SetupControllerValue(sender, Res2Str("minute"), 277, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }


        private void btnSetupSolarHeat1Temp_Click(object sender, RoutedEventArgs e)
        {
            // Solar heat 1 temperature at 278, -40 to 80 ℃ with scale 10.
            SetupControllerValue(sender, "℃", 278, 10, Range2Str("-40.0~80.0", "℃"), -40, 80);
        }

        private void btnSetupSolarHeat1TempDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation for 278, stored at 279, 0.1 to 40 ℃.
            SetupControllerValue(sender, "℃", 279, 10, Range2Str("0.1~40.0", "℃"), 0.1, 40);
        }

        private void btnSetupSolarHeat2Temp_Click(object sender, RoutedEventArgs e)
        {
            // Solar heat 2 temperature at 280, with the same limits as 278.
            SetupControllerValue(sender, "℃", 280, 10, Range2Str("-40.0~80.0", "℃"), -40, 80);
        }

        private void btnSetupSolarHeat2TempDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation for 280, stored at 281, 0.1 to 40 ℃.
            SetupControllerValue(sender, "℃", 281, 10, Range2Str("0.1~40.0", "℃"), 0.1, 40);
        }


        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Outage recovery time at 283, whole seconds from 1 to 250. The current value is read
            // from recent_data[283 - 200], which is recent_data[83].
            ushort nAddress = (ushort)283;
            double minOffValue = 1, maxOffValue = 250;
            string szUnit = Res2Str("sec");
            // Builds the range text from the localized "range" label, the two limits and the unit,
            // for example "<range>:1~250<sec>". Unlike the Range2Str calls above, the limits come
            // from the variables, so changing them updates the text too.
            string szRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minOffValue, maxOffValue, szUnit);
            // Together with the range, it passes 0 and the localized "unused" label. The last
            // argument is true when the controller currently holds 0 at this address.
            SetupControllerValue_SingleMatchedValue(sender, szUnit, nAddress, 1, szRange, minOffValue, maxOffValue, true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay at 284, with the same 1 to 250 second range and the same 0/"unused"
            // handling as 283.
            ushort nAddress = (ushort)284;
            double minOffValue = 1, maxOffValue = 250;
            string szUnit = Res2Str("sec");
            string szRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minOffValue, maxOffValue, szUnit);
            SetupControllerValue_SingleMatchedValue(sender, szUnit, nAddress, 1, szRange, minOffValue, maxOffValue, true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }


        private void btnSetupAlarmHeatingHeatStorage_Click(object sender, RoutedEventArgs e)
        {
            // Heating heat storage alarm time at 319, 1 to 600 seconds. The current-value check
            // reads recent_data[119].
            ushort nAddress = (ushort)319;
            double minOffValue = 1, maxOffValue = 600;
            string szUnit = Res2Str("sec");
            string szRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minOffValue, maxOffValue, szUnit);
            SetupControllerValue_SingleMatchedValue(sender, szUnit, nAddress, 1, szRange, minOffValue, maxOffValue, true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }

        private void btnSetupAlarmCoolingHeatStorage_Click(object sender, RoutedEventArgs e)
        {
            // Cooling heat storage alarm time at 320, same pattern with recent_data[120].
            ushort nAddress = (ushort)320;
            double minOffValue = 1, maxOffValue = 600;
            string szUnit = Res2Str("sec");
            string szRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minOffValue, maxOffValue, szUnit);
            SetupControllerValue_SingleMatchedValue(sender, szUnit, nAddress, 1, szRange, minOffValue, maxOffValue, true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }

        private void btnSetupAlarmFCUHeatDissipation_Click(object sender, RoutedEventArgs e)
        {
            // FCU heat dissipation alarm time at 321, 1 to 600 seconds.
            ushort nAddress = (ushort)321;
            double minOffValue = 1, maxOffValue = 600;
            string szUnit = Res2Str("sec");
            string szRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minOffValue, maxOffValue, szUnit);
            SetupControllerValue_SingleMatchedValue(sender, szUnit, nAddress, 1, szRange, minOffValue, maxOffValue, true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }

        private void btnSetupAlarmFloorHeatDissipation_Click(object sender, RoutedEventArgs e)
        {
            // Floor heat dissipation alarm time at 322, 1 to 600 seconds.
            ushort nAddress = (ushort)322;
            double minOffValue = 1, maxOffValue = 600;
            string szUnit = Res2Str("sec");
            string szRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minOffValue, maxOffValue, szUnit);
            SetupControllerValue_SingleMatchedValue(sender, szUnit, nAddress, 1, szRange, minOffValue, maxOffValue, true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }

        private void btnSetupAlarmHotWaterHeatDissipation_Click(object sender, RoutedEventArgs e)
        {
            // Hot water heat dissipation alarm time at 323, 1 to 600 seconds.
            ushort nAddress = (ushort)323;
            double minOffValue = 1, maxOffValue = 600;
            string szUnit = Res2Str("sec");
            string szRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minOffValue, maxOffValue, szUnit);
            SetupControllerValue_SingleMatchedValue(sender, szUnit, nAddress, 1, szRange, minOffValue, maxOffValue, true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }

        private void btnSetupAlarmRecirculationHeatDissipation_Click(object sender, RoutedEventArgs e)
        {
            // Recirculation heat dissipation alarm time at 324, 1 to 600 seconds.
            ushort nAddress = (ushort)324;
            double minOffValue = 1, maxOffValue = 600;
            string szUnit = Res2Str("sec");
            string szRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minOffValue, maxOffValue, szUnit);
            SetupControllerValue_SingleMatchedValue(sender, szUnit, nAddress, 1, szRange, minOffValue, maxOffValue, true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }

        private void btnSetupAlarmSolarHeatStorage_Click(object sender, RoutedEventArgs e)
        {
            // Solar heat storage alarm time at 325, 1 to 600 seconds.
            ushort nAddress = (ushort)325;
            double minOffValue = 1, maxOffValue = 600;
            string szUnit = Res2Str("sec");
            string szRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minOffValue, maxOffValue, szUnit);
            SetupControllerValue_SingleMatchedValue(sender, szUnit, nAddress, 1, szRange, minOffValue, maxOffValue, true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }

        private void btnSetupHotWaterTank1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets at 338 to 345 use ParameterSetupControllerValue rather than
            // SetupControllerValue. Each is limited to -20 to 20 ℃ with scale 10. This one is for
            // hot water tank 1.
            ParameterSetupControllerValue(sender, "℃", 338, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHotWaterTank2Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offset for hot water tank 2 at 339.
            ParameterSetupControllerValue(sender, "℃", 339, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHotWaterTank3Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offset for hot water tank 3 at 340.
            ParameterSetupControllerValue(sender, "℃", 340, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }


        private void btnSetupColdWaterTank1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offset for cold water tank 1 at 341.
            ParameterSetupControllerValue(sender, "℃", 341, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupColdWaterTank2Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offset for cold water tank 2 at 342.
            ParameterSetupControllerValue(sender, "℃", 342, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupColdWaterTank3Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offset for cold water tank 3 at 343.
            ParameterSetupControllerValue(sender, "℃", 343, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }


        private void btnSetupHeatpumpHotWaterInCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offset at 344. Its curve, series 7, is graphed from
            // model.D_HeatpumpHotWaterIn.
            ParameterSetupControllerValue(sender, "℃", 344, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHeatpumpHotWaterOutCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offset at 345, the last address in the calibration block.
            ParameterSetupControllerValue(sender, "℃", 345, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupFCUHeatDissipationSchedule_Click(object sender, RoutedEventArgs e)
        {
            // FCU schedule editor. The dialog is pre-filled from the model, and the combo box
            // indices are used directly as hour values in both directions. Register layout: 285
            // use flag, 286 weekday mask, 287 to 293 start hours Sunday to Saturday, and 294 to
            // 300 end hours Sunday to Saturday.
            SetupWindows.ScheduleWndForHVAC wnd = new SetupWindows.ScheduleWndForHVAC();
            wnd.Title = "FCU " + Res2Str("heat_dissipation_schedule");

            wnd.chkUseSchedule.IsChecked = model.FCUSchedule_Use;
            wnd.chkSundayUse.IsChecked = model.FCUSchedule_Use_Sunday;
            wnd.cmbSundayStartTime.SelectedIndex = model.FCUSchedule_Start_Hour_Sunday;
            wnd.cmbSundayEndTime.SelectedIndex = model.FCUSchedule_Fin_Hour_Sunday;

            wnd.chkMondayUse.IsChecked = model.FCUSchedule_Use_Monday;
            wnd.cmbMondayStartTime.SelectedIndex = model.FCUSchedule_Start_Hour_Monday;
            wnd.cmbMondayEndTime.SelectedIndex = model.FCUSchedule_Fin_Hour_Monday;

            wnd.chkTuesdayUse.IsChecked = model.FCUSchedule_Use_Tuesday;
            wnd.cmbTuesdayStartTime.SelectedIndex = model.FCUSchedule_Start_Hour_Tuesday;
            wnd.cmbTuesdayEndTime.SelectedIndex = model.FCUSchedule_Fin_Hour_Tuesday;

            wnd.chkWednsdayUse.IsChecked = model.FCUSchedule_Use_Wednesday;
            wnd.cmbWednsdayStartTime.SelectedIndex = model.FCUSchedule_Start_Hour_Wednesday;
            wnd.cmbWednsdayEndTime.SelectedIndex = model.FCUSchedule_Fin_Hour_Wednesday;

            wnd.chkThursdayUse.IsChecked = model.FCUSchedule_Use_Thursday;
            wnd.cmbThursdayStartTime.SelectedIndex = model.FCUSchedule_Start_Hour_Thursday;
            wnd.cmbThursdayEndTime.SelectedIndex = model.FCUSchedule_Fin_Hour_Thursday;

            wnd.chkFridayUse.IsChecked = model.FCUSchedule_Use_Friday;
            wnd.cmbFridayStartTime.SelectedIndex = model.FCUSchedule_Start_Hour_Friday;
            wnd.cmbFridayEndTime.SelectedIndex = model.FCUSchedule_Fin_Hour_Friday;

            wnd.chkSaturdayUse.IsChecked = model.FCUSchedule_Use_Saturday;
            wnd.cmbSaturdayStartTime.SelectedIndex = model.FCUSchedule_Start_Hour_Saturday;
            wnd.cmbSaturdayEndTime.SelectedIndex = model.FCUSchedule_Fin_Hour_Saturday;

            // ShowDialog returns bool?, and only a true result (confirmation) leads to any write.
            if (wnd.ShowDialog().Value)
            {
                // While the controller is running, nothing is sent, not even the use flag, and the
                // dialog's changes are discarded.
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort sendValue = 0;

                //사용여부
                this.SetValueForController(285, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                //시작시간
                ushort address = 287;
                // Only the low byte of the selected index is used. It is compared with the high
                // byte currently held at the address and, if different, sent shifted into the high
                // byte. Example: index 9 gives 9 << 8 = 2304 (0x0900).
                sendValue = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);


                sendValue = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                // ++address runs inside the comparison, so the address advances even when no write
                // follows. Each step therefore maps to a fixed register: Monday start is 288 and
                // Saturday start is 293. Reordering these blocks would change which day goes to
                // which address.
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);


                //종료시간
                sendValue = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                // The increment continues from Saturday start at 293, so Sunday end is 294 and
                // Saturday end is 300.
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                //사용요일
                byte sendUseDayValue = 0;
                if (wnd.chkSundayUse.IsChecked.Value)
                    sendUseDayValue |= 0x01;
                if (wnd.chkMondayUse.IsChecked.Value)
                    sendUseDayValue |= 0x02;
                if (wnd.chkTuesdayUse.IsChecked.Value)
                    sendUseDayValue |= 0x04;
                if (wnd.chkWednsdayUse.IsChecked.Value)
                    sendUseDayValue |= 0x08;
                if (wnd.chkThursdayUse.IsChecked.Value)
                    sendUseDayValue |= 0x10;
                if (wnd.chkFridayUse.IsChecked.Value)
                    sendUseDayValue |= 0x20;
                if (wnd.chkSaturdayUse.IsChecked.Value)
                    sendUseDayValue |= 0x40;
                // The mask is written last, with a change message. This is the only write in the
                // handler that carries message text.
                this.SetValueForController(286, sendUseDayValue, "FCU " + Res2Str("heat_dissipation_schedule") + " " + Res2Str("changed"));
            }
        }

        private void btnSetupFloorHeatDissipationSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Floor heat dissipation schedule editor, built the same way as the FCU one. Register
            // layout: 301 use flag, 302 weekday mask, 303 to 309 start hours Sunday to Saturday,
            // and 310 to 316 end hours Sunday to Saturday.
            SetupWindows.ScheduleWndForHVAC wnd = new SetupWindows.ScheduleWndForHVAC();
            wnd.Title = Res2Str("floor_heat_dissipation_schedule");

            wnd.chkUseSchedule.IsChecked = model.FloorSchedule_Use;
            wnd.chkSundayUse.IsChecked = model.FloorSchedule_Use_Sunday;
            wnd.cmbSundayStartTime.SelectedIndex = model.FloorSchedule_Start_Hour_Sunday;
            wnd.cmbSundayEndTime.SelectedIndex = model.FloorSchedule_Fin_Hour_Sunday;

            wnd.chkMondayUse.IsChecked = model.FloorSchedule_Use_Monday;
            wnd.cmbMondayStartTime.SelectedIndex = model.FloorSchedule_Start_Hour_Monday;
            wnd.cmbMondayEndTime.SelectedIndex = model.FloorSchedule_Fin_Hour_Monday;

            wnd.chkTuesdayUse.IsChecked = model.FloorSchedule_Use_Tuesday;
            wnd.cmbTuesdayStartTime.SelectedIndex = model.FloorSchedule_Start_Hour_Tuesday;
            wnd.cmbTuesdayEndTime.SelectedIndex = model.FloorSchedule_Fin_Hour_Tuesday;

            wnd.chkWednsdayUse.IsChecked = model.FloorSchedule_Use_Wednesday;
            wnd.cmbWednsdayStartTime.SelectedIndex = model.FloorSchedule_Start_Hour_Wednesday;
            wnd.cmbWednsdayEndTime.SelectedIndex = model.FloorSchedule_Fin_Hour_Wednesday;

            wnd.chkThursdayUse.IsChecked = model.FloorSchedule_Use_Thursday;
            wnd.cmbThursdayStartTime.SelectedIndex = model.FloorSchedule_Start_Hour_Thursday;
            wnd.cmbThursdayEndTime.SelectedIndex = model.FloorSchedule_Fin_Hour_Thursday;

            wnd.chkFridayUse.IsChecked = model.FloorSchedule_Use_Friday;
            wnd.cmbFridayStartTime.SelectedIndex = model.FloorSchedule_Start_Hour_Friday;
            wnd.cmbFridayEndTime.SelectedIndex = model.FloorSchedule_Fin_Hour_Friday;

            wnd.chkSaturdayUse.IsChecked = model.FloorSchedule_Use_Saturday;
            wnd.cmbSaturdayStartTime.SelectedIndex = model.FloorSchedule_Start_Hour_Saturday;
            wnd.cmbSaturdayEndTime.SelectedIndex = model.FloorSchedule_Fin_Hour_Saturday;

            // Nothing is written unless the dialog is confirmed.
            if (wnd.ShowDialog().Value)
            {
                // A running controller blocks every write from this dialog.
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort sendValue = 0;

                //사용여부
                this.SetValueForController(301, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                //시작시간
                ushort address = 303;
                sendValue = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                // The first start hour, Sunday at 303, is compared without incrementing. The
                // following blocks pre-increment, so each day keeps its fixed address.
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);


                sendValue = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);


                //종료시간
                sendValue = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                // End hours continue from 309, so Sunday end is 310 and Saturday end is 316.
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                sendValue = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                if (sendValue != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++address))
                    this.SetValueForController(address, (byte)(sendValue) << 8);

                //사용요일
                byte sendUseDayValue = 0;
                if (wnd.chkSundayUse.IsChecked.Value)
                    sendUseDayValue |= 0x01;
                if (wnd.chkMondayUse.IsChecked.Value)
                    sendUseDayValue |= 0x02;
                if (wnd.chkTuesdayUse.IsChecked.Value)
                    sendUseDayValue |= 0x04;
                if (wnd.chkWednsdayUse.IsChecked.Value)
                    sendUseDayValue |= 0x08;
                if (wnd.chkThursdayUse.IsChecked.Value)
                    sendUseDayValue |= 0x10;
                if (wnd.chkFridayUse.IsChecked.Value)
                    sendUseDayValue |= 0x20;
                if (wnd.chkSaturdayUse.IsChecked.Value)
                    sendUseDayValue |= 0x40;
                // Mask written to 302, with the change message.
                this.SetValueForController(302, sendUseDayValue, Res2Str("floor_heat_dissipation_schedule") + " " + Res2Str("changed"));
            }
        }

        /// <summary>
        /// Resets the view's displayed state by calling Init on the shared model. The graph
        /// collections and bCheckUserAuth are not reset here.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
    }
}
