/*
 * Renders a live detail panel for one controller whose product type can be heat pump, chiller or
 * unit cooler, and lets the user change its settings. UpdateUI decodes a raw byte frame into
 * output and warning LEDs, current temperatures, a defrost countdown and the setup values. While
 * decoding it records control type, running mode, product mode and defrost start condition in
 * fields. The click handlers later read those fields to pick registers and units, and a queued
 * dispatcher callback reads them to relabel controls. Six sensor readings feed a time-windowed
 * line graph whose updates are also queued on the plotter's dispatcher.
 */
using System;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.SetupWindows;
using Util;
using Common;
using System.IO.Ports;
using XControls;
using System.Windows.Threading;
using System.Security.Cryptography;
using System.Windows.Shell;
using XLanguage;
using System.Timers;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzer2cyclesIntergratedV102.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzer2cyclesIntergratedV102 : BaseDetailView
    {
        /// <summary>
        /// Point buffers for the six graph lines, in the order Init binds them: inlet, outlet,
        /// discharge 1, discharge 2, outside air and defrost temperature. In this class only
        /// UpdateRealtimeGraphCall adds or removes items, and it runs on the plotter's dispatcher.
        /// It trims all six together from the front, so items at the same index were usually added
        /// in the same call.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        /// <summary>
        /// Line colors indexed 0 to 5, matching rtgraph_col1 to rtgraph_col6 by position; filled in
        /// Init before any line is added.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Heating or cooling as decoded from data[348] in UpdateUI, where 0 gives COOLING and any
        /// other value HEATING. The setpoint and step editors use it to choose between the cooling
        /// register and the heating register of each pair, for example 373 or 374.
        /// </summary>
        private enum RUNNINGMODE
        {
            COOLING = 1,
            HEATING = 2
        }
        /// <summary>
        /// Product type decoded from data[100]. UpdateUIControlCall shows the running-mode button
        /// only for HEATPUMP and switches the pump labels to blower wording for UNITCOOLER.
        /// </summary>
        private enum PRODUCTMODE
        {
            HEATPUMP = 0,
            CHILLER = 1,
            UNITCOOLER = 2
        }
        /// <summary>
        /// Whether setpoints are temperatures or pressures, decoded from data[102], where 0 gives
        /// TEMPER and any other value PRESSURE. It picks the ℃ or bar suffix for the compressor
        /// step values that UpdateUI shows.
        /// </summary>
        private enum CONTROLTYPE
        {
            TEMPER = 0,
            PRESSURE = 1
        }
        /// <summary>
        /// Defrost start condition decoded from data[322], codes 0 to 3. DEFROSTINPUT switches both
        /// the defrost warning label and the title of its delay editor to the detection wording.
        /// </summary>
        private enum DEFROSTRUNNINGMODE
        {
            CYCLE = 0,
            TEMPER = 1,
            CYCLEANDTEMPER = 2,
            DEFROSTINPUT = 3
        }
        /// <summary>
        /// UpdateUI overwrites these four mode fields on each frame, and the click handlers and the
        /// queued relabel callback read them later. A reader therefore sees the most recently
        /// decoded frame, which need not be the frame that queued the callback.
        /// </summary>
        private RUNNINGMODE RunningMode = RUNNINGMODE.COOLING;
        private PRODUCTMODE ProductMode = PRODUCTMODE.HEATPUMP;
        private CONTROLTYPE ControlType = CONTROLTYPE.TEMPER;
        private DEFROSTRUNNINGMODE DefrostRunningMode = DEFROSTRUNNINGMODE.CYCLE;
        /// <summary>
        /// Use flags for the six graph sensors, in graph-line order, set in UpdateUI from data[244]
        /// through data[254] (even indices). A raw value other than 0 or 1 leaves the previous flag
        /// in place.
        /// </summary>
        private bool[] bUseSensor = new bool[6];

        /// <summary>
        /// Parameterless constructor: the controller stays unset, so the power and forced-defrost
        /// clicks only show the invalid-controller message.
        /// </summary>
        public DV_SCCoolerBitzer2cyclesIntergratedV102()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller that supplies recent_data and receives setup commands, shows its
        /// name, then builds the graph. InitializeComponent has to run first because both
        /// UpdateTextBlock and Init use elements created from the XAML.
        /// </summary>
        public DV_SCCoolerBitzer2cyclesIntergratedV102(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(this.txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Creates the six point collections, binds each to a line on realtimePlotter with its
        /// color and legend label, and moves the legend to the right. The order of these calls
        /// fixes which UpdateRealtimeGraphCall argument ends up on which line: value1 goes to col1
        /// and its first line, through value6 to col6.
        /// </summary>
        void Init()
        {
            rt_colors = new Color[6];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(255, 255, 0);
            rt_colors[5] = Color.FromRgb(90, 170, 107);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();

            // Each line is drawn 2 pixels wide. Values are routed to a line by collection, so
            // reordering these calls changes colors and legend order but not which reading feeds
            // which collection.
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("inlet_temper"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("outlet_temper"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "토출1온도");
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "토출2온도");
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oa_temper"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "제상온도");
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// 그래프 정보 정의
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Builds the plotter data source for one point collection. X is the item's Date run
            // through dateAxis.ConvertToDouble, so points line up with the date axis; Y is the
            // item's Rate.
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        static private Func<RealtimeGraphItem, double> awh;

        /// <summary>
        /// Shows or hides one current-value row. When the caller is on the row's own thread the
        /// height changes at once; otherwise the change is queued on the row's dispatcher, so
        /// UpdateUI may call this from a non-UI thread.
        /// </summary>
        private void ShowSensorRowDefinition(RowDefinition rdf, bool bShow)
        {
            if (rdf.CheckAccess() == true)
                ShowSensorRowDefinitionCall(rdf, bShow);
            else
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate(ShowSensorRowDefinitionCall), rdf, bShow);
        }

        private delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);
        /// <summary>
        /// A height of 45 pixels shows the row and 0 collapses it while keeping it in the grid. A
        /// row keeps its last height until a later frame sets it again.
        /// </summary>
        private void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            if (bShow == true)
                rdf.Height = new GridLength(45);
            else
                rdf.Height = new GridLength(0);
        }

        /// <summary>
        /// Decodes one controller frame into the panel. Most byte-sized values sit at even indices.
        /// Words are big-endian pairs in which the odd index holds the high byte, so data[39] is
        /// high and data[40] is low. Temperatures and most setpoints are signed tenths, so raw 251
        /// shows as 25.1. The highest index read is data[380]; a shorter frame throws
        /// IndexOutOfRangeException partway, after earlier controls were already updated.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            // A null or empty frame returns at once and leaves the previous display, graph and
            // mode fields as they were.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // Two-byte scratch buffer reused for every word. BitConverter reads host byte order,
            // so on a little-endian host wordBytes[0] must receive the low byte, which is why each
            // word copies the higher frame index into slot 0.
            Byte[] wordBytes = new Byte[2];
            Int16 int16Value;
            UInt16 uint16Value;
            Double doubleValue;

            String strValue;
            
            sbyte sbValue;

            // Readings kept for the graph; any reading not decoded stays 0. Despite their names,
            // inValue2 and outValue2 hold the discharge 1 and discharge 2 temperatures.
            Double inValue1 = 0.0, inValue2 = 0.0, outValue1 = 0.0, outValue2 = 0.0, defValue = 0.0, oaValue = 0.0;
            Double temp_value = 0;
            // Bit mask of sensors in use, built from data[244] through data[254]: bit 0x01 is the
            // first graph line and bit 0x20 the sixth. UpdateRealtimeGraphCall adds a point only
            // to lines whose bit is set.
            byte temp_bit = 0;            

            // Control type byte: 0 selects temperature and any other value pressure. The same byte
            // is read again further down to choose which setpoint block to decode.
            if (data[102] == 0)
            {
                strValue = Res2Str("temper");
                ControlType = CONTROLTYPE.TEMPER;
            }
            else
            {
                strValue = "압력";
                ControlType = CONTROLTYPE.PRESSURE;
            }
            // Both labels show the same type word; the title puts the localized "setting" text in
            // front of it.
            UpdateTextBlock(txtSetupControlType, strValue);
            UpdateTextBlock(txtSettingItemTitle, Res2Str("setting") + strValue);            
                        
            // 출력은 무조건 업데이트
            SetLEDForSystem(data[18], 0x01, this.imgOutputPump);
            SetLEDForSystem(data[18], 0x02, this.imgOutputSV1);
            SetLEDForSystem(data[18], 0x04, this.imgOutputComp11);
            SetLEDForSystem(data[18], 0x08, this.imgOutputComp12);
            SetLEDForSystem(data[18], 0x10, this.imgOutputCR11);
            SetLEDForSystem(data[18], 0x20, this.imgOutputCR12);
            SetLEDForSystem(data[18], 0x40, this.imgOutputCR13);
            SetLEDForSystem(data[18], 0x80, this.imgOutputCR14);

            // data[20] is the second bank of outputs, one LED per bit from 0x01 to 0x80, laid out
            // in the same order as data[18].
            SetLEDForSystem(data[20], 0x01, this.imgOutputInjection1);
            SetLEDForSystem(data[20], 0x02, this.imgOutputSV2);
            SetLEDForSystem(data[20], 0x04, this.imgOutputComp21);
            SetLEDForSystem(data[20], 0x08, this.imgOutputComp22);
            SetLEDForSystem(data[20], 0x10, this.imgOutputCR21);
            SetLEDForSystem(data[20], 0x20, this.imgOutputCR22);
            SetLEDForSystem(data[20], 0x40, this.imgOutputCR23);
            SetLEDForSystem(data[20], 0x80, this.imgOutputCR24);

            // Only the low four bits of data[22] drive LEDs; bits 0x10 to 0x80 are not shown.
            SetLEDForSystem(data[22], 0x01, this.imgOutputInjection2);
            SetLEDForSystem(data[22], 0x02, this.imgOutput4way);
            SetLEDForSystem(data[22], 0x04, this.imgOutputDefrost);
            SetLEDForSystem(data[22], 0x08, this.imgOutputTotalUrgent);

            // AO 출력
            doubleValue = (double)data[30] * 0.1;
            // The analog output byte is in tenths of a percent, so raw 255 shows as 25.5%.
            strValue = doubleValue.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Output, strValue);

            // AO 출력
            doubleValue = (double)data[32] * 0.1;
            strValue = doubleValue.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Output, strValue);

            // Signed word from data[39..40] in tenths of a degree. Bytes 0x01, 0x0E give 270,
            // shown as 27.0℃; bytes 0xFF, 0x38 give -200, shown as -20.0℃. The value is also kept
            // in inValue1 for the first graph line.
            wordBytes[0] = data[40];
            wordBytes[1] = data[39];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            inValue1 = (double)int16Value * 0.1;
            strValue = inValue1.ToString() + "℃";            
            UpdateTextBlock(txtCurInnerTemper, strValue);

            // data[41..42] is decoded the same way and kept in outValue1 for the second graph
            // line.
            wordBytes[0] = data[42];
            wordBytes[1] = data[41];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            outValue1 = (double)int16Value * 0.1;
            strValue = outValue1.ToString() + "℃";
            UpdateTextBlock(txtCurOuterTemper, strValue);

            // data[43..44] goes to inValue2, which is plotted as the third line.
            wordBytes[0] = data[44];
            wordBytes[1] = data[43];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            inValue2 = (double)int16Value * 0.1;
            strValue = inValue2.ToString() + "℃";            
            UpdateTextBlock(txtCurDischargeTemper1, strValue);

            // data[45..46] goes to outValue2, which is plotted as the fourth line.
            wordBytes[0] = data[46];
            wordBytes[1] = data[45];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            outValue2 = (double)int16Value * 0.1;
            strValue = outValue2.ToString() + "℃";
            UpdateTextBlock(txtCurDischargeTemper2, strValue);

            // data[47..48] goes to oaValue, which is plotted as the fifth line.
            wordBytes[0] = data[48];
            wordBytes[1] = data[47];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            oaValue = (double)int16Value * 0.1;
            strValue = oaValue.ToString() + "℃";
            UpdateTextBlock(txtCurOutairTemper, strValue);

            // data[49..50] goes to defValue, which is plotted as the sixth line.
            wordBytes[0] = data[50];
            wordBytes[1] = data[49];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            defValue = (double)int16Value * 0.1;
            strValue = defValue.ToString() + "℃";
            UpdateTextBlock(txtCurDefrostTemper, strValue);

            // Bit 0x02 of data[92] also drives the forced-defrost button image below. While it is
            // set, the text counts down the minutes to the end of defrost from data[58]. Otherwise
            // it shows hours and minutes to the next defrost from data[60] and data[62], with the
            // minutes padded to two digits (7 shows as 07).
            if ((data[92] & 0x02) > 0)
            {
                strValue = string.Format("제상종료까지 {0}분 남음", data[58]);
                UpdateTextBlock(txtDefrostingTime, strValue);
            }
            else
            {
                strValue = string.Format("다음 제상까지 {0}시간 {1:D2}분 남음", data[60], data[62]);
                UpdateTextBlock(txtDefrostingTime, strValue);
            }

            // Compressor step values: circuit 1 at 50, 75 and 100 percent, then circuit 2 at 50
            // percent. The suffix follows the ControlType set at the top of this method, so under
            // pressure control raw 125 shows as 12.5bar.
            wordBytes[0] = data[64];
            wordBytes[1] = data[63];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            temp_value = (double)int16Value * 0.1;
            strValue = temp_value.ToString() + ((int)ControlType == 0 ? "℃" : "bar");            
            UpdateTextBlock(txtCompOperation1_50, strValue);

            wordBytes[0] = data[66];
            wordBytes[1] = data[65];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            temp_value = (double)int16Value * 0.1;
            strValue = temp_value.ToString() + ((int)ControlType == 0 ? "℃" : "bar");
            UpdateTextBlock(txtCompOperation1_75, strValue);

            wordBytes[0] = data[68];
            wordBytes[1] = data[67];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            temp_value = (double)int16Value * 0.1;
            strValue = temp_value.ToString() + ((int)ControlType == 0 ? "℃" : "bar");
            UpdateTextBlock(txtCompOperation1_100, strValue);

            wordBytes[0] = data[70];
            wordBytes[1] = data[69];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            temp_value = (double)int16Value * 0.1;
            strValue = temp_value.ToString() + ((int)ControlType == 0 ? "℃" : "bar");
            UpdateTextBlock(txtCompOperation2_50, strValue);
                        
            if (data[72] == 0)
                strValue = "대기중";
            else if (data[72] == 1)
                strValue = "스타트운전";
            else if (data[72] == 2)
                strValue = "50%";
            else if (data[72] == 3)
                strValue = "75%";
            else if (data[72] == 4)
                strValue = "100%";
            if (data[74] == 0)
                strValue = "대기중";
            else if (data[74] == 1)
                strValue = "스타트운전";
            else if (data[74] == 2)
                strValue = "50%";
            else if (data[74] == 3)
                strValue = "75%";
            else if (data[74] == 4)
                strValue = "100%";

            // The other two circuit 2 step values, 75 and 100 percent, are read from data[81..84].
            wordBytes[0] = data[82];
            wordBytes[1] = data[81];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            temp_value = (double)int16Value * 0.1;
            strValue = temp_value.ToString() + ((int)ControlType == 0 ? "℃" : "bar");
            UpdateTextBlock(txtCompOperation2_75, strValue);

            wordBytes[0] = data[84];
            wordBytes[1] = data[83];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            temp_value = (double)int16Value * 0.1;
            strValue = temp_value.ToString() + ((int)ControlType == 0 ? "℃" : "bar");
            UpdateTextBlock(txtCompOperation2_100, strValue);                      

            // Bit 0x01 of data[92] drives the power button image and bit 0x02 the forced-defrost
            // image. The two click handlers pass these same values, 0x01 and 0x02, as masks
            // together with recent_data[44].
            SetImagePowerButton(this.imgPower, data[92], 0x01);
            SetImageDefrostButton(this.imgForcedDefrosting, data[92], 0x02);
            // The warning LEDs read two 16-bit words, each low byte first: data[94] bits and then
            // data[93] bits, followed by data[96] and then data[95]. Of data[95], only bits 0x01
            // to 0x20 are shown.
            SetLEDForWarning(data[94], 0x01, this.imgWarnPump);
            SetLEDForWarning(data[94], 0x02, this.imgWarnComp1);
            SetLEDForWarning(data[94], 0x04, this.imgWarnComp2);
            SetLEDForWarning(data[94], 0x08, this.imgWarnLP1);
            SetLEDForWarning(data[94], 0x10, this.imgWarnLP2);
            SetLEDForWarning(data[94], 0x20, this.imgWarnHP1);
            SetLEDForWarning(data[94], 0x40, this.imgWarnHP2);
            SetLEDForWarning(data[94], 0x80, this.imgWarnOfs1);
            SetLEDForWarning(data[93], 0x01, this.imgWarnOfs2);
            SetLEDForWarning(data[93], 0x02, this.imgWarnOls1);
            SetLEDForWarning(data[93], 0x04, this.imgWarnOls2);
            SetLEDForWarning(data[93], 0x08, this.imgWarnInt1);
            SetLEDForWarning(data[93], 0x10, this.imgWarnInt2);
            SetLEDForWarning(data[93], 0x20, this.imgWarnWfs);
            SetLEDForWarning(data[93], 0x40, this.imgWarnReverse);
            SetLEDForWarning(data[93], 0x80, this.imgWarnHaron);
            SetLEDForWarning(data[96], 0x01, this.imgWarnLowTemper);
            SetLEDForWarning(data[96], 0x02, this.imgWarnHighTemper);
            SetLEDForWarning(data[96], 0x04, this.imgWarnSensor1);
            SetLEDForWarning(data[96], 0x08, this.imgWarnSensor2);
            SetLEDForWarning(data[96], 0x10, this.imgWarnSensor3);
            SetLEDForWarning(data[96], 0x20, this.imgWarnSensor4);
            SetLEDForWarning(data[96], 0x40, this.imgWarnSensor5);
            SetLEDForWarning(data[96], 0x80, this.imgWarnSensor6);
            SetLEDForWarning(data[95], 0x01, this.imgWarnSensor7);
            SetLEDForWarning(data[95], 0x02, this.imgWarnSensor8);
            SetLEDForWarning(data[95], 0x04, this.imgWarnLP1Unstable);
            SetLEDForWarning(data[95], 0x08, this.imgWarnLP2Unstable);
            SetLEDForWarning(data[95], 0x10, this.imgWarnDischargeOverTemper1);
            SetLEDForWarning(data[95], 0x20, this.imgWarnDischargeOverTemper2);
            // Product type codes 0, 1 and 2 map to heat pump, chiller and unit cooler. Any other
            // code leaves ProductMode at its previous value.
            if (data[100] == 0)
            {
                strValue = "히트펌프";
                ProductMode = PRODUCTMODE.HEATPUMP;
            }
            else if (data[100] == 1)
            {
                strValue = "칠러";
                ProductMode = PRODUCTMODE.CHILLER;
            }
            else if (data[100] == 2)
            {
                strValue = "유니트쿨러";
                ProductMode = PRODUCTMODE.UNITCOOLER;
            }
            UpdateTextBlock(txtSetupProductSel, strValue);

            // Pump control code: 0 manual, 1 automatic.
            if (data[104] == 0)
                strValue = Res2Str("manual");
            else if (data[104] == 1)
                strValue = Res2Str("auto");
            UpdateTextBlock(txtSetupPumpControl, strValue);

            // Compressor start type code: 0 or 1.
            if (data[106] == 0)
                strValue = "Y-D";
            else if (data[106] == 1)
                strValue = "part wine";
            UpdateTextBlock(txtSetupCompRunType, strValue);

            // Cooling step codes are 1 and 2, matching the list editor, which offers only these
            // two.
            if (data[108] == 1)
                strValue = Res2Str("step1");
            else if (data[108] == 2)
                strValue = Res2Str("step2");
            UpdateTextBlock(txtSetupCoolingStep, strValue);

            // The control-temperature choice also decides which of the inlet and outlet rows is
            // visible: code 0 shows only the inlet row and code 1 only the outlet row. Unlike the
            // other four current-value rows, these two are not driven by the sensor use flags read
            // further down.
            if (data[112] == 0)
            {
                strValue = "입구온도";
                ShowSensorRowDefinition(rdfInnerTemper, true);
                ShowSensorRowDefinition(rdfOuterTemper, false);
            }
            else if (data[112] == 1)
            {
                strValue = "출구온도";
                ShowSensorRowDefinition(rdfInnerTemper, false);
                ShowSensorRowDefinition(rdfOuterTemper, true);
            }
            UpdateTextBlock(txtSetupControlTemper, strValue);

            // 4-way output code: 0 cooling, 1 heating.
            if (data[114] == 0)
                strValue = Res2Str("cooling");
            else if (data[114] == 1)
                strValue = Res2Str("heating");
            UpdateTextBlock(txtSetup4Way, strValue);

            // Cooling/heating switch time in whole seconds; 0 shows as 0 seconds, not as unused.
            strValue = data[116].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirSwtitchtime, strValue);

            // For this run of delay settings, raw 0 means the feature is off and shows as unused;
            // 1 to 255 are seconds. The editors for the same registers accept 0 to 250.
            if (data[118] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[118].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupReturnPowerCut, strValue);

            if (data[120] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[120].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, strValue);

            if (data[122] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[122].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, strValue);

            if (data[124] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[124].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompRestart, strValue);

            if (data[126] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[126].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, strValue);

            if (data[128] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[128].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPwTurnTime, strValue);

            // Compressor type code 0 to 2, then step mode. Note that step code 0 means three steps
            // and code 1 means one step.
            if (data[130] == 0)
                strValue = "CSH타입";
            else if (data[130] == 1)
                strValue = "HSN64타입";
            else if (data[130] == 2)
                strValue = "HSN74타입";
            UpdateTextBlock(txtSetupCompType, strValue);
            if (data[132] == 0)
                strValue = "3단계";
            else if (data[132] == 1)
                strValue = "1단계";
            UpdateTextBlock(txtSetupCompStep, strValue);

            // The 50% run time shows 0 as unused and is otherwise minutes. The four step minimum
            // times after it use the same rule in seconds, matching their editors, which treat 0
            // as unused.
            if (data[134] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[134].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetup50perRun, strValue);

            if (data[136] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[136].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep1Minimum, strValue);

            if (data[138] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[138].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep2Minimum, strValue);

            if (data[140] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[140].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep3Minimum, strValue);

            if (data[142] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[142].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep4Minimum, strValue);
                        
            // A word of 9 or less (0.9℃ and below) shows as unused; 10 is the first real value and
            // shows as 1.0℃. The editor for this register stores 9 for unused and accepts 1.0 to
            // 150.0℃, so the two sides agree.
            wordBytes[0] = data[146];
            wordBytes[1] = data[145];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            if (int16Value <= 9)
                strValue = Res2Str("unused");
            else
            {
                doubleValue = (double)int16Value * 0.1;
                strValue = doubleValue.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupCompStopTemper, strValue);

            wordBytes[0] = data[148];
            wordBytes[1] = data[147];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            if (int16Value <= 9)
                strValue = Res2Str("unused");
            else
            {
                doubleValue = (double)int16Value * 0.1;
                strValue = doubleValue.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupInjectionOutputTemper, strValue);

            // Injection stop deviation in signed tenths, with no unused state.
            wordBytes[0] = data[150];
            wordBytes[1] = data[149];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            doubleValue = (double)int16Value * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupInjectionStopCal, strValue);

            // Alarm delay times, one byte each in seconds, with 0 shown as 0 seconds rather than
            // unused. The indices jump from data[164] to data[178].
            strValue = data[152].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnPumptime, strValue);

            strValue = data[154].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnComptime, strValue);

            strValue = data[156].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnLptime, strValue);

            strValue = data[158].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnHptime, strValue);

            strValue = data[160].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnOfstime, strValue);

            strValue = data[162].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnOlstime, strValue);

            strValue = data[164].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnInttime, strValue);

            strValue = data[178].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnDefrosttime, strValue);

            strValue = data[180].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnWfstime, strValue);

            strValue = data[182].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnReversetime, strValue);

            strValue = data[184].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnHarontime, strValue);

            strValue = data[186].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnRemotetime, strValue);

            // Raw -501 (bytes 0xFE, 0x0B) marks the alarm as unused. Any other word is tenths of a
            // degree, so -500 shows as -50.0℃, the bottom of the editor range.
            wordBytes[0] = data[188];
            wordBytes[1] = data[187];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            if (int16Value == -501)
                strValue = Res2Str("unused");
            else
            {
                doubleValue = (double)int16Value * 0.1;
                strValue = doubleValue.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupWarnLowtemper, strValue);

            wordBytes[0] = data[190];
            wordBytes[1] = data[189];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            if (int16Value == -501)
                strValue = Res2Str("unused");
            else
            {
                doubleValue = (double)int16Value * 0.1;
                strValue = doubleValue.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupWarnHightemper, strValue);

            // Count for the low-pressure instability alarm; 0 shows as unused.
            if (data[192] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[192].ToString() + "회";
            UpdateTextBlock(txtSetupWarnLpUnstable, strValue);
            
            // Only whether the defrost schedule is enabled is shown here; the schedule itself is
            // edited in btnSetupDefrostSchedule_Click.
            if (data[194] == 0)
                strValue = Res2Str("unused");
            else
                strValue = "사용중";

            UpdateTextBlock(txtSetupDefrostSchedule, strValue);

            if (data[244] == 0)
            {
                strValue = Res2Str("unused");
                bUseSensor[0] = false;
            }
            else if (data[244] == 1)
            {
                strValue = Res2Str("used");
                // Each flag adds its bit at most once per call, so += works like a bitwise OR
                // here.
                temp_bit += 0x01;
                bUseSensor[0] = true;
            }
            UpdateTextBlock(txtSetupInnerTemper, strValue);

            if (data[246] == 0)
            {
                strValue = Res2Str("unused");
                bUseSensor[1] = false;
            }
            else if (data[246] == 1)
            {
                strValue = Res2Str("used");
                temp_bit += 0x02;
                bUseSensor[1] = true;
            }
            UpdateTextBlock(txtSetupOuterTemper, strValue);

            if (data[248] == 0)
            {
                strValue = Res2Str("unused");
                bUseSensor[2] = false;
                ShowSensorRowDefinition(rdfDischargeTemper1, false);
            }
            else if (data[248] == 1)
            {
                strValue = Res2Str("used");
                temp_bit += 0x04;
                bUseSensor[2] = true;
                ShowSensorRowDefinition(rdfDischargeTemper1, true);
            }
            UpdateTextBlock(txtSetupDischarge1Temper, strValue);

            if (data[250] == 0)
            {
                strValue = Res2Str("unused");
                bUseSensor[3] = false;
                ShowSensorRowDefinition(rdfDischargeTemper2, false);
            }
            else if (data[250] == 1)
            {
                strValue = Res2Str("used");
                temp_bit += 0x08;
                bUseSensor[3] = true;
                ShowSensorRowDefinition(rdfDischargeTemper2, true);
            }
            UpdateTextBlock(txtSetupDischarge2Temper, strValue);

            if (data[252] == 0)
            {
                strValue = Res2Str("unused");
                bUseSensor[4] = false;
                ShowSensorRowDefinition(rdfOutairTemper, false);
            }
            else if (data[252] == 1)
            {
                strValue = Res2Str("used");
                temp_bit += 0x10;
                bUseSensor[4] = true;
                ShowSensorRowDefinition(rdfOutairTemper, true);
            }
            UpdateTextBlock(txtSetupOuterAirTemper, strValue);

            if (data[254] == 0)
            {
                strValue = Res2Str("unused");
                bUseSensor[5] = false;
                ShowSensorRowDefinition(rdfDefrostTemper, false);
            }
            else if (data[254] == 1)
            {
                strValue = Res2Str("used");
                temp_bit += 0x20;
                bUseSensor[5] = true;
                ShowSensorRowDefinition(rdfDefrostTemper, true);
            }
            UpdateTextBlock(txtSetupDefrostTemper, strValue);

            // Sensor calibration offsets in signed tenths; for example bytes 0xFF, 0xF6 give -10
            // and show as -1.0℃.
            wordBytes[0] = data[260];
            wordBytes[1] = data[259];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            doubleValue = (double)int16Value * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupInnerTemperCal, strValue);

            wordBytes[0] = data[262];
            wordBytes[1] = data[261];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            doubleValue = (double)int16Value * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupOuterTemperCal, strValue);

            wordBytes[0] = data[264];
            wordBytes[1] = data[263];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            doubleValue = (double)int16Value * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDischarge1TemperCal, strValue);

            wordBytes[0] = data[266];
            wordBytes[1] = data[265];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            doubleValue = (double)int16Value * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDischarge2TemperCal, strValue);

            wordBytes[0] = data[268];
            wordBytes[1] = data[267];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            doubleValue = (double)int16Value * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupOuterAirTemperCal, strValue);

            wordBytes[0] = data[270];
            wordBytes[1] = data[269];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            doubleValue = (double)int16Value * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostTemperCal, strValue);

            // Code 0 to 5 selects which sensor the first analog output records, in graph-line
            // order; the next block does the same for the second output.
            if (data[292] == 0)
                strValue = "입구온도레코드";
            else if (data[292] == 1)
                strValue = "출구온도레코드";
            else if (data[292] == 2)
                strValue = "토출1온도레코드";
            else if (data[292] == 3)
                strValue = "토출2온도레코드";
            else if (data[292] == 4)
                strValue = "외기온도레코드";
            else if (data[292] == 5)
                strValue = "제상온도레코드";
            UpdateTextBlock(txtSetupAO1Output, strValue);

            if (data[294] == 0)
                strValue = "입구온도레코드";
            else if (data[294] == 1)
                strValue = "출구온도레코드";
            else if (data[294] == 2)
                strValue = "토출1온도레코드";
            else if (data[294] == 3)
                strValue = "토출2온도레코드";
            else if (data[294] == 4)
                strValue = "외기온도레코드";
            else if (data[294] == 5)
                strValue = "제상온도레코드";
            UpdateTextBlock(txtSetupAO2Output, strValue);

            // Analog output calibration is a signed whole percent with no scaling; for example
            // bytes 0xFF, 0xCE give -50%.
            wordBytes[0] = data[296];
            wordBytes[1] = data[295];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            strValue = int16Value.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Cal, strValue);

            wordBytes[0] = data[298];
            wordBytes[1] = data[297];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            strValue = int16Value.ToString() + "%";
            UpdateTextBlock(txtSetupAO2Cal, strValue);

            // Accumulated run hours are read unsigned, 0 to 65535, so bytes 0xFF, 0xFF show as
            // 65535 hours rather than -1.
            wordBytes[0] = data[308];
            wordBytes[1] = data[307];
            uint16Value = BitConverter.ToUInt16(wordBytes, 0);
            strValue = uint16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, strValue);

            wordBytes[0] = data[310];
            wordBytes[1] = data[309];
            uint16Value = BitConverter.ToUInt16(wordBytes, 0);
            strValue = uint16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, strValue);

            // Lower and upper temperature limits in signed tenths, editable from -50 to 150℃.
            wordBytes[0] = data[316];
            wordBytes[1] = data[315];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            doubleValue = (double)int16Value * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperLower, strValue);

            wordBytes[0] = data[318];
            wordBytes[1] = data[317];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            doubleValue = (double)int16Value * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperUpper, strValue);

            // Defrost output type code 0 to 3.
            if (data[320] == 0)
                strValue = Res2Str("unused");
            else if (data[320] == 1)
                strValue = Res2Str("air_blow");
            else if (data[320] == 2)
                strValue = Res2Str("heater");
            else if (data[320] == 3)
                strValue = "역사이클";
            UpdateTextBlock(txtSetupDefrostOutputType, strValue);

            // Besides the text, the defrost start condition sets DefrostRunningMode, which
            // UpdateUIControlCall and the defrost warning editor read later.
            if (data[322] == 0)
            {
                strValue = Res2Str("cycle");
                DefrostRunningMode = DEFROSTRUNNINGMODE.CYCLE;
            }
            else if (data[322] == 1)
            {
                strValue = Res2Str("temper");
                DefrostRunningMode = DEFROSTRUNNINGMODE.TEMPER;
            }
            else if (data[322] == 2)
            {
                strValue = "주기/온도";
                DefrostRunningMode = DEFROSTRUNNINGMODE.CYCLEANDTEMPER;
            }
            else if (data[322] == 3)
            {
                strValue = "제상입력";
                DefrostRunningMode = DEFROSTRUNNINGMODE.DEFROSTINPUT;
            }
            UpdateTextBlock(txtSetupDefrostRunCondition, strValue);

            // Defrost stop condition code 0 to 2.
            if (data[324] == 0)
                strValue = Res2Str("hours");
            else if (data[324] == 1)
                strValue = Res2Str("temper");
            else if (data[324] == 2)
                strValue = "시간/온도";
            UpdateTextBlock(txtSetupDefrostStopCondition, strValue);

            // Raw bytes: defrost cycle in hours and defrost duration in minutes.
            strValue = data[326].ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostRunCycle, strValue);
            strValue = data[328].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostRunTime, strValue);

            // Defrost start and end temperatures in signed tenths.
            wordBytes[0] = data[330];
            wordBytes[1] = data[329];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            doubleValue = (double)int16Value * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostStartTemper, strValue);

            wordBytes[0] = data[332];
            wordBytes[1] = data[331];
            int16Value = BitConverter.ToInt16(wordBytes, 0);
            doubleValue = (double)int16Value * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostEndTemper, strValue);

            // Post-defrost delays: 0 shows as unused and 1 to 255 are seconds, matching the
            // editors, which treat 0 as unused.
            if (data[334] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[334].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostPumpDelay, strValue);

            if (data[336] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[336].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostingNCoolingDelay, strValue);

            // Freeze protection mode code 0 to 2.
            if (data[338] == 0)
                strValue = Res2Str("unused");
            else if (data[338] == 1)
                strValue = "상시";
            else if (data[338] == 2)
                strValue = "운전시";
            UpdateTextBlock(txtSetupFreezeProtecRun, strValue);

            // A single signed byte in tenths: 0xF6 casts to -10 and shows as -1.0℃. The
            // representable range is -12.8 to 12.7℃, which covers the editor's -10.0 to 10.0.
            sbValue = (sbyte)data[340];
            doubleValue = (double)sbValue * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupFreezeProtectTemper, strValue);

            sbValue = (sbyte)data[342];
            doubleValue = (double)sbValue * 0.1;
            strValue = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupFreezeProtectDeviation, strValue);

            // Freeze protection run and stop times: 0 shows as unused, otherwise minutes.
            if (data[344] != 0)
                strValue = data[344].ToString() + Res2Str("minute");
            else
                strValue = Res2Str("unused");
            UpdateTextBlock(txtSetupFreezeProtectRunTime, strValue);

            if (data[346] != 0)
                strValue = data[346].ToString() + Res2Str("minute");
            else
                strValue = Res2Str("unused");
            UpdateTextBlock(txtSetupFreezeProtectStopTime, strValue);

            // Running mode byte: 0 cooling, anything else heating. The same byte picks the cooling
            // or heating setpoint words below.
            if (data[348] == 0)
                strValue = Res2Str("cooling");
            else
                strValue = Res2Str("heating");
            UpdateTextBlock(txtSetupRunningMode, strValue);
            // The setpoints come from one of four branches. The main setpoint word is
            // data[349..350] for temperature cooling, 351..352 for temperature heating, 353..354
            // for pressure cooling and 355..356 for pressure heating. Step values alternate
            // between cooling and heating words from data[357] up to data[380], and both control
            // types read the same step words; only the suffix changes.
            if (data[102] == 0)  // mode가 temper일때
            {
                if (data[348] == 0)  // 냉방모드
                {
                    // Cooling step words are 357..358, 361..362, 365..366, 369..370, 373..374 and
                    // 377..378, in the order 1-50%, 1-75%, 1-100%, 2-50%, 2-75%, 2-100%.
                    RunningMode = RUNNINGMODE.COOLING;
                    wordBytes[0] = data[350];
                    wordBytes[1] = data[349];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetupTemper, strValue);

                    wordBytes[0] = data[358];
                    wordBytes[1] = data[357];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetup1_50perRunning, strValue);

                    wordBytes[0] = data[362];
                    wordBytes[1] = data[361];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetup1_75perRunning, strValue);

                    wordBytes[0] = data[366];
                    wordBytes[1] = data[365];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetup1_100perRunning, strValue);

                    wordBytes[0] = data[370];
                    wordBytes[1] = data[369];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetup2_50perRunning, strValue);

                    wordBytes[0] = data[374];
                    wordBytes[1] = data[373];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetup2_75perRunning, strValue);

                    wordBytes[0] = data[378];
                    wordBytes[1] = data[377];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetup2_100perRunning, strValue);
                }
                else
                {
                    // Heating reads the word just after each cooling word: setpoint 351..352, then
                    // steps 359..360 through 379..380.
                    RunningMode = RUNNINGMODE.HEATING;
                    wordBytes[0] = data[352];
                    wordBytes[1] = data[351];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetupTemper, strValue);

                    wordBytes[0] = data[360];
                    wordBytes[1] = data[359];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetup1_50perRunning, strValue);

                    wordBytes[0] = data[364];
                    wordBytes[1] = data[363];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetup1_75perRunning, strValue);

                    wordBytes[0] = data[368];
                    wordBytes[1] = data[367];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetup1_100perRunning, strValue);

                    wordBytes[0] = data[372];
                    wordBytes[1] = data[371];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetup2_50perRunning, strValue);

                    wordBytes[0] = data[376];
                    wordBytes[1] = data[375];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetup2_75perRunning, strValue);

                    wordBytes[0] = data[380];
                    wordBytes[1] = data[379];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "℃";
                    UpdateTextBlock(txtSetup2_100perRunning, strValue);
                }
            }
            else // mode가 pressure일때
            {
                if (data[348] == 0)  // 냉방모드
                {
                    // Pressure control moves only the main setpoint, to data[353..354]; the step
                    // words are the same as in the temperature branch and are labelled in bar.
                    RunningMode = RUNNINGMODE.COOLING;
                    wordBytes[0] = data[354];
                    wordBytes[1] = data[353];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetupTemper, strValue);

                    wordBytes[0] = data[358];
                    wordBytes[1] = data[357];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetup1_50perRunning, strValue);

                    wordBytes[0] = data[362];
                    wordBytes[1] = data[361];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetup1_75perRunning, strValue);

                    wordBytes[0] = data[366];
                    wordBytes[1] = data[365];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetup1_100perRunning, strValue);

                    wordBytes[0] = data[370];
                    wordBytes[1] = data[369];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetup2_50perRunning, strValue);

                    wordBytes[0] = data[374];
                    wordBytes[1] = data[373];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetup2_75perRunning, strValue);

                    wordBytes[0] = data[378];
                    wordBytes[1] = data[377];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetup2_100perRunning, strValue);
                }
                else
                {
                    // Heating pressure setpoint at data[355..356]; the steps use the heating words
                    // as in the temperature branch.
                    RunningMode = RUNNINGMODE.HEATING;
                    wordBytes[0] = data[356];
                    wordBytes[1] = data[355];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetupTemper, strValue);

                    wordBytes[0] = data[360];
                    wordBytes[1] = data[359];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetup1_50perRunning, strValue);

                    wordBytes[0] = data[364];
                    wordBytes[1] = data[363];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetup1_75perRunning, strValue);

                    wordBytes[0] = data[368];
                    wordBytes[1] = data[367];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetup1_100perRunning, strValue);

                    wordBytes[0] = data[372];
                    wordBytes[1] = data[371];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetup2_50perRunning, strValue);

                    wordBytes[0] = data[376];
                    wordBytes[1] = data[375];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetup2_75perRunning, strValue);

                    wordBytes[0] = data[380];
                    wordBytes[1] = data[379];
                    int16Value = BitConverter.ToInt16(wordBytes, 0);
                    doubleValue = (double)int16Value * 0.1;
                    strValue = doubleValue.ToString() + "bar";
                    UpdateTextBlock(txtSetup2_100perRunning, strValue);
                }
            }

            // Readings from sensors not in use are still passed on, but temp_bit lacks their bits,
            // so no point is added for them. This call and UpdateUIControl queue work on the same
            // dispatcher, graph first.
            UpdateRealtimeGraph(inValue1, outValue1, inValue2, outValue2, oaValue, defValue, temp_bit);

            // Queues the relabel that depends on ProductMode and DefrostRunningMode, both just set
            // above.
            UpdateUIControl();
        }

        /// <summary>
        /// Queues the relabel on the plotter's dispatcher, so it runs on the UI thread whichever
        /// thread called UpdateUI. The callback reads the mode fields when it runs, not when it is
        /// queued.
        /// </summary>
        private void UpdateUIControl()
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateUIControlDelegate(UpdateUIControlCall));
        }

        private delegate void UpdateUIControlDelegate();
        private void UpdateUIControlCall()
        {
            // The running-mode button is visible only for heat pumps. Hidden keeps the button's
            // layout space, unlike Collapsed.
            if (ProductMode == PRODUCTMODE.HEATPUMP)
                btnSetupRunningMode.Visibility = Visibility.Visible;
            else
                btnSetupRunningMode.Visibility = Visibility.Hidden;

            // Unit coolers get blower labels for the pump control and pump time items; every other
            // product type gets pump labels.
            if (ProductMode == PRODUCTMODE.UNITCOOLER)
            {
                txtPumpControl.Text = "송풍제어";
                txtPumptime.Text = "송풍시간";
            }
            else
            {
                txtPumpControl.Text = "펌프제어";
                txtPumptime.Text = "펌프시간";
            }
            // This label uses the same wording that btnSetupWarnDefrosttime_Click uses as its
            // editor title for the same mode.
            if (DefrostRunningMode == DEFROSTRUNNINGMODE.DEFROSTINPUT)
                txtDefrostDetect.Text = "제상감지";
            else
                txtDefrostDetect.Text = "제상알람";
        }

        /// <summary>
        /// Queues a graph update with the six readings and the use mask on the plotter's
        /// dispatcher, so the collections are changed on the UI thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, byte bit)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, bit);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, byte bit);
        /// <summary>
        /// Runs on the plotter's dispatcher. It trims points older than the graph window and
        /// returns without adding anything if the new timestamp is not later than the last point of
        /// a series. Otherwise it adds one point to each series whose use bit is set. Each trim
        /// step removes the oldest item from all six series at once. Exceptions are caught and
        /// logged, so a failed update only skips that frame.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, byte bit)
        {
            // One timestamp is taken for every point added in this call, so all lines share the
            // same X value for a frame.
            DateTime nowDate = DateTime.Now;

            try
            {
                // Example: with RealtimeGraphWidth 10 the window is 600 seconds. A front point 601
                // seconds old is removed, together with the front item of every other non-empty
                // series, and the loop repeats until the front point is inside the window or the
                // series is empty.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                    }
                    else
                        break;
                }

                // Returns without adding anything when nowDate is not later than the newest point.
                // This keeps X values strictly increasing within a series.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (nowDate <= lastItem.Date)
                        return;
                }

                // The same trim and timestamp check are repeated with each of the remaining
                // series, col2 to col6, as the reference.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                    }
                    else
                        break;
                }

                if (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col2[rtgraph_col2.Count - 1];
                    if (nowDate <= lastItem.Date)
                        return;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col3[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                    }
                    else
                        break;
                }

                if (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col3[rtgraph_col3.Count - 1];
                    if (nowDate <= lastItem.Date)
                        return;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col4[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                    }
                    else
                        break;
                }

                if (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col4[rtgraph_col4.Count - 1];
                    if (nowDate <= lastItem.Date)
                        return;
                }
                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col5[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                    }
                    else
                        break;
                }

                if (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col5[rtgraph_col5.Count - 1];
                    if (nowDate <= lastItem.Date)
                        return;
                }
                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col6[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                    }
                    else
                        break;
                }

                if (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col6[rtgraph_col6.Count - 1];
                    if (nowDate <= lastItem.Date)
                        return;
                }

                if ((bit & 0x01) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = nowDate, Rate = value1 });
                if ((bit & 0x02) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = nowDate, Rate = value2 });
                if ((bit & 0x04) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = nowDate, Rate = value3 });
                if ((bit & 0x08) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = nowDate, Rate = value4 });
                if ((bit & 0x10) > 0)
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = nowDate, Rate = value5 });
                if ((bit & 0x20) > 0)
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = nowDate, Rate = value6 });
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Without a controller, shows an error and stops. Otherwise it passes register 244, the
        /// current status word recent_data[44] and mask 0x01 to SetupChangePowerValue. Register 244
        /// is recent_data index 44 plus 200, the same offset the other setting editors use.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Same pattern as the power button, with mask 0x02. That is the bit UpdateUI reads from
        /// data[92] for the forced-defrost image and the defrost countdown choice.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }       

        /// <summary>
        /// Resets the panel to blank. It empties the text fields, passes a zero value and zero mask
        /// to SetLEDForSystem for every warning and output LED, and resets both buttons. The graph
        /// collections, row heights and mode fields are left as they are.
        /// </summary>
        public override void InitializeUI()
        {            
            UpdateTextBlock(this.txtDefrostingTime, "");

            SetLEDForSystem(0, 0, this.imgWarnPump);
            SetLEDForSystem(0, 0, this.imgWarnComp1);
            SetLEDForSystem(0, 0, this.imgWarnComp2);
            SetLEDForSystem(0, 0, this.imgWarnLP1);
            SetLEDForSystem(0, 0, this.imgWarnLP2);
            SetLEDForSystem(0, 0, this.imgWarnHP1);
            SetLEDForSystem(0, 0, this.imgWarnHP2);
            SetLEDForSystem(0, 0, this.imgWarnOfs1);
            SetLEDForSystem(0, 0, this.imgWarnOfs2);
            SetLEDForSystem(0, 0, this.imgWarnOls1);
            SetLEDForSystem(0, 0, this.imgWarnOls2);
            SetLEDForSystem(0, 0, this.imgWarnInt1);
            SetLEDForSystem(0, 0, this.imgWarnInt2);
            SetLEDForSystem(0, 0, this.imgWarnWfs);
            SetLEDForSystem(0, 0, this.imgWarnReverse);
            SetLEDForSystem(0, 0, this.imgWarnHaron);
            SetLEDForSystem(0, 0, this.imgWarnLowTemper);
            SetLEDForSystem(0, 0, this.imgWarnHighTemper);
            SetLEDForSystem(0, 0, this.imgWarnSensor1);
            SetLEDForSystem(0, 0, this.imgWarnSensor2);
            SetLEDForSystem(0, 0, this.imgWarnSensor3);
            SetLEDForSystem(0, 0, this.imgWarnSensor4);
            SetLEDForSystem(0, 0, this.imgWarnSensor5);
            SetLEDForSystem(0, 0, this.imgWarnSensor6);
            SetLEDForSystem(0, 0, this.imgWarnSensor7);
            SetLEDForSystem(0, 0, this.imgWarnSensor8);
            SetLEDForSystem(0, 0, this.imgWarnLP1Unstable);
            SetLEDForSystem(0, 0, this.imgWarnLP2Unstable);
            SetLEDForSystem(0, 0, this.imgWarnDischargeOverTemper1);
            SetLEDForSystem(0, 0, this.imgWarnDischargeOverTemper2);

            SetLEDForSystem(0, 0, this.imgOutputPump);
            SetLEDForSystem(0, 0, this.imgOutputSV1);
            SetLEDForSystem(0, 0, this.imgOutputComp11);
            SetLEDForSystem(0, 0, this.imgOutputComp12);
            SetLEDForSystem(0, 0, this.imgOutputCR11);
            SetLEDForSystem(0, 0, this.imgOutputCR12);
            SetLEDForSystem(0, 0, this.imgOutputCR13);
            SetLEDForSystem(0, 0, this.imgOutputCR14);
            SetLEDForSystem(0, 0, this.imgOutputInjection1);
            SetLEDForSystem(0, 0, this.imgOutputSV2);
            SetLEDForSystem(0, 0, this.imgOutputComp21);
            SetLEDForSystem(0, 0, this.imgOutputComp22);
            SetLEDForSystem(0, 0, this.imgOutputCR21);
            SetLEDForSystem(0, 0, this.imgOutputCR22);
            SetLEDForSystem(0, 0, this.imgOutputCR23);
            SetLEDForSystem(0, 0, this.imgOutputCR24);
            SetLEDForSystem(0, 0, this.imgOutputInjection2);
            SetLEDForSystem(0, 0, this.imgOutput4way);
            SetLEDForSystem(0, 0, this.imgOutputDefrost);
            SetLEDForSystem(0, 0, this.imgOutputTotalUrgent);

            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");

            UpdateTextBlock(txtCurInnerTemper, "");
            UpdateTextBlock(txtCurOuterTemper, "");
            UpdateTextBlock(txtCurDischargeTemper1, "");
            UpdateTextBlock(txtCurDischargeTemper2, "");
            UpdateTextBlock(txtCurOutairTemper, "");
            UpdateTextBlock(txtCurDefrostTemper, "");

            UpdateTextBlock(txtSetupInnerTemper, "");
            UpdateTextBlock(txtSetupOuterTemper, "");
            UpdateTextBlock(txtSetupDischarge1Temper, "");
            UpdateTextBlock(txtSetupDischarge2Temper, "");
            UpdateTextBlock(txtSetupOuterAirTemper, "");
            UpdateTextBlock(txtSetupDefrostTemper, "");

            UpdateTextBlock(txtSetupInnerTemperCal, "");
            UpdateTextBlock(txtSetupOuterTemperCal, "");
            UpdateTextBlock(txtSetupDischarge1TemperCal, "");
            UpdateTextBlock(txtSetupDischarge2TemperCal, "");
            UpdateTextBlock(txtSetupOuterAirTemperCal, "");
            UpdateTextBlock(txtSetupDefrostTemperCal, "");

            UpdateTextBlock(txtSetupRunningMode, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetup1_50perRunning, "");
            UpdateTextBlock(txtSetup1_75perRunning, "");
            UpdateTextBlock(txtSetup1_100perRunning, "");
            UpdateTextBlock(txtSetup2_50perRunning, "");
            UpdateTextBlock(txtSetup2_75perRunning, "");
            UpdateTextBlock(txtSetup2_100perRunning, "");
            UpdateTextBlock(txtSetupReturnPowerCut, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCompRestart, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupPwTurnTime, "");
            UpdateTextBlock(txtSetupWarnPumptime, "");
            UpdateTextBlock(txtSetupWarnComptime, "");
            UpdateTextBlock(txtSetupWarnLptime, "");
            UpdateTextBlock(txtSetupWarnHptime, "");
            UpdateTextBlock(txtSetupWarnOfstime, "");
            UpdateTextBlock(txtSetupWarnOlstime, "");
            UpdateTextBlock(txtSetupWarnInttime, "");
            UpdateTextBlock(txtSetupWarnDefrosttime, "");
            UpdateTextBlock(txtSetupWarnWfstime, "");
            UpdateTextBlock(txtSetupWarnReversetime, "");
            UpdateTextBlock(txtSetupWarnHarontime, "");
            UpdateTextBlock(txtSetupWarnRemotetime, "");
            UpdateTextBlock(txtSetupWarnLowtemper, "");
            UpdateTextBlock(txtSetupWarnHightemper, "");
            UpdateTextBlock(txtSetupDefrostOutputType, "");
            UpdateTextBlock(this.txtSetupDefrostRunCondition, "");
            UpdateTextBlock(txtSetupDefrostStopCondition, "");
            UpdateTextBlock(txtSetupDefrostRunCycle, "");
            UpdateTextBlock(txtSetupDefrostRunTime, "");
            UpdateTextBlock(txtSetupDefrostStartTemper, "");
            UpdateTextBlock(txtSetupDefrostEndTemper, "");
            UpdateTextBlock(txtSetupDefrostPumpDelay, "");
            UpdateTextBlock(txtSetupDefrostingNCoolingDelay, "");

            UpdateTextBlock(txtSetupProductSel, "");
            UpdateTextBlock(txtSetupControlType, "");
            UpdateTextBlock(txtSetupPumpControl, "");
            UpdateTextBlock(txtSetupCompRunType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupControlTemper, "");
            UpdateTextBlock(txtSetup4Way, "");
            UpdateTextBlock(txtSetupAirSwtitchtime, "");

            UpdateTextBlock(txtSetupFreezeProtecRun, "");
            UpdateTextBlock(txtSetupFreezeProtectTemper, "");
            UpdateTextBlock(txtSetupFreezeProtectDeviation, "");
            UpdateTextBlock(txtSetupFreezeProtectRunTime, "");
            UpdateTextBlock(txtSetupFreezeProtectStopTime, "");

            UpdateTextBlock(txtSetupCompType, "");
            UpdateTextBlock(txtSetupCompStep, "");
            UpdateTextBlock(txtSetup50perRun, "");
            UpdateTextBlock(txtSetupStep1Minimum, "");
            UpdateTextBlock(txtSetupStep2Minimum, "");
            UpdateTextBlock(txtSetupStep3Minimum, "");
            UpdateTextBlock(txtSetupStep4Minimum, "");
            UpdateTextBlock(txtSetupCompStopTemper, "");
            UpdateTextBlock(txtSetupInjectionOutputTemper, "");
            UpdateTextBlock(txtSetupInjectionStopCal, "");

            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupTemperUpper, "");
            UpdateTextBlock(txtSetupTemperLower, "");

            SetImagePowerButton(this.imgPower, 0, 0);
            SetImageDefrostButton(this.imgForcedDefrosting, 0, 0);
        }

        /// <summary>
        /// Running mode editor: current value recent_data[172], register 372. Among the list
        /// editors shown, this is the only call that passes false as the fourth argument.
        /// </summary>
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("cooling"));
            lvi.Add(1, Res2Str("heating"));
            // Across the list and single-value editors in this class, recent_data index k is
            // paired with register k+200, and UpdateUI shows the same setting from data[2k+4]. For
            // this editor: recent_data[172], register 372, data[348].
            SetupControllerListValue("운전모드", controller.recent_data[172], 372, false, lvi);
        }

        /// <summary>
        /// Setpoint editor. recent_data[49] is the control type word (0 temperature), the same
        /// setting UpdateUI reads from data[102]. Registers 373 and 374 take the cooling and
        /// heating temperature setpoints, 375 and 376 the pressure ones. The 10 is passed where
        /// UpdateUI decodes tenths, and the limits are -50 to 150℃ or -1 to 35bar.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[49] == 0)
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 373, 10, "범위:-50.0℃ ~ 150.0℃", -50, 150);
                else if (RunningMode == RUNNINGMODE.HEATING)
                    SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 374, 10, "범위:-50.0℃ ~ 150.0℃", -50, 150);
            }
            else
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue("설정압력", this.txtSetupTemper.Text, "bar", 375, 10, "범위:-1.0bar ~ 35.0bar", -1, 35);
                else if (RunningMode == RUNNINGMODE.HEATING)
                    SetupControllerValue("설정압력", this.txtSetupTemper.Text, "bar", 376, 10, "범위:-1.0bar ~ 35.0bar", -1, 35);
            }
        }

        /// <summary>
        /// Step offset editor. Under both control types it writes register 377 for cooling and 378
        /// for heating, limits ±9.9; only the unit text differs. These registers match the step
        /// words UpdateUI reads at data[357..360].
        /// </summary>
        private void btnSetup1_50perRunning_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[49] == 0)
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue_Eng("[Data Setting] 1-50%", this.txtSetup1_50perRunning.Text, "℃", 377, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
                else
                    SetupControllerValue_Eng("[Data Setting] 1-50%", this.txtSetup1_50perRunning.Text, "℃", 378, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
            }
            else
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue_Eng("[Data Setting] 1-50%", this.txtSetup1_50perRunning.Text, "bar", 377, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
                else
                    SetupControllerValue_Eng("[Data Setting] 1-50%", this.txtSetup1_50perRunning.Text, "bar", 378, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
            }
        }

        /// <summary>
        /// 1-75% step: registers 379 (cooling) and 380 (heating).
        /// </summary>
        private void btnSetup1_75perRunning_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[49] == 0)
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue_Eng("[Data Setting] 1-75%", this.txtSetup1_75perRunning.Text, "℃", 379, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
                else
                    SetupControllerValue_Eng("[Data Setting] 1-75%", this.txtSetup1_75perRunning.Text, "℃", 380, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
            }
            else
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue_Eng("[Data Setting] 1-75%", this.txtSetup1_75perRunning.Text, "bar", 379, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
                else
                    SetupControllerValue_Eng("[Data Setting] 1-75%", this.txtSetup1_75perRunning.Text, "bar", 380, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
            }
        }

        /// <summary>
        /// 1-100% step: registers 381 (cooling) and 382 (heating).
        /// </summary>
        private void btnSetup1_100perRunning_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[49] == 0)
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue_Eng("[Data Setting] 1-100%", this.txtSetup1_100perRunning.Text, "℃", 381, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
                else
                    SetupControllerValue_Eng("[Data Setting] 1-100%", this.txtSetup1_100perRunning.Text, "℃", 382, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
            }
            else
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue_Eng("[Data Setting] 1-100%", this.txtSetup1_100perRunning.Text, "bar", 381, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
                else
                    SetupControllerValue_Eng("[Data Setting] 1-100%", this.txtSetup1_100perRunning.Text, "bar", 382, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
            }
        }

        /// <summary>
        /// 2-50% step: registers 383 (cooling) and 384 (heating).
        /// </summary>
        private void btnSetup2_50perRunning_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[49] == 0)
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue_Eng("[Data Setting] 2-50%", this.txtSetup2_50perRunning.Text, "℃", 383, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
                else
                    SetupControllerValue_Eng("[Data Setting] 2-50%", this.txtSetup2_50perRunning.Text, "℃", 384, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
            }
            else
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue_Eng("[Data Setting] 2-50%", this.txtSetup2_50perRunning.Text, "bar", 383, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
                else
                    SetupControllerValue_Eng("[Data Setting] 2-50%", this.txtSetup2_50perRunning.Text, "bar", 384, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
            }
        }

        /// <summary>
        /// 2-75% step: registers 385 (cooling) and 386 (heating).
        /// </summary>
        private void btnSetup2_75perRunning_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[49] == 0)
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue_Eng("[Data Setting] 2-75%", this.txtSetup2_75perRunning.Text, "℃", 385, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
                else
                    SetupControllerValue_Eng("[Data Setting] 2-75%", this.txtSetup2_75perRunning.Text, "℃", 386, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
            }
            else
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue_Eng("[Data Setting] 2-75%", this.txtSetup2_75perRunning.Text, "bar", 385, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
                else
                    SetupControllerValue_Eng("[Data Setting] 2-75%", this.txtSetup2_75perRunning.Text, "bar", 386, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
            }
        }

        /// <summary>
        /// 2-100% step: registers 387 (cooling) and 388 (heating).
        /// </summary>
        private void btnSetup2_100perRunning_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[49] == 0)
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue_Eng("[Data Setting] 2-100%", this.txtSetup2_100perRunning.Text, "℃", 387, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
                else
                    SetupControllerValue_Eng("[Data Setting] 2-100%", this.txtSetup2_100perRunning.Text, "℃", 388, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
            }
            else
            {
                if (RunningMode == RUNNINGMODE.COOLING)
                    SetupControllerValue_Eng("[Data Setting] 2-100%", this.txtSetup2_100perRunning.Text, "bar", 387, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
                else
                    SetupControllerValue_Eng("[Data Setting] 2-100%", this.txtSetup2_100perRunning.Text, "bar", 388, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
            }
        }    

        /// <summary>
        /// Use toggles for the six sensors, 0 unused or 1 used, on registers 320 to 325 with
        /// recent_data[120] to [125]. UpdateUI reads them back from data[244] to data[254], and
        /// they decide both the graph bits and the visibility of the last four rows.
        /// </summary>
        private void btnSetupInnerTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue("입구온도", controller.recent_data[120], 320, true, lvi);
        }

        private void btnSetupOuterTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue("출구온도", controller.recent_data[121], 321, true, lvi);
        }

        private void btnSetupDischarge1Temper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue("토출1온도", controller.recent_data[122], 322, true, lvi);
        }

        private void btnSetupDischarge2Temper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue("토출2온도", controller.recent_data[123], 323, true, lvi);
        }

        private void btnSetupOuterAirTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("oa_temper"), controller.recent_data[124], 324, true, lvi);
        }

        private void btnSetupDefrostTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("defrost_temper"), controller.recent_data[125], 325, true, lvi);
        }

        /// <summary>
        /// Calibration editors for the six sensors: registers 328 to 333, in tenths, within ±9.9℃.
        /// </summary>
        private void btnSetupInnerTemperCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("inlet_temper_cal"), this.txtSetupInnerTemperCal.Text, "℃", 328, 10, "범위:-9.9℃ ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupOuterTemperCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("출구온도보정", this.txtSetupOuterTemperCal.Text, "℃", 329, 10, "범위:-9.9℃ ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDischarge1TemperCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("토출1온도보정", this.txtSetupDischarge1TemperCal.Text, "℃", 330, 10, "범위:-9.9℃ ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDischarge2TemperCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("토출2온도보정", this.txtSetupDischarge2TemperCal.Text, "℃", 331, 10, "범위:-9.9℃ ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupOuterAirTemperCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("외기온도보정", this.txtSetupOuterAirTemperCal.Text, "℃", 332, 10, "범위:-9.9℃ ~ 9.9℃", -9.9, 9.9);

        }

        private void btnSetupDefrostTemperCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("제상도보정", this.txtSetupDefrostTemperCal.Text, "℃", 333, 10, "범위:-9.9℃ ~ 9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Delay editors in whole seconds (scale 1.0), 0 to 250, on registers 257 to 262. UpdateUI
        /// shows a stored 0 as unused.
        /// </summary>
        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("outage_recovery"), this.txtSetupReturnPowerCut.Text, Res2Str("sec"), 257, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("stop_delay"), this.txtSetupStopDelay.Text, Res2Str("sec"), 258, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("cooling_delay"), this.txtSetupCoolingDelay.Text, Res2Str("sec"), 259, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("콤프재가동", this.txtSetupCompRestart.Text, Res2Str("sec"), 260, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text, Res2Str("sec"), 261, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupPwTurnTime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("PW전환시간", this.txtSetupPwTurnTime.Text, Res2Str("sec"), 262, 1.0, "범위:0초 ~ 250초", 0, 250);
        }
        
        /// <summary>
        /// Alarm delay editors in seconds, 0 to 250, on registers 274 to 280 and 287 to 291.
        /// </summary>
        private void btnSetupWarnPumptime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("펌프경보", this.txtSetupWarnPumptime.Text, Res2Str("sec"), 274, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupWarnComptime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("alarm_comp"), this.txtSetupWarnComptime.Text, Res2Str("sec"), 275, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupWarnLptime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("lp_alarm"), this.txtSetupWarnLptime.Text, Res2Str("sec"), 276, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupWarnHptime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("hp_alarm"), this.txtSetupWarnHptime.Text, Res2Str("sec"), 277, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupWarnOfstime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("OFS경보", this.txtSetupWarnOfstime.Text, Res2Str("sec"), 278, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupWarnOlstime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("OLS경보", this.txtSetupWarnOlstime.Text, Res2Str("sec"), 279, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupWarnInttime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("int_alarm"), this.txtSetupWarnInttime.Text, Res2Str("sec"), 280, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        /// <summary>
        /// Both branches write the same register, 287; only the editor title follows
        /// DefrostRunningMode.
        /// </summary>
        private void btnSetupWarnDefrosttime_Click(object sender, RoutedEventArgs e)
        {
            if(DefrostRunningMode == DEFROSTRUNNINGMODE.DEFROSTINPUT)
                this.ParameterSetupControllerValue("제상감지", this.txtSetupWarnDefrosttime.Text, Res2Str("sec"), 287, 1.0, "범위:0초 ~ 250초", 0, 250);
            else
                this.ParameterSetupControllerValue("제상알람", this.txtSetupWarnDefrosttime.Text, Res2Str("sec"), 287, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupWarnWfstime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("물흐름감지", this.txtSetupWarnWfstime.Text, Res2Str("sec"), 288, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupWarnReversetime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("역상감지", this.txtSetupWarnReversetime.Text, Res2Str("sec"), 289, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupWarnHarontime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("하론감지", this.txtSetupWarnHarontime.Text, Res2Str("sec"), 290, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupWarnRemotetime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("리모트감지", this.txtSetupWarnRemotetime.Text, Res2Str("sec"), 291, 1.0, "범위:0초 ~ 250초", 0, 250);
        }

        /// <summary>
        /// Low and high temperature alarms: -501 is the value that stands for unused, on both the
        /// editor side and the UpdateUI side. The range is -50.0 to 80.0℃ in tenths.
        /// </summary>
        private void btnSetupWarnLowtemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), this.txtSetupWarnLowtemper.Text, "℃", 292, 10, "범위:-50.0℃ ~ 80.0℃", -50, 80, true, -501, Res2Str("unused"), controller.recent_data[92] == -501);
        }

        private void btnSetupWarnHightemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), this.txtSetupWarnHightemper.Text, "℃", 293, 10, "범위:-50.0℃ ~ 80.0℃", -50, 80, true, -501, Res2Str("unused"), controller.recent_data[93] == -501);
        }

        /// <summary>
        /// Count editor, 1 to 20, with 0 standing for unused, as UpdateUI shows it.
        /// </summary>
        private void btnSetupWarnLpUnstable_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), this.txtSetupWarnLpUnstable.Text, "회", 294, 1, "범위:1~20회", 1, 20, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        /// <summary>
        /// Defrost output type list, codes 0 to 3, on register 358 with recent_data[158].
        /// </summary>
        private void btnSetupDefrostOutputType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "제상사용안함");
            lvi.Add(1, Res2Str("air_blow"));
            lvi.Add(2, Res2Str("heater"));
            lvi.Add(3, "역사이클");
            SetupControllerListValue("제상출력조건", controller.recent_data[158], 358, true, lvi);
        }

        /// <summary>
        /// Defrost start condition list, codes 0 to 3. Code 3 is the one UpdateUI turns into
        /// DEFROSTINPUT.
        /// </summary>
        private void btnSetupDefrostRunCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("cycle"));
            lvi.Add(1, Res2Str("temper"));
            lvi.Add(2, "주기/온도");
            lvi.Add(3, "제상입력");
            SetupControllerListValue("제상운전조건", controller.recent_data[159], 359, true, lvi);
        }

        private void btnSetupDefrostStopCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "시간");
            lvi.Add(1, Res2Str("temper"));
            lvi.Add(2, "시간/온도");
            SetupControllerListValue("제상정지조건", controller.recent_data[160], 360, true, lvi);
        }

        /// <summary>
        /// Defrost cycle of 1 to 24 hours and defrost time of 1 to 60 minutes, both stored as whole
        /// units.
        /// </summary>
        private void btnSetupDefrostRunCycle_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_cycle"), this.txtSetupDefrostRunCycle.Text, Res2Str("hours"), 361, 1.0, "범위:1시간 ~ 24시간", 1, 24);
        }

        private void btnSetupDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostRunTime.Text, Res2Str("minute"), 362, 1.0, "범위:1분 ~ 60분", 1, 60);
        }

        /// <summary>
        /// Defrost start and end temperatures in tenths, -50 to 150℃, on registers 363 and 364.
        /// </summary>
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("제상시작온도", this.txtSetupDefrostStartTemper.Text, "℃", 363, 10, "범위:-50.0 ~ 150℃", -50, 150);
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("제상마감온도", this.txtSetupDefrostEndTemper.Text, "℃", 364, 10, "범위:-50.0 ~ 150℃", -50, 150);
        }

        /// <summary>
        /// Post-defrost delays of 1 to 250 seconds, with 0 standing for unused.
        /// </summary>
        private void btnSetupDefrostPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("제상 후 펌프지연", this.txtSetupDefrostPumpDelay.Text, Res2Str("sec"), 365, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[165] == 0);
        }

        private void btnSetupDefrostingNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), this.txtSetupDefrostingNCoolingDelay.Text, Res2Str("sec"), 366, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[166] == 0);
        }

        /// <summary>
        /// Edits the weekly defrost schedule. It fills a ScheduleWndForHVAC from recent_data and
        /// remembers the starting values. After OK it sends one write frame for each item that
        /// changed, unless the controller is running. Frames go out in a fixed order: master
        /// enable, the seven start times, the seven end times, then the seven day flags.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC scheduleWnd = new ScheduleWndForHVAC();
            bool bChanged = false;
            // Snapshot of what the dialog opened with. bOldUsedValues[0] is the master enable and
            // [1] to [7] are Sunday to Saturday; the time arrays run from Sunday at 0 to Saturday
            // at 6. Only items that differ from this snapshot after OK are sent.
            bool[] bOldUsedValues = new bool[8];
            int[] oldStartTimes = new int[7];
            int[] oldEndTimes = new int[7];

            // Sources: recent_data[95] is the master enable, [97] to [103] the start times, [104]
            // to [110] the end times and [111] to [117] the day flags. Stored times are used
            // directly as combo box indices.
            if (controller.recent_data[95] > 0)
            {
                scheduleWnd.chkUseSchedule.IsChecked = true;
                bOldUsedValues[0] = true;
            }
            if (controller.recent_data[111] > 0)
            {
                scheduleWnd.chkSundayUse.IsChecked = true;
                bOldUsedValues[1] = true;
            }
            scheduleWnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[97];
            scheduleWnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[104];
            oldStartTimes[0] = scheduleWnd.cmbSundayStartTime.SelectedIndex;
            oldEndTimes[0] = scheduleWnd.cmbSundayEndTime.SelectedIndex;
            if (controller.recent_data[112] > 0)
            {
                scheduleWnd.chkMondayUse.IsChecked = true;
                bOldUsedValues[2] = true;
            }
            scheduleWnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[98];
            scheduleWnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[105];
            oldStartTimes[1] = scheduleWnd.cmbMondayStartTime.SelectedIndex;
            oldEndTimes[1] = scheduleWnd.cmbMondayEndTime.SelectedIndex;
            if (controller.recent_data[113] > 0)
            {
                scheduleWnd.chkTuesdayUse.IsChecked = true;
                bOldUsedValues[3] = true;
            }
            scheduleWnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[99];
            scheduleWnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[106];
            oldStartTimes[2] = scheduleWnd.cmbTuesdayStartTime.SelectedIndex;
            oldEndTimes[2] = scheduleWnd.cmbTuesdayEndTime.SelectedIndex;
            if (controller.recent_data[114] > 0)
            {
                scheduleWnd.chkWednsdayUse.IsChecked = true;
                bOldUsedValues[4] = true;
            }
            scheduleWnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[100];
            scheduleWnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[107];
            oldStartTimes[3] = scheduleWnd.cmbWednsdayStartTime.SelectedIndex;
            oldEndTimes[3] = scheduleWnd.cmbWednsdayEndTime.SelectedIndex;
            if (controller.recent_data[115] > 0)
            {
                scheduleWnd.chkThursdayUse.IsChecked = true;
                bOldUsedValues[5] = true;
            }
            scheduleWnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[101];
            scheduleWnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[108];
            oldStartTimes[4] = scheduleWnd.cmbThursdayStartTime.SelectedIndex;
            oldEndTimes[4] = scheduleWnd.cmbThursdayEndTime.SelectedIndex;
            if (controller.recent_data[116] > 0)
            {
                scheduleWnd.chkFridayUse.IsChecked = true;
                bOldUsedValues[6] = true;
            }
            scheduleWnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[102];
            scheduleWnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[109];
            oldStartTimes[5] = scheduleWnd.cmbFridayStartTime.SelectedIndex;
            oldEndTimes[5] = scheduleWnd.cmbFridayEndTime.SelectedIndex;
            if (controller.recent_data[117] > 0)
            {
                scheduleWnd.chkSaturdayUse.IsChecked = true;
                bOldUsedValues[7] = true;
            }
            scheduleWnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[103];
            scheduleWnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[110];
            oldStartTimes[6] = scheduleWnd.cmbSaturdayStartTime.SelectedIndex;
            oldEndTimes[6] = scheduleWnd.cmbSaturdayEndTime.SelectedIndex;
            
            // Only OK leads to sending; cancelling the dialog changes nothing.
            if ((bool)scheduleWnd.ShowDialog())
            {
                // The running check happens after the dialog closes. If bit 0x01 of the status
                // word is set, the user is told changes are not allowed and every edit made in the
                // dialog is dropped.
                int controllerStatus = controller.recent_data[44];
                bool bRunning = (controllerStatus & 0x01) > 0 ? true : false;
                
                if (bRunning == true)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                // regValue and regAddr are reused for each frame. orderCmd and orderText are
                // passed only with the first frame actually sent, tracked through bChanged; later
                // frames use the two-argument overload.
                UInt16 regValue = 0;
                UInt16 regAddr = 0;
                byte[] sendDataBytes = new byte[8];
                UInt16 orderCmd = 317;
                string orderText = Res2Str("changed_schedule");

                // Frame layout: [0] controller ID, [1] function code 6, [2..3] register high then
                // low, [4..5] value high then low, [6..7] CRC. BitConverter gives little-endian
                // bytes on a little-endian host, so index 1 is the high byte: register 297
                // (0x0129) goes out as 0x01, 0x29.
                if (bOldUsedValues[0] != (bool)scheduleWnd.chkUseSchedule.IsChecked)
                {
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 295;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    sendDataBytes[4] = 0;
                    // The master enable is a single 0 or 1 in the low value byte; the high value
                    // byte stays 0.
                    sendDataBytes[5] = (byte)((bool)scheduleWnd.chkUseSchedule.IsChecked ? 0x01 : 0x00);

                    // The CRC is computed over bytes 0 to 5 only. Its high byte goes into [6] and
                    // its low byte into [7], using the same index-1-then-0 order as the other
                    // fields.
                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];

                    SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                // Start times go to registers 297 (Sunday) through 303 (Saturday), each as the
                // combo index in a 16-bit value. As with the other settings, each register is its
                // recent_data index plus 200.
                if (oldStartTimes[0] != scheduleWnd.cmbSundayStartTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 297;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbSundayStartTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    // If an earlier frame in this dialog already carried the order code and text,
                    // this frame is sent without them.
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (oldStartTimes[1] != scheduleWnd.cmbMondayStartTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 298;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbMondayStartTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (oldStartTimes[2] != scheduleWnd.cmbTuesdayStartTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 299;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbTuesdayStartTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (oldStartTimes[3] != scheduleWnd.cmbWednsdayStartTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 300;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbWednsdayStartTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (oldStartTimes[4] != scheduleWnd.cmbThursdayStartTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 301;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbThursdayStartTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (oldStartTimes[5] != scheduleWnd.cmbFridayStartTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 302;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbFridayStartTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (oldStartTimes[6] != scheduleWnd.cmbSaturdayStartTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 303;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbSaturdayStartTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                // End times go to registers 304 (Sunday) through 310 (Saturday).
                if (oldEndTimes[0] != scheduleWnd.cmbSundayEndTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 304;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbSundayEndTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (oldEndTimes[1] != scheduleWnd.cmbMondayEndTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 305;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbMondayEndTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (oldEndTimes[2] != scheduleWnd.cmbTuesdayEndTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 306;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbTuesdayEndTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (oldEndTimes[3] != scheduleWnd.cmbWednsdayEndTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 307;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbWednsdayEndTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (oldEndTimes[4] != scheduleWnd.cmbThursdayEndTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 308;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbThursdayEndTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (oldEndTimes[5] != scheduleWnd.cmbFridayEndTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 309;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbFridayEndTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (oldEndTimes[6] != scheduleWnd.cmbSaturdayEndTime.SelectedIndex)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 310;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)scheduleWnd.cmbSaturdayEndTime.SelectedIndex;
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                // Day enable flags go to registers 311 (Sunday) through 317 (Saturday): value 1
                // when checked and 0 when not.
                if (bOldUsedValues[1] != (bool)scheduleWnd.chkSundayUse.IsChecked)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 311;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)((bool)scheduleWnd.chkSundayUse.IsChecked ? 0x01 : 0x00);
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (bOldUsedValues[2] != (bool)scheduleWnd.chkMondayUse.IsChecked)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 312;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)((bool)scheduleWnd.chkMondayUse.IsChecked ? 0x01 : 0x00);
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];
                    
                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (bOldUsedValues[3] != (bool)scheduleWnd.chkTuesdayUse.IsChecked)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 313;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)((bool)scheduleWnd.chkTuesdayUse.IsChecked ? 0x01 : 0x00);
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];
                    
                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (bOldUsedValues[4] != (bool)scheduleWnd.chkWednsdayUse.IsChecked)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 314;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)((bool)scheduleWnd.chkWednsdayUse.IsChecked ? 0x01 : 0x00);
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];
                    
                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (bOldUsedValues[5] != (bool)scheduleWnd.chkThursdayUse.IsChecked)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 315;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)((bool)scheduleWnd.chkThursdayUse.IsChecked ? 0x01 : 0x00);
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];
                    
                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (bOldUsedValues[6] != (bool)scheduleWnd.chkFridayUse.IsChecked)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 316;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)((bool)scheduleWnd.chkFridayUse.IsChecked ? 0x01 : 0x00);
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];

                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
                if (bOldUsedValues[7] != (bool)scheduleWnd.chkSaturdayUse.IsChecked)
                {
                    sendDataBytes = new byte[8];
                    sendDataBytes[0] = controller.ID;
                    sendDataBytes[1] = 6;
                    regAddr = 317;
                    byte[] regAddrByte = BitConverter.GetBytes(regAddr);
                    sendDataBytes[2] = regAddrByte[1];
                    sendDataBytes[3] = regAddrByte[0];
                    regValue = (UInt16)((bool)scheduleWnd.chkSaturdayUse.IsChecked ? 0x01 : 0x00);
                    regAddrByte = BitConverter.GetBytes(regValue);
                    sendDataBytes[4] = regAddrByte[1];
                    sendDataBytes[5] = regAddrByte[0];
                    
                    UInt16 crcValue = CRC.GetCRC16(sendDataBytes, 6);
                    regAddrByte = BitConverter.GetBytes(crcValue);
                    sendDataBytes[6] = regAddrByte[1];
                    sendDataBytes[7] = regAddrByte[0];
                    if (bChanged)
                        SetCommandForController(sendDataBytes, sendDataBytes.Length);
                    else
                        SetCommandForController(sendDataBytes, sendDataBytes.Length, orderCmd, orderText);
                    bChanged = true;
                }
            }
        }

        /// <summary>
        /// Product type list, codes 0 to 2, on register 248. UpdateUI reads the result from
        /// data[100] and UpdateUIControlCall relabels controls from it.
        /// </summary>
        private void btnSetupProductSel_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "히트펌프");
            lvi.Add(1, "칠러");
            lvi.Add(2, "유니트쿨러");
            SetupControllerListValue("제품선택", controller.recent_data[48], 248, true, lvi);
        }

        /// <summary>
        /// Control type on register 249. The setpoint and step editors read this choice back from
        /// recent_data[49] to pick units and registers.
        /// </summary>
        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("temper"));
            lvi.Add(1, "압력");
            SetupControllerListValue("제어방식", controller.recent_data[49], 249, true, lvi);
        }

        private void btnSetupPumpControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("manual"));
            lvi.Add(1, Res2Str("auto"));
            SetupControllerListValue("펌프운전", controller.recent_data[50], 250, true, lvi);
        }

        private void btnSetupCompRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "Y-D");
            lvi.Add(1, "Part wine");
            SetupControllerListValue("콤프운전방식", controller.recent_data[51], 251, true, lvi);
        }

        /// <summary>
        /// The cooling step list offers only codes 1 and 2, the same two codes UpdateUI has text
        /// for.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[52], 252, true, lvi);
        }

        /// <summary>
        /// Choosing inlet or outlet here also decides which of the two current-value rows UpdateUI
        /// shows.
        /// </summary>
        private void btnSetupControlTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("inlet_temper"));
            lvi.Add(1, Res2Str("outlet_temper"));
            SetupControllerListValue("제어온도설정", controller.recent_data[54], 254, true, lvi);
        }

        private void btnSetup4Way_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("cooling"));
            lvi.Add(1, Res2Str("heating"));
            SetupControllerListValue("4WAY출력", controller.recent_data[55], 255, true, lvi);
        }

        /// <summary>
        /// Switch time in seconds, 0 to 250, on register 256. UpdateUI shows this setting without
        /// an unused state.
        /// </summary>
        private void btnSetupAirSwitchtime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("냉난방전환시간", this.txtSetupAirSwtitchtime.Text, Res2Str("sec"), 256, 1.0, "범위:0.0초 ~ 250초", 0, 250);
        }

        private void btnSetupFreezeProtectRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, "상시");
            lvi.Add(2, "운전시");
            SetupControllerListValue("동파방지운전", controller.recent_data[167], 367, true, lvi);
        }

        /// <summary>
        /// Freeze protection setpoint in tenths, -10.0 to 10.0℃. That range fits the single signed
        /// byte UpdateUI reads from data[340].
        /// </summary>
        private void btnSetupFreezeProtectTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("set_temp"), this.txtSetupFreezeProtectTemper.Text, "℃", 368, 10, "범위: -10.0℃ ~ 10.0℃", -10, 10);
        }

        private void btnSetupFreezeProtectDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Freeze deviation in tenths, 0.1 to 10.0℃, also shown from a single signed byte.
            this.ParameterSetupControllerValue("동파편차", this.txtSetupFreezeProtectDeviation.Text, "℃", 369, 10, "범위: 0.1℃ ~ 10.0℃", 0.1, 10);
        }

        /// <summary>
        /// Freeze protection run and stop times of 1 to 90 minutes, with 0 standing for unused.
        /// </summary>
        private void btnSetupFreezeProtectRunTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("운전시간", this.txtSetupFreezeProtectRunTime.Text, Res2Str("minute"), 370, 1, "범위:1~90분", 1, 90, true, 0, Res2Str("unused"), controller.recent_data[170] == 0);
        }

        private void btnSetupFreezeProtectStopTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("정지시간", this.txtSetupFreezeProtectStopTime.Text, Res2Str("minute"), 371, 1, "범위:1~90분", 1, 90, true, 0, Res2Str("unused"), controller.recent_data[171] == 0);
        }
                
        /// <summary>
        /// Compressor type codes 0 to 2 on register 263; the step mode list that follows uses
        /// register 264.
        /// </summary>
        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "CSH타입");
            lvi.Add(1, "HSN64타입");
            lvi.Add(2, "HSN74타입");
            SetupControllerListValue("콤프레샤종류", controller.recent_data[63], 263, true, lvi);
        }

        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "3단계");
            lvi.Add(1, "1단계");
            SetupControllerListValue("단계운전방식", controller.recent_data[64], 264, true, lvi);
        }

        /// <summary>
        /// 50% run time of 1 to 240 minutes with 0 for unused. The step minimum editors below use
        /// the same limits in seconds on registers 266 to 269.
        /// </summary>
        private void btnSetup50perRun_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("50%운전", this.txtSetup50perRun.Text, Res2Str("minute"), 265, 1, "범위:1~240분", 1, 240, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        private void btnSetupStep1Minimum_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("스텝1최소운전", this.txtSetupStep1Minimum.Text, Res2Str("sec"), 266, 1, "범위:1~240초", 1, 240, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        private void btnSetupStep2Minimum_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("스텝2최소운전", this.txtSetupStep2Minimum.Text, Res2Str("sec"), 267, 1, "범위:1~240초", 1, 240, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        private void btnSetupStep3Minimum_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("스텝3최소운전", this.txtSetupStep3Minimum.Text, Res2Str("sec"), 268, 1, "범위:1~240초", 1, 240, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        private void btnSetupStep4Minimum_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("스텝4최소운전", this.txtSetupStep4Minimum.Text, Res2Str("sec"), 269, 1, "범위:1~240초", 1, 240, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        /// <summary>
        /// Raw 9 stands for unused and the range is 1.0 to 150.0℃ in tenths. UpdateUI shows any
        /// word of 9 or less as unused, so a stored 9 reads back as unused.
        /// </summary>
        private void btnSetupCompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("콤프정지온도", this.txtSetupCompStopTemper.Text, "℃", 271, 10, "범위:1.0~150.0℃", 1.0, 150.0, true, 9, Res2Str("unused"), controller.recent_data[71] == 9);
        }

        private void btnSetupInjectionOutputTemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("인젝션출력온도", this.txtSetupInjectionOutputTemper.Text, "℃", 272, 10, "범위:1.0~150.0℃", 1.0, 150.0, true, 9, Res2Str("unused"), controller.recent_data[72] == 9);
        }

        /// <summary>
        /// Injection stop deviation in tenths, 0.1 to 9.9℃, on register 273.
        /// </summary>
        private void btnSetupInjectionStopCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("인젝션정지편차", this.txtSetupInjectionStopCal.Text, "℃", 273, 10, "범위:0.1℃ ~ 9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// Which sensor's value the first analog output records, codes 0 to 5 on register 344; the
        /// second output uses register 345.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "입구온도레코드");
            lvi.Add(1, "출구온도레코드");
            lvi.Add(2, "토출온도레코드");
            lvi.Add(3, "토출2온도레코드");
            lvi.Add(4, "외기온도레코드");
            lvi.Add(5, "제상온도레코드");
            SetupControllerListValue("AO1출력", controller.recent_data[144], 344, true, lvi);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "입구온도레코드");
            lvi.Add(1, "출구온도레코드");
            lvi.Add(2, "토출온도레코드");
            lvi.Add(3, "토출2온도레코드");
            lvi.Add(4, "외기온도레코드");
            lvi.Add(5, "제상온도레코드");
            SetupControllerListValue("AO2출력", controller.recent_data[145], 345, true, lvi);
        }

        /// <summary>
        /// Analog output calibration in whole percent (scale 1), -100 to 100, on registers 346 and
        /// 347. UpdateUI shows the raw word unscaled.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("ao1_cal"), this.txtSetupAO1Cal.Text, "%", 346, 1, "범위:-100% ~ 100%", -100, 100);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("ao2_cal"), this.txtSetupAO2Cal.Text, "%", 347, 1, "범위:-100% ~ 100%", -100, 100);
        }

        /// <summary>
        /// Lower and upper temperature limits on registers 356 and 357, -50 to 150℃ in tenths.
        /// </summary>
        private void btnSetupTemperLower_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("온도하한", this.txtSetupTemperLower.Text, "℃", 356, 10, "범위:-50℃ ~ 150℃", -50, 150);
        }

        private void btnSetupTemperUpper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("온도상한", this.txtSetupTemperUpper.Text, "℃", 357, 10, "범위:-50℃ ~ 150℃", -50, 150);
        }
    }
}
