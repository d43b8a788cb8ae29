/*
 * Shows one controller's register snapshot as text, LED images, state borders and a nine-series
 * live chart, and lets the user change the controller's settings from buttons. UpdateUI reads each
 * register through Util.CalAddress. It scales signed tenths by 0.1, turns coded values into
 * labels, shows or hides the EA, Mix and Coil rows, and then queues one chart sample on the
 * plotter's dispatcher. UpdateRealtimeGraphCall drops samples older than the configured graph
 * width before it appends new ones, and it is the only place that changes the nine collections
 * built in Init. The click handlers pass register addresses, scale factors and ranges to the
 * base-class setup helpers, and the schedule handler writes back only the fields the dialog
 * changed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Util;
using Common;
using XProtocol.SetupWindows;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Threading;
using System.Collections.ObjectModel;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_WDDDC470LorvaTecV130.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_WDDDC470LorvaTecV130 : BaseDetailView
    {
        /// <summary>
        /// One line colour per chart series. Init pairs index 0 with series 1, index 1 with series
        /// 2 and so on, so adding or reordering a series means changing both this array and the
        /// AddLineGraph calls.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Styles for the on/off state borders. They stay null until Init fetches them from the
        /// view's resources, and UpdateStateCall assigns whichever one the flag selects.
        /// </summary>
        Style stateOnStyle = null;
        Style stateOffStyle = null;
        /// <summary>
        /// One sample list per plotted line, in the order of the UpdateRealtimeGraph arguments: 1–4
        /// are the inhale temperature and humidity pairs, 5–6 EA, 7–8 Mix and 9 the coil
        /// temperature. The chart's data sources hold these exact instances, so the fields must not
        /// be replaced after Init.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        ObservableCollection<RealtimeGraphItem> rtgraph_col8;
        ObservableCollection<RealtimeGraphItem> rtgraph_col9;

        /// <summary>
        /// Parameterless constructor. It leaves the controller unset, so the handlers that read
        /// controller.recent_data need a controller assigned before they run; imgPower_MouseUp is
        /// the only handler that checks for null.
        /// </summary>
        public DV_WDDDC470LorvaTecV130()
        {
            // Builds the XAML elements first, because Init uses realtimePlotter, dateAxis and
            // this.Resources, which exist only after this call.
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Constructor used with a live controller: it shows the controller's name, keeps the
        /// controller for later reads and writes, and builds the chart.
        /// </summary>
        public DV_WDDDC470LorvaTecV130(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // Runs after InitializeComponent because txtDetailController is created by the XAML
            // load.
            UpdateTextBlock(txtDetailController, controllerName);
            // Stores the controller whose recent_data the setup handlers read and whose registers
            // they write.
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Sets up the chart and the state styles. It must run once, after InitializeComponent; a
        /// second call would add a second set of nine line graphs.
        /// </summary>
        private void Init()
        {
            // Fixed RGB colours for the nine series, in series order.
            rt_colors = new Color[9];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(251, 95, 255);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            rt_colors[7] = Color.FromRgb(120, 88, 0);
            rt_colors[8] = Color.FromRgb(0, 88, 120);

            // The collections are created before the AddLineGraph calls because each data source
            // wraps the instance it is given; a later new collection in the field would not reach
            // the chart.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();

            // Each call adds one line: the data source over its collection, the colour at the
            // matching index, a thickness of 2 and the legend label. The label of series 6 comes
            // from Res2Str, while the others are fixed strings.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0],
                     2, "흡입1온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1],
                     2, "흡입1습도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2],
                     2, "흡입2온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3],
                     2, "흡입2습도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4],
                     2, "배기온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5],
                     2, Res2Str("ea_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6],
                     2, "믹스온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7],
                     2, "믹스습도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8],
                     2, "코일온도");

            // Moves the plotter's legend to the right edge of the chart.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // The "as" casts yield null if a key is missing or is not a Style, and UpdateStateCall
            // would then clear the border's style instead of failing.
            stateOnStyle = this.Resources["StateON"] as Style;
            stateOffStyle = this.Resources["StateOFF"] as Style;
        }

        /// <summary>
        /// Wraps a sample collection as a chart data source. X is the sample time converted to the
        /// date axis's double scale, so points line up with that axis, and Y is the stored Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // dateAxis.ConvertToDouble turns the DateTime into the numeric position the date axis
            // uses; a raw DateTime cannot be plotted directly.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Delegate type that lets UpdateStateCall be queued through Dispatcher.BeginInvoke with
        /// its two arguments.
        /// </summary>
        private delegate void UpdateStateDelegate(Border bd, bool bValue);
        /// <summary>
        /// Sets a state border's style from any thread. On the border's own thread it applies the
        /// style at once; on other threads it queues the change and returns before the change is
        /// applied.
        /// </summary>
        private void UpdateState(Border bd, bool bValue)
        {
            // CheckAccess is true only on the thread that owns the border. Setting Style from
            // another thread would throw, hence the BeginInvoke branch.
            if (bd.CheckAccess()) UpdateStateCall(bd, bValue);
            else
            {
                bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(UpdateStateCall), bd, bValue);
                return;
            }
        }
        /// <summary>
        /// Picks the on or off style for the border. Call it only on the border's thread, which
        /// UpdateState ensures.
        /// </summary>
        private void UpdateStateCall(Border bd, bool bValue)
        {
            if (bValue) bd.Style = stateOnStyle;
            else bd.Style = stateOffStyle;
        }

        /// <summary>
        /// Turns one raw snapshot into the whole display. Each section reads a register through
        /// CalAddress, scales or maps it, and writes the result through UpdateTextBlock, an LED
        /// helper or a row-height helper. The nine graph values and the sensor-use bits are
        /// gathered along the way and sent to the chart in one call at the end.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty snapshot leaves the view unchanged; nothing is cleared.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] b = new byte[2];

            int pos;
            Int16 i16;
            UInt16 ui16;
            string strVal;

            double tmp;
            double inhale1TemperValue = 0;
            double inhale1HumidValue = 0;
            double inhale2TemperValue = 0;
            double inhale2HumidValue = 0;
            double eaTemperValue = 0;
            double eaHumidValue = 0;
            double mixTemperValue = 0;
            double mixHumidValue = 0;
            double coilTemperValue = 0;
            // Example: with the EA and Coil sensors marked used but Mix unused, the later steps
            // leave bUsedGraph at 0b101 = 5, so series 5, 6 and 9 get samples and 7 and 8 do not.
            byte bUsedGraph = 0; //b0 : EA b1 : Mix b2 : Coil

            // Output Status
            pos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            // Each call tests one mask against the same byte, so the masks 1 to 128 read the eight
            // bits of register 207's byte at pos as eight output LEDs.
            SetLEDForSystem(data[pos], 1, imgOutputFan);
            SetLEDForSystem(data[pos], 2, imgOutputComp1);
            SetLEDForSystem(data[pos], 4, imgOutputSV1);
            SetLEDForSystem(data[pos], 8, imgOutputSV2);
            SetLEDForSystem(data[pos], 16, imgOutputSV3);
            SetLEDForSystem(data[pos], 32, imgOutputCV1);
            SetLEDForSystem(data[pos], 64, imgOutputCV2);
            SetLEDForSystem(data[pos], 128, imgOutputComp2);

            // Register 208 carries seven more outputs in bits 1 to 64; mask 128 of this byte is
            // not shown.
            pos = Util.CalAddress.mGetConverterAddressPos(208) + 1;
            SetLEDForSystem(data[pos], 1, imgOutputSV4);
            SetLEDForSystem(data[pos], 2, imgOutputSV5);
            SetLEDForSystem(data[pos], 4, imgOutputSV6);
            SetLEDForSystem(data[pos], 8, imgOutputCV3);
            SetLEDForSystem(data[pos], 16, imgOutputCV4);
            SetLEDForSystem(data[pos], 32, imgOutputHeating1);
            SetLEDForSystem(data[pos], 64, imgOutputHeating2);

            // Inhale Temperatrue
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            // Registers holding signed tenths are scaled by 0.1 and shown with one decimal: a raw
            // 253 shows 25.3℃, and a raw −15 shows −1.5℃. The unscaled value also goes to the
            // chart.
            inhale1TemperValue = i16 * 0.1;
            UpdateTextBlock(txtCurInhale1Temper, String.Format("{0:F1}℃", inhale1TemperValue));

            // Inhale Humidity
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            // Humidity uses the same tenths scaling, so a raw 455 shows 45.5%.
            inhale1HumidValue = i16 * 0.1;
            UpdateTextBlock(txtCurInhale1Humid, String.Format("{0:F1}%", inhale1HumidValue));

            // Analog Open Rate
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The eight analog outputs (215–222) are read unsigned and shown as whole percent with
            // no scaling: a raw 75 shows 75%.
            UpdateTextBlock(txtAO1, ui16.ToString() + "%");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtAO2, ui16.ToString() + "%");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtAO3, ui16.ToString() + "%");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtAO4, ui16.ToString() + "%");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            UpdateTextBlock(txtAO5, ui16.ToString() + "%");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            UpdateTextBlock(txtAO6, ui16.ToString() + "%");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            UpdateTextBlock(txtAO7, ui16.ToString() + "%");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            UpdateTextBlock(txtAO8, ui16.ToString() + "%");

            // Low , High Pressure Sensor
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            // The four pressure readings (224–227) are signed tenths in kg/㎠. When the matching
            // sensor register (305–308) holds 0, the code further down replaces the text with "-",
            // so that step must stay after this one.
            tmp = i16 * 0.1;
            UpdateTextBlock(txtLP1, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtLP2, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtHP1, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtHP2, String.Format("{0:F1}kg/㎠", tmp));

            // Coil Temperature
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            tmp = i16 * 0.1;
            // The coil reading is kept for the chart, where it is plotted only when the coil
            // sensor register (392) holds 1.
            coilTemperValue = tmp;
            UpdateTextBlock(txtCurCoilTemper, String.Format("{0:F1}℃", tmp));

            // Temperature
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            // Second inhale pair, registers 237 and 238, stored for chart series 3 and 4.
            inhale2TemperValue = i16 * 0.1;
            UpdateTextBlock(txtCurInhale2Temper, String.Format("{0:F1}℃", inhale2TemperValue));

            // Humidity
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            inhale2HumidValue = i16 * 0.1;
            UpdateTextBlock(txtCurInhale2Humid, String.Format("{0:F1}%", inhale2HumidValue));

            // Temperature
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            // The EA pair (239, 240) is read and shown even when the EA sensor is marked unused;
            // the row is hidden and the chart skips the values in that case.
            eaTemperValue = i16 * 0.1;
            UpdateTextBlock(txtCurEATemper, String.Format("{0:F1}℃", eaTemperValue));

            // Humidity
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            eaHumidValue = i16 * 0.1;
            UpdateTextBlock(txtCurEAHumid, String.Format("{0:F1}%", eaHumidValue));

            // Temperature
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            // The Mix pair (241, 242) behaves the same way, tied to sensor register 311 and bit 1
            // of bUsedGraph.
            mixTemperValue = i16 * 0.1;
            UpdateTextBlock(txtCurMixTemper, String.Format("{0:F1}℃", mixTemperValue));

            // Humidity
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 242);
            mixHumidValue = i16 * 0.1;
            UpdateTextBlock(txtCurMixHumid, String.Format("{0:F1}%", mixHumidValue));

            // Power, Heater State
            pos = Util.CalAddress.mGetConverterAddressPos(244) + 1;
            // Register 244 holds power in the mask-1 bit and heating in the mask-4 bit. For
            // example, a byte of 0x05 sets both the power image and the heating state to on.
            // imgPower_MouseUp writes to this same register.
            SetImagePowerButton(imgPower, data[pos], 1);
            UpdateState(stateHeating, (data[pos] & 0x4) > 0);

            // 경보 정보
            pos = Util.CalAddress.mGetConverterAddressPos(245) + 1;
            // Register 245 packs eleven alarms: eight in the byte at pos and three more in masks
            // 1, 2 and 4 of the byte before it.
            SetLEDForWarning(data[pos], 1, imgWarnFan);
            SetLEDForWarning(data[pos], 2, imgWarnComp1);
            SetLEDForWarning(data[pos], 4, imgWarnComp2);
            SetLEDForWarning(data[pos], 8, imgWarnHeating);
            SetLEDForWarning(data[pos], 16, imgWarnTemperSensor);
            SetLEDForWarning(data[pos], 32, imgWarnHumidSensor);
            SetLEDForWarning(data[pos], 64, imgWarnLP1Sensor);
            SetLEDForWarning(data[pos], 128, imgWarnLP2Sensor);
            // pos - 1 is the other byte of the same two-byte register, which holds the HP1, HP2
            // and coil sensor alarms.
            SetLEDForWarning(data[pos - 1], 1, imgWarnHP1Sensor);
            SetLEDForWarning(data[pos - 1], 2, imgWarnHP2Sensor);
            SetLEDForWarning(data[pos - 1], 4, imgWarnCoilSensor);

            pos = Util.CalAddress.mGetConverterAddressPos(246) + 1;
            // Register 246 packs fourteen alarms the same way: eight in the byte at pos and six in
            // masks 1 to 32 of the byte before it.
            SetLEDForWarning(data[pos], 1, imgWarnLowTemper);
            SetLEDForWarning(data[pos], 2, imgWarnHighTemper);
            SetLEDForWarning(data[pos], 4, imgWarnLowHumid);
            SetLEDForWarning(data[pos], 8, imgWarnHighHumid);
            SetLEDForWarning(data[pos], 16, imgWarnInhaleTemper);
            SetLEDForWarning(data[pos], 32, imgWarnInhaleHumid);
            SetLEDForWarning(data[pos], 64, imgWarnEATemper);
            SetLEDForWarning(data[pos], 128, imgWarnEAHumid);
            SetLEDForWarning(data[pos - 1], 1, imgWarnMixTemper);
            SetLEDForWarning(data[pos - 1], 2, imgWarnMixHumid);
            SetLEDForWarning(data[pos - 1], 4, imgWarnLP1);
            SetLEDForWarning(data[pos - 1], 8, imgWarnLP2);
            SetLEDForWarning(data[pos - 1], 16, imgWarnHP1);
            SetLEDForWarning(data[pos - 1], 32, imgWarnHP2);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            // For these delay registers (248–252), 0 means the feature is unused and any other
            // value is whole seconds. For example, a raw 30 shows "30" followed by the localized
            // seconds text. The setup handlers pass 0 as the matching "unused" value.
            if (ui16 == 0) strVal = Res2Str("unused");
            else strVal = ui16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOutageRecovery, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (ui16 == 0) strVal = Res2Str("unused");
            else strVal = ui16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (ui16 == 0) strVal = Res2Str("unused");
            else strVal = ui16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (ui16 == 0) strVal = Res2Str("unused");
            else strVal = ui16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (ui16 == 0) strVal = Res2Str("unused");
            else strVal = ui16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, strVal);

            // Control Temperature
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            // The two control temperatures (253, 254) are signed tenths, and
            // btnSetupBP1Temper_Click and btnSetupBP2Temper_Click write them with a factor of
            // 10.0.
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupBP1Temper, String.Format("{0:F1}℃", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupBP2Temper, String.Format("{0:F1}℃", tmp));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 255);
            // The step registers (255, 256) use 0 for unused and otherwise a step count. Their
            // setup handlers allow 1 to 2.
            if (ui16 == 0) strVal = Res2Str("unused");
            else strVal = ui16.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupHeatingStep, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 256);
            if (ui16 == 0) strVal = Res2Str("unused");
            else strVal = ui16.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupCompStep, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 257);
            // Register 257 is a two-way choice. The 0 and 1 labels follow the same order as the
            // list built in btnSetupCompSwithcing_Click.
            if (ui16 == 0) strVal = "순차운전";
            else if (ui16 == 1) strVal = "적산교번";
            UpdateTextBlock(txtSetupCopmSwitching, strVal);

            // Alarm Setup
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);
            // The alarm delay registers 283, 284, 286, 293 and 294 share the 0-means-unused rule.
            // Register 285 is not displayed, though btnSetupAlarmComp_Click writes it together
            // with 284.
            if (ui16 == 0) strVal = Res2Str("unused");
            else strVal = ui16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmFan, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 284);
            if (ui16 == 0) strVal = Res2Str("unused");
            else strVal = ui16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmComp, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
            if (ui16 == 0) strVal = Res2Str("unused");
            else strVal = ui16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHeating, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 293);
            if (ui16 == 0) strVal = Res2Str("unused");
            else strVal = ui16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHalon, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 294);
            if (ui16 == 0) strVal = Res2Str("unused");
            else strVal = ui16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmRemote, strVal);

            // -201 is the "unused" marker for the temperature alarm limits and -1 for the humidity
            // alarm limits. Any other raw value is tenths, so a raw 300 displays as 30.0.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 301);
            if (i16 == -201) strVal = Res2Str("unused");
            else strVal = String.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupAlarmHighTemper, strVal);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 302);
            if (i16 == -201) strVal = Res2Str("unused");
            else strVal = String.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupAlarmLowTemper, strVal);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 303);
            if (i16 == -1) strVal = Res2Str("unused");
            else strVal = String.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(txtSetupAlarmHighHumid, strVal);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 304);
            if (i16 == -1) strVal = Res2Str("unused");
            else strVal = String.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(txtSetupAlarmLowHumid, strVal);

            // Registers 305–308 say whether each pressure sensor is in use: 0 marks it unused and
            // blanks the reading shown earlier with "-", and 1 marks it used.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (ui16 == 0)
            {
                strVal = Res2Str("unused");
                UpdateTextBlock(txtLP1, "-");
            }
            else if (ui16 == 1) strVal = Res2Str("used");
            UpdateTextBlock(txtSetupLP1Sensor, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (ui16 == 0)
            {
                strVal = Res2Str("unused");
                UpdateTextBlock(txtLP2, "-");
            }
            else if (ui16 == 1) strVal = Res2Str("used");
            UpdateTextBlock(txtSetupLP2Sensor, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (ui16 == 0)
            {
                strVal = Res2Str("unused");
                UpdateTextBlock(txtHP1, "-");
            }
            else if (ui16 == 1) strVal = Res2Str("used");
            UpdateTextBlock(txtSetupHP1Sensor, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            if (ui16 == 0)
            {
                strVal = Res2Str("unused");
                UpdateTextBlock(txtHP2, "-");
            }
            else if (ui16 == 1) strVal = Res2Str("used");
            UpdateTextBlock(txtSetupHP2Sensor, strVal);

            // EA Humid Senosr
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 310);
            // Register 310 controls the EA row. A 0 collapses the row to zero pixels, while a 1
            // gives it 45 pixels and enables the EA series in the chart. The height is reapplied
            // on every snapshot.
            if (ui16 == 0)
            {
                strVal = Res2Str("unused");
                SetRowDefinitionHeight(rdEA, 0, GridUnitType.Pixel);
            }
            else if (ui16 == 1)
            {
                strVal = Res2Str("used");
                // Sets bit 0, which UpdateRealtimeGraphCall tests with mask 0x1 before adding
                // samples to series 5 and 6.
                bUsedGraph |= (1 << 0);
                SetRowDefinitionHeight(rdEA, 45, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupEASensor, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 311);
            if (ui16 == 0)
            {
                strVal = Res2Str("unused");
                SetRowDefinitionHeight(rdMix, 0, GridUnitType.Pixel);
            }
            else if (ui16 == 1)
            {
                strVal = Res2Str("used");
                // Bit 1 enables series 7 and 8, tested with mask 0x2.
                bUsedGraph |= (1 << 1);
                SetRowDefinitionHeight(rdMix, 45, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupMixSensor, strVal);

            // Sensor Calibration
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            // The calibration offsets (312–319) are signed tenths with no "unused" value: a raw
            // −15 shows −1.5℃. Their handlers use the hex forms 0x138 to 0x13F of the same
            // addresses.
            strVal = String.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupInhale1TemperCal, strVal);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            strVal = String.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(txtSetupInhale1HumidCal, strVal);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 314);
            strVal = String.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupInhale2TemperCal, strVal);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 315);
            strVal = String.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(txtSetupInhale2HumidCal, strVal);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 316);
            strVal = String.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupEATemperCal, strVal);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
            strVal = String.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(txtSetupEAHumidCal, strVal);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 318);
            strVal = String.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupMixTemperCal, strVal);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 319);
            strVal = String.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(txtSetupMixHumidCal, strVal);

            // Analog Output Definition
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            // Registers 320–327 each hold a code from 0 to 7 that names the signal sent to one
            // analog output. The labels are in the same order as the lists built in the
            // btnSetupAO*Output_Click handlers.
            if (ui16 == 0) strVal = "BP1";
            else if (ui16 == 1) strVal = "BP2";
            else if (ui16 == 2) strVal = "외기댐퍼";
            else if (ui16 == 3) strVal = "흡입1";
            else if (ui16 == 4) strVal = "흡입2";
            else if (ui16 == 5) strVal = "난방1";
            else if (ui16 == 6) strVal = "난방2";
            else if (ui16 == 7) strVal = "냉방비례";
            UpdateTextBlock(txtSetupAO1Output, strVal);
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            if (ui16 == 0) strVal = "BP1";
            else if (ui16 == 1) strVal = "BP2";
            else if (ui16 == 2) strVal = "외기댐퍼";
            else if (ui16 == 3) strVal = "흡입1";
            else if (ui16 == 4) strVal = "흡입2";
            else if (ui16 == 5) strVal = "난방1";
            else if (ui16 == 6) strVal = "난방2";
            else if (ui16 == 7) strVal = "냉방비례";
            UpdateTextBlock(txtSetupAO2Output, strVal);
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            if (ui16 == 0) strVal = "BP1";
            else if (ui16 == 1) strVal = "BP2";
            else if (ui16 == 2) strVal = "외기댐퍼";
            else if (ui16 == 3) strVal = "흡입1";
            else if (ui16 == 4) strVal = "흡입2";
            else if (ui16 == 5) strVal = "난방1";
            else if (ui16 == 6) strVal = "난방2";
            else if (ui16 == 7) strVal = "냉방비례";
            UpdateTextBlock(txtSetupAO3Output, strVal);
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            if (ui16 == 0) strVal = "BP1";
            else if (ui16 == 1) strVal = "BP2";
            else if (ui16 == 2) strVal = "외기댐퍼";
            else if (ui16 == 3) strVal = "흡입1";
            else if (ui16 == 4) strVal = "흡입2";
            else if (ui16 == 5) strVal = "난방1";
            else if (ui16 == 6) strVal = "난방2";
            else if (ui16 == 7) strVal = "냉방비례";
            UpdateTextBlock(txtSetupAO4Output, strVal);
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            if (ui16 == 0) strVal = "BP1";
            else if (ui16 == 1) strVal = "BP2";
            else if (ui16 == 2) strVal = "외기댐퍼";
            else if (ui16 == 3) strVal = "흡입1";
            else if (ui16 == 4) strVal = "흡입2";
            else if (ui16 == 5) strVal = "난방1";
            else if (ui16 == 6) strVal = "난방2";
            else if (ui16 == 7) strVal = "냉방비례";
            UpdateTextBlock(txtSetupAO5Output, strVal);
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 325);
            if (ui16 == 0) strVal = "BP1";
            else if (ui16 == 1) strVal = "BP2";
            else if (ui16 == 2) strVal = "외기댐퍼";
            else if (ui16 == 3) strVal = "흡입1";
            else if (ui16 == 4) strVal = "흡입2";
            else if (ui16 == 5) strVal = "난방1";
            else if (ui16 == 6) strVal = "난방2";
            else if (ui16 == 7) strVal = "냉방비례";
            UpdateTextBlock(txtSetupAO6Output, strVal);
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
            if (ui16 == 0) strVal = "BP1";
            else if (ui16 == 1) strVal = "BP2";
            else if (ui16 == 2) strVal = "외기댐퍼";
            else if (ui16 == 3) strVal = "흡입1";
            else if (ui16 == 4) strVal = "흡입2";
            else if (ui16 == 5) strVal = "난방1";
            else if (ui16 == 6) strVal = "난방2";
            else if (ui16 == 7) strVal = "냉방비례";
            UpdateTextBlock(txtSetupAO7Output, strVal);
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 327);
            if (ui16 == 0) strVal = "BP1";
            else if (ui16 == 1) strVal = "BP2";
            else if (ui16 == 2) strVal = "외기댐퍼";
            else if (ui16 == 3) strVal = "흡입1";
            else if (ui16 == 4) strVal = "흡입2";
            else if (ui16 == 5) strVal = "난방1";
            else if (ui16 == 6) strVal = "난방2";
            else if (ui16 == 7) strVal = "냉방비례";
            UpdateTextBlock(txtSetupAO8Output, strVal);

            // 아날로그 출력값 보정
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 328);
            // Analog output offsets (328–335) are signed whole percent with no scaling. Their
            // handlers allow −20 to 20.
            UpdateTextBlock(txtSetupAO1Cal, i16.ToString() + "%");
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            UpdateTextBlock(txtSetupAO2Cal, i16.ToString() + "%");
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
            UpdateTextBlock(txtSetupAO3Cal, i16.ToString() + "%");
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
            UpdateTextBlock(txtSetupAO4Cal, i16.ToString() + "%");
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
            UpdateTextBlock(txtSetupAO5Cal, i16.ToString() + "%");
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
            UpdateTextBlock(txtSetupAO6Cal, i16.ToString() + "%");
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(txtSetupAO7Cal, i16.ToString() + "%");
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(txtSetupAO8Cal, i16.ToString() + "%");

            // 압축기 1,2 난방적산
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 336);
            // The accumulated run times (336–339) are unsigned whole hours, so the display can
            // reach 65535.
            UpdateTextBlock(txtAccumComp1, ui16.ToString() + "시간");
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
            UpdateTextBlock(txtAccumComp2, ui16.ToString() + "시간");
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            UpdateTextBlock(txtAccumHeating1, ui16.ToString() + "시간");
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 339);
            UpdateTextBlock(txtAccumHeating2, ui16.ToString() + "시간");

            // Alarm 제어
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 346);
            // Registers 346–353 are signed tenths in kg/㎠. The setup handlers write them as
            // 0x15A–0x161 with a range of −1.0 to 35.0.
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupSV2, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupSV3, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupSV5, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupSV6, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupCV1, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 351);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupCV2, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 352);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupCV3, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupCV4, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
            tmp = i16 * 0.1;
            // Registers 354 and 355 are the temperature and humidity setpoints, written by
            // btnSetupTemper_Click and btnSetupHumid_Click with a factor of 10.0.
            UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupHumid, String.Format("{0:F1}%", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            tmp = i16 * 0.1;
            // Registers 356–359 hold deviations in tenths. Their handlers limit input to 0.1–9.9.
            UpdateTextBlock(txtSetupTemperDev, String.Format("{0:F1}℃", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupHumidDev, String.Format("{0:F1}%", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupBP1TemperDev, String.Format("{0:F1}℃", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupBP2TemperDev, String.Format("{0:F1}℃", tmp));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 360);
            // Registers 360, 363 and 366 are two-way mode choices (0 and 1), and each mode is
            // followed by its damper percentage registers.
            if (ui16 == 0) strVal = "수동";
            else if (ui16 == 1) strVal = "자동";
            UpdateTextBlock(txtSetupBPOutput, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 361);
            // The damper percentages (361, 362, 364, 365, 367) are unsigned whole percent, and
            // their handlers use a factor of 1 and a range of 0–100.
            UpdateTextBlock(txtSetupBP1Damper, ui16.ToString() + "%");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 362);
            UpdateTextBlock(txtSetupBP2Damper, ui16.ToString() + "%");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 363);
            if (ui16 == 0) strVal = "수동";
            else if (ui16 == 1) strVal = "자동";
            UpdateTextBlock(txtSetupInhaleDamperOutput, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 364);
            UpdateTextBlock(txtSetupInhale1Damper, ui16.ToString() + "%");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 365);
            UpdateTextBlock(txtSetupInhale2Damper, ui16.ToString() + "%");

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 366);
            if (ui16 == 0) strVal = "수동";
            else if (ui16 == 1) strVal = "자동";
            UpdateTextBlock(txtSetupOADamperOutput, strVal);

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 367);
            UpdateTextBlock(txtSetupOADamper, ui16.ToString() + "%");

            // The pressure calibrations (370–373) are signed tenths, and their handlers allow
            // −20.0 to 20.0 kg/㎠.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupLP1Cal, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupLP2Cal, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupHP1Cal, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupHP2Cal, String.Format("{0:F1}kg/㎠", tmp));

            // Registers 374 and 375, written as 0x176 and 0x177, are signed tenths in kg/㎠.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupAlarmLP, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupAlarmHP, String.Format("{0:F1}kg/㎠", tmp));

            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 376);
            // Register 376 uses the same two-way labels as register 257.
            if (ui16 == 0) strVal = "순차운전";
            else if (ui16 == 1) strVal = "적산교번";
            UpdateTextBlock(txtSetupHeatingSwitching, strVal);

            // Registers 382 and 383 are signed tenths in ℃. They are written through
            // ParameterSetupControllerValue, not SetupControllerValue.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 382);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupCompStop, String.Format("{0:F1}℃", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 383);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupCompRecoveryDev, String.Format("{0:F1}℃", tmp));

            // The deviations in registers 384–391 are tenths of kg/㎠, written as 0x180–0x187
            // within 0.1–10.0.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 384);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupSV2Dev, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupSV3Dev, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupSV5Dev, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 387);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupSV6Dev, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 388);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupCV1Dev, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 389);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupCV2Dev, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 390);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupCV3Dev, String.Format("{0:F1}kg/㎠", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 391);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupCV4Dev, String.Format("{0:F1}kg/㎠", tmp));

            // Register 392 controls the Coil row and bit 2 of bUsedGraph in the same way that 310
            // and 311 control the EA and Mix rows.
            ui16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 392);
            if (ui16 == 0)
            {
                strVal = Res2Str("unused");
                SetRowDefinitionHeight(rdCoil, 0, GridUnitType.Pixel);
            }
            else if (ui16 == 1)
            {
                strVal = Res2Str("used");
                bUsedGraph |= (1 << 2);
                SetRowDefinitionHeight(rdCoil, 45, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupCoilSensor, strVal);

            // The coil calibration (396, written as 0x18C) is a signed tenths value like the other
            // sensor offsets.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 396);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupCoilCal, String.Format("{0:F1}℃", tmp));

            // Registers 400–403 are temperatures and their deviations in tenths, written by the
            // handlers that pass 400 to 403 directly.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 400);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupHeating1Temper, String.Format("{0:F1}℃", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 401);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupHeating1TemperDev, String.Format("{0:F1}℃", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 402);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupColdWaterCoilTemper, String.Format("{0:F1}℃", tmp));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 403);
            tmp = i16 * 0.1;
            UpdateTextBlock(txtSetupColdWaterCoilTemperDev, String.Format("{0:F1}℃", tmp));


            // All nine values and the sensor-use bits are sent as one sample, so every series gets
            // the same timestamp in UpdateRealtimeGraphCall.
            UpdateRealtimeGraph(inhale1TemperValue, inhale1HumidValue, inhale2TemperValue,
                inhale2HumidValue, eaTemperValue, eaHumidValue,
                mixTemperValue, mixHumidValue, coilTemperValue, bUsedGraph);
        }
        /// <summary>
        /// Delegate type whose signature matches UpdateRealtimeGraphCall, so the call can be queued
        /// through BeginInvoke with its ten arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4,
            double value5, double value6, double value7, double value8, double value9, byte bUsed);
        /// <summary>
        /// Queues the sample on the plotter's dispatcher even when the caller is already on that
        /// thread, so it returns before the sample is added. Because of this, every change to the
        /// sample collections happens on the plotter's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4,
            double value5, double value6, double value7, double value8, double value9, byte bUsed)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2,
                value3, value4, value5, value6, value7, value8, value9, bUsed);
        }

        /// <summary>
        /// Runs on the plotter's thread. It removes samples older than the graph width from each
        /// series, skips the call if time has not moved past the newest sample of series 1, and
        /// then appends the new values to series 1–4 and to whichever optional series bUsed
        /// enables.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4,
            double value5, double value6, double value7, double value8, double value9, byte bUsed)
        {
            // One timestamp is taken for every series, so the lines keep matching X values; the
            // trim loops below read DateTime.Now again on their own.
            DateTime now = DateTime.Now;
            // Any exception is logged rather than passed to the dispatcher, so a bad sample leaves
            // the chart as it was at that point.
            try
            {
                RealtimeGraphItem item;
                // Samples are appended in time order, so the oldest one is at index 0. The loop
                // removes from the front while the oldest is older than RealtimeGraphWidth × 60
                // seconds and stops at the first newer one or when the list is empty. Example:
                // with a width of 5, a sample 301 seconds old is removed and one 299 seconds old
                // stops the loop.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Each series is trimmed on its own because series 5–9 receive samples only while
                // their sensor is in use, so their lengths and oldest times can differ from series
                // 1's.
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        item = rtgraph_col5[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        item = rtgraph_col6[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        item = rtgraph_col7[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        item = rtgraph_col8[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col9.Count > 0)
                    {
                        item = rtgraph_col9[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col9.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Series 1 receives a sample on every call that gets past this check, so its last
                // timestamp stands for all series. If now is not later than that time, for example
                // after the clock was set back, nothing is added, which keeps X values strictly
                // increasing.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date) return;
                }


                // Series 1–4, the two inhale pairs, get a point on every call that passes the
                // timestamp check.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });

                // Bit 0 comes from EA sensor register 310, bit 1 from Mix register 311 and bit 2
                // from Coil register 392. A disabled series simply gets no new points while its
                // old ones age out.
                if ((bUsed & 0x1) > 0)
                {
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = value6 });
                }

                if ((bUsed & 0x2) > 0)
                {
                    rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = value7 });
                    rtgraph_col8.Add(new RealtimeGraphItem() { Date = now, Rate = value8 });
                }

                if ((bUsed & 0x4) > 0)
                {
                    rtgraph_col9.Add(new RealtimeGraphItem() { Date = now, Rate = value9 });
                }

            }
            catch (Exception ex)
            {
                // Logs the message and stack trace under this class and method name; the exception
                // is not rethrown.
                Util.Logging.PrintLog("DV_WDDDC470LorvaTecV130::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Edits register 354, the setpoint shown in txtSetupTemper. The 10.0 factor is the inverse
        /// of the 0.1 that UpdateUI applies to that register, and −20.0 to 80.0 is both the shown
        /// range text and the numeric limits.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 354, 10.0,
                "범위:-20.0~80.0℃", -20.0, 80.0);
        }

        /// <summary>
        /// Edits the humidity setpoint, register 355, in tenths of a percent within 0.0–100.0.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 355, 10.0,
                "범위:0.0~100.0%", 0.0, 100.0);
        }

        /// <summary>
        /// Edits register 253, shown in txtSetupBP1Temper. Register 254 in the next handler follows
        /// the same pattern.
        /// </summary>
        private void btnSetupBP1Temper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 253, 10.0,
                "범위:-20.0~80.0℃", -20.0, 80.0);
        }

        private void btnSetupBP2Temper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 254, 10.0,
                "범위:-20.0~80.0℃", -20.0, 80.0);
        }

        /// <summary>
        /// The deviation handlers (356–359) share the 0.1–9.9 range and the factor of 10.0.
        /// </summary>
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 356, 10.0,
                "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHumidDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 357, 10.0,
                "범위:0.1~9.9%", 0.1, 9.9);
        }

        private void btnSetupBP1TemperDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 358, 10.0,
                "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupBP2TemperDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 359, 10.0,
                "범위:0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// Builds the two choices in the same order as UpdateUI's labels for register 360. In every
        /// list handler here, the recent_data index is 200 less than the register address it
        /// writes: 160 goes with 360 and 0xC0 (192) with 0x188 (392).
        /// </summary>
        private void btnSetupBPOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, "수동");
            setuplist.Add(1, "자동");

            SetupControllerListValue(sender, controller.recent_data[160], 360, false, setuplist);
        }

        /// <summary>
        /// Damper percentages are written with a factor of 1, so an entry of 40 is sent as 40,
        /// within 0–100.
        /// </summary>
        private void btnSetupBP1Damper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 361, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupBP2Damper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 362, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupInhaleDamperOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, "수동");
            setuplist.Add(1, "자동");

            // Same pattern for register 363, but passing true where the register 360 handler
            // passes false.
            SetupControllerListValue(sender, controller.recent_data[163], 363, true, setuplist);
        }

        /// <summary>
        /// Registers 364, 365 and 367 go through ParameterSetupControllerValue with the same 0–100
        /// percent range.
        /// </summary>
        private void btnSetupInhale1Damper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 364, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupInhale2Damper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 365, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupOADamperOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, "수동");
            setuplist.Add(1, "자동");

            SetupControllerListValue(sender, controller.recent_data[166], 366, true, setuplist);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 367, 1, "범위:0~100%", 0, 100);
        }

        /// <summary>
        /// Registers 400 and 402 take temperatures in −20.0–80.0, and 401 and 403 take deviations
        /// in 0.1–9.9, all with a factor of 10.0.
        /// </summary>
        private void btnSetupHeating1Temper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 400, 10.0,
                "범위:-20.0~80.0℃", -20.0, 80.0);
        }

        private void btnSetupHeating1TemperDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 401, 10.0,
                "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupColdWaterCoilTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 402, 10.0,
                "범위:-20.0~80.0℃", -20.0, 80.0);
        }

        private void btnSetupColdWaterCoilTemperDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 403, 10.0,
                "범위:0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// For register 248 the valid range is 1–250 seconds, and 0 is paired with the "unused"
        /// label, the same value UpdateUI shows as unused.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1,
                "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1,
                "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"));
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1,
                "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// The compressor delay is register 250 and the heating delay 251, matching the registers
        /// UpdateUI reads for txtSetupCompDelay and txtSetupHeatingDelay, even though these
        /// handlers appear in the opposite order.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1,
                "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1,
                "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// The step registers 255 and 256 accept 1–2 steps, with 0 again standing for unused.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "스텝", 255, 1,
                "범위:1~2스텝", 1, 2,
                true, 0, Res2Str("unused"));
        }

        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "스텝", 256, 1,
                "범위:1~2스텝", 1, 2,
                true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Choice list for register 257, read from recent_data[57]. The two entries are keyed 0 and
        /// 1, which UpdateUI maps to its two switching labels.
        /// </summary>
        private void btnSetupCompSwithcing_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, Res2Str("sequencial_switching"));
            setuplist.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[57], 257, true, setuplist);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, Res2Str("sequencial_switching"));
            setuplist.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[176], 376, true, setuplist);
        }

        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 382, 10.0,
                "범위:-20.0~80.0℃", -20.0, 80.0);
        }

        private void btnSetupCompRecoveryDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 383, 10.0,
                "범위:0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// Register 310 decides whether the EA row is visible and whether series 5 and 6 get
        /// samples, so a change here shows up on the next UpdateUI.
        /// </summary>
        private void btnSetupEASensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, Res2Str("unused"));
            setuplist.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[110], 310, true, setuplist);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, Res2Str("unused"));
            setuplist.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[111], 311, true, setuplist);
        }

        /// <summary>
        /// Registers 305–308 switch each pressure sensor between unused (0) and used (1); while one
        /// is unused, UpdateUI shows "-" for its reading.
        /// </summary>
        private void btnSetupLP1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, Res2Str("unused"));
            setuplist.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[105], 305, true, setuplist);
        }

        private void btnSetupLP2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, Res2Str("unused"));
            setuplist.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[106], 306, true, setuplist);
        }

        private void btnSetupHP1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, Res2Str("unused"));
            setuplist.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[107], 307, true, setuplist);
        }

        private void btnSetupHP2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, Res2Str("unused"));
            setuplist.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[108], 308, true, setuplist);
        }

        /// <summary>
        /// 0xC0 is 192 and 0x188 is 392, the coil sensor register that controls the Coil row and
        /// series 9.
        /// </summary>
        private void btnSetupCoilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, Res2Str("unused"));
            setuplist.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[0xC0], 0x188, true, setuplist);
        }

        /// <summary>
        /// 0x138 to 0x13F in these handlers are registers 312 to 319, the sensor offsets UpdateUI
        /// shows in tenths, here limited to −20.0–20.0.
        /// </summary>
        private void btnSetupInhale1TemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x138, 10.0,
                "범위:-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetupInhale1HumidCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x139, 10.0,
                "범위:-20.0~20.0%", -20.0, 20.0);
        }

        private void btnSetupInhale2TemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x13A, 10.0,
                "범위:-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetupInhale2HumidCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x13B, 10.0,
                "범위:-20.0~20.0%", -20.0, 20.0);
        }

        private void btnSetupEATemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x13C, 10.0,
                "범위:-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetupEAHumidCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x13D, 10.0,
                "범위:-20.0~20.0%", -20.0, 20.0);
        }

        private void btnSetupMixTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x13E, 10.0,
                "범위:-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetupMixHumidCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x13F, 10.0,
                "범위:-20.0~20.0%", -20.0, 20.0);
        }

        /// <summary>
        /// Pressure calibrations 370–373 use decimal addresses, a factor of 10.0 and −20.0–20.0
        /// kg/㎠.
        /// </summary>
        private void btnSetupLP1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 370, 10.0,
                "범위:-20.0~20.0kg/㎠", -20.0, 20.0);
        }

        private void btnSetupLP2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 371, 10.0,
                "범위:-20.0~20.0kg/㎠", -20.0, 20.0);
        }

        private void btnSetupHP1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 372, 10.0,
                "범위:-20.0~20.0kg/㎠", -20.0, 20.0);
        }

        private void btnSetupHP2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 373, 10.0,
                "범위:-20.0~20.0kg/㎠", -20.0, 20.0);
        }

        /// <summary>
        /// 0x18C is 396, the coil offset register.
        /// </summary>
        private void btnSetupCoilCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x18C, 10.0,
                "범위:-20.0~20.0℃", -20.0, 20.0);
        }

        /// <summary>
        /// 0x140 is register 320 and recent_data[120] its current value. The eight entries use the
        /// same code order as UpdateUI, and the AO2 to AO8 handlers step the address up to 0x147
        /// (327) and the index up to 127.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, "BP1");
            setuplist.Add(1, "BP2");
            setuplist.Add(2, "외기댐퍼");
            setuplist.Add(3, "흡입1");
            setuplist.Add(4, "흡입2");
            setuplist.Add(5, "난방1");
            setuplist.Add(6, "난방2");
            setuplist.Add(7, "냉방비례");

            SetupControllerListValue(sender, controller.recent_data[120], 0x140, true, setuplist);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, "BP1");
            setuplist.Add(1, "BP2");
            setuplist.Add(2, "외기댐퍼");
            setuplist.Add(3, "흡입1");
            setuplist.Add(4, "흡입2");
            setuplist.Add(5, "난방1");
            setuplist.Add(6, "난방2");
            setuplist.Add(7, "냉방비례");

            SetupControllerListValue(sender, controller.recent_data[121], 0x141, true, setuplist);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, "BP1");
            setuplist.Add(1, "BP2");
            setuplist.Add(2, "외기댐퍼");
            setuplist.Add(3, "흡입1");
            setuplist.Add(4, "흡입2");
            setuplist.Add(5, "난방1");
            setuplist.Add(6, "난방2");
            setuplist.Add(7, "냉방비례");

            SetupControllerListValue(sender, controller.recent_data[122], 0x142, true, setuplist);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, "BP1");
            setuplist.Add(1, "BP2");
            setuplist.Add(2, "외기댐퍼");
            setuplist.Add(3, "흡입1");
            setuplist.Add(4, "흡입2");
            setuplist.Add(5, "난방1");
            setuplist.Add(6, "난방2");
            setuplist.Add(7, "냉방비례");

            SetupControllerListValue(sender, controller.recent_data[123], 0x143, true, setuplist);
        }

        private void btnSetupAO5Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, "BP1");
            setuplist.Add(1, "BP2");
            setuplist.Add(2, "외기댐퍼");
            setuplist.Add(3, "흡입1");
            setuplist.Add(4, "흡입2");
            setuplist.Add(5, "난방1");
            setuplist.Add(6, "난방2");
            setuplist.Add(7, "냉방비례");

            SetupControllerListValue(sender, controller.recent_data[124], 0x144, true, setuplist);
        }

        private void btnSetupAO6Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, "BP1");
            setuplist.Add(1, "BP2");
            setuplist.Add(2, "외기댐퍼");
            setuplist.Add(3, "흡입1");
            setuplist.Add(4, "흡입2");
            setuplist.Add(5, "난방1");
            setuplist.Add(6, "난방2");
            setuplist.Add(7, "냉방비례");

            SetupControllerListValue(sender, controller.recent_data[125], 0x145, true, setuplist);
        }

        private void btnSetupAO7Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, "BP1");
            setuplist.Add(1, "BP2");
            setuplist.Add(2, "외기댐퍼");
            setuplist.Add(3, "흡입1");
            setuplist.Add(4, "흡입2");
            setuplist.Add(5, "난방1");
            setuplist.Add(6, "난방2");
            setuplist.Add(7, "냉방비례");

            SetupControllerListValue(sender, controller.recent_data[126], 0x146, true, setuplist);
        }

        private void btnSetupAO8Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setuplist = new ListValueItems();
            setuplist.Add(0, "BP1");
            setuplist.Add(1, "BP2");
            setuplist.Add(2, "외기댐퍼");
            setuplist.Add(3, "흡입1");
            setuplist.Add(4, "흡입2");
            setuplist.Add(5, "난방1");
            setuplist.Add(6, "난방2");
            setuplist.Add(7, "냉방비례");

            SetupControllerListValue(sender, controller.recent_data[127], 0x147, true, setuplist);
        }

        /// <summary>
        /// 0x148 to 0x14F are registers 328 to 335. Offsets are whole percent, with a factor of 1,
        /// in −20–20.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x148, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x149, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14A, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14B, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO5Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14C, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO6Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14D, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO7Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14E, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO8Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14F, 1, "범위:-20~20%", -20, 20);
        }

        /// <summary>
        /// 0x11B is 283, an alarm delay in seconds where 0 means unused.
        /// </summary>
        private void btnSetupAlarmFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x11B, 1,
                "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Writes one value to both 284 and 285. The last argument is true when recent_data[0x54],
        /// which is 84 and so register 284, currently holds 0, the unused value.
        /// </summary>
        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 284, 285 }, 1,
                "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[0x54] == 0);
        }

        private void btnSetupAlarmHeating_Click(object sender, RoutedEventArgs e)
        {
            // 0x11E is 286, and in the next two handlers 0x125 is 293 and 0x126 is 294, all alarm
            // delays with the same 1–250 range and the 0-means-unused rule.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x11E, 1,
                "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"));
        }


        private void btnSetupAlarmHalon_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x125, 1,
                "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x126, 1,
                "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// 0x12E is 302 and 0x12D is 301, the low and high temperature alarm limits. −201 is passed
        /// as the unused value, the same value UpdateUI checks for them.
        /// </summary>
        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x12E, 10.0,
                "범위:-20.0~80.0℃", -20.0, 80.0,
                true, -201, Res2Str("unused"));
        }

        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x12D, 10.0,
                "범위:-20.0~80.0℃", -20.0, 80.0,
                true, -201, Res2Str("unused"));
        }

        private void btnSetupAlarmLowHumid_Click(object sender, RoutedEventArgs e)
        {
            // 0x130 is register 304 and 0x12F is register 303, the humidity alarm limits. The
            // "unused" value passed here is -1, the same value UpdateUI tests these registers for.
            SetupControllerValue_SingleMatchedValue(sender, "%", 0x130, 10,
                "범위:0.0~100.0%", 0, 100,
                true, -1, Res2Str("unused"));
        }

        private void btnSetupAlarmHighHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 0x12F, 10,
                "범위:0.0~100.0%", 0, 100,
                true, -1, Res2Str("unused"));
        }

        /// <summary>
        /// 0x176 and 0x177 are 374 and 375, shown as txtSetupAlarmLP and txtSetupAlarmHP, in tenths
        /// within −1.0–35.0.
        /// </summary>
        private void btnSetupAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x176, 10.0,
                "범위:-1.0~35.0kg/㎠", -1.0, 35.0);
        }

        private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x177, 10.0,
                "범위:-1.0~35.0kg/㎠", -1.0, 35.0);
        }

        /// <summary>
        /// 0x15A to 0x161 are registers 346 to 353, the kg/㎠ values UpdateUI shows in txtSetupSV2
        /// through txtSetupCV4.
        /// </summary>
        private void btnSetupSV2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x15A, 10.0,
                "범위:-1.0~35.0kg/㎠", -1.0, 35.0);
        }

        private void btnSetupSV3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x15B, 10.0,
                "범위:-1.0~35.0kg/㎠", -1.0, 35.0);
        }

        private void btnSetupSV5_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x15C, 10.0,
                "범위:-1.0~35.0kg/㎠", -1.0, 35.0);
        }

        private void btnSetupSV6_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x15D, 10.0,
                "범위:-1.0~35.0kg/㎠", -1.0, 35.0);
        }

        private void btnSetupCV1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x15E, 10.0,
                "범위:-1.0~35.0kg/㎠", -1.0, 35.0);
        }

        private void btnSetupCV2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x15F, 10.0,
                "범위:-1.0~35.0kg/㎠", -1.0, 35.0);
        }

        private void btnSetupCV3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x160, 10.0,
                "범위:-1.0~35.0kg/㎠", -1.0, 35.0);
        }

        private void btnSetupCV4_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x161, 10.0,
                "범위:-1.0~35.0kg/㎠", -1.0, 35.0);
        }

        /// <summary>
        /// 0x180 to 0x187 are registers 384 to 391, their deviations, limited to 0.1–10.0.
        /// </summary>
        private void btnSetupSV2Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x180, 10.0,
                "범위:0.1~10.0kg/㎠", 0.1, 10.0);
        }

        private void btnSetupSV3Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x181, 10.0,
                "범위:0.1~10.0kg/㎠", 0.1, 10.0);
        }

        private void btnSetupSV5Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x182, 10.0,
                "범위:0.1~10.0kg/㎠", 0.1, 10.0);
        }

        private void btnSetupSV6Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x183, 10.0,
                "범위:0.1~10.0kg/㎠", 0.1, 10.0);
        }

        private void btnSetupCV1Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x184, 10.0,
                "범위:0.1~10.0kg/㎠", 0.1, 10.0);
        }

        private void btnSetupCV2Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x185, 10.0,
                "범위:0.1~10.0kg/㎠", 0.1, 10.0);
        }

        private void btnSetupCV3Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x186, 10.0,
                "범위:0.1~10.0kg/㎠", 0.1, 10.0);
        }

        private void btnSetupCV4Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "kg/㎠", 0x187, 10.0,
                "범위:0.1~10.0kg/㎠", 0.1, 10.0);
        }

        /// <summary>
        /// Opens the weekly schedule dialog filled from recent_data, and after OK writes back only
        /// the fields that changed. Writes are refused for NORMAL users and while the controller is
        /// running.
        /// </summary>
        private void btnSetupSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC swnd = new ScheduleWndForHVAC();
            bool bSetted = false;
            // Index 0 of bOldValue is the overall schedule switch and 1–7 are Sunday to Saturday.
            // The start and end arrays use 0–6 for Sunday to Saturday.
            bool[] bOldValue = new bool[8];
            int[] iOldStartIndex = new int[7];
            int[] iOldEndIndex = new int[7];

            // recent_data[0x3A] is index 58, the value behind register 0x102 (258), the same 200
            // offset used by the list handlers. Any non-zero value counts as on.
            if (controller.recent_data[0x3A] > 0)
            {
                swnd.chkUseSchedule.IsChecked = true;
                bOldValue[0] = true;
            }

            if (controller.recent_data[0x4A] > 0)
            {
                swnd.chkSundayUse.IsChecked = true;
                bOldValue[1] = true;
            }

            // Start times come from indices 0x3C–0x42 and end times from 0x43–0x49, Sunday to
            // Saturday, with each stored byte used as a combo box index.
            swnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[0x3C];
            swnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[0x43];
            // The old index is read back from the combo box after it is set, so later comparisons
            // are against what the dialog actually showed.
            iOldStartIndex[0] = swnd.cmbSundayStartTime.SelectedIndex;
            iOldEndIndex[0] = swnd.cmbSundayEndTime.SelectedIndex;

            if (controller.recent_data[0x4B] > 0)
            {
                swnd.chkMondayUse.IsChecked = true;
                bOldValue[2] = true;
            }

            swnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[0x3D];
            swnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[0x44];
            iOldStartIndex[1] = swnd.cmbMondayStartTime.SelectedIndex;
            iOldEndIndex[1] = swnd.cmbMondayEndTime.SelectedIndex;

            if (controller.recent_data[0x4C] > 0)
            {
                swnd.chkTuesdayUse.IsChecked = true;
                bOldValue[3] = true;
            }

            swnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[0x3E];
            swnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[0x45];
            iOldStartIndex[2] = swnd.cmbTuesdayStartTime.SelectedIndex;
            iOldEndIndex[2] = swnd.cmbTuesdayEndTime.SelectedIndex;

            if (controller.recent_data[0x4D] > 0)
            {
                swnd.chkWednsdayUse.IsChecked = true;
                bOldValue[4] = true;
            }

            swnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[0x3F];
            swnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[0x46];
            iOldStartIndex[3] = swnd.cmbWednsdayStartTime.SelectedIndex;
            iOldEndIndex[3] = swnd.cmbWednsdayEndTime.SelectedIndex;

            if (controller.recent_data[0x4E] > 0)
            {
                swnd.chkThursdayUse.IsChecked = true;
                bOldValue[5] = true;
            }

            swnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[0x40];
            swnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[0x47];
            iOldStartIndex[4] = swnd.cmbThursdayStartTime.SelectedIndex;
            iOldEndIndex[4] = swnd.cmbThursdayEndTime.SelectedIndex;

            if (controller.recent_data[0x4F] > 0)
            {
                swnd.chkFridayUse.IsChecked = true;
                bOldValue[6] = true;
            }

            swnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[0x41];
            swnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[0x48];
            iOldStartIndex[5] = swnd.cmbFridayStartTime.SelectedIndex;
            iOldEndIndex[5] = swnd.cmbFridayEndTime.SelectedIndex;

            if (controller.recent_data[0x50] > 0)
            {
                swnd.chkSaturdayUse.IsChecked = true;
                bOldValue[7] = true;
            }

            swnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[0x42];
            swnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[0x49];
            iOldStartIndex[6] = swnd.cmbSaturdayStartTime.SelectedIndex;
            iOldEndIndex[6] = swnd.cmbSaturdayEndTime.SelectedIndex;

            // Nothing is written unless the dialog returns true.
            if ((bool)swnd.ShowDialog())
            {
                // NORMAL users get an error message box and no write takes place, even though the
                // dialog was shown and confirmed.
                if (OwnerAuthority == Common.UserAuthority.NORMAL)
                {
                    System.Windows.MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // Changes are refused while the controller reports running.
                    if (controller.IsRunning)
                    {
                        System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        ushort set_data;
                        ushort addr;
                        string strComm;

                        // strComm goes only with the first write that takes place. bSetted records
                        // that one has been sent, so later writes use the overload without the
                        // comment. Example: if only Monday's end time changed, one write goes to
                        // 0x10C with the comment.
                        set_data = 0;
                        addr = 0x102;
                        strComm = Res2Str("changed_schedule");
                        // The overall switch goes to 0x102 as 1 or 0 through the overload that
                        // takes a double and a comment; it is always the first candidate, so it
                        // never needs the bSetted test.
                        if (bOldValue[0] != (bool)swnd.chkUseSchedule.IsChecked)
                        {
                            SetValueForController(addr, (bool)swnd.chkUseSchedule.IsChecked ? (double)1 : (double)0, strComm);
                            bSetted = true;
                        }

                        // Start times go to 0x104–0x10A for Sunday to Saturday, the combo index
                        // written as the value.
                        addr = 0x104;
                        if (iOldStartIndex[0] != swnd.cmbSundayStartTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbSundayStartTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x105;
                        if (iOldStartIndex[1] != swnd.cmbMondayStartTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbMondayStartTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x106;
                        if (iOldStartIndex[2] != swnd.cmbTuesdayStartTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbTuesdayStartTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x107;
                        if (iOldStartIndex[3] != swnd.cmbWednsdayStartTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbWednsdayStartTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x108;
                        if (iOldStartIndex[4] != swnd.cmbThursdayStartTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbThursdayStartTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x109;
                        if (iOldStartIndex[5] != swnd.cmbFridayStartTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbFridayStartTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x10A;
                        if (iOldStartIndex[6] != swnd.cmbSaturdayStartTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbSaturdayStartTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        // End times go to 0x10B–0x111 for Sunday to Saturday.
                        addr = 0x10B;
                        if (iOldEndIndex[0] != swnd.cmbSundayEndTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbSundayEndTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x10C;
                        if (iOldEndIndex[1] != swnd.cmbMondayEndTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbMondayEndTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x10D;
                        if (iOldEndIndex[2] != swnd.cmbTuesdayEndTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbTuesdayEndTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x10E;
                        if (iOldEndIndex[3] != swnd.cmbWednsdayEndTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbWednsdayEndTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x10F;
                        if (iOldEndIndex[4] != swnd.cmbThursdayEndTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbThursdayEndTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x110;
                        if (iOldEndIndex[5] != swnd.cmbFridayEndTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbFridayEndTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x111;
                        if (iOldEndIndex[6] != swnd.cmbSaturdayEndTime.SelectedIndex)
                        {
                            set_data = (ushort)swnd.cmbSaturdayEndTime.SelectedIndex;
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        // Day switches go to 0x112–0x118 for Sunday to Saturday, written as 1 or
                        // 0.
                        addr = 0x112;
                        if (bOldValue[1] != (bool)swnd.chkSundayUse.IsChecked)
                        {
                            set_data = (ushort)((bool)swnd.chkSundayUse.IsChecked ? 1 : 0);
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x113;
                        if (bOldValue[2] != (bool)swnd.chkMondayUse.IsChecked)
                        {
                            set_data = (ushort)((bool)swnd.chkMondayUse.IsChecked ? 1 : 0);
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x114;
                        if (bOldValue[3] != (bool)swnd.chkTuesdayUse.IsChecked)
                        {
                            set_data = (ushort)((bool)swnd.chkTuesdayUse.IsChecked ? 1 : 0);
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x115;
                        if (bOldValue[4] != (bool)swnd.chkWednsdayUse.IsChecked)
                        {
                            set_data = (ushort)((bool)swnd.chkWednsdayUse.IsChecked ? 1 : 0);
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x116;
                        if (bOldValue[5] != (bool)swnd.chkThursdayUse.IsChecked)
                        {
                            set_data = (ushort)((bool)swnd.chkThursdayUse.IsChecked ? 1 : 0);
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x117;
                        if (bOldValue[6] != (bool)swnd.chkFridayUse.IsChecked)
                        {
                            set_data = (ushort)((bool)swnd.chkFridayUse.IsChecked ? 1 : 0);
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                            bSetted = true;
                        }

                        addr = 0x118;
                        if (bOldValue[7] != (bool)swnd.chkSaturdayUse.IsChecked)
                        {
                            set_data = (ushort)((bool)swnd.chkSaturdayUse.IsChecked ? 1 : 0);
                            if (bSetted) SetValueForController((ushort)addr, set_data);
                            else SetValueForController((ushort)addr, set_data, strComm);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles power from the power image. Without a controller it shows an error and writes
        /// nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // 0xF4 is 244, the power register UpdateUI reads, and 0x2C is index 44, its current
            // value under the same 200 offset. Mask 1 is the bit that SetImagePowerButton shows.
            SetupChangePowerValue(0xF4, (ushort)controller.recent_data[0x2C], 1);
        }

        /// <summary>
        /// Returns the view to a blank state: power and heating off, LED images reset, and text
        /// blocks emptied, including the controller name. Row heights and chart samples are left as
        /// they are.
        /// </summary>
        public override void InitializeUI()
        {
            // Value 0 with mask 0 shows the power image as off, and the heating border gets the
            // off style through UpdateState.
            SetImagePowerButton(imgPower, 0, 0);
            UpdateState(stateHeating, false);

            // Every LED here is reset through SetLEDForSystem with value 0 and mask 0, including
            // the warning LEDs that UpdateUI drives through SetLEDForWarning.
            SetLEDForSystem(0, 0, imgWarnCoilSensor);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnEAHumid);
            SetLEDForSystem(0, 0, imgWarnEATemper);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnHeating);
            SetLEDForSystem(0, 0, imgWarnHighHumid);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnHP1);
            SetLEDForSystem(0, 0, imgWarnHP1Sensor);
            SetLEDForSystem(0, 0, imgWarnHP2);
            SetLEDForSystem(0, 0, imgWarnHP2Sensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnInhaleHumid);
            SetLEDForSystem(0, 0, imgWarnInhaleTemper);
            SetLEDForSystem(0, 0, imgWarnLowHumid);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP1Sensor);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnLP2Sensor);
            SetLEDForSystem(0, 0, imgWarnMixHumid);
            SetLEDForSystem(0, 0, imgWarnMixTemper);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);

            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputCV1);
            SetLEDForSystem(0, 0, imgOutputCV2);
            SetLEDForSystem(0, 0, imgOutputCV3);
            SetLEDForSystem(0, 0, imgOutputCV4);
            SetLEDForSystem(0, 0, imgOutputFan);
            SetLEDForSystem(0, 0, imgOutputHeating1);
            SetLEDForSystem(0, 0, imgOutputHeating2);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);
            SetLEDForSystem(0, 0, imgOutputSV3);
            SetLEDForSystem(0, 0, imgOutputSV4);
            SetLEDForSystem(0, 0, imgOutputSV5);
            SetLEDForSystem(0, 0, imgOutputSV6);

            // An empty string clears each text block until the next UpdateUI fills it again.
            UpdateTextBlock(txtAccumComp1, "");
            UpdateTextBlock(txtAccumComp2, "");
            UpdateTextBlock(txtAccumHeating1, "");
            UpdateTextBlock(txtAccumHeating2, "");
            
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAO5, "");
            UpdateTextBlock(txtAO6, "");
            UpdateTextBlock(txtAO7, "");
            UpdateTextBlock(txtAO8, "");
            UpdateTextBlock(txtCurCoilTemper, "");
            UpdateTextBlock(txtCurEAHumid, "");
            UpdateTextBlock(txtCurEATemper, "");
            UpdateTextBlock(txtCurInhale1Humid, "");
            UpdateTextBlock(txtCurInhale1Temper, "");
            UpdateTextBlock(txtCurInhale2Humid, "");
            UpdateTextBlock(txtCurInhale2Temper, "");
            UpdateTextBlock(txtCurMixHumid, "");
            UpdateTextBlock(txtCurMixTemper, "");
            // The controller name set in the constructor is cleared too, and nothing in this class
            // sets it again.
            UpdateTextBlock(txtDetailController, "");
            UpdateTextBlock(txtHP1, "");
            UpdateTextBlock(txtHP2, "");
            UpdateTextBlock(txtLP1, "");
            UpdateTextBlock(txtLP2, "");
            UpdateTextBlock(txtSetupAlarmComp, "");
            UpdateTextBlock(txtSetupAlarmFan, "");
            UpdateTextBlock(txtSetupAlarmHalon, "");
            UpdateTextBlock(txtSetupAlarmHeating, "");
            UpdateTextBlock(txtSetupAlarmHighHumid, "");
            UpdateTextBlock(txtSetupAlarmHighTemper, "");
            UpdateTextBlock(txtSetupAlarmHP, "");
            UpdateTextBlock(txtSetupAlarmLowHumid, "");
            UpdateTextBlock(txtSetupAlarmLowTemper, "");
            UpdateTextBlock(txtSetupAlarmLP, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO3Cal, "");
            UpdateTextBlock(txtSetupAO3Output, "");
            UpdateTextBlock(txtSetupAO4Cal, "");
            UpdateTextBlock(txtSetupAO4Output, "");
            UpdateTextBlock(txtSetupAO5Cal, "");
            UpdateTextBlock(txtSetupAO5Output, "");
            UpdateTextBlock(txtSetupAO6Cal, "");
            UpdateTextBlock(txtSetupAO6Output, "");
            UpdateTextBlock(txtSetupAO7Cal, "");
            UpdateTextBlock(txtSetupAO7Output, "");
            UpdateTextBlock(txtSetupAO8Cal, "");
            UpdateTextBlock(txtSetupAO8Output, "");
            UpdateTextBlock(txtSetupBP1Damper, "");
            UpdateTextBlock(txtSetupBP1Temper, "");
            UpdateTextBlock(txtSetupBP1TemperDev, "");
            UpdateTextBlock(txtSetupBP2Damper, "");
            UpdateTextBlock(txtSetupBP2Temper, "");
            UpdateTextBlock(txtSetupBP2TemperDev, "");
            UpdateTextBlock(txtSetupBPOutput, "");
            UpdateTextBlock(txtSetupCoilCal, "");
            UpdateTextBlock(txtSetupCoilSensor, "");
            UpdateTextBlock(txtSetupColdWaterCoilTemper, "");
            UpdateTextBlock(txtSetupColdWaterCoilTemperDev, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompRecoveryDev, "");
            UpdateTextBlock(txtSetupCompStep, "");
            UpdateTextBlock(txtSetupCompStop, "");
            UpdateTextBlock(txtSetupCopmSwitching, "");
            UpdateTextBlock(txtSetupCV1, "");
            UpdateTextBlock(txtSetupCV1Dev, "");
            UpdateTextBlock(txtSetupCV2, "");
            UpdateTextBlock(txtSetupCV2Dev, "");
            UpdateTextBlock(txtSetupCV3, "");
            UpdateTextBlock(txtSetupCV3Dev, "");
            UpdateTextBlock(txtSetupCV4, "");
            UpdateTextBlock(txtSetupCV4Dev, "");
            UpdateTextBlock(txtSetupEAHumidCal, "");
            UpdateTextBlock(txtSetupEASensor, "");
            UpdateTextBlock(txtSetupEATemperCal, "");
            UpdateTextBlock(txtSetupHeating1Temper, "");
            UpdateTextBlock(txtSetupHeating1TemperDev, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            UpdateTextBlock(txtSetupHP1Cal, "");
            UpdateTextBlock(txtSetupHP1Sensor, "");
            UpdateTextBlock(txtSetupHP2Cal, "");
            UpdateTextBlock(txtSetupHP2Sensor, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumidDev, "");
            UpdateTextBlock(txtSetupInhale1Damper, "");
            UpdateTextBlock(txtSetupInhale1HumidCal, "");
            UpdateTextBlock(txtSetupInhale1TemperCal, "");
            UpdateTextBlock(txtSetupInhale2Damper, "");
            UpdateTextBlock(txtSetupInhale2HumidCal, "");
            UpdateTextBlock(txtSetupInhale2TemperCal, "");
            UpdateTextBlock(txtSetupInhaleDamperOutput, "");
            UpdateTextBlock(txtSetupLP1Cal, "");
            UpdateTextBlock(txtSetupLP1Sensor, "");
            UpdateTextBlock(txtSetupLP2Cal, "");
            UpdateTextBlock(txtSetupLP2Sensor, "");
            UpdateTextBlock(txtSetupMixHumidCal, "");
            UpdateTextBlock(txtSetupMixSensor, "");
            UpdateTextBlock(txtSetupMixTemperCal, "");
            UpdateTextBlock(txtSetupOADamper, "");
            UpdateTextBlock(txtSetupOADamperOutput, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupSV2, "");
            UpdateTextBlock(txtSetupSV2Dev, "");
            UpdateTextBlock(txtSetupSV3, "");
            UpdateTextBlock(txtSetupSV3Dev, "");
            UpdateTextBlock(txtSetupSV5, "");
            UpdateTextBlock(txtSetupSV5Dev, "");
            UpdateTextBlock(txtSetupSV6, "");
            UpdateTextBlock(txtSetupSV6Dev, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperDev, "");
        }
    }
}
