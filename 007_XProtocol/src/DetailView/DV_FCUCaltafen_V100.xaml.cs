/*
 * Shows the detail screen for one fan-coil controller. Incoming data bytes go to the model
 * declared in the XAML resources, and a single temperature line on a time-axis plotter is then
 * refreshed on the UI dispatcher. Points are trimmed from the front of the series once they fall
 * outside the configured window, and new points are only appended in time order. Setpoint, mode
 * and fan-speed edits go through the base view's setup helpers, while swing, run and lock are sent
 * as Modbus write-single-coil frames (function 0x05) at coils 2, 0 and 1 through
 * SetCommandForController.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Util;
using Common;
using System.Windows.Threading;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_FCUCaltafen_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_FCUCaltafen_V100 : BaseDetailView
    {
        /// <summary>
        /// Fetched from the XAML resources in Init rather than constructed here, so it stays null
        /// until Init has run after InitializeComponent.
        /// </summary>
        private DV_FCUCaltafen_V100Model model = null;
        private Color[] rt_colors = null;
        private Brush grayBGColor = null, redBGColor = null;
        /// <summary>
        /// Temperature points in increasing Date order; the plotter reads them through the data
        /// source built in Init, and they are changed only inside the dispatcher callback.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private delegate void UpdateRealtimGraphDelegate();

        private delegate void SetStatusBorderColorDelegate(Border bd, bool bOn);
        

        /// <summary>
        /// Leaves controller null, so UpdateUI returns at once and no data reaches the model or
        /// graph.
        /// </summary>
        public DV_FCUCaltafen_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The model exists only after Init reads it from the resources, so ControllerName has to
        /// be set after Init.
        /// </summary>
        public DV_FCUCaltafen_V100(Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;
            controller = ctrl;
            Init();
            model.ControllerName = ctrl.Name;
        }

        private void Init() {
            model = (this.Resources["model"] as DV_FCUCaltafen_V100Model);

            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            // The series draws in rt_colors[0] with line width 2, and its legend text is the
            // localized "temper" string.
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));

            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            grayBGColor = new SolidColorBrush( Color.FromRgb(130, 143, 148) );
            redBGColor = new SolidColorBrush(Color.FromRgb(237, 61, 86));
        }

        EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X is the point's Date converted through the date axis, so points line up with that
            // axis's time scale; Y is the raw Rate.
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// The model parses the bytes first, so the graph refresh reads the freshly updated
        /// NumericTemp.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null) return;

            model.Update(data);
            UpdateRealtimeGraph();
        }


        private void UpdateRealtimeGraph() {
            // Queues the graph change on the plotter's dispatcher instead of touching the bound
            // collection directly from the caller.
            this.realtimePlotter.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), null);
        }

        /// <summary>
        /// Trims expired points from the front, then appends one point stamped with the time the
        /// callback runs.
        /// </summary>
        private void UpdateRealtimeGraphCall()
        {
            DateTime date = DateTime.Now;
            try
            {
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rg_item = rtgraph_col1[0];
                    // The window is RealtimeGraphWidth minutes; with a width of 10, points older
                    // than 600 seconds are removed. The loop stops at the first recent point,
                    // which is correct only because dates are kept increasing.
                    if ((DateTime.Now - rg_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                    else break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rg_last = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Skips the sample when the clock has not moved past the last point (same tick
                    // or clock set back), which keeps dates strictly increasing.
                    if (date <= rg_last.Date) return;
                }

                
                rtgraph_col1.Add(new RealtimeGraphItem { Date = date, Rate = model.NumericTemp });

            }
            catch (Exception e) {
            
            }
        }

        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            // The shown range text and the bounds 5 and 45 passed below describe the same limits
            // and need to change together.
            string setRange = string.Format("{0}:5 ~ 45℃", Res2Str("range"));

            SetupControllerValue(
                    sender, "℃", 0, 1,
                    setRange, 5, 45);
        }

        private void btnSetupOPmode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            
            // Keys 0 to 2 are the mode values offered; the model's current mode and the number 1
            // are passed to the base helper.
            item.Add(0, Res2Str("cooling"));
            item.Add(1, Res2Str("heating"));
            item.Add(2, Res2Str("air_blow"));

            SetupControllerListValue(sender, model.SetNumericOPMode, 1, false, item);
        }

        private void btnSetupWindSpeed_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            
            // Keys 0 to 4 are the fan-speed values offered, passed with the model's current speed
            // and the number 2.
            item.Add(0, Res2Str("stop"));
            item.Add(1, Res2Str("low"));
            item.Add(2, Res2Str("mid"));
            item.Add(3, Res2Str("high"));
            item.Add(4, Res2Str("auto"));

            SetupControllerListValue(sender, model.SetNumericWindSpeed, 2, false, item);
        }


        /// <summary>
        /// Builds an 8-byte frame: slave ID, function 0x05, coil address high then low, 0xFF00 for
        /// on or 0x0000 for off, then CRC. For address 2 and on, a little-endian machine gives ID,
        /// 05, 00, 02, FF, 00, then the two CRC bytes.
        /// </summary>
        private byte[] MakeSetCoilPacket(ushort address, bool bOn) {
            byte[] pkt = new byte[8];
            pkt[0] = controller.ID;  //id
            pkt[1] = 0x05; //function code 
            byte[] addr = BitConverter.GetBytes(address);
			pkt[2] = addr[1]; //address H
			pkt[3] = addr[0]; //address L

            if( bOn ) pkt[4] = 0xff; // data H
            else pkt[4] = 0x00; // data H

			pkt[5] = 0x00; // data L
			// The CRC covers only the first 6 bytes; its high byte is stored at index 6 and its
			// low byte at index 7.
			UInt16 crc = Util.CRC.GetCRC16(pkt, 6);

			byte[] lBytes = BitConverter.GetBytes(crc);
			pkt[6] = lBytes[1];
			pkt[7] = lBytes[0];

			return pkt;
        }


        private void btnSetupSwing_Click(object sender, RoutedEventArgs e)
        {
            // Users with NORMAL authority are refused before any dialog opens or frame is sent.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ListValueItems test = new ListValueItems();

            test.Add(0, "OFF");
            test.Add(1, "ON");

            SetupWnd_ListValues ListSetupWindow = new SetupWnd_ListValues();
            ListSetupWindow.Owner = XProtocolManager.Instance().Owner;
            ListSetupWindow.ItemName = "Swing";
            // The dialog starts on ON only when the model's swing text is exactly "ON"; any other
            // text selects OFF.
            ListSetupWindow.ValueIndex = model.SetSwing == "ON" ? 1 : 0;
            ListSetupWindow.Values = test;

            try
            {
                if (ListSetupWindow.ShowDialog() == true)
                {
                    ushort address = 2;
                    // Any selection above index 0 (ON) writes the coil on.
                    byte[] lastSendBuffer = MakeSetCoilPacket(address, (ListSetupWindow.ValueIndex > 0));

                    string logMsg = "Swing : " + test[ListSetupWindow.ValueIndex];
                    // The length 8 matches the frame from MakeSetCoilPacket; the result picks
                    // between the applied message and the manager's error text.
                    if (SetCommandForController(lastSendBuffer, 8, address, logMsg))
                    {
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                }
            }
            catch (Exception e1)
            {
                Logging.PrintLog("MainWindow::ChangeControllerListValueSetup() : " + e1.Message + "\n" + e1.StackTrace);
                MessageBox.Show(e1.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public override void InitializeUI()
        {
            model.Init();
        }

        private void Image_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Toggles run: after confirmation, coil 0 is written with the opposite of the model's
            // current Run state.
            bool bRun = model.Run;
            MessageBoxResult result;
            if (bRun) result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.No) return;


            ushort address = 0;
            byte[] lastSendBuffer = MakeSetCoilPacket(address, (!bRun));

            string logMsg = string.Format("{0} : {1}", Res2Str("operation"), (!bRun) ? Res2Str("run") : Res2Str("stop"));
            if (SetCommandForController(lastSendBuffer, 8, address, logMsg))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Image_MouseUp_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Toggles lock the same way on coil 1, writing the opposite of the model's current
            // Lock state.
            bool bLock = model.Lock;
            MessageBoxResult result;
            if (bLock) result = MessageBox.Show(Res2Str("set_unlock_question"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show(Res2Str("set_lock_question"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.No) return;


            ushort address = 1;
            byte[] lastSendBuffer = MakeSetCoilPacket(1, (!bLock));

            string logMsg = string.Format("{0} : {1}", Res2Str("lock"), (!bLock) ? " ON" : " OFF");
            if (SetCommandForController(lastSendBuffer, 8, address, logMsg))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
