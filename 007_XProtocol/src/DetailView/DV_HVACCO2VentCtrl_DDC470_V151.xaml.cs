/*
 * Sets up a WPF detail view for one HVAC controller. It places and wires its controls, builds ten
 * realtime line graphs that each draw from their own observable collection, and loads the on and
 * off state styles from the view's resources. It also starts a one-second timer for the stop
 * indicators. Both constructors call InitializeComponent before Init, because Init reads
 * XAML-defined elements such as realtimePlotter and the resource dictionary. The four
 * optional-input flags are reset to false at the end of Init.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;

using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;

using Common;
using Util;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_HVACCO2VentCtrl_DDC470_V151.xaml
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V151 : BaseDetailView
    {
        /// <summary>
        /// Ten graph colors, filled in Init; index i colors the line for rtgraph_col(i+1), so
        /// changing the order of one array means changing the other.
        /// </summary>
        Color[] rt_colors = null;
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// Each collection is the data source of exactly one plotter line. Which line a collection
        /// feeds is set only by the order of the AddLineGraph calls in Init.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        ObservableCollection<RealtimeGraphItem> rtgraph_col8;
        ObservableCollection<RealtimeGraphItem> rtgraph_col9;
        ObservableCollection<RealtimeGraphItem> rtgraph_col10;

        bool bHaronStop = false;
        bool bRemoteStop = false;
        /// <summary>
        /// Stays null until Init creates it, so the Loaded and Unloaded handlers only exist once
        /// the timer does.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        //  가변형 Input/Output에 대한 변수.
        bool bUseDefrost;
        bool bUseOA;
        bool bUseEA;
        bool bUseMA;

        /// <summary>
        /// Leaves controller unset and the controller name label untouched; only the layout,
        /// graphs, styles and timer are built.
        /// </summary>
        public DV_HVACCO2VentCtrl_DDC470_V151()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The name label and controller are set before Init runs, so both are in place by the time
        /// the controls are placed and their handlers attached.
        /// </summary>
        public DV_HVACCO2VentCtrl_DDC470_V151(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        private void Init()
        {
            // The controls are fields created in code: placed into the XAML's panels, then given
            // their handlers, once per view.
            PlaceControls();
            ConnectEvents();

            // Indices 0 to 9 are used in the same order as the ten AddLineGraph calls below;
            // adding a graph needs both a new color and a new collection.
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
            rtgraph_col10 = new ObservableCollection<RealtimeGraphItem>();

            //  온도 - COLOR0
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            //  습도 - COLOR1
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            //  CO2  - COLOR2
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "CO₂");
            //  OA온도 - COLOR3
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("oa_temper"));
            //  OA습도 - COLOR4
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oa_humi"));
            //  EA온도 - COLOR5
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("ea_temper"));
            //  EA습도 - COLOR6
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("ea_humi"));
            //  혼합온도 - COLOR7
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("mix_temp"));
            //  혼합습도 - COLOR8
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, Res2Str("mix_humi"));
            //  해빙센서온도 - COLOR9
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, Res2Str("defrost_temper"));
            // The legend lists the ten lines by their labels and colors; right alignment keeps it
            // beside the plot area.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // The indexer gives null for a missing key, and "as" gives null for a non-Style value,
            // so either style field can end up null.
            hvacOnStyle = this.Resources["HVACStateON"] as System.Windows.Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as System.Windows.Style;

            // Blinks the stop indicators: the tick handler fires once a second (TimeSpan of 0 h, 0
            // m, 1 s) on the UI thread, so it can touch controls directly. The timer starts here
            // in Init and keeps running while the view is loaded.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Stopping on Unloaded keeps the timer from ticking against a view that is out of the
            // visual tree; Loaded starts it again when the view returns.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // All four flags start false after the graphs are built, so a new view treats the
            // defrost, OA, EA and MA inputs as unused until they are turned on.
            bUseDefrost = false;
            bUseOA = false;
            bUseEA = false;
            bUseMA = false;
        }
    }
}
