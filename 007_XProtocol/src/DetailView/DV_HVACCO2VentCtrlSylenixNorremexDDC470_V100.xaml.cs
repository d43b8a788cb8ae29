/*
 * WPF detail view whose fields hold shared state for the rest of the partial class: chart colors,
 * ten realtime graph collections, monitoring flags, on/off styles, stop flags and a timer. Both
 * constructors build the XAML tree first and call Init last.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Microsoft.Win32;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using System.Windows.Threading;
using HVACControlLibrary;
using XControls;
using System.Windows.Media.Effects;

namespace XProtocol.DetailView
{
    public partial class DV_HVACCO2VentCtrlSylenixNorremexDDC470_V100 : BaseDetailView
    {
        Color[] rt_colors = null;

        ObservableCollection<RealtimeGraphItem>  rtgraph_col1;
        ObservableCollection<RealtimeGraphItem>  rtgraph_col2;
        ObservableCollection<RealtimeGraphItem>  rtgraph_col3;
        ObservableCollection<RealtimeGraphItem>  rtgraph_col4;
        ObservableCollection<RealtimeGraphItem>  rtgraph_col5;
        ObservableCollection<RealtimeGraphItem>  rtgraph_col6;
        ObservableCollection<RealtimeGraphItem>  rtgraph_col7;
        ObservableCollection<RealtimeGraphItem>  rtgraph_col8;
        ObservableCollection<RealtimeGraphItem>  rtgraph_col9;
        ObservableCollection<RealtimeGraphItem>  rtgraph_col10;

        // Special/유동 모니터링 체크 리스트
        private bool bUseDefrost;
        private bool bUseOA;
        private bool bUseEA;
        private bool bUseMA;

        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        bool bHaronStop = false;
        bool bRemoteStop = false;

        DispatcherTimer stopFlickerTimer = null;

        public DV_HVACCO2VentCtrlSylenixNorremexDDC470_V100()
        {
            InitializeComponent();
            Init();
        }

        public DV_HVACCO2VentCtrlSylenixNorremexDDC470_V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // This must follow InitializeComponent, because WPF assigns named XAML elements such
            // as txtDetailController there, and the field is still null before that call.
            UpdateTextBlock(txtDetailController, controllerName);

            // The controller is assigned before Init, so Init runs with it already set. The
            // parameterless constructor calls Init without this assignment.
            controller = ctrl;

            Init();
        }

    }
}
