/*
 * Displays one controller's live pressures and temperatures, output and warning lamps, running
 * counters and setup parameters, plots six readings over time, and lets the user edit the setup.
 * UpdateUI takes the raw data block and reads 16-bit values and bit flags at fixed addresses. It
 * writes the formatted text and lamp images, caches the twelve unit pressure setpoints and the
 * sensor-use flags in fields, and then queues a graph sample. UpdateRealtimeGraphCall runs on the
 * plotter's dispatcher, drops points older than the configured window and appends the new sample
 * only to enabled series. The click handlers build their ranges from those cached setpoints and
 * read current values from controller.recent_data, so they rely on UpdateUI having run first;
 * InitializeUI blanks the displayed values, lamps and state indicators.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using Common;
using System.Collections.ObjectModel;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerMulti2cyclesPressureV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerMulti2cyclesPressureV100 : BaseDetailView
    {
        // 실시간 그래프
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Together with rtgraph_col1 above, these six collections hold the time-stamped points of
        /// the six graph lines, in the order Init adds them: LP, HP, discharge 1, discharge 2, oil
        /// 1 and oil 2. UpdateRealtimeGraphCall appends to them and trims them on the plotter's
        /// dispatcher thread. rtgraph_col1 receives a point on each accepted sample, and the others
        /// only while their sensor is marked as used.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col6;

        /// <summary>
        /// Border styles that Init looks up in the resources under StateON and StateOFF;
        /// UpdateStateCall switches between them to light or dim a state indicator.
        /// </summary>
        private Style stateOnStyle = null;
        private Style stateOffStyle = null;

        /// <summary>
        /// The last pressure setpoints read by UpdateUI, in bar after the 0.1 scaling. The setup
        /// click handlers derive each setpoint's allowed range from its neighbours here. Until the
        /// first UpdateUI they are all 0.0, so the ranges are built from zero.
        /// </summary>
        private double Unit1Stop = 0.0;
        private double Unit1_50Run = 0.0;
        private double Unit1_75Stop = 0.0;
        private double Unit1_75Run = 0.0;
        private double Unit1_100Stop = 0.0;
        private double Unit1_100Run = 0.0;
        private double Unit2Stop = 0.0;
        private double Unit2_50Run = 0.0;
        private double Unit2_75Stop = 0.0;
        private double Unit2_75Run = 0.0;
        private double Unit2_100Stop = 0.0;
        private double Unit2_100Run = 0.0;

        /// <summary>
        /// Line colours for the six graph series, filled in Init so that index i colours the series
        /// backed by rtgraph_col(i+1).
        /// </summary>
        Color[] rt_colors = null;

        private bool[] bUseSensor = new bool[6];
        private bool bUseLP = false;
        /// <summary>
        /// Sensor-use flags. UpdateUI sets them from the sensor-use setup addresses 303 to 307, and
        /// UpdateRealtimeGraphCall reads them to decide which series get a new point. bUseHP pairs
        /// with rtgraph_col2 and bUseOil2 with rtgraph_col6.
        /// </summary>
        private bool bUseHP = false;
        private bool bUseDischarge1 = false;
        private bool bUseDischarge2 = false;
        private bool bUseOil1 = false;
        private bool bUseOil2 = false;
        /// <summary>
        /// Assigns no controller here. imgPower_MouseUp shows an error instead of sending a power
        /// change when controller is null.
        /// </summary>
        public DV_SCCoolerMulti2cyclesPressureV100()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// InitializeComponent must run first so that txtDetailController and the plotter exist
        /// before the controller name is written and Init adds the graph lines.
        /// </summary>
        public DV_SCCoolerMulti2cyclesPressureV100( Controller ctrl, string controllerName )
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock( txtDetailController, controllerName );

            Init();
        }


        /// <summary>
        /// Sets up the six graph series and their legend, and fetches the two state styles. Both
        /// constructors call it once, after InitializeComponent, because it uses realtimePlotter
        /// and Resources.
        /// </summary>
        private void Init()
        {
            // Colour i is used for the series added with rtgraph_col(i+1) in the AddLineGraph
            // calls below.
            rt_colors = new Color[6];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(255, 255, 0);
            rt_colors[5] = Color.FromRgb(90, 170, 107);

            // The collections must exist before the data sources below are built on them, since
            // each source wraps its collection and the graph draws the points later added there.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();

            // The order of these calls fixes the legend entries and colours. Each call passes line
            // thickness 2 and a label from the resource strings.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("hp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("discharge1_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("discharge2_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oil1_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("oil2_temp"));

            // Moves the legend to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // Every series starts disabled until the first UpdateUI reads the sensor-use settings,
            // so until then only the LP series receives graph points.
            bUseLP = false;
            bUseHP = false;
            bUseDischarge1 = false;
            bUseDischarge2 = false;
            bUseOil1 = false;
            bUseOil2 = false;

            // The as cast leaves a style null when the resource is missing or is not a Style, and
            // UpdateStateCall then assigns that null.
            stateOnStyle = Resources["StateON"] as Style;
            stateOffStyle = Resources["StateOFF"] as Style;
        }

        /// <summary>
        /// Wraps one point collection as a plottable source. X comes from each item's Date,
        /// converted through dateAxis so the points line up with the time axis, and Y is the item's
        /// Rate.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Must run on the border's own thread. true applies stateOnStyle and false applies
        /// stateOffStyle.
        /// </summary>
        private void UpdateStateCall(Border bd, bool bValue)
        {
            if(bValue)
                bd.Style = stateOnStyle;
            else
                bd.Style = stateOffStyle;
        }

        private delegate void UpdateStateDelegate(Border bd, bool bValue);
        private delegate void UpdateUIControlDelegate();
        /// <summary>
        /// Applies the state style directly when called on the border's dispatcher thread.
        /// Otherwise it posts the change with BeginInvoke, so a caller on a background thread
        /// returns at once and the style changes later.
        /// </summary>
        private void UpdateState(Border bd, bool bValue)
        {
            if( bd.CheckAccess() )
                UpdateStateCall(bd, bValue);
            else
                bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(UpdateStateCall), bd, bValue);
        }

        private delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);
        /// <summary>
        /// Follows the same thread rule as UpdateState, for showing or hiding a sensor's row in the
        /// current-values panel.
        /// </summary>
        private void ShowSensorRowDefinition(RowDefinition rdf, bool bShow)
        {
            if (rdf.CheckAccess())
                ShowSensorRowDefinitionCall(rdf, bShow);
            else
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate(ShowSensorRowDefinitionCall), rdf, bShow );
        }

        /// <summary>
        /// A height of 45 shows the row and a height of 0 collapses it, so the row's content takes
        /// no space while its sensor is disabled.
        /// </summary>
        private void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            if (bShow)
                rdf.Height = new GridLength(45);
            else
                rdf.Height = new GridLength(0);
        }

        /// <summary>
        /// Decodes one data block from the controller, refreshes the whole view and queues a graph
        /// sample; a null or empty block changes nothing. The CalAddress helpers map the addresses
        /// below into data, so the block must reach every address read here, up to 356. Most values
        /// are signed 16-bit integers scaled by 0.1 for display.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] value = new byte[2];
            Int16 v;
            UInt16 vu;
            int base_addr;
            string str1;
            // The six live readings are kept here so that the scaled values shown as text are also
            // the ones passed to UpdateRealtimeGraph at the end.
            double lp = 0, hp = 0, discharge1 = 0, discharge2 = 0, oil1 = 0, oil2 = 0;

            // DETAIL VIEW
            v = CalAddress.mGetConverterAddrToInt16( data, 220 );
            // The raw value is in tenths. For example, a raw 123 becomes 12.3 and is shown as
            // 12.3bar, and a raw -5 is shown as -0.5bar by the F1 format.
            lp = (double)((double)v * 0.1);
            str1 = string.Format("{0:F1}bar", lp);
            UpdateTextBlock( this.txtCurlp, str1 );

            v = CalAddress.mGetConverterAddrToInt16( data, 221 );
            hp = (double)((double)v * 0.1);
            str1 = string.Format("{0:F1}bar", hp);
            UpdateTextBlock(this.txtCurhp, str1);

            // Temperatures use the same tenths scaling, so a raw 452 is shown as 45.2℃.
            v = CalAddress.mGetConverterAddrToInt16( data, 222 );
            discharge1 = (double)((double)v * 0.1);
            str1 = string.Format("{0:F1}℃", discharge1);
            UpdateTextBlock(this.txtCurDischargeTemper1, str1);

            v = CalAddress.mGetConverterAddrToInt16( data, 223 );
            discharge2 = (double)((double)v * 0.1);
            str1 = string.Format("{0:F1}℃", discharge2);
            UpdateTextBlock(this.txtCurDischargeTemper2, str1);

            v = CalAddress.mGetConverterAddrToInt16( data, 224 );
            oil1 = (double)((double)v * 0.1);
            str1 = string.Format("{0:F1}℃", oil1);
            UpdateTextBlock(this.txtCurOil1Temper, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 225);
            oil2 = (double)((double)v * 0.1);
            str1 = string.Format("{0:F1}℃", oil2);
            UpdateTextBlock(this.txtCurOil2Temper, str1);

            // system output
            base_addr = CalAddress.mGetConverterAddressPos(207);
            // Each SetLEDForSystem call tests one bit of the byte at base_addr + 1 against its
            // mask, from 0x01 up to 0x80, and sets the lamp image for one output. The eight
            // outputs for this address use only the byte at that offset.
            SetLEDForSystem(data[base_addr + 1], 0x01, this.imgOutputPump_Fan);
            SetLEDForSystem(data[base_addr + 1], 0x02, this.imgOutputOil_Cooler_SV1);
            SetLEDForSystem(data[base_addr + 1], 0x04, this.imgOutputComp1);
            SetLEDForSystem(data[base_addr + 1], 0x08, this.imgOutputC_Y1);
            SetLEDForSystem(data[base_addr + 1], 0x10, this.imgOutputC_D1);
            SetLEDForSystem(data[base_addr + 1], 0x20, this.imgOutputCR1_1);
            SetLEDForSystem(data[base_addr + 1], 0x40, this.imgOutputCR1_2);
            SetLEDForSystem(data[base_addr + 1], 0x80, this.imgOutputCR1_3);

            // Address 208 carries the next eight outputs, with the same byte offset and bit order.
            base_addr = CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[base_addr + 1], 0x01, this.imgOutputInjection1);
            SetLEDForSystem(data[base_addr + 1], 0x02, this.imgOutputEconomizer1);
            SetLEDForSystem(data[base_addr + 1], 0x04, this.imgOutputOil_Cooler_SV2);
            SetLEDForSystem(data[base_addr + 1], 0x08, this.imgOutputComp2);
            SetLEDForSystem(data[base_addr + 1], 0x10, this.imgOutputC_Y2);
            SetLEDForSystem(data[base_addr + 1], 0x20, this.imgOutputC_D2);
            SetLEDForSystem(data[base_addr + 1], 0x40, this.imgOutputCR2_1);
            SetLEDForSystem(data[base_addr + 1], 0x80, this.imgOutputCR2_2);

            // Address 209 uses only the low four bits of that byte, 0x01 to 0x08, which makes
            // twenty output lamps in all.
            base_addr = CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[base_addr + 1], 0x01, this.imgOutputCR2_3);
            SetLEDForSystem(data[base_addr + 1], 0x02, this.imgOutputInjection2);
            SetLEDForSystem(data[base_addr + 1], 0x04, this.imgOutputEconomizer2);
            SetLEDForSystem(data[base_addr + 1], 0x08, this.imgOutputTotalUrgent);

            // This byte is located differently from the others, through AddressToIndex and with no
            // +1 offset. It feeds both the power button and the four operating-state indicators.
            base_addr = AddressToIndex(244);
            SetImagePowerButton(this.imgPower, data[base_addr], (int)ControllerMask.CONTROLLER_POWER);

            // Bits 0x02, 0x04, 0x08 and 0x10 of the same byte light cooling, heating, humidify and
            // dehumidify. For example, a byte of 0x06 lights cooling and heating and dims the
            // other two.
            UpdateState(stateCooling, (data[base_addr] & 0x02) > 0);
            UpdateState(stateHeating, (data[base_addr] & 0x04) > 0);
            UpdateState(stateHumidify, (data[base_addr] & 0x08) > 0);
            UpdateState(stateDehumi, (data[base_addr] & 0x10) > 0);

            // Warning Syetem O1
            base_addr = CalAddress.mGetConverterAddressPos(245);
            // warning overlap address 0x00F5 0x00F4 read 2 byte  
            SetLEDForWarning(data[base_addr + 1], 0x01, this.imgWarnLpSensor);
            // The sensor-fault lamps use bits 0x01 to 0x20 of the byte at base_addr + 1, and the
            // lamps from here on use the byte at base_addr + 0, so this one address feeds fourteen
            // warnings.
            SetLEDForWarning(data[base_addr + 1], 0x02, this.imgWarnHpSensor);
            SetLEDForWarning(data[base_addr + 1], 0x04, this.imgWarnDischarge1Sensor);
            SetLEDForWarning(data[base_addr + 1], 0x08, this.imgWarnDischarge2Sensor);
            SetLEDForWarning(data[base_addr + 1], 0x10, this.imgWarnOil1TempSensor);
            SetLEDForWarning(data[base_addr + 1], 0x20, this.imgWarnOil2TempSensor);
            // Byte offset 0 carries eight more warnings, from 0x01 for the pump up to 0x80 for
            // discharge 1 high temperature.
            SetLEDForWarning(data[base_addr + 0], 0x01, this.imgWarnPump);
            SetLEDForWarning(data[base_addr + 0], 0x02, this.imgWarnComp1);
            SetLEDForWarning(data[base_addr + 0], 0x04, this.imgWarnLP1);
            SetLEDForWarning(data[base_addr + 0], 0x08, this.imgWarnHP1);
            SetLEDForWarning(data[base_addr + 0], 0x10, this.imgWarnINT1);
            SetLEDForWarning(data[base_addr + 0], 0x20, this.imgWarnOFS1);
            SetLEDForWarning(data[base_addr + 0], 0x40, this.imgWarnOLS1);
            SetLEDForWarning(data[base_addr + 0], 0x80, this.imgWarnDischarge1HighTemp);

            // Warning Syetem O2
            base_addr = CalAddress.mGetConverterAddressPos(246);
            // warning overlap address 0x00F7 0x00F6 read 2 byte
            SetLEDForWarning(data[base_addr + 1], 0x01, this.imgWarnLp1Unstable);
            // Address 246 follows the same split: all eight bits of base_addr + 1 and the low five
            // bits of base_addr + 0, thirteen warnings in all.
            SetLEDForWarning(data[base_addr + 1], 0x02, this.imgWarnComp2);
            SetLEDForWarning(data[base_addr + 1], 0x04, this.imgWarnLP2);
            SetLEDForWarning(data[base_addr + 1], 0x08, this.imgWarnHP2);
            SetLEDForWarning(data[base_addr + 1], 0x10, this.imgWarnINT2);
            SetLEDForWarning(data[base_addr + 1], 0x20, this.imgWarnOFS2);
            SetLEDForWarning(data[base_addr + 1], 0x40, this.imgWarnOLS2);
            SetLEDForWarning(data[base_addr + 1], 0x80, this.imgWarnDischarge2HighTemp);
            SetLEDForWarning(data[base_addr + 0], 0x01, this.imgWarnLP2Unstable);
            SetLEDForWarning(data[base_addr + 0], 0x02, this.imgWarnWaterFlow);
            SetLEDForWarning(data[base_addr + 0], 0x04, this.imgWarnRp);
            SetLEDForWarning(data[base_addr + 0], 0x08, this.imgWarnLPLowLimit);
            SetLEDForWarning(data[base_addr + 0], 0x10, this.imgWarnHPLowLimit);

            // compressor accumulated time
            v = CalAddress.mGetConverterAddrToInt16(data, 322);
            // Running counters are shown as whole hours with no scaling, so a raw 1500 reads 1500
            // followed by the localized hours suffix.
            str1 = string.Format("{0}{1}", v, Res2Str("hours"));
            UpdateTextBlock(this.txtPumpAccumTime, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 323);
            str1 = string.Format("{0}{1}", v, Res2Str("hours"));
            UpdateTextBlock(this.txtComp1AccumTime, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 324);
            str1 = string.Format("{0}{1}", v, Res2Str("hours"));
            UpdateTextBlock(this.txtComp2AccumTime, str1);


            //***************************************
            // AIR CONDITIONER MULTI SETUP
            //***************************************
            // unit1 stop_delay
            v = CalAddress.mGetConverterAddrToInt16(data, 240);
            // Times in this block are shown as raw seconds, with no scaling and no unused case.
            // The setup delays further down differ: there, 0 means unused.
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtStopDelay, str1);

            // unit1 outage_recorvery
            v = CalAddress.mGetConverterAddrToInt16(data, 241);
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtOutageRecovery, str1);

            // unit1 cur_step
            v = CalAddress.mGetConverterAddrToInt16(data, 229);
            // The current step is shown as the raw number followed by a step suffix.
            str1 = string.Format("{0}{1}", v, Res2Str("step"));
            UpdateTextBlock(this.txtUnit1CurStep, str1);

            // unit1 comp restart delay
            v = CalAddress.mGetConverterAddrToInt16(data, 234);
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtUnit1Restart, str1);

            // unit1 comp step run time
            v = CalAddress.mGetConverterAddrToInt16(data, 230);
            // The four step run times for unit 1 come from the consecutive addresses 230 to 233;
            // those for unit 2 below come from 235 to 238.
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtUnit1Time1, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 231);
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtUnit1Time2, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 232);
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtUnit1Time3, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 233);
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtUnit1Time4, str1);

            // unit2 cur_step
            v = CalAddress.mGetConverterAddrToInt16(data, 243);
            // Unit 2 reads its current step from 243 and its restart delay from 239, apart from
            // its run time block.
            str1 = string.Format("{0}{1}", v, Res2Str("step"));
            UpdateTextBlock(this.txtUnit2CurStep, str1);

            // unit2 comp restart delay
            v = CalAddress.mGetConverterAddrToInt16(data, 239);
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtUnit2Restart, str1);

            // unit2 comp step run time
            v = CalAddress.mGetConverterAddrToInt16(data, 235);
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtUnit2Time1, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 236);
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtUnit2Time2, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 237);
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtUnit2Time3, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 238);
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtUnit2Time4, str1);

            // unit1 stop_pressure
            v = CalAddress.mGetConverterAddrToInt16(data, 253);
            // Besides being displayed, the scaled setpoint is stored in a field because the setup
            // handlers use it as a bound for its neighbours. A raw 25 is cached and shown as 2.5.
            Unit1Stop = (double)v * 0.1;
            str1 = string.Format("{0:F1}bar", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupUnit1StopPressure, str1);

            // unit1 ~50% run_pressure
            v = CalAddress.mGetConverterAddrToInt16(data, 254);
            Unit1_50Run = (double)v * 0.1;
            str1 = string.Format("{0:F1}bar", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupUnit1_50Run, str1);

            // unit1 ~75% stop_pressure
            v = CalAddress.mGetConverterAddrToInt16(data, 255);
            Unit1_75Stop = (double)v * 0.1;
            str1 = string.Format("{0:F1}bar", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupUnit1_75Stop, str1);

            // unit1 ~75% run_pressure
            v = CalAddress.mGetConverterAddrToInt16(data, 256);
            Unit1_75Run = (double)v * 0.1;
            str1 = string.Format("{0:F1}bar", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupUnit1_75Run, str1);

            // unit1 ~100% stop_pressure
            v = CalAddress.mGetConverterAddrToInt16(data, 257);
            Unit1_100Stop = (double)v * 0.1;
            str1 = string.Format("{0:F1}bar", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupUnit1_100Stop, str1);

            // unit1 ~100% run_pressure
            v = CalAddress.mGetConverterAddrToInt16(data, 258);
            Unit1_100Run = (double)v * 0.1;
            str1 = string.Format("{0:F1}bar", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupUnit1_100Run, str1);

            // unit2 stop pressure
            v = CalAddress.mGetConverterAddrToInt16(data, 352);
            // Unit 2's stop pressure comes from address 352, apart from its other setpoints at 259
            // to 263.
            Unit2Stop = (double)v * 0.1;
            str1 = string.Format("{0:F1}bar", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupUnit2StopPressure, str1);

            // unit2 ~50% run_pressure
            v = CalAddress.mGetConverterAddrToInt16(data, 259);
            Unit2_50Run = (double)v * 0.1;
            str1 = string.Format("{0:F1}bar", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupUnit2_50Run, str1);

            // unit2 ~75% stop_pressure
            v = CalAddress.mGetConverterAddrToInt16(data, 260);
            Unit2_75Stop = (double)v * 0.1;
            str1 = string.Format("{0:F1}bar", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupUnit2_75Stop, str1);

            // unit2 ~75% run_pressure
            v = CalAddress.mGetConverterAddrToInt16(data, 261);
            Unit2_75Run = (double)v * 0.1;
            str1 = string.Format("{0:F1}bar", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupUnit2_75Run, str1);

            // unit2 ~100% stop_pressure
            v = CalAddress.mGetConverterAddrToInt16(data, 262);
            Unit2_100Stop = (double)v * 0.1;
            str1 = string.Format("{0:F1}bar", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupUnit2_100Stop, str1);

            // unit2 ~100% run_pressure
            v = CalAddress.mGetConverterAddrToInt16(data, 263);
            Unit2_100Run = (double)v * 0.1;
            str1 = string.Format("{0:F1}bar", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupUnit2_100Run, str1);

            // unit1 setup oil_temper
            v = CalAddress.mGetConverterAddrToInt16(data, 353);
            // Oil temperature setpoints and deviations are shown in tenths of a degree and are not
            // cached, because their setup ranges are fixed.
            str1 = string.Format("{0:F1}℃", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupOil1Temp, str1);

            // unit1 oil_temper_dev
            v = CalAddress.mGetConverterAddrToInt16(data, 354);
            str1 = string.Format("{0:F1}℃", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupOil1Tempdev, str1);

            // unit2 setup oil_temper
            v = CalAddress.mGetConverterAddrToInt16(data, 355);
            str1 = string.Format("{0:F1}℃", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupOil2Temp, str1);

            // unit2 oil_temper_dev
            v = CalAddress.mGetConverterAddrToInt16(data, 356);
            str1 = string.Format("{0:F1}℃", (double)v * 0.1);
            UpdateTextBlock(this.txtSetupOil2Tempdev, str1);

            // outage_recorvery
            v = CalAddress.mGetConverterAddrToInt16(data, 248);
            // For these delays, 0 is shown as the unused text instead of 0 seconds. Any other
            // value is shown in seconds; for example, a raw 30 reads 30 followed by the seconds
            // suffix.
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupOutageRecovery, str1);

            // stop_delay
            v = CalAddress.mGetConverterAddrToInt16(data, 249);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupStopDelay, str1);

            // compressor_delay
            v = CalAddress.mGetConverterAddrToInt16(data, 250);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCompDelay, str1);

            // compressor_restart
            v = CalAddress.mGetConverterAddrToInt16(data, 251);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCompRestart, str1);

            // step_change_delay
            v = CalAddress.mGetConverterAddrToInt16(data, 252);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupStepDelay, str1);

            // fan_pump_run
            v = CalAddress.mGetConverterAddrToInt16(data, 264);
            if (v == 0) str1 = Res2Str("auto");
            else if (v == 1) str1 = Res2Str("manual");
            UpdateTextBlock(this.txtSetupPumpRun, str1);

            // comp_step
            v = CalAddress.mGetConverterAddrToInt16(data, 265);
            // Here any value other than 1 or 2 is shown as the literal text unknown.
            if (v == 1) str1 = Res2Str("step1");
            else if (v == 2) str1 = Res2Str("step2");
            else str1 = "unknown";
            UpdateTextBlock(this.txtSetupCompStep, str1);
            
            // comp_switching
            v = CalAddress.mGetConverterAddrToInt16(data, 266);
            if (v == 0) str1 = Res2Str("sequencial_switching");
            else if (v == 1) str1 = Res2Str("integral_shift");
            UpdateTextBlock(this.txtSetupCompSwitch, str1);

            // screw_model
            v = CalAddress.mGetConverterAddrToInt16(data, 267);
            // Value 0 is shown with a resource string, and 1 and 2 with fixed model names.
            if (v == 0) str1 = Res2Str("miss_bish");
            else if (v == 1) str1 = "HS64";
            else if( v == 2 ) str1 = "HS74";
            UpdateTextBlock(this.txtSetupScrewModel, str1);

            // compressor_start_type
            v = CalAddress.mGetConverterAddrToInt16(data, 343);
            if (v == 0) str1 = Res2Str("yd_type");
            else if (v == 1) str1 = Res2Str("pw_type");
            UpdateTextBlock(this.txtSetupCompStartType, str1);

            // yd_switching_time
            v = CalAddress.mGetConverterAddrToInt16(data, 268);
            // The YD switching time is the only delay here shown in tenths of a second. A raw 25
            // reads 2.5 seconds, and 0 means unused.
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0:F1}{1}", (double)v * 0.1, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupYDSwitching, str1);

            // same_step_comp_1,2_3_4_run
            v = CalAddress.mGetConverterAddrToInt16(data, 269);
            if (v == 0) str1 = Res2Str("step1_2");
            else if (v == 1) str1 = Res2Str("step3_2");
            UpdateTextBlock(this.txtSetupCompStepRun, str1);
                        
            // sv output order
            v = CalAddress.mGetConverterAddrToInt16(data, 349);
            if (v == 0) str1 = Res2Str("jeong_123");
            else if (v == 1) str1 = Res2Str("yeok_321");
            UpdateTextBlock(this.txtSetupSVOutputOrder, str1);

            // 1~2step_min_run_time
            v = CalAddress.mGetConverterAddrToInt16(data, 270);
            // This minimum run time is in minutes, and 0 again means unused.
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("minute"));
            UpdateTextBlock(this.txtSetup50Run, str1);

            // step1_1->step1_2_delay
            v = CalAddress.mGetConverterAddrToInt16(data, 271);
            // The four step change delays at 271 to 274 share one format: 0 means unused, and any
            // other value is whole seconds.
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupStep1Delay, str1);

            // step1_2->step2_1_delay
            v = CalAddress.mGetConverterAddrToInt16(data, 272);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupStep2Delay, str1);

            // step2_1->step2_2_delay
            v = CalAddress.mGetConverterAddrToInt16(data, 273);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupStep3Delay, str1);

            // step2_2->step1_1_delay
            v = CalAddress.mGetConverterAddrToInt16(data, 274);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupStep4Delay, str1);

            // restart after complete stop
            v = CalAddress.mGetConverterAddrToInt16(data, 344);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupStartDriveAfterStop, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 345);
            // This setting is a plain on/off: 0 shows unused and any other value shows used.
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = Res2Str("used");
            UpdateTextBlock(this.txtSetupStartCompRun, str1);
            
            // input contact
            vu = CalAddress.mGetConverterAddrToUInt16(data, 280);
            // Each bit of the unsigned word at address 280 gives one contact type: a set bit shows
            // N.C and a clear bit shows N.O. For example, a word of 0x0005 shows contacts 1 and 3
            // as N.C and the rest as N.O.
            UpdateTextBlock(txtInputContact1, ((vu & 0x0001) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact2, ((vu & 0x0002) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact3, ((vu & 0x0004) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact4, ((vu & 0x0008) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact5, ((vu & 0x0010) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact6, ((vu & 0x0020) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact7, ((vu & 0x0040) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact8, ((vu & 0x0080) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact9, ((vu & 0x0100) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact10, ((vu & 0x0200) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact11, ((vu & 0x0400) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact12, ((vu & 0x0800) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact13, ((vu & 0x1000) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact14, ((vu & 0x2000) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact15, ((vu & 0x4000) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact16, ((vu & 0x8000) > 0) ? "N.C" : "N.O");

            // Contacts 17 and 18 continue in the two low bits of address 281; the other bits of
            // that word are not displayed.
            vu = CalAddress.mGetConverterAddrToUInt16(data, 281);
            UpdateTextBlock(txtInputContact17, ((vu & 0x0001) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtInputContact18, ((vu & 0x0002) > 0) ? "N.C" : "N.O");

            // warning setup
            v = CalAddress.mGetConverterAddrToInt16(data, 282);
            // The warning delays from 282 to 299 follow the 0-means-unused rule and are shown in
            // whole seconds.
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupPump, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 283);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupComp1, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 284);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupLp1, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 285);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHp1, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 286);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupINT1, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 287);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCompRemote1, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 288);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupOilFlow1, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 289);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupOilLevel1, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 290);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupComp2, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 291);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupLp2, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 292);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHp2, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 293);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupINT2, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 294);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCompRemote2, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 295);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupOilFlow2, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 296);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupOilLevel2, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 297);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupRp, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 298);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupWaterFlow, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 299);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupRemote, str1);

            // The two LP instability settings are counts rather than seconds.
            v = CalAddress.mGetConverterAddrToInt16(data, 300);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("count"));
            UpdateTextBlock(this.txtSetupLpUnstable1, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 348);
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0}{1}", v, Res2Str("count"));
            UpdateTextBlock(this.txtSetupLpUnstable2, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 346);
            // For the pressure limits the unused marker is -11 instead of 0, because 0 falls
            // inside the allowed range of -1.0 to 50.0 bar. -11 would read as -1.1bar, just below
            // that range's lower bound.
            if (v == -11)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0:F1}{1}", (double)v*0.1, "bar");
            UpdateTextBlock(this.txtSetupHpUpperLimit, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 347);
            if (v == -11)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0:F1}{1}", (double)v * 0.1, "bar");
            UpdateTextBlock(this.txtSetupLpLowLimit, str1);

            // A sensor-use value of 0 hides that sensor's row in the current-values panel and
            // stops its graph series from receiving new points. Any other value shows the row and
            // enables the series. The flag is read when the graph sample queued at the end of this
            // method is processed.
            v = CalAddress.mGetConverterAddrToInt16(data, 303);
            if (v == 0)
            {
                str1 = Res2Str("unused");
                ShowSensorRowDefinition(rdfhp, false);
                bUseHP = false;
            }
            else
            {
                str1 = Res2Str("used");
                ShowSensorRowDefinition(rdfhp, true);
                bUseHP = true;
            }
            UpdateTextBlock(this.txtSetupHpSensor, str1);

            // Discharge sensor 1 follows the same rule, for rdfDischargeTemper1 and
            // bUseDischarge1.
            v = CalAddress.mGetConverterAddrToInt16(data, 304);
            if (v == 0)
            {
                str1 = Res2Str("unused");
                ShowSensorRowDefinition(rdfDischargeTemper1, false);
                bUseDischarge1 = false;
            }   
            else
            {
                str1 = Res2Str("used");
                ShowSensorRowDefinition(rdfDischargeTemper1, true);
                bUseDischarge1 = true;
            }
                
            UpdateTextBlock(this.txtSetupDischarge1Sensor, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 305);
            if (v == 0)
            {
                str1 = Res2Str("unused");
                ShowSensorRowDefinition(rdfDischargeTemper2, false);
                bUseDischarge2 = false;
            }
            else
            {
                str1 = Res2Str("used");
                ShowSensorRowDefinition(rdfDischargeTemper2, true);
                bUseDischarge2 = true;
            }
            UpdateTextBlock(this.txtSetupDischarge2Sensor, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 306);
            if (v == 0)
            {
                str1 = Res2Str("unused");
                ShowSensorRowDefinition(rdfOil1Temper, false);
                bUseOil1 = false;
            }
            else
            {
                str1 = Res2Str("used");
                ShowSensorRowDefinition(rdfOil1Temper, true);
                bUseOil1 = true;
            }
            UpdateTextBlock(this.txtSetupOil1Sensor, str1);

            // The oil 2 sensor is the last of the five handled this way. The LP row is never
            // resized here, and its series is appended without a flag check.
            v = CalAddress.mGetConverterAddrToInt16(data, 307);
            if (v == 0)
            {
                str1 = Res2Str("unused");
                ShowSensorRowDefinition(rdfOil2Temper, false);
                bUseOil2 = false;
            }
            else
            {
                str1 = Res2Str("used");
                ShowSensorRowDefinition(rdfOil2Temper, true);
                bUseOil2 = true;
            }

            UpdateTextBlock(this.txtSetupOil2Sensor, str1);

            // Calibration offsets are signed tenths with no unused case, so a raw -15 shows as
            // -1.5bar. The bar and degree suffixes are fixed text, not resources.
            v = CalAddress.mGetConverterAddrToInt16(data, 310);
            str1 = string.Format("{0:F1}{1}", (double)(v * 0.1), "bar");
            UpdateTextBlock(this.txtSetupLpCal, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 311);
            str1 = string.Format("{0:F1}{1}", (double)(v * 0.1), "bar");
            UpdateTextBlock(this.txtSetupHpCal, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 312);
            str1 = string.Format("{0:F1}{1}", (double)(v * 0.1), "℃");
            UpdateTextBlock(this.txtSetupDischarge1Cal, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 313);
            str1 = string.Format("{0:F1}{1}", (double)(v * 0.1), "℃");
            UpdateTextBlock(this.txtSetupDischarge2Cal, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 314);
            str1 = string.Format("{0:F1}{1}", (double)(v * 0.1), "℃");
            UpdateTextBlock(this.txtSetupOil1Cal, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 315);
            str1 = string.Format("{0:F1}{1}", (double)(v * 0.1), "℃");
            UpdateTextBlock(this.txtSetupOil2Cal, str1);


            // oil injection setup
            v = CalAddress.mGetConverterAddrToInt16(data, 275);
            // The compressor stop temperature uses 0 for unused and otherwise shows tenths of a
            // degree.
            if (v == 0)
                str1 = Res2Str("unused");
            else
                str1 = string.Format("{0:F1}{1}", (double)v * 0.1, "℃");
            UpdateTextBlock(this.txtSetupCompStopTemp, str1);

            // The injection output mode maps 0, 1 and 2 to unused, hours and temper, which is the
            // same list btnSetupInjectionOutput_Click offers.
            v = CalAddress.mGetConverterAddrToInt16(data, 276);
            if (v == 0)
                str1 = Res2Str("unused");
            else if (v == 1)
                str1 = Res2Str("hours");
            else if (v == 2)
                str1 = Res2Str("temper");
            UpdateTextBlock(this.txtSetupInjectionOutput, str1);


            // The injection temperature and stop deviation always show a scaled number, even when
            // the value is 0.
            v = CalAddress.mGetConverterAddrToInt16(data, 277);
            str1 = string.Format("{0:F1}{1}", (double)v * 0.1, "℃");
            UpdateTextBlock(this.txtSetupInjectionOutputTemp, str1);

            v = CalAddress.mGetConverterAddrToInt16(data, 278);
            str1 = string.Format("{0:F1}{1}", (double)v * 0.1, "℃");
            UpdateTextBlock(this.txtSetupInjectionStopDev, str1);

            // The injection delay is raw seconds, also with no unused case.
            v = CalAddress.mGetConverterAddrToInt16(data, 279);
            str1 = string.Format("{0}{1}", v, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupInjectionDelay, str1);

            // Queues the six scaled live values for the graph. A series whose sensor flag was just
            // cleared does not receive its value.
            UpdateRealtimeGraph(lp, hp, discharge1, discharge2, oil1, oil2);
        }
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6);
        /// <summary>
        /// Always posts to the plotter's dispatcher with BeginInvoke, even when already on that
        /// thread. The point is therefore added after the current work finishes, and UpdateUI does
        /// not wait for it.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6);
        }

        /// <summary>
        /// Trims and extends the six series in one pass on the UI thread. The time stamp is taken
        /// once at the start and used both for the ordering checks and as the Date of each point
        /// added, so the points from one sample share the same time across series.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6)
        {
            // 현재 시간
            DateTime dtbefore = DateTime.Now;

            // Any exception here is logged and the sample is dropped, so it does not propagate to
            // the dispatcher.
            try {
                // 이미 정해진 시간이 지나간 데이터는 삭제한다
                RealtimeGraphItem item;
            
                // Removes points from the front while the oldest LP point is older than the window
                // of 60 times RealtimeGraphWidth seconds. With a width of 5 the window is 300
                // seconds, so a point stamped 301 seconds ago is removed.
                while( true )
                {
                    if( rtgraph_col1.Count > 0 )
                    {
                        item = rtgraph_col1[0];
                        if((DateTime.Now - item.Date).TotalSeconds > (60 * XProtocolManager.Instance().RealtimeGraphWidth))
                        {
                            // One point is removed from the front of the LP series, and from
                            // each other series only when its oldest point is no newer than the
                            // one that aged out, since series that skip samples (an unused
                            // sensor) can start later.
                            if( rtgraph_col1 != null && rtgraph_col1.Count > 0 ) rtgraph_col1.RemoveAt( 0 );
                            if( rtgraph_col2 != null && rtgraph_col2.Count > 0 && rtgraph_col2[0].Date <= item.Date ) rtgraph_col2.RemoveAt( 0 );
                            if( rtgraph_col3 != null && rtgraph_col3.Count > 0 && rtgraph_col3[0].Date <= item.Date ) rtgraph_col3.RemoveAt( 0 );
                            if( rtgraph_col4 != null && rtgraph_col4.Count > 0 && rtgraph_col4[0].Date <= item.Date ) rtgraph_col4.RemoveAt( 0 );
                            if( rtgraph_col5 != null && rtgraph_col5.Count > 0 && rtgraph_col5[0].Date <= item.Date ) rtgraph_col5.RemoveAt( 0 );
                            if( rtgraph_col6 != null && rtgraph_col6.Count > 0 && rtgraph_col6[0].Date <= item.Date ) rtgraph_col6.RemoveAt( 0 );
                        }
                        else
                            break;
                    }
                    else
                        break;
                }

                // 데이터의 시간이 역순이면 그냥 돌아간다
                if (rtgraph_col1.Count > 0)
                {
                    // If the newest LP point is not older than the time taken above, the whole
                    // sample is skipped. A clock moved backwards, or two calls within the same
                    // clock tick, therefore cannot add an out-of-order or duplicate time stamp.
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dtbefore <= item.Date)
                        return;
                }

                // The same trimming is repeated, keyed on each later series in turn. In this pass
                // one point is removed from every non-empty series, with no date comparison,
                // whenever the oldest HP point is too old.
                while( true )
                {
                    if( rtgraph_col2.Count > 0 )
                    {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > (60 * XProtocolManager.Instance().RealtimeGraphWidth))
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0) rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0) rtgraph_col6.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // 데이터의 시간이 역순이면 그냥 돌아간다
                if( rtgraph_col2.Count > 0 )
                {
                    // Each series also gets its own ordering check, so the sample is skipped if
                    // any non-empty series already ends at or after the current time.
                    item = rtgraph_col2[rtgraph_col2.Count - 1];
                    if(dtbefore <= item.Date)
                        return;
                }
    
                // This third pass is keyed on the discharge 1 series. The passes for discharge 2,
                // oil 1 and oil 2 below repeat it, each with its own series as the key.
                while( true )
                {
                    if( rtgraph_col3.Count > 0 )
                    {
                        item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > (60 * XProtocolManager.Instance().RealtimeGraphWidth))
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0) rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0) rtgraph_col6.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // 데이터의 시간이 역순이면 그냥 돌아간다
                if( rtgraph_col3.Count > 0 )
                {
                    item = rtgraph_col3[rtgraph_col3.Count - 1];
                    if (dtbefore <= item.Date)
                        return;
                }
    
                while( true )
                {
                    if( rtgraph_col4.Count > 0 )
                    {
                        item = rtgraph_col4[0];                    
                        if((DateTime.Now - item.Date).TotalSeconds > (60 * XProtocolManager.Instance().RealtimeGraphWidth))
                        {
                            if( rtgraph_col1 != null && rtgraph_col1.Count > 0 ) rtgraph_col1.RemoveAt( 0 );
                            if( rtgraph_col2 != null && rtgraph_col2.Count > 0 ) rtgraph_col2.RemoveAt( 0 );
                            if( rtgraph_col3 != null && rtgraph_col3.Count > 0 ) rtgraph_col3.RemoveAt( 0 );
                            if( rtgraph_col4 != null && rtgraph_col4.Count > 0 ) rtgraph_col4.RemoveAt( 0 );
                            if( rtgraph_col5 != null && rtgraph_col5.Count > 0 ) rtgraph_col5.RemoveAt( 0 );
                            if( rtgraph_col6 != null && rtgraph_col6.Count > 0 ) rtgraph_col6.RemoveAt( 0 );
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // 데이터의 시간이 역순이면 그냥 돌아간다
                if( rtgraph_col4.Count > 0 )
                {
                    item = rtgraph_col4[rtgraph_col4.Count - 1];
                    if(dtbefore <= item.Date)
                        return;
                }

                while( true )
                {
                    if( rtgraph_col5.Count > 0 )
                    {
                        item = rtgraph_col5[0];                    
                        if((DateTime.Now - item.Date).TotalSeconds > (60 * XProtocolManager.Instance().RealtimeGraphWidth))
                        {
                            if( rtgraph_col1 != null && rtgraph_col1.Count > 0 ) rtgraph_col1.RemoveAt( 0 );
                            if( rtgraph_col2 != null && rtgraph_col2.Count > 0 ) rtgraph_col2.RemoveAt( 0 );
                            if( rtgraph_col3 != null && rtgraph_col3.Count > 0 ) rtgraph_col3.RemoveAt( 0 );
                            if( rtgraph_col4 != null && rtgraph_col4.Count > 0 ) rtgraph_col4.RemoveAt( 0 );
                            if( rtgraph_col5 != null && rtgraph_col5.Count > 0 ) rtgraph_col5.RemoveAt( 0 );
                            if( rtgraph_col6 != null && rtgraph_col6.Count > 0 ) rtgraph_col6.RemoveAt( 0 );
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // 데이터의 시간이 역순이면 그냥 돌아간다
                if( rtgraph_col5.Count > 0 )
                {
                    item = rtgraph_col5[rtgraph_col5.Count - 1];
                    if(dtbefore <= item.Date)
                        return;
                }

                while( true )
                {
                    if( rtgraph_col6.Count > 0 )
                    {
                        item = rtgraph_col6[0];                    
                        if((DateTime.Now - item.Date).TotalSeconds > (60 * XProtocolManager.Instance().RealtimeGraphWidth))
                        {
                            if( rtgraph_col1 != null && rtgraph_col1.Count > 0 ) rtgraph_col1.RemoveAt( 0 );
                            if( rtgraph_col2 != null && rtgraph_col2.Count > 0 ) rtgraph_col2.RemoveAt( 0 );
                            if( rtgraph_col3 != null && rtgraph_col3.Count > 0 ) rtgraph_col3.RemoveAt( 0 );
                            if( rtgraph_col4 != null && rtgraph_col4.Count > 0 ) rtgraph_col4.RemoveAt( 0 );
                            if( rtgraph_col5 != null && rtgraph_col5.Count > 0 ) rtgraph_col5.RemoveAt( 0 );
                            if( rtgraph_col6 != null && rtgraph_col6.Count > 0 ) rtgraph_col6.RemoveAt( 0 );
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // 데이터의 시간이 역순이면 그냥 돌아간다
                if( rtgraph_col6.Count > 0 )
                {
                    item = rtgraph_col6[rtgraph_col6.Count - 1];
                    if(dtbefore <= item.Date)
                        return;
                }

                
                // The LP series takes a point on each sample that reaches here. The other five
                // take one only while UpdateUI has marked their sensor as used, so a disabled
                // sensor records no point for that time rather than a zero.
                rtgraph_col1.Add( new RealtimeGraphItem { Date = dtbefore, Rate = value1 } );

                if(bUseHP)
                    rtgraph_col2.Add( new RealtimeGraphItem { Date = dtbefore, Rate = value2 } );
                if(bUseDischarge1)
                    rtgraph_col3.Add( new RealtimeGraphItem { Date = dtbefore, Rate = value3 } );
                if(bUseDischarge2)
                    rtgraph_col4.Add( new RealtimeGraphItem { Date = dtbefore, Rate = value4 } );
                if(bUseOil1)
                    rtgraph_col5.Add( new RealtimeGraphItem { Date = dtbefore, Rate = value5 } );
                if(bUseOil2)
                    rtgraph_col6.Add( new RealtimeGraphItem { Date = dtbefore, Rate = value6 } );
            }
            catch (Exception ex)
            {
                // The log line names this method and includes the exception message and stack
                // trace.
                Util.Logging.PrintLog("DV_SCCoolerMulti2cyclesPressureV100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sends a power change for the attached controller through SetupChangePowerValue. Without
        /// a controller it shows an error box and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show( Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // recent_data[44] pairs with address 244, which UpdateUI reads the power bit from.
            // Throughout the handlers here, the recent_data index is the address that UpdateUI
            // reads minus 200, such as 48 for address 248.
            SetupChangePowerValue((ushort)ControllerSetupPosition.POWER, (ushort)controller.recent_data[44], (ushort)ControllerMask.CONTROLLER_POWER);
        }

        // 상세화면의 초기화
        public override void InitializeUI()
        {
            // Detail View initialize
            UpdateTextBlock(this.txtCurlp, "");
            // InitializeUI first clears the live readings. It then resets the lamps with a zero
            // byte and a zero mask, and the state borders take the off style.
            UpdateTextBlock(this.txtCurhp, "");
            UpdateTextBlock(this.txtCurDischargeTemper1, "");
            UpdateTextBlock(this.txtCurDischargeTemper2, "");
            UpdateTextBlock(this.txtCurOil1Temper, "");
            UpdateTextBlock(this.txtCurOil2Temper, "");

            // system output
            SetLEDForSystem( 0, 0, this.imgOutputPump_Fan);
            // Each output lamp is reset by passing 0 as both the byte and the mask, covering the
            // same twenty outputs that UpdateUI sets.
            SetLEDForSystem( 0, 0, this.imgOutputOil_Cooler_SV1);
            SetLEDForSystem( 0, 0, this.imgOutputComp1);
            SetLEDForSystem( 0, 0, this.imgOutputC_Y1);
            SetLEDForSystem( 0, 0, this.imgOutputC_D1);
            SetLEDForSystem( 0, 0, this.imgOutputCR1_1);
            SetLEDForSystem( 0, 0, this.imgOutputCR1_2);
            SetLEDForSystem( 0, 0, this.imgOutputCR1_3);
            SetLEDForSystem( 0, 0, this.imgOutputInjection1);
            SetLEDForSystem( 0, 0, this.imgOutputEconomizer1);
            SetLEDForSystem( 0, 0, this.imgOutputOil_Cooler_SV2);
            SetLEDForSystem( 0, 0, this.imgOutputComp2);
            SetLEDForSystem( 0, 0, this.imgOutputC_Y2);
            SetLEDForSystem( 0, 0, this.imgOutputC_D2);
            SetLEDForSystem( 0, 0, this.imgOutputCR2_1);
            SetLEDForSystem( 0, 0, this.imgOutputCR2_2);
            SetLEDForSystem( 0, 0, this.imgOutputCR2_3);
            SetLEDForSystem( 0, 0, this.imgOutputInjection2);
            SetLEDForSystem( 0, 0, this.imgOutputEconomizer2);
            SetLEDForSystem( 0, 0, this.imgOutputTotalUrgent);

            // Warning System
            SetLEDForSystem(0, 0, this.imgWarnLpSensor);
            // Warning lamps are reset here through SetLEDForSystem with zero arguments; UpdateUI
            // sets them through SetLEDForWarning.
            SetLEDForSystem(0, 0, this.imgWarnHpSensor);
            SetLEDForSystem(0, 0, this.imgWarnDischarge1Sensor);
            SetLEDForSystem(0, 0, this.imgWarnDischarge2Sensor);
            SetLEDForSystem(0, 0, this.imgWarnOil1TempSensor);
            SetLEDForSystem(0, 0, this.imgWarnOil2TempSensor);
            SetLEDForSystem(0, 0, this.imgWarnPump);
            SetLEDForSystem(0, 0, this.imgWarnComp1);
            SetLEDForSystem(0, 0, this.imgWarnLP1);
            SetLEDForSystem(0, 0, this.imgWarnHP1);
            SetLEDForSystem(0, 0, this.imgWarnINT1);
            SetLEDForSystem(0, 0, this.imgWarnOFS1);
            SetLEDForSystem(0, 0, this.imgWarnOLS1);
            SetLEDForSystem(0, 0, this.imgWarnDischarge1HighTemp);
            SetLEDForSystem(0, 0, this.imgWarnLp1Unstable);
            SetLEDForSystem(0, 0, this.imgWarnComp2);
            SetLEDForSystem(0, 0, this.imgWarnLP2);
            SetLEDForSystem(0, 0, this.imgWarnHP2);
            SetLEDForSystem(0, 0, this.imgWarnINT2);
            SetLEDForSystem(0, 0, this.imgWarnOFS2);
            SetLEDForSystem(0, 0, this.imgWarnOLS2);
            SetLEDForSystem(0, 0, this.imgWarnDischarge2HighTemp);
            SetLEDForSystem(0, 0, this.imgWarnLP2Unstable);
            SetLEDForSystem(0, 0, this.imgWarnWaterFlow);
            SetLEDForSystem(0, 0, this.imgWarnRp);
            SetLEDForSystem(0, 0, this.imgWarnLPLowLimit);
            SetLEDForSystem(0, 0, this.imgWarnHPLowLimit);

            // The counters and the setup block below are blanked with empty strings, so no old
            // value stays on screen until the next UpdateUI.
            UpdateTextBlock(this.txtComp1AccumTime, "");
            UpdateTextBlock(this.txtComp2AccumTime, "");
            UpdateTextBlock(this.txtPumpAccumTime, "");

            //***************************************
            // MULTI AIR CONDITIONER SETUP
            //***************************************
            UpdateTextBlock(this.txtStopDelay, "");
            UpdateTextBlock(this.txtOutageRecovery, "");
            UpdateTextBlock(this.txtUnit1CurStep, "");
            UpdateTextBlock(this.txtUnit1Restart, "");
            UpdateTextBlock(this.txtUnit1Time1, "");
            UpdateTextBlock(this.txtUnit1Time2, "");
            UpdateTextBlock(this.txtUnit1Time3, "");
            UpdateTextBlock(this.txtUnit1Time4, "");

            UpdateTextBlock(this.txtUnit2CurStep, "");
            UpdateTextBlock(this.txtUnit2Restart, "");
            UpdateTextBlock(this.txtUnit2Time1, "");
            UpdateTextBlock(this.txtUnit2Time2, "");
            UpdateTextBlock(this.txtUnit2Time3, "");
            UpdateTextBlock(this.txtUnit2Time4, "");

            UpdateTextBlock(this.txtSetupUnit1StopPressure, "");
            UpdateTextBlock(this.txtSetupUnit1_50Run, "");
            UpdateTextBlock(this.txtSetupUnit1_75Stop, "");
            UpdateTextBlock(this.txtSetupUnit1_75Run, "");
            UpdateTextBlock(this.txtSetupUnit1_100Stop, "");
            UpdateTextBlock(this.txtSetupUnit1_100Run, "");

            UpdateTextBlock(this.txtSetupUnit2StopPressure, "");
            UpdateTextBlock(this.txtSetupUnit2_50Run, "");
            UpdateTextBlock(this.txtSetupUnit2_75Stop, "");
            UpdateTextBlock(this.txtSetupUnit2_75Run, "");
            UpdateTextBlock(this.txtSetupUnit2_100Stop, "");
            UpdateTextBlock(this.txtSetupUnit2_100Run, "");

            UpdateTextBlock(this.txtSetupOil1Temp, "");
            UpdateTextBlock(this.txtSetupOil1Tempdev, "");
            UpdateTextBlock(this.txtSetupOil2Temp, "");
            UpdateTextBlock(this.txtSetupOil2Tempdev, "");

            UpdateTextBlock(this.txtSetupOutageRecovery, "");
            UpdateTextBlock(this.txtSetupStopDelay, "");
            UpdateTextBlock(this.txtSetupCompDelay, "");
            UpdateTextBlock(this.txtSetupCompRestart, "");
            UpdateTextBlock(this.txtSetupStepDelay, "");
            UpdateTextBlock(this.txtSetupPumpRun, "");

            UpdateTextBlock(this.txtSetupCompStep, "");
            UpdateTextBlock(this.txtSetupCompSwitch, "");
            UpdateTextBlock(this.txtSetupScrewModel, "");
            UpdateTextBlock(this.txtSetupCompStartType, "");
            UpdateTextBlock(this.txtSetupYDSwitching, "");
            UpdateTextBlock(this.txtSetupCompStepRun, "");
            UpdateTextBlock(this.txtSetupSVOutputOrder, "");

            UpdateTextBlock(this.txtSetup50Run, "");
            UpdateTextBlock(this.txtSetupStep1Delay, "");
            UpdateTextBlock(this.txtSetupStep2Delay, "");
            UpdateTextBlock(this.txtSetupStep3Delay, "");
            UpdateTextBlock(this.txtSetupStep4Delay, "");
            UpdateTextBlock(this.txtSetupStartDriveAfterStop, "");
            UpdateTextBlock(this.txtSetupStartCompRun, "");


            // Input Contact 설정
            UpdateTextBlock(this.txtInputContact1, "");
            // The eighteen input contact texts are cleared, matching the contacts decoded from
            // addresses 280 and 281.
            UpdateTextBlock(this.txtInputContact2, "");
            UpdateTextBlock(this.txtInputContact3, "");
            UpdateTextBlock(this.txtInputContact4, "");
            UpdateTextBlock(this.txtInputContact5, "");
            UpdateTextBlock(this.txtInputContact6, "");
            UpdateTextBlock(this.txtInputContact7, "");
            UpdateTextBlock(this.txtInputContact8, "");
            UpdateTextBlock(this.txtInputContact9, "");
            UpdateTextBlock(this.txtInputContact10, "");
            UpdateTextBlock(this.txtInputContact11, "");
            UpdateTextBlock(this.txtInputContact12, "");
            UpdateTextBlock(this.txtInputContact13, "");
            UpdateTextBlock(this.txtInputContact14, "");
            UpdateTextBlock(this.txtInputContact15, "");
            UpdateTextBlock(this.txtInputContact16, "");
            UpdateTextBlock(this.txtInputContact17, "");
            UpdateTextBlock(this.txtInputContact18, "");

            UpdateTextBlock(this.txtSetupPump, "");
            UpdateTextBlock(this.txtSetupComp1, "");
            UpdateTextBlock(this.txtSetupLp1, "");
            UpdateTextBlock(this.txtSetupHp1, "");
            UpdateTextBlock(this.txtSetupINT1, "");
            UpdateTextBlock(this.txtSetupCompRemote1, "");
            UpdateTextBlock(this.txtSetupOilFlow1, "");
            UpdateTextBlock(this.txtSetupOilLevel1, "");

            UpdateTextBlock(this.txtSetupComp2, "");
            UpdateTextBlock(this.txtSetupLp2, "");
            UpdateTextBlock(this.txtSetupHp2, "");
            UpdateTextBlock(this.txtSetupINT2, "");
            UpdateTextBlock(this.txtSetupCompRemote2, "");
            UpdateTextBlock(this.txtSetupOilFlow2, "");
            UpdateTextBlock(this.txtSetupOilLevel2, "");

            UpdateTextBlock(this.txtSetupRp, "");
            UpdateTextBlock(this.txtSetupWaterFlow, "");
            UpdateTextBlock(this.txtSetupRemote, "");
            UpdateTextBlock(this.txtSetupLpUnstable1, "");
            UpdateTextBlock(this.txtSetupLpUnstable2, "");
            UpdateTextBlock(this.txtSetupLpLowLimit, "");
            UpdateTextBlock(this.txtSetupHpUpperLimit, "");

            // The sensor-use texts are cleared, but the row heights and the bUse flags keep the
            // values from the last UpdateUI.
            UpdateTextBlock(this.txtSetupHpSensor, "");
            UpdateTextBlock(this.txtSetupDischarge1Sensor, "");
            UpdateTextBlock(this.txtSetupDischarge2Sensor, "");
            UpdateTextBlock(this.txtSetupOil1Sensor, "");
            UpdateTextBlock(this.txtSetupOil2Sensor, "");

            UpdateTextBlock(this.txtSetupLpCal, "");
            UpdateTextBlock(this.txtSetupHpCal, "");
            UpdateTextBlock(this.txtSetupDischarge1Cal, "");
            UpdateTextBlock(this.txtSetupDischarge2Cal, "");
            UpdateTextBlock(this.txtSetupOil1Cal, "");
            UpdateTextBlock(this.txtSetupOil2Cal, "");


            UpdateTextBlock(this.txtSetupCompStopTemp, "");
            UpdateTextBlock(this.txtSetupInjectionOutput, "");
            UpdateTextBlock(this.txtSetupInjectionOutputTemp, "");
            UpdateTextBlock(this.txtSetupInjectionStopDev, "");
            UpdateTextBlock(this.txtSetupInjectionDelay, "");

            // power
            SetImagePowerButton(this.imgPower, 0, 0);

            // state
            UpdateState(stateCooling, false);
            // The four state borders take stateOffStyle through UpdateState, which posts to the
            // dispatcher when called off the UI thread.
            UpdateState(stateHeating, false);
            UpdateState(stateHumidify, false);
            UpdateState(stateDehumi, false);
        }

        // settings for unit1 MULTI Frequency Unit (3Pressure Pattern)
        private void btnSetupUnit1StopPressure_Click(object sender, RoutedEventArgs e)
        {
            // The upper bound keeps the stop pressure 0.1 below the cached 50% run pressure. With
            // Unit1_50Run at 3.0, the range text reads -1.0~2.9.
            string range = string.Format("{0}~{1:F1}", "-1.0", Unit1_50Run - 0.1);
            // The lower bound passed here is -1, matching the -1.0 shown in the text. The scale of
            // 10 is applied when the value is written.
            SetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.UNIT1_STOP_PRESSURE, 10, Range2Str(range, "bar"), -1, Unit1_50Run - 0.1);
        }

        private void btnSetupUnit1_50Run_Click(object sender, RoutedEventArgs e)
        {
            // The 50% run pressure must be at least 0.1 above the stop pressure and may equal the
            // 75% stop pressure. With Unit1Stop at 2.0 and Unit1_75Stop at 3.5, the allowed range
            // is 2.1 to 3.5.
            string range = string.Format("{0:F1}~{1:F1}", Unit1Stop + 0.1, Unit1_75Stop);
            SetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.UNIT1_50_RUN_PRESSURE, 10, Range2Str(range, "bar"), Unit1Stop + 0.1, Unit1_75Stop);
        }

        private void btnSetupUnit1_75Stop_Click(object sender, RoutedEventArgs e)
        {
            // Together these handlers keep the chain Stop < 50Run <= 75Stop < 75Run <= 100Stop <
            // 100Run <= 15.0 bar. Each run pressure sits at least 0.1 above the stop before it,
            // and each stop may equal the run before it.
            string range = string.Format("{0:F1}~{1:F1}", Unit1_50Run, Unit1_75Run - 0.1);
            SetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.UNIT1_75_STOP_PRESSURE, 10, Range2Str(range, "bar"), Unit1_50Run, Unit1_75Run - 0.1);
        }

        private void btnSetupUnit1_75Run_Click(object sender, RoutedEventArgs e)
        {
            // For example, Unit1_75Stop at 3.5 and Unit1_100Stop at 4.0 give the range 3.6~4.0.
            string range = string.Format("{0:F1}~{1:F1}", Unit1_75Stop + 0.1, Unit1_100Stop);
            SetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.UNIT1_75_RUN_PRESSURE, 10, Range2Str(range, "bar"), Unit1_75Stop + 0.1, Unit1_100Stop);
        }

        private void btnSetupUnit1_100Stop_Click(object sender, RoutedEventArgs e)
        {
            // The 100% stop may range from the 75% run pressure up to 0.1 below the 100% run
            // pressure.
            string range = string.Format("{0:F1}~{1:F1}", Unit1_75Run, Unit1_100Run - 0.1);
            SetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.UNIT1_100_STOP_PRESSURE, 10, Range2Str(range, "bar"), Unit1_75Run, Unit1_100Run - 0.1);
        }

        private void btnSetupUnit1_100Run_Click(object sender, RoutedEventArgs e)
        {
            // The top of the chain has a fixed upper bound of 15.0 bar, given both as text and as
            // the number 15. With Unit1_100Stop at 5.0, the range is 5.1~15.0.
            string range = string.Format("{0:F1}~{1}", Unit1_100Stop + 0.1, "15.0");
            SetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.UNIT1_100_RUN_PRESSURE, 10, Range2Str(range, "bar"), Unit1_100Stop + 0.1, 15);
        }

        // settings for unit2 MULTI Frequency Unit (3Pressure Pattern)
        private void btnSetupUnit2StopPressure_Click(object sender, RoutedEventArgs e)
        {
            // Unit 2 repeats the unit 1 chain against its own cached setpoints, Unit2Stop through
            // Unit2_100Run.
            string range = string.Format("{0}~{1:F1}", "-1.0", Unit2_50Run - 0.1);
            SetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.UNIT2_STOP_PRESSURE, 10, Range2Str(range, "bar"), -1, Unit2_50Run - 0.1);
        }

        private void btnSetupUnit2_50Run_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0:F1}~{1:F1}", Unit2Stop + 0.1, Unit2_75Stop);
            SetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.UNIT2_50_RUN_PRESSURE, 10, Range2Str(range, "bar"), Unit2Stop + 0.1, Unit2_75Stop);
        }

        private void btnSetupUnit2_75Stop_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0:F1}~{1:F1}", Unit2_50Run, Unit2_75Run - 0.1);
            SetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.UNIT2_75_STOP_PRESSURE, 10, Range2Str(range, "bar"), Unit2_50Run, Unit2_75Run - 0.1);
        }

        private void btnSetupUnit2_75Run_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0:F1}~{1:F1}", Unit2_75Stop + 0.1, Unit2_100Stop);
            SetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.UNIT2_75_RUN_PRESSURE, 10, Range2Str(range, "bar"), Unit2_75Stop + 0.1, Unit2_100Stop);
        }

        private void btnSetupUnit2_100Stop_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0:F1}~{1:F1}", Unit2_75Run, Unit2_100Run - 0.1);
            SetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.UNIT2_100_STOP_PRESSURE, 10, Range2Str(range, "bar"), Unit2_75Run, Unit2_100Run - 0.1);
        }

        private void btnSetupUnit2_100Run_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0:F1}~{1}", Unit2_100Stop + 0.1, "15.0");
            // As for unit 1, the bounds come from values cached by the last UpdateUI. A setpoint
            // changed since then is not reflected until the next data block arrives.
            SetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.UNIT2_100_RUN_PRESSURE, 10, Range2Str(range, "bar"), Unit2_100Stop + 0.1, 15);
        }

        // oil cooler
        private void btnSetupOil1Temp_Click(object sender, RoutedEventArgs e)
        {
            // Oil temperature setpoints accept -40.0 to 140.0℃ at scale 10, which matches the
            // tenths UpdateUI shows for address 353.
            SetupControllerValue(sender, "℃", (ushort)ControllerSetupPosition.OIL1_TEMP, 10, Range2Str("-40.0~140.0", "℃"), -40.0, 140.0); 
        }

        private void btnSetupOil1Tempdev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation range starts at 0.1, so a zero deviation cannot be entered.
            SetupControllerValue(sender, "℃", (ushort)ControllerSetupPosition.OIL1_TEMP_DEVIAION, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10.0);
        }

        private void btnSetupOil2Temp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)ControllerSetupPosition.OIL2_TEMP, 10, Range2Str("-40.0~140.0", "℃"), -40.0, 140.0); 
        }

        private void btnSetupOil2Tempdev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)ControllerSetupPosition.OIL2_TEMP_DEVIAION, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10.0);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // These delay setters pass scale 1, the range 1 to 250 seconds, and 0 as the value
            // paired with the unused text. They also pass a flag that is true when recent_data[48]
            // is 0, the same value UpdateUI shows as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.OUTAGE_RECOVERY
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0); 
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.STOP_DELAY
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.COMP_DELAY
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            // The compressor restart delay allows up to 600 seconds, wider than the 250 of its
            // neighbours.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.COMPRESSOR_RESTART
                                                  , 1, Range2Str("1~600", Res2Str("sec"))
                                                  , 1, 600, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupStepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.STEP_DELAY
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            // List settings pass pairs of raw value and text, the current raw value from
            // recent_data, and the setup position. The texts here match the ones UpdateUI shows
            // for address 264.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));

            SetupControllerListValue(sender, controller.recent_data[64], (ushort)ControllerSetupPosition.FAN_PUMP_RUN, true, items);
        }

        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            // Only 1 and 2 are offered for the compressor step, matching UpdateUI, which shows
            // unknown for any other value.
            ListValueItems items = new ListValueItems();
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[65], (ushort)ControllerSetupPosition.COMP_STEP, true, items);
        }

        private void btnSetupCompSwitch_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[66], (ushort)ControllerSetupPosition.COMP_SWITCHING, true, items);
        }

        private void btnSetupScrewModel_Click(object sender, RoutedEventArgs e)
        {
            // The screw model list gives a resource string for 0 and fixed model names for 1 and
            // 2, exactly as UpdateUI displays them.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("miss_bish"));
            items.Add(1, "HS64");
            items.Add(2, "HS74");

            SetupControllerListValue(sender, controller.recent_data[67], (ushort)ControllerSetupPosition.SCREW_MODEL, true, items);
        }

        private void btnSetupCompStartType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("yd_type"));
            items.Add(1, Res2Str("pw_type"));

            // The start type reads recent_data[143], which pairs with address 343.
            SetupControllerListValue(sender, controller.recent_data[143], (ushort)ControllerSetupPosition.COMPRESSOR_START_TYPE, true, items);
        }

        private void btnSetupYDSwitching_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 with the range 0.1 to 30.0 seconds means an entry of 2.5 corresponds to the
            // raw 25 that UpdateUI shows as 2.5 seconds. 0 stays the unused value.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.YD_SWITCHING_TIME
                                                  , 10, Range2Str("0.1~30.0", Res2Str("sec"))
                                                  , 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        private void btnSetupCompStepRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("step1_2"));
            items.Add(1, Res2Str("step3_2"));

            SetupControllerListValue(sender, controller.recent_data[69], (ushort)ControllerSetupPosition.SAME_STEP_COMP_1,
                        true, items);
        }

        private void btnSetupSVOutputOrder_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("jeong_123"));
            items.Add(1, Res2Str("yeok_321"));

            // The SV output order pairs with address 349 through recent_data[149].
            SetupControllerListValue(sender, controller.recent_data[149], (ushort)ControllerSetupPosition.SV_OUTPUT_ORDER,
                        true, items);
        }

        private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
        {
            // This setter works in minutes, 1 to 240, matching the minute suffix UpdateUI uses for
            // address 270.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), (ushort)ControllerSetupPosition.STEP1_RUN
                                                  , 1, Range2Str("1~240", Res2Str("minute"))
                                                  , 1, 240, true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        private void btnSetupStep1Delay_Click(object sender, RoutedEventArgs e)
        {
            // The four step change delays take 1 to 600 seconds, each reading its current value
            // from one of recent_data[71] to recent_data[74].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.STEP1_DELAY
                                                  , 1, Range2Str("1~600", Res2Str("sec"))
                                                  , 1, 600, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        private void btnSetupStep2Delay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.STEP2_DELAY
                                                  , 1, Range2Str("1~600", Res2Str("sec"))
                                                  , 1, 600, true, 0, Res2Str("unused"), controller.recent_data[72] == 0);
        }

        private void btnSetupStep3Delay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.STEP3_DELAY
                                                  , 1, Range2Str("1~600", Res2Str("sec"))
                                                  , 1, 600, true, 0, Res2Str("unused"), controller.recent_data[73] == 0);
        }

        private void btnSetupStep4Delay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.STEP4_DELAY
                                                  , 1, Range2Str("1~600", Res2Str("sec"))
                                                  , 1, 600, true, 0, Res2Str("unused"), controller.recent_data[74] == 0);
        }
        private void btnSetupStartDriveAfterStop_Click(object sender, RoutedEventArgs e)
        {
            // Restart after complete stop allows 1 to 360 seconds, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.START_DRIVEAFTER_STOP
                                                  , 1, Range2Str("1~360", Res2Str("sec"))
                                                  , 1, 360, true, 0, Res2Str("unused"), controller.recent_data[144] == 0);
        }
        private void btnSetupStartCompRun_Click(object sender, RoutedEventArgs e)
        {
            // The start-compressor-run setting is a two-entry list, 0 for unused and 1 for used.
            // This matches the on/off text UpdateUI shows for address 345.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[145], (ushort)ControllerSetupPosition.START_COMP_RUN, true, items);
        }
/******************************/
// INPUT CONTACT SETUP
/******************************/
        private void btnInputContact1_Click(object sender, RoutedEventArgs e)
        {
            // Each input contact button passes the word address and one bit mask, given twice, to
            // SettingBitValue3 together with the texts N.C and N.O. Contacts 1 to 16 map to bits
            // 0x0001 to 0x8000 of address 280, the same bits UpdateUI decodes.
            ushort address = 280;
            ushort bitvalue = 0x0001;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x0002;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x0004;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x0008;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x0010;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x0020;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x0040;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact8_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x0080;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact9_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x0100;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact10_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x0200;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact11_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x0400;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact12_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x0800;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact13_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x1000;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact14_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x2000;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact15_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x4000;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact16_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            ushort bitvalue = 0x8000;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact17_Click(object sender, RoutedEventArgs e)
        {
            // Contacts 17 and 18 move to address 281 and start again at bit 0x0001.
            ushort address = 281;
            ushort bitvalue = 0x0001;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnInputContact18_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 281;
            ushort bitvalue = 0x0002;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }

        private void btnSetupPump_Click(object sender, RoutedEventArgs e)
        {
            // The warning delay setters follow the same pattern as the run delays: scale 1, a
            // range in seconds, 0 for unused, and a flag from the matching recent_data entry, here
            // index 82 for address 282.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.PUMP
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[82] == 0);
        }

        private void btnSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.COMP1
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[83] == 0);
        }

        private void btnSetupLp1_Click(object sender, RoutedEventArgs e)
        {
            // The LP warning delays for both units allow up to 600 seconds; the other warning
            // delays stop at 250.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.LP1
                                                  , 1, Range2Str("1~600", Res2Str("sec"))
                                                  , 1, 600, true, 0, Res2Str("unused"), controller.recent_data[84] == 0);
        }

        private void btnSetupHp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.HP1
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[85] == 0);
        }

        private void btnSetupINT1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.INT1
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[86] == 0);
        }

        private void btnSetupCompRemote1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.COMPRESSOR_REMOTE1
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[87] == 0);
        }

        private void btnSetupOilFlow1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.OIL_FLOW1
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[88] == 0);
        }

        private void btnSetupOilLevel1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.OLS1
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[89] == 0);
        }

        private void btnSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.COMP2
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[90] == 0);
        }

        private void btnSetupLp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.LP2
                                                  , 1, Range2Str("1~600", Res2Str("sec"))
                                                  , 1, 600, true, 0, Res2Str("unused"), controller.recent_data[91] == 0);
        }

        private void btnSetupHp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.HP2
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[92] == 0);
        }

        private void btnSetupINT2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.INT2
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[93] == 0);
        }

        private void btnSetupCompRemote2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.COMPRESSOR_REMOTE2
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupOilFlow2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.OIL_FLOW2
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupOilLevel2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.OLS2
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupRp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.RP
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[97] == 0);
        }

        private void btnSetupWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.WATER_FLOW
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        private void btnSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.REMOTE
                                                  , 1, Range2Str("1~250", Res2Str("sec"))
                                                  , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[99] == 0);
        }

        private void btnSetupLpUnstable1_Click(object sender, RoutedEventArgs e)
        {
            // The LP instability settings are counts from 1 to 20, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), (ushort)ControllerSetupPosition.LP1_UNSTABLE
                                                  , 1, Range2Str("1~20", Res2Str("count"))
                                                  , 1, 20, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupLpUnstable2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), (ushort)ControllerSetupPosition.LP2_UNSTABLE
                                                  , 1, Range2Str("1~20", Res2Str("count"))
                                                  , 1, 20, true, 0, Res2Str("unused"), controller.recent_data[148] == 0);
        }

        private void btnSetupLpLowLimit_Click(object sender, RoutedEventArgs e)
        {
            // Pressure limits use scale 10 and the range -1.0 to 50.0 bar, and pass -11 instead of
            // 0 as the unused value. The last argument compares recent_data[147] with -11, the
            // same marker UpdateUI tests for address 347.
            SetupControllerValue_SingleMatchedValue(sender, "bar", (ushort)ControllerSetupPosition.LP_LOW_LIMIT
                                                  , 10, Range2Str("-1.0~50.0", "bar")
                                                  , -1, 50, true, -11, Res2Str("unused"), controller.recent_data[147] == -11);
        }

        private void btnSetupHpUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", (ushort)ControllerSetupPosition.HP_UPPER_LIMIT
                                                  , 10, Range2Str("-1.0~50.0", "bar")
                                                  , -1, 50, true, -11, Res2Str("unused"), controller.recent_data[146] == -11);
        }

        private void btnSetupHpSensor_Click(object sender, RoutedEventArgs e)
        {
            // Sensor-use settings offer 0 for unused and 1 for used. UpdateUI treats any nonzero
            // value as used, which shows the row and enables the graph series.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[103], (ushort)ControllerSetupPosition.HP_SENSOR, true, items);
        }

        private void btnSetupDischarge1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[104], (ushort)ControllerSetupPosition.DISCHARGE_TEMP1_SENSOR, true, items);
        }

        private void btnSetupDischarge2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[105], (ushort)ControllerSetupPosition.DISCHARGE_TEMP2_SENSOR, true, items);
        }

        private void btnSetupOil1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[106], (ushort)ControllerSetupPosition.OIL1_TEMP_SENSOR, true, items);
        }

        private void btnSetupOil2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[107], (ushort)ControllerSetupPosition.OIL2_TEMP_SENSOR, true, items);
        }

        private void btnSetupLpCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets go through ParameterSetupControllerValue with scale 10 and a
            // symmetric range: -10.0 to 10.0 bar for the pressure sensors, and -20.0 to 20.0℃ for
            // the temperatures below. None of them has an unused value.
            ParameterSetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.LP_CAL, 10, Range2Str("-10.0~10.0", "bar"), -10, 10);
        }

        private void btnSetupHpCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", (ushort)ControllerSetupPosition.HP_CAL, 10, Range2Str("-10.0~10.0", "bar"), -10, 10);
        }

        private void btnSetupDischarge1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)ControllerSetupPosition.DISCHARGE_TEMP1_CAL, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupDischarge2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)ControllerSetupPosition.DISCHARGE_TEMP2_CAL, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOil1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)ControllerSetupPosition.OIL1_TEMP_CAL, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOil2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)ControllerSetupPosition.OIL2_TEMP_CAL, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupCompStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // The compressor stop temperature accepts 0.1 to 150.0℃ at scale 10 and treats 0 as
            // unused, matching address 275 in UpdateUI.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)ControllerSetupPosition.OIL_INJECTION_COMP_STOP_TEMP,
                                                    10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[75] == 0);
        }

        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            // Three injection modes are offered, in the same order UpdateUI decodes for address
            // 276.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("hours"));
            items.Add(2, Res2Str("temper"));
            SetupControllerListValue(sender, controller.recent_data[76], (ushort)ControllerSetupPosition.OIL_INJECTION_TYPE, true, items);
        }

        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            // The injection temperature and stop deviation are plain scaled values with no unused
            // option.
            ParameterSetupControllerValue(sender, "℃", (ushort)ControllerSetupPosition.OIL_INJECTION_TEMP, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150);
        }

        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)ControllerSetupPosition.OIL_INJECTION_DEVIATION, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            // The injection delay uses ParameterSetupControllerValue at scale 1, so entries are
            // whole seconds from 1 to 250, which UpdateUI shows unscaled at address 279.
            ParameterSetupControllerValue(sender, Res2Str("sec"), (ushort)ControllerSetupPosition.OIL_INJECTION_DELAY, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
    }
}
