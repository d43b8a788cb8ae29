/*
 * Shows and edits the settings and live state of a controller that drives two refrigeration units
 * plus humidity and heating outputs, as a WPF detail view. UpdateUI decodes one raw byte frame in
 * a fixed order: it writes setpoint text, sets status, warning and output LEDs, drives two unit
 * animations, writes current readings and defrost timers, and finally hands the two temperatures
 * and the humidity to the rolling graph. The graph state (the three collections and bMode) is only
 * changed inside UpdateRealtimeGraphCall, which runs on the plotter's dispatcher. The button
 * handlers open value or list editors for controller addresses 200 to 292, and the power and
 * defrost images toggle bits at address 262 after a confirmation. Init must run before the first
 * frame, because it creates the collections the graph appends to.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Util;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Threading;
using Common;
using Microsoft.Win32;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// 개별제어 2드럼
    /// </summary>
    public partial class DV_UCIndividualControlV11 : BaseDetailView
    {
        /// <summary>
        /// Records which graph layout is on the plotter right now. It starts true to match the
        /// three lines that Init adds. UpdateRealtimeGraphCall compares it with the flag derived
        /// from each frame, rebuilds the lines only when the two differ, and then stores the new
        /// flag.
        /// </summary>
        bool bMode = true;       // true : individual, false : simultaneous
        /// <summary>
        /// The three series are filled in lockstep: every accepted frame appends one item to each
        /// collection with the same Date, and old items are pruned from the front. The collections
        /// therefore stay sorted by time, with the oldest item at index 0.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;        // 실시간 그래프 데이터
        ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;        // 실시간 그래프 데이터
        ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;        // 실시간 그래프 데이터
        /// <summary>
        /// Indexed by series: 0 is the first temperature, 1 the second temperature and 2 humidity.
        /// Index 1 is only drawn in the individual layout.
        /// </summary>
        Color[] rt_colors = new Color[3];

        private static Func<RealtimeGraphItem, double> amu;

        /// <summary>
        /// This constructor leaves controller unset. The power and defrost image handlers check for
        /// that and show an error instead of writing.
        /// </summary>
        public DV_UCIndividualControlV11()
        {
            InitializeComponent();
            Init();
        }

        public DV_UCIndividualControlV11(Common.Controller ctrl, string controllerName) : base()
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            // The controller's recent_data bytes are what the click handlers read to learn current
            // values. Their index is the address minus 200; for example, address 215 is read as
            // recent_data[15].
            this.controller = ctrl;
            Init();
        }

        private void Init()
        {
            // Each color is paired with a collection by index. The same pairing is reused whenever
            // the lines are rebuilt, so a series keeps its color across layout changes.
            rt_colors = new Color[3];
            rt_colors[0] = Color.FromRgb(0xFF, 0xA1, 0x00);
            rt_colors[1] = Color.FromRgb(0xA1, 0x00, 0xFF);
            rt_colors[2] = Color.FromRgb(0x00, 0xA1, 0xFF);

            // The data sources wrap these exact instances, and UpdateRealtimeGraphCall keeps
            // adding to the same fields. Assigning new collections later would leave the plotted
            // lines reading the old ones.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            // The initial layout is the individual one, with both unit temperatures and humidity,
            // which agrees with bMode starting as true.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("unit1_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("unit2_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
            // Keeps the legend at the right edge so it covers less of the newest points.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // The door layer of both unit animations starts hidden; nothing else in this view
            // turns it back on.
            UpdateAnimation(ani1, "ShowDoor", false);
            UpdateAnimation(ani2, "ShowDoor", false);
        }

        /// <summary>
        /// Realtime Graph 를 위한 Data Source
        /// </summary>
        /// <param name="rates"></param>
        /// <returns></returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // The returned source reads its points straight from the collection that is passed in,
            // so whatever is added to or pruned from that collection is what the line draws.
            EnumerableDataSource<RealtimeGraphItem> graphDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X is the item's Date converted through dateAxis, so points land on the plotter's
            // time axis. Y is the stored Rate, already in display units (°C or %).
            graphDataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graphDataSource.SetYMapping(ci => ci.Rate);

            return graphDataSource;
        }

        /// <summary>
        /// Called with each raw frame from the controller. Every field is read through CalAddress
        /// with an address in 200..294, or taken directly from a frame byte for status bits. The
        /// frame must be long enough for every address and index used here; only null and empty
        /// frames are rejected.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame returns at once, so every text, LED and the graph keep their
            // previous state.
            if (data == null) return;
            if (data.Length == 0) return;
            byte[] val = new byte[2];
            short svalue;
            double dblUnit1Temper = 0;
            double dblUnit2Temper = 0;
            ushort usvalue;
            double dblHumi = 0;
            string strValue = string.Empty;

            #region  설정
            //SetTemper1
            svalue = CalAddress.mGetConverterAddrToInt16(data, 200);
            // Signed values are stored in tenths and shown with one decimal. For example, raw 235
            // shows as 23.5℃ and raw -55 as -5.5℃.
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupTemper1, strValue);

            //SetTemper2
            svalue = CalAddress.mGetConverterAddrToInt16(data, 201);
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupTemper2, strValue);

            //SetDeviationCool1
            svalue = CalAddress.mGetConverterAddrToInt16(data, 202);
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupCoolingDev1, strValue);

            //SetDeviationCool2
            svalue = CalAddress.mGetConverterAddrToInt16(data, 203);
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupCoolingDev2, strValue);

            //SetHumi
            svalue = CalAddress.mGetConverterAddrToInt16(data, 204);
            strValue = string.Format("{0:F1}%", svalue * 0.1);
            // Humidity uses the same tenths scale, so raw 655 shows as 65.5%.
            UpdateTextBlock(txtSetupHumi, strValue);

            //SetDeviationHumi
            svalue = CalAddress.mGetConverterAddrToInt16(data, 205);
            strValue = string.Format("{0:F1}%", svalue * 0.1);
            UpdateTextBlock(txtSetupHumiDev, strValue);

            //PowerReturn_Control
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 206);
            // A zero delay is shown with the "unused" text instead of 0, and any other value is
            // shown as seconds; raw 30 becomes "30" followed by the sec text. The matching editor
            // treats 0 as the same special value.
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerReturn, strValue);

            //StopDelay_Control
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 207);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, strValue);

            //FanDelayTime_Control
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, strValue);

            //CompDelayTime_Control
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 209);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, strValue);

            //PumpdownTime_Control
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 210);
            // For pump-down, 0 is shown as the literal "LP" instead of "unused". The pump-down
            // editor passes the same "LP" label for 0.
            if (usvalue == 0) strValue = "LP";
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, strValue);

            //Air_BlowMethod
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 211);
            // Codes 0, 1 and 2 are the same ones that btnSetupAirblowType_Click offers, so what is
            // written there reads back here with the same label.
            if (usvalue == 0) strValue = Res2Str("manual");
            else if (usvalue == 1) strValue = Res2Str("auto");
            else if (usvalue == 2) strValue = Res2Str("switching");
            UpdateTextBlock(txtSetupAirblowType, strValue);

            //FanWork_Time
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 212);
            // Fan switching run and stop times have no zero special case and are shown as plain
            // minutes.
            strValue = usvalue.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupFanSwitchingRun, strValue);

            //FanStop_Time
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 213);
            strValue = usvalue.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupFanSwitchingStop, strValue);

            //Networked_System
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // Value 3 at address 215 switches the view to individual control. The second unit's
            // setting buttons appear and the unit-1 titles become unit-specific; every other value
            // hides those buttons and uses the shared titles.
            if (usvalue == 3)
            {
                strValue = Res2Str("indivisual_control");
                //Panel2
                ShowControl(btnSetupTemper2, true);
                ShowControl(btnSetupCoolingDev2, true);
                ShowControl(btnSetupHeatingDev2, true);
                ShowControl(btnSetupAlarmHighTemper2, true);
                ShowControl(btnSetupAlarmLowTemper2, true);
                ShowControl(btnSetupAlarmHighTemperDelay2, true);
                ShowControl(btnSetupAlarmLowTemperDelay2, true);
                UpdateTextBlock(txtCurTemperTitle, Res2Str("unit1_temper"));
                UpdateTextBlock(txtSetupTemper1Title, Res2Str("setup_eqp1_temper"));
                UpdateTextBlock(txtSetupCoolingDev1Title, Res2Str("setup_eqp1_cooling_dev"));
                UpdateTextBlock(txtSetupHeatingDev1Title, Res2Str("setup_eqp1_heating_dev"));

                UpdateTextBlock(txtSetupAlarmLowTemper1Title, Res2Str("unit1_low_temp"));
                UpdateTextBlock(txtSetupAlarmHighTemper1Title, Res2Str("unit1_high_temp"));
                UpdateTextBlock(txtSetupAlarmLowTemperDelay1Title, Res2Str("setup_eqp1_low_temper_delay"));
                UpdateTextBlock(txtSetupAlarmHighTemperDelay1Title, Res2Str("setup_eqp1_high_temper_delay"));
                // A height of 45 pixels shows the row that holds the second temperature. The other
                // branch sets it to 0, which collapses the row instead of removing it.
                SetRowDefinitionHeight(rdTemper2, 45, GridUnitType.Pixel);
            }
            else
            {
                ShowControl(btnSetupTemper2, false);
                ShowControl(btnSetupCoolingDev2, false);
                ShowControl(btnSetupHeatingDev2, false);
                ShowControl(btnSetupAlarmHighTemper2, false);
                ShowControl(btnSetupAlarmLowTemper2, false);
                ShowControl(btnSetupAlarmHighTemperDelay2, false);
                ShowControl(btnSetupAlarmLowTemperDelay2, false);
                UpdateTextBlock(txtCurTemperTitle, Res2Str("temper"));
                UpdateTextBlock(txtSetupTemper1Title, Res2Str("set_temp"));
                UpdateTextBlock(txtSetupCoolingDev1Title, Res2Str("cooling_dev"));
                UpdateTextBlock(txtSetupHeatingDev1Title, Res2Str("heating_dev"));

                UpdateTextBlock(txtSetupAlarmLowTemper1Title, Res2Str("low_temper"));
                UpdateTextBlock(txtSetupAlarmHighTemper1Title, Res2Str("high_temper"));
                UpdateTextBlock(txtSetupAlarmLowTemperDelay1Title, Res2Str("low_temper_delay"));
                UpdateTextBlock(txtSetupAlarmHighTemperDelay1Title, Res2Str("high_temper_delay"));

                // This collapses the second-temperature row while the controller runs any
                // non-individual mode.
                SetRowDefinitionHeight(rdTemper2, 0, GridUnitType.Pixel);

                // Codes 0, 1 and 2 carry the same meaning as the first three entries of the list
                // in btnSetupComp_Click; code 3 is handled by the branch above.
                if (usvalue == 0) strValue = Res2Str("simultaneous_control");
                else if (usvalue == 1) strValue = Res2Str("step1");
                else if (usvalue == 2) strValue = Res2Str("step2");
            }

            // One text block shows the mode label, whichever branch chose it.
            UpdateTextBlock(txtSetupComp, strValue);

            //RemoteAlarmDelay
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 217);
            // Remote, humidity, fan, compressor, defrost and LP alarm delays (addresses 217 to
            // 226) all follow one rule: 0 shows as unused, and anything else is shown in seconds.
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmRemote, strValue);

            //HumidAlarmDelay
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHumi, strValue);

            //Fan1Alarm_Time
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmFan1, strValue);

            //Compressor1Alarm_Time
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmComp1, strValue);

            //Defrost1Alarm_Time
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmDefrost1, strValue);

            //Fan2Alarm_Time
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmFan2, strValue);

            //Compressor2Alarm_Time
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmComp2, strValue);

            //Defrost2Alarm_Time
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 224);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmDefrost2, strValue);

            //LP1Alarm_Time
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 225);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmLP1, strValue);

            //LP2Alarm_Time
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmLP2, strValue);

            //HighTempAlarmDelay1
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 227);
            // High and low temperature alarm delays (227 to 230) have no zero special case and are
            // always shown in seconds.
            strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHighTemperDelay1, strValue);
            //HighTempAlarmDelay2
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 228);
            strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHighTemperDelay2, strValue);
            //LowTempAlarmDelay1
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 229);
            strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmLowTemperDelay1, strValue);
            //LowTempAlarmDelay2
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 230);
            strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmLowTemperDelay2, strValue);

            //LP_NonStable_alarm_Count
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 231);
            // Zero disables the LP instability alarm. Otherwise the value is a count per hour, so
            // raw 5 shows as "5" followed by the count_per_hour text.
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("count_per_hour");
            UpdateTextBlock(txtSetupAlarmLPUnstable, strValue);

            //HighTempAlarm1
            svalue = CalAddress.mGetConverterAddrToInt16(data, 232);
            // -1000 is the disabled marker for temperature alarms and shows as unused, instead of
            // the -100.0℃ it would otherwise format to. The alarm editors pass -1000 as their
            // special value too.
            if (svalue == -1000) strValue = Res2Str("unused");
            else strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupAlarmHighTemper1, strValue);
            //HighTempAlarm2
            svalue = CalAddress.mGetConverterAddrToInt16(data, 233);
            if (svalue == -1000) strValue = Res2Str("unused");
            else strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupAlarmHighTemper2, strValue);
            //LowTempAlarm1
            svalue = CalAddress.mGetConverterAddrToInt16(data, 234);
            if (svalue == -1000) strValue = Res2Str("unused");
            else strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupAlarmLowTemper1, strValue);
            //LowTempAlarm2
            svalue = CalAddress.mGetConverterAddrToInt16(data, 235);
            if (svalue == -1000) strValue = Res2Str("unused");
            else strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupAlarmLowTemper2, strValue);

            //DefrostType1
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 236);
            // Defrost type codes 0 to 3 match the lists built in btnSetupDefrostType1_Click and
            // btnSetupDefrostType2_Click.
            if (usvalue == 0) strValue = Res2Str("unused");
            else if (usvalue == 1) strValue = Res2Str("natural");
            else if (usvalue == 2) strValue = Res2Str("heater");
            else if (usvalue == 3) strValue = Res2Str("hotgas");
            UpdateTextBlock(txtSetupDefrostType1, strValue);

            //DefrostType2
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (usvalue == 0) strValue = Res2Str("unused");
            else if (usvalue == 1) strValue = Res2Str("natural");
            else if (usvalue == 2) strValue = Res2Str("heater");
            else if (usvalue == 3) strValue = Res2Str("hotgas");
            UpdateTextBlock(txtSetupDefrostType2, strValue);

            //DefrostCycle1
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 238);
            // The defrost cycle is shown in hours and the defrost time, below, in minutes. These
            // are the same units the cycle and time editors use.
            strValue = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle1, strValue);
            //DefrostCycle2
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 239);
            strValue = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle2, strValue);

            //DefrostTime1
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 240);
            strValue = usvalue.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime1, strValue);
            //DefrostTime2
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 241);
            strValue = usvalue.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime2, strValue);

            //TemperSensorType1
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 242);
            // 0 shows NTC and 1 shows PT. The unit-1 sensor type also selects the setpoint range
            // in btnSetupTemper1_Click, through its cached byte recent_data[42].
            if (usvalue == 0) strValue = "NTC";
            else if (usvalue == 1) strValue = "PT";
            UpdateTextBlock(txtSetupSensorType1, strValue);

            //TemperSensorType2
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (usvalue == 0) strValue = "NTC";
            else if (usvalue == 1) strValue = "PT";
            UpdateTextBlock(txtSetupSensorType2, strValue);

            //PT100 lower limit 1
            svalue = CalAddress.mGetConverterAddrToInt16(data, 244);
            // The PT100 limits (244 to 247) are signed tenths, edited with factor 10 in the range
            // -20.0 to 40.0℃.
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupPTLowerLimit1, strValue);

            //PT100 lower limit 2
            svalue = CalAddress.mGetConverterAddrToInt16(data, 245);
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupPTLowerLimit2, strValue);
            //PT100 upper limit 1
            svalue = CalAddress.mGetConverterAddrToInt16(data, 246);
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupPTUpperLimit1, strValue);
            //PT100 upper limit 2
            svalue = CalAddress.mGetConverterAddrToInt16(data, 247);
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupPTUpperLimit2, strValue);

            //누적 동작 시간
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 248);
            // Accumulated run hours for the fans, compressors and humidifier (248 to 252) are
            // unsigned, so they read from 0 to 65535 hours with no special values.
            strValue = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtFan1AccumTime, strValue);

            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 249);
            strValue = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, strValue);

            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 250);
            strValue = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtFan2AccumTime, strValue);

            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 251);
            strValue = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, strValue);

            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 252);
            strValue = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumiAccumTime, strValue);

            //FanDelayTime_Defrost
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 253);
            // Defrost-related fan and cooling delays use the same zero-means-unused rule as the
            // other delays.
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostNFanDelay, strValue);

            //CompDelayTime_Defrost
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 254);
            if (usvalue == 0) strValue = Res2Str("unused");
            else strValue = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, strValue);

            //CompSequenceControl
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 255);
            // Codes 0 and 1 correspond to the two entries offered by btnSetupCompSwitching_Click.
            if (usvalue == 0) strValue = Res2Str("seq_shift");
            else if (usvalue == 1) strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCompSwitching, strValue);

            //use_of_humidity_control
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 256);
            // Only 0 and 1 are labelled here; btnSetupHumiUsed_Click offers the same two codes.
            if (usvalue == 0) strValue = Res2Str("unused");
            else if (usvalue == 1) strValue = Res2Str("used");
            UpdateTextBlock(txtSetupHumiUsed, strValue);

            //Temper1CalCorrectionFactor
            svalue = CalAddress.mGetConverterAddrToInt16(data, 257);
            // Calibration offsets are signed tenths, so raw -12 shows as -1.2℃. The editors allow
            // -9.9 to 9.9.
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupAI1Cal, strValue);

            //Temper2CalCorrectionFactor
            svalue = CalAddress.mGetConverterAddrToInt16(data, 258);
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupAI2Cal, strValue);

            //Temper3CalCorrectionFactor
            svalue = CalAddress.mGetConverterAddrToInt16(data, 259);
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupAI3Cal, strValue);

            //Temper4CalCorrectionFactor
            svalue = CalAddress.mGetConverterAddrToInt16(data, 260);
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupAI4Cal, strValue);

            //HumiCalCorrectionFactor
            svalue = CalAddress.mGetConverterAddrToInt16(data, 261);
            strValue = string.Format("{0:F1}%", svalue * 0.1);
            UpdateTextBlock(txtSetupHumiCal, strValue);
            #endregion

            /// 상태

            SetImagePowerButton(imgPower, data[128], 1);
            // Byte 128 carries run state: bit 1 is power, bit 2 is unit-1 defrost and bit 4 is
            // unit-2 defrost. These are the same masks the image click handlers toggle at address
            // 262, so a button's image reflects the bit it writes.
            SetImageDefrostButton(imgDefrost1, data[128], 2);
            SetImageDefrostButton(imgDefrost2, data[128], 4);

            //냉각,가습,난방,연동

            SetLEDForSystem(data[128], 8, imgSystemCooling);
            // Bits 8, 16 and 32 of byte 128 light the cooling, humidifying and heating LEDs. The
            // remote LED instead uses bit 16 of byte 127.
            SetLEDForSystem(data[128], 16, imgSystemHumi);
            SetLEDForSystem(data[128], 32, imgSystemHeating);
            SetLEDForSystem(data[127], 16, imgSystemRemote);

            //Warning
            //FAN MOTOR ALARM
            SetLEDForWarning(data[130], 1, imgWarnFan1);

            //COMP MOTOR ALARM
            SetLEDForWarning(data[130], 2, imgWarnComp1);

            //LP OPEN ALARM
            SetLEDForWarning(data[130], 4, imgWarnLP1);

            //LP NONSTABLE ALARM
            SetLEDForWarning(data[130], 16, imgWarnLP1Unstable);

            //DEFROSTING TIME OVER ALARM
            SetLEDForWarning(data[130], 32, imgWarnDefrost1);

            //LOW TEMPERATURE ALARM
            SetLEDForWarning(data[130], 64, imgWarnLowTemper1);

            //HIGH TEMPERATURE ALARM
            SetLEDForWarning(data[130], 128, imgWarnHighTemper1);

            //FAN MOTOR ALARM
            SetLEDForWarning(data[129], 1, imgWarnFan2);

            //COMP MOTOR ALARM
            SetLEDForWarning(data[129], 2, imgWarnComp2);

            //LP OPEN ALARM
            SetLEDForWarning(data[129], 4, imgWarnLP2);

            //LP NONSTABLE ALARM
            SetLEDForWarning(data[129], 16, imgWarnLP2Unstable);

            //DEFROSTING TIME OVER ALARM
            SetLEDForWarning(data[129], 32, imgWarnDefrost2);

            //LOW TEMPERATURE ALARM
            SetLEDForWarning(data[129], 64, imgWarnLowTemper2);

            //HIGH TEMPERATURE ALARM
            SetLEDForWarning(data[129], 128, imgWarnHighTemper2);

            //Bit0: AI1 SENSOR ALARM
            SetLEDForWarning(data[132], 1, imgWarnAI1);
            //Bit1: AI2 SENSOR ALARM
            SetLEDForWarning(data[132], 2, imgWarnAI2);
            //Bit2: AI3 SENSOR ALARM
            SetLEDForWarning(data[132], 4, imgWarnAI3);
            //Bit3: AI4 SENSOR ALARM
            SetLEDForWarning(data[132], 8, imgWarnAI4);
            //Bit4: Humi ALARM
            SetLEDForWarning(data[132], 16, imgWarnHumi);
            //Bit5: Humi SENSOR ALARM
            SetLEDForWarning(data[132], 32, imgWarnHumiSensor);


            //[출력]
            SetLEDForSystem(data[148], 1, imgOutputFan1);//#소자함FAN
            // Byte 148 holds the unit outputs: bits 1, 2, 4 and 8 belong to unit 1 and bits 16,
            // 32, 64 and 128 to unit 2, in the same order. For example, 0x45 sets bits 1, 4 and
            // 64, which lights fan 1, compressor 1 and compressor 2.
            SetLEDForSystem(data[148], 2, imgOutputSol1);//#전자밸브
            SetLEDForSystem(data[148], 4, imgOutputComp1);//#압축기
            SetLEDForSystem(data[148], 8, imgOutputDefrost1);//#성애제거
            SetLEDForSystem(data[148], 16, imgOutputFan2);//#소자함FAN
            SetLEDForSystem(data[148], 32, imgOutputSol2);//#전자밸브
            SetLEDForSystem(data[148], 64, imgOutputComp2);//#압축기
            SetLEDForSystem(data[148], 128, imgOutputDefrost2);//#성애제거
            // Byte 150 holds the humidifier (bit 1) and the two heater outputs (bits 2 and 4). The
            // heater bits also feed the defrost animation below.
            SetLEDForSystem(data[150], 1, imgOutputHumi);//#가습기
            SetLEDForSystem(data[150], 2, imgOutputHeater1);//#heating dev1
            SetLEDForSystem(data[150], 4, imgOutputHeater2);//#heating dev2

            //1번 유닛 애니메이션 갱신
            if ((data[148] & 8) > 0 || (data[150] & 0x02) > 0) UpdateAnimation(ani1, "Defrost", true);
            else UpdateAnimation(ani1, "Defrost", false);

            // Each output bit sets its animation layer in both directions, so a layer stops as
            // soon as its bit clears. The defrost layer runs when either the defrost output or
            // that unit's heater bit is set.
            if ((data[148] & 2) > 0) UpdateAnimation(ani1, "SolenoidValve", true);
            else UpdateAnimation(ani1, "SolenoidValve", false);

            // A single compressor bit drives three layers at once (compressor, condenser and
            // pipe), so they always start and stop together.
            if ((data[148] & 4) > 0) { UpdateAnimation(ani1, "Compressor", true); UpdateAnimation(ani1, "Condensor", true); UpdateAnimation(ani1, "Pipe", true); }
            else { UpdateAnimation(ani1, "Compressor", false); UpdateAnimation(ani1, "Condensor", false); UpdateAnimation(ani1, "Pipe", false); }

            if ((data[148] & 1) > 0) UpdateAnimation(ani1, "Evaporator", true);
            else UpdateAnimation(ani1, "Evaporator", false);


            //2번 유닛 애니메이션 갱신
            if ((data[148] & 128) > 0 || (data[150] & 0x04) > 0) UpdateAnimation(ani2, "Defrost", true);
            else UpdateAnimation(ani2, "Defrost", false);

            // Unit 2 mirrors unit 1 using the upper bits of byte 148 and heater bit 0x04 of byte
            // 150.
            if ((data[148] & 32) > 0) UpdateAnimation(ani2, "SolenoidValve", true);
            else UpdateAnimation(ani2, "SolenoidValve", false);

            if ((data[148] & 64) > 0) { UpdateAnimation(ani2, "Compressor", true); UpdateAnimation(ani2, "Condensor", true); UpdateAnimation(ani2, "Pipe", true); }
            else { UpdateAnimation(ani2, "Compressor", false); UpdateAnimation(ani2, "Condensor", false); UpdateAnimation(ani2, "Pipe", false); }

            if ((data[148] & 16) > 0) UpdateAnimation(ani2, "Evaporator", true);
            else UpdateAnimation(ani2, "Evaporator", false);


            #region 동작정보
            // A zero in byte 88 takes unit 1's temperature from address 276; any other value takes
            // it from 278. The result is also kept in dblUnit1Temper for the graph.
            if (data[88] == 0)
            {
                svalue = CalAddress.mGetConverterAddrToInt16(data, 276);
                dblUnit1Temper = svalue * 0.1;
                strValue = string.Format("{0:F1}℃", dblUnit1Temper);
                UpdateTextBlock(curTemper1, strValue);
            }
            else
            {
                svalue = CalAddress.mGetConverterAddrToInt16(data, 278);
                dblUnit1Temper = svalue * 0.1;
                strValue = string.Format("{0:F1}℃", dblUnit1Temper);
                UpdateTextBlock(curTemper1, strValue);
            }

            // Unit 2 follows the same choice using byte 90, with addresses 277 and 279.
            if (data[90] == 0)
            {
                svalue = CalAddress.mGetConverterAddrToInt16(data, 277);
                dblUnit2Temper = svalue * 0.1;
                strValue = string.Format("{0:F1}℃", dblUnit2Temper);
                UpdateTextBlock(curTemper2, strValue);
            }
            else
            {
                svalue = CalAddress.mGetConverterAddrToInt16(data, 279);
                dblUnit2Temper = svalue * 0.1;
                strValue = string.Format("{0:F1}℃", dblUnit2Temper);
                UpdateTextBlock(curTemper2, strValue);
            }

            // Humidity at address 280 becomes the third graph series, after the same tenths
            // scaling.
            svalue = CalAddress.mGetConverterAddrToInt16(data, 280);
            dblHumi = svalue * 0.1;
            strValue = string.Format("{0:F1}%", dblHumi);
            UpdateTextBlock(curHumi, strValue);
            #endregion

            #region  TIMER정보
            ushort hour;
            ushort minute;
            ushort second;

            //remain_time_to_defrost1
            if ((data[128] & 2) == 0)
            {
                // With unit 1's defrost bit clear, the text counts down to the next defrost using
                // hours from 283 and minutes from 281. For example, 2 and 15 give "<remain text>
                // 2<hours> 15<minute>". While defrost runs, the text shows minutes from 285 and
                // seconds from 287 instead.
                hour = CalAddress.mGetConverterAddrToUInt16(data, 283);
                minute = CalAddress.mGetConverterAddrToUInt16(data, 281);
                strValue = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_to_defrost"),
                    hour, Res2Str("hours"), minute, Res2Str("minute"));
                UpdateTextBlock(txtDefrostingTime1, strValue);
            }
            else
            {
                minute = CalAddress.mGetConverterAddrToUInt16(data, 285);
                second = CalAddress.mGetConverterAddrToUInt16(data, 287);
                strValue = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"),
                    minute, Res2Str("minute"), second, Res2Str("sec"));
                UpdateTextBlock(txtDefrostingTime1, strValue);
            }

            //remain_time_to_defrost2
            if ((data[128] & 4) == 0)
            {
                // Unit 2 uses defrost bit 4, with hours and minutes from 284 and 282, or minutes
                // and seconds from 286 and 288 while defrosting.
                hour = CalAddress.mGetConverterAddrToUInt16(data, 284);
                minute = CalAddress.mGetConverterAddrToUInt16(data, 282);
                strValue = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_to_defrost"),
                    hour, Res2Str("hours"), minute, Res2Str("minute"));
                UpdateTextBlock(txtDefrostingTime2, strValue);
            }
            else
            {
                minute = CalAddress.mGetConverterAddrToUInt16(data, 286);
                second = CalAddress.mGetConverterAddrToUInt16(data, 288);
                strValue = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"),
                    minute, Res2Str("minute"), second, Res2Str("sec"));
                UpdateTextBlock(txtDefrostingTime2, strValue);
            }

            //SetDeviationHeat1
            svalue = CalAddress.mGetConverterAddrToInt16(data, 290);
            // Heating deviations sit at 290 and 291, outside the 200–261 setting block, but use
            // the same tenths scale. btnSetupHeatingDev1_Click and btnSetupHeatingDev2_Click edit
            // them with factor 10.
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupHeatingDev1, strValue);

            //SetDeviationHeat2
            svalue = CalAddress.mGetConverterAddrToInt16(data, 291);
            strValue = string.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupHeatingDev2, strValue);

            //HeaterSequenceControl
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 292);
            // Codes 0 and 1 match the list in btnSetupHeatingSwitching_Click.
            if (usvalue == 0) strValue = Res2Str("seq_shift");
            else if (usvalue == 1) strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingSwitching, strValue);

            //Heater1 누적 동작 시간
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 293);
            // Heater run hours (293, 294) are unsigned and are shown without a zero special case.
            strValue = string.Format("{0}{1}", usvalue.ToString(), Res2Str("hours"));
            UpdateTextBlock(txtHeater1AccumTime, strValue);

            //Heater2 누적 동작 시간
            usvalue = CalAddress.mGetConverterAddrToUInt16(data, 294);
            strValue = string.Format("{0}{1}", usvalue.ToString(), Res2Str("hours"));
            UpdateTextBlock(txtHeater2AccumTime, strValue);
            #endregion


            // The graph is updated last, once all three readings are decoded. The layout flag is
            // true only when byte 34 equals 3, which selects the two-temperature layout.
            UpdateRealtimeGraph(dblUnit1Temper, dblUnit2Temper, dblHumi, data[34] == 3); ;
        }

        /// <summary>
        /// 실시간 그래프 Update
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="value3"></param>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, bool bIndividual);
        /// <summary>
        /// BeginInvoke queues the work on the plotter's dispatcher and returns at once, so UpdateUI
        /// does not wait for the graph. The collections are only changed on that dispatcher thread.
        /// The values travel boxed in an object array, in the delegate's parameter order.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, bool bIndividual)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, bIndividual });
        }

        /// <summary>
        /// Prunes all three series to the configured time window, appends one timestamped point to
        /// each, and rebuilds the plotted lines when the layout flag changes. Any exception is
        /// logged, and the points and lines stay as far as they got.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, bool bIndividual)
        {
            // One timestamp is taken and shared by all three new items, so the series stay aligned
            // point for point.
            DateTime dateRealtimeGraph = System.DateTime.Now;
            try
            {
                // Because items are appended in time order, only the front can be too old. Each
                // loop removes from index 0 until the first item inside the window, then stops.
                // With a width of 5 minutes (300 s), an item 301 s old is removed and one 299 s
                // old ends the loop.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col1[0];
                        if ((System.DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col1.RemoveAt(0);
                        }
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col2[0];
                        if ((System.DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col2.RemoveAt(0);
                        }
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col3[0];
                        if ((System.DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col3.RemoveAt(0);
                        }
                        else break;
                    }
                    else break;
                }

                // Skips a frame whose timestamp is not later than the last stored point. The
                // method returns before any Add, so the three series keep equal lengths.
                if (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dateRealtimeGraph <= rgi.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = dateRealtimeGraph, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = dateRealtimeGraph, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = dateRealtimeGraph, Rate = value3 });

                // The lines are rebuilt only when the flag differs from bMode, not on every frame.
                if (bMode != bIndividual)
                {
                    // Walking backwards keeps removal from shifting children not yet visited.
                    // Matching on the type name "LineGraph" removes only the lines and leaves the
                    // plotter's other children in place.
                    for (int j = this.realtimePlotter.Children.Count - 1; j >= 0; j--)
                    {
                        string name = this.realtimePlotter.Children[j].GetType().Name;
                        if (name == "LineGraph")
                        {
                            this.realtimePlotter.Children.Remove(this.realtimePlotter.Children[j]);
                        }
                    }
                    // The individual layout draws all three series. The simultaneous layout draws
                    // only the first temperature and humidity. rtgraph_col2 is still filled and
                    // pruned while hidden, so its history is there when the individual layout
                    // returns.
                    if (bIndividual)
                    {
                        this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("unit1_temper"));
                        this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("unit2_temper"));
                        this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
                    }
                    else
                    {
                        this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
                        this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
                    }
                    // Stored only after the rebuild, so later frames with the same flag leave the
                    // lines alone.
                    bMode = bIndividual;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with its stack and not rethrown, so the dispatcher keeps
                // running and the next frame tries again.
                Util.Logging.PrintLog("DV_UCIndividualControlV11::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Toggles one or more defrost bits in the word at address. mask chooses the bits, value is
        /// the current word, and name labels the prompts and log. The user must pass an authority
        /// check and confirm before anything is written.
        /// </summary>
        protected void SetupChangeDefrostValue(ushort address, ushort value, byte mask, string name)
        {
            // Users with NORMAL authority get an error box, and nothing is sent to the controller.
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                System.Windows.MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("ok"),
                     System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return;
            }

            // If any bit in mask is set, defrost counts as running and the prompt asks to stop it.
            // Otherwise the prompt asks to start it.
            bool bRun = ((value & mask) > 0);
            MessageBoxResult r;
            if (bRun) r = System.Windows.MessageBox.Show(string.Format("{0} - {1}", name, Res2Str("defrost_stop_q")), Res2Str("notify"),
                    System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            else r = System.Windows.MessageBox.Show(string.Format("{0} - {1}", name, Res2Str("defrost_start_q")), Res2Str("notify"),
                System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            // Choosing No leaves the controller untouched.
            if (r == MessageBoxResult.No) return;

            bRun = !bRun;
            // Keeps every bit except those in mask, then sets the mask bits only when starting.
            // For example, value 0x0007 with mask 2 (running) becomes 0x0005 to stop, and value
            // 0x0001 with mask 2 (stopped) becomes 0x0003 to start.
            ushort buffer = (ushort)(value & (0xFF00 | ~mask));
            if (bRun) buffer |= (ushort)mask;

            string LogMessage = string.Format("{0} - {1} : {2}", name, Res2Str("defrost"), bRun ? Res2Str("run") : Res2Str("stop"));

            // The log text and the run flag (1 to start, 0 to stop) go along with the write. The
            // returned success flag decides which box is shown.
            if (SetValueForController(address, buffer, LogMessage, (byte)2, bRun ? 1 : 0))
            {
                System.Windows.MessageBox.Show(Res2Str("applied"), Res2Str("ok"), System.Windows.MessageBoxButton.OK,
                System.Windows.MessageBoxImage.Asterisk);
            }
            else
            {
                // On failure the text shown comes from XProtocolManager's DisplayErrMsg, not from
                // this method.
                System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), System.Windows.MessageBoxButton.OK,
                System.Windows.MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Toggles bit 1 of the word at address 262. That is the same bit UpdateUI reads from byte
        /// 128 to draw the power image.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no cached word to modify, so the handler shows an
            // error and returns.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK,
                   System.Windows.MessageBoxImage.Error);
                return;
            }
            else
            SetupChangePowerValue(262, (ushort)controller.recent_data[62],1);
        }

        private void imgDefrost1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // recent_data[15] is the cached value of address 215. In individual mode (3), unit 1
            // toggles mask 2 alone. In any other mode, mask 6 covers both units: a running defrost
            // on either unit counts as running, and stopping clears both bits.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK,
                   System.Windows.MessageBoxImage.Error);
                return;
            }
            else if (controller.recent_data[15] == (byte)3) 
                SetupChangeDefrostValue(262, (ushort)controller.recent_data[62], (byte)2, Res2Str("unit1"));
            else SetupChangeDefrostValue(262, (ushort)controller.recent_data[62], (byte)6);
        }

        private void imgDefrost2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Unit 2 follows the same rule, using mask 4 in individual mode and the shared mask 6
            // otherwise.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK,
                   System.Windows.MessageBoxImage.Error);
                return;
            }
            else if (controller.recent_data[15] == (byte)3)
                SetupChangeDefrostValue(262, (ushort)controller.recent_data[62], (byte)4, Res2Str("unit2"));
            else SetupChangeDefrostValue(262, (ushort)controller.recent_data[62], (byte)6);

        }

        private void btnSetupTemper1_Click(object sender, RoutedEventArgs e)
        {
            // The setpoint range depends on the unit-1 sensor type cached at recent_data[42]. A
            // value of 0, shown as NTC, allows -40 to 40℃; anything else allows -100 to 100℃. The
            // factor 10 pairs with the tenths scale that UpdateUI uses for address 200.
            if (controller.recent_data[42] == (byte)0)
                SetupControllerValue(sender as Button, "℃", 200, 10, string.Format("{0}{1}", Res2Str("range"), ":-40.0~40.0℃"), -40, 40);
            else
                SetupControllerValue(sender as Button, "℃", 200, 10, string.Format("{0}{1}", Res2Str("range"), ":-100.0~100.0℃"), -100, 100);
        }

        private void btnSetupCoolingDev1_Click(object sender, RoutedEventArgs e)
        {
            // Deviations accept 0.1 to 9.9 in tenths, so zero is not offered here.
            SetupControllerValue(sender as Button, "℃", 202, 10, string.Format("{0}{1}", Res2Str("range"), ":0.1~9.9℃"), 0.1, 9.9);
        }

        private void btnSetupTemper2_Click(object sender, RoutedEventArgs e)
        {
            // The unit-2 setpoint range follows the unit-2 sensor type cached at recent_data[43],
            // with the same two ranges as unit 1.
            if (controller.recent_data[43] == (byte)0)            
                SetupControllerValue(sender as Button, "℃", 201, 10, string.Format("{0}{1}", Res2Str("range"), ":-40.0~40.0℃"), -40, 40);
            else
                SetupControllerValue(sender as Button, "℃", 201, 10, string.Format("{0}{1}", Res2Str("range"), ":-100.0~100.0℃"), -100, 100);
        }

        private void btnSetupCoolingDev2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender as Button, "℃", 203, 10, string.Format("{0}{1}", Res2Str("range"), ":0.1~9.9℃"), 0.1, 9.9);
        }

        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            // Humidity setpoint is 20 to 90% in tenths, matching the % formatting in UpdateUI.
            SetupControllerValue(sender as Button, "%", 204, 10, string.Format("{0}{1}", Res2Str("range"), ":20.0~90.0%"), 20, 90);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender as Button, "%", 205, 10, string.Format("{0}{1}", Res2Str("range"), ":0.1~9.9%"), 0.1, 9.9);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // 0 is offered as the special value labelled unused, the same label UpdateUI shows for
            // 0. The last argument is true when the cached byte for address 206 is 0. The delay
            // handlers below follow the same pattern with their own address and range.
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 206, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 207, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // The cooling delay allows up to 900 seconds, wider than the 250-second limit of its
            // neighbours.
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 208, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~900", Res2Str("sec")), 1, 900, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 209, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // The special value 0 is labelled "LP" here, matching the pump-down text in UpdateUI.
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 210, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")),
                1, 250, true, 0, "LP", controller.recent_data[10] == 0);
        }

        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            // The list codes and labels must stay in step with the air-blow decoding in UpdateUI,
            // because the selected code is written as the raw value.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("manual"));
            lvi.Add(1, Res2Str("auto"));
            lvi.Add(2, Res2Str("switching"));
            SetupControllerListValue(sender as Button, controller.recent_data[11], 211, true, lvi);
        }

        private void btnSetupFanSwitchingRun_Click(object sender, RoutedEventArgs e)
        {
            // Fan switching run and stop times take 1 to 60 minutes with no special value,
            // matching the plain minute display.
            ParameterSetupControllerValue(sender as Button, Res2Str("minute"), 212, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), 1, 60);
        }

        private void btnSetupFanSwitchingStop_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, Res2Str("minute"), 213, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), 1, 60);
        }

        private void btnSetupComp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("simultaneous_control"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            lvi.Add(3, Res2Str("indivisual_control"));
            // Code 3 is individual control, which makes UpdateUI show the second unit's settings
            // and collapsed row. The other codes select the shared layout.
            SetupControllerListValue(sender as Button, controller.recent_data[15], 215, true, lvi);
        }

        private void btnSetupCompSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));
            // The cached current value comes from recent_data[55], the byte for address 255.
            SetupControllerListValue(sender as Button, controller.recent_data[55], 255, true, lvi);
        }

        private void btnSetupHumiUsed_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            // Humidity control is a two-code list, 0 and 1, read from recent_data[56].
            SetupControllerListValue(sender as Button, controller.recent_data[56], 256, true, lvi);
        }
        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 217, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupAlarmHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 218, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupAlarmFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 219, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupAlarmComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 220, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSetupAlarmLP1_Click(object sender, RoutedEventArgs e)
        {
            // LP1 alarm delay allows up to 600 seconds, while LP2 stops at 250.
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 225, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        private void btnSetupAlarmDefrost1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 221, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSetupAlarmFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 222, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupAlarmComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 223, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupAlarmLP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 226, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[26] == 0);
        }

        private void btnSetupAlarmDefrost2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 224, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // The LP instability count takes 1 to 20 per hour, with 0 offered as unused.
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("count_per_hour"), 231, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~20", Res2Str("count_per_hour")), 1, 20, true, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupAlarmLowTemper1_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarm limits use -1000 as the special value labelled unused, the same
            // marker UpdateUI shows as unused. The range -99.9 to 100.0 is entered in tenths.
            SetupControllerValue_SingleMatchedValue(sender as Button, "℃", 234, 10, string.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), -99.9, 100.0, true, -1000, Res2Str("unused"), controller.recent_data[34] == -1000);
        }

        private void btnSetupAlarmHighTemper1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, "℃", 232, 10, string.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), -99.9, 100.0, true, -1000, Res2Str("unused"), controller.recent_data[32] == -1000);
        }

        private void btnSetupAlarmLowTemperDelay1_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delays take 1 to 250 seconds with no special value, matching their
            // plain-seconds display.
            ParameterSetupControllerValue(sender as Button, Res2Str("sec"), 229, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250);
        }

        private void btnSetupAlarmHighTemperDelay1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, Res2Str("sec"), 227, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250);
        }

        private void btnSetupAlarmLowTemper2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, "℃", 235, 10, string.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), -99.9, 100.0, true, -1000, Res2Str("unused"), controller.recent_data[35] == -1000);
        }

        private void btnSetupAlarmHighTemper2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, "℃", 233, 10, string.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), -99.9, 100.0, true, -1000, Res2Str("unused"), controller.recent_data[33] == -1000);
        }

        private void btnSetupAlarmLowTemperDelay2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, Res2Str("sec"), 230, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250);
        }

        private void btnSetupAlarmHighTemperDelay2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, Res2Str("sec"), 228, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250);
        }

        private void btnSetupDefrostType1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("natural"));
            lvi.Add(2, Res2Str("heater"));
            lvi.Add(3, Res2Str("hotgas"));
            // The defrost type list offers codes 0 to 3, starting from the cached byte for address
            // 236.
            SetupControllerListValue(sender as Button, controller.recent_data[36], 236, true, lvi);
        }

        private void btnSetupDefrostCycle1_Click(object sender, RoutedEventArgs e)
        {
            // The defrost cycle takes 1 to 24 hours and the defrost time 1 to 60 minutes.
            ParameterSetupControllerValue(sender as Button, Res2Str("hours"), 238, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~24", Res2Str("hours")), 1, 24);
        }

        private void btnSetupDefrostTime1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, Res2Str("minute"), 240, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), 1, 60);
        }

        private void btnSetupDefrostType2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("natural"));
            lvi.Add(2, Res2Str("heater"));
            lvi.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(sender as Button, controller.recent_data[37], 237, true, lvi);
        }

        private void btnSetupDefrostCycle2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, Res2Str("hours"), 239, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~24", Res2Str("hours")), 1, 24);

        }

        private void btnSetupDefrostTime2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, Res2Str("minute"), 241, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), 1, 60);
        }

        private void btnSetupDefrostNFanDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 253, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender as Button, Res2Str("sec"), 254, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnSetupSensorType1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "NTC");
            lvi.Add(1, "PT");
            // Sensor type is a two-code list. Changing it also changes the setpoint range offered
            // by the matching setpoint button.
            SetupControllerListValue(sender as Button, controller.recent_data[42], 242, true, lvi);
        }

        private void btnSetupSensorType2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "NTC");
            lvi.Add(1, "PT");
            SetupControllerListValue(sender as Button, controller.recent_data[43], 243, true, lvi);
        }

        private void btnSetupPTLowerLimit1_Click(object sender, RoutedEventArgs e)
        {
            // PT limits are tenths in -20.0 to 40.0℃; each unit has its own lower and upper
            // address.
            ParameterSetupControllerValue(sender as Button, "℃", 244, 10, string.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), -20, 40);
        }

        private void btnSetupPTUpperLimit1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, "℃", 246, 10, string.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), -20, 40);
        }

        private void btnSetupPTLowerLimit2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, "℃", 245, 10, string.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), -20, 40);
        }

        private void btnSetupPTUpperLimit2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, "℃", 247, 10, string.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), -20, 40);
        }

        private void btnSetupAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets for AI1 to AI4 (257 to 260) and humidity (261) are all tenths in
            // -9.9 to 9.9.
            ParameterSetupControllerValue(sender as Button, "℃", 257, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), -9.9, 9.9);
        }

        private void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, "℃", 258, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), -9.9, 9.9);
        }

        private void btnSetupAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, "℃", 259, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), -9.9, 9.9);
        }

        private void btnSetupAI4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, "℃", 260, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), -9.9, 9.9);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender as Button, "%", 261, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9%"), -9.9, 9.9);
        }

        /// <summary>
        /// Returns the view to a blank, idle state. Titles, button visibility and the
        /// second-temperature row height set by UpdateUI are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            // Both unit animations are stopped as a whole, instead of layer by layer as UpdateUI
            // does.
            RunAnimation(ani1, false);
            RunAnimation(ani2, false);

            // A value of 0 with mask 0 tests no bits, so each button is drawn in its off state.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgDefrost1, 0, 0);
            SetImageDefrostButton(imgDefrost2, 0, 0);

            //냉각,가습,알람출력,연동
            SetLEDForSystem(0, 0, imgSystemCooling);
            // The same zero value and zero mask turn off every system, output and warning LED.
            SetLEDForSystem(0, 0, imgSystemHumi);
            SetLEDForSystem(0, 0, imgSystemRemote);
            SetLEDForSystem(0, 0, imgSystemHeating);

            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputDefrost1);
            SetLEDForSystem(0, 0, imgOutputDefrost2);
            SetLEDForSystem(0, 0, imgOutputFan1);
            SetLEDForSystem(0, 0, imgOutputFan2);
            SetLEDForSystem(0, 0, imgOutputHumi);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);

            SetLEDForSystem(0, 0, imgWarnAI1);
            SetLEDForSystem(0, 0, imgWarnAI2);
            SetLEDForSystem(0, 0, imgWarnAI3);
            SetLEDForSystem(0, 0, imgWarnAI4);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnDefrost1);
            SetLEDForSystem(0, 0, imgWarnDefrost2);
            SetLEDForSystem(0, 0, imgWarnFan1);
            SetLEDForSystem(0, 0, imgWarnFan2);
            SetLEDForSystem(0, 0, imgWarnHighTemper1);
            SetLEDForSystem(0, 0, imgWarnHighTemper2);
            SetLEDForSystem(0, 0, imgWarnHumi);
            SetLEDForSystem(0, 0, imgWarnHumiSensor);
            SetLEDForSystem(0, 0, imgWarnLowTemper1);
            SetLEDForSystem(0, 0, imgWarnLowTemper2);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnLP1Unstable);
            SetLEDForSystem(0, 0, imgWarnLP2Unstable);

            // Empty strings clear readings, timers and setting values until the next frame fills
            // them again.
            UpdateTextBlock(curTemper1, "");
            UpdateTextBlock(curTemper2, "");
            UpdateTextBlock(curHumi, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtFan1AccumTime, "");
            UpdateTextBlock(txtFan2AccumTime, "");
            UpdateTextBlock(txtHumiAccumTime, "");
            UpdateTextBlock(txtDefrostingTime1, "");
            UpdateTextBlock(txtDefrostingTime2, "");
            UpdateTextBlock(txtSetupAI1Cal, "");
            UpdateTextBlock(txtSetupAI2Cal, "");
            UpdateTextBlock(txtSetupAI3Cal, "");
            UpdateTextBlock(txtSetupAI4Cal, "");
            UpdateTextBlock(txtSetupAirblowType, "");
            UpdateTextBlock(txtSetupAlarmComp1, "");
            UpdateTextBlock(txtSetupAlarmComp2, "");
            UpdateTextBlock(txtSetupAlarmDefrost1, "");
            UpdateTextBlock(txtSetupAlarmDefrost2, "");
            UpdateTextBlock(txtSetupAlarmFan1, "");
            UpdateTextBlock(txtSetupAlarmFan2, "");
            UpdateTextBlock(txtSetupAlarmHighTemper1, "");
            UpdateTextBlock(txtSetupAlarmHighTemper2, "");
            UpdateTextBlock(txtSetupAlarmHighTemperDelay1, "");
            UpdateTextBlock(txtSetupAlarmHighTemperDelay2, "");
            UpdateTextBlock(txtSetupAlarmHumi, "");
            UpdateTextBlock(txtSetupAlarmLowTemper1, "");
            UpdateTextBlock(txtSetupAlarmLowTemper2, "");
            UpdateTextBlock(txtSetupAlarmLowTemperDelay1, "");
            UpdateTextBlock(txtSetupAlarmLowTemperDelay2, "");
            UpdateTextBlock(txtSetupAlarmLP1, "");
            UpdateTextBlock(txtSetupAlarmLP2, "");
            UpdateTextBlock(txtSetupAlarmLPUnstable, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupComp, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompSwitching, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingDev1, "");
            UpdateTextBlock(txtSetupCoolingDev2, "");
            UpdateTextBlock(txtSetupDefrostCycle1, "");
            UpdateTextBlock(txtSetupDefrostCycle2, "");
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostNFanDelay, "");
            UpdateTextBlock(txtSetupDefrostTime1, "");
            UpdateTextBlock(txtSetupDefrostTime2, "");
            UpdateTextBlock(txtSetupDefrostType1, "");
            UpdateTextBlock(txtSetupDefrostType2, "");
            UpdateTextBlock(txtSetupFanSwitchingRun, "");
            UpdateTextBlock(txtSetupFanSwitchingStop, "");
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupHumiUsed, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPTLowerLimit1, "");
            UpdateTextBlock(txtSetupPTLowerLimit2, "");
            UpdateTextBlock(txtSetupPTUpperLimit1, "");
            UpdateTextBlock(txtSetupPTUpperLimit2, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSensorType1, "");
            UpdateTextBlock(txtSetupSensorType2, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemper1, "");
            UpdateTextBlock(txtSetupTemper2, "");
        }

        private void btnSetupHeatingDev1_Click(object sender, RoutedEventArgs e)
        {
            // Heating deviations 290 and 291 take 0.1 to 9.9℃ in tenths, matching how UpdateUI
            // formats them.
            SetupControllerValue(sender as Button, "℃", 290, 10, string.Format("{0}{1}", Res2Str("range"), ":0.1~9.9℃"), 0.1, 9.9);                     
        }

        private void btnSetupHeatingDev2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender as Button, "℃", 291, 10, string.Format("{0}{1}", Res2Str("range"), ":0.1~9.9℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));
            // The cached current value comes from recent_data[92], the byte for address 292.
            SetupControllerListValue(sender as Button, controller.recent_data[92], 292, true, lvi);
        }
    }
}
