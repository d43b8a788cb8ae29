/*
 * Shows the live state and settings of a controller with two units (labelled 1호기 and 2호기) plus
 * humidity, and sends setting changes back to it. UpdateUI takes a raw byte block and reads
 * numbered registers through CalAddress. It scales and labels them into text blocks, sets status,
 * warning and output LEDs from bit flags, and drives the ani1 and ani2 storyboards. It then hands
 * both temperatures and the humidity to the real-time graph, which is updated on the plotter's
 * dispatcher: old points are trimmed, one point is added per series, and the lines are rebuilt
 * when the individual-control flag flips. Click handlers take the current value from
 * controller.recent_data and open the base-class setup dialogs for the matching register, while
 * InitializeUI blanks every field.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Util;
using Common;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCIndividualControlV10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCIndividualControlV10 : BaseDetailView
    {
        /// <summary>
        /// Records which graph layout is currently built: true for the three-line layout (two
        /// temperatures plus humidity), false for the two-line one. It starts true because Init
        /// adds the three-line layout, so UpdateRealtimeGraphCall rebuilds only when the flag it
        /// receives differs from this one.
        /// </summary>
        private bool bMode = true;
        /// <summary>
        /// Time-ordered points for the first temperature. UpdateRealtimeGraphCall removes points
        /// from the front and appends at the end, so index 0 holds the oldest point.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Points for the second temperature. Every call that adds points adds one to each of the
        /// three series with the same timestamp, but each series is trimmed on its own.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Humidity points; this series is plotted in both the three-line and the two-line layout.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        /// <summary>
        /// Line colour per series: index 0 for rtgraph_col1, 1 for rtgraph_col2, 2 for
        /// rtgraph_col3. Init allocates and fills a new array, replacing this one.
        /// </summary>
        private Color[] rt_colors = new Color[3];
        /// <summary>
        /// Signature used with Dispatcher.BeginInvoke, so the graph update and its four arguments
        /// can be queued onto the plotter's thread.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, bool bIndividual);

        #region Constructor
        /// <summary>
        /// Builds the view without a controller; this constructor does not assign controller, and
        /// the image click handlers show the invalid-controller message when it is null.
        /// </summary>
        public DV_UCIndividualControlV10()
        {
            // InitializeComponent has to run before Init, because Init uses the XAML-named
            // realtimePlotter, ani1 and ani2.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Builds the view for a given controller and shows controllerName in txtDetailController
        /// before the graph is set up.
        /// </summary>
        public DV_UCIndividualControlV10(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }


        /// <summary>
        /// Sets the series colours, creates three empty series and adds the three-line layout to
        /// the plotter, which matches the initial bMode of true. It then switches off the ShowDoor
        /// storyboard on both unit animations.
        /// </summary>
        private void Init()
        {
            rt_colors = new Color[3];
            rt_colors[0] = Color.FromRgb(255, 161, 0);
            rt_colors[1] = Color.FromRgb(161, 0, 255);
            rt_colors[2] = Color.FromRgb(0, 161, 255);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // UpdateRealtimeGraphCall repeats these same three AddLineGraph calls when it switches
            // back to individual mode, so a title or colour change made here must also be made
            // there.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "1호기 온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "2호기 온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
            // Keeps the plotter legend on the right edge.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // Door display starts off for both units; UpdateUI never turns ShowDoor on.
            UpdateAnimation(ani1, "ShowDoor", false);
            UpdateAnimation(ani2, "ShowDoor", false);
        }

        /// <summary>
        /// Wraps a series collection in a data source whose X value is the point's Date, converted
        /// through dateAxis, and whose Y value is Rate. Because it wraps the collection itself, the
        /// rebuild in UpdateRealtimeGraphCall can make new line graphs over the same points and
        /// keep their history.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Converting through dateAxis keeps the X values on the same scale as the plot's date
            // axis.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => (Double)ci.Rate);
            return ds;
        }


        #endregion

        #region UpdateUI
        /// <summary>
        /// Decodes one data block into the display. A null or empty block returns before any UI
        /// change. Otherwise every read below is done at a fixed position: register numbers
        /// (200–288) go through CalAddress, which does the address mapping, and raw byte indexes
        /// (34, 88, 90, 127–150) are read directly from data.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Signed reads are used for temperatures, humidities and offsets, which may be
            // negative; unsigned reads for delays, counts, hours and enumerated modes.
            Int16 i16_value;
            UInt16 ui16_value;
            double pv1, pv2, hv;
            string str_value = string.Empty;

            // Values are stored in tenths: raw 235 shows "23.5℃", raw -50 shows "-5.0℃".
            i16_value = CalAddress.mGetConverterAddrToInt16(data, 200);  // 설정온도
            str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupTemper1, str_value);

            i16_value = CalAddress.mGetConverterAddrToInt16(data, 201);  // 설정온도
            str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupTemper2, str_value);
            
            i16_value = CalAddress.mGetConverterAddrToInt16(data, 202);  // 설정편차
            str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupCoolingDev1, str_value);

            i16_value = CalAddress.mGetConverterAddrToInt16(data, 203);  // 설정편차
            str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupCoolingDev2, str_value);

            i16_value = CalAddress.mGetConverterAddrToInt16(data, 204);  // 설정습도
            // Humidity uses the same tenths scale with a percent sign, e.g. raw 650 shows "65.0%".
            str_value = string.Format("{0:F1}%", i16_value * 0.1);
            UpdateTextBlock(txtSetupHumi, str_value);

            i16_value = CalAddress.mGetConverterAddrToInt16(data, 205);  // 습도편차
            str_value = string.Format("{0:F1}%", i16_value * 0.1);
            UpdateTextBlock(txtSetupHumiDev, str_value);

            // For this and the following delay registers, a stored 0 means the delay is switched
            // off and shows the "unused" text. Any other value is seconds, so 30 shows "30"
            // followed by the "sec" text.
            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 206); // 정전복구지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerReturn, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 207); // 나중정지지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 208); // 냉방지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 209); // 압축기지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 210); // 펌프다운
            // Zero shows "LP" instead of a time; btnSetupPumpDown_Click pairs the same label with
            // value 0.
            if (ui16_value == 0) str_value = "LP"; else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 211); // 송풍구동
            // 0 shows manual, 1 auto and 2 "교번", the same mapping btnSetupAirblowType_Click
            // offers.
            if (ui16_value == 0) str_value = Res2Str("manual"); else if (ui16_value == 1) str_value = Res2Str("auto"); else if (ui16_value == 2) str_value = "교번";
            UpdateTextBlock(txtSetupAirblowType, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 212); // 팬교번 운전
            // The two fan rotation times have no zero case: 0 shows as "0" plus the minute text.
            str_value = ui16_value.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupFanSwitchingRun, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 213); // 팬교번 정지
            str_value = ui16_value.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupFanSwitchingStop, str_value);

            // Register 215 selects the compressor mode; value 3 ("개별제어") switches the panel to a
            // per-unit layout, and str_value is written to txtSetupComp after the branch.
            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 215); // 압축기
            // Per-unit mode shows the unit 2 setting buttons, prefixes the temperature labels with
            // the unit number and opens row rdTemper2 to 45 pixels.
            if (ui16_value == 3)
            {
                str_value = "개별제어";
                ShowControl(btnSetupTemper2, true);
                ShowControl(btnSetupCoolingDev2, true);
                ShowControl(btnSetupAlarmHighTemper2, true);
                ShowControl(btnSetupAlarmLowTemper2, true);
                ShowControl(btnSetupAlarmHighTemperDelay2, true);
                ShowControl(btnSetupAlarmLowTemperDelay2, true);

                UpdateTextBlock(txtCurTemperTitle, "1호기 온도");
                UpdateTextBlock(txtSetupTemper1Title, "1호기 설정온도");
                UpdateTextBlock(txtSetupCoolingDev1Title, "1호기 냉방편차");
                UpdateTextBlock(txtSetupAlarmLowTemper1Title, "1호기 저온");
                UpdateTextBlock(txtSetupAlarmHighTemper1Title, "1호기 고온");
                UpdateTextBlock(txtSetupAlarmLowTemperDelay1Title, "1호기 저온지연");
                UpdateTextBlock(txtSetupAlarmHighTemperDelay1Title, "1호기 고온지연");
                SetRowDefinitionHeight(rdTemper2, 45, GridUnitType.Pixel);
            }
            else
            {
                // Any other mode hides the unit 2 setting buttons, uses plain labels and collapses
                // rdTemper2 to 0 pixels, so only one set of temperature settings is visible.
                ShowControl(btnSetupTemper2, false);
                ShowControl(btnSetupCoolingDev2, false);
                ShowControl(btnSetupAlarmHighTemper2, false);
                ShowControl(btnSetupAlarmLowTemper2, false);
                ShowControl(btnSetupAlarmHighTemperDelay2, false);
                ShowControl(btnSetupAlarmLowTemperDelay2, false);

                UpdateTextBlock(txtCurTemperTitle, Res2Str("temper"));
                UpdateTextBlock(txtSetupTemper1Title, "설정온도");
                UpdateTextBlock(txtSetupCoolingDev1Title, "냉방편차");
                UpdateTextBlock(txtSetupAlarmLowTemper1Title, "저온");
                UpdateTextBlock(txtSetupAlarmHighTemper1Title, "고온");
                UpdateTextBlock(txtSetupAlarmLowTemperDelay1Title, "저온지연");
                UpdateTextBlock(txtSetupAlarmHighTemperDelay1Title, "고온지연");
                SetRowDefinitionHeight(rdTemper2, 0, GridUnitType.Pixel);

                // 0, 1 and 2 map to the same labels btnSetupComp_Click offers for register 215.
                if (ui16_value == 0) str_value = "동시제어"; else if (ui16_value == 1) str_value = Res2Str("step1"); else if (ui16_value == 2) str_value = Res2Str("step2");
            }
            UpdateTextBlock(txtSetupComp, str_value);

            // The alarm delays from 217 to 226 follow the 0 = "unused", otherwise seconds rule.
            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 217); // 원격알람지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmRemote, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 218); // 습도알람지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHumi, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 219); // 팬1알람지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmFan1, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 220); // 압축기1알람지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmComp1, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 221); // 제상1알람지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmDefrost1, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 222); // 팬2알람지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmFan2, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 223); // 압축기2알람지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmComp2, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 224); // 제상2알람지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmDefrost2, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 225); // LP1알람지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmLP1, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 226); // LP2알람지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmLP2, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 227); // 고온지연1
            // The four high and low temperature alarm delays have no zero case and always show
            // seconds.
            str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHighTemperDelay1, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 228); // 고온지연2
            str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHighTemperDelay2, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 229); // 저온지연1
            str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmLowTemperDelay1, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 230); // 저온지연2
            str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmLowTemperDelay2, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 231); // LP불안정
            // Zero means unused; other values are a count per hour, e.g. 5 shows "5" plus the
            // count-per-hour text.
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("count_per_hour");
            UpdateTextBlock(txtSetupAlarmLPUnstable, str_value);

            // Raw -1000 marks a temperature alarm as unused and is tested before scaling; any
            // other value is tenths, e.g. 150 shows "15.0℃". The alarm setup handlers pass the
            // same -1000 as their special value.
            i16_value = CalAddress.mGetConverterAddrToInt16(data, 232);  // 고온설정온도
            if (i16_value == -1000) str_value = Res2Str("unused"); else str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupAlarmHighTemper1, str_value);

            i16_value = CalAddress.mGetConverterAddrToInt16(data, 233);  // 고온설정온도
            if (i16_value == -1000) str_value = Res2Str("unused"); else str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupAlarmHighTemper2, str_value);
            
            i16_value = CalAddress.mGetConverterAddrToInt16(data, 234);  // 저온설정온도
            if (i16_value == -1000) str_value = Res2Str("unused"); else str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupAlarmLowTemper1, str_value);

            i16_value = CalAddress.mGetConverterAddrToInt16(data, 235);  // 저온설정온도
            if (i16_value == -1000) str_value = Res2Str("unused"); else str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupAlarmLowTemper2, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 236); // 제상타입1
            // Defrost type: 0 unused, 1 natural, 2 heater, 3 "핫가스".
            if (ui16_value == 0) str_value = Res2Str("unused"); else if (ui16_value == 1) str_value = Res2Str("natural"); else if (ui16_value == 2) str_value = Res2Str("heater"); else if (ui16_value == 3) str_value = "핫가스";
            UpdateTextBlock(txtSetupDefrostType1, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 237); // 제상타입2
            if (ui16_value == 0) str_value = Res2Str("unused"); else if (ui16_value == 1) str_value = Res2Str("natural"); else if (ui16_value == 2) str_value = Res2Str("heater"); else if (ui16_value == 3) str_value = "핫가스";
            UpdateTextBlock(txtSetupDefrostType2, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 238); // 제상주기1
            str_value = ui16_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle1, str_value);
            
            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 239); // 제상주기2
            str_value = ui16_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle2, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 240); // 제상시간1
            str_value = ui16_value.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime1, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 241); // 제상시간2
            str_value = ui16_value.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime2, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 242); // EO센서1
            // 0 means NTC and 1 PT. The same setting, read from recent_data, chooses the setpoint
            // range in btnSetupTemper1_Click and btnSetupTemper2_Click.
            if (ui16_value == 0) str_value = "NTC"; else if (ui16_value == 1) str_value = "PT";
            UpdateTextBlock(txtSetupSensorType1, str_value);
            
            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 243); // EO센서2
            if (ui16_value == 0) str_value = "NTC"; else if (ui16_value == 1) str_value = "PT";
            UpdateTextBlock(txtSetupSensorType2, str_value);

            // The compensation values for the two units are also in tenths of a degree.
            i16_value = CalAddress.mGetConverterAddrToInt16(data, 244);  // 저온보상1
            str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupPTLowerLimit1, str_value);

            i16_value = CalAddress.mGetConverterAddrToInt16(data, 245);  // 저온보상2
            str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupPTLowerLimit2, str_value);
            
            i16_value = CalAddress.mGetConverterAddrToInt16(data, 246);  // 고온보상1
            str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupPTUpperLimit1, str_value);

            i16_value = CalAddress.mGetConverterAddrToInt16(data, 247);  // 고온보상2
            str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupPTUpperLimit2, str_value);

            // Accumulated run hours are shown as the raw count with the hours text.
            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 248); // 팬1누적시간
            str_value = ui16_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtFan1AccumTime, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 249); // 압축기1누적시간
            str_value = ui16_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 250); // 팬2누적시간
            str_value = ui16_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtFan2AccumTime, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 251); // 압축기2누적시간
            str_value = ui16_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 252); // 습도누적시간
            str_value = ui16_value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumiAccumTime, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 253); // 제상팬지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostNFanDelay, str_value);
            
            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 254); // 제상냉방지연
            if (ui16_value == 0) str_value = Res2Str("unused"); else str_value = ui16_value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 255); // 교번모드
            // 0 shows "순차교번", 1 shows "적산교번".
            if (ui16_value == 0) str_value = "순차교번"; else if (ui16_value == 1) str_value = "적산교번";
            UpdateTextBlock(txtSetupCompSwitching, str_value);

            ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 256); // 습도사용
            // 0 shows unused and 1 shows used.
            if (ui16_value == 0) str_value = Res2Str("unused"); else if (ui16_value == 1) str_value = Res2Str("used");
            UpdateTextBlock(txtSetupHumiUsed, str_value);

            // Calibration offsets are in tenths; AI1 to AI4 are shown in ℃ and AI5 as a humidity
            // percentage.
            i16_value = CalAddress.mGetConverterAddrToInt16(data, 257);  // AI1
            str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupAI1Cal, str_value);

            i16_value = CalAddress.mGetConverterAddrToInt16(data, 258);  // AI2
            str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupAI2Cal, str_value);

            i16_value = CalAddress.mGetConverterAddrToInt16(data, 259);  // AI3
            str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupAI3Cal, str_value);

            i16_value = CalAddress.mGetConverterAddrToInt16(data, 260);  // AI4
            str_value = string.Format("{0:F1}℃", i16_value * 0.1);
            UpdateTextBlock(txtSetupAI4Cal, str_value);

            i16_value = CalAddress.mGetConverterAddrToInt16(data, 261);  // AI5
            str_value = string.Format("{0:F1}%", i16_value * 0.1);
            UpdateTextBlock(txtSetupHumiCal, str_value);

            // Byte 128 is a status byte read bit by bit: 1 power, 2 unit 1 defrost, 4 unit 2
            // defrost, 8 cooling, 16 humidifier. Bit 16 of byte 127 drives the remote LED. The two
            // defrost bits also choose the countdown texts further down.
            SetImagePowerButton(imgPower, data[128], 1);
            SetImageDefrostButton(imgDefrost1, data[128], 2);
            SetImageDefrostButton(imgDefrost2, data[128], 4);
            SetLEDForSystem(data[128], 8, imgSystemCooling);
            SetLEDForSystem(data[128], 16, imgSystemHumi);
            SetLEDForSystem(data[127], 16, imgSystemRemote);

            // Byte 130 holds unit 1 warnings and byte 129 uses the same bit layout for unit 2: 1
            // fan, 2 compressor, 4 LP, 16 LP unstable, 32 defrost, 64 low temperature, 128 high
            // temperature. Bit 8 is not read in either byte.
            SetLEDForWarning(data[130], 1, imgWarnFan1);
            SetLEDForWarning(data[130], 2, imgWarnComp1);
            SetLEDForWarning(data[130], 4, imgWarnLP1);
            SetLEDForWarning(data[130], 16, imgWarnLP1Unstable);
            SetLEDForWarning(data[130], 32, imgWarnDefrost1);
            SetLEDForWarning(data[130], 64, imgWarnLowTemper1);
            SetLEDForWarning(data[130], 128, imgWarnHighTemper1);
            
            SetLEDForWarning(data[129], 1, imgWarnFan2);
            SetLEDForWarning(data[129], 2, imgWarnComp2);
            SetLEDForWarning(data[129], 4, imgWarnLP2);
            SetLEDForWarning(data[129], 16, imgWarnLP2Unstable);
            SetLEDForWarning(data[129], 32, imgWarnDefrost2);
            SetLEDForWarning(data[129], 64, imgWarnLowTemper2);
            SetLEDForWarning(data[129], 128, imgWarnHighTemper2);

            // Byte 132 holds sensor and humidity warnings: bits 1 to 8 for AI1 to AI4, 16 for
            // humidity and 32 for the humidity sensor.
            SetLEDForWarning(data[132], 1, imgWarnAI1);
            SetLEDForWarning(data[132], 2, imgWarnAI2);
            SetLEDForWarning(data[132], 4, imgWarnAI3);
            SetLEDForWarning(data[132], 8, imgWarnAI4);
            SetLEDForWarning(data[132], 16, imgWarnHumi);
            SetLEDForWarning(data[132], 32, imgWarnHumiSensor);

            // Byte 148 carries unit 1 outputs in its low nibble (1 fan, 2 solenoid, 4 compressor,
            // 8 defrost) and unit 2 outputs in the high nibble in the same order (16, 32, 64,
            // 128). Example: 0x45 lights fan 1, compressor 1 and compressor 2.
            SetLEDForSystem(data[148], 1, imgOutputFan1);
            SetLEDForSystem(data[148], 2, imgOutputSol1);
            SetLEDForSystem(data[148], 4, imgOutputComp1);
            SetLEDForSystem(data[148], 8, imgOutputDefrost1);

            SetLEDForSystem(data[148], 16, imgOutputFan2);
            SetLEDForSystem(data[148], 32, imgOutputSol2);
            SetLEDForSystem(data[148], 64, imgOutputComp2);
            SetLEDForSystem(data[148], 128, imgOutputDefrost2);

            // Bit 1 of byte 150 is the humidifier output.
            SetLEDForSystem(data[150], 1, imgOutputHumi);

            // The animations use the same byte 148 bits as the output LEDs, so the picture and the
            // LEDs agree. Each storyboard is set on or off on every call, so a cleared bit stops
            // its animation.
            if ((data[148] & 8) > 0) UpdateAnimation(ani1, "Defrost", true); else UpdateAnimation(ani1, "Defrost", false);
            if ((data[148] & 2) > 0) UpdateAnimation(ani1, "SolenoidValve", true); else UpdateAnimation(ani1, "SolenoidValve", false);
            // One compressor bit drives three storyboards together: Compressor, Condensor and
            // Pipe.
            if ((data[148] & 4) > 0)
            {
                UpdateAnimation(ani1, "Compressor", true);
                UpdateAnimation(ani1, "Condensor", true);
                UpdateAnimation(ani1, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani1, "Compressor", false);
                UpdateAnimation(ani1, "Condensor", false);
                UpdateAnimation(ani1, "Pipe", false);
            }
            if ((data[148] & 1) > 0) UpdateAnimation(ani1, "Evaporator", true); else UpdateAnimation(ani1, "Evaporator", false);
            
            // Unit 2 repeats the unit 1 logic with the high nibble: 128 defrost, 32 solenoid, 64
            // compressor, 16 evaporator fan.
            if ((data[148] & 128) > 0) UpdateAnimation(ani2, "Defrost", true); else UpdateAnimation(ani2, "Defrost", false);
            if ((data[148] & 32) > 0) UpdateAnimation(ani2, "SolenoidValve", true); else UpdateAnimation(ani2, "SolenoidValve", false);
            if ((data[148] & 64) > 0)
            {
                UpdateAnimation(ani2, "Compressor", true);
                UpdateAnimation(ani2, "Condensor", true);
                UpdateAnimation(ani2, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani2, "Compressor", false);
                UpdateAnimation(ani2, "Condensor", false);
                UpdateAnimation(ani2, "Pipe", false);
            }
            if ((data[148] & 16) > 0) UpdateAnimation(ani2, "Evaporator", true); else UpdateAnimation(ani2, "Evaporator", false);
            

            // Byte 88 chooses which register supplies the unit 1 reading: 0 uses register 276, any
            // other value uses 278. Either value is scaled by tenths, and pv1 also goes to the
            // graph.
            if (data[88] == 0x00)  //배관 1 온도
            {
                i16_value = CalAddress.mGetConverterAddrToInt16(data, 276);
                pv1 = i16_value * 0.1;   // 실제온도
                str_value = string.Format("{0:F1}℃", pv1);
                UpdateTextBlock(curTemper1, str_value);
            }
            else   // 입구온도
            {
                i16_value = CalAddress.mGetConverterAddrToInt16(data, 278);
                pv1 = i16_value * 0.1;   // 실제온도
                str_value = string.Format("{0:F1}℃", pv1);
                UpdateTextBlock(curTemper1, str_value);
            }

            // Byte 90 makes the same choice for unit 2, between registers 277 and 279.
            if (data[90] == 0x00)  //배관 2 온도
            {
                i16_value = CalAddress.mGetConverterAddrToInt16(data, 277);
                pv2 = i16_value * 0.1;   // 실제온도
                str_value = string.Format("{0:F1}℃", pv2);
                UpdateTextBlock(curTemper2, str_value);
            }
            else   // 입구온도
            {
                i16_value = CalAddress.mGetConverterAddrToInt16(data, 279);
                pv2 = i16_value * 0.1;   // 실제온도
                str_value = string.Format("{0:F1}℃", pv2);
                UpdateTextBlock(curTemper2, str_value);
            }

            // Humidity comes from register 280 in tenths, e.g. 553 shows "55.3%", and is also
            // graphed.
            i16_value = CalAddress.mGetConverterAddrToInt16(data, 280);
            hv = i16_value * 0.1;   // 실제습도
            str_value = string.Format("{0:F1}%", hv);
            UpdateTextBlock(curHumi, str_value);

            // When bit 2 of byte 128 is clear (unit 1 not defrosting), the text shows the time to
            // the next defrost: hours from 283 and minutes from 281. Example: 3 and 25 give "제상까지
            // 3시간 25" followed by the minute text.
            if ((data[128] & 2) == 0)
            {
                str_value = "제상까지 ";
                ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 283);
                str_value = str_value + ui16_value.ToString() + "시간 ";
                ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 281);
                str_value = str_value + ui16_value.ToString() + Res2Str("minute");
                UpdateTextBlock(txtDefrostingTime1, str_value);
            }
            else
            {
                // While unit 1 is defrosting, the text shows the time until defrost ends: minutes
                // from 285 and seconds from 287.
                str_value = "제상 종료까지 ";
                ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 285);
                str_value = str_value + ui16_value.ToString() + "분 ";
                ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 287);
                str_value = str_value + ui16_value.ToString() + Res2Str("sec");
                UpdateTextBlock(txtDefrostingTime1, str_value);
            }

            // Unit 2 uses bit 4 with registers 284/282 for the time to defrost and 286/288 for the
            // remaining defrost time.
            if ((data[128] & 4) == 0)
            {
                str_value = "제상까지 ";
                ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 284);
                str_value = str_value + ui16_value.ToString() + "시간 ";
                ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 282);
                str_value = str_value + ui16_value.ToString() + Res2Str("minute");
                UpdateTextBlock(txtDefrostingTime2, str_value);
            }
            else
            {
                str_value = "제상 종료까지 ";
                ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 286);
                str_value = str_value + ui16_value.ToString() + "분 ";
                ui16_value = CalAddress.mGetConverterAddrToUInt16(data, 288);
                str_value = str_value + ui16_value.ToString() + Res2Str("sec");
                UpdateTextBlock(txtDefrostingTime2, str_value);
            }

            // Last step: the graph gets the readings chosen above, and raw byte 34 equal to 3
            // selects the individual three-line layout. The update is queued rather than run
            // inline.
            UpdateRealtimeGraph(pv1, pv2, hv, data[34] == 3);
        }

        /// <summary>
        /// Posts the update with BeginInvoke onto the plotter's dispatcher and returns without
        /// waiting. UpdateUI may therefore be called off the UI thread, while changes to the
        /// plotted collections happen on the plotter's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, bool bIndividual)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, bIndividual);
        }

        /// <summary>
        /// Keeps a sliding time window per series, adds one point per series and rebuilds the lines
        /// when the mode changes. Exceptions are written through Logging.PrintLog and not rethrown,
        /// so one failed update does not stop later calls.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, bool bIndividual)
        {
            // Captured once so the three new points share one timestamp.
            DateTime now = DateTime.Now;

            try
            {
                // 제일 오래된 데이타 삭제
                while (true)
                {
                    // Drops points from the front while the oldest is older than
                    // RealtimeGraphWidth minutes (×60 seconds). With a width of 10 the limit is
                    // 600 s: a point 601 s old is removed, and a point 599 s old ends the loop.
                    // Points are appended in time order, so the rest are inside the window.
                    if (this.rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = this.rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)  // XX분 기준 데이타 표기
                            this.rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                // 제일 오래된 데이타 삭제
                while (true)
                {
                    // Trims the second series on its own, with the same window.
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                // 제일 오래된 데이타 삭제
                while (true)
                {
                    // Trims the humidity series the same way.
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                // Skips this tick when the clock has not moved past the last stored point, so one
                // timestamp never gets two points.
                if (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem item = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (now <= item.Date) return;   // 데이타가 같은 N분 그래프의 경우 데이타는 하나만 등록한다.
                }

                // Appends to all three series together, keeping them the same length after each
                // successful tick.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });

                // Rebuilds only when the mode flag differs from bMode: every plotter child whose
                // type name is LineGraph is removed, and lines for the new layout are added. The
                // series collections are kept, so history survives the switch.
                if (bMode != bIndividual)
                {
                    // Iterates backward so that removing a child does not shift the indexes not
                    // yet visited.
                    for (int index1 = this.realtimePlotter.Children.Count - 1; index1 >= 0; index1--)
                    {
                        string typeName = this.realtimePlotter.Children[index1].GetType().Name;
                        // Matches on the type name, so other plotter children such as the legend
                        // stay in place.
                        if (typeName == "LineGraph")
                        {
                            this.realtimePlotter.Children.Remove(this.realtimePlotter.Children[index1]);
                        }
                    }

                    // Individual mode: three lines, with per-unit titles for the temperatures.
                    if (bIndividual)
                    {
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "1호기 온도");
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "2호기 온도");
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
                    }
                    else
                    {
                        // Otherwise two lines: the first temperature series under the generic
                        // title, and humidity. rtgraph_col2 keeps receiving points but is not
                        // drawn.
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
                    }
                    // Stores the new layout so later calls with the same flag skip the rebuild.
                    bMode = bIndividual;
                }
            }
            catch (Exception e1)
            {
                Logging.PrintLog("DV_UCIndividualControlV10::UpdateRealtimeGraphCall() : " + e1.Message + "\n" + e1.StackTrace);
            }
        }

        #endregion

        #region Resource에서 사용되는 이벤트처리함수
        /// <summary>
        /// Toggles one or more defrost bits in a register value after checks. NORMAL users are
        /// stopped with an error message. The prompt depends on whether a masked bit is set now:
        /// set asks whether to stop, clear asks whether to start. Answering No returns without
        /// writing anything.
        /// </summary>
        protected void SetupChangeDefrostValue(UInt16 address, UInt16 value, Byte mask, string name)
        {
            
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show("허가되지 않은 사용자는 설정값을 변경할 수 없습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // With value 6 and mask 2, 6 & 2 = 2, so the unit counts as defrosting. With mask 6,
            // either bit set counts.
            bool bValue = (value & mask) > 0;
            if(bValue)
            {
                MessageBoxResult ret = MessageBox.Show(name + " - 현재 제상중입니다.\n제상을 중지하시겠습니까?", "강제제상", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (ret == MessageBoxResult.No) return;
            }
            else
            {
                MessageBoxResult ret = MessageBox.Show(name + " - 제상을 시작하시겠습니까?", "강제제상", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (ret == MessageBoxResult.No) return;
            }
            // From here bValue is the requested state, the opposite of the current one.
            bValue = !bValue;
            // ~mask on a Byte widens to an int with all high bits set, so this clears only the
            // masked bits and keeps every other bit of value. Example: value 6, mask 2 gives 4,
            // and stopping writes 4; value 4, mask 2 stays 4, then the OR gives 6. With mask 6,
            // value 2 becomes 0, and value 0 becomes 6.
            UInt16 iChangeValue = (UInt16)(value & (0xFF00 | ~mask));
            if (bValue) iChangeValue |= mask;
            Console.WriteLine(value);
            // The message starts or stops the defrost and is passed to SetValueForController
            // together with the write.
            string msg = string.Format(name + " 제상을 {0}하였습니다.", bValue ? "시작" : Res2Str("stop"));
            // Writes the new value to the given address with the DEFROST log type and 1 for start,
            // 0 for stop. Success shows the applied text; failure shows XProtocolManager's
            // DisplayErrMsg.
            if (SetValueForController(address, iChangeValue, msg, (Byte)OPERATION_LOG_TYPE.DEFROST, bValue ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// With no controller this shows the invalid-controller error. Otherwise it passes register
        /// 262, its current value from recent_data[62] and mask 1 to SetupChangePowerValue.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if(controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                SetupChangePowerValue(262, (UInt16)controller.recent_data[62], 1);
        }

        /// <summary>
        /// In per-unit compressor mode (recent_data[15] == 3, the same value register 215 shows as
        /// "개별제어") only bit 2 is toggled, with the 1호기 label. In other modes mask 6 covers both
        /// unit bits, so both units change together.
        /// </summary>
        private void imgDefrost1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {   // 단독제어인 경우
                if (controller.recent_data[15] == 3) SetupChangeDefrostValue(262, (UInt16)controller.recent_data[62], 2, "1호기");
                else SetupChangeDefrostValue(262, (UInt16)controller.recent_data[62], 6);
            }
        }

        /// <summary>
        /// Same as imgDefrost1_MouseUp for unit 2: bit 4 in per-unit mode, otherwise both bits
        /// through mask 6.
        /// </summary>
        private void imgDefrost2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {   // 단독제어인 경우
                if (controller.recent_data[15] == 3) SetupChangeDefrostValue(262, (UInt16)controller.recent_data[62], 4, "2호기");
                else SetupChangeDefrostValue(262, (UInt16)controller.recent_data[62], 6);
            }
        }
        #endregion

        #region Resource에서 사용되는 이벤트처리함수 - 설정값
        /// <summary>
        /// The setpoint range follows the unit 1 sensor type. recent_data[42] is the current value
        /// of register 242, where 0 (NTC) allows -40.0 to 40.0 and any other value allows -100.0 to
        /// 100.0. The factor 10 is the same factor UpdateUI uses to scale register 200 for display.
        /// </summary>
        private void btnSetupTemper1_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[42] == 0) SetupControllerValue(sender, "℃", 200, 10, "범위:-40.0~40.0℃", -40.0, 40.0);
            else SetupControllerValue(sender, "℃", 200, 10, "범위:-100.0~100.0℃", -100.0, 100.0);
        }

        /// <summary>
        /// Cooling deviation for unit 1, register 202, range 0.1 to 9.9 with the same factor 10.
        /// </summary>
        private void btnSetupCoolingDev1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 202, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// Unit 2 reads its sensor type from recent_data[43] (register 243) and writes register
        /// 201.
        /// </summary>
        private void btnSetupTemper2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[43] == 0) SetupControllerValue(sender, "℃", 201, 10, "범위:-40.0~40.0℃", -40.0, 40.0);
            else SetupControllerValue(sender, "℃", 201, 10, "범위:-100.0~100.0℃", -100.0, 100.0);
        }

        /// <summary>
        /// Cooling deviation for unit 2, register 203, range 0.1 to 9.9.
        /// </summary>
        private void btnSetupCoolingDev2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 203, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// Humidity setpoint, register 204, range 20.0 to 90.0 percent in tenths.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 204, 10, "범위:20.0~90.0%", 20.0, 90.0);
        }

        /// <summary>
        /// Humidity deviation, register 205, range 0.1 to 9.9 percent.
        /// </summary>
        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 205, 10, "범위:0.1~9.9%", 0.1, 9.9);
        }

        /// <summary>
        /// Pattern for the delay handlers: the normal range is 1–250 s, plus the special value 0
        /// labelled unused, which is how UpdateUI shows 0. The last argument says whether the
        /// current value, recent_data[address − 200], is that special value.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 207, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // The cooling delay allows up to 900 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 208, 1, "범위:1~900초", 1, 900, true, 0.0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 209, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // For pump-down, 0 carries the "LP" label instead of unused, matching UpdateUI.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 210, 1, "범위:1~250초", 1, 250, true, 0.0, "LP", controller.recent_data[10] == 0);
        }

        /// <summary>
        /// List for register 211: 0 manual, 1 auto, 2 "교번", with the current value taken from
        /// recent_data[11].
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0x00, Res2Str("manual"));
            items.Add(0x01, Res2Str("auto"));
            items.Add(0x02, "교번");
            SetupControllerListValue(sender, controller.recent_data[11], 211, true, items);
        }

        /// <summary>
        /// The fan rotation run and stop times accept 1–60 minutes and offer no special zero value.
        /// </summary>
        private void btnSetupFanSwitchingRun_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 212, 1, "범위:1~60분", 1, 60);
        }

        private void btnSetupFanSwitchingStop_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 213, 1, "범위:1~60분", 1, 60);
        }

        /// <summary>
        /// The compressor mode list includes 3 ("개별제어"), the value that switches UpdateUI to the
        /// per-unit layout and narrows the defrost button masks.
        /// </summary>
        private void btnSetupComp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0x00, "동시제어");
            items.Add(0x01, Res2Str("step1"));
            items.Add(0x02, Res2Str("step2"));
            items.Add(0x03, "개별제어");
            SetupControllerListValue(sender, controller.recent_data[15], 215, true, items);
        }

        /// <summary>
        /// Register 255 offers 0 and 1, the two values UpdateUI labels as switching modes.
        /// </summary>
        private void btnSetupCompSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0x00, Res2Str("sequencial_switching"));
            items.Add(0x01, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[55], 255, true, items);
        }

        /// <summary>
        /// Register 256 turns humidity on or off with 0 or 1.
        /// </summary>
        private void btnSetupHumiUsed_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0x00, Res2Str("unused"));
            items.Add(0x01, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[56], 256, true, items);
        }

        /// <summary>
        /// The remote, humidity, fan, compressor and defrost alarm delays below (217–224) all use
        /// 1–250 s with 0 as unused.
        /// </summary>
        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 217, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupAlarmHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 218, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupAlarmFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 219, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupAlarmComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 220, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        /// <summary>
        /// The LP1 alarm delay, register 225, allows 1–600 s, with 0 as unused.
        /// </summary>
        private void btnSetupAlarmLP1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 225, 1, "범위:1~600초", 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        private void btnSetupAlarmDefrost1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 221, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSetupAlarmFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 222, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupAlarmComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 223, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupAlarmLP2_Click(object sender, RoutedEventArgs e)
        {
            // The LP2 alarm delay, register 226, allows 1–250 s, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 226, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[26] == 0);
        }

        private void btnSetupAlarmDefrost2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 224, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // LP instability alarm: 1–20 events per hour, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count_per_hour"), 231, 1, "범위:1~20회/h", 1, 20, true, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupAlarmLowTemper1_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms take -99.9 to 100.0 in tenths, with special value -1000 labelled
            // unused, the same marker UpdateUI checks for registers 232–235.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 234, 10, "범위:-99.9~100.0℃", -99.9, 100.0, true, -1000, Res2Str("unused"), controller.recent_data[34] == -1000);
        }

        private void btnSetupAlarmHighTemper1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 232, 10, "범위:-99.9~100.0℃", -99.9, 100.0, true, -1000, Res2Str("unused"), controller.recent_data[32] == -1000);
        }

        private void btnSetupAlarmLowTemperDelay1_Click(object sender, RoutedEventArgs e)
        {
            // The alarm delay registers 227–230 accept 1–250 s and have no special value, matching
            // UpdateUI, which always shows them in seconds.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 229, 1, "범위:1~250초", 1, 250);
        }

        private void btnSetupAlarmHighTemperDelay1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 227, 1, "범위:1~250초", 1, 250);
        }

        private void btnSetupAlarmLowTemper2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 235, 10, "범위:-99.9~100.0℃", -99.9, 100.0, true, -1000, Res2Str("unused"), controller.recent_data[35] == -1000);
        }

        private void btnSetupAlarmHighTemper2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 233, 10, "범위:-99.9~100.0℃", -99.9, 100.0, true, -1000, Res2Str("unused"), controller.recent_data[33] == -1000);
        }

        private void btnSetupAlarmLowTemperDelay2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 230, 1, "범위:1~250초", 1, 250);
        }

        private void btnSetupAlarmHighTemperDelay2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 228, 1, "범위:1~250초", 1, 250);
        }

        private void btnSetupDefrostType1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0x00, Res2Str("unused"));
            items.Add(0x01, Res2Str("natural"));
            items.Add(0x02, Res2Str("heater"));
            items.Add(0x03, Res2Str("hotgas"));
            // Defrost type list for register 236: 0 unused, 1 natural, 2 heater, 3 hot gas.
            SetupControllerListValue(sender, controller.recent_data[36], 236, true, items);
        }

        private void btnSetupDefrostCycle1_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle accepts 1–24 hours; the matching time setting accepts 1–60 minutes.
            ParameterSetupControllerValue(sender, Res2Str("hours"), 238, 1, "범위:1~24시간", 1, 24);
        }

        private void btnSetupDefrostTime1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 240, 1, "범위:1~60분", 1, 60);
        }

        private void btnSetupDefrostType2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0x00, Res2Str("unused"));
            items.Add(0x01, Res2Str("natural"));
            items.Add(0x02, Res2Str("heater"));
            items.Add(0x03, Res2Str("hotgas"));
            // Unit 2 defrost type, register 237, with the same four choices and its current value
            // from recent_data[37].
            SetupControllerListValue(sender, controller.recent_data[37], 237, true, items);
        }

        private void btnSetupDefrostCycle2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 239, 1, "범위:1~24시간", 1, 24);
        }

        private void btnSetupDefrostTime2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 241, 1, "범위:1~60분", 1, 60);
        }

        private void btnSetupDefrostNFanDelay_Click(object sender, RoutedEventArgs e)
        {
            // Registers 253 and 254 follow the 1–250 s rule with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnSetupSensorType1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0x00, "NTC");
            items.Add(0x01, "PT");
            // Changing the sensor type also changes the setpoint range that btnSetupTemper1_Click
            // offers.
            SetupControllerListValue(sender, controller.recent_data[42], 242, true, items);
        }

        private void btnSetupSensorType2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0x00, "NTC");
            items.Add(0x01, "PT");
            // The unit 2 sensor type likewise changes the range used by btnSetupTemper2_Click.
            SetupControllerListValue(sender, controller.recent_data[43], 243, true, items);
        }

        private void btnSetupPTLowerLimit1_Click(object sender, RoutedEventArgs e)
        {
            // PT compensation limits, registers 244–247, accept -20.0 to 40.0 in tenths.
            ParameterSetupControllerValue(sender, "℃", 244, 10, "범위:-20.0~40.0℃", -20.0, 40.0);
        }

        private void btnSetupPTUpperLimit1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 246, 10, "범위:-20.0~40.0℃", -20.0, 40.0);
        }

        private void btnSetupPTLowerLimit2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 245, 10, "범위:-20.0~40.0℃", -20.0, 40.0);
        }

        private void btnSetupPTUpperLimit2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 247, 10, "범위:-20.0~40.0℃", -20.0, 40.0);
        }

        private void btnSetupAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets, registers 257–260, accept -9.9 to 9.9 in tenths.
            ParameterSetupControllerValue(sender, "℃", 257, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 258, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 259, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupAI4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 260, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            // The humidity calibration, register 261, uses the same ±9.9 range but in percent.
            ParameterSetupControllerValue(sender, "%", 261, 10, "범위:-9.9~9.9%", -9.9, 9.9);
        }

        #endregion
        #region RealUI
        /// <summary>
        /// Resets the view to a no-data state. Both animations are stopped, and the power image,
        /// defrost images and every LED get a zero value with a zero mask. Readings, accumulated
        /// times, countdowns and setting texts are blanked. The graph series and bMode are left
        /// unchanged, so the plotted history remains.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani1, false);
            RunAnimation(ani2, false);
            // The image setters get 0x00 with mask 0, where UpdateUI passes a status byte and one
            // bit.
            SetImagePowerButton(imgPower, 0x00, 0);
            SetImageDefrostButton(imgDefrost1, 0x00, 0);
            SetImageDefrostButton(imgDefrost2, 0x00, 0);
            SetLEDForSystem(0x00, 0, imgSystemCooling);
            SetLEDForSystem(0x00, 0, imgSystemHumi);
            SetLEDForSystem(0x00, 0, imgSystemRemote);

            // Output LEDs are reset here, so they stay dark until the next UpdateUI sets them from
            // byte 148.
            SetLEDForSystem(0x00, 0, imgOutputComp1);
            SetLEDForSystem(0x00, 0, imgOutputComp2);
            SetLEDForSystem(0x00, 0, imgOutputDefrost1);
            SetLEDForSystem(0x00, 0, imgOutputDefrost2);
            SetLEDForSystem(0x00, 0, imgOutputFan1);
            SetLEDForSystem(0x00, 0, imgOutputFan2);
            SetLEDForSystem(0x00, 0, imgOutputHumi);
            SetLEDForSystem(0x00, 0, imgOutputSol1);
            SetLEDForSystem(0x00, 0, imgOutputSol2);

            // Warning LEDs are reset with the same zero value and mask.
            SetLEDForSystem(0x00, 0, imgWarnAI1);
            SetLEDForSystem(0x00, 0, imgWarnAI2);
            SetLEDForSystem(0x00, 0, imgWarnAI3);
            SetLEDForSystem(0x00, 0, imgWarnAI4);
            SetLEDForSystem(0x00, 0, imgWarnComp1);
            SetLEDForSystem(0x00, 0, imgWarnComp2);
            SetLEDForSystem(0x00, 0, imgWarnDefrost1);
            SetLEDForSystem(0x00, 0, imgWarnDefrost2);
            SetLEDForSystem(0x00, 0, imgWarnFan1);
            SetLEDForSystem(0x00, 0, imgWarnFan2);
            SetLEDForSystem(0x00, 0, imgWarnHighTemper1);
            SetLEDForSystem(0x00, 0, imgWarnHighTemper2);
            SetLEDForSystem(0x00, 0, imgWarnHumi);
            SetLEDForSystem(0x00, 0, imgWarnHumiSensor);
            SetLEDForSystem(0x00, 0, imgWarnLowTemper1);
            SetLEDForSystem(0x00, 0, imgWarnLowTemper2);
            SetLEDForSystem(0x00, 0, imgWarnLP1);
            SetLEDForSystem(0x00, 0, imgWarnLP2);
            SetLEDForSystem(0x00, 0, imgWarnLP1Unstable);
            SetLEDForSystem(0x00, 0, imgWarnLP2Unstable);

            // Blank current readings; UpdateUI refills them from the registers chosen by bytes 88
            // and 90.
            UpdateTextBlock(curTemper1, "");
            UpdateTextBlock(curTemper2, "");
            UpdateTextBlock(curHumi, "");

            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtFan1AccumTime, "");
            UpdateTextBlock(txtFan2AccumTime, "");
            UpdateTextBlock(txtHumiAccumTime, "");
            
            // The defrost countdown texts are cleared; UpdateUI rebuilds them from the defrost
            // bits on the next block.
            UpdateTextBlock(txtDefrostingTime1, "");
            UpdateTextBlock(txtDefrostingTime2, "");

            // Every setting text is cleared, so none shows a stale value until the next UpdateUI
            // fills it.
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
        #endregion
    }
}
