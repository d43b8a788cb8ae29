/*
 * Shows one controller's live state and settings. UpdateUI reads values from a received byte array
 * by register address through CalAddress, writes the current reading, LED states and setup values
 * to the view, and then queues the current reading for the realtime plot. The plot's point
 * collection is built in Init and is changed only on the plotter's dispatcher thread. There,
 * points older than the configured window are dropped and a point no newer than the last one is
 * skipped. Click handlers open setup dialogs that start from controller.recent_data and write back
 * to register addresses, and InitializeUI blanks the display.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using Common;
using XControls;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XLanguage;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_FFULCU100V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_FFULCU100V100 : BaseDetailView
    {
        public DV_FFULCU100V100()
        {
            InitializeComponent();

            // Init must run after InitializeComponent because it uses realtimePlotter, which the
            // XAML creates.
            Init();
        }

        public DV_FFULCU100V100(Controller ctrl)
        {
            InitializeComponent();
            UpdateTextBlock(this.txtDetailController, ctrl.Name);

            this.controller = ctrl;
            Init();
        }

      #region Realtime Graph
        /// <summary>
        /// Holds the points of the single current line, in ascending time order; the data source
        /// created in Init reads directly from this collection.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// One colour per plotted line; index 0 (red) is the current line.
        /// </summary>
        private Color[] rt_colors = null;

        private void Init()
        {
            this.rt_colors = new Color[1];
            this.rt_colors[0] = Color.FromRgb(255, 0, 0);

        #region Realtime Graph
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("current"));
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        #endregion
        }

        /// <summary>
        /// Binds to the passed collection itself rather than a copy, mapping each item's Date
        /// through dateAxis to X and its Rate to Y.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> eds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            eds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            eds.SetYMapping(ci => ci.Rate);
            return eds;
        }
      #endregion
      #region Display 
        /// <summary>
        /// Returns without changing anything on null or empty data; otherwise each field is fetched
        /// by register address, and CalAddress locates it in the buffer.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            Int16 i16Value;
            UInt16 ui16Value;
            double dRealtimeGraphValue = 0;

            // Register 200 holds current in tenths of an ampere: a raw value of 37 becomes 3.7,
            // which is shown as "3.7A" and is also the value sent to the graph.
            i16Value = CalAddress.mGetConverterAddrToInt16(data, 200);
            dRealtimeGraphValue = i16Value * 0.1;
            UpdateTextBlock(txtKeyValue1, String.Format("{0:F1}A", dRealtimeGraphValue));

            // The fan outputs are bit flags in the byte at nPos + 1 for register 202: mask 1
            // drives the mid image, 2 the low image and 4 the high image.
            int nPos = CalAddress.mGetConverterAddressPos(202);
            SetLEDForSystem(data[nPos + 1], 1, imgOutputFanMid);
            SetLEDForSystem(data[nPos + 1], 2, imgOutputFanLow);
            SetLEDForSystem(data[nPos + 1], 4, imgOutputFanHigh);

            // The warning flags for register 212 use the same byte, with masks 1, 2, 4, 8 and 16
            // for the five warning images.
            nPos = CalAddress.mGetConverterAddressPos(212);
            SetLEDForWarning(data[nPos + 1], 1, imgWarnCurrentSensor);
            SetLEDForWarning(data[nPos + 1], 2, imgWarnCurrentSensorRefValue);
            SetLEDForWarning(data[nPos + 1], 4, imgWarnOverheat);
            SetLEDForWarning(data[nPos + 1], 8, imgWarnOvercurrent);
            SetLEDForWarning(data[nPos + 1], 16, imgWarnLowCurrent);

            // For registers 214 and 215, zero means the check is off and is shown as "unused"; any
            // other value is in tenths of an ampere, so 50 shows "5.0A".
            i16Value = CalAddress.mGetConverterAddrToInt16(data, 214);

            if (i16Value == 0)
                UpdateTextBlock(txtSetupOvercurrent, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupOvercurrent, String.Format("{0:F1}A", i16Value * 0.1));

            i16Value = CalAddress.mGetConverterAddrToInt16(data, 215);
            if (i16Value == 0)
                UpdateTextBlock(txtSetupLowcurrent, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowcurrent, String.Format("{0:F1}A", i16Value * 0.1));

            // Fan speed ignores the high bit; 0 to 3 map to OFF, LOW, MID and HIGH, and anything
            // else shows "Unknown".
            ui16Value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 216);
            if (ui16Value == 0)
                UpdateTextBlock(txtSetupFanSpeed, "OFF");
            else if (ui16Value == 1)
                UpdateTextBlock(txtSetupFanSpeed, "LOW");
            else if (ui16Value == 2)
                UpdateTextBlock(txtSetupFanSpeed, "MID");
            else if (ui16Value == 3)
                UpdateTextBlock(txtSetupFanSpeed, "HIGH");
            else
                UpdateTextBlock(txtSetupFanSpeed, "Unknown");

            // Delay values are whole seconds; zero shows "unused".
            i16Value = CalAddress.mGetConverterAddrToInt16(data, 217);
            if ( i16Value == 0)
                UpdateTextBlock(txtSetupOperationWarningDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupOperationWarningDelay, String.Format("{0}{1}", i16Value, Res2Str("sec")));

            // Register 218 has no "unused" case, so zero shows as 0 seconds.
            i16Value = CalAddress.mGetConverterAddrToInt16(data, 218);
            UpdateTextBlock(txtSetupWarningDelay, String.Format("{0}{1}", i16Value, Res2Str("sec")));

            i16Value = CalAddress.mGetConverterAddrToInt16(data, 219);
            if (i16Value == 0)
                UpdateTextBlock(txtSetupOutageRecovery, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupOutageRecovery, String.Format("{0}{1}", i16Value, Res2Str("sec")));

            // The graph update goes last, after all text and LEDs are set.
            UpdateRealtimeGraph(dRealtimeGraphValue);

        }
        private delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// BeginInvoke queues the call on the plotter's dispatcher without waiting, so UpdateUI can
        /// be called from any thread while rtgraph_col1 is changed only on the UI thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value);
        }
        private void UpdateRealtimeGraphCall(double value)
        {
            // The timestamp is taken when the queued call runs, not when the data arrived.
            DateTime dt = DateTime.Now;
            try
            {
                // Removes points from the front while the oldest is older than RealtimeGraphWidth
                // minutes; with a width of 10, points older than 600 seconds are dropped. Checking
                // only the first point works because the points are kept in time order.
                while (true)
                {
                    if (this.rtgraph_col1.Count > 0)
                    {
                        // point 폐기 시간
                        RealtimeGraphItem itm = this.rtgraph_col1[0];
                        if ( (DateTime.Now - itm.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60 )
                            this.rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }

                // Skips a point whose time is not later than the last stored point, which keeps X
                // values strictly ascending.
                if ( this.rtgraph_col1.Count > 0 )
                {
                    // 마지막 저장시간 보다 작거나 같으면 저장하지 않음.
                    RealtimeGraphItem itm = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (dt <= itm.Date)
                        return;
                }

                this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value });

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed update loses only that one
                // point.
                Logging.PrintLog("DV_FFULCU100V100::UpdateRealtimeGraphCall() : "+ex.Message + "\n"+ex.StackTrace );
            }
        }
      #endregion
      #region Event Handler
        /// <summary>
        /// recent_data indexes are register address minus 200: here index 149 gives the current
        /// value and 349 is written; the same offset pairs 214 with 14, 216 with 16, and so on.
        /// </summary>
        private void btnSetupAI1Use_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("temper_sensor"));
            values.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(sender, (ushort)controller.recent_data[149], (ushort)349, true, values);
        }

        private void btnSetupOvercurrent_Click(object sender, RoutedEventArgs e)
        {
            // The range is 0.1 to 5.0 A with a scale of 10, which matches the tenths stored in
            // register 214; zero is offered as "unused", and the last argument is true when the
            // stored value is currently 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("overcurrent"), txtSetupOvercurrent.Text, "A", (UInt16)(214), 10, Range2Str("0.1~5.0", "A"), 0.1, 5, false, 0, Res2Str("unused"), controller.recent_data[14] == 0);
        }

        private void btnSetupLowcurrent_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("low_current"), txtSetupLowcurrent.Text, "A", (UInt16)(215), 10, Range2Str("0.1~5.0", "A"), 0.1, 5, false, 0, Res2Str("unused"), controller.recent_data[15] == 0);
        }

        /// <summary>
        /// The list entries match the fan speed values decoded in UpdateUI.
        /// </summary>
        private void btnSetupFanSpeed_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, "OFF");
            values.Add(1, "LOW");
            values.Add(2, "MID");
            values.Add(3, "HIGH");
            SetupControllerListValue(Res2Str("fan_speed"), (ushort)controller.recent_data[16], (ushort)(216), false, values);
        }

        private void btnSetupOperationWarningDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("start_alarm_delay"), txtSetupOperationWarningDelay.Text, Res2Str("sec"), (UInt16)(217), 1, Range2Str("1~99", Res2Str("sec")), 1, 99, false, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupWarningDelay_Click(object sender, RoutedEventArgs e)
        {
            // Uses plain SetupControllerValue with no "unused" choice, matching the display of
            // register 218, which has no zero case.
            SetupControllerValue(Res2Str("warning_delay"), txtSetupWarningDelay.Text, Res2Str("sec"), (UInt16)(218), 1, Range2Str("1~99", Res2Str("sec")), 1, 99);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the other delays, but the range stops at 50 seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, Res2Str("sec"), (UInt16)(219), 1, Range2Str("1~50", Res2Str("sec")), 1, 50, false, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }
      #endregion
      #region Common Method
        /// <summary>
        /// Passing 0 as the value turns every warning mask off; the fan output LEDs and the graph
        /// points are left unchanged.
        /// </summary>
        public override void InitializeUI()
        {
            UpdateTextBlock(this.txtKeyValue1, "");

            SetLEDForWarning(0, 1, imgWarnCurrentSensor);
            SetLEDForWarning(0, 2, imgWarnCurrentSensorRefValue);
            SetLEDForWarning(0, 16, imgWarnOverheat);
            SetLEDForWarning(0, 32, imgWarnOvercurrent);
            SetLEDForWarning(0, 64, imgWarnLowCurrent);

            UpdateTextBlock(txtSetupOvercurrent, "");
            UpdateTextBlock(txtSetupLowcurrent, "");
            UpdateTextBlock(txtSetupFanSpeed, "");
            UpdateTextBlock(txtSetupOperationWarningDelay, "");
            UpdateTextBlock(txtSetupWarningDelay, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
        }
      #endregion
    }
}
