/*
 * Shows and edits the settings and live state of one refrigeration controller in a WPF detail
 * view. UpdateUI takes a raw register buffer and decodes registers 200 to 298 into text blocks,
 * LEDs, animation states, a flickering remote-stop label, a rolling temperature graph and, while
 * it is open, the defrost schedule window. The click handlers open setup dialogs through
 * base-class helpers. Each handler pairs a register 200+n with recent_data[n] as the controller's
 * current value, for example 203 with recent_data[3]. The schedule window is shown modally and
 * hands edited defrost times back through ChangeDefrostTime. That method writes them into one
 * hour/minute register pair out of 281 to 298.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using XProtocol.SetupWindows;
using XControls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC1CycleSep_SAMPLEV330.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC1CycleSep_SAMPLEV330 : BaseDetailView
    {
        /// <summary>
        /// Backing collection for the temperature line. Points are appended in time order and
        /// trimmed from the front by UpdateRealtimeGraphCall, which runs on the plotter's
        /// dispatcher. Init creates the collection, and the graph's data source wraps this same
        /// instance, so it must not be replaced after Init.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1; // 실시간 온도 Collection

        /// <summary>
        /// Set only while the modal schedule window is open: it is assigned before ShowDialog and
        /// cleared after the dialog returns. UpdateUI checks it for null to decide whether to push
        /// current time and schedule slots into the chart.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// This constructor does not assign controller. The power and defrost handlers check for
        /// that and show an error message instead of writing.
        /// </summary>
        public DV_UC1CycleSep_SAMPLEV330()
        {
            InitializeComponent();

            Init();
        }

        public DV_UC1CycleSep_SAMPLEV330(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // The name label is set before the controller reference is stored. Init runs last
            // because it needs realtimePlotter and dateAxis from InitializeComponent.
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Builds the single temperature line on realtimePlotter, bound to a fresh rtgraph_col1.
        /// Adding items to that collection later is how new points reach the plot.
        /// </summary>
        private void Init()
        {
            // A one-element color array holding the orange used for the only line.
            Color[] color = new Color[1];
            color[0] = Color.FromRgb(255, 161, 0);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // The line is 2.0 wide and its legend label comes from the resource key "temper". The
            // legend is then aligned to the right.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color[0], 2.0, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the collection in a data source. Each item's Date goes through
        /// dateAxis.ConvertToDouble so the x values line up with the plotter's date axis, and Rate
        /// becomes the y value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds;
            ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Can be called from any thread. On the label's own thread it sets Visible or Collapsed
        /// directly. Elsewhere it queues the same call with BeginInvoke and returns at once without
        /// waiting, so the flicker thread is paced only by its own sleeps.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess())
            {
                if (bVal) txtRemoteStop.Visibility = Visibility.Visible;
                else txtRemoteStop.Visibility = Visibility.Collapsed;
            }
            else
            {
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
            }
        }

        /// <summary>
        /// Delegate used to re-post RemoteVisibility onto the label's dispatcher.
        /// </summary>
        private delegate void UPdateRemoteVisibility(bool bVal);

        /// <summary>
        /// Flicker phase: true means the next loop pass shows the label, false means it hides it.
        /// </summary>
        private bool bFlicker = false;

        /// <summary>
        /// Runs on the background thread started from UpdateUI and loops while bthFlicker is true.
        /// Each pass flips the label and flips bFlicker. Starting with bFlicker true, the label
        /// shows for 1500 ms, then hides for 500 ms, a 2-second cycle. The flag is only read
        /// between sleeps, so after bthFlicker is cleared the loop can run up to one more sleep
        /// before ending.
        /// </summary>
        public void RemoteFlicker()
        {
            while (bthFlicker)
            {
                if (bFlicker)
                {
                    RemoteVisibility(true);
                    bFlicker = false;
                    Thread.Sleep(1500);
                }
                else
                {
                    RemoteVisibility(false);
                    bFlicker = true;
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// The current flicker thread, if any. UpdateUI starts a new one only when this is null or
        /// no longer alive.
        /// </summary>
        private Thread thFlicker = null;
        /// <summary>
        /// Loop condition for RemoteFlicker. UpdateUI sets it before starting the thread and clears
        /// it when register 261 reports 0.
        /// </summary>
        private bool bthFlicker = false;

        // 장비 타입별 데이터 갱신자
        public override void UpdateUI(byte[] data)
        {
            // Only null and empty buffers are rejected. Every later read assumes the buffer covers
            // registers up to 298 and raw byte indexes up to 124. The decoding order matters in
            // two places: min from 228 and d16Val from 255 are held for the schedule and graph
            // steps at the end.
            if (data == null) return;   // null data
            if (data.Length == 0) return; // error data

            byte[] val = new byte[2];
            Int16 i16Val;
            UInt16 ui16Val, ui16Val2;
            // msg is reused for several labels that must show the same text in more than one
            // place.
            string msg = string.Empty;
            double d16Val = 0.0;
            // Holds the defrost time from register 228 until the schedule block near the end,
            // which uses it as every slot's duration.
            UInt16 min = 0;

            //200: 설정온도 
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // Signed registers shown in tenths of a degree: a raw value of -35 becomes "-3.5℃" and
            // 250 becomes "25.0℃". The same scaling is used for every ℃ value below.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", i16Val * 0.1));
            //201: 냉각편차 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            // Tolerances are read unsigned, so they can only be zero or positive tenths, for
            // example 15 becomes "1.5℃".
            UpdateTextBlock(txtSetupCoolingTolerance, string.Format("{0:F1}℃", ui16Val * 0.1));
            //202: 가열편차 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            UpdateTextBlock(txtSetupHeatingTolerance, string.Format("{0:F1}℃", ui16Val * 0.1));
            //203: 정전복귀 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            // A value of 0 is shown as the "unused" resource text; any other value is shown as
            // seconds. Many time registers below follow this same pattern.
            if (ui16Val == 0) UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}초", ui16Val));
            //204: 정지지연 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (ui16Val == 0) UpdateTextBlock(txtSetupStopWait, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStopWait, string.Format("{0}초", ui16Val));
            //205: 송풍모드 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            // Register 205 maps 0, 1 and 2 to manual, auto and mixing; any other value shows the
            // literal "unknown".
            if (ui16Val == 0) UpdateTextBlock(txtSetupAirBlowType, Res2Str("manual"));
            else if (ui16Val == 1) UpdateTextBlock(txtSetupAirBlowType, Res2Str("auto"));
            else if (ui16Val == 2) UpdateTextBlock(txtSetupAirBlowType, Res2Str("mixing"));
            else UpdateTextBlock(txtSetupAirBlowType, "unknown");
            //208: 냉각지연 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (ui16Val == 0) UpdateTextBlock(txtSetupCoolingWait, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingWait, string.Format("{0}초", ui16Val));
            //210: Pump_down SV
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            // Read as signed so that -1 can select the "LP" mode. 0 is unused, and a positive
            // value is seconds, for example 30 becomes "30초".
            if (i16Val == -1) UpdateTextBlock(txtSetupPumpDown, "LP");
            else if (i16Val == 0) UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPumpDown, string.Format("{0}초", i16Val));
            //211: DI 5 설정 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
            // DI5 function: 0 and 1 get fixed labels and anything else gets "Unknown". The same
            // text goes to the setup title, the setup value and the contact title, so all three
            // always match.
            if (ui16Val == 0)
                msg = "제상";
            else if (ui16Val == 1)
                msg = "OP";
            else
                msg = "Unknown";

            UpdateTextBlock(txtSetupTitleDefrostOrOPTime, msg);
            UpdateTextBlock(txtSetupDI5, msg);
            UpdateTextBlock(txtCPDI5Title, msg);

            //212: DI 6 설정 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            // DI6 function decoded the same way as DI5, with its own pair of labels.
            if (ui16Val == 0)
                msg = "역상";
            else if (ui16Val == 1)
                msg = "과냉";
            else
                msg = "Unknown";
            UpdateTextBlock(txtSetupTitleReverseOrOverCooling, msg);
            UpdateTextBlock(txtSetupDI6, msg);
            UpdateTextBlock(txtCPDI6Title, msg);

            //213: DI 7 설정 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            // DI7 has three named codes (0 to 2). The text is copied to the same three kinds of
            // labels as DI5 and DI6.
            if (ui16Val == 0)
                msg = "INT";
            else if (ui16Val == 1)
                msg = "도어";
            else if (ui16Val == 2)
                msg = "차압팬";
            else
                msg = "Unknown";
            UpdateTextBlock(txtSetupTitleINTOrDoor, msg);
            UpdateTextBlock(txtSetupDI7, msg);
            UpdateTextBlock(txtCPDI7Title, msg);

            //215: CP  SV
            int offset = Util.CalAddress.mGetConverterAddressPos(215);
            UpdateTextBlock(txtCPAirblow, (data[offset + 1] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp, (data[offset + 1] & 0x02) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPLP, (data[offset + 1] & 0x04) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHP, (data[offset + 1] & 0x08) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI5, (data[offset + 1] & 0x10) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI6, (data[offset + 1] & 0x20) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI7, (data[offset + 1] & 0x40) > 0 ? "N.C." : "N.O.");

            //216: 송풍시간 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (ui16Val == 0) UpdateTextBlock(txtSetupAirBlowTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAirBlowTime, string.Format("{0}초", ui16Val));
            //217: 콤프시간 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (ui16Val == 0) UpdateTextBlock(txtSetupCompTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompTime, string.Format("{0}초", ui16Val));
            //218: 저압경보시간 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (ui16Val == 0) UpdateTextBlock(txtSetupLowPressureTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLowPressureTime, string.Format("{0}초", ui16Val));
            //219 고압경보시간 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (ui16Val == 0) UpdateTextBlock(txtSetupHiPressureTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHiPressureTime, string.Format("{0}초", ui16Val));
            //220: DI5 시간 SV  
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            // The DI5, DI6 and DI7 time registers (220 to 222) are shown under the titles decoded
            // from 211 to 213 above.
            if (ui16Val == 0) UpdateTextBlock(txtSetupDefrostOrOPTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDefrostOrOPTime, string.Format("{0}초", ui16Val));
            //221: DI6 시간 SV   
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (ui16Val == 0) UpdateTextBlock(txtSetupReverseOrOverCooling, Res2Str("unused"));
            else UpdateTextBlock(txtSetupReverseOrOverCooling, string.Format("{0}초", ui16Val));
            //222: DI7 시간 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (ui16Val == 0) UpdateTextBlock(txtSetupINTOrDoor, Res2Str("unused"));
            else UpdateTextBlock(txtSetupINTOrDoor, string.Format("{0}초", ui16Val));
            //223: 리모콘 스톱시간 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (ui16Val == 0) UpdateTextBlock(txtSetupRemoteTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupRemoteTime, string.Format("{0}초", ui16Val));
            //224: 제상방식 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            // Defrost type: 0 to 3 map to unused, heater, natural and hotgas; other values show
            // "unknown".
            if (ui16Val == 0) UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
            else if (ui16Val == 1) UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (ui16Val == 2) UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (ui16Val == 3) UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
            else UpdateTextBlock(txtSetupDefrostType, "unknown");
            //225: 제상운전 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            // Defrost run mode has seven codes. Code 4 ("input") is the value that
            // btnSetupDI5_Click checks in recent_data[25].
            if (ui16Val == 0) UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle"));
            else if (ui16Val == 1) UpdateTextBlock(txtSetupDefrostRun, Res2Str("temper"));
            else if (ui16Val == 2) UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle_temp"));
            else if (ui16Val == 3) UpdateTextBlock(txtSetupDefrostRun, Res2Str("comp_run_time"));
            else if (ui16Val == 4) UpdateTextBlock(txtSetupDefrostRun, Res2Str("input"));
            else if (ui16Val == 5) UpdateTextBlock(txtSetupDefrostRun, Res2Str("time"));
            else if (ui16Val == 6) UpdateTextBlock(txtSetupDefrostRun, Res2Str("time_temp"));
            else UpdateTextBlock(txtSetupDefrostRun, "unknown");
            //226: 제상종료 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            // Defrost end mode decodes codes 0 to 2; any other value shows "unknown".
            if (ui16Val == 0) UpdateTextBlock(txtSetupDefrostStop, Res2Str("time"));
            else if (ui16Val == 1) UpdateTextBlock(txtSetupDefrostStop, Res2Str("temper"));
            else if (ui16Val == 2) UpdateTextBlock(txtSetupDefrostStop, Res2Str("time_temp"));
            else UpdateTextBlock(txtSetupDefrostStop, "unknown");
            //227: 제상주기 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            // The defrost cycle is shown as a plain number of hours, with no special case for
            // zero.
            UpdateTextBlock(txtSetupDefrostCycle, string.Format("{0}{1}", ui16Val, Res2Str("hours")));
            //228: 제상시간 SV
            min = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            // min is also needed at the end: the schedule chart gets it as the length of every
            // defrost slot.
            UpdateTextBlock(txtSetupDefrostTime, string.Format("{0}{1}", min, Res2Str("minute")));
            //229: 제상감지 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            // Only the value 1 counts as "used". It also queues the height change that shows the
            // defrost temperature row in the current-values panel; any other value collapses that
            // row.
            if (ui16Val == 1 /*사용*/)
            {
                ValuesVisibilityControl_CurValuesPanel(true);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("used"));
            }
            else
            {
                ValuesVisibilityControl_CurValuesPanel(false);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("unused"));
            }
            //230: 제상시작온도 SV
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            UpdateTextBlock(txtSetupDefrostStartTemper, string.Format("{0:F1}℃", i16Val * 0.1));
            //231: 제상종료온도 SV
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(txtSetupDefrostEndTemper, string.Format("{0:F1}℃", i16Val * 0.1));
            //232: 제상후 송풍 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (ui16Val == 0) UpdateTextBlock(txtSetupDefrostAfterAirblow, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDefrostAfterAirblow, string.Format("{0}초", ui16Val));
            //233: 제상후 냉각 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (ui16Val == 0) UpdateTextBlock(txtSetupDefrostAfterCooling, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDefrostAfterCooling, string.Format("{0}초", ui16Val));
            //234 : 제상후 고팬속 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            UpdateTextBlock(txtSetupDefrostAfterHiTemper, string.Format("{0}{1}", ui16Val, Res2Str("minute")));
            //235: 내부온도 보정값 SV
            SByte s8Val = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 235);
            // Calibration offsets are read as a signed byte with the high bit ignored and shown in
            // tenths, for example -5 becomes "-0.5℃".
            UpdateTextBlock(txtSetupInteriorCal, string.Format("{0:F1}℃", s8Val * 0.1));

            //236: 제상온도 보정값 SV
            s8Val = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 236);
            UpdateTextBlock(txtSetupDefrostCal, string.Format("{0:F1}℃", s8Val * 0.1));
            //237: 저온경보 SV
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            // -501 marks the alarm as unused. Scaled like the other temperatures it would read
            // -50.1℃, one tenth below the -50.0 lower bound the setup dialogs allow.
            if (i16Val == -501) UpdateTextBlock(txtSetupLowTemperWarn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLowTemperWarn, string.Format("{0:F1}℃", i16Val * 0.1));

            //238: 고온경보 SV          
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            if (i16Val == -501) UpdateTextBlock(txtSetupHiTemperWarn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHiTemperWarn, string.Format("{0:F1}℃", i16Val * 0.1));
            //239: LP 불안정 알람횟수 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            // LP instability is a count per hour, and 0 means unused.
            if (ui16Val == 0) UpdateTextBlock(txtSetupLPInstability, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLPInstability, string.Format("{0}회/H", ui16Val));

            //240: 송풍 누적시간
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            // Accumulated run times are shown in hours as read, with no unused case.
            UpdateTextBlock(txtAirblowAccumTime, string.Format("{0}{1}", ui16Val, Res2Str("hours")));
            //241: 컴프 누적시간
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            UpdateTextBlock(txtCompAccumTime, string.Format("{0}{1}", ui16Val, Res2Str("hours")));
            //242: 제상 누적시간
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(txtDefrostAccumTime, string.Format("{0}{1}", ui16Val, Res2Str("hours")));

            //244: 운전정지버튼
            offset = Util.CalAddress.mGetConverterAddressPos(244);
            // Register 244's byte at offset+1 goes to both buttons, with selector 1 for power and
            // 2 for forced defrost. The same selectors are passed when these buttons write back to
            // 244.
            SetImagePowerButton(imgPower, data[offset + 1], 1);
            SetImageDefrostButton(imgForcedDefrost, data[offset + 1], 2);

            //245: 경보
            offset = Util.CalAddress.mGetConverterAddressPos(245);
            // Register 245 holds 15 warning bits across two bytes: all eight bits of the byte at
            // offset+1 and the lower seven bits of the byte at offset+0.
            SetLEDForWarning(data[offset + 1], 0x01, imgWarnAirblow);
            SetLEDForWarning(data[offset + 1], 0x02, imgWarnComp);
            SetLEDForWarning(data[offset + 1], 0x04, imgWarnLP);
            SetLEDForWarning(data[offset + 1], 0x08, imgWarnHP);
            SetLEDForWarning(data[offset + 1], 0x10, imgWarnOP);
            SetLEDForWarning(data[offset + 1], 0x20, imgWarnReverse);
            SetLEDForWarning(data[offset + 1], 0x40, imgWarnOverCooling);
            SetLEDForWarning(data[offset + 1], 0x80, imgWarnINT);
            SetLEDForWarning(data[offset + 0], 0x01, imgWarnDefrost);
            SetLEDForWarning(data[offset + 0], 0x02, imgWarnInnerTemper);
            SetLEDForWarning(data[offset + 0], 0x04, imgWarnDefrostTemper);
            SetLEDForWarning(data[offset + 0], 0x08, imgWarnHiTemper);
            SetLEDForWarning(data[offset + 0], 0x10, imgWarnLowTemper);
            SetLEDForWarning(data[offset + 0], 0x20, imgWarnLPInstability);
            SetLEDForWarning(data[offset + 0], 0x40, imgWarnDP);

            // 현재값
            //255 내부온도 
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            // The scaled inner temperature is kept in d16Val because it is also the value added to
            // the graph at the end of this method.
            d16Val = i16Val * 0.1;
            UpdateTextBlock(curInnerTemper, string.Format("{0:F1}℃", d16Val));
            //256 제상온도 
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", i16Val * 0.1));

            //운전상태
            //253: 출력상태
            offset = Util.CalAddress.mGetConverterAddressPos(253);
            // Output-state LEDs come from the byte at offset+1 of register 253. The animation
            // block below tests the same bits.
            SetLEDForSystem(data[offset + 1], 0x01, imgOutputAirblow);
            SetLEDForSystem(data[offset + 1], 0x02, imgOutputMagnet);
            SetLEDForSystem(data[offset + 1], 0x04, imgOutputComp);
            SetLEDForSystem(data[offset + 1], 0x08, imgOutputHeater1);
            SetLEDForSystem(data[offset + 1], 0x10, imgOutputHeater2);
            SetLEDForSystem(data[offset + 1], 0x20, imgOutputDoor);
            SetLEDForSystem(data[offset + 1], 0x40, imgOutputDefrost);
            SetLEDForSystem(data[offset + 1], 0x80, imgOutputAlarm);

            //리모콘
            // Set status for remote
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            // Register 261 equal to 1 starts flickering. A new thread is started only when none is
            // running, so repeated updates reporting 1 do not stack threads. Both flags are set
            // before Start so the first pass shows the label. Values other than 0 and 1 leave the
            // current flicker state unchanged.
            if (ui16Val == 1 /*remote_error*/)
            {
                if (thFlicker == null || thFlicker.IsAlive == false)
                {
                    // Flicker Control
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(RemoteFlicker);
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }
            else if (ui16Val == 0)
            {
                // Register 261 equal to 0 hides the label and clears both flags. Join waits at
                // most 500 ms, so this update is not held up for a whole 1500 ms sleep of the
                // flicker loop.
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                if (thFlicker != null && thFlicker.IsAlive == true)
                {
                    thFlicker.Join(500);
                }
            }

            //262 콤프지연 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (ui16Val == 0) UpdateTextBlock(txtSetupCompWait, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompWait, string.Format("{0}초", ui16Val));
            //263 교반운전 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (ui16Val == 0) UpdateTextBlock(txtSetupAgitationRun, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAgitationRun, string.Format("{0}{1}", ui16Val, Res2Str("minute")));
            //264 교반 정지 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (ui16Val == 0) UpdateTextBlock(txtSetupAgitationStop, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAgitationStop, string.Format("{0}{1}", ui16Val, Res2Str("minute")));
            //265 경보후 동작 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            // After-alarm behaviour: 0 stops the whole system, 1 stops individually, and other
            // values show "unknown".
            if (ui16Val == 0) UpdateTextBlock(txtSetupAlarmRun, Res2Str("stop_whole_system"));
            else if (ui16Val == 1) UpdateTextBlock(txtSetupAlarmRun, Res2Str("indivisual_stop"));
            else UpdateTextBlock(txtSetupAlarmRun, "unknown");
            //266 감도 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            // Sensor sensitivity codes 0, 1 and 2 map to 32, 64 and 128 counts.
            if (ui16Val == 0) UpdateTextBlock(txtSetupSensorSensitivity, "32회");
            else if (ui16Val == 1) UpdateTextBlock(txtSetupSensorSensitivity, "64회");
            else if (ui16Val == 2) UpdateTextBlock(txtSetupSensorSensitivity, "128회");
            else UpdateTextBlock(txtSetupSensorSensitivity, "unknown");

            // 애니메이션
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            // Defrost animates when output bit 0x40 of register 253 is set or when bit 0x02 of
            // register 244 (the forced-defrost selector) is set. These two tests read the full
            // 16-bit register values, while the tests below use the single byte at offset+1.
            ui16Val2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            if ((ui16Val & 0x40) > 0 || (ui16Val2 & 0x02) > 0) UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);
            // offset is recomputed for register 253 so that each part follows the same bit as its
            // output LED above: 0x02 is the solenoid valve, 0x04 the compressor, 0x20 the door and
            // 0x01 the evaporator.
            offset = Util.CalAddress.mGetConverterAddressPos(253);
            if ((data[offset + 1] & 0x02) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);
            // The compressor bit drives three parts: Compressor and Condensor here, and Pipe just
            // below.
            if ((data[offset + 1] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            if ((data[offset + 1] & 0x04) > 0) UpdateAnimation(ani, "Pipe", true);
            else UpdateAnimation(ani, "Pipe", false);
            if ((data[offset + 1] & 0x20) > 0) UpdateAnimation(ani, "Door", true);
            else UpdateAnimation(ani, "Door", false);
            if ((data[offset + 1] & 0x01) > 0) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false);

            // 제상 남은 시간
            offset = Util.CalAddress.mGetConverterAddressPos(244);
            // When bit 0x02 of register 244 is set, the text shows the time until defrost ends,
            // using raw bytes 118 and 120 as minutes and seconds. Otherwise it shows the time
            // until defrost starts, using bytes 122 and 124 as hours and minutes. These are direct
            // buffer indexes, not register numbers.
            if ((data[offset + 1] & 0x02) > 0)
                UpdateTextBlock(txtDefrostingTime, string.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            else
                UpdateTextBlock(txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1}분 남음", data[122], data[124]));

            //267 히터1 누적시간
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", ui16Val, Res2Str("hours")));
            //268 히터2 누적시간
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", ui16Val, Res2Str("hours")));
            //269 가열스텝 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            // Heating step is shown as "unused" for 0, otherwise as a count followed by the "step"
            // text.
            if (ui16Val == 0) msg = Res2Str("unused");
            else msg = string.Format("{0}{1}", ui16Val, Res2Str("step"));
            UpdateTextBlock(txtSetupHeatingStep, msg);
            //270 시프트방식 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            // Shift mode 0 is sequential switching and 1 is integral shift; other values give
            // "unknown".
            if (ui16Val == 0) msg = Res2Str("sequencial_switching");
            else if (ui16Val == 1) msg = Res2Str("integral_shift");
            else msg = "unknown";
            UpdateTextBlock(txtSetupHeatingShift, msg);
            //271 출력지연 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (ui16Val == 0) UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}초", ui16Val));
            //272 외기제어사용 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            // The outside sensor flags are read with the high bit ignored, and any remaining
            // nonzero value counts as used.
            if (ui16Val > 0)
                UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("unused"));
            //273 외기제상사용 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (ui16Val > 0)
                UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("unused"));
            //274 외기제어하한온도 SV
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            // The four outside limits are signed tenths. The setup handlers further down keep each
            // lower limit one tenth below the matching upper limit.
            UpdateTextBlock(txtSetupOutsideControlSensorLower, string.Format("{0:F1}℃", i16Val * 0.1));
            //275 외기제어상한온도 SV
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            UpdateTextBlock(txtSetupOutsideControlSensorUpper, string.Format("{0:F1}℃", i16Val * 0.1));
            //276 외기제상하한온도 SV
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            UpdateTextBlock(txtSetupOutsideDefrostSensorLower, string.Format("{0:F1}℃", i16Val * 0.1));
            //277 외기제상상한온도 SV
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            UpdateTextBlock(txtSetupOutsideDefrostSensorUpper, string.Format("{0:F1}℃", i16Val * 0.1));
            //278 DO6 설정 SV
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            // DO6 function: 0 is door and 1 is DP fan. The text labels both the setup value and
            // the door output title.
            if (ui16Val == 0)
                msg = Res2Str("door");
            else if (ui16Val == 1)
                msg = Res2Str("dp_fan");
            else
                msg = "unknown";
            // The DP-fan run button is shown only when DO6 is 1. That check reuses ui16Val, so it
            // must stay before register 279 is read into the same variable.
            UpdateTextBlock(txtSetupDO6, msg);
            UpdateTextBlock(txtTitledoor, msg);

            // DPF 회전
            if (ui16Val == 1 /*DPF*/)
                ShowControl(btnSetupDPFanRun, true);
            else
                ShowControl(btnSetupDPFanRun, false);

            //DPF 회전/정지
            ui16Val = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            // The DP fan run state is 0 for stop and 1 for run; anything else shows "unknown".
            if (ui16Val == 0)
                msg = Res2Str("stop");
            else if (ui16Val == 1)
                msg = Res2Str("run");
            else
                msg = "unknown";
            UpdateTextBlock(txtSetupDPFanRun, msg);

            // 제상 schedule 개수
            i16Val = Util.CalAddress.mGetConverterAddrToInt16(data, 280);
            // The schedule count is read signed and shown with the "count" suffix. Its setup
            // dialog allows 1 to 9, which matches the nine slots pushed below.
            UpdateTextBlock(txtSetupDefrostScheduleCount, string.Format("{0}{1}", i16Val, Res2Str("count")));

            // 제상 Schedule 화면이 열려 있을 때 Schedule 업데이트
            if (defrostScheduleWnd != null)
            {
                // Runs only while the schedule window is open. The current time comes from the low
                // bytes of registers 246 and 247. The nine slots come from the pairs 281/282 to
                // 297/298, each treated as hour and minute. Every slot gets min (register 228) as
                // its length, cast to byte, which keeps only the low 8 bits; the setup dialog for
                // 228 allows 1 to 60.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 246), Util.CalAddress.mGetConverterAddrToLowByte(data, 247));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, Util.CalAddress.mGetConverterAddrToLowByte(data, 281), Util.CalAddress.mGetConverterAddrToLowByte(data, 282), (byte)min);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, Util.CalAddress.mGetConverterAddrToLowByte(data, 283), Util.CalAddress.mGetConverterAddrToLowByte(data, 284), (byte)min);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, Util.CalAddress.mGetConverterAddrToLowByte(data, 285), Util.CalAddress.mGetConverterAddrToLowByte(data, 286), (byte)min);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, Util.CalAddress.mGetConverterAddrToLowByte(data, 287), Util.CalAddress.mGetConverterAddrToLowByte(data, 288), (byte)min);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, Util.CalAddress.mGetConverterAddrToLowByte(data, 289), Util.CalAddress.mGetConverterAddrToLowByte(data, 290), (byte)min);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, Util.CalAddress.mGetConverterAddrToLowByte(data, 291), Util.CalAddress.mGetConverterAddrToLowByte(data, 292), (byte)min);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, Util.CalAddress.mGetConverterAddrToLowByte(data, 293), Util.CalAddress.mGetConverterAddrToLowByte(data, 294), (byte)min);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, Util.CalAddress.mGetConverterAddrToLowByte(data, 295), Util.CalAddress.mGetConverterAddrToLowByte(data, 296), (byte)min);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, Util.CalAddress.mGetConverterAddrToLowByte(data, 297), Util.CalAddress.mGetConverterAddrToLowByte(data, 298), (byte)min);
            }

            // 온도변화 그래프
            UpdateRealtimeGraph(d16Val);

        }

        /// <summary>
        /// Always queues the change with BeginInvoke, even when already on the UI thread, so the
        /// row height changes after UpdateUI returns rather than during it.
        /// </summary>
        private void ValuesVisibilityControl_CurValuesPanel(bool bShowDefrostTemper)
        {
            rdefKeyValue2.Dispatcher.BeginInvoke(new DefrostTemperInCurValuesPanelDelegate(ShowDefrostTemperInCurValuesPanel), bShowDefrostTemper);
        }

        private delegate void DefrostTemperInCurValuesPanelDelegate(bool bShowDefrostTemper);

        /// <summary>
        /// Shows the defrost temperature row at a fixed 45-unit height, or collapses it to 0.
        /// </summary>
        private void ShowDefrostTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
            if (bShowMaterialTemper)
                rdefKeyValue2.Height = new GridLength(45);
            else
                rdefKeyValue2.Height = new GridLength(0);
        }

        /// <summary>
        /// Moves the graph update onto the plotter's dispatcher, so rtgraph_col1 is only changed on
        /// that thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// First trims expired points from the front, then appends one point stamped with the local
        /// time. Any exception is logged and the point is dropped, so a failed update never reaches
        /// UpdateUI's caller.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime dt = DateTime.Now;
            try
            {
                // 일정 시간 이전 자료 삭제
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem tmp = rtgraph_col1[0];
                    // RealtimeGraphWidth is multiplied by 60 to get seconds. With a width of 10,
                    // points older than 600 seconds are removed. The loop stops at the first point
                    // that is still recent, relying on the points being in time order.
                    if ((DateTime.Now - tmp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                //마지막 시간보다 DateTime이 예전이면 skip
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem tmp = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A timestamp that is not newer than the last point is skipped, for example
                    // after a clock change or two updates within the same clock tick. This keeps x
                    // values strictly increasing and the trim loop's ordering assumption true.
                    if (dt <= tmp.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = dt, Rate = value1 });
            }
            catch (Exception err)
            {
                // The log text names the class differently from this file, which matters when
                // searching the logs.
                Util.Logging.PrintLog("DV_UC1CycleSepV330::UpdateRealtimeGraphCall() : " + err.Message + "\n" + err.StackTrace);
            }
        }

        /// <summary>
        /// Toggles run/stop. Without a controller it shows an error and writes nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // 운전/정지 버튼
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Writes register 244 starting from its current value recent_data[44] with selector 1,
            // the same selector UpdateUI uses for the power image.
            SetupChangePowerValue(244, (UInt16)controller.recent_data[44], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Same register and current value as the power button, but with selector 2, which
            // matches the forced-defrost image and the 0x02 defrost tests in UpdateUI.
            SetupChangeDefrostValue(244, (UInt16)controller.recent_data[44], 2);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // When outside control is in use (recent_data[72] > 0), the allowed range comes from
            // the outside control limits 274 and 275, in tenths. For example, 74 = -50 and 75 =
            // 300 give "-5.0~30.0℃". Otherwise the range is fixed at -50 to 150.
            if (controller.recent_data[72] > 0)
            {
                int min = controller.recent_data[74];
                int max = controller.recent_data[75];
                string info = string.Format("{0} : {1:F1}~{2:F1}℃", Res2Str("range"), min * 0.1, max * 0.1);
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, info, min * 0.1, max * 0.1);
            }
            else
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Tolerances are passed 10 for register 201, the same tenths scaling UpdateUI uses to
            // show them; the range is 0.1 to 9.9.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("manual"));
            values.Add(1, Res2Str("auto"));
            // Offers only manual and auto for register 205. btnSetupAirBlowType_Click_1 below
            // offers mixing as well.
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, values);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(-1, "LP");
            // Pump down: 0 (unused) and -1 (LP) are named as special values, numbers from 1 to 250
            // seconds are accepted, and recent_data[10] is the current value for register 210.
            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1, "1~250초", 1, 250, true, values, controller.recent_data[10]);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The 0.0 with the "unused" text is the special value for this register, and the last
            // argument tells the helper whether the controller currently holds that special value.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 203, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopWait.Text, Res2Str("sec"), 204, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("manual"));
            values.Add(1, Res2Str("auto"));
            values.Add(2, Res2Str("mixing"));
            // Three-option version of the air blow type list, including mixing (2), matching the
            // three codes UpdateUI decodes for register 205.
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, values);
        }

        private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay allows up to 900 seconds, more than the 250 used by most other delay
            // registers.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingWait.Text, Res2Str("sec"), 208, 1, "범위:1~900초", 1, 900, true, 0.0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 0, 24);
        }

        private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
        {
            // Compressor delay, agitation run and agitation stop follow the same special-zero
            // pattern, each using recent_data at its register minus 200.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompWait.Text, Res2Str("sec"), 262, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("교반운전", txtSetupAgitationRun.Text, Res2Str("minute"), 263, 1, "범위:1~60분", 1, 60, true, 0.0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("교반정지", txtSetupAgitationStop.Text, Res2Str("minute"), 264, 1, "범위:1~60분", 1, 60, true, 0.0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("stop_whole_system"));
            values.Add(1, Res2Str("indivisual_stop"));
            // Alarm action offers the same two codes that UpdateUI decodes for register 265.
            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[65], 265, true, values);
        }

        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values;
            // When defrost run (recent_data[25], register 225) is 4, the input mode, DI5 is
            // offered only code 4 "DEF". Otherwise all nine codes are listed.
            if (controller.recent_data[25] == 4) // Input
            {
                values = new ListValueItems();
                values.Add(4, "DEF");
                SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, values);
            }
            else
            {
                // The full nine-code input list. The DI6 and DI7 handlers build the same list with
                // no restriction.
                values = new ListValueItems();
                values.Add(0, "OP");
                values.Add(1, "INT");
                values.Add(2, "OC");
                values.Add(3, "RP");
                values.Add(4, "DEF");
                values.Add(5, "RM");
                values.Add(6, "LOCK");
                values.Add(7, "DOOR");
                values.Add(8, "DPF");
                SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, values);
            }
        }

        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, "OP");
            values.Add(1, "INT");
            values.Add(2, "OC");
            values.Add(3, "RP");
            values.Add(4, "DEF");
            values.Add(5, "RM");
            values.Add(6, "LOCK");
            values.Add(7, "DOOR");
            values.Add(8, "DPF");
            // DI6 and DI7 always offer all nine codes, regardless of the defrost run mode.
            SetupControllerListValue("DI6설정", controller.recent_data[12], 212, true, values);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, "OP");
            values.Add(1, "INT");
            values.Add(2, "OC");
            values.Add(3, "RP");
            values.Add(4, "DEF");
            values.Add(5, "RM");
            values.Add(6, "LOCK");
            values.Add(7, "DOOR");
            values.Add(8, "DPF");
            SetupControllerListValue("DI7설정", controller.recent_data[13], 213, true, values);
        }

        private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("송풍경보시간", txtSetupAirBlowTime.Text, Res2Str("sec"), 216, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프경보시간", txtSetupCompTime.Text, Res2Str("sec"), 217, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("저압경보시간", txtSetupLowPressureTime.Text, Res2Str("sec"), 218, 1, "범위:1~600초", 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("고압경보시간", txtSetupHiPressureTime.Text, Res2Str("sec"), 219, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
        {
            // The alarm-time dialog title depends on DI5's current code: 0 or 1 get a title, and
            // any other code shows a warning instead of opening the dialog.
            int di5_data = controller.recent_data[11];
            string msg = string.Empty;
            if (di5_data == 0)
                msg = "제상 경보 시간";
            else if (di5_data == 1)
                msg = "OP 경보 시간";
            if (msg.Length > 0)
                SetupControllerValue_SingleMatchedValue(msg, txtSetupDefrostOrOPTime.Text, Res2Str("sec"), 220, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[20] == 0);
            else
                MessageBox.Show("DI5 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
        {
            // Same title choice for the DI6 time, based on recent_data[12].
            int di6_data = controller.recent_data[12];
            string msg = string.Empty;
            if (di6_data == 0)
                msg = "역상 경보 시간";
            else if (di6_data == 1)
                msg = "과냉 경보 시간";

            if (msg.Length > 0)
                SetupControllerValue_SingleMatchedValue(msg, txtSetupReverseOrOverCooling.Text, Res2Str("sec"), 221, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[21] == 0);
            else
                MessageBox.Show("DI6 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
        {
            // Same title choice for the DI7 time, based on recent_data[13]; its code 2 also falls
            // through to the warning.
            int di7_data = controller.recent_data[13];
            string msg = string.Empty;
            if (di7_data == 0)
                msg = "INT 경보 시간";
            else if (di7_data == 1)
                msg = "도어 경보 시간";

            if (msg.Length > 0)
                SetupControllerValue_SingleMatchedValue(msg, txtSetupINTOrDoor.Text, Res2Str("sec"), 222, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[22] == 0);
            else
                MessageBox.Show("DI7 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), 223, 1, "범위:1~250초", 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("heater"));
            values.Add(2, Res2Str("natural"));
            values.Add(3, Res2Str("hotgas"));
            // Defrost type offers the same four codes UpdateUI decodes for register 224.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 224, true, values);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            int di5_data = controller.recent_data[11];
            ListValueItems values;
            // The "input" run mode (4) is offered only when DI5 is set to 4, the DEF code in the
            // DI5 list. Otherwise codes 0 to 3, 5 and 6 are listed without a gap being filled.
            if (di5_data == 4) // Input
            {
                values = new ListValueItems();
                values.Add(0, Res2Str("cycle"));
                values.Add(1, Res2Str("temper"));
                values.Add(2, Res2Str("cycle_temp"));
                values.Add(3, Res2Str("comp_run_time"));
                values.Add(4, Res2Str("input"));
                values.Add(5, Res2Str("time"));
                values.Add(6, Res2Str("time_temp"));
            }
            else
            {
                values = new ListValueItems();
                values.Add(0, Res2Str("cycle"));
                values.Add(1, Res2Str("temper"));
                values.Add(2, Res2Str("cycle_temp"));
                values.Add(3, Res2Str("comp_run_time"));
                values.Add(5, Res2Str("time"));
                values.Add(6, Res2Str("time_temp"));
            }
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, values);
        }

        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("time"));
            values.Add(1, Res2Str("temper"));
            values.Add(2, Res2Str("time_temp"));
            values.Add(3, Res2Str("input"));// Input
            // This overload takes sender instead of a title and current text. It offers four end
            // modes, code 3 "input" among them.
            SetupControllerListValue(sender, controller.recent_data[26], 226, true, values);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle is entered in whole hours from 1 to 24 for register 227.
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost time (register 228) is also the slot length that UpdateUI passes to the
            // schedule chart.
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 228, 1, "1~60분", 1, 60);
        }

        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            // ON, OFF
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            // The defrost sensor is a two-value list; UpdateUI treats only 1 as used.
            SetupControllerListValue(sender, controller.recent_data[29], 229, true, values);
        }

        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            // Defrost start and end temperatures are passed 10 and -50 to 150, the same tenths
            // scaling as their display.
            ParameterSetupControllerValue(sender, "℃", 230, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 231, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostAfterAirblow.Text, Res2Str("sec"), 232, 1, "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostAfterCooling.Text, Res2Str("sec"), 233, 1, "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // Post-defrost high fan speed is entered in minutes from 1 to 240.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 234, 1, "1~240분", 1, 240);
        }

        private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets accept -9.9 to 9.9℃, which fits the signed byte that UpdateUI
            // reads for registers 235 and 236.
            ParameterSetupControllerValue(sender, "℃", 235, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 236, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, string.Format("32{0}", Res2Str("count")));
            values.Add(1, string.Format("64{0}", Res2Str("count")));
            values.Add(2, string.Format("128{0}", Res2Str("count")));
            // The sensitivity list labels use the "count" resource, while UpdateUI shows the
            // literal "회" suffix.
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, values);
        }

        private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            // -501.0 is passed as the special "unused" value, the same sentinel UpdateUI checks
            // for register 237.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperWarn.Text, "℃", 237, 10, "범위:-50.0~150.0℃", -50, 150, true, -501.0, Res2Str("unused"), controller.recent_data[37] == -501);
        }

        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarn.Text, "℃", 238, 10, "범위:-50.0~150.0℃", -50, 150, true, -501.0, Res2Str("unused"), controller.recent_data[38] == -501);
        }

        private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
        {
            // LP instability accepts 1 to 20 per hour, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, "회/H", 239, 1, "범위:1~20회/H", 1, 20, true, 0.0, Res2Str("unused"), controller.recent_data[39] == 0);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // Heating step allows 1 or 2 steps, with 0 as unused.
            string info = string.Format("{0} : 1~2{1}", Res2Str("range"), Res2Str("step"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_step"), txtSetupHeatingStep.Text, Res2Str("step"), 269, 1, info, 1, 2, true, 0.0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        private void btnSetupHeatingShift_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("sequencial_switching"));
            values.Add(1, Res2Str("integral_shift"));
            // Heating shift offers the same two codes that UpdateUI decodes for register 270.
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[70], 270, true, values);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string info = string.Format("{0} : 1~255{1}", Res2Str("range"), Res2Str("sec"));
            // Heating output delay allows 1 to 255 seconds, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 271, 1, info, 1, 255, true, 0.0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        private void btnSetupOutsideControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            // Outside control sensor use is a two-value list for register 272.
            SetupControllerListValue(Res2Str("outside_control_sensor"), controller.recent_data[72], 272, true, values);
        }

        private void btnSetupOutsideControlSensorLower_Click(object sender, RoutedEventArgs e)
        {
            // The lower limit's maximum is one tenth below the current upper limit. For example,
            // recent_data[75] = 300 allows -80.0 to 29.9℃, so lower can never reach upper.
            int max = controller.recent_data[75];
            string info = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (max - 1) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_control_sensor_lower"), txtSetupOutsideControlSensorLower.Text, "℃", 274, 10, info, -80.0, (max - 1) * 0.1);
        }

        private void btnSetupOutsideControlSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            int min = controller.recent_data[74];
            string info = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (min + 1) * 0.1);
            // The mirror rule: the upper limit's minimum is one tenth above the current lower
            // limit, for example recent_data[74] = -50 allows -4.9 to 100.0℃.
            ParameterSetupControllerValue(Res2Str("outside_control_sensor_upper"), txtSetupOutsideControlSensorUpper.Text, "℃", 275, 10, info, (min + 1) * 0.1, 100.0);
        }

        private void btnSetupOutsideDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            // Outside defrost sensor use is a two-value list for register 273.
            SetupControllerListValue(Res2Str("outside_defrost_sensor"), controller.recent_data[73], 273, true, values);
        }

        private void btnSetupOutsideDefrostSensorLower_Click(object sender, RoutedEventArgs e)
        {
            // The outside defrost limits follow the same one-tenth gap rule, using recent_data[77]
            // and [76] for registers 277 and 276.
            int max = controller.recent_data[77];
            string info = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (max - 1) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_lower"), txtSetupOutsideDefrostSensorLower.Text, "℃", 276, 10, info, -80.0, (max - 1) * 0.1);
        }

        private void btnSetupOutsideDefrostSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            int min = controller.recent_data[76];
            string info = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (min + 1) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_upper"), txtSetupOutsideDefrostSensorUpper.Text, "℃", 277, 10, info, (min + 1) * 0.1, 100.0);
        }

        private void btnSetupDO6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("door"));
            values.Add(1, Res2Str("dp_fan"));
            // The DO6 choice also controls whether UpdateUI shows the DP-fan run button.
            SetupControllerListValue(sender, controller.recent_data[78], 278, true, values);
        }

        private void btnSetupDPFanRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("stop"));
            values.Add(1, Res2Str("run"));
            // The DP fan run/stop value is written to register 279.
            SetupControllerListValue(sender, controller.recent_data[79], 279, true, values);
        }

        private void btnSetupDefrostScheduleCount_Click(object sender, RoutedEventArgs e)
        {
            // The schedule count allows 1 to 9, one for each hour/minute pair from 281 to 298.
            ParameterSetupControllerValue(sender, Res2Str("count"), 280, 1, Range2Str("1~9", Res2Str("count")), 1, 9);
        }

        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A new window is created on each click. ShowDialog blocks until it closes, and only
            // then is the field cleared. While it is open, UpdateUI keeps refreshing the chart's
            // current time and slots.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Edits made in the chart come back through this handler as a byte buffer and are
            // written to the controller by ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // Buffer layout: bytes 0–1 are a UInt16 read in the machine's byte order, byte 2 the
            // controller id, byte 3 the equipment number, byte 4 the slot count, byte 5 the hour
            // and byte 6 the minute. A buffer shorter than 7 bytes throws here.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Maps a slot number to its register pair and writes hour, then minute. Exceptions are
        /// logged and not rethrown. Nothing is written when controller is null.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 index = 0;

                    switch (count)
                    {
                        // Slot n uses register 279 + 2n for the hour and the next one for the
                        // minute, for example slot 3 uses 285 and 286. These are the same pairs
                        // UpdateUI reads for the chart. A count outside 1 to 9 leaves index at 0.
                        case 1:
                            index = 281;
                            break;
                        case 2:
                            index = 283;
                            break;
                        case 3:
                            index = 285;
                            break;
                        case 4:
                            index = 287;
                            break;
                        case 5:
                            index = 289;
                            break;
                        case 6:
                            index = 291;
                            break;
                        case 7:
                            index = 293;
                            break;
                        case 8:
                            index = 295;
                            break;
                        case 9:
                            index = 297;
                            break;
                    }

                    // One message is built for both writes, with hour and minute zero-padded, for
                    // example 7:05 becomes "07시05분".
                    string info = string.Format("{0}회 제상시간을 {1:D2}시{2:D2}분으로 변경했습니다.", count, hour, minute);
                    SetValueForController(index, hour, info);
                    SetValueForController((UInt16)(index + 1), minute, info);
                }
            }
            catch (Exception err)
            {
                Util.Logging.PrintLog("DV_UC1CycleSepV330::SetDefrostTimeForDWController() : " + err.Message + "\n" + err.StackTrace);
            }
        }

        /// <summary>
        /// Returns the view to a blank state: animation stopped, both buttons and the status LEDs
        /// given zero values, and every text block that UpdateUI fills set to an empty string.
        /// </summary>
        public override void InitializeUI()
        {
            // Runs the animation helper with false, so all parts stop before any new data arrives.
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            // 출력상태
            SetLEDForSystem(0x00, 0x00, imgOutputAirblow);
            SetLEDForSystem(0x00, 0x00, imgOutputMagnet);
            SetLEDForSystem(0x00, 0x00, imgOutputComp);
            SetLEDForSystem(0x00, 0x00, imgOutputHeater1);
            SetLEDForSystem(0x00, 0x00, imgOutputHeater2);
            SetLEDForSystem(0x00, 0x00, imgOutputDoor);
            SetLEDForSystem(0x00, 0x00, imgOutputDefrost);
            SetLEDForSystem(0x00, 0x00, imgOutputAlarm);
            // 경보
            SetLEDForSystem(0x00, 0x00, imgWarnAirblow);
            SetLEDForSystem(0x00, 0x00, imgWarnComp);
            SetLEDForSystem(0x00, 0x00, imgWarnDefrost);
            SetLEDForSystem(0x00, 0x00, imgWarnDefrostTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnHiTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnHP);
            SetLEDForSystem(0x00, 0x00, imgWarnInnerTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnINT);
            SetLEDForSystem(0x00, 0x00, imgWarnLowTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnLP);
            SetLEDForSystem(0x00, 0x00, imgWarnLPInstability);
            SetLEDForSystem(0x00, 0x00, imgWarnOP);
            SetLEDForSystem(0x00, 0x00, imgWarnOverCooling);
            SetLEDForSystem(0x00, 0x00, imgWarnReverse);

            // Current values and the remaining-defrost text are cleared so no stale reading stays
            // on screen.
            UpdateTextBlock(txtDefrostingTime, "");
            UpdateTextBlock(curInnerTemper, "");
            UpdateTextBlock(curDefrostTemper, "");
            // 설정값
            UpdateTextBlock(txtSetupAgitationRun, "");
            UpdateTextBlock(txtSetupAgitationStop, "");
            UpdateTextBlock(txtSetupAirBlowTime, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupAlarmRun, "");
            UpdateTextBlock(txtSetupCompTime, "");
            UpdateTextBlock(txtSetupCompWait, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupCoolingWait, "");
            UpdateTextBlock(txtSetupDefrostAfterAirblow, "");
            UpdateTextBlock(txtSetupDefrostAfterCooling, "");
            UpdateTextBlock(txtSetupDefrostAfterHiTemper, "");
            UpdateTextBlock(txtSetupDefrostCal, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostEndTemper, "");
            UpdateTextBlock(txtSetupDefrostOrOPTime, "");
            UpdateTextBlock(txtSetupDefrostRun, "");
            UpdateTextBlock(txtSetupDefrostSensor, "");
            UpdateTextBlock(txtSetupDefrostStartTemper, "");
            UpdateTextBlock(txtSetupDefrostStop, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDI5, "");
            UpdateTextBlock(txtSetupDI6, "");
            UpdateTextBlock(txtSetupDI7, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupHiPressureTime, "");
            UpdateTextBlock(txtSetupHiTemperWarn, "");
            UpdateTextBlock(txtSetupInteriorCal, "");
            UpdateTextBlock(txtSetupINTOrDoor, "");
            UpdateTextBlock(txtSetupLowPressureTime, "");
            UpdateTextBlock(txtSetupLowTemperWarn, "");
            UpdateTextBlock(txtSetupLPInstability, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupRemoteTime, "");
            UpdateTextBlock(txtSetupReverseOrOverCooling, "");
            UpdateTextBlock(txtSetupSensorSensitivity, "");
            UpdateTextBlock(txtSetupStopWait, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTitleDefrostOrOPTime, "");
            UpdateTextBlock(txtSetupTitleINTOrDoor, "");
            UpdateTextBlock(txtSetupTitleReverseOrOverCooling, "");
            // 추가 보완 설정사항
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHeatingShift, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupOutsideControlSensor, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensor, "");
            UpdateTextBlock(txtSetupOutsideControlSensorLower, "");
            UpdateTextBlock(txtSetupOutsideControlSensorUpper, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensorLower, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensorUpper, "");

            // The schedule count is cleared too; the graph points in rtgraph_col1 are not touched
            // by this method.
            UpdateTextBlock(txtSetupDefrostScheduleCount, "");
        }
    }
}
