/*
 * Shows one refrigeration controller in a WPF detail panel and lets the user change its settings.
 * UpdateUI takes a raw register snapshot and decodes each register through the Util.CalAddress
 * helpers, addressed by register numbers 200 to 284. The decoded values become setting texts,
 * contact and alarm LEDs, output LEDs, equipment animations, row heights and a rolling
 * interior-temperature graph. The click handlers open setup dialogs for single registers and seed
 * them from controller.recent_data, indexed by register number minus 200. A background thread
 * blinks the remote-stop text while register 261 is 1, and it shares the bFlicker and bthFlicker
 * flags with UpdateUI. InitializeUI blanks the display.
 */
namespace XProtocol.DetailView
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Threading;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Media3D;
    using System.Xml.Serialization;
    using Newtonsoft.Json;
    using Microsoft.Research.DynamicDataDisplay.DataSources;
    using Microsoft.Research.DynamicDataDisplay.Navigation;
    using Microsoft.Research.DynamicDataDisplay.Charts;
    using Microsoft.Research.DynamicDataDisplay;
    using Common;
    using Facilities;

    public partial class DV_UC1CycleSepMonitoring4PortV100 : BaseDetailView
    {
        /// <summary>
        /// Interior-temperature samples drawn by realtimePlotter. Init creates the collection and
        /// binds it once to the line graph. After that, UpdateRealtimeGraphCall is the only code
        /// here that changes it: it appends at the end and trims from the front.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Builds the XAML tree and the graph but assigns neither controller nor the
        /// controller-name text. Init must run after InitializeComponent because it uses
        /// realtimePlotter and dateAxis.
        /// </summary>
        public DV_UC1CycleSepMonitoring4PortV100()
        {
            this.InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// Writes the name and stores the controller between InitializeComponent, which creates
        /// txtDetailController, and Init. The click handlers later read controller.recent_data to
        /// seed their dialogs.
        /// </summary>
        public DV_UC1CycleSepMonitoring4PortV100(Controller ctrl, string controllerName)
        {
            this.InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            this.Init();
        }

        /// <summary>
        /// Creates the sample collection and registers it as a single line graph, 2 px wide,
        /// coloured from the one-entry array and labelled with the "temper" resource string. It
        /// then moves the plotter's legend to the right edge.
        /// </summary>
        private void Init()
        {
            // Holds one colour only, because only one series is drawn; colors[0] is passed to
            // AddLineGraph below.
            System.Windows.Media.Color[] colors = new System.Windows.Media.Color[] {
                System.Windows.Media.Color.FromRgb(255, 161, 0),
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            // The data source wraps rtgraph_col1 itself, so samples that UpdateRealtimeGraphCall
            // later adds or removes belong to this same series.
            this.realtimePlotter.AddLineGraph(
                this.CreateRealtimeGraphDataSource(rtgraph_col1),
                colors[0],
                2,
                Res2Str("temper"));

            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Maps each sample to a point. X is the sample's Date converted by dateAxis, so points
        /// line up with the time axis. Y is Rate. For example, a sample {Date = now, Rate = 23.5}
        /// plots at the axis position for now, at height 23.5.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Delegate type used only to requeue RemoteVisibility on the text block's dispatcher.
        /// </summary>
        private delegate void UPdateRemoteVisibility(bool bVal);
        /// <summary>
        /// Shows or hides the remote-stop text. If CheckAccess fails, the method queues itself with
        /// the same argument through BeginInvoke and returns at once. The queued call then passes
        /// CheckAccess and sets Visibility. Hidden, not Collapsed, keeps the text's layout space,
        /// so nearby controls do not shift while it blinks.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            // CheckAccess is true only on the thread that owns txtRemoteStop. Calls from the blink
            // thread therefore always take the BeginInvoke branch.
            if (txtRemoteStop.CheckAccess())
            {
                if (bVal) txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
                else txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(this.RemoteVisibility), new object[] { bVal });
            }
        }

        /// <summary>
        /// Phase of the next blink pass: true means the next pass shows the text, false means it
        /// hides it. UpdateUI sets it true before starting the thread so the text appears first.
        /// </summary>
        private bool bFlicker = false;
        /// <summary>
        /// The blink thread. UpdateUI checks IsAlive before creating a new one, so it never starts
        /// a second thread while one is running.
        /// </summary>
        Thread thFlicker = null;
        /// <summary>
        /// Loop condition for RemoteFlicker. UpdateUI sets it true before Start and false to make
        /// the loop end.
        /// </summary>
        private bool bthFlicker = false;
        /// <summary>
        /// Blink loop that runs on thFlicker. The text is visible for 1500 ms and hidden for 500
        /// ms, so one full cycle takes 2 seconds. bthFlicker is tested only between sleeps, so
        /// after UpdateUI clears it the loop ends when the current sleep finishes, up to 1.5 s
        /// later.
        /// </summary>
        public void RemoteFlicker()
        {
            while (bthFlicker)
            {
                // Flipping bFlicker right after each visibility change makes the next pass take
                // the opposite branch.
                if (bFlicker)
                {
                    this.RemoteVisibility(true);
                    bFlicker = false;
                    Thread.Sleep(1500);
                }
                else
                {
                    this.RemoteVisibility(false);
                    bFlicker = true;
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Decodes one controller snapshot into the display. A null or empty array leaves
        /// everything unchanged. Registers are read by number through the CalAddress helpers. The
        /// order is: settings 200 to 242, then command bits 244, alarms 245, live temperatures 255
        /// and 256, remote stop 261, settings 262 to 266, then outputs 253 with the animations and
        /// the defrost countdown, then heater and monitoring registers 267 to 284. The graph sample
        /// is queued last.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] buf = new byte[2];
            short nTemp16;
            ushort nTemp_U16;
            // Shared label variable. The DI blocks and the heater and monitoring blocks assign it,
            // then write it to one or more text blocks.
            string strVal = string.Empty;

            // 온도: 200(CH_SETUP_TEMP)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // Signed register in tenths of a degree. Raw 235 shows "23.5℃" and raw -50 shows
            // "-5.0℃". F1 always prints exactly one decimal.
            UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", nTemp16 * 0.1));

            // 냉각편차: 201(CH_COOLING_DEVIATION)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            // Read unsigned, so the shown deviation is never negative. Raw 15 shows "1.5℃".
            UpdateTextBlock(txtSetupCoolingTolerance, String.Format("{0:F1}℃", nTemp_U16 * 0.1));

            // 가열편차: 202(CH_HEATING_EVALUATION)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            // Zero is the "unused" marker here and in most of the delay and alarm-time settings
            // below. Any other value is shown scaled by 0.1, as here, or as whole seconds. For
            // example, register 203 with raw value 30 shows "30초".
            if (nTemp_U16 == 0)
                UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingTolerance, String.Format("{0:F1}℃", nTemp_U16 * 0.1));

            // 정전회복: 203(CH_OUTAGE_RECOVERY)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            if (nTemp_U16 == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}초", nTemp_U16));

            // 정지지연: 204(CH_STOP_DELAY)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (nTemp_U16 == 0)
                UpdateTextBlock(txtSetupStopWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopWait, string.Format("{0}초", nTemp_U16));

            // 송풍타입: 205(CH_AIRBLOW_TYPE)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            // Values 0 to 2 map to localized resource strings. Any other value shows the literal
            // text "unknown", which is not run through Res2Str.
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupAirBlowType, Res2Str("manual"));
            else if (nTemp_U16 == 1) UpdateTextBlock(txtSetupAirBlowType, Res2Str("auto"));
            else if (nTemp_U16 == 2) UpdateTextBlock(txtSetupAirBlowType, Res2Str("mixing"));
            else UpdateTextBlock(txtSetupAirBlowType, "unknown");

            // 냉각지연: 208(CH_COOLING_STOP_DELAY)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupCoolingWait, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingWait, string.Format("{0}초", nTemp_U16));

            // 펌프다운: 210(CH_PUMP_DOWN)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            // Read signed because -1 is its own mode, shown as "LP". Zero means unused and
            // positive values are seconds. Raw 45 shows "45초".
            if (nTemp16 == -1)
                UpdateTextBlock(txtSetupPumpDown, "LP");
            else if (nTemp16 == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}초", nTemp16));

            // DI5설정: 211(CH_DI5_SET)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
            // One decoded label goes to three blocks: the title above the DI5 alarm time, the DI5
            // setting value, and the contact-panel DI5 title. These three always change together.
            // Values other than 0 or 1 give "Unknown".
            if (nTemp_U16 == 0) strVal = Res2Str("defrost");
            else if (nTemp_U16 == 1) strVal = "OP";
            else strVal = "Unknown";
            UpdateTextBlock(txtSetupTitleDefrostOrOPTime, strVal);
            UpdateTextBlock(txtSetupDI5, strVal);
            UpdateTextBlock(txtCPDI5Title, strVal);

            // DI6설정: 212(CH_DI6_SET)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            // Same three-way update for DI6: the alarm-time title, the setting value and the
            // contact-panel title.
            if (nTemp_U16 == 0) strVal = "역상";
            else if (nTemp_U16 == 1) strVal = "과냉";
            else strVal = "Unknown";
            UpdateTextBlock(txtSetupTitleReverseOrOverCooling, strVal);
            UpdateTextBlock(txtSetupDI6, strVal);
            UpdateTextBlock(txtCPDI6Title, strVal);

            // DI7설정: 213(CH_DI7_SET)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            // Same three-way update for DI7.
            if (nTemp_U16 == 0) strVal = "INT";
            else if (nTemp_U16 == 1) strVal = "도어";
            else strVal = "Unknown";
            UpdateTextBlock(txtSetupTitleINTOrDoor, strVal);
            UpdateTextBlock(txtSetupDI7, strVal);
            UpdateTextBlock(txtCPDI7Title, strVal);

            // 접점설정: 215(CH_CONTACT_TYPE)
            int nPos_215 = Util.CalAddress.mGetConverterAddressPos(215);
            // Register 215 is a bit field read straight from the byte at position + 1. A set bit
            // shows "N.C." and a clear bit shows "N.O.". For example, byte 0b0000_0101 makes
            // airblow and LP N.C. and the other six N.O. The byte at position + 0 is not read for
            // this register.
            UpdateTextBlock(txtCPAirblow, ((data[nPos_215 + 1] & 0b0000_0001) > 0) ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp, ((data[nPos_215 + 1] & 0b0000_0010) > 0) ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPLP, ((data[nPos_215 + 1] & 0b0000_0100) > 0) ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHP, ((data[nPos_215 + 1] & 0b0000_1000) > 0) ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI5, ((data[nPos_215 + 1] & 0b0001_0000) > 0) ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI6, ((data[nPos_215 + 1] & 0b0010_0000) > 0) ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI7, ((data[nPos_215 + 1] & 0b0100_0000) > 0) ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPRemote, ((data[nPos_215 + 1] & 0b1000_0000) > 0) ? "N.C." : "N.O.");

            // 송풍경보시간: 216(CH_AIRBLOW_ALARM_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupAirBlowTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAirBlowTime, string.Format("{0}초", nTemp_U16));

            // 콤프경보시간: 217(CH_COMP_ALARM_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupCompTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompTime, string.Format("{0}초", nTemp_U16));

            // 저압경보시간: 218(CH_LP_ALARM_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupLowPressureTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLowPressureTime, string.Format("{0}초", nTemp_U16));

            // 고압경보시간: 219(CH_HP_ALARM_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupHiPressureTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHiPressureTime, string.Format("{0}초", nTemp_U16));

            // DI5 경보시간: 220(CH_DI5_ALARM_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupDefrostOrOPTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDefrostOrOPTime, string.Format("{0}초", nTemp_U16));

            // DI6 경보시간: 221(CH_DI6_ALARM_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupReverseOrOverCooling, Res2Str("unused"));
            else UpdateTextBlock(txtSetupReverseOrOverCooling, string.Format("{0}초", nTemp_U16));

            // DI7 경보시간: 222(CH_DI7_ALARM_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupINTOrDoor, Res2Str("unused"));
            else UpdateTextBlock(txtSetupINTOrDoor, string.Format("{0}초", nTemp_U16));

            // 원격정지시간: 223(CH_REMOTE_ALARM_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupRemoteTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupRemoteTime, string.Format("{0}초", nTemp_U16));

            // 제상타입: 224(CH_DEFROST_TYPE)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
            else if (nTemp_U16 == 1) UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (nTemp_U16 == 2) UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (nTemp_U16 == 3) UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
            else UpdateTextBlock(txtSetupDefrostType, "unknown");

            // 제상운전: 225(CH_DEFROST_RUN)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle"));
            else if (nTemp_U16 == 1) UpdateTextBlock(txtSetupDefrostRun, Res2Str("temper"));
            else if (nTemp_U16 == 2) UpdateTextBlock(txtSetupDefrostRun, "주기온도");
            else if (nTemp_U16 == 3) UpdateTextBlock(txtSetupDefrostRun, Res2Str("comp_run_time"));
            else if (nTemp_U16 == 4) UpdateTextBlock(txtSetupDefrostRun, "입력");
            else UpdateTextBlock(txtSetupDefrostRun, "unknown");

            // 제상정지: 226(CH_DEFROST_STOP)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupDefrostStop, "시간");
            else if (nTemp_U16 == 1) UpdateTextBlock(txtSetupDefrostStop, Res2Str("temper"));
            else if (nTemp_U16 == 2) UpdateTextBlock(txtSetupDefrostStop, "시간온도");
            else UpdateTextBlock(txtSetupDefrostStop, "unknown");

            // 제상주기: 227(CH_DEFROST_CYCLE)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            // The defrost cycle and defrost timeout have no "unused" case. Raw 0 shows "0"
            // followed by the unit's resource string.
            UpdateTextBlock(txtSetupDefrostCycle, string.Format("{0}{1}", nTemp_U16, Res2Str("hours")));

            // 제상종료시간: 228(CH_DEFROST_TIMEOUT)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtSetupDefrostTime, string.Format("{0}{1}", nTemp_U16, Res2Str("minute")));

            // 제상센서: 229(CH_DEFROST_SENSOR)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            // Only exactly 1 shows the defrost-temperature row in the current-values panel, at 45
            // px through the dispatcher. Any other value hides the row and shows "unused".
            if (nTemp_U16 == 1)
            {
                ValuesVisibilityControl_CurValuesPanel(true);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("used"));
            }
            else
            {
                ValuesVisibilityControl_CurValuesPanel(false);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("unused"));
            }

            // 제상시작온도: 230(CH_DEFROST_START_TEMP)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            // Defrost start and end temperatures use the same signed tenths scaling as the set
            // temperature. Raw -20 shows "-2.0℃".
            UpdateTextBlock(txtSetupDefrostStartTemper, string.Format("{0:F1}℃", nTemp16 * 0.1));

            // 제상종료온도: 231(CH_DEFROST_END_TEMP)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(txtSetupDefrostEndTemper, string.Format("{0:F1}℃", nTemp16 * 0.1));

            // 제상후 송풍지연: 232(CH_AIRBLOW_DELAY_AFTER_DEFROST)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupDefrostAfterAirblow, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDefrostAfterAirblow, string.Format("{0}초", nTemp_U16));

            // 제상후 냉각지연: 233(CH_COOLING_DELAY_AFTER_DEFROST)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupDefrostAfterCooling, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDefrostAfterCooling, string.Format("{0}초", nTemp_U16));

            // 제상후 고온경보지연: 234(CH_HIGH_DOOR_ALARM_TIME_AFTER_DEFROST)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            UpdateTextBlock(txtSetupDefrostAfterHiTemper, string.Format("{0}{1}", nTemp_U16, Res2Str("minute")));

            // 실내보정: 235(CH_INTERIOR_CALIBRATION)
            sbyte sTemp;
            // Calibrations come from the helper that returns an sbyte, so they are tenths within
            // that type's range. Raw -5 shows "-0.5℃" and raw 99 shows "9.9℃".
            sTemp = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 235);
            UpdateTextBlock(txtSetupInteriorCal, string.Format("{0:F1}℃", sTemp * 0.1));

            // 제상보정: 236(CH_DEFROST_CALIBRATION)
            sTemp = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 236);
            UpdateTextBlock(txtSetupDefrostCal, string.Format("{0:F1}℃", sTemp * 0.1));

            // 저온경보: 237(CH_LOW_TEMPERATURE_ALARM)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            // Temperature alarms are whole degrees, not tenths, so raw 10 shows "10℃". The value
            // -51, one below the -50 lower limit the setup dialog accepts, marks the alarm as
            // unused.
            if (nTemp16 == -51) UpdateTextBlock(txtSetupLowTemperWarn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLowTemperWarn, string.Format("{0}℃", nTemp16));

            // 고온경보: 238(CH_HIGH_TEMPERATURE_ALARM)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            if (nTemp16 == -51) UpdateTextBlock(txtSetupHiTemperWarn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHiTemperWarn, string.Format("{0}℃", nTemp16));

            // LP불안정횟수: 239(CH_LP_UNSTABLE_CNT)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupLPInstability, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLPInstability, string.Format("{0}회/H", nTemp_U16));

            // 송풍누적시간: 240(CH_AIRBLOW_RUN_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            // Accumulated run times are unsigned whole hours with no "unused" case. Register 242
            // after them uses the same format.
            UpdateTextBlock(txtAirblowAccumTime, string.Format("{0}{1}", nTemp_U16, Res2Str("hours")));

            // 콤프누적시간: 241(CH_COMP_RUN_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            UpdateTextBlock(txtCompAccumTime, string.Format("{0}{1}", nTemp_U16, Res2Str("hours")));

            // 히터누적시간
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(txtDefrostAccumTime, string.Format("{0}{1}", nTemp_U16, Res2Str("hours")));

            // 운전강제제상: 244(CH_FORCED_OPERATION)
            int nPos_244 = Util.CalAddress.mGetConverterAddressPos(244);
            // Register 244 carries two command bits in the byte at position + 1. Mask 1 drives the
            // power button image and mask 2 the forced-defrost image. The same mask 2 later
            // selects between the two countdown texts.
            SetImagePowerButton(imgPower, data[nPos_244 + 1], 1);
            SetImageDefrostButton(imgForcedDefrost, data[nPos_244 + 1], 2);

            // 경보출력: 245(CH_ALARM_OUTPUT)
            int nPos_245 = Util.CalAddress.mGetConverterAddressPos(245);
            // Register 245 spans both bytes. Eight alarms come from position + 1, bits 0 to 7, and
            // six more from position + 0, bits 0 to 5. Each call receives the byte and one mask.
            SetLEDForWarning(data[nPos_245 + 1], 0b0000_0001, imgWarnAirblow);
            SetLEDForWarning(data[nPos_245 + 1], 0b0000_0010, imgWarnComp);
            SetLEDForWarning(data[nPos_245 + 1], 0b0000_0100, imgWarnLP);
            SetLEDForWarning(data[nPos_245 + 1], 0b0000_1000, imgWarnHP);
            SetLEDForWarning(data[nPos_245 + 1], 0b0001_0000, imgWarnOP);
            SetLEDForWarning(data[nPos_245 + 1], 0b0010_0000, imgWarnReverse);
            SetLEDForWarning(data[nPos_245 + 1], 0b0100_0000, imgWarnOverCooling);
            SetLEDForWarning(data[nPos_245 + 1], 0b1000_0000, imgWarnINT);
            SetLEDForWarning(data[nPos_245 + 0], 0b0000_0001, imgWarnDefrost);
            SetLEDForWarning(data[nPos_245 + 0], 0b0000_0010, imgWarnInnerTemper);
            SetLEDForWarning(data[nPos_245 + 0], 0b0000_0100, imgWarnDefrostTemper);
            SetLEDForWarning(data[nPos_245 + 0], 0b0000_1000, imgWarnHiTemper);
            SetLEDForWarning(data[nPos_245 + 0], 0b0001_0000, imgWarnLowTemper);
            SetLEDForWarning(data[nPos_245 + 0], 0b0010_0000, imgWarnLPInstability);

            // 실내온도: 255(CH_PV_INTERIOR)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            // Kept in a variable because the same interior temperature is also queued to the graph
            // at the end of this method.
            double value1 = nTemp16 * 0.1;
            UpdateTextBlock(curInnerTemper, string.Format("{0:F1}℃", value1));

            // 제상온도: 256(CH_PV_IN_DEFROST)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", nTemp16 * 0.1));

            // 외부제어(원격정지): 261(CH_EXTERNAL_CONTROL)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            // Value 0 stops blinking. The text is hidden and both flags are cleared so the loop
            // exits after its current sleep. Values other than 0 and 1 leave the blinking state as
            // it is.
            if (nTemp_U16 == 0)
            {
                this.RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                if (thFlicker != null && thFlicker.IsAlive)
                {
                    // Join(500) returns after at most half a second even if the thread is still
                    // inside a 1500 ms sleep, so UpdateUI is never held up longer than that.
                    thFlicker.Join(500); // 0.5초 대기
                }
            }
            else if (nTemp_U16 == 1)
            {
                // Value 1 starts blinking only when no thread exists yet or the last one has
                // ended. Repeated snapshots with 1 therefore do not start extra threads.
                if (thFlicker == null || !thFlicker.IsAlive)
                {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(new ThreadStart(this.RemoteFlicker));
                    // A background thread does not keep the process running at exit, so a blink
                    // loop that is never stopped does not block shutdown.
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }

            // 콤프보호지연(콤프지연): 262(CH_COMP_PROTECT_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            // Zero means unused; any other value is whole seconds, for example raw 180 shows
            // "180초".
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupCompWait, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompWait, string.Format("{0}초", nTemp_U16));

            // 교반운전: 263(CH_AGITATE_RUN)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupAgitationRun, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAgitationRun, string.Format("{0}{1}", nTemp_U16, Res2Str("minute")));

            // 교반정지: 264(CH_AGITATE_STOP)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupAgitationStop, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAgitationStop, string.Format("{0}{1}", nTemp_U16, Res2Str("minute")));

            // 경보작동: 265(CH_ALARM_WORK)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            // Alarm action is a two-value list: 0 stops the whole system and 1 stops individually.
            // Other values show the literal "unknown".
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupAlarmRun, Res2Str("stop_whole_system"));
            else if (nTemp_U16 == 1) UpdateTextBlock(txtSetupAlarmRun, Res2Str("indivisual_stop"));
            else UpdateTextBlock(txtSetupAlarmRun, "unknown");

            // 센서감도: 266(CH_SENSOR_SENSITIVE)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            // Sensitivity is stored as an index, not a count: 0, 1 and 2 show 32, 64 and 128
            // readings.
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupSensorSensitivity, "32회");
            else if (nTemp_U16 == 1) UpdateTextBlock(txtSetupSensorSensitivity, "64회");
            else if (nTemp_U16 == 2) UpdateTextBlock(txtSetupSensorSensitivity, "128회");
            else UpdateTextBlock(txtSetupSensorSensitivity, "unknown");

            // 외부출력: 253(CH_EXTERNAL_DO_STATUS), 1바이트
            int nPos_253 = Util.CalAddress.mGetConverterAddressPos(253);
            // Output register 253 is read from the byte at position + 1. Bits 0, 1, 2, 4, 5 and 6
            // each light one LED, and bit 3 has no LED here. The same byte also drives the
            // animations below.
            SetLEDForSystem(data[nPos_253 + 1], 0b0000_0001, imgOutputAirblow);
            SetLEDForSystem(data[nPos_253 + 1], 0b0000_0010, imgOutputMagnet);
            SetLEDForSystem(data[nPos_253 + 1], 0b0000_0100, imgOutputComp);
            SetLEDForSystem(data[nPos_253 + 1], 0b0001_0000, imgOutputDoor);
            SetLEDForSystem(data[nPos_253 + 1], 0b0010_0000, imgOutputSubHeater);
            SetLEDForSystem(data[nPos_253 + 1], 0b0100_0000, imgOutputDefrost);
            // The defrost animation runs when any of three bits is set: bits 6 and 5 at fixed
            // offset 110, or bit 1 at offset 92. These bytes are indexed directly in the array,
            // not through the register helpers, so they depend on this exact array layout.
            if ((data[110] & 0b0100_0000) > 0 || (data[92] & 0b00000010) > 0 || (data[110] & 0b0010_0000) > 0)
                this.UpdateAnimation(this.ani, "Defrost", true);
            else
                this.UpdateAnimation(this.ani, "Defrost", false);

            // The solenoid valve animation follows bit 1, the same bit that lights
            // imgOutputMagnet.
            if ((data[nPos_253 + 1] & 0b00000010) > 0)
                this.UpdateAnimation(this.ani, "SolenoidValve", true);
            else
                this.UpdateAnimation(this.ani, "SolenoidValve", false);

            // The compressor bit, bit 2, starts both the compressor and condenser animations. The
            // next block tests the same bit again for the pipe.
            if ((data[nPos_253 + 1] & 0b00000100) > 0)
            {
                this.UpdateAnimation(this.ani, "Compressor", true);
                this.UpdateAnimation(this.ani, "Condensor", true);
            }
            else
            {
                this.UpdateAnimation(this.ani, "Compressor", false);
                this.UpdateAnimation(this.ani, "Condensor", false);
            }

            if ((data[nPos_253 + 1] & 0b00000100) > 0)
                this.UpdateAnimation(this.ani, "Pipe", true);
            else
                this.UpdateAnimation(this.ani, "Pipe", false);

            // The door animation follows bit 4, the same bit as the imgOutputDoor LED.
            if ((data[nPos_253 + 1] & 0b00010000) > 0)
                this.UpdateAnimation(this.ani, "Door", true);
            else
                this.UpdateAnimation(this.ani, "Door", false);

            // The evaporator animation follows bit 0, the airblow output, not a separate
            // evaporator bit.
            if ((data[nPos_253 + 1] & 0b00000001) > 0)
                this.UpdateAnimation(this.ani, "Evaporator", true);
            else
                this.UpdateAnimation(this.ani, "Evaporator", false);

            // The countdown switches on the defrost bit of register 244 and shows the raw bytes at
            // offsets 118, 120, 122 and 124 as minutes, seconds, hours and minutes.
            if ((data[nPos_244 + 1] & 0b0000_0010) > 0)
                UpdateTextBlock(txtDefrostingTime, string.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            else
                UpdateTextBlock(txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1}분 남음", data[122], data[124]));

            // ============ 단별 가열 ===========================================
            // 실내히터누적시간: 267(CH_ROOM_HEATER1_RUN_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            // Heater run times use the same unsigned whole-hour format as the other accumulated
            // times.
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", nTemp_U16, Res2Str("hours")));

            // 토출히터누적시간: 268(CH_ROOM_HEATER2_RUN_TIME)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", nTemp_U16, Res2Str("hours")));

            // 단별가열: 269(CH_ROOM_HEATER_MODE)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            // Heater step mode: 0 means unused, 1 and 2 mean one or two heater steps, using
            // localized labels.
            if (nTemp_U16 == 0) strVal = Res2Str("unused");
            else if (nTemp_U16 == 1) strVal = Res2Str("step1");
            else if (nTemp_U16 == 2) strVal = Res2Str("step2");
            UpdateTextBlock(txtSetupHeatingStep, strVal);
            // 교번방식: 270(CH_ROOM_HEATER_CHANGE)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            // Alternation method: 0 and 1 are shown as fixed Korean labels, not through Res2Str.
            if (nTemp_U16 == 0) strVal = "순차교번";
            else if (nTemp_U16 == 1) strVal = "적산교번";
            UpdateTextBlock(txtSetupHeatingSwitching, strVal);
            // 가열지연: 271(CH_ROOM_HEATER_DELAY)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            // Zero means unused; any other value is whole seconds.
            if (nTemp_U16 == 0) UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}초", nTemp_U16));

            // 모니터링1사용여부: 272(CH_MONITOR1_USE)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
            // Each monitoring-use flag both labels the setting and sizes the matching live-value
            // row: 0 collapses it to 0 px and 1 shows it at 45 px. Other values leave the row
            // height unchanged.
            if (nTemp_U16 == 0)
            {
                strVal = Res2Str("unused");
                // SetRowDefinitionHeight is called directly here, while the defrost row above goes
                // through its own dispatcher call.
                SetRowDefinitionHeight(rdefKeyValue3, 0, GridUnitType.Pixel);
            }
            else if (nTemp_U16 == 1)
            {
                strVal = Res2Str("used");
                SetRowDefinitionHeight(rdefKeyValue3, 45, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupMonitoring1Used, strVal);

            // 모니터링2사용여부: 273(CH_MONITOR2_USE)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            if (nTemp_U16 == 0)
            {
                strVal = Res2Str("unused");
                SetRowDefinitionHeight(rdefKeyValue4, 0, GridUnitType.Pixel);
            }
            else if (nTemp_U16 == 1)
            {
                strVal = Res2Str("used");
                SetRowDefinitionHeight(rdefKeyValue4, 45, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupMonitoring2Used, strVal);

            // 모니터링3사용여부: 274(CH_MONITOR3_USE)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (nTemp_U16 == 0)
            {
                strVal = Res2Str("unused");
                SetRowDefinitionHeight(rdefKeyValue5, 0, GridUnitType.Pixel);
            }
            else if (nTemp_U16 == 1)
            {
                strVal = Res2Str("used");
                SetRowDefinitionHeight(rdefKeyValue5, 45, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupMonitoring3Used, strVal);

            // 모니터링4사용여부: 275(CH_MONITOR4_USE)
            nTemp_U16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 275);
            if (nTemp_U16 == 0)
            {
                strVal = Res2Str("unused");
                SetRowDefinitionHeight(rdefKeyValue6, 0, GridUnitType.Pixel);
            }
            else if (nTemp_U16 == 1)
            {
                strVal = Res2Str("used");
                SetRowDefinitionHeight(rdefKeyValue6, 45, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupMonitoring4Used, strVal);

            // 모니터링1보정: 276(CH_MONITOR1_CALIBRATION)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            // Monitoring calibrations are signed tenths read as Int16. Raw -12 shows "-1.2℃".
            UpdateTextBlock(txtSetupMonitoring1Cal, string.Format("{0:F1}℃", nTemp16 * 0.1));
            // 모니터링2보정: 277(CH_MONITOR2_CALIBRATION)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            UpdateTextBlock(txtSetupMonitoring2Cal, string.Format("{0:F1}℃", nTemp16 * 0.1));
            // 모니터링3보정: 278(CH_MONITOR3_CALIBRATION)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 278);
            UpdateTextBlock(txtSetupMonitoring3Cal, string.Format("{0:F1}℃", nTemp16 * 0.1));
            // 모니터링4보정: 279(CH_MONITOR4_CALIBRATION)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 279);
            UpdateTextBlock(txtSetupMonitoring4Cal, string.Format("{0:F1}℃", nTemp16 * 0.1));

            // 모니터링1,2,3,4센서이상: 280(CH_MONITOR_WARN)
            int nPos_280 = Util.CalAddress.mGetConverterAddressPos(280);
            // Bits 0 to 3 of register 280, taken from the byte at position + 1, give one
            // sensor-fault LED per monitoring input.
            SetLEDForWarning(data[nPos_280 + 1], 0b0000_0001, imgWarnMonitoringSensor1);
            SetLEDForWarning(data[nPos_280 + 1], 0b0000_0010, imgWarnMonitoringSensor2);
            SetLEDForWarning(data[nPos_280 + 1], 0b0000_0100, imgWarnMonitoringSensor3);
            SetLEDForWarning(data[nPos_280 + 1], 0b0000_1000, imgWarnMonitoringSensor4);

            // 모니터링1온도: 281(CH_PV_MONITOR1)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 281);
            // Monitoring temperatures are signed tenths like the interior temperature. Only
            // register 255 is plotted; these values appear only as text.
            UpdateTextBlock(curMonitoringTemper1, string.Format("{0:F1}℃", nTemp16 * 0.1));
            // 모니터링2온도: 282(CH_PV_MONITOR2)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            UpdateTextBlock(curMonitoringTemper2, string.Format("{0:F1}℃", nTemp16 * 0.1));
            // 모니터링3온도: 283(CH_PV_MONITOR3)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            UpdateTextBlock(curMonitoringTemper3, string.Format("{0:F1}℃", nTemp16 * 0.1));
            // 모니터링4온도: 284(CH_PV_MONITOR4)
            nTemp16 = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            UpdateTextBlock(curMonitoringTemper4, string.Format("{0:F1}℃", nTemp16 * 0.1));

            // RealtimeGraph
            this.UpdateRealtimeGraph(value1);
        }

        /// <summary>
        /// Delegate type used only to queue ShowDefrostTemperInCurValuesPanel on the row
        /// definition's dispatcher.
        /// </summary>
        private delegate void DefrostTemperInCurValuesPanelDelegate(bool bShowDefrostTemper);
        /// <summary>
        /// Queues the row change without waiting for it. This is why UpdateUI can call it no matter
        /// which thread runs the snapshot.
        /// </summary>
        private void ValuesVisibilityControl_CurValuesPanel(bool bShowDefrostTemper)
        {
            rdefKeyValue2.Dispatcher.BeginInvoke(new DefrostTemperInCurValuesPanelDelegate(this.ShowDefrostTemperInCurValuesPanel), bShowDefrostTemper);
        }

        /// <summary>
        /// Runs on the row's dispatcher. true gives the defrost-temperature row 45 px and false
        /// gives it 0 px, which hides it without removing it from the grid.
        /// </summary>
        private void ShowDefrostTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
            if (bShowMaterialTemper)
                rdefKeyValue2.Height = new GridLength(45);
            else
                rdefKeyValue2.Height = new GridLength(0);
        }

        /// <summary>
        /// Delegate type used only to queue UpdateRealtimeGraphCall on the plotter's dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Passes the sample to the plotter's dispatcher, so rtgraph_col1 is changed only by calls
        /// that run through that dispatcher.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        private void UpdateRealtimeGraphCall(double value1)
        {
            // The timestamp is taken when the queued call runs, not when the snapshot arrived.
            // Every sample in one call is compared against this same instant.
            DateTime dtNow = DateTime.Now;

            // Any exception during trimming or adding is logged, so a failure here does not
            // propagate out of the dispatcher callback.
            try
            {
                // 그래프 표시 시간 초과된거 제거
                while (rtgraph_col1.Count > 0)
                {
                    // Trims from the oldest end. RealtimeGraphWidth is multiplied by 60, so it is
                    // read as minutes: with width 10, a sample 601 s old is removed, while one 599
                    // s old stops the loop. Stopping at the first sample still inside the window
                    // relies on samples being stored in time order.
                    RealtimeGraphItem item1 = rtgraph_col1[0];
                    if ((DateTime.Now - item1.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // 데이터 이상하게 들어오는 것 방지
                if (rtgraph_col1.Count > 0)
                {
                    // A sample whose time is not later than the newest stored one is dropped. This
                    // keeps the collection in strictly increasing time order, which the trimming
                    // loop above depends on. It happens, for example, after the system clock is
                    // set back.
                    RealtimeGraphItem item1 = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dtNow <= item1.Date) return;
                }

                // item 추가
                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = dtNow,
                    Rate = value1
                });
            }
            catch (Exception ex)
            {
                // The log line names this class and method and includes the stack trace.
                Util.Logging.PrintLog("DV_UC1CycleSepMonitoring4PortV100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Toggles power. Without a controller it shows an error box and sends nothing. Otherwise
        /// it passes register 244, its current value recent_data[44] (244 - 200), and mask 1, the
        /// power bit that UpdateUI reads for imgPower.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Same register and current value as the power toggle, but with mask 2, the
            // forced-defrost bit that also switches the countdown text.
            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The scale factor 10 matches the tenths scaling UpdateUI applies to register 200. The
            // range -50 to 150 is given both as the hint text and as numeric bounds.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Cooling deviation uses the same tenths scale, between 0.1 and 9.9.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Pattern for the single-marker dialogs: title, current text, unit, register, scale,
            // hint, bounds, and a flag for whether the value is whole numbers. Then come the raw
            // marker value meaning "unused", its label, and whether the register currently holds
            // that marker, read from recent_data at register - 200 (here 202 gives index 2).
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10,
                "범위:0.1~9.9℃", 0.1, 9.9, false,
                0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        /// <summary>
        /// Offers manual and auto. btnSetupAirBlowType_Click_1 below also offers mixing, which
        /// covers all three values UpdateUI decodes for register 205.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("manual"));
            valueItems.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, valueItems);
        }

        /// <summary>
        /// Pump down takes 1 to 250 seconds plus two special list values: 0 for unused and -1 for
        /// LP. Its current raw value is recent_data[10], for register 210.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("unused"));
            valueItems.Add(-1, "LP");
            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1,
            "1~250초", 1, 250,
            true, valueItems, controller.recent_data[10]);
        }

        /// <summary>
        /// Power-return delay: 1 to 250 s, where 0 stands for unused. recent_data[3] tells the
        /// dialog whether it is currently 0.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 203, 1,
                "범위:1~250초", 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopWait.Text, Res2Str("sec"), 204, 1,
                "범위:1~250초", 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        /// <summary>
        /// Three-choice airblow type dialog for register 205: manual, auto, mixing.
        /// </summary>
        private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("manual"));
            valueItems.Add(1, Res2Str("auto"));
            valueItems.Add(2, Res2Str("mixing"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, valueItems);
        }

        private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay allows up to 900 s, a wider range than the 250 s of most other delays
            // here.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingWait.Text, Res2Str("sec"), 208, 1,
                "범위:1~900초", 1, 900, true,
                0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        /// <summary>
        /// Same dialog as btnSetupDefrostCycle_Click for register 227, except that it passes 0 as
        /// the lower bound.
        /// </summary>
        private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 0, 24);
        }

        /// <summary>
        /// Compressor protect delay, register 262, whose current value is recent_data[62].
        /// </summary>
        private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompWait.Text, Res2Str("sec"), 262, 1,
                "범위:1~250초", 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        /// <summary>
        /// Agitation run and stop times are minutes from 1 to 60, with 0 meaning unused.
        /// </summary>
        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("교반운전", txtSetupAgitationRun.Text, Res2Str("minute"), 263, 1,
                "범위:1~60분", 1, 60, true,
                0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("교반정지", txtSetupAgitationStop.Text, Res2Str("minute"), 264, 1,
                "범위:1~60분", 1, 60, true,
                0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        /// <summary>
        /// Alarm action list with the same two values UpdateUI decodes for register 265.
        /// </summary>
        private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("stop_whole_system"));
            valueItems.Add(1, Res2Str("indivisual_stop"));
            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[65], 265, true, valueItems);
        }

        /// <summary>
        /// When defrost run (register 225) is 4, the input mode, DI5 offers only defrost. DI5
        /// therefore cannot be switched to OP while defrost is driven by that input.
        /// btnSetupDefrostRun_Click in turn offers 4 only while DI5 is 0.
        /// </summary>
        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[25] == 4) // 입력으로 설정된 경우
            {
                XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
                valueItems.Add(0, Res2Str("defrost"));
                SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, valueItems);
            }
            else
            {
                XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
                valueItems.Add(0, Res2Str("defrost"));
                valueItems.Add(1, "OP");
                SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, valueItems);
            }
        }

        /// <summary>
        /// DI6 choices are indices 0 and 1, matching the two labels UpdateUI decodes for register
        /// 212.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("rp"));
            valueItems.Add(1, Res2Str("supercooling"));
            SetupControllerListValue("DI6설정", controller.recent_data[12], 212, true, valueItems);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, "INT");
            valueItems.Add(1, Res2Str("door"));
            SetupControllerListValue("DI7설정", controller.recent_data[13], 213, true, valueItems);
        }

        /// <summary>
        /// The four equipment alarm times, registers 216 to 219, all mark 0 as unused. Low pressure
        /// allows up to 600 s and the rest up to 250 s.
        /// </summary>
        private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("송풍경보시간", txtSetupAirBlowTime.Text, Res2Str("sec"), 216, 1,
                "범위:1~250초", 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프경보시간", txtSetupCompTime.Text, Res2Str("sec"), 217, 1,
                "범위:1~250초", 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("저압경보시간", txtSetupLowPressureTime.Text, Res2Str("sec"), 218, 1,
                "범위:1~600초", 1, 600, true,
                0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("고압경보시간", txtSetupHiPressureTime.Text, Res2Str("sec"), 219, 1,
                "범위:1~250초", 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        /// <summary>
        /// The dialog title follows the current DI5 setting, recent_data[11]: 0 gives the defrost
        /// title and 1 the OP title. Any other value shows a warning and opens no dialog. Register
        /// 220 is edited in both cases.
        /// </summary>
        private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
        {
            int nVal = controller.recent_data[11];
            string title = string.Empty;
            if (nVal == 0) title = "제상 경보 시간";
            else if (nVal == 1) title = "OP 경보 시간";

            if (title.Length > 0)
                SetupControllerValue_SingleMatchedValue(title, txtSetupDefrostOrOPTime.Text, Res2Str("sec"), 220, 1,
                    "범위:1~250초", 1, 250, true,
                    0, Res2Str("unused"), controller.recent_data[20] == 0);
            else
                MessageBox.Show("DI5 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Same title selection for register 221, based on the DI6 setting recent_data[12].
        /// </summary>
        private void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
        {
            int nVal = controller.recent_data[12];
            string title = string.Empty;
            if (nVal == 0) title = "역상 경보 시간";
            else if (nVal == 1) title = "과냉 경보 시간";

            if (title.Length > 0)
                SetupControllerValue_SingleMatchedValue(title, txtSetupReverseOrOverCooling.Text, Res2Str("sec"), 221, 1,
                    "범위:1~250초", 1, 250, true,
                    0, Res2Str("unused"), controller.recent_data[21] == 0);
            else
                MessageBox.Show("DI6 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Same title selection for register 222, based on the DI7 setting recent_data[13].
        /// </summary>
        private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
        {
            int nVal = controller.recent_data[13];
            string title = string.Empty;
            if (nVal == 0) title = "INT 경보 시간";
            else if (nVal == 1) title = "도어 경보 시간";

            if (title.Length > 0)
                SetupControllerValue_SingleMatchedValue(title, txtSetupINTOrDoor.Text, Res2Str("sec"), 222, 1,
                    "범위:1~250초", 1, 250, true,
                    0, Res2Str("unused"), controller.recent_data[22] == 0);
            else
                MessageBox.Show("DI7 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), 223, 1,
                "범위:1~250초", 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        /// <summary>
        /// Defrost type list for register 224: unused, heater, natural, hot gas, indices 0 to 3.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("unused"));
            valueItems.Add(1, Res2Str("heater"));
            valueItems.Add(2, Res2Str("natural"));
            valueItems.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 224, true, valueItems);
        }

        /// <summary>
        /// Offers option 4, "입력", only when DI5 (recent_data[11]) is 0. Otherwise the list stops at
        /// 3, so defrost can be driven by input only while DI5 is set to defrost.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            int nVal = controller.recent_data[11];
            XProtocol.SetupWindows.ListValueItems valueItems;
            if (nVal == 0) // DI5에서 제상으로 선택
            {
                valueItems = new XProtocol.SetupWindows.ListValueItems();
                valueItems.Add(0, Res2Str("cycle"));
                valueItems.Add(1, Res2Str("temper"));
                valueItems.Add(2, "주기온도");
                valueItems.Add(3, Res2Str("comp_run_time"));
                valueItems.Add(4, "입력");
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, valueItems);
            }
            else
            {
                valueItems = new XProtocol.SetupWindows.ListValueItems();
                valueItems.Add(0, Res2Str("cycle"));
                valueItems.Add(1, Res2Str("temper"));
                valueItems.Add(2, "주기온도");
                valueItems.Add(3, Res2Str("comp_run_time"));
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, valueItems);
            }
        }

        /// <summary>
        /// Defrost stop choices 0 to 2, the same values UpdateUI decodes for register 226.
        /// </summary>
        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, "시간");
            valueItems.Add(1, Res2Str("temper"));
            valueItems.Add(2, "시간온도");
            SetupControllerListValue("제상정지", controller.recent_data[26], 226, true, valueItems);
        }

        /// <summary>
        /// Whole hours from 1 to 24 for register 227, with no "unused" marker.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost timeout in minutes from 1 to 60, register 228.
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 228, 1, "1~60분", 1, 60);
        }

        /// <summary>
        /// Only 1 turns the defrost sensor on. UpdateUI shows the defrost-temperature row only for
        /// that value.
        /// </summary>
        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("unused"));
            valueItems.Add(1, Res2Str("used"));
            SetupControllerListValue("제상센서", controller.recent_data[29], 229, true, valueItems);
        }

        /// <summary>
        /// Scale 10 matches the tenths in which registers 230 and 231 are stored.
        /// </summary>
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상시작온도", txtSetupDefrostStartTemper.Text, "℃", 230, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상마감온도", txtSetupDefrostEndTemper.Text, "℃", 231, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostAfterAirblow.Text, Res2Str("sec"), 232, 1,
                "범위:1~360초", 1, 360, true,
                0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostAfterCooling.Text, Res2Str("sec"), 233, 1,
                "범위:1~360초", 1, 360, true,
                0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // Whole minutes from 1 to 240, scale 1, register 234.
            ParameterSetupControllerValue("제상후 고온경보지연", txtSetupDefrostAfterHiTemper.Text, Res2Str("minute"), 234, 1, "1~240분", 1, 240);
        }

        private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration range is ±9.9 at scale 10, so the stored value stays within -99 to 99
            // tenths, inside the sbyte range UpdateUI reads for register 235.
            ParameterSetupControllerValue("실내보정", txtSetupInteriorCal.Text, "℃", 235, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상보정", txtSetupDefrostCal.Text, "℃", 236, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Sensitivity is stored as index 0, 1 or 2, not as the count shown in the list.
        /// </summary>
        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, "32회");
            valueItems.Add(1, "64회");
            valueItems.Add(2, "128회");
            SetupControllerListValue("센서감도", controller.recent_data[66], 266, true, valueItems);
        }

        /// <summary>
        /// Temperature alarms use scale 1, whole degrees, and -51 as the "unused" marker. The last
        /// argument compares recent_data[37] with that marker.
        /// </summary>
        private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperWarn.Text, "℃", 237, 1,
                "범위:-50~150℃", -50, 150, true,
                -51, Res2Str("unused"), controller.recent_data[37] == -51);
        }

        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarn.Text, "℃", 238, 1,
                "범위:-50~150℃", -50, 150, true,
                -51, Res2Str("unused"), controller.recent_data[38] == -51);
        }
        
        /// <summary>
        /// LP instability count from 1 to 20 per hour, with 0 meaning unused.
        /// </summary>
        private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP불안정횟수", txtSetupLPInstability.Text, "회/H", 239, 1,
                "범위:1~20회/H", 1, 20, true,
                0, Res2Str("unused"), controller.recent_data[39] == 0);
        }

        /// <summary>
        /// Heater step list for register 269: unused, one step, two steps.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("unused"));
            valueItems.Add(1, Res2Str("step1"));
            valueItems.Add(2, Res2Str("step2"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[69], 269, true, valueItems);
        }

        /// <summary>
        /// Alternation list for register 270. The labels come from resources here, while UpdateUI
        /// shows fixed Korean text.
        /// </summary>
        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("sequencial_switching"));
            valueItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[70], 270, true, valueItems);
        }

        /// <summary>
        /// Heating delay allows up to 255 s, with 0 meaning unused.
        /// </summary>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 271, 1,
                "범위:1~255초", 1, 255, true,
                0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        /// <summary>
        /// The monitoring handlers pass the clicked button as sender instead of a title and current
        /// text, using a different overload of the base setup methods.
        /// </summary>
        private void btnSetupMonitoring1Used_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("unused"));
            valueItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[72], 272, true, valueItems);
        }

        private void btnSetupMonitoring2Used_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("unused"));
            valueItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[73], 273, true, valueItems);
        }

        private void btnSetupMonitoring3Used_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("unused"));
            valueItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[74], 274, true, valueItems);
        }

        private void btnSetupMonitoring4Used_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueItems = new XProtocol.SetupWindows.ListValueItems();
            valueItems.Add(0, Res2Str("unused"));
            valueItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[75], 275, true, valueItems);
        }

        /// <summary>
        /// Monitoring calibrations, registers 276 to 279, share the ±9.9 ℃ tenths range of the
        /// interior calibration.
        /// </summary>
        private void btnSetupMonitoring1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 276, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupMonitoring2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 277, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupMonitoring3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 278, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupMonitoring4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 279, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Returns the panel to a blank state. It stops the animations, resets both buttons and
        /// every LED with value 0 and mask 0, and empties the live and setting texts. It does not
        /// touch the blink thread or the graph samples.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            // Output LEDs and, below, warning LEDs are both reset through SetLEDForSystem,
            // although UpdateUI drives the warning LEDs with SetLEDForWarning.
            SetLEDForSystem(0, 0, imgOutputAirblow);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputDoor);
            SetLEDForSystem(0, 0, imgOutputMagnet);
            SetLEDForSystem(0, 0, imgOutputSubHeater);
            SetLEDForSystem(0, 0, imgWarnAirblow);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnDefrost);
            SetLEDForSystem(0, 0, imgWarnDefrostTemper);
            SetLEDForSystem(0, 0, imgWarnHiTemper);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnInnerTemper);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLPInstability);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnMonitoringSensor1);
            SetLEDForSystem(0, 0, imgWarnMonitoringSensor2);
            SetLEDForSystem(0, 0, imgWarnMonitoringSensor3);
            SetLEDForSystem(0, 0, imgWarnMonitoringSensor4);
            // The countdown and live temperatures are emptied so that no value from a previous
            // snapshot stays on screen before the next UpdateUI.
            UpdateTextBlock(txtDefrostingTime, "");
            UpdateTextBlock(curInnerTemper, "");
            UpdateTextBlock(curDefrostTemper, "");
            UpdateTextBlock(curMonitoringTemper1, "");
            UpdateTextBlock(curMonitoringTemper2, "");
            UpdateTextBlock(curMonitoringTemper3, "");
            UpdateTextBlock(curMonitoringTemper4, "");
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

            // Heater and monitoring texts added for registers 267 to 279 are cleared the same way.
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            UpdateTextBlock(txtSetupMonitoring1Cal, "");
            UpdateTextBlock(txtSetupMonitoring1Used, "");
            UpdateTextBlock(txtSetupMonitoring2Cal, "");
            UpdateTextBlock(txtSetupMonitoring2Used, "");
            UpdateTextBlock(txtSetupMonitoring3Cal, "");
            UpdateTextBlock(txtSetupMonitoring3Used, "");
            UpdateTextBlock(txtSetupMonitoring4Cal, "");
            UpdateTextBlock(txtSetupMonitoring4Used, "");
        }
    }
}
