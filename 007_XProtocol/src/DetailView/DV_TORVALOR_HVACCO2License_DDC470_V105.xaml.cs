/*
 * Builds a view from its XAML layout and runs shared setup in Init. Both constructors load the
 * XAML components first, then call Init; the controller-taking constructor also shows the
 * controller name and stores the controller before Init. The fields hold schedule-window state,
 * colors, ten graph collections, on/off styles, stop flags, a timer and option flags, all starting
 * null or false.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.Models;

namespace XProtocol.DetailView
{
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V105 : BaseDetailView
    {
        static Func<RealtimeGraphItem, double> nc;

        private XProtocol.SetupWindows.Models.Schedul_10Step_Setup_for_Torvalor_Co2LicenseModel scheduleWndModel = null;
        private Color[] rt_colors = null;

        /// <summary>
        /// The ten collections are not created in these declarations, so each stays null until it
        /// is assigned.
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

        bool bHaronStop = false;
        bool bRemoteStop = false;
        bool bSchedudleEnable = false;

        private DispatcherTimer stopFlickerTimer = null;

        //Option DO Library
        bool bUseDefrost = false;
        bool bUseOA = false;
        bool bUseEA = false;
        bool bUseMA = false;

        public DV_TORVALOR_HVACCO2License_DDC470_V105()
        {
            this.InitializeComponent();
            Init();
        }

        /// <summary>
        /// The name and controller are set before Init, so Init sees both; the parameterless
        /// constructor assigns neither.
        /// </summary>
        public DV_TORVALOR_HVACCO2License_DDC470_V105(Common.Controller ctrl, String controllerName)
        {
            this.InitializeComponent();
            this.UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }
    }
}
