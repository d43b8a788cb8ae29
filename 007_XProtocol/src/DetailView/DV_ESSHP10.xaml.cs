/*
 * Detail view deriving from BaseDetailView that declares thirteen realtime graph item collections,
 * a color array and two state styles, all starting out null. The parameterless constructor only
 * builds the XAML-defined UI, while the other also shows the controller name and stores the
 * controller before calling Init.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace XProtocol.DetailView
{
    public partial class DV_ESSHP10 : BaseDetailView
    {
        #region GRAPH item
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
        private ObservableCollection<RealtimeGraphItem> rtgraph_col11;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col12;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col13;
        private Color[] rt_colors = null;
        #endregion


        private Style stateOnStyle = null;
        private Style stateOffStyle = null;

        public DV_ESSHP10()
        {
            InitializeComponent();
        }
        public DV_ESSHP10(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // InitializeComponent has to run first, because txtDetailController is an element it
            // creates from the XAML and is null before that.
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            // Init comes last so that it runs with both the UI elements and the controller field
            // already set.
            Init();
        }
    }
}
