/*
 * Shows live data for one controller: each received frame is parsed into a model declared in the
 * XAML, and a single red line of current temperature is kept on a time-based chart. UpdateUI
 * parses the frame and then queues the chart update on the plotter's dispatcher. On that thread,
 * old points are dropped and one new point is appended. Click handlers open setup dialogs for
 * temperature, run mode and wind, or send a power on/off command built as an eight-byte frame
 * ending in a CRC.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Common;
using XProtocol.SetupWindows;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    public partial class DV_ELTLGAIRCONV100 : BaseDetailView
    {
        /// <summary>
        /// Looked up from the XAML resources in Init; it parses each frame and supplies
        /// dCurrentTemp, iRunMode, iSetWind and Running to the rest of this class.
        /// </summary>
        DV_ELTLGAIRCONV100Model model;

        Color[] rt_colors = null;
        /// <summary>
        /// Points of the plotted line, oldest first; changed only in Init and in
        /// UpdateRealtimeGraph, which runs on the dispatcher thread.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Leaves controller unset, so UpdateUI returns at once and this instance never shows data.
        /// </summary>
        public DV_ELTLGAIRCONV100()
        {
            InitializeComponent();
            // Init comes after InitializeComponent because it reads the XAML resources and the
            // plotter that this call creates.
            Init();
        }

        public DV_ELTLGAIRCONV100(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }

        private void Init()
        {
            model = this.Resources["model"] as DV_ELTLGAIRCONV100Model;

            rt_colors = new Color[1];
            rt_colors[0] = Color.FromRgb(255, 0, 0);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("current_temp"));
        }

        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var graphSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X goes through the date axis conversion so points line up with its ticks; the source
            // wraps the live collection, so adding or removing items is what changes the drawn
            // line.
            graphSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graphSource.SetYMapping(ci => ci.Rate);
            return graphSource;
        }

        public override void UpdateUI(byte[] data)
        {
            if (controller == null)
                return;

            model.Update(data);

            // BeginInvoke queues the chart update and returns, so the calling thread never touches
            // the bound collection.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        delegate void UpdateRealtimGraphDelegate();
        private void UpdateRealtimeGraph()
        {
            DateTime curDateTime = DateTime.Now;

            // Any exception in this block ends the update without adding a point.
            try
            {
                // delete data older than the realtime graph width
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ri = rtgraph_col1[0];
                    // The cutoff is RealtimeGraphWidth minutes: with a width of 10, points more
                    // than 600 seconds old are removed from the front until a newer one is met.
                    if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ri = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Two updates within one clock tick would give equal dates; the later one is
                    // skipped so dates keep rising.
                    if (curDateTime <= ri.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = curDateTime, Rate = model.dCurrentTemp });
            }
            catch (Exception) { }
        }

        public override void InitializeUI() //reset UI
        {
            model.Init();
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:18.0 ~ 30.0℃", Res2Str("range"));
            // The range text shown in the dialog and the 18 and 30 limits must be kept in
            // agreement by hand.
            SetupControllerValue(sender, "℃", 1, 10, strRange, 18, 30);
        }

        private void btnRunMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("cooling"));
            lvis.Add(2, Res2Str("air_blow"));
            lvis.Add(3, Res2Str("auto"));
            lvis.Add(4, Res2Str("heating"));

            // The keys are the codes offered for the run mode; 1 is not among them.
            SetupControllerListValue(sender, model.iRunMode, 0, false, lvis);
        }

        private void btnSetWind_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(1, Res2Str("weak_wind"));
            lvis.Add(2, Res2Str("middle_wind"));
            lvis.Add(3, Res2Str("strong_wind"));

            SetupControllerListValue(sender, model.iSetWind, 14, false, lvis);
        }

        private byte[] MakeSetCoilPacket(ushort address, bool bOn)
        {
            byte[] pkt = new byte[8];
            pkt[0] = controller.ID;
            pkt[1] = 5;
            byte[] addr = BitConverter.GetBytes(address);
            // On a little-endian host addr[1] is the high byte, so the address goes out high byte
            // first: 0x0102 gives 0x01 then 0x02.
            pkt[2] = addr[1];
            pkt[3] = addr[0];
            // With function code 5, 0xFF00 means on and 0x0000 off, the value pair of a Modbus
            // write-single-coil request.
            pkt[4] = (byte)(bOn ? 0xFF : 0x00);
            pkt[5] = 0x00;
            ushort crc = Util.CRC.GetCRC16(pkt, 6);
            byte[] bcrc = BitConverter.GetBytes(crc);
            // The CRC covers bytes 0 to 5 and is written in the reverse of BitConverter order.
            pkt[6] = bcrc[1];
            pkt[7] = bcrc[0];
            return pkt;
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            bool run = model.Running;

            MessageBoxResult mresult;
            if (run)
                mresult = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                mresult = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (mresult == MessageBoxResult.No)
                return;

            // Sends the opposite of the current state to coil address 0: a running unit is
            // switched off and a stopped one on.
            byte[] data = MakeSetCoilPacket(0, !run); // run = false(stop), run = true(start)
            string log_str = string.Format("{0} : {1}", Res2Str("operation"), !run ? Res2Str("run") : Res2Str("stop"));
            if (SetCommandForController(data, 8, 0, log_str))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
