/*
 * Decodes one controller frame at a time into live pressure and temperature readings, output and
 * warning lamps, state borders, setup values and an eight-series real-time graph. UpdateUI is the
 * hub: it scales signed 16-bit registers by 0.1, tests bit masks for lamps, caches the unit
 * pressure thresholds and records which sensors are enabled, then queues one graph sample onto the
 * plotter's dispatcher. Click handlers hand each setting's address, scale and range to
 * BaseDetailView helpers, taking the current raw value from controller.recent_data at the address
 * minus 200.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_SCCoolerMulti2cyclesPressureV110.xaml
    /// </summary>
    public partial class DV_SCCoolerMulti2cyclesPressureV110 : BaseDetailView
    {
        /// <summary>
        /// One collection per plotted series, in the legend order set up in Init: col1 uses the lp
        /// title, col2 hp, col3 and col4 the two discharge temperatures, col5 and col6 the oil
        /// temperatures, col7 and col8 the inhale temperatures. Init wraps each in a data source
        /// exactly once; after that only UpdateRealtimeGraphCall adds or removes items, and the
        /// plotter draws whatever the collections hold, so a collection must never be replaced by a
        /// new instance.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4, rtgraph_col5, rtgraph_col6, rtgraph_col7, rtgraph_col8;

        /// <summary>
        /// Border styles for the four state indicators, looked up in Init. Because Init uses
        /// as-casts, a missing key or a resource of another type leaves the field null, and
        /// UpdateStateCall then assigns null, which drops any explicit style from the border.
        /// </summary>
        Style stateOnStyle = null;
        Style stateOffStyle = null;

        /// <summary>
        /// Unit 1 pressure thresholds in bar, cached by UpdateUI from addresses 253 to 258 after
        /// the 0.1 scaling. The pressure setup handlers read them as the bounds for each new value,
        /// so they always hold what the latest frame reported and stay 0 until a first frame has
        /// been decoded.
        /// </summary>
        double Unit1Stop = 0;
        double Unit1_50Run = 0;
        double Unit1_75Stop = 0;
        double Unit1_75Run = 0;
        double Unit1_100Stop = 0;
        double Unit1_100Run = 0;

        /// <summary>
        /// Unit 2 counterparts of the fields above, filled from address 352 for the stop pressure
        /// and from 259 to 263 for the rest; the unit 2 setup handlers bound their values with
        /// these in the same chain as unit 1.
        /// </summary>
        double Unit2Stop = 0;
        double Unit2_50Run = 0;
        double Unit2_75Stop = 0;
        double Unit2_75Run = 0;
        double Unit2_100Stop = 0;
        double Unit2_100Run = 0;

        /// <summary>
        /// Eight line colours, entry i belonging to rtgraph_col(i+1); the array is filled in Init
        /// before any line graph is added.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// Sensor enable flags that UpdateUI sets from addresses 303 to 309 on every frame and that
        /// UpdateRealtimeGraphCall consults when appending: a series whose flag is false gets no
        /// new point. The LP series is appended without checking any flag.
        /// </summary>
        bool bUseLP = false;
        bool bUseHP = false;
        bool bUseDischarge1 = false;
        bool bUseDischarge2 = false;

        bool bUseOil1 = false;
        bool bUseOil2 = false;

        bool bUseInhale1 = false;
        bool bUseInhale2 = false;

        bool[] bUseSensor = new bool[6];

        /// <summary>
        /// Builds the view without a controller or controller name. InitializeComponent must come
        /// before Init because Init reaches named XAML elements such as realtimePlotter and the
        /// StateON and StateOFF resources.
        /// </summary>
        public DV_SCCoolerMulti2cyclesPressureV110()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Stores the controller that the click handlers and the power toggle read recent_data
        /// from, writes its name into txtDetailController, then performs the same Init as the
        /// parameterless form.
        /// </summary>
        public DV_SCCoolerMulti2cyclesPressureV110(Controller ctrl, String controllerName)
        {
            InitializeComponent();
            controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        private void Init()
        {
            // Eight colours for eight series; the index used in each AddLineGraph call below ties
            // a colour to one collection and one legend title.
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(255, 255, 0);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(98, 17, 114);
            rt_colors[7] = Color.FromRgb(22, 4, 25);
            
            // The collections are created before AddLineGraph so that each data source wraps the
            // instance that UpdateRealtimeGraphCall later edits.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Each series is drawn as a line of thickness 2 with a legend title fetched by
            // resource key through Res2Str, so the legend follows the current language resources.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("hp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("discharge1_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("discharge2_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oil1_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("oil2_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("inhale1_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("inhale2_temp"));

            // Places the legend at the right edge of the plot area.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // All optional series start disabled; nothing but LP gains graph points until a
            // frame's sensor enable registers have been decoded by UpdateUI.
            bUseLP = false;
            bUseHP = false;

            bUseDischarge1 = false;
            bUseDischarge2 = false;


            bUseOil1 = false;
            bUseOil2 = false;

            bUseInhale1 = false;
            bUseInhale2 = false;

            // InitializeComponent has already loaded the XAML resources at this point, so the
            // lookups can find StateON and StateOFF; an absent key yields null instead of an
            // exception.
            stateOnStyle = this.Resources["StateON"] as Style;
            stateOffStyle = this.Resources["StateOFF"] as Style;
        }

        /// <summary>
        /// Adapts one collection for the plotter: the X value is the item's Date converted to a
        /// double through dateAxis, so the horizontal axis shows time, and the Y value is Rate. The
        /// mappings are lambdas evaluated whenever the plotter reads the data, so points added
        /// later are mapped in the same way.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
       
            return ds;
        }

        /// <summary>
        /// Concrete delegate type needed by Dispatcher.BeginInvoke to queue UpdateStateCall with
        /// its border and flag arguments.
        /// </summary>
        private delegate void UpdateStateDelegate(Border bd, bool bValue);

        private delegate void UpdateUIControlDelegate();

        /// <summary>
        /// Must run on the border's own thread; true applies stateOnStyle and false stateOffStyle,
        /// nothing else is changed.
        /// </summary>
        private void UpdateStateCall(Border bd, bool bValue)
        {
            if (bValue)
                bd.Style = stateOnStyle;
            else
                bd.Style = stateOffStyle;
        }
        /// <summary>
        /// When the caller already owns the border's dispatcher the style is set at once; otherwise
        /// the change is queued with BeginInvoke and applied later, so the caller returns before
        /// the border changes. UpdateUI and InitializeUI both route their state changes through
        /// here, so either may be called from a worker thread.
        /// </summary>
        private void UpdateState(Border bd, bool bValue)
        {
            if (bd.CheckAccess() == true)
                UpdateStateCall(bd, bValue);
            else
                bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(UpdateStateCall), bd, bValue);
        }

        /// <summary>
        /// Same thread-hopping pattern for grid rows: resize immediately on the owning thread,
        /// otherwise queue ShowSensorRowDefinitionCall on the row's dispatcher.
        /// </summary>
        delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);
        void ShowSensorRowDefinition(RowDefinition rdf, bool bShow)
        {
            if (rdf.CheckAccess() == true)
                ShowSensorRowDefinitionCall(rdf, bShow);
            else
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate(ShowSensorRowDefinitionCall), rdf, bShow);
        }
        void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            // A shown row is fixed at 45 device-independent pixels and a hidden one at 0, so a
            // disabled sensor's reading row collapses in place while staying part of the grid.
            if (bShow)
                rdf.Height = new System.Windows.GridLength(45);
            else
                rdf.Height = new System.Windows.GridLength(0);
        }
        public override void UpdateUI(Byte[] data)
        {
            // Null or empty input returns before any control, cached threshold or sensor flag is
            // touched, so the screen keeps showing the previous frame.
            if (data == null)
                return;
            else if (data.Length == 0)
                return;

            Byte[] t_data = new Byte[2];
            // tempShort receives every signed register read below and is reused block after block;
            // tempUShort is used only for the two contact-type registers.
            Int16 tempShort = 0;
            UInt16 tempUShort = 0;
            String str_data;

            // Live readings stay in locals so the same scaled values feed both the text blocks and
            // the graph sample queued at the end of the method.
            double lpValue = 0;
            double hpValue = 0;
            double discharge1TemperValue = 0;
            double discharge2TemperValue = 0;
            double oil1TemperValue = 0;
            double oil2TemperValue = 0;
            double inhale1TemperValue = 0;
            double inhale2TemperValue = 0;

            // Registers hold tenths: a raw 125 at address 220 becomes 12.5 and is shown as
            // 12.5bar. The read is signed, so a raw -5 shows -0.5bar.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            lpValue = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", lpValue);
            UpdateTextBlock(txtCurlp, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            hpValue = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", hpValue);
            UpdateTextBlock(txtCurhp, str_data);

            // Temperatures use the same tenth scaling with a ℃ suffix, for example raw 853 gives
            // 85.3℃; addresses 222 to 227 feed the six temperature readings in the order
            // discharge, oil, inhale, unit 1 before unit 2.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            discharge1TemperValue = tempShort * 0.1;
            str_data = String.Format("{0:F1}℃", discharge1TemperValue);
            UpdateTextBlock(txtCurDischargeTemper1, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            discharge2TemperValue = tempShort * 0.1;
            str_data = String.Format("{0:F1}℃", discharge2TemperValue);
            UpdateTextBlock(txtCurDischargeTemper2, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            oil1TemperValue = tempShort * 0.1;
            str_data = String.Format("{0:F1}℃", oil1TemperValue);
            UpdateTextBlock(txtCurOil1Temper, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            oil2TemperValue = tempShort * 0.1;
            str_data = String.Format("{0:F1}℃", oil2TemperValue);
            UpdateTextBlock(txtCurOil2Temper, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            inhale1TemperValue = tempShort * 0.1;
            str_data = String.Format("{0:F1}℃", inhale1TemperValue);
            UpdateTextBlock(txtCurInhale1Temper, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            inhale2TemperValue = tempShort * 0.1;
            str_data = String.Format("{0:F1}℃", inhale2TemperValue);
            UpdateTextBlock(txtCurInhale2Temper, str_data);

            // mGetConverterAddressPos gives the byte offset of address 207 in the frame; only the
            // byte at that offset plus one is tested here, each of its eight bits lighting one
            // output lamp from mask 0x01 up to 0x80. A byte of 0x05 lights imgOutputPump_Fan and
            // imgOutputComp1 only.
            int index = Util.CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[index + 1], 0x01, imgOutputPump_Fan);
            SetLEDForSystem(data[index + 1], 0x02, imgOutputOil_Cooler_SV1);
            SetLEDForSystem(data[index + 1], 0x04, imgOutputComp1);
            SetLEDForSystem(data[index + 1], 0x08, imgOutputC_Y1);
            SetLEDForSystem(data[index + 1], 0x10, imgOutputC_D1);
            SetLEDForSystem(data[index + 1], 0x20, imgOutputCR1_1);
            SetLEDForSystem(data[index + 1], 0x40, imgOutputCR1_2);
            SetLEDForSystem(data[index + 1], 0x80, imgOutputCR1_3);

            // Address 208 continues the outputs with another eight bits from the same byte
            // position, covering the end of unit 1 and the start of unit 2.
            index = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[index + 1], 0x01, imgOutputInjection1);
            SetLEDForSystem(data[index + 1], 0x02, imgOutputEconomizer1);
            SetLEDForSystem(data[index + 1], 0x04, imgOutputOil_Cooler_SV2);
            SetLEDForSystem(data[index + 1], 0x08, imgOutputComp2);
            SetLEDForSystem(data[index + 1], 0x10, imgOutputC_Y2);
            SetLEDForSystem(data[index + 1], 0x20, imgOutputC_D2);
            SetLEDForSystem(data[index + 1], 0x40, imgOutputCR2_1);
            SetLEDForSystem(data[index + 1], 0x80, imgOutputCR2_2);
            // Address 209 uses only bits 0x01 to 0x08 of that byte, for the last unit 2 outputs
            // and imgOutputTotalUrgent.
            index = Util.CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[index + 1], 0x01, imgOutputCR2_3);
            SetLEDForSystem(data[index + 1], 0x02, imgOutputInjection2);
            SetLEDForSystem(data[index + 1], 0x04, imgOutputEconomizer2);
            SetLEDForSystem(data[index + 1], 0x08, imgOutputTotalUrgent);

            // Address 244 is located through AddressToIndex rather than mGetConverterAddressPos,
            // and its bits are tested in data[index] itself: 0x01 drives the power image and 0x02
            // to 0x10 the four state borders. A byte of 0x05 shows power on with heating lit and
            // cooling, humidify and dehumi off.
            index = AddressToIndex(244);
            SetImagePowerButton(imgPower, data[index], 0x01);
            UpdateState(stateCooling, (data[index] & 0x02) > 0);
            UpdateState(stateHeating, (data[index] & 0x04) > 0);
            UpdateState(stateHumidify, (data[index] & 0x08) > 0);
            UpdateState(stateDehumi, (data[index] & 0x10) > 0);

            // Warnings at address 245 use both bytes of the register: the byte at offset plus one
            // carries the eight sensor-fault lamps, and the byte at the offset itself the pump and
            // unit 1 alarms, so all sixteen bits are assigned.
            index = Util.CalAddress.mGetConverterAddressPos(245);
            SetLEDForWarning(data[index + 1], 0x01, imgWarnLpSensor);
            SetLEDForWarning(data[index + 1], 0x02, imgWarnHpSensor);
            SetLEDForWarning(data[index + 1], 0x04, imgWarnDischarge1Sensor);
            SetLEDForWarning(data[index + 1], 0x08, imgWarnDischarge2Sensor);
            SetLEDForWarning(data[index + 1], 0x10, imgWarnOil1TempSensor);
            SetLEDForWarning(data[index + 1], 0x20, imgWarnOil2TempSensor);
            SetLEDForWarning(data[index + 1], 0x40, imgWarnInhale1TempSensor);
            SetLEDForWarning(data[index + 1], 0x80, imgWarnInhale2TempSensor);

            SetLEDForWarning(data[index], 0x01, imgWarnPump);
            SetLEDForWarning(data[index], 0x02, imgWarnComp1);
            SetLEDForWarning(data[index], 0x04, imgWarnLP1);
            SetLEDForWarning(data[index], 0x08, imgWarnHP1);
            SetLEDForWarning(data[index], 0x10, imgWarnINT1);
            SetLEDForWarning(data[index], 0x20, imgWarnOFS1);
            SetLEDForWarning(data[index], 0x40, imgWarnOLS1);
            SetLEDForWarning(data[index], 0x80, imgWarnDischarge1HighTemp);

            // Address 246 follows the same two-byte split for unit 2; the byte at the offset
            // itself uses only its bits 0x01 to 0x10, for the second unstable-LP lamp, water flow,
            // Rp and the two limit lamps.
            index = Util.CalAddress.mGetConverterAddressPos(246);
            SetLEDForWarning(data[index + 1], 0x01, imgWarnLp1Unstable);
            SetLEDForWarning(data[index + 1], 0x02, imgWarnComp2);
            SetLEDForWarning(data[index + 1], 0x04, imgWarnLP2);
            SetLEDForWarning(data[index + 1], 0x08, imgWarnHP2);
            SetLEDForWarning(data[index + 1], 0x10, imgWarnINT2);
            SetLEDForWarning(data[index + 1], 0x20, imgWarnOFS2);
            SetLEDForWarning(data[index + 1], 0x40, imgWarnOLS2);
            SetLEDForWarning(data[index + 1], 0x80, imgWarnDischarge2HighTemp);

            SetLEDForWarning(data[index], 0x01, imgWarnLP2Unstable);
            SetLEDForWarning(data[index], 0x02, imgWarnWaterFlow);
            SetLEDForWarning(data[index], 0x04, imgWarnRp);
            SetLEDForWarning(data[index], 0x08, imgWarnLPLowLimit);
            SetLEDForWarning(data[index], 0x10, imgWarnHPLowLimit);

            // Accumulated run times for the pump and both compressors come from 322 to 324 as
            // whole numbers followed by the localized hours text, with no scaling applied.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("hours"));
            UpdateTextBlock(txtPumpAccumTime, str_data);
            
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("hours"));
            UpdateTextBlock(txtComp1AccumTime, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("hours"));
            UpdateTextBlock(txtComp2AccumTime, str_data);

            // Addresses 240 and 241 feed the current stop-delay and outage-recovery texts as plain
            // seconds; unlike the setup fields at 248 and 249 they have no special text for a raw
            // 0.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtStopDelay, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtOutageRecovery, str_data);

            // Unit 1 status: current step from 229, restart time from 234 and timers 1 to 4 from
            // 230 to 233, all shown unscaled.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("step"));
            UpdateTextBlock(txtUnit1CurStep, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtUnit1Restart, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtUnit1Time1, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtUnit1Time2, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtUnit1Time3, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtUnit1Time4, str_data);

            // Unit 2 takes its step from 243, restart from 239 and timers from 235 to 238, so its
            // addresses are not unit 1's shifted by a single fixed offset.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 243);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("step"));
            UpdateTextBlock(txtUnit2CurStep, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtUnit2Restart, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtUnit2Time1, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtUnit2Time2, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtUnit2Time3, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtUnit2Time4, str_data);

            //unit1 stop
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            // Each unit 1 threshold is both cached in its field and displayed, from the same raw
            // value: raw 30 stores 3.0 and shows 3.0bar. The cache is what the setup handlers
            // later use as neighbouring bounds.
            Unit1Stop = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", tempShort * 0.1);
            UpdateTextBlock(txtSetupUnit1StopPressure, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            Unit1_50Run = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", tempShort * 0.1);
            UpdateTextBlock(txtSetupUnit1_50Run, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            Unit1_75Stop = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", tempShort * 0.1);
            UpdateTextBlock(txtSetupUnit1_75Stop, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            Unit1_75Run = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", tempShort * 0.1);
            UpdateTextBlock(txtSetupUnit1_75Run, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            Unit1_100Stop = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", tempShort * 0.1);
            UpdateTextBlock(txtSetupUnit1_100Stop, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            Unit1_100Run = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", tempShort * 0.1);
            UpdateTextBlock(txtSetupUnit1_100Run, str_data);
            //unit2 stop
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 352);
            // Unit 2's stop pressure comes from 352, away from its other thresholds at 259 to 263;
            // btnSetupUnit2StopPressure_Click writes to that same 352.
            Unit2Stop = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", tempShort * 0.1);
            UpdateTextBlock(txtSetupUnit2StopPressure, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            Unit2_50Run = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", tempShort * 0.1);
            UpdateTextBlock(txtSetupUnit2_50Run, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            Unit2_75Stop = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", tempShort * 0.1);
            UpdateTextBlock(txtSetupUnit2_75Stop, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            Unit2_75Run = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", tempShort * 0.1);
            UpdateTextBlock(txtSetupUnit2_75Run, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            Unit2_100Stop = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", tempShort * 0.1);
            UpdateTextBlock(txtSetupUnit2_100Stop, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            Unit2_100Run = tempShort * 0.1;
            str_data = String.Format("{0:F1}bar", tempShort * 0.1);
            UpdateTextBlock(txtSetupUnit2_100Run, str_data);
            //unit 1 oil
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
            // Oil set temperatures and deviations per unit at 353 to 356 are tenth-scaled like the
            // live temperatures but not cached, because their setup handlers use fixed ranges
            // instead of neighbouring values.
            str_data = String.Format("{0:F1}℃", tempShort * 0.1);
            UpdateTextBlock(txtSetupOil1Temp, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
            str_data = String.Format("{0:F1}℃", tempShort * 0.1);
            UpdateTextBlock(txtSetupOil1Tempdev, str_data);
            //unit 2 oil
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
            str_data = String.Format("{0:F1}℃", tempShort * 0.1);
            UpdateTextBlock(txtSetupOil2Temp, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            str_data = String.Format("{0:F1}℃", tempShort * 0.1);
            UpdateTextBlock(txtSetupOil2Tempdev, str_data);

            // For these delay settings a raw 0 is shown as the localized unused text instead of 0
            // seconds; any other value prints as whole seconds. The matching setup handlers offer
            // 0 as their special value.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupOutageRecovery, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompRestart, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupStepDelay, str_data);

            // Enumerated settings turn raw codes into resource strings; here 0 shows auto and 1
            // manual.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            if (tempShort == 0)
                str_data = Res2Str("auto");
            else if (tempShort == 1)
                str_data = Res2Str("manual");
            UpdateTextBlock(txtSetupPumpRun, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            // Compressor step recognises codes 1 and 2; any other value is shown as the literal
            // text unknown rather than a resource string.
            if (tempShort == 1)
                str_data = Res2Str("step1");
            else if (tempShort == 2)
                str_data = Res2Str("step2");
            else
                str_data = "unknown";
            UpdateTextBlock(txtSetupCompStep, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            // Code 0 shows the sequencial_switching text and 1 the integral_shift text, the same
            // pairs offered by btnSetupCompSwitch_Click.
            if (tempShort == 0)
                str_data = Res2Str("sequencial_switching");
            else if (tempShort == 1)
                str_data = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCompSwitch, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            // Codes 1 and 2 show fixed model names written in the code, while code 0 comes from a
            // resource string.
            if (tempShort == 0)
                str_data = Res2Str("miss_bish");
            else if (tempShort == 1)
                str_data = "HS64";
            else if (tempShort == 2)
                str_data = "HS74";
            UpdateTextBlock(txtSetupScrewModel, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            // Start type at 343 maps 0 to the yd_type text and 1 to pw_type, matching the list
            // offered when the setting is changed.
            if (tempShort == 0)
                str_data = Res2Str("yd_type");
            else if (tempShort == 1)
                str_data = Res2Str("pw_type");
            UpdateTextBlock(txtSetupCompStartType, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            // Y-D switching time is the only seconds setting kept in tenths: raw 75 shows 7.5 with
            // the seconds suffix, and raw 0 means unused. Its setup handler uses scale 10 to
            // match.
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0:F1}{1}", tempShort * 0.1, Res2Str("sec"));
            UpdateTextBlock(txtSetupYDSwitching, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            // Codes 0 and 1 map to the step1_2 and step3_2 texts; the SV output order at 349 below
            // uses the same two-code pattern.
            if (tempShort == 0)
                str_data = Res2Str("step1_2");
            else if (tempShort == 1)
                str_data = Res2Str("step3_2");
            UpdateTextBlock(txtSetupCompStepRun, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
            if (tempShort == 0)
                str_data = Res2Str("jeong_123");
            else if (tempShort == 1)
                str_data = Res2Str("yeok_321");
            UpdateTextBlock(txtSetupSVOutputOrder, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            // Address 270 is counted in minutes rather than seconds, but 0 still shows the unused
            // text.
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("minute"));
            UpdateTextBlock(txtSetup50Run, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 271);
            // Step delays 1 to 4 at 271 to 274 follow the same rule, 0 unused and otherwise whole
            // seconds.
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupStep1Delay, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupStep2Delay, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupStep3Delay, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupStep4Delay, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupStartDriveAfterStop, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 345);
            // Address 345 is a plain switch: 0 shows unused and any non-zero value shows used.
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = Res2Str("used");
            UpdateTextBlock(txtSetupStartCompRun, str_data);

            // Read unsigned so that each of the sixteen masks from 0x0001 to 0x8000 tests one
            // contact; a set bit shows N.C and a clear bit N.O. Raw 0x0005 marks contacts 1 and 3
            // as N.C and the other fourteen as N.O.
            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            UpdateTextBlock(txtInputContact1, (tempUShort & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact2, (tempUShort & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact3, (tempUShort & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact4, (tempUShort & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact5, (tempUShort & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact6, (tempUShort & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact7, (tempUShort & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact8, (tempUShort & 0x80) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact9, (tempUShort & 0x100) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact10, (tempUShort & 0x200) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact11, (tempUShort & 0x400) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact12, (tempUShort & 0x800) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact13, (tempUShort & 0x1000) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact14, (tempUShort & 0x2000) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact15, (tempUShort & 0x4000) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact16, (tempUShort & 0x8000) > 0 ? "N.C" : "N.O");

            // Only bits 0x01 and 0x02 of address 281 are read, for contacts 17 and 18.
            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);

            UpdateTextBlock(txtInputContact17, (tempUShort & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact18, (tempUShort & 0x02) > 0 ? "N.C" : "N.O");

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            // Input delay settings 282 to 299 share the rule that 0 is unused; the unit 1 group
            // runs from 283 to 289, unit 2 from 290 to 296, and 297 to 299 are shared inputs.
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupPump, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupComp1, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupLp1, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupHp1, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 286);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupINT1, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 287);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompRemote1, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 288);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupOilFlow1, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 289);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupOilLevel1, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupComp2, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupLp2, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupHp2, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 293);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupINT2, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 294);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompRemote2, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 295);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupOilFlow2, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 296);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupOilLevel2, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 297);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupRp, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 298);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupWaterFlow, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 299);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupRemote, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 300);
            // Unstable-LP counters use the count suffix; unit 1's is at 300 and unit 2's at 348.
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("count"));
            UpdateTextBlock(txtSetupLpUnstable1, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0}{1}", tempShort, Res2Str("count"));
            UpdateTextBlock(txtSetupLpUnstable2, str_data);
            //hp high
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 346);
            // For the pressure limits the unused marker is raw -11 rather than 0, since 0.0 bar
            // lies inside the settable -1.0 to 50.0 range. Raw -11 would otherwise read as -1.1
            // bar, one step below that floor.
            if (tempShort == -11)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "bar");
            UpdateTextBlock(txtSetupHpUpperLimit, str_data);
            //lp low
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            if (tempShort == -11)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "bar");
            UpdateTextBlock(txtSetupLpLowLimit, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 303);
            // Each sensor enable updates three things together: its text, its reading row and its
            // graph flag. A raw 0 collapses the row and clears the flag; any other value shows the
            // row at 45 and sets the flag. The flag changes at once while the row resize may still
            // be queued on the dispatcher.
            if (tempShort == 0)
            {
                str_data = Res2Str("unused");
                ShowSensorRowDefinition(rdfhp, false);
                bUseHP = false;
            }
            else
            {
                str_data = Res2Str("used");
                ShowSensorRowDefinition(rdfhp, true);
                bUseHP = true;
            }
            UpdateTextBlock(txtSetupHpSensor, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 304);
            // The discharge, oil and inhale enables at 304 to 309 follow the HP pattern exactly;
            // there is no enable register for LP, whose row and series stay as laid out.
            if (tempShort == 0)
            {
                str_data = Res2Str("unused");
                ShowSensorRowDefinition(rdfDischargeTemper1, false);
                bUseDischarge1 = false;
            }
            else
            {
                str_data = Res2Str("used");
                ShowSensorRowDefinition(rdfDischargeTemper1, true);
                bUseDischarge1 = true;
            }
            UpdateTextBlock(txtSetupDischarge1Sensor, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 305);
            if (tempShort == 0)
            {
                str_data = Res2Str("unused");
                ShowSensorRowDefinition(rdfDischargeTemper2, false);
                bUseDischarge2 = false;
            }
            else
            {
                str_data = Res2Str("used");
                ShowSensorRowDefinition(rdfDischargeTemper2, true);
                bUseDischarge2 = true;
            }
            UpdateTextBlock(txtSetupDischarge2Sensor, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 306);
            if (tempShort == 0)
            {
                str_data = Res2Str("unused");
                ShowSensorRowDefinition(rdfOil1Temper, false);
                bUseOil1 = false;
            }
            else
            {
                str_data = Res2Str("used");
                ShowSensorRowDefinition(rdfOil1Temper, true);
                bUseOil1 = true;
            }
            UpdateTextBlock(txtSetupOil1Sensor, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 307);
            if (tempShort == 0)
            {
                str_data = Res2Str("unused");
                ShowSensorRowDefinition(rdfOil2Temper, false);
                bUseOil2 = false;
            }            
            else
            {
                str_data = Res2Str("used");
                ShowSensorRowDefinition(rdfOil2Temper, true);
                bUseOil2 = true;
            }
            UpdateTextBlock(txtSetupOil2Sensor, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            if (tempShort == 0)
            {
                str_data = Res2Str("unused");
                ShowSensorRowDefinition(rdfInhale1Temper, false);
                bUseInhale1 = false;
            }
            else
            {
                str_data = Res2Str("used");
                ShowSensorRowDefinition(rdfInhale1Temper, true);
                bUseInhale1 = true;
            }
            UpdateTextBlock(txtSetupInhale1Sensor, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 309);
            if (tempShort == 0)
            {
                str_data = Res2Str("unused");
                ShowSensorRowDefinition(rdfInhale2Temper, false);
                bUseInhale2 = false;
            }
            else
            {
                str_data = Res2Str("used");
                ShowSensorRowDefinition(rdfInhale2Temper, true);
                bUseInhale2 = true;
            }
            UpdateTextBlock(txtSetupInhale2Sensor, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            // Calibration offsets at 310 to 317 are shown as signed tenths with no unused case, so
            // raw -15 shows -1.5bar and raw 0 shows 0.0.
            str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "bar");
            UpdateTextBlock(txtSetupLpCal, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "bar");
            UpdateTextBlock(txtSetupHpCal, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "℃");
            UpdateTextBlock(txtSetupDischarge1Cal, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "℃");
            UpdateTextBlock(txtSetupDischarge2Cal, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 314);
            str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "℃");
            UpdateTextBlock(txtSetupOil1Cal, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 315);
            str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "℃");
            UpdateTextBlock(txtSetupOil2Cal, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 316);
            str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "℃");
            UpdateTextBlock(txtSetupInhale1Cal, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
            str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "℃");
            UpdateTextBlock(txtSetupInhale2Cal, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            // Compressor stop temperature treats 0 as unused; any other value is shown as tenths
            // of a degree.
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else
                str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "℃");
            UpdateTextBlock(txtSetupCompStopTemp, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            // Injection output mode: 0 shows unused, 1 the hours text and 2 the temper text, the
            // same three codes offered by its setup handler.
            if (tempShort == 0)
                str_data = Res2Str("unused");
            else if (tempShort == 1)
                str_data = Res2Str("hours");
            else if (tempShort == 2)
                str_data = Res2Str("temper");
            UpdateTextBlock(txtSetupInjectionOutput, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            // Injection temperature and stop deviation are tenth-scaled with no unused case; the
            // injection delay at 279 is whole seconds.
            str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "℃");
            UpdateTextBlock(txtSetupInjectionOutputTemp, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 278);
            str_data = String.Format("{0:F1}{1}", tempShort * 0.1, "℃");
            UpdateTextBlock(txtSetupInjectionStopDev, str_data);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 279);
            str_data = String.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupInjectionDelay, str_data);           

            // Called last so that the sensor flags above already hold this frame's enable state;
            // the sample is only queued here, not plotted, when UpdateUI returns.
            UpdateRealtimeGraph(lpValue, hpValue, discharge1TemperValue, discharge2TemperValue, oil1TemperValue, oil2TemperValue, inhale1TemperValue, inhale2TemperValue);
        }

        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            // BeginInvoke is used unconditionally, even on the plotter's own thread, so the
            // collections bound to the plotter are changed only on its dispatcher and samples are
            // handled in the order they were queued.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8);

        /// <summary>
        /// Trims expired points, drops the sample if its time is not later than the newest point
        /// already stored, and otherwise appends one point to LP and to each enabled series, all
        /// stamped with the same time.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            RealtimeGraphItem rtgItem;
            DateTime dtTime;

            // dtTime is captured once so every series in this sample gets an identical timestamp,
            // whereas the expiry tests below read DateTime.Now afresh on each pass.
            dtTime = DateTime.Now;

            // remove expired graph data items.
            try
            {
                // Each expiry loop examines one series' oldest point. When that point is too old,
                // the later loops remove the oldest item from every series that has one. The LP
                // loop removes another series' oldest item only when it is no newer than the
                // expired LP point.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        rtgItem = rtgraph_col1[0];
                        // RealtimeGraphWidth is multiplied by 60 to compare with seconds, so with
                        // a width of 10 a head point more than 600 s old has expired. Each expired
                        // pass removes col1's head, so the loop ends once col1 is empty or its
                        // oldest point is inside the window.
                        if ((DateTime.Now - rtgItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                                rtgraph_col1.RemoveAt(0);
                            // Example: if the expired LP point is 700 s old and HP's oldest point
                            // is 650 s old, HP's point is newer and stays for now.
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0 && rtgraph_col2[0].Date <= rtgItem.Date)
                                rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0 && rtgraph_col3[0].Date <= rtgItem.Date)
                                rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0 && rtgraph_col4[0].Date <= rtgItem.Date)
                                rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0 && rtgraph_col5[0].Date <= rtgItem.Date)
                                rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0 && rtgraph_col6[0].Date <= rtgItem.Date)
                                rtgraph_col6.RemoveAt(0);
                            if (rtgraph_col7 != null && rtgraph_col7.Count > 0 && rtgraph_col7[0].Date <= rtgItem.Date)
                                rtgraph_col7.RemoveAt(0);
                            if (rtgraph_col8 != null && rtgraph_col8.Count > 0 && rtgraph_col8[0].Date <= rtgItem.Date)
                                rtgraph_col8.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }


                // If the newest LP point is at or after this sample's time, for instance when two
                // samples read the same DateTime.Now value, the whole sample is abandoned and no
                // series receives a point, which keeps LP's X values strictly increasing.
                if (rtgraph_col1.Count > 0)
                {
                    rtgItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dtTime <= rtgItem.Date)
                        return;
                }

                // Unlike the LP pass, this pass and the later ones remove the head of every
                // non-empty series whenever the tested series' head has expired, without comparing
                // dates between series.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        rtgItem = rtgraph_col2[0];
                        // Same window as the LP pass; HP's head is removed on each expired pass,
                        // so this loop also ends.
                        if ((DateTime.Now - rtgItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                                rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                                rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                                rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
                                rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0)
                                rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0)
                                rtgraph_col6.RemoveAt(0);
                            if (rtgraph_col7 != null && rtgraph_col7.Count > 0)
                                rtgraph_col7.RemoveAt(0);
                            if (rtgraph_col8 != null && rtgraph_col8.Count > 0)
                                rtgraph_col8.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // Same timestamp guard against HP's newest point. With HP disabled its collection
                // stops growing, so its last point is older than dtTime and the guard passes.
                if (rtgraph_col2.Count > 0)
                {
                    rtgItem = rtgraph_col2[rtgraph_col2.Count - 1];
                    if (dtTime <= rtgItem.Date)
                        return;
                }

                // Discharge 1 pass; the same trim-then-guard pair repeats for each series up to
                // col6.
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        rtgItem = rtgraph_col3[0];
                        if ((DateTime.Now - rtgItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                                rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                                rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                                rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
                                rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0)
                                rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0)
                                rtgraph_col6.RemoveAt(0);
                            if (rtgraph_col7 != null && rtgraph_col7.Count > 0)
                                rtgraph_col7.RemoveAt(0);
                            if (rtgraph_col8 != null && rtgraph_col8.Count > 0)
                                rtgraph_col8.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // Guard against discharge 1's newest point; any earlier guard that returned has
                // already skipped this one.
                if (rtgraph_col3.Count > 0)
                {
                    rtgItem = rtgraph_col3[rtgraph_col3.Count - 1];
                    if (dtTime <= rtgItem.Date)
                        return;
                }

                // Discharge 2 pass, identical in shape to the two before it.
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        rtgItem = rtgraph_col4[0];
                        if ((DateTime.Now - rtgItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                                rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                                rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                                rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
                                rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0)
                                rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0)
                                rtgraph_col6.RemoveAt(0);
                            if (rtgraph_col7 != null && rtgraph_col7.Count > 0)
                                rtgraph_col7.RemoveAt(0);
                            if (rtgraph_col8 != null && rtgraph_col8.Count > 0)
                                rtgraph_col8.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // Guard against discharge 2's newest point.
                if (rtgraph_col4.Count > 0)
                {
                    rtgItem = rtgraph_col4[rtgraph_col4.Count - 1];
                    if (dtTime <= rtgItem.Date)
                        return;
                }

                // Oil 1 pass, identical in shape to the earlier passes.
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        rtgItem = rtgraph_col5[0];
                        if ((DateTime.Now - rtgItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                                rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                                rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                                rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
                                rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0)
                                rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0)
                                rtgraph_col6.RemoveAt(0);
                            if (rtgraph_col7 != null && rtgraph_col7.Count > 0)
                                rtgraph_col7.RemoveAt(0);
                            if (rtgraph_col8 != null && rtgraph_col8.Count > 0)
                                rtgraph_col8.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // Guard against oil 1's newest point.
                if (rtgraph_col5.Count > 0)
                {
                    rtgItem = rtgraph_col5[rtgraph_col5.Count - 1];
                    if (dtTime <= rtgItem.Date)
                        return;
                }

                // Oil 2 pass, the last one; col7 and col8 are trimmed only by the removals inside
                // the six passes, having no pass or guard of their own.
                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        rtgItem = rtgraph_col6[0];
                        if ((DateTime.Now - rtgItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                                rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                                rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                                rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
                                rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0)
                                rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0)
                                rtgraph_col6.RemoveAt(0);
                            if (rtgraph_col7 != null && rtgraph_col7.Count > 0)
                                rtgraph_col7.RemoveAt(0);
                            if (rtgraph_col8 != null && rtgraph_col8.Count > 0)
                                rtgraph_col8.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // Final guard, against oil 2's newest point; passing it means every checked series
                // is older than dtTime.
                if (rtgraph_col6.Count > 0)
                {
                    rtgItem = rtgraph_col6[rtgraph_col6.Count - 1];
                    if (dtTime <= rtgItem.Date)
                        return;
                }

                // LP is appended unconditionally; each other series only when its flag from the
                // latest UpdateUI is set, so a disabled sensor's line stops growing and its old
                // points age out through the passes above.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = dtTime, Rate = value1 });
                if (bUseHP)
                {
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = dtTime, Rate = value2 });
                }
                if (bUseDischarge1)
                {
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = dtTime, Rate = value3 });
                }
                if (bUseDischarge2)
                {
                    rtgraph_col4.Add(new RealtimeGraphItem { Date = dtTime, Rate = value4 });
                }
                if (bUseOil1)
                {
                    rtgraph_col5.Add(new RealtimeGraphItem { Date = dtTime, Rate = value5 });
                }
                if (bUseOil2)
                {
                    rtgraph_col6.Add(new RealtimeGraphItem { Date = dtTime, Rate = value6 });
                }
                if (bUseInhale1)
                {
                    rtgraph_col7.Add(new RealtimeGraphItem { Date = dtTime, Rate = value7 });
                }
                if (bUseInhale2)
                {
                    rtgraph_col8.Add(new RealtimeGraphItem { Date = dtTime, Rate = value8 });
                }              
            }
            catch (System.Exception ex)
            {
                // Any exception is logged with its message and stack trace and then swallowed, so
                // a failing sample does not stop later ones; removals or additions made before the
                // failure remain in place.
                Util.Logging.PrintLog("DV_SCCoolerMulti2cyclesPressureV110::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }

            return;
        }

        /// <summary>
        /// multi cooler 2cycle pressure v1.1.0 의 경우 기존 제어주소의 변경으로 부득이 하게 function 2.0의 방식을 도입하였다. 
        /// function 2.0으로 개발된 화면들은 Vi류의 버튼을 만들지 않고 마우스 이벤트를 활용하여 power on/off를 컨트롤한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The current power word is taken from controller.recent_data, so without a controller
            // an error box is shown and nothing else happens.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes address 244, its current raw value from recent_data[44] (address minus 200)
            // and mask 0x01 to SetupChangePowerValue; 0x01 is the same bit UpdateUI tests at 244
            // to drive imgPower.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 0x01);            
        }

        /// <summary>
        /// Blanks every reading and setup text, resets all lamps and the power image, and turns the
        /// four state borders off. Graph series, sensor flags and cached unit thresholds are left
        /// untouched, so they keep their values until the next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            //현재 운전상황 화면
            UpdateTextBlock(txtCurlp, "");
            UpdateTextBlock(txtCurhp, "");
            UpdateTextBlock(txtCurDischargeTemper1, "");
            UpdateTextBlock(txtCurDischargeTemper2, "");
            UpdateTextBlock(txtCurOil1Temper, "");
            UpdateTextBlock(txtCurOil2Temper, "");
            UpdateTextBlock(txtCurInhale1Temper, "");
            UpdateTextBlock(txtCurInhale2Temper, "");
            
            // Every lamp, output and warning alike, is reset through SetLEDForSystem with a zero
            // byte and a zero mask.
            SetLEDForSystem(0, 0, imgOutputPump_Fan);
            SetLEDForSystem(0, 0, imgOutputOil_Cooler_SV1);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputC_Y1);
            SetLEDForSystem(0, 0, imgOutputC_D1);
            SetLEDForSystem(0, 0, imgOutputCR1_1);
            SetLEDForSystem(0, 0, imgOutputCR1_2);
            SetLEDForSystem(0, 0, imgOutputCR1_3);
            SetLEDForSystem(0, 0, imgOutputInjection1);
            SetLEDForSystem(0, 0, imgOutputEconomizer1);
            SetLEDForSystem(0, 0, imgOutputOil_Cooler_SV2);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputC_Y2);
            SetLEDForSystem(0, 0, imgOutputC_D2);
            SetLEDForSystem(0, 0, imgOutputCR2_1);
            SetLEDForSystem(0, 0, imgOutputCR2_2);
            SetLEDForSystem(0, 0, imgOutputCR2_3);
            SetLEDForSystem(0, 0, imgOutputInjection2);
            SetLEDForSystem(0, 0, imgOutputEconomizer2);
            SetLEDForSystem(0, 0, imgOutputTotalUrgent);
            SetLEDForSystem(0, 0, imgWarnLpSensor);
            SetLEDForSystem(0, 0, imgWarnHpSensor);
            SetLEDForSystem(0, 0, imgWarnDischarge1Sensor);
            SetLEDForSystem(0, 0, imgWarnDischarge2Sensor);
            SetLEDForSystem(0, 0, imgWarnOil1TempSensor);
            SetLEDForSystem(0, 0, imgWarnOil2TempSensor);
            SetLEDForSystem(0, 0, imgWarnInhale1TempSensor);
            SetLEDForSystem(0, 0, imgWarnInhale2TempSensor);
            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnHP1);
            SetLEDForSystem(0, 0, imgWarnINT1);
            SetLEDForSystem(0, 0, imgWarnOFS1);
            SetLEDForSystem(0, 0, imgWarnOLS1);
            SetLEDForSystem(0, 0, imgWarnDischarge1HighTemp);            
            SetLEDForSystem(0, 0, imgWarnLp1Unstable);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnHP2);
            SetLEDForSystem(0, 0, imgWarnINT2);
            SetLEDForSystem(0, 0, imgWarnOFS2);
            SetLEDForSystem(0, 0, imgWarnOLS2);
            SetLEDForSystem(0, 0, imgWarnDischarge2HighTemp);
            SetLEDForSystem(0, 0, imgWarnLP2Unstable);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);
            SetLEDForSystem(0, 0, imgWarnRp);
            SetLEDForSystem(0, 0, imgWarnLPLowLimit);
            SetLEDForSystem(0, 0, imgWarnHPLowLimit);


            // Run-time and status texts are cleared in roughly the order UpdateUI fills them,
            // which makes it easier to check that each field written there is also blanked here.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtPumpAccumTime, "");
            UpdateTextBlock(txtStopDelay, "");
            UpdateTextBlock(txtOutageRecovery, "");
            UpdateTextBlock(txtUnit1CurStep, "");
            UpdateTextBlock(txtUnit1Restart, "");
            UpdateTextBlock(txtUnit1Time1, "");
            UpdateTextBlock(txtUnit1Time2, "");
            UpdateTextBlock(txtUnit1Time3, "");
            UpdateTextBlock(txtUnit1Time4, "");
            UpdateTextBlock(txtUnit2CurStep, "");
            UpdateTextBlock(txtUnit2Restart, "");
            UpdateTextBlock(txtUnit2Time1, "");
            UpdateTextBlock(txtUnit2Time2, "");
            UpdateTextBlock(txtUnit2Time3, "");
            UpdateTextBlock(txtUnit2Time4, "");
            UpdateTextBlock(txtSetupUnit1StopPressure, "");
            UpdateTextBlock(txtSetupUnit1_50Run, "");
            UpdateTextBlock(txtSetupUnit1_75Stop, "");
            UpdateTextBlock(txtSetupUnit1_75Run, "");
            UpdateTextBlock(txtSetupUnit1_100Stop, "");
            UpdateTextBlock(txtSetupUnit1_100Run, "");

            UpdateTextBlock(txtSetupUnit2StopPressure, "");
            UpdateTextBlock(txtSetupUnit2_50Run, "");
            UpdateTextBlock(txtSetupUnit2_75Stop, "");
            UpdateTextBlock(txtSetupUnit2_75Run, "");
            UpdateTextBlock(txtSetupUnit2_100Stop, "");
            UpdateTextBlock(txtSetupUnit2_100Run, "");

            UpdateTextBlock(txtSetupOil1Temp, "");
            UpdateTextBlock(txtSetupOil1Tempdev, "");
            UpdateTextBlock(txtSetupOil2Temp, "");
            UpdateTextBlock(txtSetupOil2Tempdev, "");

            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompRestart, "");
            UpdateTextBlock(txtSetupStepDelay, "");
            UpdateTextBlock(txtSetupPumpRun, "");
            UpdateTextBlock(txtSetupCompStep, "");
            UpdateTextBlock(txtSetupCompSwitch, "");
            UpdateTextBlock(txtSetupScrewModel, "");
            UpdateTextBlock(txtSetupCompStartType, "");
            UpdateTextBlock(txtSetupYDSwitching, "");
            UpdateTextBlock(txtSetupCompStepRun, "");
            UpdateTextBlock(txtSetupSVOutputOrder, "");
            UpdateTextBlock(txtSetup50Run, "");
            UpdateTextBlock(txtSetupStep1Delay, "");
            UpdateTextBlock(txtSetupStep2Delay, "");
            UpdateTextBlock(txtSetupStep3Delay, "");
            UpdateTextBlock(txtSetupStep4Delay, "");
            UpdateTextBlock(txtSetupStartDriveAfterStop, "");
            UpdateTextBlock(txtSetupStartCompRun, "");
            UpdateTextBlock(txtInputContact1, "");
            UpdateTextBlock(txtInputContact2, "");
            UpdateTextBlock(txtInputContact3, "");
            UpdateTextBlock(txtInputContact4, "");
            UpdateTextBlock(txtInputContact5, "");
            UpdateTextBlock(txtInputContact6, "");
            UpdateTextBlock(txtInputContact7, "");
            UpdateTextBlock(txtInputContact8, "");
            UpdateTextBlock(txtInputContact9, "");
            UpdateTextBlock(txtInputContact10, "");
            UpdateTextBlock(txtInputContact11, "");
            UpdateTextBlock(txtInputContact12, "");
            UpdateTextBlock(txtInputContact13, "");
            UpdateTextBlock(txtInputContact14, "");
            UpdateTextBlock(txtInputContact15, "");
            UpdateTextBlock(txtInputContact16, "");
            UpdateTextBlock(txtInputContact17, "");
            UpdateTextBlock(txtInputContact18, "");
            UpdateTextBlock(txtSetupPump, "");
            UpdateTextBlock(txtSetupComp1, "");
            UpdateTextBlock(txtSetupLp1, "");
            UpdateTextBlock(txtSetupHp1, "");
            UpdateTextBlock(txtSetupINT1, "");
            UpdateTextBlock(txtSetupCompRemote1, "");
            UpdateTextBlock(txtSetupOilFlow1, "");
            UpdateTextBlock(txtSetupOilLevel1, "");  
            UpdateTextBlock(txtSetupComp2, "");
            UpdateTextBlock(txtSetupLp2, "");
            UpdateTextBlock(txtSetupHp2, "");
            UpdateTextBlock(txtSetupINT2, "");
            UpdateTextBlock(txtSetupCompRemote2, "");
            UpdateTextBlock(txtSetupOilFlow2, "");
            UpdateTextBlock(txtSetupOilLevel2, "");
            UpdateTextBlock(txtSetupRp, "");
            UpdateTextBlock(txtSetupWaterFlow, "");
            UpdateTextBlock(txtSetupRemote, "");
            UpdateTextBlock(txtSetupLpUnstable1, "");
            UpdateTextBlock(txtSetupLpUnstable2, "");
            UpdateTextBlock(txtSetupLpLowLimit, "");
            UpdateTextBlock(txtSetupHpUpperLimit, "");
            UpdateTextBlock(txtSetupHpSensor, "");
            UpdateTextBlock(txtSetupDischarge1Sensor, "");
            UpdateTextBlock(txtSetupDischarge2Sensor, "");
            UpdateTextBlock(txtSetupOil1Sensor, "");
            UpdateTextBlock(txtSetupOil2Sensor, "");
            UpdateTextBlock(txtSetupInhale1Sensor, "");
            UpdateTextBlock(txtSetupInhale2Sensor, "");
            UpdateTextBlock(txtSetupLpCal, "");
            UpdateTextBlock(txtSetupHpCal, "");
            UpdateTextBlock(txtSetupDischarge1Cal, "");
            UpdateTextBlock(txtSetupDischarge2Cal, "");
            UpdateTextBlock(txtSetupOil1Cal, "");
            UpdateTextBlock(txtSetupOil2Cal, "");
            UpdateTextBlock(txtSetupInhale1Cal, "");
            UpdateTextBlock(txtSetupInhale2Cal, "");
            UpdateTextBlock(txtSetupCompStopTemp, "");
            UpdateTextBlock(txtSetupInjectionOutput, "");
            UpdateTextBlock(txtSetupInjectionOutputTemp, "");
            UpdateTextBlock(txtSetupInjectionStopDev, "");
            UpdateTextBlock(txtSetupInjectionDelay, "");
            
            // The power image receives value 0 with mask 0; the state borders go through
            // UpdateState, which queues the change when called off the UI thread.
            SetImagePowerButton(imgPower, 0, 0);
            UpdateState(stateCooling, false);
            UpdateState(stateHeating, false);
            UpdateState(stateHumidify, false);
            UpdateState(stateDehumi, false);
        }

        private void btnSetupUnit1StopPressure_Click(object sender, RoutedEventArgs e)
        {                        
            // Unit 1 stop pressure may range from -1.0 to one step of 0.1 bar below the cached
            // Unit1_50Run, keeping stop strictly below it. With Unit1_50Run at 3.0 the range is
            // -1.0~2.9; before any frame it is -1.0~-0.1 because the cache is still 0.
            string pressure_range = string.Format("{0}~{1:F1}", "-1.0" , Unit1_50Run - 0.1);

            // Scale 10.0 is the reciprocal of the 0.1 that UpdateUI applies when showing address
            // 253, and the same bounds printed in the range text are passed as the numeric minimum
            // and maximum.
            SetupControllerValue(sender, "bar", 253, 10.0,  Range2Str(pressure_range, "bar"), -1.0, Unit1_50Run - 0.1);
        }
        private void btnSetupUnit1_50Run_Click(object sender, RoutedEventArgs e)
        {            
            // Unit1_50Run must lie from 0.1 above Unit1Stop up to Unit1_75Stop inclusive: with
            // stop 2.0 and Unit1_75Stop 4.0 the range is 2.1~4.0. The bounds come from the last
            // frame, so a neighbour just changed counts only after the next frame refreshes the
            // cache.
            string pressure_range = string.Format("{0:F1}~{1:F1}", Unit1Stop + 0.1, Unit1_75Stop);

            SetupControllerValue(sender, "bar", 254, 10.0, Range2Str(pressure_range, "bar"), Unit1Stop + 0.1, Unit1_75Stop);
        }
        private void btnSetupUnit1_75Stop_Click(object sender, RoutedEventArgs e)
        {            
            // Unit1_75Stop may equal Unit1_50Run but must stay 0.1 below Unit1_75Run. Across the
            // six handlers the bounds form the chain Stop < 50Run ≤ 75Stop < 75Run ≤ 100Stop <
            // 100Run ≤ 15.0, each Stop strictly below its Run.
            string pressure_range = string.Format("{0:F1}~{1:F1}", Unit1_50Run, Unit1_75Run - 0.1);

            SetupControllerValue(sender, "bar", 255, 10.0, Range2Str(pressure_range, "bar"), Unit1_50Run, Unit1_75Run - 0.1);
        }
        private void btnSetupUnit1_75Run_Click(object sender, RoutedEventArgs e)
        {
            // Unit1_75Run ranges from 0.1 above Unit1_75Stop to Unit1_100Stop inclusive, e.g. 4.0
            // and 6.0 give 4.1~6.0.
            string pressure_range = string.Format("{0:F1}~{1:F1}", Unit1_75Stop + 0.1, Unit1_100Stop);

            SetupControllerValue(sender, "bar", 256, 10.0, Range2Str(pressure_range, "bar"), Unit1_75Stop + 0.1, Unit1_100Stop);
        }
        private void btnSetupUnit1_100Stop_Click(object sender, RoutedEventArgs e)
        {
            // Unit1_100Stop ranges from Unit1_75Run up to 0.1 below Unit1_100Run.
            string pressure_range = string.Format("{0:F1}~{1:F1}", Unit1_75Run, Unit1_100Run - 0.1);

            SetupControllerValue(sender, "bar", 257, 10.0, Range2Str(pressure_range, "bar"), Unit1_75Run, Unit1_100Run - 0.1);
        }
        private void btnSetupUnit1_100Run_Click(object sender, RoutedEventArgs e)
        {
            // The top of the chain is capped at a fixed 15.0 bar; with Unit1_100Stop at 12.0 the
            // range is 12.1~15.0.
            string pressure_range = string.Format("{0:F1}~{1}", Unit1_100Stop + 0.1, "15.0");

            SetupControllerValue(sender, "bar", 258, 10.0, Range2Str(pressure_range, "bar"), Unit1_100Stop + 0.1, 15.0);
        }
        private void btnSetupUnit2StopPressure_Click(object sender, RoutedEventArgs e)
        {
            // Unit 2 uses the same chain built from its own cached fields; its stop pressure goes
            // to 352, the address UpdateUI reads it from, while the rest use 259 to 263.
            string pressure_range = string.Format("{0}~{1:F1}", "-1.0", Unit2_50Run - 0.1);

            SetupControllerValue(sender, "bar", 352, 10.0, Range2Str(pressure_range, "bar"), -1.0, Unit2_50Run - 0.1);
        }
        private void btnSetupUnit2_50Run_Click(object sender, RoutedEventArgs e)
        {
            // Same bounding as unit 1's 50Run handler, using Unit2Stop plus 0.1 and Unit2_75Stop.
            string pressure_range = string.Format("{0:F1}~{1:F1}", Unit2Stop + 0.1, Unit2_75Stop);

            SetupControllerValue(sender, "bar", 259, 10.0, Range2Str(pressure_range, "bar"), Unit2Stop + 0.1, Unit2_75Stop);
        }
        private void btnSetupUnit2_75Stop_Click(object sender, RoutedEventArgs e)
        {
            // Same bounding as unit 1's 75Stop handler, with the unit 2 fields.
            string pressure_range = string.Format("{0:F1}~{1:F1}", Unit2_50Run, Unit2_75Run - 0.1);

            SetupControllerValue(sender, "bar", 260, 10.0, Range2Str(pressure_range, "bar"), Unit2_50Run, Unit2_75Run - 0.1);
        }
        private void btnSetupUnit2_75Run_Click(object sender, RoutedEventArgs e)
        {
            // Same bounding as unit 1's 75Run handler, with the unit 2 fields.
            string pressure_range = string.Format("{0:F1}~{1:F1}", Unit2_75Stop + 0.1, Unit2_100Stop);

            SetupControllerValue(sender, "bar", 261, 10.0, Range2Str(pressure_range, "bar"), Unit2_75Stop + 0.1, Unit2_100Stop);
        }
        private void btnSetupUnit2_100Stop_Click(object sender, RoutedEventArgs e)
        {
            // Same bounding as unit 1's 100Stop handler, with the unit 2 fields.
            string pressure_range = string.Format("{0:F1}~{1:F1}", Unit2_75Run, Unit2_100Run - 0.1);

            SetupControllerValue(sender, "bar", 262, 10.0, Range2Str(pressure_range, "bar"), Unit2_75Run, Unit2_100Run - 0.1);
        }
        private void btnSetupUnit2_100Run_Click(object sender, RoutedEventArgs e)
        {
            // Unit 2's top threshold shares the fixed 15.0 bar cap.
            string pressure_range = string.Format("{0:F1}~{1}", Unit2_100Stop + 0.1, "15.0");

            SetupControllerValue(sender, "bar", 263, 10.0, Range2Str(pressure_range, "bar"), Unit2_100Stop + 0.1, 15.0);
        }


        private void btnSetupOil1Temp_Click(object sender, RoutedEventArgs e)
        {      
            // Oil set temperatures use a fixed -40.0~140.0 ℃ range at scale 10.0, matching the
            // tenth display of 353 and 355.
            SetupControllerValue(sender, "℃", 353, 10.0, Range2Str("-40.0~140.0", "℃"), -40.0, 140.0);
        }
        private void btnSetupOil1Tempdev_Click(object sender, RoutedEventArgs e)
        {
            // Oil deviations allow 0.1~10.0 ℃, so zero deviation cannot be entered here.
            SetupControllerValue(sender, "℃", 354, 10.0, Range2Str("0.1~10.0", "℃"), 0.1, 10.0);
        }
        private void btnSetupOil2Temp_Click(object sender, RoutedEventArgs e)
        {            
            SetupControllerValue(sender, "℃", 355, 10.0, Range2Str("-40.0~140.0", "℃"), -40.0, 140.0);
        }
        private void btnSetupOil2Tempdev_Click(object sender, RoutedEventArgs e)
        {            
            SetupControllerValue(sender, "℃", 356, 10.0, Range2Str("0.1~10.0", "℃"), 0.1, 10.0);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {                        
            // Range 1~250 s at scale 1 plus the special value 0 labelled with the unused text; the
            // last argument is whether recent_data[48], the raw value of address 248, currently
            // equals that special value.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {                        
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }
        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            
            // Compressor restart allows up to 600 s instead of 250; 0 still stands for unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }
        private void btnSetupStepDelay_Click(object sender, RoutedEventArgs e)
        {            
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {                       
            // List settings pass the current code from recent_data at the address minus 200, here
            // 64 for 264, with the code-to-text pairs, which mirror the texts UpdateUI shows for
            // the same codes.
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("auto"));
            lvi.Add(1, Res2Str("manual"));

            SetupControllerListValue(sender, controller.recent_data[64], 264, true, lvi); 
        }
        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {            
            // Offers only codes 1 and 2, the two values UpdateUI names for address 265.
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[65], 265, true, lvi); 
        }
        private void btnSetupCompSwitch_Click(object sender, RoutedEventArgs e)
        {
            
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[66], 266, true, lvi); 
        }
        private void btnSetupScrewModel_Click(object sender, RoutedEventArgs e)
        {
            
            // Code 0 is a resource string while codes 1 and 2 are fixed model names, as in
            // UpdateUI.
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("miss_bish"));
            lvi.Add(1, "HS64");
            lvi.Add(2, "HS74");

            SetupControllerListValue(sender, controller.recent_data[67], 267, true, lvi); 
        }
        private void btnSetupCompStartType_Click(object sender, RoutedEventArgs e)
        {
            
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("yd_type"));
            lvi.Add(1, Res2Str("pw_type"));
            
            // Address 343 is paired with recent_data[143], following the minus-200 rule.
            SetupControllerListValue(sender, controller.recent_data[143], 343, true, lvi); 
        }
        private void btnSetupYDSwitching_Click(object sender, RoutedEventArgs e)
        {                        
            // Scale 10 because address 268 holds tenths of a second: the range 0.1~30.0 s covers
            // raw 1 to 300 as UpdateUI shows them, and 0 remains the unused value.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 268, 10, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }
        private void btnSetupCompStepRun_Click(object sender, RoutedEventArgs e)
        {
            
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("step1_2"));
            lvi.Add(1, Res2Str("step3_2"));

            SetupControllerListValue(sender, controller.recent_data[69], 269, true, lvi); 
        }
        private void btnSetupSVOutputOrder_Click(object sender, RoutedEventArgs e)
        {            
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("jeong_123"));
            lvi.Add(1, Res2Str("yeok_321"));

            // Address 349 is paired with recent_data[149]; its two codes match the texts UpdateUI
            // shows.
            SetupControllerListValue(sender, controller.recent_data[149], 349, true, lvi); 
        }
        private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
        {
            
            // Address 270 is in minutes, 1~240, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 270, 1, Range2Str("1~240", Res2Str("minute")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }
        private void btnSetupStep1Delay_Click(object sender, RoutedEventArgs e)
        {
            
            // Step delays at 271 to 274 each allow 1~600 s with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 271, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }
        private void btnSetupStep2Delay_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 272, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[72] == 0);
        }
        private void btnSetupStep3Delay_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 273, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[73] == 0);
        }
        private void btnSetupStep4Delay_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 274, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[74] == 0);
        }
        private void btnSetupStartDriveAfterStop_Click(object sender, RoutedEventArgs e)
        {
            
            // Address 344 allows 1~360 s with 0 as unused, checked against recent_data[144].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 344, 1, Range2Str("1~360", Res2Str("sec")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[144] == 0);
        }
        private void btnSetupStartCompRun_Click(object sender, RoutedEventArgs e)
        {          
            // Address 345 is offered as a two-entry list rather than a number, with 0 unused and 1
            // used.
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[145], 345, true, lvi); 
        }

        private void btnInputContact1_Click(object sender, RoutedEventArgs e)
        {
            // Contact handlers differ only in address and bit: contacts 1 to 16 use 280 with masks
            // 0x0001 to 0x8000 in order, 17 and 18 use 281. The mask is passed twice, and the
            // labels are given N.C then N.O, the pairing UpdateUI shows for a set and a clear bit.
            ushort addr = 280;
            ushort mask;

            mask = 0x0001;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x0002;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x0004;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x0008;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact5_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x0010;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact6_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x0020;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact7_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x0040;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact8_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x0080;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact9_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x0100;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact10_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x0200;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact11_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x0400;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact12_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x0800;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact13_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x1000;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact14_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x2000;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact15_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x4000;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact16_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ushort mask;

            mask = 0x8000;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact17_Click(object sender, RoutedEventArgs e)
        {
            // Contact 17 moves to the second contact register, 281, starting again at bit 0x0001.
            ushort addr = 281;
            ushort mask;

            mask = 0x0001;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnInputContact18_Click(object sender, RoutedEventArgs e)
        {
            // Contact 18 uses bit 0x0002 of 281, the last contact bit UpdateUI reads.
            ushort addr = 281;
            ushort mask;

            mask = 0x0002;
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnSetupPump_Click(object sender, RoutedEventArgs e)
        {
            // Input delay settings from 282 to 299 share the 1~250 s range with 0 as unused; each
            // checks recent_data at its address minus 200.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 282, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[82] == 0);
        }
        private void btnSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 283, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[83] == 0);
        }
        private void btnSetupLp1_Click(object sender, RoutedEventArgs e)
        {
            // The unit 1 LP input allows up to 600 s, as does the unit 2 LP input at 291.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 284, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[84] == 0);
        }
        private void btnSetupHp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 285, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[85] == 0);
        }
        private void btnSetupINT1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 286, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[86] == 0);
        }
        private void btnSetupCompRemote1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 287, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[87] == 0);
        }
        private void btnSetupOilFlow1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 288, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[88] == 0);
        }
        private void btnSetupOilLevel1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 289, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[89] == 0);
        }
        private void btnSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 290, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[90] == 0);
        }
        private void btnSetupLp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 291, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[91] == 0);
        }
        private void btnSetupHp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 292, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[92] == 0);
        }
        private void btnSetupINT2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 293, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[93] == 0);
        }
        private void btnSetupCompRemote2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }
        private void btnSetupOilFlow2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }
        private void btnSetupOilLevel2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }
        private void btnSetupRp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 297, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[97] == 0);
        }
        private void btnSetupWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 298, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }
        private void btnSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 299, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[99] == 0);
        }
        private void btnSetupLpUnstable1_Click(object sender, RoutedEventArgs e)
        {
            // Unstable-LP counts take 1~20 with 0 as unused; unit 2's is address 348, checked
            // against recent_data[148].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 300, 1, Range2Str("1~20", Res2Str("count")), 1, 20, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }
        private void btnSetupLpUnstable2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 348, 1, Range2Str("1~20", Res2Str("count")), 1, 20, true, 0, Res2Str("unused"), controller.recent_data[148] == 0);
        }
        private void btnSetupLpLowLimit_Click(object sender, RoutedEventArgs e)
        {
            // Pressure limits use scale 10 and -1.0~50.0 bar, with -11 as the special value, the
            // same raw -11 that UpdateUI shows as unused; address 347 pairs with recent_data[147].
            SetupControllerValue_SingleMatchedValue(sender, "bar", 347, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[147] == -11);
        }
        private void btnSetupHpUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 346, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[146] == -11);
        }
        private void btnSetupHpSensor_Click(object sender, RoutedEventArgs e)
        {
            // Sensor enables are 0/1 lists. A change affects the row height and graph series only
            // after a later frame reports the new value, since UpdateUI is where both are applied.
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[103], 303, true, lvi);
        }
        private void btnSetupDischarge1Sensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[104], 304, true, lvi);
        }
        private void btnSetupDischarge2Sensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[105], 305, true, lvi);
        }
        private void btnSetupOil1Sensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[106], 306, true, lvi);
        }
        private void btnSetupOil2Sensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[107], 307, true, lvi);
        }
        private void btnSetupInhale1Sensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[108], 308, true, lvi);
        }
        private void btnSetupInhale2Sensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[109], 309, true, lvi);
        }
        private void btnSetupLpCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets go through ParameterSetupControllerValue with signed ranges at
            // scale 10.0: ±10.0 bar for the two pressures and ±20.0 ℃ for the six temperatures
            // below.
            ParameterSetupControllerValue(sender, "bar", 310, 10.0, Range2Str("-10.0~10.0", "bar"), -10.0, 10.0);
        }
        private void btnSetupHpCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 311, 10.0, Range2Str("-10.0~10.0", "bar"), -10.0, 10.0);
        }
        private void btnSetupDischarge1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 312, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        private void btnSetupDischarge2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 313, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        private void btnSetupOil1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 314, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        private void btnSetupOil2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 315, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        private void btnSetupInhale1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 316, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        private void btnSetupInhale2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 317, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        private void btnSetupCompStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Compressor stop temperature allows 0.1~150.0 ℃ at scale 10 with 0 as unused, the
            // same rule UpdateUI applies to address 275.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 275, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0, true, 0, Res2Str("unused"), controller.recent_data[75] == 0);
        }
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            // The three codes 0 to 2 match the three texts UpdateUI shows for address 276.
            XProtocol.SetupWindows.ListValueItems lvi = new XProtocol.SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("hours"));
            lvi.Add(2, Res2Str("temper"));
            SetupControllerListValue(sender, controller.recent_data[76], 276, true, lvi);
        }
        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            // Injection temperature and stop deviation use ParameterSetupControllerValue with no
            // special unused value, as UpdateUI shows no unused text for 277 and 278.
            ParameterSetupControllerValue(sender, "℃", 277, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0);
        }
        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 278, 10.0, Range2Str("0.1~10.0", "℃"), 0.1, 10.0);
        }
        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            // Injection delay is whole seconds at scale 1 in the range 1~250, matching the
            // unscaled display of address 279.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 279, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
    }
}
