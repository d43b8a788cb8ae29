/*
 * WPF detail view whose constructors build the XAML-defined elements and then run Init. The
 * controller-bound constructor first shows the controller name in txtDetailController and stores
 * the controller, so both are already set when Init runs. The fields hold colors and nine item
 * collections for realtime graphs, on and off styles, three stop or delay flags, and a stop
 * flicker timer.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Timers;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Common;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using XControls;
using Facilities;
using XLanguage;
using System.Windows.Media.Animation;
using Util;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCSteplessTHV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCSteplessTHV100 : BaseDetailView
    {
        Color[] rt_colors = null; // Realtime Graph 차트색상

        /// <summary>
        /// ObservableCollection raises change notifications on add and remove, so a bound graph can
        /// follow updates.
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

        /// <summary>
        /// Without a controller, this form never sets the name text or the controller.
        /// </summary>
        public DV_SCSteplessTHV100() : base()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// 생성자에서 컨트롤 클래스 객체와 컨트롤러명을 가져온다.
        /// </summary>
        /// <param name="ctrl">컨트롤 클래스 객체</param>
        /// <param name="controllerName">컨트롤러명</param>
        public DV_SCSteplessTHV100(Common.Controller ctrl, string controllerName) : base()
        {
            // Named XAML elements such as txtDetailController exist only after
            // InitializeComponent, so it must come first.
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        Style hvacOnStyle = null;
        Style hvacOffStyle = null;
        /// <summary>
        /// All three flags start false.
        /// </summary>
        bool bHalonStop = false;
        bool bRemoteStop = false;
        bool bRunDelay = false;
        /// <summary>
        /// Stays null until created; a DispatcherTimer raises Tick on its dispatcher's thread.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

    }
}
