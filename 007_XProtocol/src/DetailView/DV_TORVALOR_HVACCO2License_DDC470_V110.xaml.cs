/*
 * Declares part of a detail view derived from BaseDetailView. Its state is a schedule setup model,
 * ten observable collections of realtime graph items, a color array, two styles, several boolean
 * flags and a dispatcher timer. Both constructors load the XAML components first and end by
 * calling Init. The second constructor also shows the controller name and stores the controller
 * before Init runs.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;


using Microsoft.Research.DynamicDataDisplay.Common.Auxiliary;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay;


using XProtocol.SetupWindows.Models;
using XProtocol.SetupWindows;

using Facilities;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TORVALOR_HVACCO2License_DDC470_V110.xaml에 대한 상호 작용 논리
    /// </summary>

    public partial class DV_TORVALOR_HVACCO2License_DDC470_V110 : BaseDetailView
    {
        private Schedul_10Step_Setup_for_Torvalor_Co2LicenseModel scheduleWndModel = null;

        /// <summary>
        /// Ten separate series collections, numbered 1 to 10. Each starts null here.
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

        private System.Windows.Media.Color[] rt_colors = null;

        private System.Windows.Style hvacOnStyle = null;
        private System.Windows.Style hvacOffStyle = null;


        private bool bUseDefrost = false;
        private bool bMonitoring1Use = false;
        private bool bMonitoring2Use = false;
        private bool bMonitoring3Use = false;




        private bool bHaronStop = false;
        private bool bRemoteStop = false;

        private bool bSchedudleEnable = false;



        /// <summary>
        /// A DispatcherTimer raises Tick on its dispatcher's thread, so a handler can change
        /// controls directly.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;


        public DV_TORVALOR_HVACCO2License_DDC470_V110()
        {
            InitializeComponent();

            Init();
        }

        public DV_TORVALOR_HVACCO2License_DDC470_V110(Common.Controller ctrl, string controllerName)
        {
            // InitializeComponent has to run first so that txtDetailController exists before
            // UpdateTextBlock uses it.
            InitializeComponent();

            this.UpdateTextBlock(txtDetailController, controllerName);

            // The controller is assigned before Init, so Init runs with it already set. The
            // parameterless constructor does not set it.
            this.controller = ctrl;

            Init();
        }
    }
}
