/*
 * Shows one controller's settings, live outputs, warnings and interior temperature, and lets the
 * user change its settings. UpdateUI decodes a block of 16-bit registers (addresses 200 to 298)
 * into text, LEDs, equipment animations and a rolling temperature graph. The click handlers open
 * setup dialogs that write back to the same addresses. They take current values from
 * controller.recent_data, and each pairing in this file maps address 2NN to recent_data[NN]. Two
 * pieces of state link the calls: a background thread started and stopped by UpdateUI that blinks
 * the remote-stop text, and a schedule window that UpdateUI feeds only while that dialog is open.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using XControls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC1CycleSepV341.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC1CycleSepV341 : BaseDetailView
    {

        /// <summary>
        /// Points for the single temperature line. UpdateRealtimeGraphCall appends them in time
        /// order and trims old ones from the front, and it is the only code that changes them,
        /// always on the plotter's dispatcher.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Non-null only while the defrost schedule dialog is open. imgSetupDefrostSchedule_MouseUp
        /// sets it before ShowDialog and clears it afterwards, and UpdateUI pushes chart data only
        /// while it is set.
        /// </summary>
        XProtocol.SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Phase the flicker loop shows next: true makes the remote-stop text visible, false hides
        /// it.
        /// </summary>
        bool bFlicker = false;
        /// <summary>
        /// Background thread running RemoteFlicker. UpdateUI creates it when the remote flag at
        /// address 261 is 1 and no live thread exists.
        /// </summary>
        Thread thFlicker = null;
        /// <summary>
        /// Loop condition of RemoteFlicker. Clearing it ends the thread only after its current
        /// sleep, so the thread can outlive the stop request by up to 1.5 s.
        /// </summary>
        bool bthFlicker = false;



        #region ContructorMethods

        /// <summary>
        /// Leaves controller unset. Among the handlers below, only the power and forced-defrost
        /// ones test for a null controller before reading recent_data.
        /// </summary>
        public DV_UC1CycleSepV341()
        {
            // Must run before Init and UpdateTextBlock, because both touch named elements created
            // from the XAML.
            InitializeComponent();
            Init();
        }

        public DV_UC1CycleSepV341(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();

        }

        /// <summary>
        /// Builds the one line graph from rtgraph_col1. The graph shows whatever points that
        /// collection holds, so trimming and appending it later is all it takes to scroll the plot.
        /// </summary>
        private void Init()
        {
            // A one-element color array that gives the line an orange color when it is added
            // below.
            Color[] color = { Color.FromRgb(255, 161, 0) };
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Line width 2, with the legend text taken from the "temper" resource string.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a point collection as a plot source. X is each point's date converted through
        /// dateAxis, so points line up with the time axis ticks, and Y is the stored value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        #endregion

        #region MethodsRealTimeData

        /// <summary>
        /// Lets RemoteVisibility re-enter itself through the dispatcher when it is called off the
        /// UI thread.
        /// </summary>
        private delegate void UPdateRemoteVisibility(bool bVal);

        /// <summary>
        /// Called from UpdateUI and from the flicker thread. When off the owning thread it queues
        /// itself with the same argument and returns at once. Hidden rather than Collapsed keeps
        /// the text's layout space, so blinking does not shift neighbouring elements.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess())
            {
                if (bVal)
                {
                    txtRemoteStop.Visibility = Visibility.Visible;
                }
                else
                {
                    txtRemoteStop.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                // BeginInvoke does not wait, so the flicker thread's sleeps, not the UI, set the
                // blink timing.
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
            }
        }

        /// <summary>
        /// Blink loop run on thFlicker. Each pass flips bFlicker and sleeps: 1500 ms visible, then
        /// 500 ms hidden, which gives a 2 s cycle lit three quarters of the time. It stops only
        /// when bthFlicker is found false at the top of a pass.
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
        /// Decodes one register snapshot. CalAddress converts an address to a value or to a byte
        /// position in data. Most signed temperatures are tenths of a degree, and many timers use 0
        /// to mean unused. Steps run top to bottom, and the graph point is added last from the
        /// interior temperature read at 255.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty snapshot returns early and leaves the previous values on screen.
            if (data == null)
                return;
            if (data.Length == 0)
                return;
            byte[] array = new byte[2];
            short num;
            ushort cx;
            ushort bx;
            String str = String.Empty;
            double curInnerTemperValue;

            ushort defrostTimeValue = 0;

            // Set temperature, signed, in tenths: a raw -185 shows as -18.5℃.
            num = CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", num * 0.1));
            // Cooling tolerance is read unsigned in tenths, with no unused case: a raw 20 shows
            // 2.0℃.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 201);
            UpdateTextBlock(txtSetupCoolingTolerance, string.Format("{0:F1}℃", (cx * 0.1)));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 202);
            // For this and the timers that follow, 0 shows the "unused" text. The setup dialogs
            // write 0 as the matched value when "unused" is chosen.
            if (cx == 0)
                UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingTolerance, string.Format("{0:F1}℃", (cx * 0.1)));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 203);
            if (cx == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}초", cx));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (cx == 0)
                UpdateTextBlock(txtSetupStopWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopWait, string.Format("{0}초", cx));
            // Air-blow type codes 0 to 2. Any other code falls to a literal "unknown" rather than
            // a resource string.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 205);
            if (cx == 0)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("manual"));
            else if (cx == 1)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("auto"));
            else if (cx == 2)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("mixing"));
            else
                UpdateTextBlock(txtSetupAirBlowType, "unknown");
            cx = CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (cx == 0)
                UpdateTextBlock(txtSetupCoolingWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingWait, string.Format("{0}초", cx));
            // Read signed so that -1 shows as LP. Read unsigned, the same register would be 65535
            // and would be printed as seconds.
            num = CalAddress.mGetConverterAddrToInt16(data, 210);
            if (num == -1)
                UpdateTextBlock(txtSetupPumpDown, "LP");
            else if (num == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}초", num));
            // DI5 assignment, 0 or 1. The one label goes to three places (setup title, DI5 row and
            // contact-type title), so this register renames all three at once.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 211);
            if (cx == 0)
                str = Res2Str("defrost");
            else if (cx == 1)
                str = "OP";
            else
                str = "Unknown";
            UpdateTextBlock(txtSetupTitleDefrostOrOPTime, str);
            UpdateTextBlock(txtSetupDI5, str);
            UpdateTextBlock(txtCPDI5Title, str);
            // DI6 assignment, again written to three labels. Codes other than 0 and 1 show
            // "Unknown".
            cx = CalAddress.mGetConverterAddrToUInt16(data, 212);
            if (cx == 0)
                str = "역상";
            else if (cx == 1)
                str = "과냉";
            else
                str = "Unknown";
            UpdateTextBlock(txtSetupTitleReverseOrOverCooling, str);
            UpdateTextBlock(txtSetupDI6, str);
            UpdateTextBlock(txtCPDI6Title, str);
            // DI7 assignment with three codes. Code 2 shares the DP-fan resource string with DO6
            // at address 278.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (cx == 0)
                str = "INT";
            else if (cx == 1)
                str = "도어";
            else if (cx == 2)
                str = Res2Str("dp_fan");
            else
                str = "Unknown";
            UpdateTextBlock(txtSetupTitleINTOrDoor, str);
            UpdateTextBlock(txtSetupDI7, str);
            UpdateTextBlock(txtCPDI7Title, str);
            // Contact types for address 215: one bit per input in the byte at i + 1, where a set
            // bit shows N.C. and a clear bit N.O. For example 0x05 marks air blow and LP as N.C.
            // and the other six as N.O.
            int i = CalAddress.mGetConverterAddressPos(215);
            UpdateTextBlock(txtCPAirblow, (data[i + 1] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp, (data[i + 1] & 0x02) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPLP, (data[i + 1] & 0x04) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHP, (data[i + 1] & 0x08) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI5, (data[i + 1] & 0x10) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI6, (data[i + 1] & 0x20) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI7, (data[i + 1] & 0x40) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI8, (data[i + 1] & 0x80) > 0 ? "N.C." : "N.O.");
            // Alarm delay timers at addresses 216 to 223 all follow the 0-means-unused rule, with
            // the value shown in seconds.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (cx == 0)
                UpdateTextBlock(txtSetupAirBlowTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAirBlowTime, string.Format("{0}초", cx));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (cx == 0)
                UpdateTextBlock(txtSetupCompTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompTime, string.Format("{0}초", cx));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (cx == 0)
                UpdateTextBlock(txtSetupLowPressureTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowPressureTime, string.Format("{0}초", cx));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (cx == 0)
                UpdateTextBlock(txtSetupHiPressureTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHiPressureTime, string.Format("{0}초", cx));
            // Shares address 220 between defrost and OP: the row label comes from the DI5
            // assignment read at 211, and this value is the time.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (cx == 0)
                UpdateTextBlock(txtSetupDefrostOrOPTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostOrOPTime, string.Format("{0}초", cx));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (cx == 0)
                UpdateTextBlock(txtSetupReverseOrOverCooling, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupReverseOrOverCooling, string.Format("{0}초", cx));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (cx == 0)
                UpdateTextBlock(txtSetupINTOrDoor, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupINTOrDoor, string.Format("{0}초", cx));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (cx == 0)
                UpdateTextBlock(txtSetupRemoteTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRemoteTime, string.Format("{0}초", cx));
            // Defrost type codes 0 to 3, where 0 shows "unused".
            cx = CalAddress.mGetConverterAddrToUInt16(data, 224);
            if (cx == 0)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
            else if (cx == 1)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (cx == 2)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (cx == 3)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
            else
                UpdateTextBlock(txtSetupDefrostType, "unknown");
            // Defrost start mode, codes 0 to 6. Code 4 ("input") is the one btnSetupDefrostRun and
            // btnSetupDI5 keep in step with the DI5 setting.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 225);
            if (cx == 0)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle"));
            else if (cx == 1)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("temper"));
            else if (cx == 2)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle_temp"));
            else if (cx == 3)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("comp_run_time"));
            else if (cx == 4)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("input"));
            else if (cx == 5)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("time"));
            else if (cx == 6)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("time_temp"));
            else
                UpdateTextBlock(txtSetupDefrostRun, "unknown");
            // Defrost end mode, codes 0 to 3.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (cx == 0)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("time"));
            else if (cx == 1)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("temper"));
            else if (cx == 2)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("time_temp"));
            else if (cx == 3)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("input"));
            else
                UpdateTextBlock(txtSetupDefrostStop, "unknown");
            // Defrost cycle in hours. There is no unused case here, so 0 prints as 0 hours.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtSetupDefrostCycle, string.Format("{0}{1}", cx, Res2Str("hours")));
            // Kept after display because the schedule chart below uses it as each slot's duration.
            defrostTimeValue = CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtSetupDefrostTime, string.Format("{0}{1}", defrostTimeValue, Res2Str("minute")));
            // Only exactly 1 counts as a used defrost sensor. That also decides whether the
            // current-values panel shows the defrost temperature row.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 229);
            if (cx == 1)
            {
                ValuesVisibilityControl_CurValuesPanel(true);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("used"));
            }
            else
            {
                ValuesVisibilityControl_CurValuesPanel(false);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("unused"));
            }
            // Defrost start and end temperatures, signed, in tenths.
            num = CalAddress.mGetConverterAddrToInt16(data, 230);
            UpdateTextBlock(txtSetupDefrostStartTemper, string.Format("{0:F1}℃", (num * 0.1)));
            num = CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(txtSetupDefrostEndTemper, string.Format("{0:F1}℃", (num * 0.1)));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (cx == 0)
                UpdateTextBlock(txtSetupDefrostAfterAirblow, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostAfterAirblow, string.Format("{0}초", cx));
            // After-defrost timers: air blow and cooling use 0 for unused, while the
            // high-temperature delay at 234 has no unused case and shows minutes.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (cx == 0)
                UpdateTextBlock(txtSetupDefrostAfterCooling, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostAfterCooling, string.Format("{0}초", cx));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 234);
            UpdateTextBlock(txtSetupDefrostAfterHiTemper, string.Format("{0}{1}", cx, Res2Str("minute")));
            // Calibration offsets are cast to sbyte, so 128 to 255 read as negative: a raw 246
            // becomes -10 and shows -1.0℃.
            sbyte sb = (sbyte)CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 235);
            UpdateTextBlock(txtSetupInteriorCal, string.Format("{0:F1}℃", sb * 0.1));
            sb = (sbyte)CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 236);
            UpdateTextBlock(txtSetupDefrostCal, string.Format("{0:F1}℃", sb * 0.1));
            // -501 marks the alarm as unused. It is one tenth below the -50.0℃ minimum the setup
            // dialog allows, and every other value, 0 included, shows as a temperature.
            num = CalAddress.mGetConverterAddrToInt16(data, 237);
            if (num == -501)
                UpdateTextBlock(txtSetupLowTemperWarn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTemperWarn, string.Format("{0:F1}℃", num * 0.1));
            num = CalAddress.mGetConverterAddrToInt16(data, 238);
            if (num == -501)
                UpdateTextBlock(txtSetupHiTemperWarn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHiTemperWarn, string.Format("{0:F1}℃", num * 0.1));
            // LP instability limit as a count per hour, where 0 means unused.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 239);
            if (cx == 0)
                UpdateTextBlock(txtSetupLPInstability, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLPInstability, string.Format("{0}회/H", cx));
            // Accumulated running hours for air blow, compressor and defrost at addresses 240 to
            // 242.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 240);
            UpdateTextBlock(txtAirblowAccumTime, string.Format("{0}{1}", cx, Res2Str("hours")));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 241);
            UpdateTextBlock(txtCompAccumTime, string.Format("{0}{1}", cx, Res2Str("hours")));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(txtDefrostAccumTime, string.Format("{0}{1}", cx, Res2Str("hours")));
            // Control word 244: bit 1 of the byte at i + 1 drives the power button image and bit 2
            // drives the forced-defrost image. The click handlers toggle the same bits.
            i = CalAddress.mGetConverterAddressPos(244);
            SetImagePowerButton(imgPower, data[i + 1], 1);
            SetImageDefrostButton(imgForcedDefrost, data[i + 1], 2);
            // Warning word 245. The byte at i + 1 supplies eight warnings (bits 1 to 128) and the
            // byte at i supplies seven more (bits 1 to 64).
            i = CalAddress.mGetConverterAddressPos(245);
            SetLEDForWarning(data[i + 1], 1, imgWarnAirblow);
            SetLEDForWarning(data[i + 1], 2, imgWarnComp);
            SetLEDForWarning(data[i + 1], 4, imgWarnLP);
            SetLEDForWarning(data[i + 1], 8, imgWarnHP);
            SetLEDForWarning(data[i + 1], 16, imgWarnOP);
            SetLEDForWarning(data[i + 1], 32, imgWarnReverse);
            SetLEDForWarning(data[i + 1], 64, imgWarnOverCooling);
            SetLEDForWarning(data[i + 1], 128, imgWarnINT);
            SetLEDForWarning(data[i], 1, imgWarnDefrost);
            SetLEDForWarning(data[i], 2, imgWarnInnerTemper);
            SetLEDForWarning(data[i], 4, imgWarnDefrostTemper);
            SetLEDForWarning(data[i], 8, imgWarnHiTemper);
            SetLEDForWarning(data[i], 16, imgWarnLowTemper);
            SetLEDForWarning(data[i], 32, imgWarnLPInstability);
            SetLEDForWarning(data[i], 64, imgWarnDP);
            // Interior temperature in tenths. It is kept as a double so the same value feeds the
            // graph at the end of the method.
            num = CalAddress.mGetConverterAddrToInt16(data, 255);
            curInnerTemperValue = num * 0.1;
            UpdateTextBlock(curInnerTemper, string.Format("{0:F1}℃", curInnerTemperValue));
            num = CalAddress.mGetConverterAddrToInt16(data, 256);
            UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", num * 0.1));
            // Remote-stop flag: 0 stops the blinking, 1 starts it, and any other value leaves the
            // current state alone.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (cx == 0)
            {
                // Hides the text before stopping the loop. Join waits at most 500 ms so that
                // UpdateUI is not held while the thread finishes a 1500 ms sleep.
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                if (thFlicker != null)
                {
                    if (thFlicker.IsAlive)
                        thFlicker.Join(500);
                }
            }
            else if (cx == 1)
            {
                // UpdateUI runs on every refresh, so the IsAlive check keeps it to one blink
                // thread rather than a new one for each snapshot.
                if (thFlicker == null || !thFlicker.IsAlive)
                {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(RemoteFlicker);
                    // A background thread does not keep the process alive when the application
                    // exits.
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }
            // Compressor delay at 262, then the agitation run and stop times at 263 and 264 in
            // minutes, each with 0 meaning unused.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (cx == 0)
                UpdateTextBlock(txtSetupCompWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompWait, string.Format("{0}초", cx));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (cx == 0)
                UpdateTextBlock(txtSetupAgitationRun, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAgitationRun, string.Format("{0}{1}", cx, Res2Str("minute")));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (cx == 0)
                UpdateTextBlock(txtSetupAgitationStop, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAgitationStop, string.Format("{0}{1}", cx, Res2Str("minute")));
            // Alarm action, 0 or 1.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 265);
            if (cx == 0)
                UpdateTextBlock(txtSetupAlarmRun, Res2Str("stop_whole_system"));
            else if (cx == 1)
                UpdateTextBlock(txtSetupAlarmRun, Res2Str("indivisual_stop"));
            else
                UpdateTextBlock(txtSetupAlarmRun, "unknown");
            // Sensor sensitivity codes 0, 1 and 2 display as 32, 64 and 128 samples.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 266);
            if (cx == 0)
                UpdateTextBlock(txtSetupSensorSensitivity, "32회");
            else if (cx == 1)
                UpdateTextBlock(txtSetupSensorSensitivity, "64회");
            else if (cx == 2)
                UpdateTextBlock(txtSetupSensorSensitivity, "128회");
            else
                UpdateTextBlock(txtSetupSensorSensitivity, "unknown");
            // Output word 253: the eight bits of the byte at i + 1 each light one output LED, air
            // blow at 0x01 through alarm at 0x80.
            i = CalAddress.mGetConverterAddressPos(253);
            SetLEDForSystem(data[i + 1], 1, imgOutputAirblow);
            SetLEDForSystem(data[i + 1], 2, imgOutputMagnet);
            SetLEDForSystem(data[i + 1], 4, imgOutputComp);
            SetLEDForSystem(data[i + 1], 8, imgOutputHeater1);
            SetLEDForSystem(data[i + 1], 16, imgOutputHeater2);
            SetLEDForSystem(data[i + 1], 32, imgOutputDoor);
            SetLEDForSystem(data[i + 1], 64, imgOutputDefrost);
            SetLEDForSystem(data[i + 1], 128, imgOutputAlarm);
            // Re-read as a whole word so that bit 0x40 (the defrost output) can be combined with
            // bit 0x02 of control word 244 (forced defrost). Either one runs the defrost
            // animation.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 253);

            bx = CalAddress.mGetConverterAddrToUInt16(data, 244);
            if (((cx & 0x40) > 0) || ((bx & 0x02) > 0))
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);
            // Same position as at 422. The animations follow the output bits already shown on the
            // LEDs: 0x02 valve, 0x04 compressor, condenser and pipe together, 0x20 door, 0x01
            // evaporator.
            i = CalAddress.mGetConverterAddressPos(253);
            if ((data[i + 1] & 0x02) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[i + 1] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            if ((data[i + 1] & 0x04) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            if ((data[i + 1] & 0x20) > 0)
                UpdateAnimation(ani, "Door", true);
            else
                UpdateAnimation(ani, "Door", false);
            if ((data[i + 1] & 0x01) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Forced-defrost bit 0x02 of word 244 picks the countdown. While it is set, raw bytes
            // 118 and 120 give the minutes and seconds to the end; otherwise bytes 122 and 124
            // give the hours and minutes to the start. These are byte offsets into data, not
            // register addresses.
            i = CalAddress.mGetConverterAddressPos(244);

            if ((data[i + 1] & 0x02) > 0)
            {
                UpdateTextBlock(txtDefrostingTime, string.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {
                UpdateTextBlock(txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1}분 남음", data[122], data[124]));
            }

            // Heater 1 and heater 2 accumulated hours at addresses 267 and 268.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 267);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", cx, Res2Str("hours")));
            cx = CalAddress.mGetConverterAddrToUInt16(data, 268);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", cx, Res2Str("hours")));
            // Heating step count, where 0 means unused.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (cx == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", cx, Res2Str("step"));
            UpdateTextBlock(txtSetupHeatingStep, str);
            // Heating shift mode, 0 or 1, with other codes shown as "unknown".
            cx = CalAddress.mGetConverterAddrToUInt16(data, 270);
            if (cx == 0)
                str = Res2Str("sequencial_switching");
            else if (cx == 1)
                str = Res2Str("integral_shift");
            else
                str = "unknown";
            UpdateTextBlock(txtSetupHeatingShift, str);
            cx = CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (cx == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}초", cx));
            // Outside sensor enables are read without the high bit, and any nonzero remainder
            // counts as used.
            cx = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            if (cx > 0)
                UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("unused"));
            cx = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (cx > 0)
                UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("unused"));
            // Outside sensor limits at 274 to 277, signed, in tenths. The setup handlers read
            // these back through recent_data[74] to [77] to bound one another.
            num = CalAddress.mGetConverterAddrToInt16(data, 274);
            UpdateTextBlock(txtSetupOutsideControlSensorLower, string.Format("{0:F1}℃", num * 0.1));
            num = CalAddress.mGetConverterAddrToInt16(data, 275);
            UpdateTextBlock(txtSetupOutsideControlSensorUpper, string.Format("{0:F1}℃", num * 0.1));
            num = CalAddress.mGetConverterAddrToInt16(data, 276);
            UpdateTextBlock(txtSetupOutsideDefrostSensorLower, string.Format("{0:F1}℃", num * 0.1));
            num = CalAddress.mGetConverterAddrToInt16(data, 277);
            UpdateTextBlock(txtSetupOutsideDefrostSensorUpper, string.Format("{0:F1}℃", num * 0.1));
            // DO6 function: the label goes to the setup row and the door output title. The DP-fan
            // run button appears only when the code is 1.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (cx == 0)
                str = Res2Str("door");
            else if (cx == 1)
                str = Res2Str("dp_fan");
            else
                str = "unknown";
            UpdateTextBlock(txtSetupDO6, str);
            UpdateTextBlock(txtTitledoor, str);
            if (cx == 1)
                ShowControl(btnSetupDPFanRun, true);
            else
                ShowControl(btnSetupDPFanRun, false);
            // DP fan run state, 0 stop or 1 run.
            cx = CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (cx == 0)
                str = Res2Str("stop");
            else if (cx == 1)
                str = Res2Str("run");
            else
                str = "unknown";
            UpdateTextBlock(txtSetupDPFanRun, str);
            // Number of weekly defrost slots in use, shown with a count suffix and read signed.
            num = CalAddress.mGetConverterAddrToInt16(data, 280);
            UpdateTextBlock(txtSetupDefrostScheduleCount, string.Format("{0}{1}", num, Res2Str("count")));

            //히스토리 타임을 이용하여 현재시간 표시
            if (defrostScheduleWnd != null)
            {
                // Feeds the open schedule chart the current hour and minute from the low bytes of
                // 246 and 247, then all nine slots. Slot n reads its hour from 281 + 2(n - 1) and
                // its minute from the next address, so slot 5 uses 289 and 290. The defrost time
                // is cast to a byte as the duration, and the dialog range of 1 to 60 fits that
                // cast.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(CalAddress.mGetConverterAddrToLowByte(data, 246), CalAddress.mGetConverterAddrToLowByte(data, 247));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, CalAddress.mGetConverterAddrToLowByte(data, 281), CalAddress.mGetConverterAddrToLowByte(data, 282), (byte)defrostTimeValue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, CalAddress.mGetConverterAddrToLowByte(data, 283), CalAddress.mGetConverterAddrToLowByte(data, 284), (byte)defrostTimeValue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, CalAddress.mGetConverterAddrToLowByte(data, 285), CalAddress.mGetConverterAddrToLowByte(data, 286), (byte)defrostTimeValue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, CalAddress.mGetConverterAddrToLowByte(data, 287), CalAddress.mGetConverterAddrToLowByte(data, 288), (byte)defrostTimeValue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, CalAddress.mGetConverterAddrToLowByte(data, 289), CalAddress.mGetConverterAddrToLowByte(data, 290), (byte)defrostTimeValue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, CalAddress.mGetConverterAddrToLowByte(data, 291), CalAddress.mGetConverterAddrToLowByte(data, 292), (byte)defrostTimeValue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, CalAddress.mGetConverterAddrToLowByte(data, 293), CalAddress.mGetConverterAddrToLowByte(data, 294), (byte)defrostTimeValue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, CalAddress.mGetConverterAddrToLowByte(data, 295), CalAddress.mGetConverterAddrToLowByte(data, 296), (byte)defrostTimeValue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, CalAddress.mGetConverterAddrToLowByte(data, 297), CalAddress.mGetConverterAddrToLowByte(data, 298), (byte)defrostTimeValue);
            }
            // Queues the graph point after all text updates, using the interior temperature read
            // at 255.
            UpdateRealtimeGraph(curInnerTemperValue);

        }


        /// <summary>
        /// Signature used to queue ShowDefrostTemperInCurValuesPanel on the dispatcher.
        /// </summary>
        private delegate void DefrostTemperInCurValuesPanelDelegate(bool bShowDefrostTemper);

        /// <summary>
        /// Always queues, even on the UI thread, so the row change runs after the work already
        /// pending. rdefKeyValue2 supplies the dispatcher that owns the grid row.
        /// </summary>
        private void ValuesVisibilityControl_CurValuesPanel(bool bShowDefrostTemper)
        {
            rdefKeyValue2.Dispatcher.BeginInvoke(new DefrostTemperInCurValuesPanelDelegate(ShowDefrostTemperInCurValuesPanel), bShowDefrostTemper);
        }



        /// <summary>
        /// A height of 45 shows the defrost temperature row and 0 collapses it while the row stays
        /// in the grid definition.
        /// </summary>
        private void ShowDefrostTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
            if (bShowMaterialTemper)
                rdefKeyValue2.Height = new GridLength(45);
            else
                rdefKeyValue2.Height = new GridLength(0);
        }

        #endregion


        #region MethodsRealtimeGraph

        /// <summary>
        /// Queues the point on the plotter's dispatcher, because the collection bound to the plot
        /// must be changed on that thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }


        /// <summary>
        /// Keeps a sliding window of RealtimeGraphWidth minutes. Expired points are dropped from
        /// the front, and the new point is added only if its time is strictly later than the last
        /// one.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // Captured once so the duplicate check and the stored date agree. The trim loop reads
            // DateTime.Now again on each pass.
            DateTime now = DateTime.Now;
            try
            {
                // Points arrive in time order, so trimming stops at the first point still inside
                // the window. With a width of 10 the window is 600 s: a point 601 s old is removed
                // and one 599 s old ends the loop.
                while (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = this.rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        this.rtgraph_col1.RemoveAt(0);
                        continue;
                    }
                    break;
                }
                // Rejects a point not strictly later than the last one, for example when the clock
                // is set back or two updates share a tick. This keeps the x values increasing.
                if (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                    {
                        return;
                    }
                }
                this.rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = value1
                });
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_UC1CycleSepV330::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);

        #endregion



        #region Events

        /// <summary>
        /// Sends a change of bit 1 of control word 244, using the cached word at recent_data[44] as
        /// the current value. That is the same bit that drives the power image in UpdateUI.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            this.SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Same pattern as the power button but for bit 2 (forced defrost), which also switches the
        /// countdown text and the defrost animation.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            this.SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }

        /// <summary>
        /// When the outside control sensor (recent_data[72]) is enabled, the allowed range comes
        /// from its limits at recent_data[74] and [75]. For example -200 and 300 give -20.0~30.0℃;
        /// otherwise the fixed range is -50 to 150.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[72] > 0)
            {
                int min = controller.recent_data[74];
                int max = controller.recent_data[75];

                string suffix = string.Format("{0} : {1:F1}~{2:F1}℃", Res2Str("range"), min * 0.1, max * 0.1);
                this.SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, suffix, min * 0.1, max * 0.1);
            }
            else
            {
                this.SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "-50.0~150.0℃", -50, 150);
            }
        }

        /// <summary>
        /// A scale of 10 pairs with the 0.1 factor UpdateUI applies to this register.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// After the range, the arguments give the "unused" choice: matched value 0 with its label,
        /// and a last flag telling the dialog whether the current register already holds that
        /// value.
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), (controller.recent_data[2] == 0));
        }

        /// <summary>
        /// Offers only manual and auto. btnSetupAirBlowType_Click_1 below also offers mixing (code
        /// 2), which UpdateUI can display.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("manual"));
            listItems.Add(1, Res2Str("auto"));
            this.SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, listItems);
        }

        /// <summary>
        /// Pump down has two special values, 0 for unused and -1 for LP, matching the signed read
        /// in UpdateUI. Any other value must lie in 1 to 250 seconds.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(-1, "LP");
            this.SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1, "1~250초", 1, 250, true, listItems, controller.recent_data[10]);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 203, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[3] == 0));
        }

        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopWait.Text, Res2Str("sec"), 204, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[4] == 0));
        }
        /// <summary>
        /// Three-choice version of the air-blow type dialog, covering every code UpdateUI names at
        /// address 205.
        /// </summary>
        private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("manual"));
            listItems.Add(1, Res2Str("auto"));
            listItems.Add(2, Res2Str("mixing"));
            this.SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, listItems);
        }


        /// <summary>
        /// Cooling delay allows up to 900 seconds, wider than the 250 used by most timers here.
        /// </summary>
        private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingWait.Text, Res2Str("sec"), 208, 1, "범위:1~900초", 1, 900, true, 0, Res2Str("unused"), (controller.recent_data[8] == 0));
        }

        /// <summary>
        /// ParameterSetupControllerValue takes no unused choice, matching the display, which always
        /// prints the cycle as hours.
        /// </summary>
        private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 0, 24);
        }

        private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompWait.Text, Res2Str("sec"), 262, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[62] == 0));
        }

        /// <summary>
        /// Agitation run and stop times are in minutes, from 1 to 60, with 0 as unused.
        /// </summary>
        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("교반운전", txtSetupAgitationRun.Text, Res2Str("minute"), 263, 1, "범위:1~60분", 1, 60, true, 0, Res2Str("unused"), (controller.recent_data[63] == 0));
        }

        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("교반정지", txtSetupAgitationStop.Text, Res2Str("minute"), 264, 1, "범위:1~60분", 1, 60, true, 0, Res2Str("unused"), (controller.recent_data[64] == 0));
        }

        private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("stop_whole_system"));
            listItems.Add(1, Res2Str("indivisual_stop"));
            this.SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[65], 265, true, listItems);
        }

        /// <summary>
        /// When the defrost start mode (recent_data[25]) is 4, "input", only the defrost assignment
        /// is offered for DI5. Together with btnSetupDefrostRun this keeps input-started defrost
        /// tied to DI5 being set to defrost.
        /// </summary>
        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[25] == 4)
            {
                ListValueItems listItems = new ListValueItems();
                listItems.Add(0, Res2Str("defrost"));
                this.SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, listItems);
            }
            else
            {
                ListValueItems listItems = new ListValueItems();
                listItems.Add(0, Res2Str("defrost"));
                listItems.Add(1, "OP");
                this.SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, listItems);
            }
        }

        /// <summary>
        /// DI6 assignment, 0 or 1, matching the two codes UpdateUI names at 212.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("rp"));
            listItems.Add(1, Res2Str("supercooling"));
            this.SetupControllerListValue("DI6설정", controller.recent_data[12], 212, true, listItems);
        }

        /// <summary>
        /// DI7 assignment. Code 2 is the DP fan, matching UpdateUI's reading of 213.
        /// </summary>
        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, "INT");
            listItems.Add(1, Res2Str("door"));
            listItems.Add(2, Res2Str("dp_fan"));
            this.SetupControllerListValue("DI7설정", controller.recent_data[13], 213, true, listItems);
        }

        private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("송풍경보시간", txtSetupAirBlowTime.Text, Res2Str("sec"), 216, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[16] == 0));
        }

        private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("콤프경보시간", txtSetupCompTime.Text, Res2Str("sec"), 217, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[17] == 0));
        }

        /// <summary>
        /// The low-pressure alarm allows up to 600 seconds, while the other alarm times stop at
        /// 250.
        /// </summary>
        private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("저압경보시간", txtSetupLowPressureTime.Text, Res2Str("sec"), 218, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[18] == 0));
        }

        private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("고압경보시간", txtSetupHiPressureTime.Text, Res2Str("sec"), 219, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[19] == 0));
        }

        /// <summary>
        /// The dialog title follows the DI5 assignment in recent_data[11]. Any code other than 0 or
        /// 1 shows an error box and opens no dialog.
        /// </summary>
        private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
        {
            int value = controller.recent_data[11];
            string title = string.Empty;
            if (value == 0)
                title = "제상 경보 시간";
            else if (value == 1)
                title = "OP 경보 시간";
            if (title.Length > 0)
                this.SetupControllerValue_SingleMatchedValue(title, txtSetupDefrostOrOPTime.Text, Res2Str("sec"), 220, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[20] == 0));
            else
                MessageBox.Show("DI5 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Same as the DI5 handler, but the title follows the DI6 assignment in recent_data[12] and
        /// the time is written to 221.
        /// </summary>
        private void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
        {
            int value = controller.recent_data[12];
            string title = string.Empty;
            if (value == 0)
                title = "역상 경보 시간";
            else if (value == 1)
                title = "과냉 경보 시간";
            if (title.Length > 0)
                this.SetupControllerValue_SingleMatchedValue(title, txtSetupReverseOrOverCooling.Text, Res2Str("sec"), 221, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[21] == 0));
            else
                MessageBox.Show("DI6 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// The title follows recent_data[13]. Code 2 (DP fan) counts as an error here, even though
        /// the DI7 dialog offers it.
        /// </summary>
        private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
        {
            int value = controller.recent_data[13];
            string title = string.Empty;
            if (value == 0)
                title = "INT 경보 시간";
            else if (value == 1)
                title = "도어 경보 시간";
            if (title.Length > 0)
                this.SetupControllerValue_SingleMatchedValue(title, txtSetupINTOrDoor.Text, Res2Str("sec"), 222, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[22] == 0));
            else
                MessageBox.Show("DI7 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), 223, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[23] == 0));
        }

        /// <summary>
        /// Defrost type codes 0 to 3, in the same order UpdateUI decodes at 224.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("heater"));
            listItems.Add(2, Res2Str("natural"));
            listItems.Add(3, Res2Str("hotgas"));
            this.SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 224, true, listItems);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            // The "input" option (4) is offered only when recent_data[11] is 0 (DI5 set to
            // defrost). The value is read from the DI5 slot even though it is named defrostType.
            int defrostType = controller.recent_data[11];
            // Code 4 ("input") is listed only in this branch. The other branch skips 4 but keeps 5
            // and 6 at their own codes, so the stored values do not shift.
            if (defrostType == 0)
            {
                ListValueItems listItems = new ListValueItems();
                listItems.Add(0, Res2Str("cycle"));
                listItems.Add(1, Res2Str("temper"));
                listItems.Add(2, Res2Str("cycle_temp"));
                listItems.Add(3, Res2Str("comp_run_time"));
                listItems.Add(4, Res2Str("input"));
                listItems.Add(5, Res2Str("time"));
                listItems.Add(6, Res2Str("time_temp"));
                this.SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, listItems);
            }
            else
            {
                ListValueItems listItems = new ListValueItems();
                listItems.Add(0, Res2Str("cycle"));
                listItems.Add(1, Res2Str("temper"));
                listItems.Add(2, Res2Str("cycle_temp"));
                listItems.Add(3, Res2Str("comp_run_time"));
                listItems.Add(5, Res2Str("time"));
                listItems.Add(6, Res2Str("time_temp"));
                this.SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, listItems);
            }
        }

        /// <summary>
        /// Defrost end mode codes 0 to 3, with the title taken from the clicked control.
        /// </summary>
        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("time"));
            listItems.Add(1, Res2Str("temper"));
            listItems.Add(2, Res2Str("time_temp"));
            listItems.Add(3, Res2Str("input"));
            this.SetupControllerListValue(sender, controller.recent_data[26], 226, true, listItems);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 1, 24);
        }

        /// <summary>
        /// Defrost time from 1 to 60 minutes. This is the same value UpdateUI sends to the schedule
        /// chart as each slot's duration.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 228, 1, "1~60분", 1, 60);
        }

        /// <summary>
        /// Only code 1 makes UpdateUI show the defrost temperature row.
        /// </summary>
        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));
            this.SetupControllerListValue(sender, controller.recent_data[29], 229, true, listItems);
        }

        /// <summary>
        /// Start and end defrost temperatures from -50 to 150℃, scaled by 10 to match the tenths
        /// UpdateUI displays.
        /// </summary>
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 230, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 231, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostAfterAirblow.Text, Res2Str("sec"), 232, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[32] == 0));
        }

        private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostAfterCooling.Text, Res2Str("sec"), 233, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[33] == 0));
        }

        /// <summary>
        /// The high-temperature delay after defrost runs from 1 to 240 minutes, with no unused
        /// choice.
        /// </summary>
        private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, Res2Str("minute"), 234, 1, "1~240분", 1, 240);
        }
        /// <summary>
        /// Calibration from -9.9 to 9.9℃ at scale 10, so the stored tenths stay within ±99 and fit
        /// the signed byte UpdateUI reads back.
        /// </summary>
        private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 235, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 236, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Codes 0 to 2 shown as 32, 64 and 128, the same mapping UpdateUI uses for 266.
        /// </summary>
        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, string.Format("32{0}", Res2Str("count")));
            listItems.Add(1, string.Format("64{0}", Res2Str("count")));
            listItems.Add(2, string.Format("128{0}", Res2Str("count")));
            this.SetupControllerListValue(sender, controller.recent_data[66], 266, true, listItems);
        }

        private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            // The scale is 10 here, matching the tenths the display uses. The -501 marker is passed as the
            // matched value so the "unused" choice writes the same marker the display checks for.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperWarn.Text, "℃", 237, 10, "범위:-50.0~150.0℃", -50, 150, true, -501, Res2Str("unused"), (controller.recent_data[37] == -501));
        }

        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarn.Text, "℃", 238, 10, "범위:-50.0~150.0℃", -50, 150, true, -501, Res2Str("unused"), (controller.recent_data[38] == -501));
        }

        /// <summary>
        /// LP instability from 1 to 20 per hour, with 0 as unused.
        /// </summary>
        private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, "회/H", 239, 1, "범위:1~20회/H", 1, 20, true, 0, Res2Str("unused"), (controller.recent_data[39] == 0));
        }

        /// <summary>
        /// Heating step is 1 or 2, with 0 as unused.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            String suffix = string.Format("{0} : 1~2{1}", Res2Str("range"), Res2Str("step"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("heating_step"), txtSetupHeatingStep.Text, Res2Str("step"), 269, 1, suffix, 1, 2, true, 0, Res2Str("unused"), (controller.recent_data[69] == 0));
        }

        private void btnSetupHeatingShift_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("sequencial_switching"));
            listItems.Add(1, Res2Str("integral_shift"));
            this.SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[70], 270, true, listItems);
        }

        /// <summary>
        /// Heating delay from 1 to 255 seconds, with 0 as unused.
        /// </summary>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            String suffix = string.Format("{0} : 1~255{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 271, 1, suffix, 1, 255, true, 0, Res2Str("unused"), (controller.recent_data[71] == 0));
        }

        /// <summary>
        /// Enabling this sensor makes btnSetupTemper take its range from addresses 274 and 275.
        /// </summary>
        private void btnSetupOutsideControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));
            this.SetupControllerListValue(Res2Str("outside_control_sensor"), controller.recent_data[72], 272, true, listItems);
        }

        /// <summary>
        /// The lower limit stays one tenth below the current upper limit: an upper of 300 (30.0℃)
        /// caps the lower at 29.9℃, and the floor is -80.0℃.
        /// </summary>
        private void btnSetupOutsideControlSensorLower_Click(object sender, RoutedEventArgs e)
        {
            int upper = controller.recent_data[75];
            String suffix = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (upper - 1) * 0.1);
            this.ParameterSetupControllerValue(Res2Str("outside_control_sensor_lower"), txtSetupOutsideControlSensorLower.Text, "℃", 274, 10, suffix, -80, (upper - 1) * 0.1);
        }

        /// <summary>
        /// The upper limit stays one tenth above the current lower limit: a lower of -200 (-20.0℃)
        /// gives a minimum of -19.9℃, and the ceiling is 100.0℃.
        /// </summary>
        private void btnSetupOutsideControlSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            int lower = controller.recent_data[74];
            String suffix = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (lower + 1) * 0.1);
            this.ParameterSetupControllerValue(Res2Str("outside_control_sensor_upper"), txtSetupOutsideControlSensorUpper.Text, "℃", 275, 10, suffix, (lower + 1) * 0.1, 100);
        }

        private void btnSetupOutsideDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));
            this.SetupControllerListValue(Res2Str("outside_defrost_sensor"), controller.recent_data[73], 273, true, listItems);
        }

        /// <summary>
        /// Same bounding as the control sensor but for the defrost sensor pair: the upper comes
        /// from recent_data[77] and the result is written to 276.
        /// </summary>
        private void btnSetupOutsideDefrostSensorLower_Click(object sender, RoutedEventArgs e)
        {
            int upper = controller.recent_data[77];
            String suffix = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (upper - 1) * 0.1);
            this.ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_lower"), txtSetupOutsideDefrostSensorLower.Text, "℃", 276, 10, suffix, -80, (upper - 1) * 0.1);
        }

        /// <summary>
        /// The lower comes from recent_data[76], and the result is written to 277.
        /// </summary>
        private void btnSetupOutsideDefrostSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            int lower = controller.recent_data[76];
            String suffix = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (lower + 1) * 0.1);
            this.ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_upper"), txtSetupOutsideDefrostSensorUpper.Text, "℃", 277, 10, suffix, (lower + 1) * 0.1, 100);
        }

        /// <summary>
        /// Choosing 1 (DP fan) makes UpdateUI show the DP-fan run button.
        /// </summary>
        private void btnSetupDO6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("door"));
            listItems.Add(1, Res2Str("dp_fan"));
            this.SetupControllerListValue(sender, controller.recent_data[78], 278, true, listItems);
        }

        /// <summary>
        /// The DP-fan run button is visible only while DO6 is set to DP fan.
        /// </summary>
        private void btnSetupDPFanRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("stop"));
            listItems.Add(1, Res2Str("run"));
            this.SetupControllerListValue(sender, controller.recent_data[79], 279, true, listItems);
        }

        /// <summary>
        /// 1 to 9 slots, matching the nine hour/minute pairs at 281 to 298.
        /// </summary>
        private void btnSetupDefrostScheduleCount_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, Res2Str("count"), 280, 1, Range2Str("1~9", Res2Str("count")), 1, 9);
        }

        /// <summary>
        /// Opens the weekly defrost schedule as a modal dialog tied to this controller's converter
        /// and controller IDs.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID; //컨버터 아이디
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID; //디지털 컨트롤러 아이디
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Edits made in the chart come back through ChangeDefrostTime and are written to the
            // controller.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            // ShowDialog blocks here. While it is open, defrostScheduleWnd is set, so each
            // UpdateUI refresh pushes the current time and slots into the chart.
            defrostScheduleWnd.ShowDialog();
            // Clearing the field after the dialog closes stops UpdateUI from touching the closed
            // window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks a buffer of at least 7 bytes sent by the chart: converter ID in bytes 0 to 1,
        /// then one byte each for the controller ID, equipment number, slot count, hour and minute.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0;

            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;
            // BitConverter reads the two bytes in the machine's byte order, which is little-endian
            // on usual Windows hardware.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];

            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// 주간제상시간을 변경하는 메서드
        /// </summary>
        /// <param name="count"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            // Exceptions are logged rather than thrown back into the chart's event.
            try
            {
                if (controller != null)
                {
                    ushort startAddress = 0;
                    // Slot n maps to address 281 + 2(n - 1) for its hour, so slot 4 writes 287 and
                    // 288, the pair UpdateUI reads for slot 4. A count outside 1 to 9 leaves
                    // startAddress at 0.
                    switch (count)
                    {
                        case 1: startAddress = 281; break;
                        case 2: startAddress = 283; break;
                        case 3: startAddress = 285; break;
                        case 4: startAddress = 287; break;
                        case 5: startAddress = 289; break;
                        case 6: startAddress = 291; break;
                        case 7: startAddress = 293; break;
                        case 8: startAddress = 295; break;
                        case 9: startAddress = 297; break;
                    }
                    // The same confirmation text accompanies both the hour write and the minute
                    // write.
                    string message = string.Format("{0}회 제상시간을 {1:D2}시{2:D2}분으로 변경했습니다.", count, hour, minute);
                    SetValueForController(startAddress, hour, message);
                    // The minute goes to the address right after the hour, matching the pairs
                    // UpdateUI reads.
                    SetValueForController((ushort)(startAddress + 1), minute, message);
                }
            }
            catch (Exception e)
            {
                Logging.PrintLog("DV_UC1CycleSepV330::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Returns the view to a blank state: animation stopped, power and defrost buttons and the
        /// output and warning LEDs set with value and mask 0 so no bit tests as set, and the text
        /// fields UpdateUI fills emptied.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(this.ani, false);
            this.SetImagePowerButton(imgPower, 0, 0);
            this.SetImageDefrostButton(imgForcedDefrost, 0, 0);
            this.SetLEDForSystem(0, 0, imgOutputAirblow);
            this.SetLEDForSystem(0, 0, imgOutputMagnet);
            this.SetLEDForSystem(0, 0, imgOutputComp);
            this.SetLEDForSystem(0, 0, imgOutputHeater1);
            this.SetLEDForSystem(0, 0, imgOutputHeater2);
            this.SetLEDForSystem(0, 0, imgOutputDoor);
            this.SetLEDForSystem(0, 0, imgOutputDefrost);
            this.SetLEDForSystem(0, 0, imgOutputAlarm);
            this.SetLEDForSystem(0, 0, imgWarnAirblow);
            this.SetLEDForSystem(0, 0, imgWarnComp);
            this.SetLEDForSystem(0, 0, imgWarnDefrost);
            this.SetLEDForSystem(0, 0, imgWarnDefrostTemper);
            this.SetLEDForSystem(0, 0, imgWarnHiTemper);
            this.SetLEDForSystem(0, 0, imgWarnHP);
            this.SetLEDForSystem(0, 0, imgWarnInnerTemper);
            this.SetLEDForSystem(0, 0, imgWarnINT);
            this.SetLEDForSystem(0, 0, imgWarnLowTemper);
            this.SetLEDForSystem(0, 0, imgWarnLP);
            this.SetLEDForSystem(0, 0, imgWarnLPInstability);
            this.SetLEDForSystem(0, 0, imgWarnOP);
            this.SetLEDForSystem(0, 0, imgWarnOverCooling);
            this.SetLEDForSystem(0, 0, imgWarnReverse);
            // The countdown and current temperatures are cleared before the setup fields, so no
            // stale live readings remain on screen.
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
            UpdateTextBlock(txtSetupDefrostScheduleCount, "");
        }
    }
}
