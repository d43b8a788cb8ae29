/*
 * Shows a WPF detail view for an odor-detection controller: it turns each raw byte frame into
 * on-screen values and a nine-line real-time graph, and it sends settings back to the controller.
 * UpdateUI passes the frame to the XAML-declared model, shows or collapses the value rows of each
 * gas by its sensor state, and then posts UpdateRealtimeGraph to the plotter's dispatcher. That
 * method trims old points from a sliding time window and appends new ones. The click handlers
 * under the control region pass register addresses, ranges and bit masks to base-class helpers.
 * Only the constructor that takes a Controller makes the view usable, because UpdateUI does
 * nothing while controller is null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.DetailView.Models;
using System.Windows.Threading;
using Common;

namespace XProtocol.DetailView 
{
    /// <summary>
    /// DV_OdorDetection_V100.xaml에 대한 상호 작용 논리
    /// </summary>
	public partial class DV_OdorDetection_V100 : BaseDetailView
	{
        /// <summary>
        /// Filled by Init from the XAML resource named "model", so it is only valid after
        /// InitializeComponent has run.
        /// </summary>
        private DV_OdorDetection_V101Model model = null;

        /// <summary>
        /// Line colours, where index i colours series rtgraph_col(i+1) as passed to AddLineGraph in
        /// Init.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// Nine graph series, in gas triples: col1, col4 and col7 are appended together for
        /// ammonia, col2, col5 and col8 for hydrogen sulfide, and col3, col6 and col9 for carbon
        /// monoxide.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;   // 경종내 암모니아
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;   // 경사내 황화수소
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;   // 경사내 일산화탄소
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;   // 외부 암모니아
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;   // 외부 황화수소
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;   // 외부 일산화탄소
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;   // 암모니아 현재
        ObservableCollection<RealtimeGraphItem> rtgraph_col8;   // 황화수소 현재
        ObservableCollection<RealtimeGraphItem> rtgraph_col9;   // 일산화탄소 현재

        /// <summary>
        /// Does not assign controller, so UpdateUI returns at once for a view built this way.
        /// </summary>
        public DV_OdorDetection_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// ctrl must be non-null because its Name is read right away. InitializeComponent has to
        /// come first, since it creates txtDetailController.
        /// </summary>
        public DV_OdorDetection_V100(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }

        private void Init()
        {
            // The "as" cast gives null if the resource is missing or of another type, and every
            // later use of model would then throw.
            model = this.Resources["model"] as DV_OdorDetection_V101Model;

            rt_colors = new Color[10];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(75, 95, 95);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            rt_colors[7] = Color.FromRgb(120, 88, 0);
            rt_colors[8] = Color.FromRgb(88, 0, 120);
            rt_colors[9] = Color.FromRgb(88, 88, 120);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();

            // Each series gets its own data source over its collection, a line thickness of 2 and
            // a legend label read from the resource strings; the order of these calls matches the
            // colour index.
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col1),
                rt_colors[0],
                2,
                Res2Str("ammonia_in_cattle_shed")
            );
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col2),
                rt_colors[1],
                2,
                Res2Str("hydrogen_sulfide_in_axons")
            );
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col3),
                rt_colors[2],
                2,
                Res2Str("carbon_monoxide_in_axon")
            );
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col4),
                rt_colors[3],
                2,
                Res2Str("external_ammonia")
            );
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col5),
                rt_colors[4],
                2,
                Res2Str("external_hydrogen_sulfide")
            );
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col6),
                rt_colors[5],
                2,
                Res2Str("external_carbon_monoxide")
            );
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col7),
                rt_colors[6],
                2,
                Res2Str("ammonia_now")
            );
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col8),
                rt_colors[7],
                2,
                Res2Str("hydrogen_sulfide_at_present")
            );
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col9),
                rt_colors[8],
                2,
                Res2Str("carbon_monoxide_at_present")
            );
        }

        /// <summary>
        /// Wraps one collection as a plot source. The X value is the item's Date, converted by
        /// dateAxis so points line up with the date axis, and the Y value is Rate. Both mappings
        /// run per item whenever the plotter reads the source.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(
            ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        private delegate void ShowControlDelegate(FrameworkElement element, bool bShow);
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Called with each received frame. The model is updated first, on the calling thread. Row
        /// visibility and the graph are then changed through the dispatcher, so the graph reads the
        /// model only when the queued call runs.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null)
                return;

            model.Update(data);

            // Sensor state is compared as localized text. For example, when AmmoniaSensor equals
            // Res2Str("unused"), rows rdf1, rdf4 and rdf7 get height 0, and any other text gives
            // them height 45.
            if (model.AmmoniaSensor == Res2Str("unused"))
            {
                ShowTHCurrentInCurValuesPanel(rdf1, false);
                ShowTHCurrentInCurValuesPanel(rdf4, false);
                ShowTHCurrentInCurValuesPanel(rdf7, false);
            }
            else
            {
                ShowTHCurrentInCurValuesPanel(rdf1, true);
                ShowTHCurrentInCurValuesPanel(rdf4, true);
                ShowTHCurrentInCurValuesPanel(rdf7, true);
            }
            if (model.Hydrogen_sulfide_Sensor == Res2Str("unused"))
            {
                ShowTHCurrentInCurValuesPanel(rdf2, false);
                ShowTHCurrentInCurValuesPanel(rdf5, false);
                ShowTHCurrentInCurValuesPanel(rdf8, false);
            }
            else
            {
                ShowTHCurrentInCurValuesPanel(rdf2, true);
                ShowTHCurrentInCurValuesPanel(rdf5, true);
                ShowTHCurrentInCurValuesPanel(rdf8, true);
            }
            if (model.Carbon_monoxide_Sensor == Res2Str("unused"))
            {
                ShowTHCurrentInCurValuesPanel(rdf3, false);
                ShowTHCurrentInCurValuesPanel(rdf6, false);
                ShowTHCurrentInCurValuesPanel(rdf9, false);
            }
            else
            {
                ShowTHCurrentInCurValuesPanel(rdf3, true);
                ShowTHCurrentInCurValuesPanel(rdf6, true);
                ShowTHCurrentInCurValuesPanel(rdf9, true);
            }

            // BeginInvoke queues the graph work on the plotter's thread and returns without
            // waiting, so the collections bound to the plotter are changed only on that thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph), null);
        }

        /// <summary>
        /// A RowDefinition may only be changed on the thread that owns it. CheckAccess decides
        /// between a direct call and a queued call, and a queued change takes effect later.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        /// <summary>
        /// A height of 0 collapses the row but leaves it in the grid, so the row indexes in the
        /// XAML stay fixed. 45 is the fixed shown height.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        private delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// Trims and then extends the nine series. It runs on the plotter's dispatcher and takes
        /// one timestamp, now, that all points added in this pass share.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            DateTime now = DateTime.Now;

            try
            {
                RealtimeGraphItem rt_item;
                // 오래되 강하 정보를 삭제한다.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        rt_item = rtgraph_col1[0];
                        // Compares against a fresh DateTime.Now, not now, and multiplies the width
                        // by 60 to turn minutes into seconds.
                        if ((DateTime.Now - rt_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        rt_item = rtgraph_col2[0];
                        if ((DateTime.Now - rt_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        rt_item = rtgraph_col3[0];
                        if ((DateTime.Now - rt_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        rt_item = rtgraph_col4[0];
                        if ((DateTime.Now - rt_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        rt_item = rtgraph_col5[0];
                        if ((DateTime.Now - rt_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        rt_item = rtgraph_col6[0];
                        if ((DateTime.Now - rt_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        rt_item = rtgraph_col7[0];
                        if ((DateTime.Now - rt_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        rt_item = rtgraph_col8[0];
                        if ((DateTime.Now - rt_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col9.Count > 0)
                    {
                        rt_item = rtgraph_col9[0];
                        if ((DateTime.Now - rt_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col9.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Only the newest point of rtgraph_col1 is checked. If its time is at or after
                // now, the method returns and adds no point to any series in this pass.
                if (rtgraph_col1.Count > 0)
                {
                    rt_item = rtgraph_col1[rtgraph_col1.Count-1];
                    if (now <= rt_item.Date)
                    {
                        return;
                    }
                }

                // Points are added only when the state text equals Res2Str("used"), so a state
                // matching neither "used" nor "unused" adds nothing. That gas's rows are still
                // shown in that case, because UpdateUI hides rows only for "unused".
                if (model.AmmoniaSensor == Res2Str("used"))
                {
                    rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = model.dAmmonia_in_cattle_shed,});
                    rtgraph_col4.Add(new RealtimeGraphItem { Date = now, Rate = model.dExternal_ammonia, });
                    rtgraph_col7.Add(new RealtimeGraphItem { Date = now, Rate = model.dAmmonia_now, });
                }
                if (model.Hydrogen_sulfide_Sensor == Res2Str("used"))
                {
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = model.dHydrogen_sulfide_in_axons, });
                    rtgraph_col5.Add(new RealtimeGraphItem { Date = now, Rate = model.dExternal_hydrogen_sulfide, });
                    rtgraph_col8.Add(new RealtimeGraphItem { Date = now, Rate = model.dHydrogen_sulfide_at_present, });
                }
                if (model.Carbon_monoxide_Sensor == Res2Str("used"))
                {
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = model.dCarbon_monoxide_in_axon, });
                    rtgraph_col6.Add(new RealtimeGraphItem { Date = now, Rate = model.dExternal_carbon_monoxide, });
                    rtgraph_col9.Add(new RealtimeGraphItem { Date = now, Rate = model.dCarbon_monoxide_at_present, });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets the model's displayed values. The graph collections are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #region Control, 조작
        /// <summary>
        /// Sends a power change to address 245. It passes the current value from
        /// controller.recent_data[45] together with 0x02 and 0x01 to the base helper. Without a
        /// controller, it shows an error box and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            byte address = 245;
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(address, (ushort)controller.recent_data[45], (ushort)0x02, (ushort)0x01);
        }

        #region 관찰

        /// <summary>
        /// <b>[조작 영역]</b> 암모니아 설정치 설정
        ///
        /// </summary>
        /// <param name="sender">event를 호출한 object</param>
        /// <param name="e">event 인자</param>
        private void btnSetupAmmonia_settings_Click(object sender, RoutedEventArgs e)
        {
            // The setpoint handlers share one pattern: a register address, a unit, a scale factor,
            // the range text shown to the user, and the numeric minimum and maximum. Across these
            // handlers the factor matches the decimal places in the range text: 10 with one
            // decimal, 100 with two, and 1 with none.
            ushort address = (ushort)246;
            string deviceName = Res2Str("range");
            string unitName = "ppm";

            string sEndWarning = deviceName + ":0.0 ~ 100.0" + unitName;

            SetupControllerValue(sender, unitName, address, 10, sEndWarning, 0,100);
        }
        /// <summary>
        /// <b>[조작 영역]</b> 암모니아 편차 설정
        ///
        /// </summary>
        /// <param name="sender">event를 호출한 object</param>
        /// <param name="e">event 인자</param>
        private void btnSetupAmmonia_deviation_Click(object sender, RoutedEventArgs e)
        {
            // Allowed range 0.1 to 10, with factor 10, as for the ammonia setpoint.
            ushort address = (ushort)247;
            string deviceName = Res2Str("range");
            string unitName = "ppm";

            string sEndWarning = deviceName + ":0.1 ~ 10.0" + unitName;

            SetupControllerValue(sender, unitName, address, 10, sEndWarning, 0.1, 10);
        }

        /// <summary>
        /// <b>[조작 영역]</b> 황화수소 설정치 설정
        ///
        /// </summary>
        /// <param name="sender">event를 호출한 object</param>
        /// <param name="e">event 인자</param>
        private void btnSetupHydrogen_sulfide_setting_Click(object sender, RoutedEventArgs e)
        {
            // Two-decimal value with factor 100, range 0 to 10.
            ushort address = (ushort)248;
            string deviceName = Res2Str("range");
            string unitName = "ppm";

            string sEndWarning = deviceName + ":0.00 ~ 10.00" + unitName;

            SetupControllerValue(sender, unitName, address, 100, sEndWarning, 0, 10);
        }

        /// <summary>
        /// <b>[조작 영역]</b> 황화수소 편차 설정
        ///
        /// </summary>
        /// <param name="sender">event를 호출한 object</param>
        /// <param name="e">event 인자</param>
        private void btnSetupHydrogen_sulfide_deviation_Click(object sender, RoutedEventArgs e)
        {
            // Numeric bounds 0 to 1 are passed with factor 100.
            ushort address = (ushort)249;
            string deviceName = Res2Str("range");
            string unitName = "ppm";

            string sEndWarning = deviceName + ":0.01 ~ 1.00" + unitName;

            SetupControllerValue(sender, unitName, address, 100, sEndWarning, 0, 1);
        }

        /// <summary>
        /// <b>[조작 영역]</b> 일산화탄소 설정치 설정
        ///
        /// </summary>
        /// <param name="sender">event를 호출한 object</param>
        /// <param name="e">event 인자</param>
        private void btnSetupCarbon_monoxide_setting_Click(object sender, RoutedEventArgs e)
        {
            // Whole-number value with factor 1, range 0 to 1000.
            ushort address = (ushort)250;
            string deviceName = Res2Str("range");
            string unitName = "ppm";

            string sEndWarning = deviceName + ":0 ~ 1000" + unitName;

            SetupControllerValue(sender, unitName, address, 1, sEndWarning, 0, 1000);
        }

        /// <summary>
        /// <b>[조작 영역]</b> 일산화탄소 편차 설정
        ///
        /// </summary>
        /// <param name="sender">event를 호출한 object</param>
        /// <param name="e">event 인자</param>
        private void btnSetupCarbon_monoxide_deviation_Click(object sender, RoutedEventArgs e)
        {
            // Whole-number value with factor 1, range 0 to 100.
            ushort address = (ushort)251;
            string deviceName = Res2Str("range");
            string unitName = "ppm";

            string sEndWarning = deviceName + ":0 ~ 100" + unitName;

            SetupControllerValue(sender, unitName, address, 1, sEndWarning, 0, 100);
        }

        /// <summary>
        /// Register 260 holds several on/off flags, and each handler passes only its own mask. The
        /// control handlers use 0x01, 0x02 and 0x04, and the sensor handlers use 0x08, 0x10 and
        /// 0x20. Here on_off and bit_value are always the same mask. The last two arguments are the
        /// labels for the two states.
        /// </summary>
        private void btnSetupAmmonia_control_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)260;                 // 명령을 설정할 위치 주소
            ushort on_off = (ushort)0x01;                 // 설정 on/off 값
            ushort bit_value = (ushort)0x01;              // 설정할 bit 값
            SettingBitValue3(sender, address, on_off, bit_value, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Same register 260 as the ammonia handler, with mask 0x02.
        /// </summary>
        private void btnSetupHydrogen_sulfide_control_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)260;                 // 명령을 설정할 위치 주소
            ushort on_off = (ushort)0x02;                 // 설정 on/off 값
            ushort bit_value = (ushort)0x02;              // 설정할 bit 값
            SettingBitValue3(sender, address, on_off, bit_value, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Same register 260, with mask 0x04.
        /// </summary>
        private void btnSetupCarbon_monoxide_control_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)260;                 // 명령을 설정할 위치 주소
            ushort on_off = (ushort)0x04;                 // 설정 on/off 값
            ushort bit_value = (ushort)0x04;              // 설정할 bit 값
            SettingBitValue3(sender, address, on_off, bit_value, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// A time in minutes between 1 and 600, with factor 1. The handlers at addresses 253 and
        /// 254 use the same range.
        /// </summary>
        private void btnAxial_yarn_measurement_time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)252;
            string deviceName = Res2Str("range");
            string unitName = Res2Str("minute");

            string sEndWarning = deviceName + ":1 ~ 600" + unitName;

            SetupControllerValue(sender, unitName, address, 1, sEndWarning, 1, 600);
        }
        /// <summary>
        /// Same pattern and range as address 252, written to address 253.
        /// </summary>
        private void btnExternal_measurement_time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)253;
            string deviceName = Res2Str("range");
            string unitName = Res2Str("minute");

            string sEndWarning = deviceName + ":1 ~ 600" + unitName;

            SetupControllerValue(sender, unitName, address, 1, sEndWarning, 1, 600);
        }
        /// <summary>
        /// Same pattern and range, written to address 254.
        /// </summary>
        private void btnsuspend_time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)254;
            string deviceName = Res2Str("range");
            string unitName = Res2Str("minute");

            string sEndWarning = deviceName + ":1 ~ 600" + unitName;

            SetupControllerValue(sender, unitName, address, 1, sEndWarning, 1, 600);
        }
        /// <summary>
        /// The only range here that reaches 0. The helper takes 0 to stand for the "unused" label,
        /// and its last argument is true when controller.recent_data[55] is 0. That read needs
        /// controller to be set.
        /// </summary>
        private void btnInitial_measurement_exclusion_time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)255;
            string deviceName = Res2Str("range");
            string unitName = Res2Str("minute");

            string sEndWarning = deviceName + " : 0~100" + unitName;

            SetupControllerValue_SingleMatchedValue(sender, unitName, address, 1, sEndWarning, 0, 100, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }
        /// <summary>
        /// Same 1 to 600 range as the minute settings, but in seconds, at address 256.
        /// </summary>
        private void btnDelay_in_external_conversion_of_axons_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)256;
            string deviceName = Res2Str("range");
            string unitName = Res2Str("sec");

            string sEndWarning = deviceName + ":1 ~ 600" + unitName;

            SetupControllerValue(sender, unitName, address, 1, sEndWarning, 1, 600);
        }
        /// <summary>
        /// Same single-value pattern as address 255, with range 0 to 250 seconds, and the flag
        /// comes from controller.recent_data[58] == 0.
        /// </summary>
        private void btnOutagerecovery_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)258;
            string deviceName = Res2Str("range");
            string unitName = Res2Str("sec");

            string sEndWarning = deviceName + " : 0~250" + unitName;

            SetupControllerValue_SingleMatchedValue(sender, unitName, address, 1, sEndWarning, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }
        /// <summary>
        /// Sensor-state bits start at mask 0x08 in register 260, above the three control bits.
        /// </summary>
        private void btnAmmoniaSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)260;                 // 명령을 설정할 위치 주소
            ushort on_off = (ushort)0x08;                 // 설정 on/off 값
            ushort bit_value = (ushort)0x08;              // 설정할 bit 값
            SettingBitValue3(sender, address, on_off, bit_value, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Mask 0x10 in register 260.
        /// </summary>
        private void btnHydrogen_sulfide_Sensor_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)260;                 // 명령을 설정할 위치 주소
            ushort on_off = (ushort)0x10;                 // 설정 on/off 값
            ushort bit_value = (ushort)0x10;              // 설정할 bit 값
            SettingBitValue3(sender, address, on_off, bit_value, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Mask 0x20 in register 260.
        /// </summary>
        private void btnCarbon_monoxide_Sensor_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)260;                 // 명령을 설정할 위치 주소
            ushort on_off = (ushort)0x20;                 // 설정 on/off 값
            ushort bit_value = (ushort)0x20;              // 설정할 bit 값
            SettingBitValue3(sender, address, on_off, bit_value, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Uses register 261, bit 0x01, and labels its two states "N.C" and "N.O" in place of the
        /// used/unused text.
        /// </summary>
        private void btnOdor_reduction_device_Click(object sender, RoutedEventArgs e)
        {
            ushort address = (ushort)261;                 // 명령을 설정할 위치 주소
            ushort on_off = (ushort)0x01;                 // 설정 on/off 값
            ushort bit_value = (ushort)0x01;              // 설정할 bit 값
            SettingBitValue3(sender, address, on_off, bit_value, "N.C", "N.O");
        }
        #endregion
        #endregion
    }
}
