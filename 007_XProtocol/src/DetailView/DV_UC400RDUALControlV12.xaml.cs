/*
 * Runs a WPF detail panel for a two-unit refrigeration controller. UpdateUI takes each received
 * data frame and reads 16-bit setup and measurement words by address, plus single status bytes. It
 * turns them into text, LED images, per-unit equipment animations and a layout that follows the
 * compressor control mode at address 215. It then passes four measured values to
 * UpdateRealtimeGraph, which queues UpdateRealtimeGraphCall on the plotter's dispatcher to trim
 * and extend four time-series collections and rebuild the chart's line graphs. Click handlers send
 * edits the other way, opening base-class setup dialogs that each write one address, mostly
 * alongside the current value from controller.recent_data; InitializeComponent must run before
 * Init, which uses XAML-created elements, and InitializeUI blanks every indicator and text block.
 */
using Facilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Microsoft.Research.DynamicDataDisplay.DataSources;           // EnumerableDataSource 을 위한...
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay;

namespace XProtocol.DetailView
{
    #region DetailControl - DV_IndividualRealtimeGraph

    /// <summary>
    /// [요구사항 : RAE-500 TP801 타입 요청사항] Individual Control 용 DetailView.
    /// </summary>
    /// 
    public partial class DV_UC400RDUALControlV12 : BaseDetailView
    {
        // 고속출력 그래프 데이터 핸들러
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// These four time series are shared by Init, CreateRealtimeGraphDataSource and
        /// UpdateRealtimeGraphCall. Each sample appends one item with the same Date to every
        /// collection, in the order unit-1 temperature, unit-2 temperature, average sensor value
        /// and humidity. Old items are dropped from the front, so every list stays sorted by time.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        /// <summary>
        /// The signature matches UpdateRealtimeGraphCall, so UpdateRealtimeGraph can queue it
        /// through Dispatcher.BeginInvoke with the five values as separate arguments. The last
        /// argument carries the mode byte that picks which lines are drawn.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, int bIndividual);
        /// <summary>
        /// Line colours are indexed 0 to 3. UpdateRealtimeGraphCall pairs index 0 with unit-1
        /// temperature, 1 with unit-2 temperature, 2 with the average and 3 with humidity, so
        /// reordering this array recolours both the chart and its legend.
        /// </summary>
        private Color[] rt_colors = new Color[4];       // 그래프 라인 컬러 배열

        /// <summary>
        /// 생성자
        /// </summary>
        public DV_UC400RDUALControlV12()
        {
            // InitializeComponent builds the XAML tree first, because Init works on
            // realtimePlotter, ani1 and ani2, which exist only after that.
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// 생성자 - 제어 팝업창에서 적용
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="controllerName"></param>
        public DV_UC400RDUALControlV12(Common.Controller ctrl, string controllerName)
        {
            // This is the same XAML build as the default constructor; this overload also receives
            // a controller and its display name.
            InitializeComponent();

            // Shows the caller-supplied controller name in the header before any data arrives.
            UpdateTextBlock(this.txtDetailController, controllerName);

            // The controller is stored before Init so the click handlers, which read
            // controller.recent_data and controller.ProtocolKey, have a controller to query.
            this.controller = ctrl;

            // Init runs last here, after the controller is stored.
            Init();
        }

        /// <summary>
        /// Both constructors call this once. A second call would add another set of line graphs on
        /// top of the first, because AddLineGraph adds plotter children.
        /// </summary>
        private void Init()
        {
            // Fills the four line colours with fixed RGB values that later AddLineGraph calls read
            // by index.
            this.rt_colors = new Color[4];
            this.rt_colors[0] = Color.FromRgb(0xFF, 0xA1, 0x00);            // 주황
            this.rt_colors[1] = Color.FromRgb(0x4B, 0xFA, 0x06);            // 비비드 그린
            this.rt_colors[2] = Color.FromRgb(0xFF, 0x03, 0xC7);            // 비비드 핑크
            this.rt_colors[3] = Color.FromRgb(0xA7, 0x96, 0xFF);            // 퍼플

            // Starts with fresh, empty collections, so the chart draws no points until the first
            // UpdateRealtimeGraphCall adds one.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // Registers the starting line graphs, each 2 wide with a localized legend name.
            // UpdateRealtimeGraphCall removes every LineGraph child and adds its own set on each
            // sample it accepts, so these lines show only until the first sample.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("unit1_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("unit2_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[2], 2, Res2Str("average_sensor_value"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[3], 2, Res2Str("humi"));
            // Moves the legend to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // Hides the door element in both unit animations from the start. No later step in this
            // class turns it back on.
            UpdateAnimation(ani1, "ShowDoor", false);
            UpdateAnimation(ani2, "ShowDoor", false);
        }

        /// <summary>
        /// 데이터원본
        /// </summary>
        /// <param name="rates"></param>
        /// <returns></returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Builds a chart source over one series. It is called once per line graph in Init and
            // again each time UpdateRealtimeGraphCall rebuilds the lines, so each line gets its
            // own source object over a shared collection.
            EnumerableDataSource<RealtimeGraphItem> ratesSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the sample time converted to the date axis's numeric scale, so points line up
            // with the time labels. Y is the stored value as is; for example, Rate 23.5 plots at
            // 23.5.
            ratesSource.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ratesSource.SetYMapping(ci => ci.Rate);

            return ratesSource;
        }

        #region Overriding
        /// <summary>
        /// Controller 의 Data 복사 
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(Byte[] data)
        {
            // A null or empty frame returns before any display is touched, so the previous values
            // stay on screen.
            if (data == null) return;
            if (data.Length == 0) return;

            Byte[] tmp = new Byte[2];
            Int16 dataTemp;
            UInt16 dataUInt16;
            // The four graph values start at 0. sensor_avg changes only when the control mode at
            // address 215 is 3, so in other modes the average series receives zeros.
            double sensor_value1 = 0;
            double sensor_value2 = 0;
            double sensor_avg = 0;
            double sensor_humi = 0;
            string stringValue = string.Empty;

            // Setup temperatures are signed tenths of a degree. A raw word of 235 becomes 23.5 and
            // prints as "23.5℃", and -45 prints as "-4.5℃"; F1 always keeps one decimal.
            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupTemper1, stringValue);

            // The unit-2 set point at 201 uses the same tenths scaling, as do the cooling
            // deviations at 202 and 203 that follow.
            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupTemper2, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupCoolingDev1, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupCoolingDev2, stringValue);

