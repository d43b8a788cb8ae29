/*
 * A WPF detail view for one controller. UpdateUI decodes a received byte block into setting text,
 * contact-type labels, warning and output LEDs, equipment animations, a defrost countdown and a
 * rolling temperature graph. The click handlers send edited settings back through the base class's
 * setup dialogs. They use the same addresses UpdateUI reads, and they take current raw values from
 * controller.recent_data at the address minus 200. Calls that may come from a non-UI thread are
 * posted to the dispatcher with BeginInvoke, and a background thread blinks the remote-operation
 * label while the controller reports remote mode.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Threading;
using System.Collections.ObjectModel;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC1CycleSepV310.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC1CycleSepV310 : BaseDetailView
    {
        /// <summary>
        /// Points drawn by the single line graph. Init binds this collection as the plot's data
        /// source, and only UpdateRealtimeGraphCall adds to or trims it, on the dispatcher thread,
        /// keeping items in ascending Date order.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1; //실시간 그래프 용도

        /// <summary>
        /// Next state RemoteFlicker applies: true means the label is shown next and then held for
        /// 1500 ms, false means it is hidden next and held for 500 ms.
        /// </summary>
        bool bFlicker = false;//원격운운전 플립 변수
        /// <summary>
        /// Blink thread. It is null until remote mode is first reported, and a new one replaces it
        /// whenever remote mode is reported again after the previous thread has exited.
        /// </summary>
        Thread thFlicker = null; //원격운전 플립 쓰레드
        /// <summary>
        /// Loop condition for RemoteFlicker. UpdateUI sets it true before starting the thread and
        /// false to make the loop end at its next check.
        /// </summary>
        bool bthFlicker = false; //원격운전 플립 쓰레드 동작 변수

        /// <summary>
        /// Delegate types used only to re-post calls onto a dispatcher with BeginInvoke.
        /// </summary>
        private delegate void UPdateRemoteVisibility(bool bVal);
        private delegate void UpdateRealtimGraphDelegate(double value1);
        private delegate void DefrostTemperInCurValuesPanelDelegate(bool bShowDefrostTemper);


        /// <summary>
        /// Builds the view and its graph without assigning the controller field, which the click
        /// handlers read.
        /// </summary>
        public DV_UC1CycleSepV310()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows the controller name and stores ctrl in the inherited controller field before Init,
        /// so the handlers can read controller.recent_data once the view exists.
        /// </summary>
        public DV_UC1CycleSepV310(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(this.txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Creates one orange line series, 2.0 thick, over rtgraph_col1 and labels it with the
        /// localized "temper" string, then moves the legend to the right edge. After this, changes
        /// to rtgraph_col1 are what the graph shows.
        /// </summary>
        void Init()
        {
            System.Windows.Media.Color[] cols1 = new Color[] { Color.FromRgb(255, 161, 0) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), cols1[0], 2.0, Res2Str("temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a collection as a plot data source. X is each item's Date converted through
        /// dateAxis so points line up with the time axis, and Y is its Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> _avgDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            _avgDataSource.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            _avgDataSource.SetYMapping(ci => ci.Rate);
            return _avgDataSource;
        }

        /// <summary>
        /// Shows or hides the remote-stop label. When called off the UI thread, as RemoteFlicker
        /// does, it re-posts itself with the same argument through the label's dispatcher and
        /// returns at once. Hidden rather than collapsed keeps the label's layout space, so the
        /// blinking does not shift neighbouring elements.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if(this.txtRemoteStop.CheckAccess())
            {
                if (bVal)
                {
                    this.txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            else
            {
                this.txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
            }
            
        }

        /// <summary>
        /// Thread body that blinks the label until bthFlicker turns false: shown for 1500 ms, then
        /// hidden for 500 ms, a 2-second cycle. The flag is checked only between sleeps, so the
        /// loop can run up to 1.5 s after the flag is cleared.
        /// </summary>
        public void RemoteFlicker()
        {
            while(bthFlicker)
            {
                if(bFlicker == true)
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

        //UDP 수신데이터에 의한 UI 변경
        public override void UpdateUI(byte[] data)
        {
            // Null or empty blocks are ignored and the view keeps its last values. A non-empty
            // block is read at every address below with no further length checks.
            if (data == null) return;
            if (data.Length == 0) return;

            // Scratch variables reused for every address: shdata for signed readings, ushdata for
            // unsigned ones, and str for labels shared by several text blocks.
            short shdata;
            ushort ushdata;
            string str = string.Empty;

            // The setpoint is stored in signed tenths of a degree, so a raw -35 shows as "-3.5℃"
            // and 235 as "23.5℃".
            shdata = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(this.txtSetupTemper, string.Format("{0:F1}℃", shdata * 0.1));

            // Unsigned tenths, so a raw 15 shows as "1.5℃".
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            UpdateTextBlock(this.txtSetupCoolingTolerance, string.Format("{0:F1}℃", ushdata * 0.1));

            // Optional settings here and below follow one rule: raw 0 shows the localized "unused"
            // text, and any other value is shown with its unit, for example 30 with the seconds
            // suffix.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupHeatingTolerance, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHeatingTolerance, string.Format("{0:F1}℃", ushdata * 0.1));


            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupPowerReturn, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupPowerReturn, string.Format("{0}초", ushdata));


            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupStopWait, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupStopWait, string.Format("{0}초", ushdata));

            // Codes 0, 1 and 2 select manual, auto and mixing. Any other code shows a fixed
            // "unknown" string that is not localized.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupAirBlowType, Res2Str("manual"));
            else if (ushdata == 1) UpdateTextBlock(this.txtSetupAirBlowType, Res2Str("auto"));
            else if (ushdata == 2) UpdateTextBlock(this.txtSetupAirBlowType, Res2Str("mixing"));
            else UpdateTextBlock(this.txtSetupAirBlowType, "unknown");

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupCoolingWait, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupCoolingWait, string.Format("{0}초", ushdata));

            // Read as signed because -1 is a separate mode shown as "LP". 0 is unused, and
            // positive values are seconds.
            shdata = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            if (shdata == -1) UpdateTextBlock(this.txtSetupPumpDown, "LP");
            else if (shdata == 0)            UpdateTextBlock(this.txtSetupPumpDown, Res2Str("unused"));
            else                 UpdateTextBlock(this.txtSetupPumpDown, string.Format("{0}초", shdata));

            // The DI5 function is written to three places at once, the setup row title, the DI5
            // setup value and the contact-point title, so all three always agree. Codes 0 and 1
            // are the only known ones.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
            if (ushdata == 0) str = Res2Str("defrost");
            else if (ushdata == 1) str = "OP";
            else str = "Unknown";

            UpdateTextBlock(this.txtSetupTitleDefrostOrOPTime, str);
            UpdateTextBlock(this.txtSetupDI5, str);
            UpdateTextBlock(this.txtCPDI5Title, str);

            // Same three-way labelling for DI6, with codes 0 and 1.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            if (ushdata == 0) str = "역상";
            else if (ushdata == 1) str = "과냉";
            else str = "Unknown";

            UpdateTextBlock(this.txtSetupTitleReverseOrOverCooling, str);
            UpdateTextBlock(this.txtSetupDI6, str);
            UpdateTextBlock(this.txtCPDI6Title, str);

            // Same three-way labelling for DI7, with codes 0 and 1.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (ushdata == 0) str = "INT";
            else if (ushdata == 1) str = "도어";
            else str = "Unknown";

            UpdateTextBlock(this.txtSetupTitleINTOrDoor, str);
            UpdateTextBlock(this.txtSetupDI7, str);
            UpdateTextBlock(this.txtCPDI7Title, str);

            //Contact Point
            int nContactPoint = Util.CalAddress.mGetConverterAddressPos(215);
            // mGetConverterAddressPos turns address 215 into a byte offset into data. The byte at
            // offset+1 holds eight contact-type bits, one per input: set shows "N.C." and clear
            // shows "N.O.". For example, 0x05 marks the airblow and LP inputs N.C. and the other
            // six N.O.
            UpdateTextBlock(this.txtCPAirblow, ((data[nContactPoint + 1] & 0x01) > 0 ? "N.C." : "N.O."));
            UpdateTextBlock(this.txtCPComp, ((data[nContactPoint + 1] & 0x02) > 0 ? "N.C." : "N.O."));
            UpdateTextBlock(this.txtCPLP, ((data[nContactPoint + 1] & 0x04) > 0 ? "N.C." : "N.O."));
            UpdateTextBlock(this.txtCPHP, ((data[nContactPoint + 1] & 0x08) > 0 ? "N.C." : "N.O."));
            UpdateTextBlock(this.txtCPDI5, ((data[nContactPoint + 1] & 0x10) > 0 ? "N.C." : "N.O."));
            UpdateTextBlock(this.txtCPDI6, ((data[nContactPoint + 1] & 0x20) > 0 ? "N.C." : "N.O."));
            UpdateTextBlock(this.txtCPDI7, ((data[nContactPoint + 1] & 0x40) > 0 ? "N.C." : "N.O."));
            UpdateTextBlock(this.txtCPRemote, ((data[nContactPoint + 1] & 0x80) > 0 ? "N.C." : "N.O."));


            // The alarm delay times at addresses 216 through 223 all use the seconds-or-unused
            // rule.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupAirBlowTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupAirBlowTime, string.Format("{0}초", ushdata));


            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupCompTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupCompTime, string.Format("{0}초", ushdata));

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupLowPressureTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupLowPressureTime, string.Format("{0}초", ushdata));

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupHiPressureTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHiPressureTime, string.Format("{0}초", ushdata));

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupDefrostOrOPTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupDefrostOrOPTime, string.Format("{0}초", ushdata));

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupReverseOrOverCooling, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupReverseOrOverCooling, string.Format("{0}초", ushdata));

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupINTOrDoor, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupINTOrDoor, string.Format("{0}초", ushdata));

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupRemoteTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupRemoteTime, string.Format("{0}초", ushdata));

            // 0 is unused and 1 to 3 select the three defrost methods; any other code shows
            // "unknown".
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupDefrostType, Res2Str("unused"));
            else if (ushdata == 1) UpdateTextBlock(this.txtSetupDefrostType, Res2Str("heater"));
            else if (ushdata == 2) UpdateTextBlock(this.txtSetupDefrostType, Res2Str("natural"));
            else if (ushdata == 3) UpdateTextBlock(this.txtSetupDefrostType, Res2Str("hotgas"));
            else UpdateTextBlock(this.txtSetupDefrostType, "unknown");

            // Code 4 is the value btnSetupDI5_Click tests in recent_data[25].
            // btnSetupDefrostRun_Click offers it only while DI5 is set to defrost.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("cycle"));
            else if (ushdata == 1) UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("temper"));
            else if (ushdata == 2) UpdateTextBlock(this.txtSetupDefrostRun, "주기온도");
            else if (ushdata == 3) UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("comp_run_time"));
            else if (ushdata == 4) UpdateTextBlock(this.txtSetupDefrostRun, "입력");
            else UpdateTextBlock(this.txtSetupDefrostRun, "unknown");

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupDefrostStop, "시간");
            else if (ushdata == 1) UpdateTextBlock(this.txtSetupDefrostStop, Res2Str("temper"));
            else if (ushdata == 2) UpdateTextBlock(this.txtSetupDefrostStop, "시간온도");
            else UpdateTextBlock(this.txtSetupDefrostStop, "unknown");

            // Shown raw with the localized hours unit. Unlike the optional times, 0 has no
            // "unused" meaning here.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(this.txtSetupDefrostCycle, string.Format("{0}{1}", ushdata, Res2Str("hours")));

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(this.txtSetupDefrostTime, string.Format("{0}{1}", ushdata, Res2Str("minute")));

            // The defrost sensor flag labels the setting and also, through
            // ValuesVisibilityControl_CurValuesPanel, opens or collapses the defrost-temperature
            // row of the current-values panel. Only exactly 1 counts as used.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            if (ushdata == 1)
            {
                ValuesVisibilityControl_CurValuesPanel(true);
                UpdateTextBlock(this.txtSetupDefrostSensor, Res2Str("used"));
            }
            else
            {
                ValuesVisibilityControl_CurValuesPanel(false);
                UpdateTextBlock(this.txtSetupDefrostSensor, Res2Str("unused"));
            }

            // Defrost start and end temperatures use the same signed tenths scale as the setpoint.
            shdata = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            UpdateTextBlock(this.txtSetupDefrostStartTemper, string.Format("{0:F1}℃", shdata * 0.1));

            shdata = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(this.txtSetupDefrostEndTemper, string.Format("{0:F1}℃", shdata * 0.1));

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupDefrostAfterAirblow, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupDefrostAfterAirblow, string.Format("{0}초", ushdata));

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupDefrostAfterCooling, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupDefrostAfterCooling, string.Format("{0}초", ushdata));

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            UpdateTextBlock(this.txtSetupDefrostAfterHiTemper, string.Format("{0}{1}", ushdata, Res2Str("minute")));


            sbyte sdata;
            // Calibration offsets are read as a signed byte by
            // mGetConverterAddrToSByteIgnoreHighBit and then scaled by 0.1, so a raw -5 shows as
            // "-0.5℃".
            sdata = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 235);
            UpdateTextBlock(this.txtSetupInteriorCal, string.Format("{0:F1}℃", sdata * 0.1));

            sdata = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 236);
            UpdateTextBlock(this.txtSetupDefrostCal, string.Format("{0:F1}℃", sdata * 0.1));

            // Alarm thresholds are whole degrees, not tenths. -51 marks "unused"; it is one below
            // the -50 lower bound that the matching click handler accepts.
            shdata = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            if (shdata == -51) UpdateTextBlock(this.txtSetupLowTemperWarn, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupLowTemperWarn, string.Format("{0}℃", shdata));

            shdata = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            if (shdata == -51) UpdateTextBlock(this.txtSetupHiTemperWarn, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHiTemperWarn, string.Format("{0}℃", shdata));

            // An hourly count, with 0 meaning unused.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupLPInstability, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupLPInstability, string.Format("{0}회/H", ushdata));
            
            //누적운전시간
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            // Accumulated run times for airblow, compressor and defrost, shown as raw hours.
            UpdateTextBlock(this.txtAirblowAccumTime, string.Format("{0}{1}", ushdata, Res2Str("hours")));
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            UpdateTextBlock(this.txtCompAccumTime, string.Format("{0}{1}", ushdata, Res2Str("hours")));
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(this.txtDefrostAccumTime, string.Format("{0}{1}", ushdata, Res2Str("hours")));

            //전원/강제제상
            nContactPoint = Util.CalAddress.mGetConverterAddressPos(244);
            // The second byte of address 244 carries the power state in bit 0x01 and the
            // forced-defrost state in bit 0x02. The two mouse-up handlers pass these same masks
            // when writing.
            SetImagePowerButton(this.imgPower, data[nContactPoint + 1], 1);
            SetImageDefrostButton(this.imgForcedDefrost, data[nContactPoint + 1], 2);

            //표시 Status
            nContactPoint = Util.CalAddress.mGetConverterAddressPos(245);
            // Warning LEDs come from address 245: eight flags in the byte at offset+1 and six more
            // in the byte at offset+0. Each LED is lit when its mask bit is set.
            SetLEDForWarning(data[nContactPoint + 1], 0x01, this.imgWarnAirblow);
            SetLEDForWarning(data[nContactPoint + 1], 0x02, this.imgWarnComp);
            SetLEDForWarning(data[nContactPoint + 1], 0x04, this.imgWarnLP);
            SetLEDForWarning(data[nContactPoint + 1], 0x08, this.imgWarnHP);
            SetLEDForWarning(data[nContactPoint + 1], 0x10, this.imgWarnOP);
            SetLEDForWarning(data[nContactPoint + 1], 0x20, this.imgWarnReverse);
            SetLEDForWarning(data[nContactPoint + 1], 0x40, this.imgWarnOverCooling);
            SetLEDForWarning(data[nContactPoint + 1], 0x80, this.imgWarnINT);
            SetLEDForWarning(data[nContactPoint + 0], 0x01, this.imgWarnDefrost);
            SetLEDForWarning(data[nContactPoint + 0], 0x02, this.imgWarnInnerTemper);
            SetLEDForWarning(data[nContactPoint + 0], 0x04, this.imgWarnDefrostTemper);
            SetLEDForWarning(data[nContactPoint + 0], 0x08, this.imgWarnHiTemper);
            SetLEDForWarning(data[nContactPoint + 0], 0x10, this.imgWarnLowTemper);
            SetLEDForWarning(data[nContactPoint + 0], 0x20, this.imgWarnLPInstability);
            
            //섹션: 순환카드의 상태

            shdata = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            // The inner temperature, in tenths, is kept in value because it is also the point
            // appended to the realtime graph at the end of this method.
            double value;
            value = ((double)shdata) * 0.1;
            UpdateTextBlock(this.curInnerTemper, string.Format("{0:F1}℃", value));

            shdata = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            UpdateTextBlock(this.curDefrostTemper, string.Format("{0:F1}℃", shdata * 0.1));

            //원격운전
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            // Remote code 0 hides the label and tells the blink thread to stop. Join waits at most
            // 500 ms, so this caller is never held longer; a thread still inside its 1500 ms sleep
            // ends on its own afterwards. Codes other than 0 and 1 leave the blink state
            // unchanged.
            if (ushdata == 0)
            {
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;

                if (thFlicker != null)
                {
                    if (thFlicker.IsAlive == true)
                    {
                        thFlicker.Join(500);
                    }
                }
            }
            else if (ushdata == 1)
            {
                // Code 1 starts a blink thread only when none exists or the last one has ended, so
                // repeated blocks in remote mode do not stack up threads. IsBackground stops the
                // thread from keeping the process alive at exit.
                if (thFlicker == null)
                {
                    bFlicker = true;
                    bthFlicker = true;

                    thFlicker = new Thread(new ThreadStart(RemoteFlicker));
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
                else
                {
                    if (thFlicker.IsAlive == false)
                    {
                        bFlicker = true;
                        bthFlicker = true;

                        thFlicker = new Thread(new ThreadStart(RemoteFlicker));
                        thFlicker.IsBackground = true;
                        thFlicker.Start();
                    }
                }
            }

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupCompWait, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupCompWait, string.Format("{0}초", ushdata));

            // Agitation run and stop times are in minutes, with 0 meaning unused.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupAgitationRun, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupAgitationRun, string.Format("{0}{1}", ushdata, Res2Str("minute")));

            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupAgitationStop, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupAgitationStop, string.Format("{0}{1}", ushdata, Res2Str("minute")));

            // Codes 0 and 1 choose whole-system stop or individual stop on alarm, the same codes
            // btnSetupAlarmRun_Click offers.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupAlarmRun, Res2Str("stop_whole_system"));
            else if (ushdata == 1) UpdateTextBlock(this.txtSetupAlarmRun, Res2Str("indivisual_stop"));
            else UpdateTextBlock(this.txtSetupAlarmRun, "unknown");

            // Codes 0 to 2 map to counts of 32, 64 and 128.
            ushdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            if (ushdata == 0) UpdateTextBlock(this.txtSetupSensorSensitivity, "32회");
            else if (ushdata == 1) UpdateTextBlock(this.txtSetupSensorSensitivity, "64회");
            else if (ushdata == 2) UpdateTextBlock(this.txtSetupSensorSensitivity, "128회");
            else UpdateTextBlock(this.txtSetupSensorSensitivity, "unknown");

            // The byte at offset+1 of address 253 holds the output states. Each bit lights one
            // output LED, and the same bits drive the animations below.
            nContactPoint = Util.CalAddress.mGetConverterAddressPos(253);
            //Output display
            SetLEDForSystem(data[nContactPoint + 1], 0x01, this.imgOutputAirblow);     //송풍
            SetLEDForSystem(data[nContactPoint + 1], 0x02, this.imgOutputMagnet);      //SOL
            SetLEDForSystem(data[nContactPoint + 1], 0x04, this.imgOutputComp);        //COMP
            SetLEDForSystem(data[nContactPoint + 1], 0x10, this.imgOutputDoor);        //DOOR
            SetLEDForSystem(data[nContactPoint + 1], 0x20, this.imgOutputSubHeater);   //Sub heater
            SetLEDForSystem(data[nContactPoint + 1], 0x40, this.imgOutputDefrost);     //제상


            // The defrost animation runs when any of three raw bits is set: 0x40 or 0x20 in
            // data[110], or 0x02 in data[92]. These are fixed indices into data, not addresses
            // passed through CalAddress.
            if (((data[110] & 0x40) > 0) || ((data[92] & 0x02) > 0) || ((data[110] & 0x20) > 0))
                this.UpdateAnimation(this.ani, "Defrost", true);
            else
                this.UpdateAnimation(this.ani, "Defrost", false);

            // The offset for address 253 is looked up again here; it is the same value computed
            // above.
            nContactPoint = Util.CalAddress.mGetConverterAddressPos(253);
            if ((data[nContactPoint + 1] & 0x02) > 0)
                this.UpdateAnimation(this.ani, "SolenoidValve", true);
            else
                this.UpdateAnimation(this.ani, "SolenoidValve", false);

            // Output bit 0x04 animates the compressor and the condenser together, and the next
            // check uses the same bit for the pipe.
            if ((data[nContactPoint + 1] & 0x04) > 0)
            {
                this.UpdateAnimation(this.ani, "Compressor", true);
                this.UpdateAnimation(this.ani, "Condensor", true);
            }
            else
            {
                this.UpdateAnimation(this.ani, "Compressor", false);
                this.UpdateAnimation(this.ani, "Condensor", false);
            }

            if ((data[nContactPoint + 1] & 0x04) > 0)
                this.UpdateAnimation(this.ani, "Pipe", true); // 배관 - Comp
            else
                this.UpdateAnimation(this.ani, "Pipe", false);

            // Output bit 0x10, the door output LED above, drives the door animation.
            if ((data[nContactPoint + 1] & 0x10) > 0)
                this.UpdateAnimation(this.ani, "Door", true);
            else
                this.UpdateAnimation(this.ani, "Door", false);

            // Output bit 0x01, the airblow LED above, drives the evaporator animation.
            if ((data[nContactPoint + 1] & 0x01) > 0)
                this.UpdateAnimation(this.ani, "Evaporator", true);
            else
                this.UpdateAnimation(this.ani, "Evaporator", false);

            //제상 진행 상태
            nContactPoint = Util.CalAddress.mGetConverterAddressPos(244);
            // When bit 0x02 of address 244 is set (the bit shown on the forced-defrost button),
            // the text counts down to the end of defrost using raw bytes data[118] and data[120]
            // as minutes and seconds. Otherwise it counts down to the next start using data[122]
            // and data[124] as hours and minutes. For example, 3 and 15 give 3 hours 15 minutes.
            if ((data[nContactPoint + 1] & 0x02) > 0)
            {
                UpdateTextBlock(this.txtDefrostingTime, string.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {
                UpdateTextBlock(this.txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1}분 남음", data[122], data[124]));
            }

            // Posted last, after all other updates, using the inner temperature computed above.
            this.UpdateRealtimeGraph(value);
        }

        /// <summary>
        /// Always posts asynchronously, even when already on the UI thread, so the row height
        /// changes after this call returns.
        /// </summary>
        private void ValuesVisibilityControl_CurValuesPanel(bool bShowDefrostTemper)
        {
            this.rdefKeyValue2.Dispatcher.BeginInvoke(new DefrostTemperInCurValuesPanelDelegate(ShowDefrostTemperInCurValuesPanel), bShowDefrostTemper);
        }

        /// <summary>
        /// A 45-pixel row shows the defrost temperature, and height 0 collapses the row while its
        /// contents stay in the tree. bShowMaterialTemper carries the same flag as
        /// bShowDefrostTemper.
        /// </summary>
        private void ShowDefrostTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
            if (bShowMaterialTemper)
                rdefKeyValue2.Height = new GridLength(45);  
            else
                rdefKeyValue2.Height = new GridLength(0);   
        }

        /// <summary>
        /// Hands the sample to the plotter's dispatcher, so this method can be called from any
        /// thread while rtgraph_col1 is changed only on the UI thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            // A delegate must be created and executed in WPF Main Thread
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        /// <summary>
        /// Keeps a sliding time window. It drops items from the front while they are older than
        /// RealtimeGraphWidth minutes (a width of 5 gives 300 s), which relies on Date being
        /// ascending, and then appends the new sample. Exceptions are logged, and that sample is
        /// lost rather than thrown into the dispatcher.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // Captured once, so the ordering check and the new point share one timestamp. The trim
            // loop reads the clock separately.
            DateTime now = DateTime.Now;
            try
            {
                while (rtgraph_col1.Count > 0)
                {
                    var item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    var lastItem = rtgraph_col1[rtgraph_col1.Count - 1];

                    // If two updates fall in the same clock tick, or the clock has moved
                    // backwards, no point is added, which keeps X values strictly increasing.
                    if (now <= lastItem.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
            }
            catch (Exception ex) { Util.Logging.PrintLog("DV_UC1CycleSepV310::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace); }
        }

        #region 제어 이벤트
        /// <summary>
        /// Needs a controller because the current word for address 244 is taken from
        /// controller.recent_data[44]. Mask 0x01 is the same power bit UpdateUI reads for imgPower.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            this.SetupChangePowerValue((ushort)244, (ushort)controller.recent_data[44], 0x01);
        }

        /// <summary>
        /// Same controller check as the power button. Mask 0x02 targets the forced-defrost bit of
        /// address 244.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            this.SetupChangeDefrostValue((ushort)244, (ushort)controller.recent_data[44], 0x02);
        }

        /// <summary>
        /// Passes 10 as the multiplier, mirroring the tenths scale UpdateUI uses for address 200,
        /// and limits input to -50.0 through 150.0.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(this.Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", (ushort)200, 10,
                                        "-50.0~150.0℃", -50, 150);
        }

        /// <summary>
        /// Tenths as well, limited to 0.1 through 9.9.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(this.Res2Str("cooling_dev"), this.txtSetupCoolingTolerance.Text, "℃", (ushort)201, 10,
                                        "0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// Offers 0 as the "unused" choice, matching how UpdateUI displays 0. The last argument is
        /// whether the cached raw value recent_data[2] already equals 0. Unlike the time settings,
        /// the flag before the 0 is false here.
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(this.Res2Str("heating_dev"), this.txtSetupHeatingTolerance.Text, "℃", (ushort)202, 10,
                                        "범위:0.1~9.9℃", 0.1, 9.9, false, 0, this.Res2Str("unused"), (this.controller.recent_data[2] == 0));
        }

        /// <summary>
        /// Time settings follow one pattern: multiplier 1, a range such as 1 to 250 seconds, 0 as
        /// the unused choice, and the unused test on recent_data at the address minus 200 (3 for
        /// address 203).
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(this.Res2Str("outage_recovery"), this.txtSetupPowerReturn.Text, this.Res2Str("sec"), (ushort)203, 1,
                                        "범위:1~250초", 1, 250, true, 0, this.Res2Str("unused"), (this.controller.recent_data[3] == 0));
        }

        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(this.Res2Str("stop_delay"), this.txtSetupStopWait.Text, this.Res2Str("sec"), (ushort)204, 1,
                                        "범위:1~250초", 1, 250, true, 0, this.Res2Str("unused"), (this.controller.recent_data[4] == 0));
        }

        /// <summary>
        /// Offers only manual and auto. btnSetupAirBlowType_Click_1 builds the same list plus
        /// mixing, and both write address 205.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("manual"));
            items.Add(1, this.Res2Str("auto"));
            this.SetupControllerListValue(this.Res2Str("airblow_type"), this.controller.recent_data[5], (ushort)205, true, items);
        }

        /// <summary>
        /// Pump-down offers -1 ("LP") and 0 ("unused") as special values alongside 1 to 250
        /// seconds, mirroring how UpdateUI decodes address 210.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(-1, "LP");
            this.SetupControllerValue_MultiMatchedValue(this.Res2Str("pump_down"), this.txtSetupPumpDown.Text, this.Res2Str("sec"), (ushort)210, 1,
                                        "1~250초", 1, 250, true, items, this.controller.recent_data[10]);
        }

        private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("manual"));
            items.Add(1, this.Res2Str("auto"));
            items.Add(2, this.Res2Str("mixing"));      //혼합
            this.SetupControllerListValue(this.Res2Str("airblow_type"), this.controller.recent_data[5], (ushort)205, true, items);
        }

        /// <summary>
        /// Cooling delay allows a wider range, 1 to 900 seconds.
        /// </summary>
        private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(this.Res2Str("cooling_delay"), this.txtSetupCoolingWait.Text, this.Res2Str("sec"), (ushort)208, 1,
                                        "범위:1~900초", 1, 900, true, 0, this.Res2Str("unused"), (this.controller.recent_data[8] == 0));
        }

        /// <summary>
        /// Same address and range text as btnSetupDefrostCycle_Click, but with a lower bound of 0
        /// instead of 1.
        /// </summary>
        private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(this.Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text, this.Res2Str("hours"), (ushort)227, 1,
                                        "1~24시간", 0, 24);
        }

        /// <summary>
        /// Compressor delay, 1 to 250 seconds, with the unused test on recent_data[62].
        /// </summary>
        private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(this.Res2Str("comp_delay"), this.txtSetupCompWait.Text, this.Res2Str("sec"), (ushort)262, 1,
                                        "범위:1~250초", 1, 250, true, 0, this.Res2Str("unused"), (this.controller.recent_data[62] == 0));
        }

        /// <summary>
        /// Agitation run and stop take minutes from 1 to 60.
        /// </summary>
        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("교반운전", this.txtSetupAgitationRun.Text, this.Res2Str("minute"), (ushort)263, 1,
                                        "범위:1~60분", 1, 60, true, 0, this.Res2Str("unused"), (this.controller.recent_data[63] == 0));
        }

        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("교반정지", this.txtSetupAgitationStop.Text, this.Res2Str("minute"), (ushort)264, 1,
                                        "범위:1~60분", 1, 60, true, 0, this.Res2Str("unused"), (this.controller.recent_data[64] == 0));
        }

        /// <summary>
        /// Codes 0 and 1, the same ones UpdateUI decodes at address 265.
        /// </summary>
        private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("stop_whole_system"));
            items.Add(1, this.Res2Str("indivisual_stop"));
            this.SetupControllerListValue(this.Res2Str("alarm_action"), this.controller.recent_data[65], (ushort)265, true, items);
        }

        /// <summary>
        /// When defrost start is set to input (recent_data[25] is 4), only defrost is offered for
        /// DI5; otherwise OP is offered too. Together with btnSetupDefrostRun_Click, this keeps the
        /// input start mode from being combined with DI5 set to OP through these dialogs.
        /// </summary>
        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.recent_data[25] == 4)   //4는 입력이다.
            {
                XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
                items.Add(0, this.Res2Str("defrost"));

                this.SetupControllerListValue("DI5설정", this.controller.recent_data[11], (ushort)211, true, items);

            }
            else
            {   //그렇지 않으면 DI5는 OP다
                XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
                items.Add(0, this.Res2Str("defrost"));
                items.Add(1, "OP");

                this.SetupControllerListValue("DI5설정", this.controller.recent_data[11], (ushort)211, true, items);
            }
        }

        /// <summary>
        /// DI6 codes 0 and 1, matching UpdateUI's decoding of address 212.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("rp"));            //역상확인
            items.Add(1, this.Res2Str("supercooling"));        //과냉각

            this.SetupControllerListValue("DI6설정", this.controller.recent_data[12], (ushort)212, true, items);
        }

        /// <summary>
        /// DI7 codes 0 and 1, matching UpdateUI's decoding of address 213.
        /// </summary>
        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "INT");
            items.Add(1, this.Res2Str("door"));       //도어

            this.SetupControllerListValue("DI7설정", this.controller.recent_data[13], (ushort)213, true, items);
        }

        /// <summary>
        /// Alarm delay times take 1 to 250 seconds, with 0 as unused.
        /// </summary>
        private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("송풍경보시간", this.txtSetupAirBlowTime.Text, Res2Str("sec"), (ushort)216, 1,
                                        "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[16] == 0));
        }

        private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("콤프경보시간", this.txtSetupCompTime.Text, Res2Str("sec"), (ushort)217, 1,
                                        "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[17] == 0));
        }

        /// <summary>
        /// Low-pressure alarm time allows up to 600 seconds.
        /// </summary>
        private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("저압경보시간", this.txtSetupLowPressureTime.Text, Res2Str("sec"), (ushort)218, 1,
                                        "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (this.controller.recent_data[18] == 0));
        }

        private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("고압경보시간", this.txtSetupHiPressureTime.Text, Res2Str("sec"), (ushort)219, 1,
                                        "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[19] == 0));
        }

        /// <summary>
        /// The dialog title follows DI5's current function in recent_data[11]: 0 gives the defrost
        /// alarm title and 1 the OP title. Any other code leaves the title empty and shows an error
        /// message instead of opening the setup.
        /// </summary>
        private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
        {

            int value = this.controller.recent_data[11];
            string title = string.Empty;
            if (value == 0) title = "제상 경보 시간";
            else if (value == 1) title = "OP 경보 시간";

            if (title.Length > 0)
                this.SetupControllerValue_SingleMatchedValue(title, this.txtSetupDefrostOrOPTime.Text, Res2Str("sec"), (ushort)220, 1,
                                            "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[20] == 0));
            else
                MessageBox.Show("DI5 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Exclamation);

        }

        /// <summary>
        /// The title follows DI6's current function in recent_data[12]; an unknown code shows an
        /// error instead.
        /// </summary>
        private void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
        {

            int value = this.controller.recent_data[12];
            string title = string.Empty;
            if (value == 0) title = "역상 경보 시간";
            else if (value == 1) title = "과냉 경보 시간";

            if (title.Length > 0)
                this.SetupControllerValue_SingleMatchedValue(title, this.txtSetupReverseOrOverCooling.Text, Res2Str("sec"), (ushort)221, 1,
                                            "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[21] == 0));
            else
                MessageBox.Show("DI6 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Exclamation);

        }

        /// <summary>
        /// The title follows DI7's current function in recent_data[13]; an unknown code shows an
        /// error instead.
        /// </summary>
        private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
        {

            int value = this.controller.recent_data[13];
            string title = string.Empty;
            if (value == 0) title = "INT 경보 시간";
            else if (value == 1) title = "도어 경보 시간";

            if (title.Length > 0)
                this.SetupControllerValue_SingleMatchedValue(title, this.txtSetupINTOrDoor.Text, Res2Str("sec"), (ushort)222, 1,
                                            "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[22] == 0));
            else
                MessageBox.Show("DI7 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Exclamation);

        }

        /// <summary>
        /// Remote alarm time, 1 to 250 seconds, with the unused test on recent_data[23].
        /// </summary>
        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), this.txtSetupRemoteTime.Text, Res2Str("sec"), (ushort)223, 1,
                                            "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[23] == 0));
        }

        /// <summary>
        /// Codes 0 to 3 match UpdateUI's decoding of address 224.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("heater"));      //히터
            items.Add(2, this.Res2Str("natural"));       //자연
            items.Add(3, this.Res2Str("hotgas"));       //핫가스

            this.SetupControllerListValue(this.Res2Str("defrost_type"), this.controller.recent_data[24], (ushort)224, true, items);
        }

        /// <summary>
        /// Code 4 (input) is offered only while DI5 is defrost, that is when recent_data[11] is 0;
        /// otherwise the list stops at 3.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            int value = this.controller.recent_data[11];
            if (value == 0) //DI5가 제상인 경우
            {
                XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
                items.Add(0, this.Res2Str("cycle"));
                items.Add(1, this.Res2Str("temper"));
                items.Add(2, "주기온도");
                items.Add(3, this.Res2Str("comp_run_time"));       //콤프기동시간
                items.Add(4, "입력");

                this.SetupControllerListValue(this.Res2Str("defrosting"), this.controller.recent_data[25], (ushort)225, true, items);
            }
            else
            {
                XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
                items.Add(0, this.Res2Str("cycle"));
                items.Add(1, this.Res2Str("temper"));
                items.Add(2, "주기온도");
                items.Add(3, this.Res2Str("comp_run_time"));       //콤프기동시간
                this.SetupControllerListValue(this.Res2Str("defrosting"), this.controller.recent_data[25], (ushort)225, true, items);
            }
        }

        /// <summary>
        /// Three defrost stop modes, codes 0 to 2, matching address 226.
        /// </summary>
        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "시간");
            items.Add(1, this.Res2Str("temper"));
            items.Add(2, "시간온도");

            this.SetupControllerListValue("제상정지", this.controller.recent_data[26], (ushort)226, true, items);
        }

        /// <summary>
        /// Cycle hours from 1 to 24 with multiplier 1. ParameterSetupControllerValue takes no
        /// unused value, matching UpdateUI, which shows this setting raw.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(this.Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text, this.Res2Str("hours"), (ushort)227, 1,
                                        "1~24시간", 1, 24);
        }

        /// <summary>
        /// Defrost duration from 1 to 60 minutes.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(this.Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, this.Res2Str("minute"), (ushort)228, 1,
                                        "1~60분", 1, 60);
        }

        /// <summary>
        /// Writing 1 here is what UpdateUI later turns into the visible defrost-temperature row.
        /// </summary>
        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("used"));

            this.SetupControllerListValue("제상센서", this.controller.recent_data[29], (ushort)229, true, items);
        }

        /// <summary>
        /// Tenths like the setpoint: multiplier 10, limited to -50.0 through 150.0.
        /// </summary>
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("제상시작온도", this.txtSetupDefrostStartTemper.Text, "℃", (ushort)230, 10,
                                        "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("제상마감온도", this.txtSetupDefrostEndTemper.Text, "℃", (ushort)231, 10,
                                        "-50.0~150.0℃", -50, 150);
        }

        /// <summary>
        /// Delays after defrost allow 1 to 360 seconds.
        /// </summary>
        private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), this.txtSetupDefrostAfterAirblow.Text, Res2Str("sec"), (ushort)232, 1,
                                        "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (this.controller.recent_data[32] == 0));
        }

        private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), this.txtSetupDefrostAfterCooling.Text, Res2Str("sec"), (ushort)233, 1,
                                        "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (this.controller.recent_data[33] == 0));
        }

        /// <summary>
        /// High-temperature alarm delay after defrost, 1 to 240 minutes, with no unused value.
        /// </summary>
        private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("제상후 고온경보지연", this.txtSetupDefrostAfterHiTemper.Text, Res2Str("minute"), (ushort)234, 1,
                                        "1~240분", 1, 240);
        }

        /// <summary>
        /// Calibration offsets are limited to plus or minus 9.9 with multiplier 10, matching the
        /// signed-byte tenths UpdateUI displays.
        /// </summary>
        private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("실내보정", this.txtSetupInteriorCal.Text, "℃", (ushort)235, 10,
                                        "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("제상보정", this.txtSetupDefrostCal.Text, "℃", (ushort)236, 10,
                                        "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Codes 0 to 2, matching address 266.
        /// </summary>
        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "32회");
            items.Add(1, "64회");
            items.Add(2, "128회");

            this.SetupControllerListValue("센서감도", this.controller.recent_data[66], (ushort)266, true, items);
        }

        /// <summary>
        /// Threshold in whole degrees with multiplier 1. -51 is the unused value, and the cached
        /// raw recent_data[37] is compared with -51 to tell whether it is currently unused.
        /// </summary>
        private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_low_temper"), this.txtSetupLowTemperWarn.Text, "℃", (ushort)237, 1,
                                        "범위:-50~150℃", -50, 150, true, -51, Res2Str("unused"), (this.controller.recent_data[37] == -51));
        }

        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_high_temper"), this.txtSetupHiTemperWarn.Text, "℃", (ushort)238, 1,
                                        "범위:-50~150℃", -50, 150, true, -51, Res2Str("unused"), (this.controller.recent_data[38] == -51));
        }

        /// <summary>
        /// LP instability count from 1 to 20 per hour, with 0 as unused.
        /// </summary>
        private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("LP불안정횟수", this.txtSetupLPInstability.Text, "회/H", (ushort)239, 1,
                                        "범위:1~20회/H", 1, 20, true, 0, Res2Str("unused"), (this.controller.recent_data[39] == 0));
        }
        #endregion

        /// <summary>
        /// Returns the view to a blank state. It stops the animation, sets the buttons and the
        /// output and warning LEDs with value and mask 0 (the warning LEDs also go through
        /// SetLEDForSystem), and empties the setup, countdown and current-value text blocks.
        /// </summary>
        public override void InitializeUI()
        {
            this.RunAnimation(this.ani, false);

            this.SetImagePowerButton(this.imgPower, 0, 0);
            this.SetImageDefrostButton(this.imgForcedDefrost, 0, 0);

            this.SetLEDForSystem(0, 0, this.imgOutputAirblow);
            this.SetLEDForSystem(0, 0, this.imgOutputComp);
            this.SetLEDForSystem(0, 0, this.imgOutputDefrost);
            this.SetLEDForSystem(0, 0, this.imgOutputDoor);
            this.SetLEDForSystem(0, 0, this.imgOutputMagnet);
            this.SetLEDForSystem(0, 0, this.imgOutputSubHeater);

            this.SetLEDForSystem(0, 0, this.imgWarnAirblow);
            this.SetLEDForSystem(0, 0, this.imgWarnComp);
            this.SetLEDForSystem(0, 0, this.imgWarnDefrost);
            this.SetLEDForSystem(0, 0, this.imgWarnDefrostTemper);
            this.SetLEDForSystem(0, 0, this.imgWarnHiTemper);
            this.SetLEDForSystem(0, 0, this.imgWarnHP);
            this.SetLEDForSystem(0, 0, this.imgWarnInnerTemper);
            this.SetLEDForSystem(0, 0, this.imgWarnINT);
            this.SetLEDForSystem(0, 0, this.imgWarnLowTemper);
            this.SetLEDForSystem(0, 0, this.imgWarnLP);
            this.SetLEDForSystem(0, 0, this.imgWarnLPInstability);
            this.SetLEDForSystem(0, 0, this.imgWarnOP);
            this.SetLEDForSystem(0, 0, this.imgWarnOverCooling);
            this.SetLEDForSystem(0, 0, this.imgWarnReverse);

            UpdateTextBlock(this.txtDefrostingTime, "");

            //섹션: 순환카드의 상태
            UpdateTextBlock(this.curInnerTemper, "");
            UpdateTextBlock(this.curDefrostTemper, "");

            UpdateTextBlock(this.txtSetupAgitationRun, "");
            UpdateTextBlock(this.txtSetupAgitationStop, "");
            UpdateTextBlock(this.txtSetupAirBlowTime, "");
            UpdateTextBlock(this.txtSetupAirBlowType, "");
            UpdateTextBlock(this.txtSetupAlarmRun, "");
            UpdateTextBlock(this.txtSetupCompTime, "");
            UpdateTextBlock(this.txtSetupCompWait, "");
            UpdateTextBlock(this.txtSetupCoolingTolerance, "");
            UpdateTextBlock(this.txtSetupCoolingWait, "");
            UpdateTextBlock(this.txtSetupDefrostAfterAirblow, "");
            UpdateTextBlock(this.txtSetupDefrostAfterCooling, "");
            UpdateTextBlock(this.txtSetupDefrostAfterHiTemper, "");
            UpdateTextBlock(this.txtSetupDefrostCal, "");
            UpdateTextBlock(this.txtSetupDefrostCycle, "");
            UpdateTextBlock(this.txtSetupDefrostEndTemper, "");
            UpdateTextBlock(this.txtSetupDefrostOrOPTime, "");
            UpdateTextBlock(this.txtSetupDefrostRun, "");
            UpdateTextBlock(this.txtSetupDefrostSensor, "");
            UpdateTextBlock(this.txtSetupDefrostStartTemper, "");
            UpdateTextBlock(this.txtSetupDefrostStop, "");
            UpdateTextBlock(this.txtSetupDefrostTime, "");
            UpdateTextBlock(this.txtSetupDefrostType, "");
            UpdateTextBlock(this.txtSetupDI5, "");
            UpdateTextBlock(this.txtSetupDI6, "");
            UpdateTextBlock(this.txtSetupDI7, "");
            UpdateTextBlock(this.txtSetupHeatingTolerance, "");
            UpdateTextBlock(this.txtSetupHiPressureTime, "");
            UpdateTextBlock(this.txtSetupHiTemperWarn, "");
            UpdateTextBlock(this.txtSetupInteriorCal, "");
            UpdateTextBlock(this.txtSetupINTOrDoor, "");
            UpdateTextBlock(this.txtSetupLowPressureTime, "");
            UpdateTextBlock(this.txtSetupLowTemperWarn, "");
            UpdateTextBlock(this.txtSetupLPInstability, "");
            UpdateTextBlock(this.txtSetupPowerReturn, "");
            UpdateTextBlock(this.txtSetupPumpDown, "");
            UpdateTextBlock(this.txtSetupRemoteTime, "");
            UpdateTextBlock(this.txtSetupReverseOrOverCooling, "");
            UpdateTextBlock(this.txtSetupSensorSensitivity, "");
            UpdateTextBlock(this.txtSetupStopWait, "");
            UpdateTextBlock(this.txtSetupTemper, "");
            UpdateTextBlock(this.txtSetupTitleDefrostOrOPTime, "");
            UpdateTextBlock(this.txtSetupTitleINTOrDoor, "");
            UpdateTextBlock(this.txtSetupTitleReverseOrOverCooling, "");
        }

    }
}
