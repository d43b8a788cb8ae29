using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Util;
using XControls;
using XLanguage;

namespace XProtocol.DetailView
{
    // ESSHP101 전용 상세보기 윈도우
    /// <summary>
    /// DV_ESSHP101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHP101 : BaseDetailView
    {
        /// <summary>
        /// One series per plotted temperature, in the order listed here; each list holds the live
        /// points for one graph line.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1; // Hot Water Out
        ObservableCollection<RealtimeGraphItem> rtgraph_col2; // Hot Water In
        ObservableCollection<RealtimeGraphItem> rtgraph_col3; // Cool Water Out
        ObservableCollection<RealtimeGraphItem> rtgraph_col4; // Cool Water In
        ObservableCollection<RealtimeGraphItem> rtgraph_col5; // PHE In
        ObservableCollection<RealtimeGraphItem> rtgraph_col6; // PHE Out
        ObservableCollection<RealtimeGraphItem> rtgraph_col7; // Outdoor Temperature
        ObservableCollection<RealtimeGraphItem> rtgraph_col8; // Comp In
        ObservableCollection<RealtimeGraphItem> rtgraph_col9; // Comp Out
        ObservableCollection<RealtimeGraphItem> rtgraph_col10; // Defrost In
        ObservableCollection<RealtimeGraphItem> rtgraph_col11; // Defrost Out
        ObservableCollection<RealtimeGraphItem> rtgraph_col12; // DRH
        ObservableCollection<RealtimeGraphItem> rtgraph_col13; // Superheat

        // 그래프 라인 색상 정의
        private Color[] rt_colors = null;
        // 상태 표시 LED 스타일 저장용 변수
        private Style stateOnStyle = null;
        private Style stateOffStyle = null;

        /// <summary>
        /// Starts false on every new window, so access to the setup controls must be checked again
        /// for each instance.
        /// </summary>
        private bool bCheckUserAuth = false;

        /// <summary>
        /// Parameterless constructor only builds the XAML; controller stays unset and Init is not
        /// run.
        /// </summary>
        public DV_ESSHP101()
        {
            InitializeComponent();
        }

        public DV_ESSHP101(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            // The controller must be assigned before Init, which runs next and relies on it.
            controller = ctrl;
            Init();
        }
    }
}
