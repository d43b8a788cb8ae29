/*
 * Code-behind for a controller detail view built on BaseDetailView. Both constructors build the
 * XAML components first and call Init last; the one taking a controller also shows its name in the
 * title and stores it before Init runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using MVVMBase.ViewModel;
using Util;
using Common;
using XControls;
using XLanguage;
using Facilities;
using System.Collections.ObjectModel;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCSteplessTHV103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCSteplessTHV103 : BaseDetailView
    {
        private System.Windows.Media.Color[] rt_colors = null;
        private System.Windows.Style hvacOnStyle = null;
        private System.Windows.Style hvacOffStyle = null;

        /// <summary>
        /// Nine separate realtime graph item collections, one field each; all start null until
        /// assigned.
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

        /// <summary>
        /// The stop and delay flags start false and the flicker timer starts null.
        /// </summary>
        private bool bHalonStop = false;
        private bool bRemoteStop = false;
        private bool bRunDelay = false;
        private DispatcherTimer stopFlickerTimer = null;

        public DV_SCSteplessTHV103()
        {
            InitializeComponent();
            Init();
        }

        public DV_SCSteplessTHV103(Common.Controller ctrl, string controllerName)
        {
            // InitializeComponent must run first so txtDetailController exists before
            // UpdateTextBlock writes the name into it.
            InitializeComponent();

            //타이틀에 컨트롤러 이름 표시
            UpdateTextBlock(txtDetailController, controllerName);

            //선택된 컨트롤러   
            controller = ctrl;

            // Init runs after controller is assigned, so it sees the selected controller; the
            // parameterless constructor reaches Init without assigning controller here.
            Init();
        }
    }
}
