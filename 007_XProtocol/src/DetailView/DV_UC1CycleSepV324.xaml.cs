/*
 * Drives a detail view for one controller's cooling, defrost and heating settings. UpdateUI turns
 * a raw register snapshot into text, LEDs, equipment animations and a live temperature graph, and
 * the click handlers open setup dialogs that write single registers back. Registers are read
 * through the Util.CalAddress helpers, so every register number must match the controller's
 * layout; UpdateUI ends by queuing the indoor temperature onto the graph collection on the
 * plotter's dispatcher. The remote-stop register starts or stops a background thread that blinks a
 * label, and that thread shares the bFlicker and bthFlicker flags with UpdateUI. Setup handlers
 * read current values from controller.recent_data at register number minus 200 (register 203 →
 * index 3), so a controller must be set before they run.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_UC1CycleSepV324 : BaseDetailView
    {
        /// <summary>
        /// Indoor temperature samples shown by realtimePlotter, oldest first.
        /// UpdateRealtimeGraphCall depends on this order: it trims from index 0 and only appends a
        /// sample newer than the last one.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Phase flag for RemoteFlicker: true means the next step shows the remote-stop label.
        /// UpdateUI sets it to true before starting the thread, so the first step shows the label.
        /// </summary>
        private bool bFlicker = false;
        /// <summary>
        /// Background thread running RemoteFlicker. It stays null until the remote-stop register
        /// first reads 1, and a new one is created only when this one is null or no longer alive.
        /// </summary>
        private Thread thFlicker = null;
        /// <summary>
        /// Loop condition for RemoteFlicker. UpdateUI sets it true just before starting the thread
        /// and false when the remote-stop register reads 0. The loop tests it only between sleeps,
        /// so it ends after the current sleep.
        /// </summary>
        private bool bthFlicker = false;

        /// <summary>
        /// Parameterless path: builds the XAML and the graph but sets neither the controller name
        /// nor controller. Handlers that read controller then depend on whatever the base class
        /// holds.
        /// </summary>
        public DV_UC1CycleSepV324()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows the controller name in the header and keeps ctrl, whose recent_data the setup
        /// handlers read. Init runs after controller is set, although Init itself only builds the
        /// graph.
        /// </summary>
        public DV_UC1CycleSepV324(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // One colour entry per graph line. This view plots a single line, so only index 0 is
            // used.
            Color[] rtgraph_color = new Color[] { Color.FromRgb(0xFF, 0xA1, 0x00) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Binds rtgraph_col1 to a line of thickness 2, labelled with the localized temperature
            // text. The plotter reads the collection through the data source built below, so
            // samples added later by UpdateRealtimeGraphCall belong to this line.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rtgraph_color[0], 2, Res2Str("temper"));
            // Places the legend at the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a sample collection for the plotter. X is each item's Date converted through
        /// dateAxis, so the horizontal axis is time. Y is Rate as stored, here a temperature in
        /// degrees.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping((RealtimeGraphItem ci) => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping((RealtimeGraphItem ci) => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Shows or hides the remote-stop label from any thread. On the label's own thread it sets
        /// Visibility at once. From any other thread it queues itself with the same argument on the
        /// label's dispatcher and returns before the change happens. Hidden keeps the label's
        /// layout space, so the blinking does not shift the controls around it.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess())
            {
                if (bVal)
                    txtRemoteStop.Visibility = Visibility.Visible;
                else
                    txtRemoteStop.Visibility = Visibility.Hidden;
            }
            else
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), new object[] { bVal });
        }

        /// <summary>
        /// Signature used to queue RemoteVisibility on the label's dispatcher.
        /// </summary>
        private delegate void UPdateRemoteVisibility(bool bVal);

        /// <summary>
        /// Body of thFlicker. It alternates the label until bthFlicker turns false: visible for
        /// 1500 ms, then hidden for 500 ms. Example: bFlicker true → show, set false, sleep 1500;
        /// next pass hide, set true, sleep 500; repeat. The flag is checked only after a sleep, so
        /// a stop can take up to 1.5 s to end the loop.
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
        /// Decodes one raw snapshot into the whole view. Word values come from CalAddress helpers
        /// keyed by register number. Bit flags are read straight from data at the byte position
        /// mGetConverterAddressPos returns. Most timing registers treat 0 as "unused". Temperatures
        /// are tenths of a degree. Enum codes outside the known set show "unknown" or "Unknown".
        /// The indoor temperature from register 255 is plotted last.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer leaves every control unchanged. The length of a non-empty
            // buffer is not checked against the highest register read below.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] r0 = new byte[2];

            short tmpsVal = 0;
            ushort tmpuVal = 0;
            string tmpValue = string.Empty;

            // 설정 온도
            tmpsVal = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // Signed tenths of a degree, so set points below zero are allowed: raw 235 shows
            // "23.5℃" and raw -50 shows "-5.0℃".
            UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", tmpsVal * 0.1));

            // 냉각 편차
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            // Unsigned tenths. Zero still prints as "0.0℃", not "unused", unlike the heating
            // tolerance below.
            UpdateTextBlock(txtSetupCoolingTolerance, String.Format("{0:F1}℃", tmpuVal * 0.1));

            // 가열 편차
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            // Zero marks the heating tolerance as unused. btnSetupHeatingTolerance_Click makes the
            // same zero test on recent_data[2].
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingTolerance, String.Format("{0:F1}℃", (tmpuVal * 0.1)));

            // 복전 지연
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            // Whole seconds, with 0 meaning unused. Example: raw 30 shows "30" followed by the
            // seconds suffix.
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, String.Format("{0}초", tmpuVal));

            // 정지 지연
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupStopWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopWait, String.Format("{0}초", tmpuVal));

            // 송풍운전방식
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            // Codes 0–2 map to manual, auto and mixing. Any other code shows the literal
            // "unknown".
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("manual"));
            else if (tmpuVal == 1)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("auto"));
            else if (tmpuVal == 2)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("mixing"));
            else
                UpdateTextBlock(txtSetupAirBlowType, "unknown");

            // 냉각지연
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupCoolingWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingWait, String.Format("{0}초", tmpuVal));

            // PumpDown
            tmpsVal = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            // Read as signed so that -1 can select the "LP" mode. 0 means unused and positive
            // values are seconds. btnSetupPumpDown_Click offers the same 0 and -1 choices next to
            // a 1–250 s range.
            if (tmpsVal == -1)
                UpdateTextBlock(txtSetupPumpDown, "LP");
            else if (tmpsVal == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, String.Format("{0}초", tmpsVal));

            // DI5 
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);

            // The decoded DI5 role is stored once in tmpValue and then written to three controls.
            // This way the alarm-time title, the setup value and the contact title all name the
            // input's current role.
            if (tmpuVal == 0)
                tmpValue = Res2Str("defrost");
            else if (tmpuVal == 1)
                tmpValue = "OP";
            else
                tmpValue = "Unknown";

            // These three writes must follow the DI5 decode and come before tmpValue is reused for
            // DI6.
            UpdateTextBlock(txtSetupTitleDefrostOrOPTime, tmpValue);
            UpdateTextBlock(txtSetupDI5, tmpValue);
            UpdateTextBlock(txtCPDI5Title, tmpValue);


            // DI6
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            // Same scheme for DI6: codes 0 and 1 choose the label shared by three controls.
            if (tmpuVal == 0)
                tmpValue = "역상";
            else if (tmpuVal == 1)
                tmpValue = "과냉";
            else
                tmpValue = "Unknown";

            UpdateTextBlock(txtSetupTitleReverseOrOverCooling, tmpValue);
            UpdateTextBlock(txtSetupDI6, tmpValue);
            UpdateTextBlock(txtCPDI6Title, tmpValue);

            // DI7
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            // DI7 has three roles. Code 2 reuses the "dp_fan" resource that the DO6 setting also
            // uses.
            if (tmpuVal == 0)
                tmpValue = "INT";
            else if (tmpuVal == 1)
                tmpValue = "도어";
            else if (tmpuVal == 2)
                tmpValue = Res2Str("dp_fan");
            else
                tmpValue = "Unknown";

            UpdateTextBlock(txtSetupTitleINTOrDoor, tmpValue);
            UpdateTextBlock(txtSetupDI7, tmpValue);
            UpdateTextBlock(txtCPDI7Title, tmpValue);

            // 송풍/콤프/저압/고압/DI5/DI6/DI7/원격 CP 값
            int r215_pos = Util.CalAddress.mGetConverterAddressPos(215); // 215 0d

            // Register 215 holds one contact-polarity bit per input in the byte at r215_pos + 1,
            // from 0x01 for airblow to 0x80 for remote. A set bit shows "N.C." and a clear bit
            // shows "N.O.". Example: byte 0x05 marks airblow and low pressure N.C. and the other
            // six N.O.
            UpdateTextBlock(txtCPAirblow, ((data[r215_pos + 1] & 0x01) > 0 ? "N.C." : "N.O.")); // 송풍
            UpdateTextBlock(txtCPComp, ((data[r215_pos + 1] & 0x02) > 0 ? "N.C." : "N.O.")); // 콤프
            UpdateTextBlock(txtCPLP, ((data[r215_pos + 1] & 0x04) > 0 ? "N.C." : "N.O.")); // 저압
            UpdateTextBlock(txtCPHP, ((data[r215_pos + 1] & 0x08) > 0 ? "N.C." : "N.O.")); // 고압
            UpdateTextBlock(txtCPDI5, ((data[r215_pos + 1] & 0x10) > 0 ? "N.C." : "N.O.")); // DI5
            UpdateTextBlock(txtCPDI6, ((data[r215_pos + 1] & 0x20) > 0 ? "N.C." : "N.O.")); // DI6
            UpdateTextBlock(txtCPDI7, ((data[r215_pos + 1] & 0x40) > 0 ? "N.C." : "N.O.")); // DI7
            UpdateTextBlock(txtCPRemote, ((data[r215_pos + 1] & 0x80) > 0 ? "N.C." : "N.O.")); // 원격

            // 송풍경보시간
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            // Registers 216–223 are alarm and delay times and all follow one rule: 0 shows
            // "unused", any other value shows that many seconds.
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupAirBlowTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAirBlowTime, String.Format("{0}초", tmpuVal));

            // 콤프경보시간
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupCompTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompTime, String.Format("{0}초", tmpuVal));

            // 저압경보시간
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupLowPressureTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowPressureTime, String.Format("{0}초", tmpuVal));

            // 고압경보시간
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupHiPressureTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHiPressureTime, String.Format("{0}초", tmpuVal));

            // 제상 또는 OP 경보 시간
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            // Register 220's title above follows DI5, so this value is the defrost or OP alarm
            // time, depending on that setting.
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupDefrostOrOPTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostOrOPTime, String.Format("{0}초", tmpuVal));

            // 역상 또는 과냉 경보 시간
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupReverseOrOverCooling, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupReverseOrOverCooling, String.Format("{0}초", tmpuVal));

            // INT 또는 도어 경보 시간
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupINTOrDoor, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupINTOrDoor, String.Format("{0}초", tmpuVal));

            // 원격지연
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupRemoteTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRemoteTime, String.Format("{0}초", tmpuVal));

            // 제상방식
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            // Codes 0–3 map to unused, heater, natural and hot gas, the same list
            // btnSetupDefrostType_Click offers.
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
            else if (tmpuVal == 1)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (tmpuVal == 2)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (tmpuVal == 3)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
            else
                UpdateTextBlock(txtSetupDefrostType, "unknown");

            // 제상운전
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);

            // Codes 0–4. Code 4 is offered by btnSetupDefrostRun_Click only while DI5 is defrost.
            // While this register is 4, btnSetupDI5_Click offers only the defrost role.
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle"));
            else if (tmpuVal == 1)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("temper"));
            else if (tmpuVal == 2)
                UpdateTextBlock(txtSetupDefrostRun, "주기온도");
            else if (tmpuVal == 3)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("comp_run_time"));
            else if (tmpuVal == 4)
                UpdateTextBlock(txtSetupDefrostRun, "입력");
            else
                UpdateTextBlock(txtSetupDefrostRun, "unknown");

            // 제상정지
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            // Codes 0–2 choose time, temperature or time-and-temperature as the defrost end
            // condition.
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupDefrostStop, "시간");
            else if (tmpuVal == 1)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("temper"));
            else if (tmpuVal == 2)
                UpdateTextBlock(txtSetupDefrostStop, "시간온도");
            else
                UpdateTextBlock(txtSetupDefrostStop, "unknown");

            // 제상주기
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            // Hours, with no "unused" case: zero prints as 0 hours.
            UpdateTextBlock(txtSetupDefrostCycle, String.Format("{0}{1}", tmpuVal, Res2Str("hours")));

            // 제상시간
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtSetupDefrostTime, String.Format("{0}{1}", tmpuVal, Res2Str("minute")));

            // 제상센서
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            // Only code 1 counts as in use. Any other value hides the defrost temperature row. The
            // row change is queued on the dispatcher, so it appears after this pass.
            if (tmpuVal == 1)
            {
                ValuesVisibilityControl_CurValuesPanel(true);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("used"));
            }
            else
            {
                ValuesVisibilityControl_CurValuesPanel(false);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("unused"));
            }


            // 제상시작온도
            tmpsVal = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            // Defrost start and end temperatures are signed tenths, matching the scale of 10 their
            // setup dialogs pass.
            UpdateTextBlock(txtSetupDefrostStartTemper, String.Format("{0:F1}℃", tmpsVal * 0.1));

            // 제상마감온도
            tmpsVal = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(txtSetupDefrostEndTemper, String.Format("{0:F1}℃", tmpsVal * 0.1));

            // 제상 후 송풍 지연
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupDefrostAfterAirblow, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostAfterAirblow, String.Format("{0}초", tmpuVal));

            // 제상 후 냉각 지연
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupDefrostAfterCooling, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostAfterCooling, String.Format("{0}초", tmpuVal));

            // 제상 후 고온경보지연
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            // Minutes, printed even when zero.
            UpdateTextBlock(txtSetupDefrostAfterHiTemper, String.Format("{0}{1}", tmpuVal, Res2Str("minute")));

            // 실내센서오차보정
            sbyte stmp8Val = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 235);
            // Calibration offset read as a signed byte through the helper that ignores the high
            // bit, in tenths. Example: raw -15 shows "-1.5℃". The setup dialogs limit it to ±9.9.
            UpdateTextBlock(txtSetupInteriorCal, String.Format("{0:F1}℃", stmp8Val * 0.1));

            // 제상센서오차보정
            stmp8Val = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 236);
            UpdateTextBlock(txtSetupDefrostCal, String.Format("{0:F1}℃", stmp8Val * 0.1));

            // 저온경보
            tmpsVal = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            // Here -51 marks the alarm as unused instead of 0, because 0℃ is a valid threshold.
            // Other values are whole degrees with no tenths scaling: raw -20 shows "-20℃".
            if (tmpsVal == -51)
                UpdateTextBlock(txtSetupLowTemperWarn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTemperWarn, String.Format("{0}℃", tmpsVal));

            // 고온경보
            tmpsVal = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            if (tmpsVal == -51)
                UpdateTextBlock(txtSetupHiTemperWarn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHiTemperWarn, String.Format("{0}℃", tmpsVal));

            // LP불안정횟수
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            // Count per hour, with 0 meaning unused. Example: raw 5 shows "5회/H".
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupLPInstability, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLPInstability, String.Format("{0}회/H", tmpuVal));

            // 누적시간값 - 송풍
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            // Accumulated run times (airblow, compressor, defrost, and later both heaters) are
            // whole hours, with no unused case.
            UpdateTextBlock(txtAirblowAccumTime, String.Format("{0}{1}", tmpuVal, Res2Str("hours")));

            // 누적시간값 - 콤프
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            UpdateTextBlock(txtCompAccumTime, String.Format("{0}{1}", tmpuVal, Res2Str("hours")));

            // 누적시간값 - 제상
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(txtDefrostAccumTime, String.Format("{0}{1}", tmpuVal, Res2Str("hours")));


            // Power, 강제제상
            int r244_pos = Util.CalAddress.mGetConverterAddressPos(244);
            // One byte of register 244 drives both buttons: mask 1 for power and mask 2 for forced
            // defrost. The same 0x02 bit later chooses which defrost countdown is shown.
            SetImagePowerButton(imgPower, data[r244_pos + 1], 1);
            SetImageDefrostButton(imgForcedDefrost, data[r244_pos + 1], 2);

            // 경보 LED
            int r245_pos = Util.CalAddress.mGetConverterAddressPos(245);
            // Register 245 spans two bytes. Eight warnings come from the byte at r245_pos + 1 and
            // seven from the byte at r245_pos, each tested with its own single-bit mask.
            SetLEDForWarning(data[r245_pos + 1], 1, imgWarnAirblow);   //송풍
            SetLEDForWarning(data[r245_pos + 1], 2, imgWarnComp);  //콤프
            SetLEDForWarning(data[r245_pos + 1], 4, imgWarnLP);  //저압
            SetLEDForWarning(data[r245_pos + 1], 8, imgWarnHP);  //고압
            SetLEDForWarning(data[r245_pos + 1], 16, imgWarnOP); // OP
            SetLEDForWarning(data[r245_pos + 1], 32, imgWarnReverse);  //역상
            SetLEDForWarning(data[r245_pos + 1], 64, imgWarnOverCooling);  //과냉
            SetLEDForWarning(data[r245_pos + 1], 128, imgWarnINT);  //INT
            SetLEDForWarning(data[r245_pos], 1, imgWarnDefrost);   // 제상
            SetLEDForWarning(data[r245_pos], 2, imgWarnInnerTemper);   // 실내센서
            SetLEDForWarning(data[r245_pos], 4, imgWarnDefrostTemper);   // 제상센서
            SetLEDForWarning(data[r245_pos], 8, imgWarnHiTemper);  // 고온
            SetLEDForWarning(data[r245_pos], 16, imgWarnLowTemper);    // 저온
            SetLEDForWarning(data[r245_pos], 32, imgWarnLPInstability);    // LP 불안정
            SetLEDForWarning(data[r245_pos], 64, imgWarnDP);    // DP

            // 실내센서온도 
            tmpsVal = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            // Kept in doubleTemper because the same value goes to UpdateRealtimeGraph at the end
            // of this method. Example: raw 45 gives 4.5.
            double doubleTemper = tmpsVal * 0.1;
            UpdateTextBlock(curInnerTemper, String.Format("{0:F1}℃", doubleTemper));

            // 제상센서온도 
            tmpsVal = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            UpdateTextBlock(curDefrostTemper, String.Format("{0:F1}℃", tmpsVal * 0.1));

            // REMOTE STOP
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            // Remote stop state: 0 hides the label and stops the blinker, 1 starts it if none is
            // running, and any other code leaves the current state unchanged.
            if (tmpuVal == 0)
            {
                RemoteVisibility(false);

                // Clearing bthFlicker makes RemoteFlicker leave its loop after its current sleep.
                // bFlicker is reset as well.
                bFlicker = false;
                bthFlicker = false;

                // Join waits at most 500 ms. A thread that is still in its 1500 ms visible sleep
                // may keep running briefly after this returns.
                if (thFlicker != null && thFlicker.IsAlive)
                {
                    thFlicker.Join(500);
                }
            }

            else if (tmpuVal == 1)
            {
                // This branch runs on every snapshot while the register stays 1. Starting only
                // when no live thread exists keeps a single blinker running.
                if (thFlicker == null || !thFlicker.IsAlive)
                {
                    // Both flags are set before Start, so the new thread enters its loop and first
                    // shows the label.
                    bFlicker = true;
                    bthFlicker = true;

                    thFlicker = new Thread(new ThreadStart(RemoteFlicker));
                    // Marked as background, so it does not keep the process alive on exit.
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }

            // 콤프지연
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            // Compressor delay in seconds, with 0 meaning unused.
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupCompWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompWait, String.Format("{0}초", tmpuVal));

            // 교반운전
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            // Run and stop times in minutes, with 0 meaning unused.
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupAgitationRun, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAgitationRun, String.Format("{0}{1}", tmpuVal, Res2Str("minute")));

            // 교반정지
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupAgitationStop, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAgitationStop, String.Format("{0}{1}", tmpuVal, Res2Str("minute")));

            // 경보시 운전방식
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            // Codes 0 and 1 choose whole-system stop or individual stop when an alarm is raised.
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupAlarmRun, Res2Str("stop_whole_system"));
            else if (tmpuVal == 1)
                UpdateTextBlock(txtSetupAlarmRun, Res2Str("indivisual_stop"));
            else
                UpdateTextBlock(txtSetupAlarmRun, "unknown");

            // 센서감도
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            // Codes 0–2 show sample counts of 32, 64 or 128, the same list
            // btnSetupSensorSensitivity_Click offers.
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupSensorSensitivity, "32회");
            else if (tmpuVal == 1)
                UpdateTextBlock(txtSetupSensorSensitivity, "64회");
            else if (tmpuVal == 2)
                UpdateTextBlock(txtSetupSensorSensitivity, "128회");
            else
                UpdateTextBlock(txtSetupSensorSensitivity, "unknown");

            // 출력 LED
            int r253_pos = Util.CalAddress.mGetConverterAddressPos(253);
            // Register 253's byte at pos + 1 carries eight output states, one LED per bit from
            // 0x01 to 0x80.
            SetLEDForSystem(data[r253_pos + 1], 0x01, imgOutputAirblow);
            SetLEDForSystem(data[r253_pos + 1], 0x02, imgOutputMagnet);
            SetLEDForSystem(data[r253_pos + 1], 0x04, imgOutputComp);
            SetLEDForSystem(data[r253_pos + 1], 0x08, imgOutputHeater1);
            SetLEDForSystem(data[r253_pos + 1], 0x10, imgOutputHeater2);
            SetLEDForSystem(data[r253_pos + 1], 0x20, imgOutputDoor);
            SetLEDForSystem(data[r253_pos + 1], 0x40, imgOutputDefrost);
            SetLEDForSystem(data[r253_pos + 1], 0x80, imgOutputAlarm);

            //  제상(DI-DI5)
            if (((data[110] & 0x40) > 0) || ((data[92] & 0x02) > 0) || ((data[110] & 0x20) > 0))
            { this.UpdateAnimation(this.ani, "Defrost", true); }
            else
            { this.UpdateAnimation(this.ani, "Defrost", false); }


            // The same register 253 byte drives the equipment animation: 0x02 the solenoid valve,
            // 0x04 the compressor, condensor and pipe together, 0x20 the door, and 0x01 the
            // evaporator. These match the magnet, comp, door and airblow output LEDs. The defrost
            // animation above instead tests bits of raw bytes 110 and 92 directly.
            int r253_pos_ani = Util.CalAddress.mGetConverterAddressPos(253);
            if ((data[r253_pos_ani + 1] & 0x02) > 0)
            {
                this.UpdateAnimation(this.ani, "SolenoidValve", true);
            }
            else
            {
                this.UpdateAnimation(this.ani, "SolenoidValve", false);
            }

            if ((data[r253_pos_ani + 1] & 0x04) > 0)
            {
                this.UpdateAnimation(this.ani, "Compressor", true);
                this.UpdateAnimation(this.ani, "Condensor", true);
            }
            else
            {
                this.UpdateAnimation(this.ani, "Compressor", false);
                this.UpdateAnimation(this.ani, "Condensor", false);
            }

            if ((data[r253_pos_ani + 1] & 0x04) > 0)
            {
                this.UpdateAnimation(this.ani, "Pipe", true);
            }
            else
            {
                this.UpdateAnimation(this.ani, "Pipe", false);
            }

            if ((data[r253_pos_ani + 1] & 0x20) > 0)
            {
                this.UpdateAnimation(this.ani, "Door", true);
            }
            else
            {
                this.UpdateAnimation(this.ani, "Door", false);
            }

            if ((data[r253_pos_ani + 1] & 0x01) > 0)
            {
                this.UpdateAnimation(this.ani, "Evaporator", true);
            }
            else
            {
                this.UpdateAnimation(this.ani, "Evaporator", false);
            }

            // 제상종료까지, 제상시작까지 
            int r244_pos_defrost = Util.CalAddress.mGetConverterAddressPos(244);
            // When the 0x02 bit of register 244 is set, the text counts down to the end of defrost
            // using raw bytes 118 (minutes) and 120 (seconds). Otherwise it counts to the next
            // defrost start using bytes 122 (hours) and 124 (minutes). Each part is a single byte,
            // so it shows 0–255.
            if ((data[r244_pos_defrost + 1] & 0x02) > 0)
                UpdateTextBlock(txtDefrostingTime, String.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            else
                UpdateTextBlock(txtDefrostingTime, String.Format("제상시작까지 {0}시간 {1}분 남음", data[122], data[124]));

            // 히터1누적시간
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            UpdateTextBlock(txtHeater1AccumTime, String.Format("{0}{1}", tmpuVal, Res2Str("hours")));

            // 히터2누적시간
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            UpdateTextBlock(txtHeater2AccumTime, String.Format("{0}{1}", tmpuVal, Res2Str("hours")));

            // 히터단수
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            // Heater step count, with 0 meaning unused. Example: raw 2 shows "2" followed by the
            // step text.
            if (tmpuVal == 0)
                tmpValue = Res2Str("unused");
            else
                tmpValue = String.Format("{0}{1}", tmpuVal, Res2Str("step"));

            UpdateTextBlock(txtSetupHeatingStep, tmpValue);

            // 히터절환
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            // Codes 0 and 1 choose sequential or integral switching between heater steps.
            if (tmpuVal == 0)
                tmpValue = Res2Str("sequencial_switching");
            else if (tmpuVal == 1)
                tmpValue = Res2Str("integral_shift");
            else
                tmpValue = "unknown";

            UpdateTextBlock(txtSetupHeatingShift, tmpValue);

            // 히터시간차
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);

            // Delay between heater steps in seconds, with 0 meaning unused.
            if (tmpuVal == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, String.Format("{0}초", tmpuVal));

            // 외기 제어 센서 사용 여부
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            // Read with the high bit ignored. Any remaining nonzero value counts as used.
            if (tmpuVal > 0)
                UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("unused"));

            // 외기 제상 센서 사용 여부
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (tmpuVal > 0)
                UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("unused"));

            // 외기 제어 센서 하한
            tmpsVal = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            // Outside sensor limits are signed tenths. Example: raw -200 shows "-20.0℃".
            // btnSetupTemper_Click also reads registers 274 and 275 to bound the set point.
            UpdateTextBlock(txtSetupOutsideControlSensorLower, String.Format("{0:F1}℃", (tmpsVal * 0.1)));

            // 외기 제어 센서 상한
            tmpsVal = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            UpdateTextBlock(txtSetupOutsideControlSensorUpper, String.Format("{0:F1}℃", (tmpsVal * 0.1)));

            // 외기 제상 센서 하한
            tmpsVal = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            UpdateTextBlock(txtSetupOutsideDefrostSensorLower, String.Format("{0:F1}℃", (tmpsVal * 0.1)));

            // 외기 제상 센서 상한
            tmpsVal = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            UpdateTextBlock(txtSetupOutsideDefrostSensorUpper, String.Format("{0:F1}℃", (tmpsVal * 0.1)));

            // DO6 설정
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            // DO6 role. tmpuVal still holds this code when the DP fan row height is set just
            // below, so no register read can go between these two steps.
            if (tmpuVal == 0)
                tmpValue = Res2Str("door");
            else if (tmpuVal == 1)
                tmpValue = Res2Str("dp_fan");
            else
                tmpValue = "unknown";

            UpdateTextBlock(txtSetupDO6, tmpValue);
            UpdateTextBlock(txtTitledoor, tmpValue);

            // DP FAN RUN
            if (tmpuVal == 1)
                SetRowDefinitionHeight(rdfDpfan, 40, GridUnitType.Pixel);
            else
                SetRowDefinitionHeight(rdfDpfan, 0, GridUnitType.Pixel);

            // DO6가 DP FAN인 경우 DP FAN RUN / STOP
            tmpuVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            // Run or stop state of the DP fan. Its row has a height of 40 px only when DO6 is set
            // to DP fan.
            if (tmpuVal == 0)
                tmpValue = Res2Str("stop");
            else if (tmpuVal == 1)
                tmpValue = Res2Str("run");
            else
                tmpValue = "unknown";

            UpdateTextBlock(txtSetupDPFanRun, tmpValue);

            // Plots the indoor temperature read at register 255. The call only queues work on the
            // plotter's dispatcher.
            this.UpdateRealtimeGraph(doubleTemper);
        }

        private delegate void DefrostTemperInCurValuesPanelDelegate(bool bShowDefrostTemper);
        /// <summary>
        /// Always queues onto rdefKeyValue2's dispatcher, even when called from the UI thread, so
        /// the row change lands after the current work finishes.
        /// </summary>
        private void ValuesVisibilityControl_CurValuesPanel(bool bShowDefrostTemper)
        {
            rdefKeyValue2.Dispatcher.BeginInvoke(new DefrostTemperInCurValuesPanelDelegate(ShowDefrostTemperInCurValuesPanel), bShowDefrostTemper);
        }

        /// <summary>
        /// A height of 45 px shows the defrost temperature row; 0 collapses it.
        /// </summary>
        private void ShowDefrostTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
            if (bShowMaterialTemper)
                this.rdefKeyValue2.Height = new GridLength(45D);
            else
                this.rdefKeyValue2.Height = new GridLength(0D);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// Queues UpdateRealtimeGraphCall, so the sample collection bound to the plotter is changed
        /// only on the plotter's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1 });
        }

        /// <summary>
        /// First drops samples older than the graph width, then appends one sample.
        /// RealtimeGraphWidth is multiplied by 60 to compare in seconds: a width of 10 keeps the
        /// last 600 s. A sample whose time is not later than the newest stored one is dropped. Any
        /// exception is logged with its stack trace and not rethrown.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // Captured once, so the ordering check and the appended item use the same timestamp.
            DateTime now = DateTime.Now;
            try
            {
                // Stops at the first sample that is young enough. This relies on the collection
                // being in time order.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Avoids equal or backward timestamps when two updates land in the same clock
                    // tick or the clock moves back.
                    if (now <= item.Date) return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
            }
            catch (Exception err)
            {
                Logging.PrintLog("DV_UC1CycleSepV324::UpdateRealtimeGraphCall() : " + err.Message + "\n" + err.StackTrace);
            }
        }

        /// <summary>
        /// Returns the view to a blank state before data arrives: animations stopped, buttons and
        /// LEDs at state 0, the defrost temperature row hidden, and the listed text blocks emptied.
        /// </summary>
        public override void InitializeUI()
        {
            // 기계실 제상 실내 송풍 DP FAN
            RunAnimation(this.ani, false);

            // POWER, 강제제상
            SetImagePowerButton(imgPower, 0, 0);
            // Buttons are reset with value 0 and mask 0.
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            // 출력 LED
            SetLEDForSystem(0, 0, imgOutputAirblow);
            // LED resets pass value 0 with mask 0. Warning LEDs below are also reset through
            // SetLEDForSystem, not SetLEDForWarning.
            SetLEDForSystem(0, 0, imgOutputMagnet);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputDoor);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputAlarm);

            // 경보 LED
            SetLEDForSystem(0, 0, imgWarnAirblow);   //송풍
            SetLEDForSystem(0, 0, imgWarnComp);  //콤프
            SetLEDForSystem(0, 0, imgWarnDefrost);   // 제상
            SetLEDForSystem(0, 0, imgWarnDefrostTemper);   // 제상센서
            SetLEDForSystem(0, 0, imgWarnHiTemper); // 고온
            SetLEDForSystem(0, 0, imgWarnHP);   //고압
            SetLEDForSystem(0, 0, imgWarnInnerTemper);    // 실내센서
            SetLEDForSystem(0, 0, imgWarnINT);  //INT

            SetLEDForSystem(0, 0, imgWarnLowTemper);    // 저온
            SetLEDForSystem(0, 0, imgWarnLP);  //저압
            SetLEDForSystem(0, 0, imgWarnLPInstability);    // LP 불안정
            SetLEDForSystem(0, 0, imgWarnOP);     // OP
            SetLEDForSystem(0, 0, imgWarnOverCooling);  //과냉
            SetLEDForSystem(0, 0, imgWarnReverse);  //역상

            // 제상센서 사용 상태에 따른 현재값 보이기/감추기 제어
            ValuesVisibilityControl_CurValuesPanel(false);

            // 텍스타블록 초기화
            UpdateTextBlock(txtDefrostingTime, "");
            UpdateTextBlock(curInnerTemper, "");
            UpdateTextBlock(curDefrostTemper, "");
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

            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHeatingShift, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");

            UpdateTextBlock(txtSetupOutsideControlSensor, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensor, "");
            UpdateTextBlock(txtSetupOutsideControlSensorLower, "");
            UpdateTextBlock(txtSetupOutsideControlSensorUpper, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensorLower, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensorUpper, "");
        }

        #region "설정 항목 버튼 이벤트 처리"
        // POWER 버튼 이벤트
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only the power and forced defrost handlers check for a missing controller. With none
            // set, they show a localized error and send nothing.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Sends register 244 based on recent_data[44], that register's current value, with
            // mask 1 for power. The forced defrost handler below uses mask 2 of the same register.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        // 강제제상 버튼 이벤트
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }

        // 설정온도
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // When the outside control sensor is in use (recent_data[72], register 272), the set
            // point range comes from the outside sensor limits at registers 274 and 275, in
            // tenths. Example: -100 and 300 give a range of "-10.0~30.0℃". Otherwise the range is
            // -50 to 150.
            if (controller.recent_data[72] > 0)
            {
                int parameterMin = controller.recent_data[74];
                int parameterMax = controller.recent_data[75];
                string rangeDesc = String.Format("{0} : {1:F1}~{2:F1}℃", Res2Str("range"), parameterMin * 0.1, parameterMax * 0.1);
                // A scale of 10 matches the tenths UpdateUI uses when it shows register 200.
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, rangeDesc, parameterMin * 0.1, parameterMax * 0.1);
            }
            else
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "-50.0~150.0℃", -50, 150);
        }

        // 냉각편차
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Range 0.1–9.9 ℃ with a scale of 10, the same tenths UpdateUI shows for register 201.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        // 가열편차
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The last argument tells the dialog whether the stored value already equals the
            // matched value 0 ("unused"). Here it is chosen by branching on recent_data[2]; other
            // handlers compute it inline as recent_data[n]==0.
            if (controller.recent_data[2] != 0)
            {
                SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10,
                "범위:0.1~9.9℃", 0.1, 9.9, false, 0, String.Format("{0}", Res2Str("unused")), false);
            }
            else
            {
                SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10,
                "범위:0.1~9.9℃", 0.1, 9.9, false, 0, String.Format("{0}", Res2Str("unused")), true);
            }
        }

        // 송풍운전방식
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            // Offers only manual and auto. btnSetupAirBlowType_Click_1 adds mixing, which matches
            // the three codes UpdateUI can show.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, items);
        }

        // PumpDown
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // 0 (unused) and -1 (LP) are special values next to the 1–250 s range, matching how
            // UpdateUI decodes register 210.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(-1, "LP");
            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1,
                "1~250초", 1, 250, true, items, controller.recent_data[10]);
        }

        // 복전 지연
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // This pattern is shared by most timing handlers: range 1–250 s, matched value 0 shown
            // as "unused", and the last argument true when the register's current value (203 →
            // recent_data[3]) is already 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 203, 1,
                "범위:1~250초", 1, 250, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[3]==0);
        }

        // 정지 지연
        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopWait.Text, Res2Str("sec"), 204, 1,
                "범위:1~250초", 1, 250, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[4]==0);
        }

        // 송풍운전방식
        private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, items);
        }

        // 냉각지연
        private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay allows up to 900 s, a wider range than the other delays.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingWait.Text, Res2Str("sec"), 208, 1,
                "범위:1~900초", 1, 900, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[8]==0);
        }

        // 제상주기
        private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"),
                227, 1, "1~24시간", 0, 24);
        }

        // 콤프지연
        private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
        {
            // Compressor delay, register 262, reads its current value from recent_data[62].
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompWait.Text, Res2Str("sec"), 262, 1,
                "범위:1~250초", 1, 250, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[62]==0);
        }

        // 교반운전
        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            // Run and stop times for the agitation cycle are in minutes, 1–60, with 0 as unused.
            SetupControllerValue_SingleMatchedValue("교반운전", txtSetupAgitationRun.Text, Res2Str("minute"), 263, 1,
                "범위:1~60분", 1, 60, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[63]==0);
        }

        // 교반정지
        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("교반정지", txtSetupAgitationStop.Text, Res2Str("minute"), 264, 1,
                "범위:1~60분", 1, 60, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[64]==0);
        }

        // 경보시 운전방식
        private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop_whole_system"));
            items.Add(1, Res2Str("indivisual_stop"));
            // Codes 0 and 1 match the two alarm behaviours UpdateUI decodes from register 265.
            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[65], 265, true, items);
        }

        // DI5 설정
        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items; ;
            // While defrost run is code 4, DI5 may only be defrost; otherwise defrost and OP are
            // offered. This mirrors btnSetupDefrostRun_Click, which offers code 4 only while DI5
            // is defrost.
            if (controller.recent_data[25] == 4)
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("defrost"));
                SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, items);
            }
            else
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("defrost"));
                items.Add(1, "OP");
                SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, items);
            }
        }

        // DI6 설정
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            // DI6 roles for codes 0 and 1. The labels come from resources here but are fixed
            // strings in UpdateUI.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("rp"));
            items.Add(1, Res2Str("supercooling"));
            SetupControllerListValue("DI6설정", controller.recent_data[12], 212, true, items);
        }

        // DI7 설정
        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            // Three DI7 roles, in the same code order UpdateUI decodes.
            ListValueItems items = new ListValueItems();
            items.Add(0, "INT");
            items.Add(1, Res2Str("door"));
            items.Add(2, Res2Str("dp_fan"));
            SetupControllerListValue("DI7설정", controller.recent_data[13], 213, true, items);
        }

        // 송풍경보시간
        private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            // Alarm times for registers 216–219 all read their current value from recent_data at
            // register minus 200.
            SetupControllerValue_SingleMatchedValue("송풍경보시간", txtSetupAirBlowTime.Text, Res2Str("sec"), 216, 1,
                "범위:1~250초", 1, 250, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[16]==0);
        }

        // 콤프경보시간
        private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프경보시간", txtSetupCompTime.Text, Res2Str("sec"), 217, 1,
                "범위:1~250초", 1, 250, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[17]==0);
        }

        // 저압경보시간
        private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
        {
            // The low-pressure alarm time allows up to 600 s.
            SetupControllerValue_SingleMatchedValue("저압경보시간", txtSetupLowPressureTime.Text, Res2Str("sec"), 218, 1,
                "범위:1~600초", 1, 600, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[18]==0);
        }

        // 고압경보시간
        private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("고압경보시간", txtSetupHiPressureTime.Text, Res2Str("sec"), 219, 1,
                "범위:1~250초", 1, 250, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[19]==0);
        }

        // 제상 또는 OP 경보 시간
        private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
        {
            // The current DI5 role picks the dialog title. A code other than 0 or 1 leaves the
            // title empty, and a warning is shown instead of a dialog.
            int titleIndex = controller.recent_data[11];  // DI5-DI5    SEP        0(제상),1(OP)
            string matchedValue = string.Empty;
            if (titleIndex == 0)
                matchedValue = "제상 경보 시간";
            else if (titleIndex == 1)
                matchedValue = "OP 경보 시간";

            if (matchedValue.Length > 0)
                SetupControllerValue_SingleMatchedValue(matchedValue, txtSetupDefrostOrOPTime.Text, Res2Str("sec"), 220, 1,
                "범위:1~250초", 1, 250, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[20] == 0);
            else
                System.Windows.MessageBox.Show("DI5 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        // 역상 또는 과냉 경보 시간
        private void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
        {
            // Same title choice, driven by the DI6 role in recent_data[12].
            int titleIndex = controller.recent_data[12];  // DI6-DI6    0(역상),1(과냉)
            string matchedValue = string.Empty;
            if (titleIndex == 0)
                matchedValue = "역상 경보 시간";
            else if (titleIndex == 1)
                matchedValue = "과냉 경보 시간";

            if (matchedValue.Length > 0)
                SetupControllerValue_SingleMatchedValue(matchedValue, txtSetupReverseOrOverCooling.Text, Res2Str("sec"), 221, 1,
                "범위:1~250초", 1, 250, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[21] == 0);
            else
                System.Windows.MessageBox.Show("DI6 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        // INT 또는 도어 경보 시간
        private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
        {
            // Same title choice, driven by the DI7 role in recent_data[13]. DI7 code 2 (DP fan)
            // also leads to the warning.
            int titleIndex = controller.recent_data[13];  // DI7-DI7    0(INT),1(도어)
            string matchedValue = string.Empty;
            if (titleIndex == 0)
                matchedValue = "INT 경보 시간";
            else if (titleIndex == 1)
                matchedValue = "도어 경보 시간";

            if (matchedValue.Length > 0)
                SetupControllerValue_SingleMatchedValue(matchedValue, txtSetupINTOrDoor.Text, Res2Str("sec"), 222, 1,
                "범위:1~250초", 1, 250, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[22] == 0);
            else
                System.Windows.MessageBox.Show("DI7 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        // 원격지연
        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            // Remote delay, register 223, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"),
                txtSetupRemoteTime.Text, Res2Str("sec"), 223, 1, "범위:1~250초", 1, 250, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[23]==0);
        }

        // 제상방식
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // Four defrost methods with codes 0–3, as decoded for register 224.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 224, true, items);
        }

        // 제상운전
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            // The DI5 role decides whether the "input" option (code 4) is offered. It appears only
            // when DI5 is defrost (0).
            int titleIndex = controller.recent_data[11];  // DI5-DI5    0(제상),1(OP)
            ListValueItems items;

            if (titleIndex == 0)
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, "주기온도");
                items.Add(3, Res2Str("comp_run_time"));
                items.Add(4, "입력");
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, items);
            }
            else
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, "주기온도");
                items.Add(3, Res2Str("comp_run_time"));
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, items);
            }
        }

        // 제상정지
        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            // Three end conditions with codes 0–2, as decoded for register 226.
            ListValueItems items = new ListValueItems();
            items.Add(0, "시간");
            items.Add(1, Res2Str("temper"));
            items.Add(2, "시간온도");
            SetupControllerListValue("제상정지", controller.recent_data[26], 226, true, items);
        }

        // 제상주기
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle of 1–24 hours with a scale of 1, written to register 227.
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"),
                227, 1, "1~24시간", 1, 24);
        }

        // 제상시간
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost time of 1–60 minutes, register 228.
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"),
                228, 1, "1~60분", 1, 60);
        }

        // 제상센서
        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            // Code 1 enables the defrost sensor. UpdateUI then shows the defrost temperature row.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("제상센서", controller.recent_data[29], 229, true, items);
        }

        // 제상시작온도
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            // Signed temperature with a scale of 10, so the dialog value is in the same tenths
            // UpdateUI shows.
            ParameterSetupControllerValue("제상시작온도", txtSetupDefrostStartTemper.Text, "℃", 230, 10, "-50.0~150.0℃", -50, 150);
        }

        // 제상마감온도
        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상마감온도", txtSetupDefrostEndTemper.Text, "℃", 231, 10, "-50.0~150.0℃", -50, 150);
        }

        // 제상 후 송풍 지연
        private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
        {
            // Delays after defrost allow 1–360 s, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"),
                txtSetupDefrostAfterAirblow.Text, Res2Str("sec"), 232, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[32]==0);
        }

        // 제상 후 냉각 지연
        private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"),
                txtSetupDefrostAfterCooling.Text, Res2Str("sec"), 233, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[33]==0);
        }

        // 제상 후 고온경보지연
        private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // High-temperature alarm delay after defrost, 1–240 minutes, with no unused value.
            ParameterSetupControllerValue("제상후 고온경보지연", txtSetupDefrostAfterHiTemper.Text, Res2Str("minute"),
                 234, 1, "1~240분", 1, 240);
        }

        // 실내센서오차보정 
        private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets with a scale of 10 and a range of ±9.9 ℃, written to registers
            // 235 and 236.
            ParameterSetupControllerValue("실내보정", txtSetupInteriorCal.Text, "℃", 235, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        // 제상센서오차보정
        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상보정", txtSetupDefrostCal.Text, "℃", 236, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        // 센서감도
        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            // The list codes match the sample counts UpdateUI shows for register 266.
            ListValueItems items = new ListValueItems();
            items.Add(0, "32회");
            items.Add(1, "64회");
            items.Add(2, "128회");
            SetupControllerListValue("센서감도", controller.recent_data[66], 266, true, items);
        }

        // 저온경보 
        private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            // The matched value is -51, not 0, matching the "unused" test UpdateUI applies to
            // registers 237 and 238. Values are whole degrees with a scale of 1.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperWarn.Text, "℃", 237, 1,
                "범위:-50~150℃", -50, 150, true, -51, String.Format("{0}", Res2Str("unused")), controller.recent_data[37]==-51);
        }

        // 고온경보
        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarn.Text, "℃", 238, 1,
                "범위:-50~150℃", -50, 150, true, -51, String.Format("{0}", Res2Str("unused")), controller.recent_data[38]==-51);
        }

        // LP불안정횟수
        private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
        {
            // Count per hour, 1–20, with 0 as unused.
            SetupControllerValue_SingleMatchedValue("LP불안정횟수", txtSetupLPInstability.Text, "회/H", 239, 1,
                "범위:1~20회/H", 1, 20, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[39]==0);
        }
        #endregion

        #region "추가내용 : 히팅 작업 (단수, 단수 절환, 히터 시간차, 외기 제어 센서 사용 여부, 외기 제상 센서 사용 여부 등)"
        // 히터 단수
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // Heater steps 1–2, with 0 as unused.
            string strRange = string.Format("{0} : 1~2{1}", Res2Str("range"), Res2Str("step"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_step"), txtSetupHeatingStep.Text, Res2Str("step"), 269, 1,
                strRange, 1, 2, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[69] == 0);
        }

        // 히터 단수 절환
        private void btnSetupHeatingShift_Click(object sender, RoutedEventArgs e)
        {
            // Codes 0 and 1 choose the switching mode decoded from register 270.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[70], 270, true, items);
        }
        // 히터 시간차
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Uses the overload that takes the sender instead of a title and current text. Range
            // 1–255 s.
            string strRange = string.Format("{0} : 1~255{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 271, 1,
                strRange, 1, 255, true, 0, String.Format("{0}", Res2Str("unused")), controller.recent_data[71] == 0);
        }

        // 외기 제어 센서 사용 여부
        private void btnSetupOutsideControlSensor_Click(object sender, RoutedEventArgs e)
        {
            // Using the outside control sensor (code 1) also lets btnSetupTemper_Click bound the
            // set point by registers 274 and 275.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("outside_control_sensor"), controller.recent_data[72], 272, true, items);
        }

        // 외기 제어 센서 하한
        private void btnSetupOutsideControlSensorLower_Click(object sender, RoutedEventArgs e)
        {
            // The lower limit's maximum sits one tenth below the current upper limit (register
            // 275). Example: upper raw 300 gives a maximum of 29.9 ℃, which keeps the lower limit
            // below the upper one.
            int paramMax = controller.recent_data[75];
            string strRange = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (paramMax - 1) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_control_sensor_lower"), txtSetupOutsideControlSensorLower.Text, "℃", 274, 10, strRange, -80, (paramMax - 1) * 0.1);
        }

        // 외기 제어 센서 상한
        private void btnSetupOutsideControlSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            // The upper limit's minimum sits one tenth above the current lower limit (register
            // 274). Example: lower raw -200 gives a minimum of -19.9 ℃, with a fixed top of 100 ℃.
            int paramMin = controller.recent_data[74];
            string strRange = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (paramMin + 1) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_control_sensor_upper"), txtSetupOutsideControlSensorUpper.Text, "℃", 275, 10, strRange, (paramMin + 1) * 0.1, 100);
        }

        // 외기 제상 센서 사용 여부
        private void btnSetupOutsideDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("outside_defrost_sensor"), controller.recent_data[73], 273, true, items);
        }

        // 외기 제상 센서 하한
        private void btnSetupOutsideDefrostSensorLower_Click(object sender, RoutedEventArgs e)
        {
            // Same rule for the defrost sensor: the maximum is one tenth below the upper limit
            // held in recent_data[77].
            int paramMax = controller.recent_data[77];
            string strRange = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (paramMax-1) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_lower"), txtSetupOutsideDefrostSensorLower.Text, "℃", 276, 10, strRange, -80, (paramMax - 1) * 0.1);
        }

        // 외기 제상 센서 상한
        private void btnSetupOutsideDefrostSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            // The minimum is one tenth above the lower limit held in recent_data[76].
            int paramMin = controller.recent_data[76];
            string strRange = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (paramMin+1) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_upper"), txtSetupOutsideDefrostSensorUpper.Text, "℃", 277, 10, strRange, (paramMin + 1) * 0.1, 100);
        }

        // DO6 설정 
        private void btnSetupDO6_Click(object sender, RoutedEventArgs e)
        {
            // DO6 role. UpdateUI gives the DP fan row its 40 px height only when this register is
            // 1.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("door"));
            items.Add(1, Res2Str("dp_fan"));
            SetupControllerListValue(sender, controller.recent_data[78], 278, true, items);
        }

        // DP FAN RUN
        private void btnSetupDPFanRun_Click(object sender, RoutedEventArgs e)
        {
            // Writes register 279 from a stop/run list. UpdateUI shows its row only while DO6 is
            // set to DP fan.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));
            SetupControllerListValue(sender, controller.recent_data[79], 279, true, items);
        }
        #endregion
    }
}
