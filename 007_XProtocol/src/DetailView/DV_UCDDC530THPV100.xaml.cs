/*
 * Shows the live state of one controller in a WPF view. Five observable collections each back one
 * line on a realtime plotter, with points placed by date on the time axis. A flicker loop, meant
 * to run on a background thread, blinks the remote-stop text while its run flag stays true.
 * Visibility and HVAC border-style changes coming from other threads are posted to the UI
 * dispatcher.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Common;
using XProtocol.SetupWindows.Models;
using XProtocol.SetupWindows;
using Newtonsoft.Json.Linq;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDDC530THPV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDDC530THPV100 : BaseDetailView
    {
        /// <summary>
        /// Each collection is wrapped by the data source made in CreateRealtimeGraphDataSource, so
        /// items added here are the points of one plotted line.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;

        private SetupWndForUCDDC530V120 WndSchedule = null;
        private SetupWndForUCDDC530V120Model WndSchedulemodel = new SetupWndForUCDDC530V120Model();
        private ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Filled in Init by an as-cast from the view resources, so each is null if its key is
        /// missing or is not a Style.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;
        /// <summary>
        /// bFlicker picks the next phase of RemoteFlicker, and bthFlicker keeps that loop running
        /// while it is true.
        /// </summary>
        private bool bFlicker = false;
        Thread thFlicker = null;
        bool bthFlicker = false;

        public DV_UCDDC530THPV100()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// The controller is stored before Init runs, and the name is shown in the header text
        /// block.
        /// </summary>
        public DV_UCDDC530THPV100(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        private void Init()
        {
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // Color i is used for the line of rtgraph_col(i+1); for example, index 0 colors the
            // first series.
            System.Windows.Media.Color[] brushes = new System.Windows.Media.Color[5];
            brushes[0] = System.Windows.Media.Color.FromRgb(247, 219, 2);
            brushes[1] = System.Windows.Media.Color.FromRgb(195, 0, 16);
            brushes[2] = System.Windows.Media.Color.FromRgb(146, 0, 51);
            brushes[3] = System.Windows.Media.Color.FromRgb(47, 79, 126);
            brushes[4] = System.Windows.Media.Color.FromRgb(37, 124, 123);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();

            #region Realtime Graph Init
            // Each call passes the data source, a color, a line thickness of 2 and a legend label
            // from a resource key.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), brushes[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), brushes[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), brushes[2], 2, Res2Str("lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), brushes[3], 2, Res2Str("hp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), brushes[4], 2, Res2Str("current"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
            #endregion
        }

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The date is turned into a double by dateAxis so that points line up with the time
            // axis; Y is the item's Rate.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        public void RemoteVisibility(bool bVal)
        {
            // Off the UI thread, the method posts itself to the dispatcher and returns before the
            // change is made.
            if (txtRemoteStop.CheckAccess() == true)
            {
                // Hidden keeps the text's layout space, unlike Collapsed.
                if (bVal == true)   txtRemoteStop.Visibility = Visibility.Visible;
                else                txtRemoteStop.Visibility = Visibility.Hidden;
            }
            else
            {
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
            }
        }

        public void RemoteFlicker()
        {
            // This blocks its thread. The flag is read only at the top of each pass, so the loop
            // can run up to 1500 ms after it is cleared.
            while (bthFlicker == true)
            {
                // Each cycle shows the text for 1500 ms and then hides it for 500 ms, a 2-second
                // period.
                if (bFlicker == true)
                {
                    RemoteVisibility(true);
                    bFlicker = false;
                    Thread.Sleep(1500);
                }
                else
                {
                    RemoteVisibility(false);
                    bFlicker = true;
                    Thread.Sleep(500);
                }
            }
        }

        private void SetHVACState(Border bd, bool bHVACState)
        {
            // The change is always queued with BeginInvoke, even on the UI thread, so it happens
            // after the current dispatcher work.
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState == true)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }
    }
}
