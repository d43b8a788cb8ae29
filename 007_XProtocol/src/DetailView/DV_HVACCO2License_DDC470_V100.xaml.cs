/*
 * Partial code-behind for a detail view. Both constructors build the XAML component and then call
 * Init. The second constructor also shows the controller name and stores the controller before
 * Init runs. The class holds state for ten realtime graph series, two on/off styles, stop and
 * option flags, and a UI-thread timer.
 */
using System.Collections.ObjectModel;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    using Color = System.Windows.Media.Color;

    public partial class DV_HVACCO2License_DDC470_V100 : BaseDetailView
    {
        private Color[] rt_colors = null;
        /// <summary>
        /// There is one collection per series. Each stays null until assigned.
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

        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        public DV_HVACCO2License_DDC470_V100() {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is assigned before Init, so Init sees it. The parameterless constructor
        /// never assigns it.
        /// </summary>
        public DV_HVACCO2License_DDC470_V100(Common.Controller ctrl, string controllerName) {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// All six flags start false.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;
        bool bUseDefrost = false;
        bool bUseOA = false;
        bool bUseEA = false;
        bool bUseMA = false;

        /// <summary>
        /// This starts null. A DispatcherTimer raises its ticks on the UI thread.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

    }
}
