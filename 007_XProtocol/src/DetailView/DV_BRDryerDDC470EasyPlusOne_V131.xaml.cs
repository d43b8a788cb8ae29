/*
 * Shows a dryer controller's live state in a WPF detail view and lets the user change its
 * settings. UpdateUI takes one received buffer and decodes bit flags, single bytes and two-byte
 * words at fixed addresses located through AddressToIndex. It writes the results into lamps,
 * toggles and text blocks, then passes eight of the decoded readings to UpdateRealtimeGraph. That
 * method queues them on the plotter's dispatcher, trims old points and appends one time-stamped
 * point per series. The Click handlers open a setting request for one address, using the shown
 * text or controller.recent_data as the current value, and InitializeUI blanks the display fields.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using XControls;
using Util;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_BRDryerDDC470EasyPlusOne_V131.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_BRDryerDDC470EasyPlusOne_V131 : BaseDetailView
    {
        /// <summary>
        /// One collection per plotted series, in the same order as rt_colors and the legend labels
        /// added in Init. Each UpdateRealtimeGraphCall appends one item, with one shared timestamp,
        /// to every collection.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4;
        /// <summary>
        /// Series five to eight carry the readings that UpdateUI decodes with a bar unit. Series
        /// one to four carry the ℃ readings.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5, rtgraph_col6, rtgraph_col7, rtgraph_col8;

        /// <summary>
        /// Line colours indexed 0 to 7, one per series. Init fills this array before any graph is
        /// added, so every AddLineGraph call finds its colour.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// This constructor assigns neither a controller nor a name in this class. The power
        /// handler's null check is what stops a click from reading recent_data in that case.
        /// </summary>
        public DV_BRDryerDDC470EasyPlusOne_V131()
        {
            InitializeComponent();
            // Init runs after InitializeComponent because it adds graphs to realtimePlotter and
            // reads dateAxis. Those XAML-named elements are only assigned by InitializeComponent.
            Init();
        }

        /// <summary>
        /// Runtime constructor. It shows the controller name in the header text and keeps ctrl,
        /// whose recent_data the setting and power handlers read for current values.
        /// </summary>
        public DV_BRDryerDDC470EasyPlusOne_V131(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(this.txtDetailController, controllerName);
            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Builds the palette and the eight empty collections, then registers each collection with
        /// the plotter as a line of thickness 2, labelled from a resource key. The series order
        /// here fixes which UpdateUI value lands on which line.
        /// </summary>
        private void Init()
        {
            rt_colors = new Color[] {
                Color.FromRgb(0xff,0x00,0x00)    // red
                ,Color.FromRgb(0x00,0xff,0x36)   // Green
                ,Color.FromRgb(0x2a,0x00,0xff)   // Blue
                ,Color.FromRgb(0xA7,0x96,0xFF)   // Violet
                ,Color.FromRgb(0xFB,0x5F,0xFF)   // Pink
                ,Color.FromRgb(0x5A,0xAA,0x6B)   // E_Green
                ,Color.FromRgb(0xFF,0xBA,0x00)   // Orange
                ,Color.FromRgb(0x78,0x58,0x00)   // Choco
            };

            // UpdateRealtimeGraphCall edits these same instances after Init has handed them to the
            // plotter, and they are never reassigned afterwards.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Series 1 to 4 are the ℃ key values and series 5 to 8 the bar key values, in the
            // order UpdateUI passes value1 to value8. Series n takes its colour from
            // rt_colors[n-1].
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("indoor_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("indoor_discharge_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("gas_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("set_410_lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("set_410_hp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("set_134_lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("set_134_hp"));
            // Moves the legend to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// CreateRealtimeGraphDataSource(ObservableCollection&lt;RealtimeGraphItem&gt; rates)
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the collection so the plotter reads its points from it. The X mapping turns
            // each item's Date into dateAxis's numeric scale. The Y mapping uses Rate unchanged,
            // so a key value of 23.5 is drawn at height 23.5.
            EnumerableDataSource<RealtimeGraphItem> enumerable_data = new EnumerableDataSource<RealtimeGraphItem>(rates);
            enumerable_data.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date) );
            enumerable_data.SetYMapping(ci => ci.Rate);
            return enumerable_data;
        }

        /// <summary>
        /// Delegate matching UpdateXOnOffToggleCall, needed because Dispatcher.BeginInvoke takes a
        /// Delegate plus its arguments.
        /// </summary>
        private delegate void UpdateXOnOffToggleDelegate(XOnOffToggle toggle, bool bValue);
        
        /// <summary>
        /// Sets a toggle's Status from any thread. On the toggle's own thread it writes at once.
        /// Otherwise it queues the write on the toggle's dispatcher and returns before the write
        /// happens, so a background caller never waits for the UI.
        /// </summary>
        private void UpdateXOnOffToggle(XOnOffToggle toggle, bool bValue)
        {
            if (toggle.CheckAccess())
                UpdateXOnOffToggleCall(toggle, bValue);
            else
                toggle.Dispatcher.BeginInvoke(new UpdateXOnOffToggleDelegate(UpdateXOnOffToggleCall), toggle, bValue);
        }

        /// <summary>
        /// Runs on the toggle's thread, either directly or from the dispatcher queue.
        /// </summary>
        private void UpdateXOnOffToggleCall(XOnOffToggle toggle, bool bValue)
        {
            toggle.Status = bValue;
        }

        /// <summary>
        /// Update UI.
        /// </summary>
        /// <param name="data">buffer.data</param>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer leaves every control as it was. Other buffers are indexed
            // without length checks, so a buffer shorter than the highest index read throws
            // IndexOutOfRangeException part way through, after earlier controls were already
            // updated.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            #region protocol information
            // Two-byte scratch buffer reused for every word. Each decode overwrites both bytes
            // before converting, so nothing carries over between fields.
            System.Byte[] __buffer = new System.Byte[2];
            int __index = 0;
            System.Int16 __snTemp;
            System.UInt16 __unsTemp;
            string __temp;
            // The eight key values are kept here for the graph. They start at 0, and every one is
            // assigned below before UpdateRealtimeGraph is called.
            double __dblValue1 = 0, __dblValue2= 0, __dblValue3 = 0, __dblValue4 =0;
            double __dblValue5 = 0, __dblValue6 = 0, __dblValue7 = 0, __dblValue8 = 0;
            #endregion

            // First output byte. Each of the eight bit masks is passed with its own lamp image,
            // from 1 for evaporator fan main to 128 for condenser fan low. For example, 0x11 sets
            // masks 1 and 16, evaporator fan main and condenser fan main, and clears the other
            // six.
            __index = AddressToIndex(207);
            SetLEDForSystem(data[__index], 1, imgOutputEvaporatorFanMain);
            SetLEDForSystem(data[__index], 2, imgOutputEvaporatorFanHigh);
            SetLEDForSystem(data[__index], 4, imgOutputEvaporatorFanMId);
            SetLEDForSystem(data[__index], 8, imgOutputEvaporatorFanLow);
            SetLEDForSystem(data[__index], 16, imgOutputCondensorFanMain);
            SetLEDForSystem(data[__index], 32, imgOutputCondensorFanHigh);
            SetLEDForSystem(data[__index], 64, imgOutputCondensorFanMid);
            SetLEDForSystem(data[__index], 128, imgOutputCondensorFanLow);

            // Second output byte, with the same one-mask-per-lamp scheme. Masks 1 and 2 are the
            // two compressors, 4 to 32 the valves and heater, and 64 and 128 the dampers.
            __index = AddressToIndex(208);
            SetLEDForSystem(data[__index], 1, imgOutput410Comp);
            SetLEDForSystem(data[__index], 2, imgOutput134Comp);
            SetLEDForSystem(data[__index], 4, imgOutputDefrostingSV);
            SetLEDForSystem(data[__index], 8, imgOutputHSV);
            SetLEDForSystem(data[__index], 16, imgOutputCSV);
            SetLEDForSystem(data[__index], 32, imgOutputDefrostingHeater);
            SetLEDForSystem(data[__index], 64, imgOutputDamper1);
            SetLEDForSystem(data[__index], 128, imgOutputDamper2);

            // Only mask 1 of this byte is shown.
            __index = AddressToIndex(209);
            SetLEDForSystem(data[__index], 1, imgOutputWarning);

            // Four analog outputs, each one raw byte shown as a percentage without scaling. Any
            // value from 0 to 255 is printed as is, so a byte of 75 reads "75%".
            __index = AddressToIndex(213);
            __temp = string.Format("{0}%", data[__index]);
            UpdateTextBlock(txtAO1, __temp);

            __index = AddressToIndex(214);
            __temp = string.Format("{0}%", data[__index]);
            UpdateTextBlock(txtAO2, __temp);

            __index = AddressToIndex(215);
            __temp = string.Format("{0}%", data[__index]);
            UpdateTextBlock(txtAO3, __temp);

            __index = AddressToIndex(216);
            __temp = string.Format("{0}%", data[__index]);
            UpdateTextBlock(txtAO4, __temp);

            #region Key value
            // Key values 1 to 4 are signed 16-bit words in tenths of a degree. The high byte sits
            // at the index just before the one AddressToIndex returns.
            __index = AddressToIndex(218);
            // The swap builds a low-byte-first buffer for BitConverter, which reads in the
            // machine's byte order. On a little-endian PC, data[i-1]=0x00 and data[i]=0xEB give
            // 235, shown as 23.5℃. The bytes 0xFF and 0x9C give -100, shown as -10.0℃.
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            // The scaled value is kept in __dblValue1, so the graph plots degrees rather than raw
            // tenths.
            __dblValue1 = __snTemp * 0.1;
            __temp = string.Format("{0:F1}℃", __dblValue1);
            UpdateTextBlock(keyValue1, __temp);

            __index = AddressToIndex(219);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __dblValue2 = __snTemp * 0.1;
            __temp = string.Format("{0:F1}℃", __dblValue2);
            UpdateTextBlock(keyValue2, __temp);

            __index = AddressToIndex(220);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __dblValue3 = __snTemp * 0.1;
            __temp = string.Format("{0:F1}℃", __dblValue3);
            UpdateTextBlock(keyValue3, __temp);

            __index = AddressToIndex(221);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __dblValue4 = __snTemp * 0.1;
            __temp = string.Format("{0:F1}℃", __dblValue4);
            UpdateTextBlock(keyValue4, __temp);

            // Key values 5 to 8 use the same word decoding and ×0.1 scale but are pressures in
            // bar. A raw 152 shows as 15.2bar.
            __index = AddressToIndex(222);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __dblValue5 = __snTemp * 0.1;
            __temp = string.Format("{0:F1}bar", __dblValue5);
            UpdateTextBlock(keyValue5, __temp);

            __index = AddressToIndex(223);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __dblValue6 = __snTemp * 0.1;
            __temp = string.Format("{0:F1}bar", __dblValue6);
            UpdateTextBlock(keyValue6, __temp);

            __index = AddressToIndex(224);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __dblValue7 = __snTemp * 0.1;
            __temp = string.Format("{0:F1}bar", __dblValue7);
            UpdateTextBlock(keyValue7, __temp);

            __index = AddressToIndex(225);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __dblValue8 = __snTemp * 0.1;
            __temp = string.Format("{0:F1}bar", __dblValue8);
            UpdateTextBlock(keyValue8, __temp);
            #endregion

            // Status byte. Mask 1 goes to the power button image, and masks 2, 4 and 8 go to the
            // defrosting, cooling and heating toggles. For a byte of 0x05 the power mask is set,
            // cooling is on, and defrosting and heating are off.
            __index = AddressToIndex(244);
            SetImagePowerButton(imgPower, data[__index], 1);
            // Toggles are set through UpdateXOnOffToggle, which works whether or not UpdateUI is
            // running on the toggle's thread.
            UpdateXOnOffToggle(stateDefrosting, (data[__index] & 0x02) > 0);
            UpdateXOnOffToggle(stateCooling, (data[__index] & 0x04) > 0);
            UpdateXOnOffToggle(stateHeating, (data[__index] & 0x08) > 0);

            // The byte at this index holds device faults (fans, compressors, pressure trips). The
            // byte just before it holds sensor faults. Each bit maps to its own lamp.
            __index = AddressToIndex(245);
            SetLEDForWarning(data[__index], 1, imgWarnEvaporatorFan);
            SetLEDForWarning(data[__index], 2, imgWarnCondensorFan);
            SetLEDForWarning(data[__index], 4, imgWarn410Comp);
            SetLEDForWarning(data[__index], 8, imgWarn410LP);
            SetLEDForWarning(data[__index], 16, imgWarn410HP);
            SetLEDForWarning(data[__index], 32, imgWarn134Comp);
            SetLEDForWarning(data[__index], 64, imgWarn134LP);
            SetLEDForWarning(data[__index], 128, imgWarn134HP);

            // The same eight masks, applied to the preceding byte for the eight sensor lamps.
            SetLEDForWarning(data[(__index - 1)], 1, imgWarnOASensor);
            SetLEDForWarning(data[(__index - 1)], 2, imgWarnIndoorSensor);
            SetLEDForWarning(data[(__index - 1)], 4, imgWarnIndoorDischargeSensor);
            SetLEDForWarning(data[(__index - 1)], 8, imgWarnGasSensor);
            SetLEDForWarning(data[(__index - 1)], 16, imgWarnLP1Sensor);
            SetLEDForWarning(data[(__index - 1)], 32, imgWarnHP1Sensor);
            SetLEDForWarning(data[(__index - 1)], 64, imgWarnLP2Sensor);
            SetLEDForWarning(data[(__index - 1)], 128, imgWarnHP2Sensor);

            __index = AddressToIndex(246);
            SetLEDForWarning(data[__index], 1, imgWarnDefrostingHeater);

            #region setup Out Controller
            // Fan speed settings: 0 shows low, 1 shows mid, and any other value, not only 2, shows
            // high. The same three-way rule repeats for all six fan settings below, and the fan
            // setup handlers offer 0, 1 or 2.
            __index = AddressToIndex(248);
            if (data[__index] == (byte)0x00)
                UpdateTextBlock(txtSetupAirBlowCondensorFan, Res2Str("low_speed"));
            else if (data[__index] == (byte)0x01)
                UpdateTextBlock(txtSetupAirBlowCondensorFan, Res2Str("mid_speed"));
            else
                UpdateTextBlock(txtSetupAirBlowCondensorFan, Res2Str("high_speed"));

            __index = AddressToIndex(249);
            if (data[__index] == (byte)0x00)
                UpdateTextBlock(txtSetupCoolingCondensorFan, Res2Str("low_speed"));
            else if (data[__index] == (byte)0x01)
                UpdateTextBlock(txtSetupCoolingCondensorFan, Res2Str("mid_speed"));
            else
                UpdateTextBlock(txtSetupCoolingCondensorFan, Res2Str("high_speed"));

            __index = AddressToIndex(250);
            if (data[__index] == (byte)0x00)
                UpdateTextBlock(txtSetupHeatCondensorFan, Res2Str("low_speed"));
            else if (data[__index] == (byte)0x01)
                UpdateTextBlock(txtSetupHeatCondensorFan, Res2Str("mid_speed"));
            else
                UpdateTextBlock(txtSetupHeatCondensorFan, Res2Str("high_speed"));

            __index = AddressToIndex(251);
            if (data[__index] == (byte)0x00)
                UpdateTextBlock(txtSetupAirBlowEvaporatorFan, Res2Str("low_speed"));
            else if (data[__index] == (byte)0x01)
                UpdateTextBlock(txtSetupAirBlowEvaporatorFan, Res2Str("mid_speed"));
            else
                UpdateTextBlock(txtSetupAirBlowEvaporatorFan, Res2Str("high_speed"));

            __index = AddressToIndex(252);
            if (data[__index] == (byte)0x00)
                UpdateTextBlock(txtSetupCoolingEvaporatorFan, Res2Str("low_speed"));
            else if (data[__index] == (byte)0x01)
                UpdateTextBlock(txtSetupCoolingEvaporatorFan, Res2Str("mid_speed"));
            else
                UpdateTextBlock(txtSetupCoolingEvaporatorFan, Res2Str("high_speed"));

            __index = AddressToIndex(253);
            if (data[__index] == (byte)0x00)
                UpdateTextBlock(txtSetupHeatEvaporatorFan, Res2Str("low_speed"));
            else if (data[__index] == (byte)0x01)
                UpdateTextBlock(txtSetupHeatEvaporatorFan, Res2Str("mid_speed"));
            else
                UpdateTextBlock(txtSetupHeatEvaporatorFan, Res2Str("high_speed"));

            // Setpoints and deviations are signed words in tenths, decoded like the key values.
            // The click handlers send them with factor 10 and range checks; for example, 25.0℃
            // corresponds to the raw word 250.
            __index = AddressToIndex(254);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupCoolingTemper, __temp);

            __index = AddressToIndex(255);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupHeatTemper, __temp);

            __index = AddressToIndex(256);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupCoolingTemperDeviation, __temp);

            __index = AddressToIndex(257);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupHeatTemperDeviation, __temp);

            __index = AddressToIndex(258);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupCoolingStopDeviation, __temp);

            __index = AddressToIndex(259);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupHeatStopDeviation, __temp);

            // Condenser fan pressure thresholds use the same word decoding with a bar unit. Their
            // setup range is 0.0 to 35.0 bar.
            __index = AddressToIndex(260);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}bar", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupCoolingFanRunPressure, __temp);

            __index = AddressToIndex(261);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}bar", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupCoolingFanStopPressure, __temp);

            // Zero is shown as the "unused" label. Any other byte is a whole number of seconds up
            // to 255, so 30 shows "30" followed by the sec text. The setup handler offers 1 to 250
            // and pairs 0 with unused.
            __index = AddressToIndex(268);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupParamOutageRecovery, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupParamOutageRecovery, __temp);
            }

            // PSV temperature and its deviation are signed tenth-degree words, like the setpoints
            // above, with no unused value.
            __index = AddressToIndex(272);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupParamPSVTemper, __temp);

            __index = AddressToIndex(273);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupParamPSVTemperDeviation, __temp);

            // Operation stop delays at addresses 276 to 283 are one byte each in seconds, with 0
            // shown as unused, following the outage recovery rule above.
            __index = AddressToIndex(276);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupOPStopDelayCondensorRun, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupOPStopDelayCondensorRun, __temp);
            }

            __index = AddressToIndex(277);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupOPStopDelayCondensorStop, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupOPStopDelayCondensorStop, __temp);
            }

            __index = AddressToIndex(278);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupOPStopDelayEvaporatorRun, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupOPStopDelayEvaporatorRun, __temp);
            }

            __index = AddressToIndex(279);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupOPStopDelayEvaporatorStop, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupOPStopDelayEvaporatorStop, __temp);
            }

            __index = AddressToIndex(280);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupOPStopDelay410CompRun, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupOPStopDelay410CompRun, __temp);
            }

            __index = AddressToIndex(281);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupOPStopDelay410CompStop, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupOPStopDelay410CompStop, __temp);
            }

            __index = AddressToIndex(282);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupOPStopDelay134CompRun, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupOPStopDelay134CompRun, __temp);
            }

            __index = AddressToIndex(283);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupOPStopDelay134CompStop, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupOPStopDelay134CompStop, __temp);
            }

            // Contact type bits: a set bit shows "N.C" and a clear bit shows "N.O". Masks 0x01 to
            // 0x10 cover five outputs. For example, 0x05 makes the evaporator fan and the 410
            // compressor N.C and the rest N.O.
            __index = AddressToIndex(288);
            UpdateTextBlock(txtCPEvaporatorFan, (data[__index] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCondensorFan, (data[__index] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCP410Comp, (data[__index] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCP134Comp, (data[__index] & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPDefrostingHeater, (data[__index] & 0x10) > 0 ? "N.C" : "N.O");

            // Only mask 0x02 of this byte is read; its other bits are ignored.
            __index = AddressToIndex(289);
            UpdateTextBlock(txtCPEmergencyStop, (data[__index] & 0x02) > 0 ? "N.C" : "N.O");

            // Alarm times are single bytes in seconds, with 0 shown as unused. Addresses 290, 292
            // and 294 are read here; the addresses between them are not displayed.
            __index = AddressToIndex(290);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupWarningTimeAirBlow, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupWarningTimeAirBlow, __temp);
            }

            __index = AddressToIndex(292);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupWarningTimeComp, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index],  Res2Str("sec"));
                UpdateTextBlock(txtSetupWarningTimeComp, __temp);
            }

            __index = AddressToIndex(294);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupWarningTimeDefrostingHeater, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupWarningTimeDefrostingHeater, __temp);
            }

            // Emergency stop alarm time is the single-byte field counted in tenths of a second. 0
            // is unused; otherwise 25 shows 2.5 and 250 shows 25.0. This matches the 0.1 to 25.0
            // range and factor 10 in its setup handler.
            __index = AddressToIndex(307);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupWarningTimeEmergencyStop, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0:F1}{1}", (data[__index] * 0.1), Res2Str("sec"));
                UpdateTextBlock(txtSetupWarningTimeEmergencyStop, __temp);
            }

            // LP and HP alarm thresholds are signed words in tenths of a bar. The raw value -11
            // marks the alarm as unused. A raw -10 still shows as -1.0bar, the lowest value the
            // setup handler allows.
            __index = AddressToIndex(308);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            if (__snTemp == -11)
                UpdateTextBlock(txtSetupWarningTimeLP, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0:F1}bar", (__snTemp * 0.1));
                UpdateTextBlock(txtSetupWarningTimeLP, __temp);
            }

            __index = AddressToIndex(309);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            if (__snTemp == -11)
                UpdateTextBlock(txtSetupWarningTimeHP, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0:F1}bar", (__snTemp * 0.1));
                UpdateTextBlock(txtSetupWarningTimeHP, __temp);
            }

            // Zero selects manual recovery; every other byte value shows auto recovery.
            __index = AddressToIndex(310);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupWarningTimeHPRecovery, Res2Str("manual_recovery"));
            else
                UpdateTextBlock(txtSetupWarningTimeHPRecovery, Res2Str("auto_recovery"));

            // Run hours are unsigned words, so the full 0 to 65535 range shows without a sign. As
            // elsewhere the high byte comes first: 0x01 then 0x2C shows 300 followed by the hours
            // text.
            __index = AddressToIndex(311);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __unsTemp = BitConverter.ToUInt16(__buffer, 0);
            __temp = string.Format("{0}{1}", __unsTemp, Res2Str("hours"));
            UpdateTextBlock(txtATEvaporatorFan, __temp);

            __index = AddressToIndex(312);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __unsTemp = BitConverter.ToUInt16(__buffer, 0);
            __temp = string.Format("{0}{1}", __unsTemp, Res2Str("hours"));
            UpdateTextBlock(txtATCondensorFan, __temp);

            __index = AddressToIndex(313);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __unsTemp = BitConverter.ToUInt16(__buffer, 0);
            __temp = string.Format("{0}{1}", __unsTemp, Res2Str("hours"));
            UpdateTextBlock(txtAT410Comp, __temp);

            __index = AddressToIndex(314);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __unsTemp = BitConverter.ToUInt16(__buffer, 0);
            __temp = string.Format("{0}{1}", __unsTemp, Res2Str("hours"));
            UpdateTextBlock(txtAT134Comp, __temp);

            // Operation mode sets both the label and which of the three mode panels is visible: 0
            // is air blow, 1 is cooling, and anything else is heating. Exactly one panel is shown
            // in each case.
            __index = AddressToIndex(315);
            if (data[__index] == 0x00)
            {
                UpdateTextBlock(txtSetupParamOPMode, Res2Str("air_blow_mode"));
                ShowControl(grHeatMode, false);
                ShowControl(grCoolingMode, false);
                ShowControl(grAirBlowMode, true);
            }
            else if (data[__index] == 0x01)
            {
                UpdateTextBlock(txtSetupParamOPMode, Res2Str("cooling_mode"));
                ShowControl(grHeatMode, false);
                ShowControl(grCoolingMode, true);
                ShowControl(grAirBlowMode, false);
            }
            else
            {
                UpdateTextBlock(txtSetupParamOPMode, Res2Str("heating_mode"));
                ShowControl(grHeatMode, true);
                ShowControl(grCoolingMode, false);
                ShowControl(grAirBlowMode, false);
            }

            // Defrost delays are one byte each, with 0 shown as unused. Addresses 318 and 321 are
            // in minutes, the others in seconds.
            __index = AddressToIndex(316);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupDefrostDelaySVRun, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupDefrostDelaySVRun, __temp);
            }

            __index = AddressToIndex(317);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupDefrostDelayHeaterRun, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupDefrostDelayHeaterRun, __temp);
            }

            __index = AddressToIndex(318);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupDefrostDelayHeaterStartTime, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("minute"));
                UpdateTextBlock(txtSetupDefrostDelayHeaterStartTime, __temp);
            }

            __index = AddressToIndex(319);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupDefrostDelay410CompRun, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupDefrostDelay410CompRun, __temp);
            }

            __index = AddressToIndex(321);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupDefrostDelayTotalTime, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("minute"));
                UpdateTextBlock(txtSetupDefrostDelayTotalTime, __temp);
            }

            __index = AddressToIndex(322);
            if (data[__index] == 0x00)
                UpdateTextBlock(txtSetupDefrostDelayAfterSuspend, Res2Str("unused"));
            else
            {
                __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
                UpdateTextBlock(txtSetupDefrostDelayAfterSuspend, __temp);
            }

            // Defrost temperature settings are signed tenth-degree words with no unused value.
            __index = AddressToIndex(323);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupDefrostOA, __temp);

            __index = AddressToIndex(324);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupDefrostOADeviation, __temp);

            __index = AddressToIndex(325);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupDefrostOAGasDeviation, __temp);

            __index = AddressToIndex(326);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupDefrostGasStop, __temp);


            // Unlike the other single-byte delays, zero is not mapped to unused here, so a raw 0
            // shows as 0 followed by the sec text.
            __index = AddressToIndex(327);
            __temp = string.Format("{0}{1}", data[__index], Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostTemperRemain, __temp);

            #region Parameter Setup_sensor
            // Sensor calibration offsets are signed words in tenths and may be negative. For
            // example, 0xFF then 0xEC gives -20, shown as -2.0℃. The setup range is -20.0 to 20.0.
            __index = AddressToIndex(330);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupSensorCalOA, __temp);

            __index = AddressToIndex(331);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupSensorCalIndoor, __temp);

            __index = AddressToIndex(332);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupSensorCalIndoorDischarge, __temp);

            __index = AddressToIndex(333);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}℃", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupSensorCalGasTemper, __temp);

            // Offsets for the four pressure sensors use the same decoding, in bar.
            __index = AddressToIndex(334);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}bar", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupSensorCal410CompLP, __temp);

            __index = AddressToIndex(335);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}bar", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupSensorCal410CompHP, __temp);

            __index = AddressToIndex(336);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}bar", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupSensorCal134CompLP, __temp);

            __index = AddressToIndex(337);
            __buffer[0] = data[__index]; __buffer[1] = data[__index - 1];
            __snTemp = BitConverter.ToInt16(__buffer, 0);
            __temp = string.Format("{0:F1}bar", (__snTemp * 0.1));
            UpdateTextBlock(txtSetupSensorCal134CompHP, __temp);
            #endregion
            #endregion

            // The argument order matches the series order set in Init: four temperatures, then
            // four pressures.
            UpdateRealtimeGraph(__dblValue1, __dblValue2, __dblValue3, __dblValue4, __dblValue5, __dblValue6, __dblValue7, __dblValue8);
        }

        /// <summary>
        /// Signature for the dispatcher call; it must match UpdateRealtimeGraphCall's eight
        /// doubles.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8);
        
        /// <summary>
        /// Always queues the update on the plotter's dispatcher, even when already on that thread.
        /// As a result the graph collections are only changed there, and the point is added after
        /// UpdateUI returns rather than during it.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8);
        }

        /// <summary>
        /// Runs on the plotter's thread. It first drops points older than RealtimeGraphWidth × 60
        /// seconds from the front of each series. It then appends one point per series, stamped
        /// with the time taken at entry, unless that time is not later than the last point of
        /// series 1. Any exception is logged, and the steps after it are skipped.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            // Captured once so all eight new points share one timestamp.
            System.DateTime dateTime = System.DateTime.Now;
            try
            {
                // Points are appended in time order, so the oldest is always at index 0, and the
                // loop stops at the first point still inside the window. With a width of 5, a
                // point 301 seconds old is removed, and one 299 seconds old ends the loop.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ritem = rtgraph_col1[0];
                    // DateTime.Now is read again for each comparison instead of using the captured
                    // dateTime. The width setting is multiplied by 60 before it is compared with
                    // seconds.
                    if ((DateTime.Now - ritem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem ritem = rtgraph_col2[0];
                    if ((DateTime.Now - ritem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem ritem = rtgraph_col3[0];
                    if ((DateTime.Now - ritem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem ritem = rtgraph_col4[0];
                    if ((DateTime.Now - ritem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem ritem = rtgraph_col5[0];
                    if ((DateTime.Now - ritem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem ritem = rtgraph_col6[0];
                    if ((DateTime.Now - ritem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem ritem = rtgraph_col7[0];
                    if ((DateTime.Now - ritem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col8.Count > 0)
                {
                    RealtimeGraphItem ritem = rtgraph_col8[0];
                    if ((DateTime.Now - ritem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }
                // Only series 1 is checked. If the clock has not moved past its last timestamp
                // (same tick, or set backwards), no series gets a point, which keeps series 1's X
                // values strictly increasing.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastitem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dateTime <= lastitem.Date)
                        return;
                }

                // All eight points use the same dateTime, and each Add changes a collection the
                // plotter draws from.
                rtgraph_col1.Add(new RealtimeGraphItem
                {
                    Date = dateTime,
                    Rate = value1
                });
                rtgraph_col2.Add(new RealtimeGraphItem
                {
                    Date = dateTime,
                    Rate = value2
                });
                rtgraph_col3.Add(new RealtimeGraphItem
                {
                    Date = dateTime,
                    Rate = value3
                });
                rtgraph_col4.Add(new RealtimeGraphItem
                {
                    Date = dateTime,
                    Rate = value4
                });
                rtgraph_col5.Add(new RealtimeGraphItem
                {
                    Date = dateTime,
                    Rate = value5
                });
                rtgraph_col6.Add(new RealtimeGraphItem
                {
                    Date = dateTime,
                    Rate = value6
                });
                rtgraph_col7.Add(new RealtimeGraphItem
                {
                    Date = dateTime,
                    Rate = value7
                });
                rtgraph_col8.Add(new RealtimeGraphItem
                {
                    Date = dateTime,
                    Rate = value8
                });
            }
            catch (System.Exception ex)
            {
                // Logs the message and stack trace and does not rethrow, so the view keeps running
                // and the next queued update tries again.
                Logging.PrintLog(string.Format("DV_BRDryerDDC470EasyPlusOne_V131::UpdateRealtimeGraphCall() : {0}\n{1}", ex.Message, ex.StackTrace));
            }
        }

        #region setup click event - Heat mode
        /// <summary>
        /// The speed choices mirror UpdateUI's decoding: 0 low, 1 mid, 2 high. The current value
        /// comes from controller.recent_data[50], which holds address 250, the heating condenser
        /// fan byte that UpdateUI shows. Every handler here reads recent_data at its address minus
        /// 200.
        /// </summary>
        private void btnSetupHeatCondensorFan_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_cons = new SetupWindows.ListValueItems();
            list_cons.Add(0x00, Res2Str("low_speed"));
            list_cons.Add(0x01, Res2Str("mid_speed"));
            list_cons.Add(0x02, Res2Str("high_speed"));
            SetupControllerListValue(Res2Str("heating_condenser_fan"), controller.recent_data[50], 250, true, list_cons);
        }

        private void btnSetupHeatEvaporatorFan_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_cons = new SetupWindows.ListValueItems();
            list_cons.Add(0x00, Res2Str("low_speed"));
            list_cons.Add(0x01, Res2Str("mid_speed"));
            list_cons.Add(0x02, Res2Str("high_speed"));
            SetupControllerListValue(Res2Str("heating_evaporator_fan"), controller.recent_data[53], 253, true, list_cons);
        }

        /// <summary>
        /// Numeric setpoint: the current text, unit, address 255, factor 10 and range 0.0 to 90.0
        /// are passed on. Factor 10 is the inverse of the ×0.1 UpdateUI uses for this word, so
        /// 45.5℃ corresponds to a raw 455.
        /// </summary>
        private void btnSetupHeatTemper_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.0~90.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_temper_setting"), txtSetupHeatTemper.Text, "℃", 255, 10, __strRange, 0.0, 90.0);
        }

        /// <summary>
        /// Heating run and stop deviations are limited to 0.0 to 15.0, with the same factor 10.
        /// </summary>
        private void btnSetupHeatTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.0~15.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_run_dev"), txtSetupHeatTemperDeviation.Text, "℃", 257, 10, __strRange, 0.0, 15.0);
        }

        private void btnSetupHeatStopDeviation_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.0~15.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_stop_dev"), txtSetupHeatStopDeviation.Text, "℃", 259, 10, __strRange, 0.0, 15.0);
        }
        #endregion

        #region setup click event - Cooling mode
        /// <summary>
        /// Cooling fan speeds reuse the 0/1/2 list; recent_data[49] and recent_data[52] hold
        /// addresses 249 and 252.
        /// </summary>
        private void btnSetupCoolingCondensorFan_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_cons = new SetupWindows.ListValueItems();
            list_cons.Add(0x00, Res2Str("low_speed"));
            list_cons.Add(0x01, Res2Str("mid_speed"));
            list_cons.Add(0x02, Res2Str("high_speed"));
            SetupControllerListValue(Res2Str("cooling_condenser_fan"), controller.recent_data[49], 249, true, list_cons);
        }

        private void btnSetupCoolingEvaporatorFan_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_cons = new SetupWindows.ListValueItems();
            list_cons.Add(0x00, Res2Str("low_speed"));
            list_cons.Add(0x01, Res2Str("mid_speed"));
            list_cons.Add(0x02, Res2Str("high_speed"));
            SetupControllerListValue(Res2Str("cooling_evaporator_fan"), controller.recent_data[52], 252, true, list_cons);
        }

        /// <summary>
        /// The cooling setpoint at address 254 uses the same 0.0 to 90.0 range and factor 10 as the
        /// heating setpoint at 255.
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.0~90.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_setting_temper"), txtSetupCoolingTemper.Text, "℃", 254, 10, __strRange, 0.0, 90.0);
        }

        private void btnSetupCoolingTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.0~15.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_start_dev"), txtSetupCoolingTemperDeviation.Text, "℃", 256, 10, __strRange, 0.0, 15.0);
        }

        private void btnSetupCoolingStopDeviation_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.0~15.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_stop_dev"), txtSetupCoolingStopDeviation.Text, "℃", 258, 10, __strRange, 0.0, 15.0);
        }

        /// <summary>
        /// Condenser fan start and stop pressures, at addresses 260 and 261, take 0.0 to 35.0 bar
        /// with factor 10, so 12.5 bar corresponds to the raw word 125.
        /// </summary>
        private void btnSetupCoolingFanRunPressure_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.0~35.0bar", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_condenser_fan_start_pressure"), txtSetupCoolingFanRunPressure.Text, "bar", 260, 10, __strRange, 0.0, 35.0);
        }

        private void btnSetupCoolingFanStopPressure_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.0~35.0bar", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_condenser_fan_stop_pressure"), txtSetupCoolingFanStopPressure.Text, "bar", 261, 10, __strRange, 0.0, 35.0);
        }
        #endregion

        #region setup click event - Air blow
        /// <summary>
        /// Air blow fan speeds at addresses 248 and 251 use the same list as the other modes.
        /// </summary>
        private void btnSetupAirBlowCondensorFan_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_cons = new SetupWindows.ListValueItems();
            list_cons.Add(0x00, Res2Str("low_speed"));
            list_cons.Add(0x01, Res2Str("mid_speed"));
            list_cons.Add(0x02, Res2Str("high_speed"));
            SetupControllerListValue(Res2Str("air_blow_condenser_fan"), controller.recent_data[48], 248, true, list_cons);
        }

        private void btnSetupAirBlowEvaporatorFan_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_cons = new SetupWindows.ListValueItems();
            list_cons.Add(0x00, Res2Str("low_speed"));
            list_cons.Add(0x01, Res2Str("mid_speed"));
            list_cons.Add(0x02, Res2Str("high_speed"));
            SetupControllerListValue(Res2Str("air_blow_evaporator_fan"), controller.recent_data[51], 251, true, list_cons);
        }
        #endregion

        #region setup click event - Operation stop delay
        /// <summary>
        /// Delay settings with an off state take 1 to 250 whole seconds (factor 1), and 0 is paired
        /// with the unused label. The last argument is true when the current byte at
        /// recent_data[76] is 0, which is when UpdateUI shows unused.
        /// </summary>
        private void btnSetupOPStopDelayCondensorRun_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_step"), txtSetupOPStopDelayCondensorRun.Text, Res2Str("sec"), 276, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[76] == 0x00);
        }

        private void btnSetupOPStopDelayCondensorStop_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_stop_delay"), txtSetupOPStopDelayCondensorStop.Text, Res2Str("sec"), 277, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[77] == 0x00);
        }

        private void btnSetupOPStopDelayEvaporatorRun_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("evaporator_fan_start_delay"), txtSetupOPStopDelayEvaporatorRun.Text, Res2Str("sec"), 278, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[78] == 0x00);
        }

        private void btnSetupOPStopDelayEvaporatorStop_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("evaporator_fan_stop_delay"), txtSetupOPStopDelayEvaporatorStop.Text, Res2Str("sec"), 279, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[79] == 0x00);
        }

        /// <summary>
        /// The four compressor delays follow the same pattern for addresses 280 to 283.
        /// </summary>
        private void btnSetupOPStopDelay410CompRun_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("set_410_comp_run_delay"), txtSetupOPStopDelay410CompRun.Text, Res2Str("sec"), 280, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[80] == 0x00);
        }

        private void btnSetupOPStopDelay410CompStop_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("set_410_comp_stop_delay"), txtSetupOPStopDelay410CompStop.Text, Res2Str("sec"), 281, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[81] == 0x00);
        }

        private void btnSetupOPStopDelay134CompRun_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("set_134_comp_run_delay"), txtSetupOPStopDelay134CompRun.Text, Res2Str("sec"), 282, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[82] == 0x00);
        }

        private void btnSetupOPStopDelay134CompStop_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("set_134_comp_stop_delay"), txtSetupOPStopDelay134CompStop.Text, Res2Str("sec"), 283, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[83] == 0x00);
        }
        #endregion

        #region setup click event - Warning
        /// <summary>
        /// The compressor alarm time goes through the Continuous variant, which takes an extra
        /// argument of 2 after the range. The air blow alarm time at 290 uses the same variant,
        /// while the defrost heater alarm time at 294 uses the plain one.
        /// </summary>
        private void btnSetupWarningTimeComp_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));
            SetupControllerValue_SingleMatchedContinuousValue(Res2Str("alarm_time_comp"), txtSetupWarningTimeComp.Text, Res2Str("sec"), 292, 1, __strRange, 1, 250, 2, true, 0, Res2Str("unused"), controller.recent_data[(92)] == 0X00);
        }

        private void btnSetupWarningTimeDefrostingHeater_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_heater_alarm_time"), txtSetupWarningTimeDefrostingHeater.Text, Res2Str("sec"), 294, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0x00);
        }

        /// <summary>
        /// Emergency stop time is entered in seconds with one decimal, from 0.1 to 25.0, with
        /// factor 10, matching UpdateUI's byte × 0.1. Zero is paired with unused.
        /// </summary>
        private void btnSetupWarningTimeEmergencyStop_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("0.1~25.0{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("emergency_stop_alarm_time"), txtSetupWarningTimeEmergencyStop.Text, Res2Str("sec"), 307, 10, __strRange, 0.1, 25.0, true, 0, Res2Str("unused"), controller.recent_data[(107)] == 0X00);
        }

        /// <summary>
        /// The recovery list is 0 for manual and 1 for auto, the same two values UpdateUI tells
        /// apart at address 310.
        /// </summary>
        private void btnSetupWarningTimeHPRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_cons = new SetupWindows.ListValueItems();
            list_cons.Add(0x00, Res2Str("manual_recovery"));
            list_cons.Add(0x01, Res2Str("auto_recovery"));
            SetupControllerListValue(Res2Str("hp_alarm_recovery"), controller.recent_data[110], 310, true, list_cons);
        }
        #endregion

        #region setup click event- Parameter Setup_SensorCal
        /// <summary>
        /// Calibration offsets go through ParameterSetupControllerValue instead of
        /// SetupControllerValue. Each allows -20.0 to 20.0 with factor 10, so a -2.5 offset
        /// corresponds to the raw word -25.
        /// </summary>
        private void btnSetupSensorCalOA_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupSensorCalOA.Text, "℃", 330, 10, __strRange, -20.0, 20.0);
        }

        private void btnSetupSensorCalIndoor_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("indoor_temp_cal"), txtSetupSensorCalIndoor.Text, "℃", 331, 10, __strRange, -20.0, 20.0);
        }

        private void btnSetupSensorCalIndoorDischarge_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("indoor_discharge_temper_cal"), txtSetupSensorCalIndoorDischarge.Text, "℃", 332, 10, __strRange, -20.0, 20.0);
        }

        private void btnSetupSensorCalGasTemper_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("gas_temper_cal"), txtSetupSensorCalGasTemper.Text, "℃", 333, 10, __strRange, -20.0, 20.0);
        }

        private void btnSetupSensorCal410CompLP_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : -20.0~20.0bar", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_410_lp_cal"), txtSetupSensorCal410CompLP.Text, "bar", 334, 10, __strRange, -20.0, 20.0);
        }

        private void btnSetupSensorCal410CompHP_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : -20.0~20.0bar", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_410_hp_cal"), txtSetupSensorCal410CompHP.Text, "bar", 335, 10, __strRange, -20.0, 20.0);
        }

        private void btnSetupSensorCal134CompLP_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : -20.0~20.0bar", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_134_lp_cal"), txtSetupSensorCal134CompLP.Text, "bar", 336, 10, __strRange, -20.0, 20.0);
        }

        private void btnSetupSensorCal134CompHP_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : -20.0~20.0bar", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_134_hp_cal"), txtSetupSensorCal134CompHP.Text, "bar", 337, 10, __strRange, -20.0, 20.0);
        }
        #endregion

        #region setup click event - Defrost
        /// <summary>
        /// Defrost temperature settings at addresses 323 to 326 use ParameterSetupControllerValue
        /// with factor 10. Only the outdoor setting allows 0.0; the two deviations and the gas stop
        /// temperature start at 0.1.
        /// </summary>
        private void btnSetupDefrostOA_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.0~150.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("defrost_oa_temper_setting"), txtSetupDefrostOA.Text, "℃", 323, 10, __strRange, 0.0, 150.0);
        }

        private void btnSetupDefrostOADeviation_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("defrost_oa_temper_dev"), txtSetupDefrostOADeviation.Text, "℃", 324, 10, __strRange, 0.1, 20.0);
        }

        private void btnSetupDefrostOAGasDeviation_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("defrost_oa_gas_dev"), txtSetupDefrostOAGasDeviation.Text, "℃", 325, 10, __strRange, 0.1, 20.0);
        }

        private void btnSetupDefrostGasStop_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.1~150.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("defrost_gas_stop_temper"), txtSetupDefrostGasStop.Text, "℃", 326, 10, __strRange, 0.1, 150.0);
        }

        /// <summary>
        /// Maintain time offers 1 to 250 s and pairs 0 with unused, like the other delays;
        /// recent_data[127] holds address 327.
        /// </summary>
        private void btnSetupDefrostTemperRemain_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_temper_maintain_time"), txtSetupDefrostTemperRemain.Text, Res2Str("sec"), 327, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[127] == 0x00);
        }
        #endregion

        /// <summary>
        /// PSV temperature and its deviation are plain ranged values, 0.0 to 70.0 and 0.0 to 30.0,
        /// with no unused state.
        /// </summary>
        private void btnSetupParamPSVTemper_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.0~70.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("p_sv_temper"), txtSetupParamPSVTemper.Text, "℃", 272, 10, __strRange, 0.0, 70.0);
        }

        private void btnSetupParamPSVTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("{0} : 0.0~30.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("p_sv_temper_dev"), txtSetupParamPSVTemperDeviation.Text, "℃", 273, 10, __strRange, 0.0, 30.0);
        }

        /// <summary>
        /// Defrost delays at addresses 316 to 322 follow the 1 to 250 second pattern, except 318
        /// and 321, which are in minutes.
        /// </summary>
        private void btnSetupDefrostDelaySVRun_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sv_start_delay"), txtSetupDefrostDelaySVRun.Text, Res2Str("sec"), 316, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[116] == 0x00);
        }

        private void btnSetupDefrostDelayHeaterRun_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_heater_start_delay"), txtSetupDefrostDelayHeaterRun.Text, Res2Str("sec"), 317, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[117] == 0x00);
        }

        /// <summary>
        /// Minute-based: the unit passed is the minute text and the range is 1 to 60, as it is for
        /// the total defrost time at 321.
        /// </summary>
        private void btnSetupDefrostDelayHeaterStartTime_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~60{0}", Res2Str("minute"));

            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_heater_run_time"), txtSetupDefrostDelayHeaterStartTime.Text, Res2Str("minute"), 318, 1, __strRange, 1, 60, true, 0, Res2Str("unused"), controller.recent_data[118] == 0x00);
        }

        private void btnSetupDefrostDelay410CompRun_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("set_410_comp_run_delay"), txtSetupDefrostDelay410CompRun.Text, Res2Str("sec"), 319, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[119] == 0x00);
        }

        private void btnSetupDefrostDelayTotalTime_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~60{0}", Res2Str("minute"));

            SetupControllerValue_SingleMatchedValue(Res2Str("total_defrost_time"), txtSetupDefrostDelayTotalTime.Text, Res2Str("minute"), 321, 1, __strRange, 1, 60, true, 0, Res2Str("unused"), controller.recent_data[121] == 0x00);
        }

        private void btnSetupDefrostDelayAfterSuspend_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("suspend_time_after_defrost"), txtSetupDefrostDelayAfterSuspend.Text, Res2Str("sec"), 322, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[122] == 0x00);
        }

        #region setup click event - Operation Setup
        /// <summary>
        /// The mode list is 0 air blow, 1 cooling, 2 heating, mirroring the panels UpdateUI
        /// switches. Unlike the fan lists, the fourth argument here is false.
        /// </summary>
        private void btnSetupParamOPMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_cons = new SetupWindows.ListValueItems();
            list_cons.Add(0x00, Res2Str("air_blow_mode"));
            list_cons.Add(0x01, Res2Str("cooling_mode"));
            list_cons.Add(0x02, Res2Str("heating_mode"));
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[115], 315, false, list_cons);
        }

        /// <summary>
        /// Outage recovery at address 268 follows the 1 to 250 s pattern, with 0 as unused.
        /// </summary>
        private void btnSetupParamOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupParamOutageRecovery.Text, Res2Str("sec"), 268, 1, __strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[68] == 0x00);
        }
        #endregion

        #region setup click event - Warning
        /// <summary>
        /// Air blow alarm time at address 290 takes the same Continuous call and arguments as the
        /// compressor alarm time, for its own address.
        /// </summary>
        private void btnSetupWarningTimeAirBlow_Click(object sender, RoutedEventArgs e)
        {
            string __strRange = string.Format("1~250{0}", Res2Str("sec"));
            SetupControllerValue_SingleMatchedContinuousValue(Res2Str("air_blow_alarm_time"), txtSetupWarningTimeAirBlow.Text, Res2Str("sec"), 290, 1, __strRange, 1, 250, 2, true, 0, Res2Str("unused"), controller.recent_data[(90)] == 0X00);
        }

        /// <summary>
        /// LP alarm threshold in bar, with factor 10 and range -1.0 to 35.0. The raw value -11 is
        /// paired with the unused label, the same value UpdateUI tests for at address 308.
        /// </summary>
        private void btnSetupWarningTimeLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupWarningTimeLP.Text, "bar", 308, 10, "-1.0~35.0bar", -1.0, 35.0, true, -11, Res2Str("unused"), controller.recent_data[108] == -11);
        }

        /// <summary>
        /// HP alarm threshold at address 309 follows the LP rule.
        /// </summary>
        private void btnSetupWarningTimeHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupWarningTimeHP.Text, "bar", 309, 10, "-1.0~35.0bar", -1.0, 35.0, true, -11, Res2Str("unused"), controller.recent_data[109] == -11);
        }
        #endregion
        #region control power event
        /// <summary>
        /// Passes address 244, the current status byte from recent_data[44] widened to ushort, and
        /// mask 0x01, the same bit UpdateUI sends to the power image.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so the user gets an error box
            // and SetupChangePowerValue is never reached.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 0x01);
        }
        #endregion

        /// <summary>
        /// Resets the view to a blank state: every lamp gets a zero byte and zero mask, and every
        /// text block an empty string. Toggles, the mode panels and the graph are not touched, so
        /// they keep their last values.
        /// </summary>
        public override void InitializeUI()
        {
            #region Out Controller
            // Zero byte and zero mask for each output lamp.
            SetLEDForSystem(0, 0, imgOutputEvaporatorFanMain);
            SetLEDForSystem(0, 0, imgOutputEvaporatorFanHigh);
            SetLEDForSystem(0, 0, imgOutputEvaporatorFanMId);
            SetLEDForSystem(0, 0, imgOutputEvaporatorFanLow);
            SetLEDForSystem(0, 0, imgOutputCondensorFanMain);
            SetLEDForSystem(0, 0, imgOutputCondensorFanHigh);
            SetLEDForSystem(0, 0, imgOutputCondensorFanMid);
            SetLEDForSystem(0, 0, imgOutputCondensorFanLow);
            SetLEDForSystem(0, 0, imgOutput410Comp);
            SetLEDForSystem(0, 0, imgOutput134Comp);
            SetLEDForSystem(0, 0, imgOutputDefrostingSV);
            SetLEDForSystem(0, 0, imgOutputHSV);
            SetLEDForSystem(0, 0, imgOutputCSV);
            SetLEDForSystem(0, 0, imgOutputDefrostingHeater);
            SetLEDForSystem(0, 0, imgOutputDamper1);
            SetLEDForSystem(0, 0, imgOutputDamper2);
            SetLEDForSystem(0, 0, imgOutputWarning);

            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");

            #region Key value
            UpdateTextBlock(keyValue1, "");
            UpdateTextBlock(keyValue2, "");
            UpdateTextBlock(keyValue3, "");
            UpdateTextBlock(keyValue4, "");
            UpdateTextBlock(keyValue5, "");
            UpdateTextBlock(keyValue6, "");
            UpdateTextBlock(keyValue7, "");
            UpdateTextBlock(keyValue8, "");
            #endregion

            // Warning lamps, sensor ones included, are also reset with a zero byte and zero mask.
            SetLEDForSystem(0, 0, imgWarnEvaporatorFan);
            SetLEDForSystem(0, 0, imgWarnCondensorFan);
            SetLEDForSystem(0, 0, imgWarn410Comp);
            SetLEDForSystem(0, 0, imgWarn410LP);
            SetLEDForSystem(0, 0, imgWarn410HP);
            SetLEDForSystem(0, 0, imgWarn134Comp);
            SetLEDForSystem(0, 0, imgWarn134LP);
            SetLEDForSystem(0, 0, imgWarn134HP);
            SetLEDForSystem(0, 0, imgWarnOASensor);
            SetLEDForSystem(0, 0, imgWarnIndoorSensor);
            SetLEDForSystem(0, 0, imgWarnIndoorDischargeSensor);
            SetLEDForSystem(0, 0, imgWarnGasSensor);
            SetLEDForSystem(0, 0, imgWarnLP1Sensor);
            SetLEDForSystem(0, 0, imgWarnHP1Sensor);
            SetLEDForSystem(0, 0, imgWarnLP2Sensor);
            SetLEDForSystem(0, 0, imgWarnHP2Sensor);

            SetLEDForSystem(0, 0, imgWarnDefrostingHeater);

            // Every setup text that UpdateUI fills is blanked here, so a field added to UpdateUI
            // needs a matching line in this list to be cleared.
            UpdateTextBlock(txtSetupAirBlowCondensorFan, "");
            UpdateTextBlock(txtSetupCoolingCondensorFan, "");
            UpdateTextBlock(txtSetupHeatCondensorFan, "");
            UpdateTextBlock(txtSetupAirBlowEvaporatorFan, "");
            UpdateTextBlock(txtSetupCoolingEvaporatorFan, "");
            UpdateTextBlock(txtSetupHeatEvaporatorFan, "");
            UpdateTextBlock(txtSetupCoolingTemper, "");
            UpdateTextBlock(txtSetupHeatTemper, "");
            UpdateTextBlock(txtSetupCoolingTemperDeviation, "");
            UpdateTextBlock(txtSetupHeatTemperDeviation, "");
            UpdateTextBlock(txtSetupCoolingStopDeviation, "");
            UpdateTextBlock(txtSetupHeatStopDeviation, "");
            UpdateTextBlock(txtSetupCoolingFanRunPressure, "");
            UpdateTextBlock(txtSetupCoolingFanStopPressure, "");

            UpdateTextBlock(txtSetupParamOutageRecovery, "");
            UpdateTextBlock(txtSetupParamPSVTemper, "");
            UpdateTextBlock(txtSetupParamPSVTemperDeviation, "");
            UpdateTextBlock(txtSetupOPStopDelayCondensorRun, "");
            UpdateTextBlock(txtSetupOPStopDelayCondensorStop, "");
            UpdateTextBlock(txtSetupOPStopDelayEvaporatorRun, "");
            UpdateTextBlock(txtSetupOPStopDelayEvaporatorStop, "");
            UpdateTextBlock(txtSetupOPStopDelay410CompRun, "");
            UpdateTextBlock(txtSetupOPStopDelay410CompStop, "");
            UpdateTextBlock(txtSetupOPStopDelay134CompRun, "");
            UpdateTextBlock(txtSetupOPStopDelay134CompStop, "");

            UpdateTextBlock(txtCPEvaporatorFan, "");
            UpdateTextBlock(txtCPCondensorFan, "");
            UpdateTextBlock(txtCP410Comp, "");
            UpdateTextBlock(txtCP134Comp, "");
            UpdateTextBlock(txtCPDefrostingHeater, "");
            UpdateTextBlock(txtCPEmergencyStop, "");

            UpdateTextBlock(txtSetupWarningTimeAirBlow, "");
            UpdateTextBlock(txtSetupWarningTimeComp, "");
            UpdateTextBlock(txtSetupWarningTimeDefrostingHeater, "");
            UpdateTextBlock(txtSetupWarningTimeEmergencyStop, "");
            UpdateTextBlock(txtSetupWarningTimeLP, "");
            UpdateTextBlock(txtSetupWarningTimeHP, "");
            UpdateTextBlock(txtSetupWarningTimeHPRecovery, "");

            UpdateTextBlock(txtATEvaporatorFan, "");
            UpdateTextBlock(txtATCondensorFan, "");
            UpdateTextBlock(txtAT410Comp, "");
            UpdateTextBlock(txtAT134Comp, "");

            UpdateTextBlock(txtSetupParamOPMode, "");

            UpdateTextBlock(txtSetupDefrostDelaySVRun, "");
            UpdateTextBlock(txtSetupDefrostDelayHeaterRun, "");
            UpdateTextBlock(txtSetupDefrostDelayHeaterStartTime, "");
            UpdateTextBlock(txtSetupDefrostDelay410CompRun, "");
            UpdateTextBlock(txtSetupDefrostDelayTotalTime, "");
            UpdateTextBlock(txtSetupDefrostDelayAfterSuspend, "");

            UpdateTextBlock(txtSetupDefrostOA, "");
            UpdateTextBlock(txtSetupDefrostOAGasDeviation, "");
            UpdateTextBlock(txtSetupDefrostOADeviation, "");
            UpdateTextBlock(txtSetupDefrostGasStop, "");
            UpdateTextBlock(txtSetupDefrostTemperRemain, "");

            #region Parameter Setup_sensor
            UpdateTextBlock(txtSetupSensorCalOA, "");
            UpdateTextBlock(txtSetupSensorCalIndoor, "");
            UpdateTextBlock(txtSetupSensorCalIndoorDischarge, "");
            UpdateTextBlock(txtSetupSensorCalGasTemper, "");
            UpdateTextBlock(txtSetupSensorCal410CompLP, "");
            UpdateTextBlock(txtSetupSensorCal410CompHP, "");
            UpdateTextBlock(txtSetupSensorCal134CompLP, "");
            UpdateTextBlock(txtSetupSensorCal134CompHP, "");
            #endregion

            #endregion
        }
    }
}
