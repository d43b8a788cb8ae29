/*
 * Builds a WPF detail view for one controller on top of BaseDetailView and holds its state: ten
 * realtime graph point collections, four feature flags, a colour array, on and off styles, stop
 * and schedule flags, and a flicker timer. Both constructors run InitializeComponent first and
 * call Init last. The overload that takes a controller writes its name into txtDetailController
 * and stores it in controller before Init runs, so Init already sees both.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Common;
using HVACControlLibrary;
using Microsoft.Research.DynamicDataDisplay.Charts;
using XProtocol.SetupWindows.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TORVALOR_HVACCO2License_DDC470_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V100 : BaseDetailView
    {
        /// <summary>
        /// Starts null, and neither constructor assigns it.
        /// </summary>
        private Schedul_10Step_Setup_for_Torvalor_Co2LicenseModel scheduleWndModel = null;

        /// <summary>
        /// These ten separate point collections are all null when the view is constructed.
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

        private bool bUseDefrost = false;
        private bool bUseOA = false;
        private bool bUseEA = false;
        private bool bUseMA = false;

        private System.Windows.Media.Color[] rt_colors = null;

        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        private bool bHaronStop = false;
        private bool bRemoteStop = false;
        private bool bSchedudleEnable = false;

        private DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// This constructor sets neither controller nor the name text, so Init runs without them.
        /// </summary>
        public DV_TORVALOR_HVACCO2License_DDC470_V100()
        {
            InitializeComponent();
            Init();
        }

        public DV_TORVALOR_HVACCO2License_DDC470_V100(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // This call must follow InitializeComponent, because that call creates
            // txtDetailController from the XAML.
            UpdateTextBlock(txtDetailController, controllerName);
            // The controller is assigned before Init so that Init can use it.
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// This static selector is shared by every instance and reads only the time of day of Date, so chart X
        /// positions are in hours.
        /// </summary>
        private static Func<RealtimeGraphItem, double> xh = i => i.Date.TimeOfDay.TotalHours;

    }
}
