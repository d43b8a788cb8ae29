/*
 * Holds the chart data state and constructors for a controller detail view: ten observable
 * collections of realtime graph items, a color array, two styles, option and stop flags, and a
 * timer. Both constructors call InitializeComponent before Init. The second one also shows the
 * controller name and stores the controller before Init runs. A shared static selector turns each
 * item's Date into an OLE Automation date number.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Windows.Controls;
using Microsoft.Research.DynamicDataDisplay;
using System.Windows;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Media.Effects;
using DrawingColor = System.Drawing.Color;
using Microsoft.Win32;
using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2_License_DDC470_V103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2License_DDC470_V103 : BaseDetailView
    {     
        /// <summary>
        /// All ten collections start as null and are not created by any code here.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col8 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col9 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col10 = null;
        private Color[] rt_colors = null;

        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        bool bUseDefrost = false;
        bool bUseOA = false;
        bool bUseEA = false;
        bool bUseMA = false;

        bool bHaronStop = false;
        bool bRemoteStop = false;

        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        public DV_HVACCO2License_DDC470_V103()
        {
            this.InitializeComponent();
            this.Init();
        }

        public DV_HVACCO2License_DDC470_V103(Common.Controller ctrl, string controllerName)
        {
            this.InitializeComponent();
            // The text block exists only after InitializeComponent has run.
            this.UpdateTextBlock(this.txtDetailController, controllerName);
            // The controller is set before Init, so Init can read it.
            this.controller = ctrl;
            this.Init();
        }

        /// <summary>
        /// The result is a double counted in days, so two Dates half a day apart differ by 0.5.
        /// </summary>
        private static Func<RealtimeGraphItem, double> xk = item => item.Date.ToOADate();
    }
}
