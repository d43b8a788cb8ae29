/*
 * Shows live data for one controller with two chart lines: current temperature in red and set
 * temperature in green. Each frame passed to UpdateUI is parsed by the model declared in the XAML,
 * and then the chart update is queued on the plotter's dispatcher. That update trims points older
 * than the configured width and appends one point to each line with the same timestamp. Click
 * handlers open value dialogs for set temperature, high and low alarm values and calibration, each
 * with its own register number and limits.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Media;

using XProtocol.DetailView.Models;

using Common;
using XProtocol.SetupWindows;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HANYOUNGV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HANYOUNGV100 : BaseDetailView
    {
        /// <summary>
        /// Looked up from the XAML resources in Init; it parses frames and supplies
        /// TrendCurrentTemp and TrendSettingTemp for the chart.
        /// </summary>
        DV_HANYOUNGV100Model model;

        Color[] rt_colors = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Kept in step with rtgraph_col1: both are trimmed by the same cutoff and are appended
        /// together with one date.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Leaves controller unset, so UpdateUI ignores every frame.
        /// </summary>
        public DV_HANYOUNGV100()
        {
            InitializeComponent();
            Init();
        }

        public DV_HANYOUNGV100(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            // Init comes after InitializeComponent because it reads the XAML resources and the
            // plotter that this call creates.
            Init();
        }

        private void Init()
        {
            model = this.Resources["model"] as DV_HANYOUNGV100Model;

            rt_colors = new Color[7];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("current_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("set_temp"));
        }

        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var graphSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            graphSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graphSource.SetYMapping(ci => ci.Rate);
            return graphSource;
        }

        public override void UpdateUI(byte[] data)
        {
            if (controller == null)
                return;

            model.Update(data);

            // Queued rather than run here so that only the plotter's dispatcher thread changes the
            // two collections.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        delegate void UpdateRealtimGraphDelegate();
        private void UpdateRealtimeGraph()
        {
            DateTime curDateTime = DateTime.Now;

            // Any exception in this block ends the update, possibly after only part of its work.
            try
            {
                // delete data older than the realtime graph width
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ri = rtgraph_col1[0];
                    // The cutoff is RealtimeGraphWidth times 60 seconds; a width of 5 removes
                    // points older than 300 seconds.
                    if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // delete data older than the realtime graph width
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem ri = rtgraph_col2[0];
                    if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ri = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Only rtgraph_col1 is checked; because both lines always get the same date,
                    // this also keeps dates on rtgraph_col2 from repeating.
                    if (curDateTime <= ri.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = curDateTime, Rate = model.TrendCurrentTemp });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = curDateTime, Rate = model.TrendSettingTemp });
            }
            catch (Exception) { }
        }

        public override void InitializeUI() //reset UI
        {
            model.Init();
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0 ~ 50℃", Res2Str("range"));
            // The range text, the 0 and 50 limits and the register number go together; changing
            // one means checking the others.
            SetupControllerValue(sender, "℃", 301, 10, strRange, 0, 50);            //0x012D : Temperature
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // The high and low alarm handlers share the -200 to 200 limits and differ only in
            // register.
            string strRange = string.Format("{0}:-200 ~ 200℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 416, 10, strRange, -200, 200);   //0x01A0 : HighTempAlarmValue
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-200 ~ 200℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 417, 10, strRange, -200, 200);     //0x01A1 : LowTempAlarmValue
        }

        private void btnSetupTempercal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-200 ~ 200℃", Res2Str("range"));
            // Calibration uses the same limits as the alarms but has its own register.
            SetupControllerValue(sender, "℃", 618, 10, strRange, -200, 200);     //0x026A : UserInputCal
        }
    }
}
