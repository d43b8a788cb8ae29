/*
 * Detail view for one controller that plots ten realtime line series and blinks two stop warnings.
 * Init gives each series a color and an ObservableCollection, wraps each collection with
 * CreateRealtimeGraphDataSource and adds it to realtimePlotter. It then reads the on and off
 * styles from the view's resources. A one-second DispatcherTimer makes txtHaronStop and
 * txtRemoteStop blink while bHaronStop or bRemoteStop is true. The timer runs while the view is
 * loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Common.Auxiliary;
using Microsoft.Research.DynamicDataDisplay.Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2VentCtrl_DDC470_V150.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V150 : BaseDetailView
    {
        /// <summary>
        /// Colors are indexed by series order, so rt_colors[0] colors rtgraph_col1 and rt_colors[9]
        /// colors rtgraph_col10.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Each collection is given to CreateRealtimeGraphDataSource in Init as the data of one
        /// plotted line with a matching legend label.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col9;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col10;
        /// <summary>
        /// All four are set to false at the end of Init.
        /// </summary>
        private bool bUseDefrost;
        private bool bUseOA;
        private bool bUseEA;
        private bool bUseMA;
        /// <summary>
        /// Both are looked up by key in Init. The "as" cast leaves a field null if the resource is
        /// not a Style.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// The tick handler reads these flags. While a flag is true its text blinks, and within one
        /// tick of it turning false the text is hidden.
        /// </summary>
        private bool bHaronStop = false;
        private bool bRemoteStop = false;
        private DispatcherTimer stopFlickerTimer = null;


        /// <summary>
        /// Runs only Init, so controller and txtDetailController keep their defaults.
        /// </summary>
        public DV_HVACCO2VentCtrl_DDC470_V150()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// InitializeComponent must run before UpdateTextBlock, because txtDetailController is
        /// created by the XAML.
        /// </summary>
        public DV_HVACCO2VentCtrl_DDC470_V150(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Needs InitializeComponent to have run, since realtimePlotter, Resources and both warning
        /// text blocks come from the XAML.
        /// </summary>
        private void Init()
        {
            rt_colors = new Color[10];
            rt_colors[0] = Color.FromRgb(0xFF, 0x00, 0x00);     // temper
            rt_colors[1] = Color.FromRgb(0x00, 0xFF, 0x36);     // humi
            rt_colors[2] = Color.FromRgb(0x2A, 0x00, 0xFF);     // CO2
            rt_colors[3] = Color.FromRgb(0xA7, 0x96, 0xFF);     // OA Temp
            rt_colors[4] = Color.FromRgb(0x4B, 0x5F, 0x5F);     // OA Humi
            rt_colors[5] = Color.FromRgb(0x5A, 0xAA, 0x6B);     // EA Temp
            rt_colors[6] = Color.FromRgb(0xFF, 0xBA, 0x00);     // EA Humi
            rt_colors[7] = Color.FromRgb(0x78, 0x58, 0x00);     // Mix Temp
            rt_colors[8] = Color.FromRgb(0x58, 0x00, 0x78);     // Mix Humi
            rt_colors[9] = Color.FromRgb(0x58, 0x58, 0x78);     // Defrost Temp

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

            // All lines are drawn 2 units thick. The legend labels come from Res2Str keys, except
            // the literal CO₂ label.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oa_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("ea_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("ea_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("mix_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, Res2Str("mix_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, Res2Str("defrost_temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            //HARON 및 Remote Control 경고는 점멸 문자열로...    
            stopFlickerTimer = new DispatcherTimer();
            // With a one-second interval a warning shows for one tick and hides for the next,
            // giving a two-second blink cycle.
            stopFlickerTimer.Tick += new System.EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new System.TimeSpan(0, 0, 1);
            // The timer starts once here. Unloaded stops it so no ticks run while the view is
            // detached, and Loaded starts it again when the view returns.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            bUseDefrost = false;
            bUseOA = false;
            bUseEA = false;
            bUseMA = false;
        }

        /// <summary>
        /// The two warnings are handled separately, so both can blink at once.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop == true)
            {
                // Hidden is used instead of Collapsed, so the text keeps its layout space and
                // nearby elements do not move as it blinks.
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible) txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Setting Hidden on every tick makes sure the warning is off even if it was
                // visible when the flag cleared.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

            if (bRemoteStop == true)
            {
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible) txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }

        }
    }
}