            // The humidity set point and deviation use the same tenths scaling with a percent
            // sign, so 650 shows as "65.0%".
            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 204);
            stringValue = string.Format("{0:F1}%", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupHumi, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            stringValue = string.Format("{0:F1}%", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupHumiDev, stringValue);

            // Delay words are unsigned seconds where 0 means the feature is off. 0 shows the
            // localized "unused" text, and 30 shows "30" followed by the localized seconds unit.
            // The same pattern repeats for 207 to 209 and later for the alarm delays and
            // post-defrost delays.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 206);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupPowerReturn, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 207);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupStopDelay, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupCoolingDelay, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupCompDelay, stringValue);

            // Pump-down shows the literal "LP" for 0 instead of "unused"; any other value is a
            // delay in seconds. This matches the "LP" special value that btnSetupPumpDown_Click
            // offers.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 210);
            if (dataUInt16 == 0) stringValue = "LP";
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupPumpDown, stringValue);

            // Air-blow type is a code: 0 is manual, 1 is auto and 2 is switching, the same codes
            // btnSetupAirblowType_Click lists.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
            if (dataUInt16 == 0) stringValue = Res2Str("manual");
            else if (dataUInt16 == 1) stringValue = Res2Str("auto");
            else if (dataUInt16 == 2) stringValue = Res2Str("switching");
            UpdateTextBlock(this.txtSetupAirblowType, stringValue);

            // Fan switching run and stop times are raw minute counts with no "unused" case, so 15
            // shows as "15" plus the minute unit.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            stringValue = dataUInt16.ToString() + Res2Str("minute");
            UpdateTextBlock(this.txtSetupFanSwitchingRun, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            stringValue = dataUInt16.ToString() + Res2Str("minute");
            UpdateTextBlock(this.txtSetupFanSwitchingStop, stringValue);

            // Address 215 holds the compressor control mode and decides the layout. Codes 4 and 3
            // show the second unit's setup buttons and retitle the unit-1 fields. Any other code
            // hides those buttons and uses the generic titles. The same code list appears in
            // btnSetupComp_Click.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            if (dataUInt16 == 4)
            {
                // In mode 4 the second-unit buttons appear, rdTemper2 opens to 45 pixels and
                // rdTemper3 stays collapsed at 0.
                stringValue = Res2Str("indivisual_control");
                ShowControl(this.btnSetupTemper2, true);
                ShowControl(this.btnSetupCoolingDev2, true);
                ShowControl(this.btnSetupHeatingDev2, true);
                ShowControl(this.btnSetupAlarmHighTemper2, true);
                ShowControl(this.btnSetupAlarmLowTemper2, true);
                ShowControl(this.btnSetupAlarmHighTemperDelay2, true);
                ShowControl(this.btnSetupAlarmLowTemperDelay2, true);

                UpdateTextBlock(this.txtCurTemperTitle, Res2Str("unit1_temper"));
                UpdateTextBlock(this.txtSetupTemper1Title, Res2Str("setup_eqp1_temper"));
                UpdateTextBlock(this.txtSetupCoolingDev1Title, Res2Str("setup_eqp1_cooling_dev"));
                UpdateTextBlock(this.txtSetupHeatingDev1Title, Res2Str("setup_eqp1_heating_dev"));
                UpdateTextBlock(this.txtSetupAlarmLowTemper1Title, Res2Str("unit1_low_temp"));
                UpdateTextBlock(this.txtSetupAlarmHighTemper1Title, Res2Str("unit1_high_temp"));
                UpdateTextBlock(this.txtSetupAlarmLowTemperDelay1Title, Res2Str("setup_eqp1_low_temper_delay"));
                UpdateTextBlock(this.txtSetupAlarmHighTemperDelay1Title, Res2Str("setup_eqp1_high_temper_delay"));
                // Row heights are set in pixels on every frame, so a mode change on the controller
                // reshapes the panel on the next frame with no other trigger.
                SetRowDefinitionHeight(this.rdTemper2, 45, GridUnitType.Pixel);
                SetRowDefinitionHeight(this.rdTemper3, 0, GridUnitType.Pixel);
            }
            else if (dataUInt16 == 3)
            {
                // Mode 3 shows the same button set as mode 4, but opens both rdTemper2 and
                // rdTemper3 to 45 pixels so the extra row is visible too.
                stringValue = Res2Str("average_control");
                ShowControl(this.btnSetupTemper2, true);
                ShowControl(this.btnSetupCoolingDev2, true);
                ShowControl(this.btnSetupHeatingDev2, true);
                ShowControl(this.btnSetupAlarmHighTemper2, true);
                ShowControl(this.btnSetupAlarmLowTemper2, true);
                ShowControl(this.btnSetupAlarmHighTemperDelay2, true);
                ShowControl(this.btnSetupAlarmLowTemperDelay2, true);

                UpdateTextBlock(this.txtCurTemperTitle, Res2Str("average_sensor_value"));
                UpdateTextBlock(this.txtCurTemperTitle, Res2Str("unit1_temper"));
                UpdateTextBlock(this.txtSetupTemper1Title, Res2Str("setup_eqp1_temper"));
                UpdateTextBlock(this.txtSetupCoolingDev1Title, Res2Str("setup_eqp1_cooling_dev"));
                UpdateTextBlock(this.txtSetupHeatingDev1Title, Res2Str("setup_eqp1_heating_dev"));
                UpdateTextBlock(this.txtSetupAlarmLowTemper1Title, Res2Str("unit1_low_temp"));
                UpdateTextBlock(this.txtSetupAlarmHighTemper1Title, Res2Str("unit1_high_temp"));
                UpdateTextBlock(this.txtSetupAlarmLowTemperDelay1Title, Res2Str("setup_eqp1_low_temper_delay"));
                UpdateTextBlock(this.txtSetupAlarmHighTemperDelay1Title, Res2Str("setup_eqp1_high_temper_delay"));
                SetRowDefinitionHeight(this.rdTemper2, 45, GridUnitType.Pixel);
                SetRowDefinitionHeight(this.rdTemper3, 45, GridUnitType.Pixel);
            }
            else
            {
                // Every other mode hides all second-unit setup buttons and collapses both extra
                // rows to 0 pixels, so only one temperature block remains.
                ShowControl(this.btnSetupTemper2, false);
                ShowControl(this.btnSetupCoolingDev2, false);
                ShowControl(this.btnSetupHeatingDev2, false);
                ShowControl(this.btnSetupAlarmHighTemper2, false);
                ShowControl(this.btnSetupAlarmLowTemper2, false);
                ShowControl(this.btnSetupAlarmHighTemperDelay2, false);
                ShowControl(this.btnSetupAlarmLowTemperDelay2, false);

                UpdateTextBlock(this.txtCurTemperTitle, Res2Str("temper"));
                UpdateTextBlock(this.txtSetupTemper1Title, Res2Str("set_temp"));
                UpdateTextBlock(this.txtSetupCoolingDev1Title, Res2Str("cooling_dev"));
                UpdateTextBlock(this.txtSetupHeatingDev1Title, Res2Str("heating_dev"));
                UpdateTextBlock(this.txtSetupAlarmLowTemper1Title, Res2Str("low_temper"));
                UpdateTextBlock(this.txtSetupAlarmHighTemper1Title, Res2Str("high_temper"));
                UpdateTextBlock(this.txtSetupAlarmLowTemperDelay1Title, Res2Str("low_temper_delay"));
                UpdateTextBlock(this.txtSetupAlarmHighTemperDelay1Title, Res2Str("high_temper_delay"));
                SetRowDefinitionHeight(this.rdTemper2, 0, GridUnitType.Pixel);
                SetRowDefinitionHeight(this.rdTemper3, 0, GridUnitType.Pixel);

                // Mode text for the single-channel codes: 0 is simultaneous control, 1 is step 1
                // and 2 is step 2.
                if (dataUInt16 == 0) stringValue = Res2Str("simultaneous_control");
                else if (dataUInt16 == 1) stringValue = Res2Str("step1");
                else if (dataUInt16 == 2) stringValue = Res2Str("step2");
            }

            // Written once after the branch, so all three branches feed the same text block.
            UpdateTextBlock(this.txtSetupComp, stringValue);

            // Alarm delays from 217 to 226 follow the 0 = unused rule. Each unit has its own fan,
            // compressor, defrost and LP entries (unit 1 at 219 to 221 and 225, unit 2 at 222 to
            // 224 and 226).
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmRemote, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmHumi, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmFan1, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmComp1, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmDefrost1, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmFan2, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmComp2, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmDefrost2, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmLP1, stringValue);


            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmLP2, stringValue);

            // The temperature alarm delays at 227 to 230 have no off value, so 0 prints as "0"
            // plus the seconds unit.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmHighTemperDelay1, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmHighTemperDelay2, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmLowTemperDelay1, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAlarmLowTemperDelay2, stringValue);

            // The LP instability limit counts events per hour, with 0 meaning unused; for example,
            // 5 shows "5" followed by the count-per-hour text.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("count_per_hour");
            UpdateTextBlock(this.txtSetupAlarmLPUnstable, stringValue);

            // The high and low temperature alarms treat the raw word -1000 as "unused". Any other
            // value is tenths of a degree, so 150 shows "15.0℃" and -999 shows "-99.9℃". The alarm
            // click handlers pass the same -1000 as their special value.
            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            if (dataTemp == -1000) stringValue = Res2Str("unused");
            else stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupAlarmHighTemper1, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
            if (dataTemp == -1000) stringValue = Res2Str("unused");
            else stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupAlarmHighTemper2, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            if (dataTemp == -1000) stringValue = Res2Str("unused");
            else stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupAlarmLowTemper1, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            if (dataTemp == -1000) stringValue = Res2Str("unused");
            else stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupAlarmLowTemper2, stringValue);

            // Defrost method codes: 0 is unused, 1 natural, 2 heater and 3 hot gas. These match
            // the lists in btnSetupDefrostType1_Click and btnSetupDefrostType2_Click.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else if (dataUInt16 == 1) stringValue = Res2Str("natural");
            else if (dataUInt16 == 2) stringValue = Res2Str("heater");
            else if (dataUInt16 == 3) stringValue = Res2Str("hotgas");
            UpdateTextBlock(this.txtSetupDefrostType1, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else if (dataUInt16 == 1) stringValue = Res2Str("natural");
            else if (dataUInt16 == 2) stringValue = Res2Str("heater");
            else if (dataUInt16 == 3) stringValue = Res2Str("hotgas");
            UpdateTextBlock(this.txtSetupDefrostType2, stringValue);

            // The defrost cycle is in whole hours and the defrost duration in whole minutes, both
            // printed raw with their unit.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            stringValue = dataUInt16.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtSetupDefrostCycle1, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            stringValue = dataUInt16.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtSetupDefrostCycle2, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            stringValue = dataUInt16.ToString() + Res2Str("minute");
            UpdateTextBlock(this.txtSetupDefrostTime1, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            stringValue = dataUInt16.ToString() + Res2Str("minute");
            UpdateTextBlock(this.txtSetupDefrostTime2, stringValue);

            // Sensor type 0 shows "NTC" and 1 shows "PT", the same two entries the sensor-type
            // handlers offer. btnSetupTemper1_Click and btnSetupTemper2_Click read this setting
            // from recent_data to choose the set-point range.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            if (dataUInt16 == 0) stringValue = "NTC";
            else if (dataUInt16 == 1) stringValue = "PT";
            UpdateTextBlock(this.txtSetupSensorType1, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (dataUInt16 == 0) stringValue = "NTC";
            else if (dataUInt16 == 1) stringValue = "PT";
            UpdateTextBlock(this.txtSetupSensorType2, stringValue);

            // PT sensor lower and upper limits for both channels, all in signed tenths of a
            // degree.
            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupPTLowerLimit1, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupPTLowerLimit2, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupPTUpperLimit1, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupPTUpperLimit2, stringValue);

            // Accumulated run times for the fans, compressors and humidifier are raw hour counts,
            // so a 16-bit word tops out at 65535 hours.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            stringValue = dataUInt16.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtFan1AccumTime, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            stringValue = dataUInt16.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtComp1AccumTime, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            stringValue = dataUInt16.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtFan2AccumTime, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            stringValue = dataUInt16.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtComp2AccumTime, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            stringValue = dataUInt16.ToString() + Res2Str("hours");
            UpdateTextBlock(this.txtHumiAccumTime, stringValue);

            // The post-defrost fan and cooling delays use 0 = unused. Their click handlers allow
            // up to 600 seconds for one protocol key.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupDefrostNFanDelay, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 254);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else stringValue = dataUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupDefrostNCoolingDelay, stringValue);

            // Compressor switching: 0 is sequential shift and 1 is integral shift.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 255);
            if (dataUInt16 == 0) stringValue = Res2Str("seq_shift");
            else if (dataUInt16 == 1) stringValue = Res2Str("integral_shift");
            UpdateTextBlock(this.txtSetupCompSwitching, stringValue);

            // Humidity sensor usage flag: 0 is unused and 1 is used.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 256);
            if (dataUInt16 == 0) stringValue = Res2Str("unused");
            else if (dataUInt16 == 1) stringValue = Res2Str("used");
            UpdateTextBlock(this.txtSetupHumiUsed, stringValue);

            // Sensor calibration offsets are signed tenths, so -12 shows "-1.2℃". The humidity
            // offset at 261 uses a percent sign instead.
            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupAI1Cal, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupAI2Cal, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupAI3Cal, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupAI4Cal, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            stringValue = string.Format("{0:F1}%", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupHumiCal, stringValue);

            #region UpdateBytes
            /** ************************************************************  UpdateBytes ---> */
            /** power : ON/OFF */
            SetImagePowerButton(this.imgPower, data[128], 1);

            // Status byte data[128] packs one flag per bit, and each call tests one mask. 0x02 and
            // 0x04 drive the two defrost indicators, 0x08 cooling, 0x10 humidifying and 0x20
            // heating, and the power image takes mask 1 on the same byte. The remote flag comes
            // from bit 0x10 of data[127].
            SetLEDForSystem(data[128], 0x02, this.imgDefrost1);
            SetLEDForSystem(data[128], 0x04, this.imgDefrost2);
            SetLEDForSystem(data[128], 0x08, this.imgSystemCooling);
            SetLEDForSystem(data[128], 0x10, this.imgSystemHumi);
            SetLEDForSystem(data[128], 0x20, this.imgSystemHeating);
            SetLEDForSystem(data[127], 0x10, this.imgSystemRemote);

            // Warning bytes are split by unit, with data[130] for unit 1 and data[129] for unit 2
            // in the same layout. The bits are 0x01 fan, 0x02 compressor, 0x04 LP, 0x10 LP
            // unstable, 0x20 defrost, 0x40 low temperature and 0x80 high temperature; bit 0x08 is
            // not shown for either unit.
            SetLEDForWarning(data[130], 0x01, this.imgWarnFan1);
            SetLEDForWarning(data[130], 0x02, this.imgWarnComp1);
            SetLEDForWarning(data[130], 0x04, this.imgWarnLP1);
            SetLEDForWarning(data[130], 0x10, this.imgWarnLP1Unstable);
            SetLEDForWarning(data[130], 0x20, this.imgWarnDefrost1);
            SetLEDForWarning(data[130], 0x40, this.imgWarnLowTemper1);
            SetLEDForWarning(data[130], 0x80, this.imgWarnHighTemper1);

            SetLEDForWarning(data[129], 0x01, this.imgWarnFan2);
            SetLEDForWarning(data[129], 0x02, this.imgWarnComp2);
            SetLEDForWarning(data[129], 0x04, this.imgWarnLP2);
            SetLEDForWarning(data[129], 0x10, this.imgWarnLP2Unstable);
            SetLEDForWarning(data[129], 0x20, this.imgWarnDefrost2);
            SetLEDForWarning(data[129], 0x40, this.imgWarnLowTemper2);
            SetLEDForWarning(data[129], 0x80, this.imgWarnHighTemper2);

            // data[132] carries sensor faults: bits 0x01 to 0x08 for the four analog inputs, 0x10
            // for humidity and 0x20 for the humidity sensor.
            SetLEDForWarning(data[132], 0x01, this.imgWarnAI1);
            SetLEDForWarning(data[132], 0x02, this.imgWarnAI2);
            SetLEDForWarning(data[132], 0x04, this.imgWarnAI3);
            SetLEDForWarning(data[132], 0x08, this.imgWarnAI4);
            SetLEDForWarning(data[132], 0x10, this.imgWarnHumi);
            SetLEDForWarning(data[132], 0x20, this.imgWarnHumiSensor);

            // Output byte data[148] holds both units' relays. The low nibble is unit 1 (fan,
            // solenoid, compressor, defrost) and the high nibble is unit 2 in the same order,
            // while data[150] adds the humidifier and the two heaters. The animation blocks below
            // reuse these same bits.
            SetLEDForSystem(data[148], 0x01, this.imgOutputFan1);
            SetLEDForSystem(data[148], 0x02, this.imgOutputSol1);
            SetLEDForSystem(data[148], 0x04, this.imgOutputComp1);
            SetLEDForSystem(data[148], 0x08, this.imgOutputDefrost1);
            SetLEDForSystem(data[148], 0x10, this.imgOutputFan2);
            SetLEDForSystem(data[148], 0x20, this.imgOutputSol2);
            SetLEDForSystem(data[148], 0x40, this.imgOutputComp2);
            SetLEDForSystem(data[148], 0x80, this.imgOutputDefrost2);

            SetLEDForSystem(data[150], 0x01, this.imgOutputHumi);
            SetLEDForSystem(data[150], 0x02, this.imgOutputHeater1);
            SetLEDForSystem(data[150], 0x04, this.imgOutputHeater2);

            // Unit 1 shows the defrost animation when either its defrost output (data[148] bit
            // 0x08) or its heater output (data[150] bit 0x02) is on. For example, data[148] = 0x00
            // with data[150] = 0x02 still starts it.
            if ((data[148] & 0x08) > 0 || (data[150] & 0x02) > 0)
                UpdateAnimation(this.ani1, "Defrost", true);
            else
                UpdateAnimation(this.ani1, "Defrost", false);

            if ((data[148] & 0x02) > 0)
                UpdateAnimation(this.ani1, "SolenoidValve", true);
            else
                UpdateAnimation(this.ani1, "SolenoidValve", false);

            // One compressor bit drives three animation parts, so compressor, condenser and pipe
            // start and stop together.
            if ((data[148] & 0x04) > 0)
            {
                UpdateAnimation(this.ani1, "Compressor", true);
                UpdateAnimation(this.ani1, "Condensor", true);
                UpdateAnimation(this.ani1, "Pipe", true);
            }
            else
            {
                UpdateAnimation(this.ani1, "Compressor", false);
                UpdateAnimation(this.ani1, "Condensor", false);
                UpdateAnimation(this.ani1, "Pipe", false);
            }

            // The evaporator animation follows the unit-1 fan output bit 0x01.
            if ((data[148] & 0x01) > 0)
                UpdateAnimation(this.ani1, "Evaporator", true);
            else
                UpdateAnimation(this.ani1, "Evaporator", false);

            // Unit 2 repeats the same logic with its high-nibble bits: defrost 0x80 or heater 2
            // (data[150] bit 0x04), solenoid 0x20, compressor 0x40 and fan 0x10.
            if ((data[148] & 0x80) > 0 || (data[150] & 0x04) > 0)
                UpdateAnimation(this.ani2, "Defrost", true);
            else
                UpdateAnimation(this.ani2, "Defrost", false);

            if ((data[148] & 0x20) > 0)
                UpdateAnimation(this.ani2, "SolenoidValve", true);
            else
                UpdateAnimation(this.ani2, "SolenoidValve", false);

            if ((data[148] & 0x40) > 0)
            {
                UpdateAnimation(this.ani2, "Compressor", true);
                UpdateAnimation(this.ani2, "Condensor", true);
                UpdateAnimation(this.ani2, "Pipe", true);
            }
            else
            {
                UpdateAnimation(this.ani2, "Compressor", false);
                UpdateAnimation(this.ani2, "Condensor", false);
                UpdateAnimation(this.ani2, "Pipe", false);
            }

            if ((data[148] & 0x10) > 0)
                UpdateAnimation(this.ani2, "Evaporator", true);
            else
                UpdateAnimation(this.ani2, "Evaporator", false);

            // Re-reads the control mode. Only in average mode 3 is the value at address 295 read
            // and shown.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            if (dataUInt16 == 3)
            {
                dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 295);
                // The average is tenths of a degree and becomes the third graph value.
                sensor_avg = dataTemp * 0.1;
                stringValue = string.Format("{0:F1}℃", sensor_avg);
                UpdateTextBlock(this.curAvgTemp, stringValue);
            }

            // data[88] selects which word holds channel 1's current temperature: 0 reads address
            // 276 and any other value reads 278. Both are scaled by 0.1, so 218 shows "21.8℃".
            // Channel 2 below makes the same choice with data[90], between 277 and 279.
            if (data[88] == 0)
            {
                dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
                sensor_value1 = dataTemp * 0.1;

                stringValue = string.Format("{0:F1}℃", sensor_value1);
                UpdateTextBlock(this.curTemper1, stringValue);
            }
            else
            {
                dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 278);     // 절대온도
                sensor_value1 = dataTemp * 0.1;

                stringValue = string.Format("{0:F1}℃", sensor_value1);
                UpdateTextBlock(this.curTemper1, stringValue);
            }

            if (data[90] == 0)
            {
                dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
                sensor_value2 = dataTemp * 0.1;

                stringValue = string.Format("{0:F1}℃", sensor_value2);
                UpdateTextBlock(this.curTemper2, stringValue);
            }
            else
            {
                dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 279);     // 절대온도
                sensor_value2 = dataTemp * 0.1;

                stringValue = string.Format("{0:F1}℃", sensor_value2);
                UpdateTextBlock(this.curTemper2, stringValue);
            }

            // Current humidity in tenths of a percent; this is the fourth graph value.
            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 280);
            sensor_humi = dataTemp * 0.1;
            stringValue = string.Format("{0:F1}%", sensor_humi);
            UpdateTextBlock(this.curHumi, stringValue);

            // Uses the defrost-1 bit from the LED above to choose the countdown. With the bit
            // clear it shows hours and minutes until the next defrost from 283 and 281; h = 3 and
            // m = 15 gives the localized prefix, then 3 hours and 15 minutes. With the bit set it
            // shows minutes and seconds from 287 and 285.
            if ((data[128] & 0x02) == 0)     // 대기 모드
            {
                UInt16 h = 0, m = 0;
                h = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);            // 잔여 제상 시각(Hour)
                m = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);            // 잔여 제상 시각(Min)
                stringValue = String.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_to_defrost"), h, Res2Str("hours"), m, Res2Str("minute"));
                UpdateTextBlock(this.txtDefrostingTime1, stringValue);
            }
            else
            {
                UInt16 m = 0, s = 0;
                m = Util.CalAddress.mGetConverterAddrToUInt16(data, 287);            // 잔여 정지 시각(Min)
                s = Util.CalAddress.mGetConverterAddrToUInt16(data, 285);            // 잔여 정지 시각(Sec)
                stringValue = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"), m, Res2Str("minute"), s, Res2Str("sec"));
                UpdateTextBlock(this.txtDefrostingTime1, stringValue);
            }

            // The unit-2 countdown keys on defrost bit 0x04, using words 284 and 282 for the wait
            // and 288 and 286 for the remaining stop time.
            if ((data[128] & 0x04) == 0)     // 대기 모드
            {
                UInt16 h = 0, m = 0;
                h = Util.CalAddress.mGetConverterAddrToUInt16(data, 284);            // 잔여 제상 시각(Hour)
                m = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);            // 잔여 제상 시각(Min)
                stringValue = String.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_to_defrost"), h, Res2Str("hours"), m, Res2Str("minute"));
                UpdateTextBlock(this.txtDefrostingTime2, stringValue);
            }
            else
            {
                UInt16 m = 0, s = 0;
                m = Util.CalAddress.mGetConverterAddrToUInt16(data, 288);            // 잔여 정지 시각(Min)
                s = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);            // 잔여 정지 시각(Sec)
                stringValue = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"), m, Res2Str("minute"), s, Res2Str("sec"));
                UpdateTextBlock(this.txtDefrostingTime2, stringValue);
            }

            // Heating deviations for both units, in signed tenths of a degree, are editable
            // through btnSetupHeatingDev1_Click and btnSetupHeatingDev2_Click.
            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupHeatingDev1, stringValue);

            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            stringValue = string.Format("{0:F1}℃", dataTemp * 0.1);
            UpdateTextBlock(this.txtSetupHeatingDev2, stringValue);

            // Heating switching method: 0 is sequential and 1 is integral shift. The heater run
            // hours at 293 and 294 follow.
            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 292);
            if (dataUInt16 == 0) stringValue = Res2Str("seq_shift");
            else if (dataUInt16 == 1) stringValue = Res2Str("integral_shift");
            UpdateTextBlock(this.txtSetupHeatingSwitching, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 293);
            // Heater run hours produce the same number-plus-hours text as the other run-time
            // fields.
            stringValue = String.Format("{0}{1}", dataUInt16.ToString(), Res2Str("hours"));
            UpdateTextBlock(this.txtHeater1AccumTime, stringValue);

            dataUInt16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 294);
            stringValue = String.Format("{0}{1}", dataUInt16.ToString(), Res2Str("hours"));
            UpdateTextBlock(this.txtHeater2AccumTime, stringValue);
            #endregion

            // 실시간 그래프 업데이트
            UpdateRealtimeGraph(sensor_value1, sensor_value2, sensor_avg, sensor_humi, data[34]);
        }

        /// <summary>
        /// 동기화
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, int bIndividual)
        {
            // BeginInvoke queues the update on the thread that owns realtimePlotter and returns at
            // once. The collections and plotter children are therefore changed only on that
            // thread, whatever thread runs UpdateUI, and queued calls at the same priority run in
            // posting order.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, bIndividual);
        }

        /// <summary>
        /// 실시간 그래프 업데이트
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, int bIndividual)
        {
            // One timestamp is taken before trimming and used for all four new points, so the
            // series stay aligned item for item.
            DateTime now = DateTime.Now;
            try
            {
                // Items are appended in time order, so trimming only has to look at the front.
                // With RealtimeGraphWidth 10 the limit is 600 seconds: older items are removed one
                // by one, and the loop stops at the first newer item. Each series is trimmed
                // separately with the same rule.
                while (this.rtgraph_col1.Count > 0)  // 지정된 그래프 시간 너비(분)을 초과한 값이 체크되면 삭제한다.
                {
                    // The clock is read again for each comparison, so the trim uses a slightly
                    // later time than the timestamp taken at the top.
                    RealtimeGraphItem ci_0 = this.rtgraph_col1[0];
                    if ((DateTime.Now - ci_0.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) this.rtgraph_col1.RemoveAt(0);
                    else break;
                }
                while (this.rtgraph_col2.Count > 0)  // 지정된 그래프 시간 너비(분)을 초과한 값이 체크되면 삭제한다.
                {
                    RealtimeGraphItem ci_0 = this.rtgraph_col2[0];
                    if ((DateTime.Now - ci_0.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) this.rtgraph_col2.RemoveAt(0);
                    else break;
                }
                while (this.rtgraph_col3.Count > 0)  // 지정된 그래프 시간 너비(분)을 초과한 값이 체크되면 삭제한다.
                {
                    RealtimeGraphItem ci_0 = this.rtgraph_col3[0];
                    if ((DateTime.Now - ci_0.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) this.rtgraph_col3.RemoveAt(0);
                    else break;
                }
                while (this.rtgraph_col4.Count > 0)  // 지정된 그래프 시간 너비(분)을 초과한 값이 체크되면 삭제한다.
                {
                    RealtimeGraphItem ci_0 = this.rtgraph_col4[0];
                    if ((DateTime.Now - ci_0.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) this.rtgraph_col4.RemoveAt(0);
                    else break;
                }

                if (this.rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem ci_0 = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (now <= ci_0.Date) return;       // 실시간 그래프에서 동일한 시간초의 데이터가 연속되지 않도록 방지하는 코드 : 제어기 Recv Data 값이 아주 순식간에 받아들여지면 실시간 그래프상 중복된 값이 출력됨.
                }

                // Adds one point per series with the shared timestamp. value3 is the average and
                // value4 is humidity, matching the col3 and col4 line labels below.
                this.rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                this.rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
                this.rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
                this.rtgraph_col4.Add(new RealtimeGraphItem { Date = now, Rate = value4 });

                if (bIndividual != 3 || bIndividual != 4)
                {
                    // 실시간 그래프를 지움.
                    for (int j2 = this.realtimePlotter.Children.Count - 1; j2 >= 0; j2--)
                    {
                        // Walks the children from the end so that removing one does not shift the
                        // indices still to be visited. Matching on the runtime type name removes
                        // only LineGraph objects and leaves other plotter children in place.
                        string strName = this.realtimePlotter.Children[j2].GetType().Name;
                        if (strName == "LineGraph")            // 그래프 그리는 아이들을 찾아서 지운다.
                        { this.realtimePlotter.Children.Remove(this.realtimePlotter.Children[j2]); }
                    }

                    // 실시간 그래프를 다시 그림
                    if (bIndividual == 4)
                    {// 개별제어
                        // Mode 4 draws both unit temperatures and humidity, leaving out the
                        // average line even though col3 still receives points.
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), this.rt_colors[0], 2, Res2Str("unit1_temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col2), this.rt_colors[1], 2, Res2Str("unit2_temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col4), this.rt_colors[3], 2, Res2Str("humi"));
                    }
                    else if (bIndividual == 3)
                    {// 평균제어
                        // Mode 3 draws all four series, each with its own colour index.
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), this.rt_colors[0], 2, Res2Str("unit1_temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col2), this.rt_colors[1], 2, Res2Str("unit2_temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col3), this.rt_colors[2], 2, Res2Str("average_sensor_value"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col4), this.rt_colors[3], 2, Res2Str("humi"));
                    }
                    else
                    {
                        // Any other mode draws only channel 1, under a generic temperature label,
                        // plus humidity.
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), this.rt_colors[0], 2, Res2Str("temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col4), this.rt_colors[3], 2, Res2Str("humi"));
                    }
                    this.bMode = bIndividual;
                }
            }
            catch (Exception ex) { Util.Logging.PrintLog("DV_UCIndividualControlV11::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace); }
        }

        #endregion

        private int bMode = 0;

        #region #1. Private Function
        /// <summary>
        /// 제상운전에서 여러가지 파라메타를 설정하였을때에...
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <param name="mask"></param>
        /// <param name="name"></param>
        protected void SetupChangeDefrostValue(ushort address, ushort value, byte mask, string name)
        {
            // Users with NORMAL authority get an error box and nothing is sent; every other
            // authority level continues.
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The masked bit of the current value shows whether this defrost is running, and that
            // picks the question: a running defrost is offered a stop and an idle one a start.
            // Answering No leaves the controller untouched.
            bool b2run = ((value & mask) > 0);

            MessageBoxResult result;
            if (b2run)
            { result = MessageBox.Show(String.Format("{0} - {1}", name, Res2Str("defrost_stop_q")), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question); } // 정지 논리
            else
            { result = MessageBox.Show(String.Format("{0} - {1}", name, Res2Str("defrost_start_q")), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question); }        // 운전 논리

            if (result == MessageBoxResult.No) return;
            // After confirmation the flag holds the requested state, not the current one.
            b2run = !b2run; // Run/Stop 값을 반전시킴.

            // Clears the masked bit and keeps every other bit, because ~mask is computed as an
            // int. With value 0x0035 and mask 0x04 the result is 0x0031. A start request then ORs
            // the mask back, so 0x0031 becomes 0x0035.
            UInt16 newValue = (UInt16)(value & (0xFF00 | ~mask));
            if (b2run) newValue |= mask;

            // 로그에 기록이 됩니다.
            string message = String.Concat(String.Format("{0} - {1} : {2}", name, Res2Str("defrost") , (b2run) ? Res2Str("run") : Res2Str("stop")));
            // SetValueForController receives the address, the new word, the log message built
            // above and the requested state as 1 or 0. Its bool result decides between the
            // "applied" notice and the DisplayErrMsg text held by XProtocolManager.
            if (SetValueForController(address, newValue, message, 2, b2run ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller, the power toggle shows an error and stops before reading
            // recent_data.
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Sends address 262 through SetupChangePowerValue with its current value from
            // recent_data[62] and mask 1, the same mask argument UpdateUI passes for the power
            // image.
            SetupChangePowerValue(262, (UInt16)controller.recent_data[62], 1);
        }

        /// <summary>
        /// 설정온도, SV 1
        /// </summary>
        private void btnSetupTemper1_Click(object sender, RoutedEventArgs e)
        {
            // The set-point range depends on sensor type in recent_data[42], the slot for address
            // 242: 0 (NTC) allows -40.0 to 40.0 and PT allows -100.0 to 100.0. In these handlers
            // the recent_data index is always an address minus 200. A scale of 10 pairs with
            // addresses UpdateUI shows in tenths, and 1 pairs with raw counts.
            if (controller.recent_data[42] == 0)    SetupControllerValue(sender, "℃", 200, 10, String.Format("{0}{1}", Res2Str("range"), ":-40.0~40.0℃"), -40, 40);
            else                                    SetupControllerValue(sender, "℃", 200, 10, String.Format("{0}{1}", Res2Str("range"), ":-100.0~100.0℃"), -100, 100);
        }

        /// <summary>
        /// 냉각편차, DV1
        /// </summary>
        private void btnSetupCoolingDev1_Click(object sender, RoutedEventArgs e)
        {
            // Cooling deviation accepts 0.1 to 9.9 at scale 10, the same as the unit-2 deviation
            // at 203.
            SetupControllerValue(sender, "℃", 202, 10, String.Format("{0}{1}", Res2Str("range"), ":0.1~9.9℃"), 0.1, 9.9);
        }

        /// <summary>
        /// 설정온도 - 2
        /// </summary>
        private void btnSetupTemper2_Click(object sender, RoutedEventArgs e)
        {
            // The unit-2 set point follows the same rule as unit 1, but keys on the second sensor
            // type in recent_data[43].
            if (controller.recent_data[43] == 0)    SetupControllerValue(sender, "℃", 201, 10, String.Format("{0}{1}", Res2Str("range"), ":-40.0~40.0℃"), -40, 40);
            else                                    SetupControllerValue(sender, "℃", 201, 10, String.Format("{0}{1}", Res2Str("range"), ":-100.0~100.0℃"), -100, 100);
        }

        /// <summary>
        /// 냉각편차 - 2
        /// </summary>
        private void btnSetupCoolingDev2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 203, 10, String.Format("{0}{1}", Res2Str("range"), ":0.1~9.9℃"), 0.1, 9.9);
        }

        /// <summary>
        /// 설정습도
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            // Humidity set point: 20.0 to 90.0 percent at scale 10.
            SetupControllerValue(sender, "%", 204, 10, String.Format("{0}{1}", Res2Str("range"), ":20.0~90.0%"), 20, 90);
        }

        /// <summary>
        /// 습도편차
        /// </summary>
        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            // Humidity deviation: 0.1 to 9.9 percent at scale 10.
            SetupControllerValue(sender, "%", 205, 10, String.Format("{0}{1}", Res2Str("range"), ":0.1~9.9%"), 0.1, 9.9);
        }

        /// <summary>
        /// Power Return Delay
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Delay fields use the single-matched-value dialog. It accepts 1 to 250 seconds plus
            // one special value, 0, labelled "unused", which UpdateUI displays for a stored 0. The
            // last argument is true when recent_data[6] currently holds 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        /// <summary>
        /// Individual Control - 정지 딜레이
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 207, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        /// <summary>
        /// 공통 냉각 딜레이
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // The cooling delay allows up to 900 seconds instead of 250.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 208, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~900", Res2Str("sec")), 1, 900, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        /// <summary>
        /// 압축기 딜레이
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 209, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        /// <summary>
        /// Pumpdown 딜레이
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down labels special value 0 as "LP", matching UpdateUI's display for address
            // 210.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 210, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, "LP", controller.recent_data[10] == 0);
        }

        /// <summary>
        /// 송풍방식
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            // List dialogs take code and label pairs. The current code from recent_data[11] is
            // passed along with target address 211.
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));
            list.Add(2, Res2Str("switching"));
            SetupControllerListValue(sender, (UInt16)controller.recent_data[11], 211, true, list);
        }

        /// <summary>
        /// 팬 스위칭 운전 시간
        /// </summary>
        private void btnSetupFanSwitchingRun_Click(object sender, RoutedEventArgs e)
        {
            // Fan switching run time is 1 to 60 minutes via ParameterSetupControllerValue, which
            // has no special "unused" value; the stop time at 213 uses the same range.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 212, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// 팬 스위칭 정지 시간
        /// </summary>
        private void btnSetupFanSwitchingStop_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 213, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// 압축기 제어 
        /// </summary> 
        private void btnSetupComp_Click(object sender, RoutedEventArgs e)
        {
            // Codes 3 and 4 are the average and individual modes that switch UpdateUI's layout;
            // codes 0 to 2 are the single-channel modes.
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("simultaneous_control"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("average_control"));     // 평균제어
            list.Add(4, Res2Str("indivisual_control"));  // 개별제어
            SetupControllerListValue(sender, (UInt16)controller.recent_data[15], 215, true, list);
        }

        /// <summary>
        /// 압축기 스위칭
        /// </summary>
        private void btnSetupCompSwitching_Click(object sender, RoutedEventArgs e)
        {
            // Writes the compressor switching list to 255, with recent_data[55] supplying the
            // current code.
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, (UInt16)controller.recent_data[55], 255, true, list);
        }

        /// <summary>
        /// 습도센서 사용 유형
        /// </summary>
        private void btnSetupHumiUsed_Click(object sender, RoutedEventArgs e)
        {
            // Humidity sensor use, 0 for unused and 1 for used, is written to 256.
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, (UInt16)controller.recent_data[56], 256, true, list);
        }

        /// <summary>
        /// 원격알람
        /// </summary>
        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            // Remote alarm delay: 1 to 250 seconds, or 0 for unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 217, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        /// <summary>
        /// 습도 알람
        /// </summary>
        private void btnSetupAlarmHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 218, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        /// <summary>
        /// F1 팬 Fail
        /// </summary>
        private void btnSetupAlarmFan1_Click(object sender, RoutedEventArgs e)
        {
            // Fan and compressor failure delays use the same 1-to-250-second pattern with 0 =
            // unused: 219 and 220 for unit 1, 222 and 223 for unit 2.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 219, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        /// <summary>
        /// 컴프레서1 Fail
        /// </summary>
        private void btnSetupAlarmComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 220, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        /// <summary>
        /// 제상Fail 1
        /// </summary>
        private void btnSetupAlarmDefrost1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 221, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        /// <summary>
        /// F2 팬 Fail - 2
        /// </summary>
        private void btnSetupAlarmFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 222, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        /// <summary>
        /// 컴프레서2 Fail - 2
        /// </summary>
        private void btnSetupAlarmComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 223, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        /// <summary>
        /// LP Fail - 1
        /// </summary>
        private void btnSetupAlarmLP1_Click(object sender, RoutedEventArgs e)
        {
            // The LP failure delay for unit 1 allows up to 600 seconds, while unit 2 at 226 keeps
            // 250.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 225, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        /// <summary>
        /// 제상Fail 2
        /// </summary>
        private void btnSetupAlarmDefrost2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 224, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        /// <summary>
        /// LP Fail - 2
        /// </summary>
        private void btnSetupAlarmLP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 226, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[26] == 0);
        }

        /// <summary>
        /// LP 발생 불안정
        /// </summary>
        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // LP instability limit: 1 to 20 events per hour, or 0 for unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count_per_hour"), 231, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~20", Res2Str("count_per_hour")), 1, 20, true, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        /// <summary>
        /// 저온 경보
        /// </summary>
        private void btnSetupAlarmLowTemper1_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms use -1000 as the special "unused" value, the same sentinel
            // UpdateUI checks, with normal input from -99.9 to 100.0 at scale 10.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 234, 10, String.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), -99.9, 100.0, true, -1000, Res2Str("unused"), controller.recent_data[34] == -1000);
        }

        /// <summary>
        /// 고온 경보
        /// </summary>
        private void btnSetupAlarmHighTemper1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 232, 10, String.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), -99.9, 100.0, true, -1000, Res2Str("unused"), controller.recent_data[32] == -1000);
        }

        /// <summary>
        /// 저온 경보 딜레이
        /// </summary>
        private void btnSetupAlarmLowTemperDelay1_Click(object sender, RoutedEventArgs e)
        {
            // Low and high temperature alarm delays take 1 to 250 seconds with no special value;
            // addresses 227 to 230 cover high and low for both units.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 229, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// 고온 경보 딜레이
        /// </summary>
        private void btnSetupAlarmHighTemperDelay1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 227, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// 저온 경보 - 2
        /// </summary>
        private void btnSetupAlarmLowTemper2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 235, 10, String.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), -99.9, 100.0, true, -1000, Res2Str("unused"), controller.recent_data[35] == -1000);
        }

        /// <summary>
        /// 고온 경보 - 2
        /// </summary>
        private void btnSetupAlarmHighTemper2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 233, 10, String.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), -99.9, 100.0, true, -1000, Res2Str("unused"), controller.recent_data[33] == -1000);
        }

        /// <summary>
        /// 저온 경보 딜레이 - 2
        /// </summary>
        private void btnSetupAlarmLowTemperDelay2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 230, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// 고온 경보 딜레이 - 2
        /// </summary>
        private void btnSetupAlarmHighTemperDelay2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 228, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// 제상 방식
        /// </summary>
        private void btnSetupDefrostType1_Click(object sender, RoutedEventArgs e)
        {
            // Defrost method list with codes 0 to 3, written to 236 with the current code from
            // recent_data[36].
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("natural"));
            list.Add(2, Res2Str("heater"));
            list.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(sender, (UInt16)controller.recent_data[36], 236, true, list);
        }

        /// <summary>
        /// 제상 주기 - Cycle 1
        /// </summary>
        private void btnSetupDefrostCycle1_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle: 1 to 24 hours at scale 1.
            ParameterSetupControllerValue(sender, Res2Str("hours"), 238, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~24", Res2Str("hours")), 1, 24);
        }

        /// <summary>
        /// 제상 시간 - Cycle 1
        /// </summary>
        private void btnSetupDefrostTime1_Click(object sender, RoutedEventArgs e)
        {
            // Defrost duration for unit 1 is 1 to 60 minutes; unit 2 uses 241.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 240, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// 제상 방식 - 2
        /// </summary>
        private void btnSetupDefrostType2_Click(object sender, RoutedEventArgs e)
        {
            // The unit-2 defrost method list has identical codes and is written to 237, with the
            // current code from recent_data[37].
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("natural"));
            list.Add(2, Res2Str("heater"));
            list.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(sender, (UInt16)controller.recent_data[37], 237, true, list);
        }

        /// <summary>
        /// 제상 주기 - Cycle 2
        /// </summary>
        private void btnSetupDefrostCycle2_Click(object sender, RoutedEventArgs e)
        {
            // Unit-2 defrost cycle: 1 to 24 hours at 239.
            ParameterSetupControllerValue(sender, Res2Str("hours"), 239, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~24", Res2Str("hours")), 1, 24);
        }

        /// <summary>
        /// 제상 시간 - Cycle 2
        /// </summary>
        private void btnSetupDefrostTime2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 241, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// 제상 종료 후 팬 지연 시간
        /// </summary>
        private void btnSetupDefrostNFanDelay_Click(object sender, RoutedEventArgs e)
        {
            // One protocol key allows a post-defrost fan delay of up to 600 seconds; every other
            // key keeps 250. Both forms keep 0 as unused.
            if (this.controller.ProtocolKey == "UC400RDUALV124001")
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// 제상 종료후 냉각 지연시간
        /// </summary>
        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // The post-defrost cooling delay at 254 uses the same protocol-key test.
            if (this.controller.ProtocolKey == "UC400RDUALV124001")
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, String.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        /// <summary>
        /// 센서 타입
        /// </summary>
        private void btnSetupSensorType1_Click(object sender, RoutedEventArgs e)
        {
            // Sensor type for channel 1. Its stored value in recent_data[42] also sets the range
            // in btnSetupTemper1_Click.
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, "NTC");
            list.Add(1, "PT");
            SetupControllerListValue(sender, (UInt16)controller.recent_data[42], 242, true, list);
        }

        /// <summary>
        /// 센서 타입 - 2
        /// </summary>
        private void btnSetupSensorType2_Click(object sender, RoutedEventArgs e)
        {
            // Sensor type for channel 2. recent_data[43] also sets the range in
            // btnSetupTemper2_Click.
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, "NTC");
            list.Add(1, "PT");
            SetupControllerListValue(sender, (UInt16)controller.recent_data[43], 243, true, list);
        }

        /// <summary>
        /// PT 센서 하한
        /// </summary>
        private void btnSetupPTLowerLimit1_Click(object sender, RoutedEventArgs e)
        {
            // PT limits for both channels accept -20.0 to 40.0 at scale 10, with lower limits at
            // 244 and 245 and upper limits at 246 and 247.
            ParameterSetupControllerValue(sender, "℃", 244, 10, String.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), -20, 40);
        }

        /// <summary>
        /// PT 센서 상한
        /// </summary>
        private void btnSetupPTUpperLimit1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 246, 10, String.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), -20, 40);
        }

        /// <summary>
        /// PT 센서 하한 - 2
        /// </summary>
        private void btnSetupPTLowerLimit2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 245, 10, String.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), -20, 40);
        }

        /// <summary>
        /// PT 센서 상한 - 2
        /// </summary>
        private void btnSetupPTUpperLimit2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 247, 10, String.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), -20, 40);
        }

        /// <summary>
        /// AI 센서1 보정
        /// </summary>
        private void btnSetupAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets are limited to ±9.9 at scale 10 for the four analog inputs at
            // 257 to 260.
            ParameterSetupControllerValue(sender, "℃", 257, 10, String.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), -9.9, 9.9);
        }

        /// <summary>
        /// AI 센서2 보정
        /// </summary>
        private void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 258, 10, String.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), -9.9, 9.9);
        }

        /// <summary>
        /// AI 센서3 보정
        /// </summary>
        private void btnSetupAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 259, 10, String.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), -9.9, 9.9);
        }

        /// <summary>
        /// AI 센서4 보정
        /// </summary>
        private void btnSetupAI4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 260, 10, String.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 습도 센서 보정
        /// </summary>
        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            // The humidity calibration offset at 261 is limited to ±9.9 percent.
            ParameterSetupControllerValue(sender, "%", 261, 10, String.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9%"), -9.9, 9.9);
        }

        /// <summary>
        /// 단자대 화면(UI) 표준 초기화 함수.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops both unit animations before the indicators are reset.
            RunAnimation(this.ani1, false);
            RunAnimation(this.ani2, false);

            #region POWER UI
            // Value 0 with mask 0 draws the power and defrost buttons as if no bit were set, using
            // the same call shape UpdateUI uses with live bits.
            SetImagePowerButton(this.imgPower, 0, 0);
            #endregion

            #region DEFROST UI
            SetImageDefrostButton(this.imgDefrost1, 0, 0);
            SetImageDefrostButton(this.imgDefrost2, 0, 0);
            #endregion


            #region Individual System UI

            // Each system LED gets value 0 and mask 0, so no status bit can test as set.
            SetLEDForSystem(0, 0, this.imgSystemCooling);

            SetLEDForSystem(0, 0, this.imgSystemHumi);

            SetLEDForSystem(0, 0, this.imgSystemRemote);

            SetLEDForSystem(0, 0, this.imgSystemHeating);


            #endregion

            #region Individual Output UI
            // Output LEDs for both units, the humidifier and the heaters are reset the same way.
            SetLEDForSystem(0, 0, this.imgOutputComp1);

            SetLEDForSystem(0, 0, this.imgOutputComp2);

            SetLEDForSystem(0, 0, this.imgOutputDefrost1);

            SetLEDForSystem(0, 0, this.imgOutputDefrost2);

            SetLEDForSystem(0, 0, this.imgOutputFan1);

            SetLEDForSystem(0, 0, this.imgOutputFan2);

            SetLEDForSystem(0, 0, this.imgOutputHumi);

            SetLEDForSystem(0, 0, this.imgOutputSol1);

            SetLEDForSystem(0, 0, this.imgOutputSol2);

            SetLEDForSystem(0, 0, this.imgOutputHeater1);

            SetLEDForSystem(0, 0, this.imgOutputHeater2);
            #endregion


            #region Warning UI
            // Sensor and per-unit warning LEDs are reset with the same zero value and zero mask.
            SetLEDForSystem(0, 0, this.imgWarnAI1);

            SetLEDForSystem(0, 0, this.imgWarnAI2);

            SetLEDForSystem(0, 0, this.imgWarnAI3);

            SetLEDForSystem(0, 0, this.imgWarnAI4);

            SetLEDForSystem(0, 0, this.imgWarnComp1);

            SetLEDForSystem(0, 0, this.imgWarnComp2);

            SetLEDForSystem(0, 0, this.imgWarnDefrost1);

            SetLEDForSystem(0, 0, this.imgWarnDefrost2);

            SetLEDForSystem(0, 0, this.imgWarnFan1);

            SetLEDForSystem(0, 0, this.imgWarnFan2);

            SetLEDForSystem(0, 0, this.imgWarnHighTemper1);

            SetLEDForSystem(0, 0, this.imgWarnHighTemper2);

            SetLEDForSystem(0, 0, this.imgWarnHumi);

            SetLEDForSystem(0, 0, this.imgWarnHumiSensor);

            SetLEDForSystem(0, 0, this.imgWarnLowTemper1);

            SetLEDForSystem(0, 0, this.imgWarnLowTemper2);

            SetLEDForSystem(0, 0, this.imgWarnLP1);

            SetLEDForSystem(0, 0, this.imgWarnLP2);

            SetLEDForSystem(0, 0, this.imgWarnLP1Unstable);

            SetLEDForSystem(0, 0, this.imgWarnLP2Unstable);

            #endregion

            // 단자대 Value (입력)
            UpdateTextBlock(this.curTemper1, "");
            // Empty strings blank the live readings until the next UpdateUI fills them again.
            UpdateTextBlock(this.curTemper2, "");
            UpdateTextBlock(this.curHumi, "");

            // 단자대 Value (출력)
            UpdateTextBlock(this.txtComp1AccumTime, "");     // 압축기 누적운전 시간
            UpdateTextBlock(this.txtComp2AccumTime, "");     // 압축기 누적운전 시간
            UpdateTextBlock(this.txtFan1AccumTime, "");      // 팬 누적운전 시간
            UpdateTextBlock(this.txtFan2AccumTime, "");      // 팬 누적운전 시간
            UpdateTextBlock(this.txtHumiAccumTime, "");      // 습도 누적운전 시간
            UpdateTextBlock(this.txtDefrostingTime1, "");    // 제상 잔여 시간
            UpdateTextBlock(this.txtDefrostingTime2, "");    // 제상 잔여 시간

            // 단자대 Value (제어설정)
            UpdateTextBlock(this.txtSetupAI1Cal, "");
            // All setup text blocks are blanked so values from an earlier frame do not stay on
            // screen.
            UpdateTextBlock(this.txtSetupAI2Cal, "");
            UpdateTextBlock(this.txtSetupAI3Cal, "");
            UpdateTextBlock(this.txtSetupAI4Cal, "");
            UpdateTextBlock(this.txtSetupAirblowType, "");
            UpdateTextBlock(this.txtSetupAlarmComp1, "");
            UpdateTextBlock(this.txtSetupAlarmComp2, "");
            UpdateTextBlock(this.txtSetupAlarmDefrost1, "");
            UpdateTextBlock(this.txtSetupAlarmDefrost2, "");
            UpdateTextBlock(this.txtSetupAlarmFan1, "");
            UpdateTextBlock(this.txtSetupAlarmFan2, "");
            UpdateTextBlock(this.txtSetupAlarmHighTemper1, "");
            UpdateTextBlock(this.txtSetupAlarmHighTemper2, "");
            UpdateTextBlock(this.txtSetupAlarmHighTemperDelay1, "");
            UpdateTextBlock(this.txtSetupAlarmHighTemperDelay2, "");
            UpdateTextBlock(this.txtSetupAlarmHumi, "");
            UpdateTextBlock(this.txtSetupAlarmLowTemper1, "");
            UpdateTextBlock(this.txtSetupAlarmLowTemper2, "");
            UpdateTextBlock(this.txtSetupAlarmLowTemperDelay1, "");
            UpdateTextBlock(this.txtSetupAlarmLowTemperDelay2, "");
            UpdateTextBlock(this.txtSetupAlarmLP1, "");
            UpdateTextBlock(this.txtSetupAlarmLP2, "");
            UpdateTextBlock(this.txtSetupAlarmLPUnstable, "");
            UpdateTextBlock(this.txtSetupAlarmRemote, "");
            UpdateTextBlock(this.txtSetupComp, "");
            UpdateTextBlock(this.txtSetupCompDelay, "");
            UpdateTextBlock(this.txtSetupCompSwitching, "");
            UpdateTextBlock(this.txtSetupCoolingDelay, "");
            UpdateTextBlock(this.txtSetupCoolingDev1, "");
            UpdateTextBlock(this.txtSetupCoolingDev2, "");
            UpdateTextBlock(this.txtSetupDefrostCycle1, "");
            UpdateTextBlock(this.txtSetupDefrostCycle2, "");
            UpdateTextBlock(this.txtSetupDefrostNCoolingDelay, "");
            UpdateTextBlock(this.txtSetupDefrostNFanDelay, "");
            UpdateTextBlock(this.txtSetupDefrostTime1, "");
            UpdateTextBlock(this.txtSetupDefrostTime2, "");
            UpdateTextBlock(this.txtSetupDefrostType1, "");
            UpdateTextBlock(this.txtSetupDefrostType2, "");
            UpdateTextBlock(this.txtSetupFanSwitchingRun, "");
            UpdateTextBlock(this.txtSetupFanSwitchingStop, "");
            UpdateTextBlock(this.txtSetupHumi, "");
            UpdateTextBlock(this.txtSetupHumiCal, "");
            UpdateTextBlock(this.txtSetupHumiDev, "");
            UpdateTextBlock(this.txtSetupHumiUsed, "");
            UpdateTextBlock(this.txtSetupPowerReturn, "");
            UpdateTextBlock(this.txtSetupPTLowerLimit1, "");
            UpdateTextBlock(this.txtSetupPTLowerLimit2, "");
            UpdateTextBlock(this.txtSetupPTUpperLimit1, "");
            UpdateTextBlock(this.txtSetupPTUpperLimit2, "");
            UpdateTextBlock(this.txtSetupPumpDown, "");
            UpdateTextBlock(this.txtSetupSensorType1, "");
            UpdateTextBlock(this.txtSetupSensorType2, "");
            UpdateTextBlock(this.txtSetupStopDelay, "");
            UpdateTextBlock(this.txtSetupTemper1, "");
            UpdateTextBlock(this.txtSetupTemper2, "");
        }

        private void btnSetupHeatingDev1_Click(object sender, RoutedEventArgs e)
        {
            // Heating deviation for each unit is 0.1 to 9.9 at scale 10, written to 290 and 291,
            // where UpdateUI reads it back.
            SetupControllerValue(sender, "℃", 290, 10, String.Format("{0}{1}", Res2Str("range"), ":0.1~9.9℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDev2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 291, 10, String.Format("{0}{1}", Res2Str("range"), ":0.1~9.9℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            // Heating switching list with codes 0 and 1, using the current code from
            // recent_data[92] for address 292.
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            this.SetupControllerListValue(sender, (UInt16)controller.recent_data[92], 292, true, list);
        }

        #endregion
    }
    #endregion
}
