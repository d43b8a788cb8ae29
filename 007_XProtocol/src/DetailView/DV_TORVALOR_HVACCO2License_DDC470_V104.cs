/*
 * Declares the state of a BaseDetailView-derived view: ten realtime graph collections, four
 * feature flags, a schedule model, a colour array, two styles, three stop and schedule flags, and
 * a dispatcher timer. Both constructors build the XAML content first and then call Init.
 */
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Common;
using XControls;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Media;
using System.Windows.Threading;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.Models;
using Newtonsoft.Json;
using System.Windows.Media.Animation;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TORVALOR_HVACCO2License_DDC470_V104.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V104 : BaseDetailView
    {
        #region Variables

        /// <summary>
        /// Ten separate collection fields, all null until assigned.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4, rtgraph_col5,
            rtgraph_col6, rtgraph_col7, rtgraph_col8, rtgraph_col9, rtgraph_col10;
        /// <summary>
        /// All four flags start false.
        /// </summary>
        private bool bUseDefrost, bUseOA, bUseEA, bUseMA;

        Schedul_10Step_Setup_for_Torvalor_Co2LicenseModel scheduleWndModel = null;
        Color[] rt_colors = null;
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// These three flags start false until changed.
        /// </summary>
        private bool bHaronStop = false;
        private bool bRemoteStop = false;
        private bool bSchedudleEnable = false;

        /// <summary>
        /// Stays null until a timer is created and assigned.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;
        #endregion

        #region Constructors

        /// <summary>
        /// 생성자
        /// </summary>
        public DV_TORVALOR_HVACCO2License_DDC470_V104()
        {
            // Runs first so XAML-named elements exist before Init uses the view.
            InitializeComponent();
            Init();
        }

        public DV_TORVALOR_HVACCO2License_DDC470_V104(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // The name is shown and controller is assigned before Init, so Init sees the
            // controller; the parameterless constructor calls Init without setting it.
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }
        #endregion
    }
}
