/*
 * Shows one cooling and defrost controller's settings and live state, and lets the user change
 * them. UpdateUI takes the controller's raw register block and decodes each address through
 * CalAddress into texts, LEDs, animations, the blinking remote-stop label, a rolling temperature
 * graph and, while it is open, the defrost schedule window. Each click handler reads the cached
 * controller.recent_data, where index n holds the value of address 200 + n (recent_data[25] is
 * address 225). It builds a range or a list and hands it to a base-class setup dialog. The
 * schedule window calls ChangeDefrostTime, which writes an hour and minute pair for one of nine
 * defrost slots.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Util;
using XControls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC1CycleSepV342.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC1CycleSepV342 : BaseDetailView
    {
        /// <summary>
        /// Points of the only temperature line. UpdateRealtimeGraphCall appends to it and trims it
        /// on the UI thread, and the plotter reads it through the data source built in Init.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Non-null only while the dialog opened by imgSetupDefrostSchedule_MouseUp is showing.
        /// UpdateUI checks it and pushes the controller clock and the nine defrost slots into the
        /// chart only during that time.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Phase of the remote-stop blink. When true, the next RemoteFlicker step shows
        /// txtRemoteStop; when false, it hides it. Each step flips the value.
        /// </summary>
        bool bFlicker = false;
        /// <summary>
        /// Thread that runs RemoteFlicker. UpdateUI creates a new one only when the previous one is
        /// null or no longer alive, so at most one blinker is started per stop/start cycle.
        /// </summary>
        Thread thFlicker = null;
        /// <summary>
        /// Loop condition of RemoteFlicker. UpdateUI clears it when address 261 reads 0, and the
        /// thread then leaves its loop after the sleep it is in.
        /// </summary>
        bool bthFlicker = false;

        // 기본 생성자.
        public DV_UC1CycleSepV342()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Writes the controller name label and stores the controller that the click handlers later
        /// read recent_data from. Init then builds the graph. The parameterless constructor above
        /// does neither assignment.
        /// </summary>
        public DV_UC1CycleSepV342(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Registers one line graph (orange, 2 px wide, labelled with the "temper" resource) whose
        /// points come from rtgraph_col1. The plotter reads that same collection object, so no
        /// later code has to re-register the graph.
        /// </summary>
        private void Init()
        {
            var graph_stroke = new Color[] 
            {
                Color.FromRgb(255,161,0)
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), graph_stroke[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a collection so that each RealtimeGraphItem becomes one point. x is the item's
        /// Date turned into the date axis's numeric scale by dateAxis.ConvertToDouble, and y is its
        /// Rate. The mappings are lambdas, so they are applied to whatever the collection holds
        /// when the plot reads it.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var eds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            // Multiplying by 1 leaves the converted axis value unchanged.
            eds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date) * 1);
            eds.SetYMapping(ci => ci.Rate);
            return eds;
        }

        /// <summary>
        /// Can be called from any thread. On the UI thread it sets the label's visibility at once.
        /// From any other thread it queues itself with the same argument through BeginInvoke and
        /// returns before the change is made.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            // The inner else belongs to if (bVal) and the outer else to CheckAccess, so only the
            // dispatcher check decides whether the call is marshalled.
            if (txtRemoteStop.CheckAccess())
                if (bVal)
                    txtRemoteStop.Visibility = Visibility.Visible;
                else
                    txtRemoteStop.Visibility = Visibility.Collapsed;
            else
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
        }

        /// <summary>
        /// Body of thFlicker. The label is shown for 1500 ms and hidden for 500 ms, a 2-second
        /// cycle, until bthFlicker becomes false. UpdateUI sets bFlicker to true before starting
        /// the thread, so the first step shows the label. The loop changes the visibility only
        /// through RemoteVisibility, which moves the change onto the UI thread.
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

        // 후전 프로그램으로부터 데이터 수신하여 UI를 갱신시킨다.
        public override void UpdateUI(byte[] data)
        {
            // Decodes a block that mGetConverterAddressPos and the CalAddress readers index by
            // register address. A null or empty block returns before any control changes, so the
            // screen keeps showing the last decoded values.
            if (data == null) return;
            if (data.Length == 0) return;
            // result16 is used for signed registers (temperatures, the -1 pump-down code and the
            // -501 alarm code) and resultu16 for unsigned ones. Both are reused for every address
            // below.
            Int16 result16;
            UInt16 resultu16;
            string dispString = String.Empty;
            double readTemper;

            // Temperatures are sent in tenths of a degree and shown with one decimal. Raw 35 shows
            // "3.5℃" and raw -200 shows "-20.0℃". The matching setup handler passes scale 10 for
            // the same address.
            result16 = CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", result16 * 0.1));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 201);
            UpdateTextBlock(txtSetupCoolingTolerance, string.Format("{0:F1}℃", resultu16 * 0.1));

            // Here and in most timer registers below, 0 means the function is switched off and
            // shows the "unused" resource. Any other value is shown with its unit; 초 is seconds.
            // The setup handlers pass the same 0 as their special value.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 202);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingTolerance, string.Format("{0:F1}℃", resultu16 * 0.1));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 203);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}초", resultu16));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupStopWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopWait, string.Format("{0}초", resultu16));

            // Codes 0, 1 and 2 show manual, auto and mixing. Any other code shows the literal
            // "unknown" rather than a resource, so an unexpected code stays visible.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 205);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("manual"));
            else if (resultu16 == 1)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("auto"));
            else if (resultu16 == 2)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("mixing"));
            else
                UpdateTextBlock(txtSetupAirBlowType, "unknown");

            // Same 0-is-unused rule, in seconds. btnSetupCoolingWait_Click allows 1~900.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupCoolingWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingWait, string.Format("{0}초", resultu16));

            // LOCK
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 209);
            // Any nonzero LOCK value shows "output_off". Only 0 shows normal control.
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupLOCK, Res2Str("normal_control"));
            else
                UpdateTextBlock(txtSetupLOCK, Res2Str("output_off"));

            // Read signed because -1 is a code: -1 shows "LP", 0 "unused", and a positive number
            // is seconds. btnSetupPumpDown_Click offers exactly these two special values.
            result16 = CalAddress.mGetConverterAddrToInt16(data, 210);
            if (result16 == -1)
                UpdateTextBlock(txtSetupPumpDown, "LP");
            else if (result16 == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}초", result16));

            // Address 211 is the function of input DI5, coded 0..8 in the order of the list in
            // btnSetupDI5_Click. The name goes to three places: the title of the matching
            // alarm-time row, the setting text and the contact-type title, so all three labels
            // follow the configured function. Codes above 8 show "Unknown".
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 211);
            if (resultu16 == 0)
                dispString = "OP";
            else if (resultu16 == 1)
                dispString = "INT";
            else if (resultu16 == 2)
                dispString = "OC";
            else if (resultu16 == 3)
                dispString = "RP";
            else if (resultu16 == 4)
                dispString = "DEF";
            else if (resultu16 == 5)
                dispString = "RM";
            else if (resultu16 == 6)
                dispString = "LOCK";
            else if (resultu16 == 7)
                dispString = "DOOR";
            else if (resultu16 == 8)
                dispString = "DPF";
            else
                dispString = "Unknown";
            UpdateTextBlock(txtSetupTitleDefrostOrOPTime, dispString);
            UpdateTextBlock(txtSetupDI5, dispString);
            UpdateTextBlock(txtCPDI5Title, dispString);

            // Same 0..8 decoding for DI6 at address 212, feeding its alarm-time row title, setting
            // text and contact title. It must stay in step with btnSetupDI6_Click.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 212);
            if (resultu16 == 0)
                dispString = "OP";
            else if (resultu16 == 1)
                dispString = "INT";
            else if (resultu16 == 2)
                dispString = "OC";
            else if (resultu16 == 3)
                dispString = "RP";
            else if (resultu16 == 4)
                dispString = "DEF";
            else if (resultu16 == 5)
                dispString = "RM";
            else if (resultu16 == 6)
                dispString = "LOCK";
            else if (resultu16 == 7)
                dispString = "DOOR";
            else if (resultu16 == 8)
                dispString = "DPF";
            else
                dispString = "Unknown";
            UpdateTextBlock(txtSetupTitleReverseOrOverCooling, dispString);
            UpdateTextBlock(txtSetupDI6, dispString);
            UpdateTextBlock(txtCPDI6Title, dispString);

            // Same decoding for DI7 at address 213.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (resultu16 == 0)
                dispString = "OP";
            else if (resultu16 == 1)
                dispString = "INT";
            else if (resultu16 == 2)
                dispString = "OC";
            else if (resultu16 == 3)
                dispString = "RP";
            else if (resultu16 == 4)
                dispString = "DEF";
            else if (resultu16 == 5)
                dispString = "RM";
            else if (resultu16 == 6)
                dispString = "LOCK";
            else if (resultu16 == 7)
                dispString = "DOOR";
            else if (resultu16 == 8)
                dispString = "DPF";
            else
                dispString = "Unknown";
            UpdateTextBlock(txtSetupTitleINTOrDoor, dispString);
            UpdateTextBlock(txtSetupDI7, dispString);
            UpdateTextBlock(txtCPDI7Title, dispString);

            // Same decoding for DI8 at address 214.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (resultu16 == 0)
                dispString = "OP";
            else if (resultu16 == 1)
                dispString = "INT";
            else if (resultu16 == 2)
                dispString = "OC";
            else if (resultu16 == 3)
                dispString = "RP";
            else if (resultu16 == 4)
                dispString = "DEF";
            else if (resultu16 == 5)
                dispString = "RM";
            else if (resultu16 == 6)
                dispString = "LOCK";
            else if (resultu16 == 7)
                dispString = "DOOR";
            else if (resultu16 == 8)
                dispString = "DPF";
            else
                dispString = "Unknown";
            UpdateTextBlock(txtSetupTitleRemoteTime, dispString);
            UpdateTextBlock(txtSetupDI8, dispString);
            UpdateTextBlock(txtCPDI8Title, dispString);

            // Address 215 holds the contact type of eight inputs, one bit each, in the byte at
            // index + 1. A set bit shows "N.C." and a clear bit "N.O.". For example, byte 0x05
            // makes airblow and LP N.C. and the other six N.O.
            int index = CalAddress.mGetConverterAddressPos(215);
            UpdateTextBlock(txtCPAirblow, (data[index + 1] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp, (data[index + 1] & 0x02) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPLP, (data[index + 1] & 0x04) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHP, (data[index + 1] & 0x08) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI5, (data[index + 1] & 0x10) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI6, (data[index + 1] & 0x20) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI7, (data[index + 1] & 0x40) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI8, (data[index + 1] & 0x80) > 0 ? "N.C." : "N.O.");

            // Alarm delay timers for airblow, compressor, LP and HP at addresses 216..219, in
            // seconds, with 0 meaning unused.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupAirBlowTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAirBlowTime, string.Format("{0}초", resultu16));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupCompTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompTime, string.Format("{0}초", resultu16));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupLowPressureTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowPressureTime, string.Format("{0}초", resultu16));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupHiPressureTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHiPressureTime, string.Format("{0}초", resultu16));

            // Addresses 220..223 are the alarm times of the DI5..DI8 functions. Their row titles
            // were set from addresses 211..214 above.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupDefrostOrOPTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostOrOPTime, string.Format("{0}초", resultu16));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupReverseOrOverCooling, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupReverseOrOverCooling, string.Format("{0}초", resultu16));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupINTOrDoor, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupINTOrDoor, string.Format("{0}초", resultu16));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupRemoteTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRemoteTime, string.Format("{0}초", resultu16));

            // Codes 0..3 show unused, heater, natural and hotgas, matching the list in
            // btnSetupDefrostType_Click.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 224);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
            else if (resultu16 == 1)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (resultu16 == 2)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (resultu16 == 3)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
            else
                UpdateTextBlock(txtSetupDefrostType, "unknown");

            // Codes 0..6 are the defrost start conditions. Code 4 ("input") is tied to DI5:
            // btnSetupDefrostRun_Click offers 4 only when DI5 is DEF, and btnSetupDI5_Click offers
            // only DEF while this register is 4.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 225);
            if (resultu16 == 0)
            {
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle"));
            }
            else if (resultu16 == 1)
            {
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("temper"));
            }
            else if (resultu16 == 2)
            {
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle_temp"));
            }
            else if (resultu16 == 3)
            {
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("comp_run_time"));
            }
            else if (resultu16 == 4)
            {
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("input"));
            }
            else if (resultu16 == 5)
            {
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("time"));
            }
            else if (resultu16 == 6)
            {
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("time_temp"));
            }
            else
                UpdateTextBlock(txtSetupDefrostRun, "unknown");

            // Codes 0..3 show time, temperature, time plus temperature and input, as in the list
            // in btnSetupDefrostStop_Click.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("time"));
            else if (resultu16 == 1)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("temper"));
            else if (resultu16 == 2)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("time_temp"));
            else if (resultu16 == 3)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("input"));
            else
                UpdateTextBlock(txtSetupDefrostStop, "unknown");

            // Defrost cycle in whole hours, shown with no unused case, so 0 displays as "0"
            // followed by the hours resource.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtSetupDefrostCycle, string.Format("{0}{1}", resultu16, Res2Str("hours")));

            // Kept in a local because every schedule slot sent to the open schedule window uses it
            // as its length in minutes. It is later cast to byte, which holds the 1~60 range that
            // btnSetupDefrostTime_Click allows.
            UInt16 setDefrostTime = CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtSetupDefrostTime, string.Format("{0}{1}", setDefrostTime, Res2Str("minute")));

            // Only value 1 counts as "used". It also grows or collapses the defrost-temperature
            // row of the live values panel through ValuesVisibilityControl_CurValuesPanel.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 229);
            if (resultu16 == 1)
            {
                ValuesVisibilityControl_CurValuesPanel(true);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("used"));
            }
            else
            {
                ValuesVisibilityControl_CurValuesPanel(false);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("unused"));
            }

            result16 = CalAddress.mGetConverterAddrToInt16(data, 230);
            UpdateTextBlock(txtSetupDefrostStartTemper, string.Format("{0:F1}℃", result16 * 0.1));

            result16 = CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(txtSetupDefrostEndTemper, string.Format("{0:F1}℃", result16 * 0.1));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupDefrostAfterAirblow, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostAfterAirblow, string.Format("{0}초", resultu16));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupDefrostAfterCooling, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostAfterCooling, string.Format("{0}초", resultu16));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 234);
            UpdateTextBlock(txtSetupDefrostAfterHiTemper, string.Format("{0}{1}", resultu16, Res2Str("minute")));

            // Calibration offsets are read as signed bytes, which hold the tenths for the ±9.9℃
            // range. Raw -15 shows "-1.5℃".
            sbyte sresult8 = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 235);
            UpdateTextBlock(txtSetupInteriorCal, string.Format("{0:F1}℃", sresult8 * 0.1));

            sresult8 = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 236);
            UpdateTextBlock(txtSetupDefrostCal, string.Format("{0:F1}℃", sresult8 * 0.1));

            // The temperature alarms use -501 rather than 0 as their "unused" code, because 0
            // (0.0℃) is a valid threshold. btnSetupLowTemperWarn_Click and
            // btnSetupHiTemperWarn_Click pass the same -501.
            result16 = CalAddress.mGetConverterAddrToInt16(data, 237);
            if (result16 == -501)
                UpdateTextBlock(txtSetupLowTemperWarn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTemperWarn, string.Format("{0:F1}℃", result16 * 0.1));

            result16 = CalAddress.mGetConverterAddrToInt16(data, 238);
            if (result16 == -501)
                UpdateTextBlock(txtSetupHiTemperWarn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHiTemperWarn, string.Format("{0:F1}℃", result16 * 0.1));

            // LP instability limit in occurrences per hour (회/H). 0 means unused, and the setup
            // handler allows 1~20.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 239);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupLPInstability, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLPInstability, string.Format("{0}회/H", resultu16));

            // Accumulated run hours of airblow, compressor and defrost at addresses 240..242,
            // shown as they are with no unused case.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 240);
            UpdateTextBlock(txtAirblowAccumTime, string.Format("{0}{1}", resultu16, Res2Str("hours")));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 241);
            UpdateTextBlock(txtCompAccumTime, string.Format("{0}{1}", resultu16, Res2Str("hours")));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(txtDefrostAccumTime, string.Format("{0}{1}", resultu16, Res2Str("hours")));

            // In address 244, the byte at index + 1 drives both buttons. The last argument selects
            // the bit: 1 for power and 2 for forced defrost. The click handlers pass the same
            // bits.
            index = CalAddress.mGetConverterAddressPos(244);
            SetImagePowerButton(imgPower, data[index + 1], 1);
            SetImageDefrostButton(imgForcedDefrost, data[index + 1], 2);

            // Address 245 carries sixteen warning flags. The byte at index + 1 holds the first
            // eight (airblow through INT) and the byte at index holds the other eight (defrost
            // through LOCK). Each LED tests one bit.
            index = CalAddress.mGetConverterAddressPos(245);
            SetLEDForWarning(data[index + 1], 0x01, imgWarnAirblow);
            SetLEDForWarning(data[index + 1], 0x02, imgWarnComp);
            SetLEDForWarning(data[index + 1], 0x04, imgWarnLP);
            SetLEDForWarning(data[index + 1], 0x08, imgWarnHP);
            SetLEDForWarning(data[index + 1], 0x10, imgWarnOP);
            SetLEDForWarning(data[index + 1], 0x20, imgWarnReverse);
            SetLEDForWarning(data[index + 1], 0x40, imgWarnOverCooling);
            SetLEDForWarning(data[index + 1], 0x80, imgWarnINT);
            SetLEDForWarning(data[index], 0x01, imgWarnDefrost);
            SetLEDForWarning(data[index], 0x02, imgWarnInnerTemper);
            SetLEDForWarning(data[index], 0x04, imgWarnDefrostTemper);
            SetLEDForWarning(data[index], 0x08, imgWarnHiTemper);
            SetLEDForWarning(data[index], 0x10, imgWarnLowTemper);
            SetLEDForWarning(data[index], 0x20, imgWarnLPInstability);
            SetLEDForWarning(data[index], 0x40, imgWarnDP);
            SetLEDForWarning(data[index], 0x80, imgWarnLOCK);

            // The interior temperature is kept as a double in degrees because UpdateRealtimeGraph
            // plots the same value at the end of this method.
            result16 = CalAddress.mGetConverterAddrToInt16(data, 255);
            readTemper = result16 * 0.1;
            UpdateTextBlock(curInnerTemper, string.Format("{0:F1}℃", readTemper));

            result16 = CalAddress.mGetConverterAddrToInt16(data, 256);
            UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", result16 * 0.1));

            // Address 261 is the remote-stop state. On 0 the label is hidden and the blinker is
            // told to stop. On 1 a blinker starts unless one is already alive. Any other value
            // leaves the current state as it is.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 261);//REMOTE STOP
            if (resultu16 == 0)
            {
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                // Waits at most 500 ms for the thread to leave its loop. The thread may be inside
                // a 1500 ms sleep, so Join can return while it is still alive, and the thread
                // exits on its next loop check.
                if (thFlicker != null && thFlicker.IsAlive)
                {
                    thFlicker.Join(500);
                }
            }
            else if (resultu16 == 1)
            {
                // Creates a blinker only if there is none or the last one has finished, so
                // repeated blocks reading 1 do not start extra threads.
                if (thFlicker == null || !thFlicker.IsAlive)
                {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(RemoteFlicker);
                    // A background thread does not keep the process running after the foreground
                    // threads end.
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupCompWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompWait, string.Format("{0}초", resultu16));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupAgitationRun, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAgitationRun, string.Format("{0}{1}", resultu16, Res2Str("minute")));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupAgitationStop, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAgitationStop, string.Format("{0}{1}", resultu16, Res2Str("minute")));

            // Alarm action: 0 stops the whole system and 1 stops only the affected unit. Other
            // codes show "unknown".
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 265);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupAlarmRun, Res2Str("stop_whole_system"));
            else if (resultu16 == 1)
                UpdateTextBlock(txtSetupAlarmRun, Res2Str("indivisual_stop"));
            else
                UpdateTextBlock(txtSetupAlarmRun, "unknown");

            // Codes 0, 1 and 2 show 32, 64 and 128 counts, as offered by
            // btnSetupSensorSensitivity_Click.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 266);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupSensorSensitivity, "32회");
            else if (resultu16 == 1)
                UpdateTextBlock(txtSetupSensorSensitivity, "64회");
            else if (resultu16 == 2)
                UpdateTextBlock(txtSetupSensorSensitivity, "128회");
            else
                UpdateTextBlock(txtSetupSensorSensitivity, "unknown");

            // Address 253 holds eight output states in the byte at index + 1: airblow 0x01, magnet
            // 0x02, comp 0x04, heater1 0x08, heater2 0x10, door 0x20, defrost 0x40 and alarm 0x80.
            index = CalAddress.mGetConverterAddressPos(253);
            SetLEDForSystem(data[index + 1], 0x01, imgOutputAirblow);
            SetLEDForSystem(data[index + 1], 0x02, imgOutputMagnet);
            SetLEDForSystem(data[index + 1], 0x04, imgOutputComp);
            SetLEDForSystem(data[index + 1], 0x08, imgOutputHeater1);
            SetLEDForSystem(data[index + 1], 0x10, imgOutputHeater2);
            SetLEDForSystem(data[index + 1], 0x20, imgOutputDoor);
            SetLEDForSystem(data[index + 1], 0x40, imgOutputDefrost);
            SetLEDForSystem(data[index + 1], 0x80, imgOutputAlarm);

            // The defrost animation runs when the defrost output bit is set or when the
            // forced-defrost bit of address 244 is set. Both addresses are tested here as whole
            // 16-bit words rather than through one byte.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 253);
            UInt16 result_u16 = CalAddress.mGetConverterAddrToUInt16(data, 244);
            if ((resultu16 & 0x40) > 0 || (result_u16 & 0x02) > 0) UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);

            // The remaining animations follow the output bits of the same byte. Magnet drives
            // SolenoidValve. Comp drives Compressor, Condensor and Pipe together. Door drives Door
            // and airblow drives Evaporator.
            index = CalAddress.mGetConverterAddressPos(253);
            if ((data[index + 1] & 0x02) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[index + 1] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            if ((data[index + 1] & 0x04) > 0) UpdateAnimation(ani, "Pipe", true);
            else UpdateAnimation(ani, "Pipe", false);

            if ((data[index + 1] & 0x20) > 0) UpdateAnimation(ani, "Door", true);
            else UpdateAnimation(ani, "Door", false);

            if ((data[index + 1] & 0x01) > 0) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false);

            index = CalAddress.mGetConverterAddressPos(244);
            // While the forced-defrost bit 0x02 of address 244 is set, the text shows the minutes
            // and seconds left until defrost ends, read as raw bytes at offsets 118 and 120.
            // Otherwise it shows the hours and minutes until the next defrost starts, from offsets
            // 122 and 124. These bytes are read directly, not through CalAddress.
            if ((data[index + 1] & 0x02) > 0)
            {
                UpdateTextBlock(txtDefrostingTime, string.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {
                UpdateTextBlock(txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1}분 남음", data[122], data[124]));
            }
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 267);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", resultu16, Res2Str("hours")));

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 268);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", resultu16, Res2Str("hours")));

            // Heating steps: 0 is unused and any other value is a step count.
            // btnSetupHeatingStep_Click allows only 1 or 2.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (resultu16 == 0)
                dispString = Res2Str("unused");
            else
                dispString = string.Format("{0}{1}", resultu16, Res2Str("step"));
            UpdateTextBlock(txtSetupHeatingStep, dispString);

            // Heating shift mode: 0 is sequential switching and 1 is integral shift, matching
            // btnSetupHeatingShift_Click.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 270);
            if (resultu16 == 0)
                dispString = Res2Str("sequencial_switching");
            else if (resultu16 == 1)
                dispString = Res2Str("integral_shift");
            else
                dispString = "unknown";
            UpdateTextBlock(txtSetupHeatingShift, dispString);

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (resultu16 == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}초", resultu16));



            // These two flags are read with the IgnoreHighBit variant, and any nonzero result
            // counts as "used". Address 272 also decides whether btnSetupTemper_Click limits the
            // set temperature to the outside sensor's bounds.
            resultu16 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            if (resultu16 > 0)
                UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("unused"));

            resultu16 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (resultu16 > 0)
                UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("unused"));

            // Lower and upper bounds of the outside control sensor (274, 275) and of the outside
            // defrost sensor (276, 277), in tenths of a degree. The setup handlers read these same
            // values from recent_data to keep each lower bound below its upper bound.
            result16 = CalAddress.mGetConverterAddrToInt16(data, 274);
            UpdateTextBlock(txtSetupOutsideControlSensorLower, string.Format("{0:F1}℃", result16 * 0.1));

            result16 = CalAddress.mGetConverterAddrToInt16(data, 275);
            UpdateTextBlock(txtSetupOutsideControlSensorUpper, string.Format("{0:F1}℃", result16 * 0.1));

            result16 = CalAddress.mGetConverterAddrToInt16(data, 276);
            UpdateTextBlock(txtSetupOutsideDefrostSensorLower, string.Format("{0:F1}℃", result16 * 0.1));

            result16 = CalAddress.mGetConverterAddrToInt16(data, 277);
            UpdateTextBlock(txtSetupOutsideDefrostSensorUpper, string.Format("{0:F1}℃", result16 * 0.1));

            // DO6 is either the door output (0) or the DP fan (1). The name also replaces the door
            // title label, so the output panel shows whichever function is assigned.
            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (resultu16 == 0)
                dispString = Res2Str("door");
            else if (resultu16 == 1)
                dispString = Res2Str("dp_fan");
            else
                dispString = "unknown";
            UpdateTextBlock(txtSetupDO6, dispString);
            UpdateTextBlock(txtTitledoor, dispString);
            // The DP fan run/stop button is shown only when DO6 is assigned to the DP fan.
            if (resultu16 == 1)
                ShowControl(btnSetupDPFanRun, true);
            else
                ShowControl(btnSetupDPFanRun, false);

            resultu16 = CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (resultu16 == 0)
                dispString = Res2Str("stop");
            else if (resultu16 == 1)
                dispString = Res2Str("run");
            else
                dispString = "unknown";
            UpdateTextBlock(txtSetupDPFanRun, dispString);

            result16 = CalAddress.mGetConverterAddrToInt16(data, 280);
            UpdateTextBlock(txtSetupDefrostScheduleCount, string.Format("{0}{1}", result16, Res2Str("count")));
            // Runs only while the schedule dialog is open. It refreshes the chart with the
            // controller clock (low bytes of 246 and 247) and all nine slots on every block.
            if (defrostScheduleWnd != null)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(
                    CalAddress.mGetConverterAddrToLowByte(data, 246),
                    CalAddress.mGetConverterAddrToLowByte(data, 247));
                // Slot n takes its hour from address 281 + 2(n - 1) and its minute from the next
                // address, so slot 3 reads 285 and 286. SetDefrostTimeForDWController writes
                // through the same mapping. Every slot gets the defrost length from address 228.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(
                    1, CalAddress.mGetConverterAddrToLowByte(data, 281), CalAddress.mGetConverterAddrToLowByte(data, 282), (byte)setDefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(
                    2, CalAddress.mGetConverterAddrToLowByte(data, 283), CalAddress.mGetConverterAddrToLowByte(data, 284), (byte)setDefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(
                    3, CalAddress.mGetConverterAddrToLowByte(data, 285), CalAddress.mGetConverterAddrToLowByte(data, 286), (byte)setDefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(
                    4, CalAddress.mGetConverterAddrToLowByte(data, 287), CalAddress.mGetConverterAddrToLowByte(data, 288), (byte)setDefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(
                    5, CalAddress.mGetConverterAddrToLowByte(data, 289), CalAddress.mGetConverterAddrToLowByte(data, 290), (byte)setDefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(
                    6, CalAddress.mGetConverterAddrToLowByte(data, 291), CalAddress.mGetConverterAddrToLowByte(data, 292), (byte)setDefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(
                    7, CalAddress.mGetConverterAddrToLowByte(data, 293), CalAddress.mGetConverterAddrToLowByte(data, 294), (byte)setDefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(
                    8, CalAddress.mGetConverterAddrToLowByte(data, 295), CalAddress.mGetConverterAddrToLowByte(data, 296), (byte)setDefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(
                    9, CalAddress.mGetConverterAddrToLowByte(data, 297), CalAddress.mGetConverterAddrToLowByte(data, 298), (byte)setDefrostTime);
            }

            // Plots the interior temperature read from address 255. Because UpdateRealtimeGraph
            // queues the work on the plotter's dispatcher, the point is added after this method
            // returns.
            UpdateRealtimeGraph(readTemper);
        }

        /// <summary>
        /// Always queues through BeginInvoke, even when already on the UI thread, so the row height
        /// changes after the current block has been decoded.
        /// </summary>
        private void ValuesVisibilityControl_CurValuesPanel(bool bShowDefrostTemper)
        {
            rdefKeyValue2.Dispatcher.BeginInvoke(
                new DefrostTemperInCurValuesPanelDelegate(ShowDefrostTemperInCurValuesPanel),
                bShowDefrostTemper);
        }

        private delegate void DefrostTemperInCurValuesPanelDelegate(bool bShowDefrostTemper);
        /// <summary>
        /// A height of 45 shows the defrost-temperature row and 0 collapses it. The row stays in
        /// the grid either way, so no layout is rebuilt.
        /// </summary>
        private void ShowDefrostTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
            if (bShowMaterialTemper)
                rdefKeyValue2.Height = new GridLength(45);
            else
                rdefKeyValue2.Height = new GridLength(0);
        }

        /// <summary>
        /// Called from UpdateUI, possibly off the UI thread. The collection is changed only inside
        /// UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        private delegate void UPdateRemoteVisibility(bool bVal);
        private delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Keeps the graph to a sliding time window and appends one point stamped with the time the
        /// queued call runs. Any exception is logged and the point is dropped, so a failed update
        /// never reaches UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime dt = DateTime.Now;
            try
            {
                // 지정된 시간 범위를 유지
                RealtimeGraphItem rtitem;
                // Removes points from the front while they are older than RealtimeGraphWidth
                // minutes. The items were appended in time order, so the loop stops at the first
                // young point. With width 10, anything over 600 s old is removed.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        rtitem = rtgraph_col1[0];
                        if ((DateTime.Now - rtitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                // 같은 시간 데이터 무시 (x축이 겹칠 경우 비정상 그래프 출력됨)
                if (rtgraph_col1.Count > 0)
                {
                    rtitem = rtgraph_col1[rtgraph_col1.Count - 1];
                    // If the new time is not later than the last point, for example when two
                    // queued calls land on the same clock value, the sample is discarded and
                    // nothing is added.
                    if (dt <= rtitem.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = dt,
                    Rate = value1
                });
            }
            catch(Exception ee)
            {
                Logging.PrintLog("DV_UC1CycleSepV330::UpdateRealtimeGraphCall() : " + ee.Message + "\n" + ee.StackTrace);
            }
        }

        /// <summary>
        /// Shows an error box and returns when no controller is attached. Otherwise it hands the
        /// cached value of address 244 (recent_data[44]) and power bit 1 to the base class. The bit
        /// test in UpdateUI uses the same bit.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Same flow as the power button, but with bit 2 of address 244, the forced-defrost bit
        /// whose state also switches the defrost animation and the remaining-time text.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }

        /// <summary>
        /// When the outside control sensor is enabled (recent_data[72] &gt; 0), the set temperature
        /// is limited to that sensor's bounds from addresses 274 and 275. For example, 20 and 80
        /// give 2.0~8.0℃. Otherwise the fixed range -50.0~150.0℃ applies. Scale 10 matches the
        /// tenths used for address 200.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[72] > 0)
            {
                int nMin = controller.recent_data[74];
                int nMax = controller.recent_data[75];

                string sRange = string.Format("{0} : {1:F1}~{2:F1}℃", Res2Str("range"), nMin * 0.1, nMax * 0.1);
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, sRange, nMin * .1, nMax * .1);
            }
            else
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "-50.0~150.0℃", -50, 150);
        }

        /// <summary>
        /// Scale 10 turns the dialog's degrees into the tenths that UpdateUI divides by 10 when
        /// reading address 201.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "0.1~9.9℃", 0.1, 9.9);
        }        

        /// <summary>
        /// The trailing arguments pair the raw special value 0 with the "unused" label, and the
        /// last argument tells whether the controller's current value already equals it.
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, "범위:0.1~9.9℃",
                0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }       

        /// <summary>
        /// Offers only manual and auto for address 205, with the current code taken from
        /// recent_data[5].
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5],
                205, true, items);
        }        

        /// <summary>
        /// Offers a numeric range of 1~250 s plus two fixed choices, 0 (unused) and -1 (LP), the
        /// same codes UpdateUI decodes for address 210.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(-1, "LP");
            SetupControllerValue_MultiMatchedValue(
                Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1,
                "1~250초", 1, 250, true, items, controller.recent_data[10]);
        }
        
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 203, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("stop_delay"), txtSetupStopWait.Text, Res2Str("sec"), 204, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        /// <summary>
        /// Same register as btnSetupAirBlowType_Click, but the list also offers code 2 (mixing),
        /// which UpdateUI can display.
        /// </summary>
        private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, items);
        }

        /// <summary>
        /// The cooling delay is the only timer on this view with a 1~900 s range. The others stop
        /// at 250, 360 or 600.
        /// </summary>
        private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("cooling_delay"), txtSetupCoolingWait.Text, Res2Str("sec"), 208, 1,
                "범위:1~900초",
                1, 900, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        /// <summary>
        /// Writes the defrost cycle at address 227 in whole hours with scale 1, as
        /// btnSetupDefrostCycle_Click does, but passes 0 as the lower bound.
        /// </summary>
        private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text,
                Res2Str("hours"), 227, 1, "1~24시간", 0, 24);
        }

        /// <summary>
        /// The index 62 here follows the address-minus-200 rule for address 262.
        /// </summary>
        private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("comp_delay"), txtSetupCompWait.Text, Res2Str("sec"), 262, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        /// <summary>
        /// The agitation run and stop times (263, 264) are in minutes, 1~60, with 0 meaning unused,
        /// and use literal Korean titles instead of resources.
        /// </summary>
        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                "교반운전", txtSetupAgitationRun.Text, Res2Str("minute"), 263, 1, "범위:1~60분", 1, 60,
                true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                 "교반정지", txtSetupAgitationStop.Text, Res2Str("minute"), 264, 1, "범위:1~60분", 1, 60,
                 true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        /// <summary>
        /// 0 stops the whole system and 1 stops only the affected unit, the two codes UpdateUI
        /// decodes for address 265.
        /// </summary>
        private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop_whole_system"));
            items.Add(1, Res2Str("indivisual_stop"));
            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[65]
                , 265, true, items);
        }

        /// <summary>
        /// While the defrost start condition (recent_data[25], address 225) is 4, "input", DI5 may
        /// only be DEF, so the list holds that single choice. Otherwise all nine functions 0..8 are
        /// offered.
        /// </summary>
        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items;
            if (controller.recent_data[25] == 4)
            {
                items = new ListValueItems();
                items.Add((UInt16)4, "DEF");
                SetupControllerListValue("DI5설정", controller.recent_data[11],
                    211, true, items);
            }
            else
            {
                items = new ListValueItems();
                items.Add((UInt16)0, "OP");
                items.Add((UInt16)1, "INT");
                items.Add((UInt16)2, "OC");
                items.Add((UInt16)3, "RP");
                items.Add((UInt16)4, "DEF");
                items.Add((UInt16)5, "RM");
                items.Add((UInt16)6, "LOCK");
                items.Add((UInt16)7, "DOOR");
                items.Add((UInt16)8, "DPF");
                SetupControllerListValue("DI5설정", controller.recent_data[11],
                    211, true, items);
            }
        }

        /// <summary>
        /// Offers all nine input functions for DI6, in the same code order that UpdateUI decodes
        /// for address 212.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add((UInt16)0, "OP");
            items.Add((UInt16)1, "INT");
            items.Add((UInt16)2, "OC");
            items.Add((UInt16)3, "RP");
            items.Add((UInt16)4, "DEF");
            items.Add((UInt16)5, "RM");
            items.Add((UInt16)6, "LOCK");
            items.Add((UInt16)7, "DOOR");
            items.Add((UInt16)8, "DPF");
            SetupControllerListValue("DI6설정", controller.recent_data[12],
                212, true, items);
        }

        /// <summary>
        /// Offers all nine input functions for DI7 (address 213).
        /// </summary>
        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add((UInt16)0, "OP");
            items.Add((UInt16)1, "INT");
            items.Add((UInt16)2, "OC");
            items.Add((UInt16)3, "RP");
            items.Add((UInt16)4, "DEF");
            items.Add((UInt16)5, "RM");
            items.Add((UInt16)6, "LOCK");
            items.Add((UInt16)7, "DOOR");
            items.Add((UInt16)8, "DPF");
            SetupControllerListValue("DI7설정", controller.recent_data[13],
                213, true, items);
        }

        /// <summary>
        /// Offers all nine input functions for DI8 (address 214).
        /// </summary>
        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add((UInt16)0, "OP");
            items.Add((UInt16)1, "INT");
            items.Add((UInt16)2, "OC");
            items.Add((UInt16)3, "RP");
            items.Add((UInt16)4, "DEF");
            items.Add((UInt16)5, "RM");
            items.Add((UInt16)6, "LOCK");
            items.Add((UInt16)7, "DOOR");
            items.Add((UInt16)8, "DPF");
            SetupControllerListValue("DI8설정", controller.recent_data[14],
                214, true, items);
        }

        /// <summary>
        /// Passes 1.0 rather than 1 as the scale. Both are the same number, so nothing changes. The
        /// 0 special value means unused, as for the other alarm timers.
        /// </summary>
        private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                "송풍경보시간", txtSetupAirBlowTime.Text, Res2Str("sec"), 216, 1.0, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                "콤프경보시간", txtSetupCompTime.Text, Res2Str("sec"), 217, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        /// <summary>
        /// The LP alarm time allows up to 600 s, while the other alarm timers stop at 250 s.
        /// </summary>
        private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                "저압경보시간", txtSetupLowPressureTime.Text, Res2Str("sec"), 218, 1, "범위:1~600초",
                1, 600, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                "고압경보시간", txtSetupHiPressureTime.Text, Res2Str("sec"), 219, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        /// <summary>
        /// The dialog title follows DI5's function: code 4 gets the defrost alarm-time title and
        /// code 1 the OP alarm-time title. Any other code shows a warning box saying the DI5
        /// setting is in error, and no dialog opens.
        /// </summary>
        private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
        {
            int di5 = controller.recent_data[11];
            string sTitle = string.Empty;
            if (di5 == 4)
                sTitle = "제상 경보 시간";
            else if (di5 == 1)
                sTitle = "OP 경보 시간";
            if (di5 == 4 || di5 == 1)
            {
                SetupControllerValue_SingleMatchedValue(
                    sTitle, txtSetupDefrostOrOPTime.Text, Res2Str("sec"), 220, 1, "범위:1~250초",
                    1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
            }
            else
                MessageBox.Show("DI5 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// The title follows DI6's function: code 0 gets the reverse-phase title and code 1 the
        /// overcooling title. Other codes still open the dialog, with an empty title.
        /// </summary>
        void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
        {
            int di6 = controller.recent_data[12];
            string sTitle = string.Empty;
            if (di6 == 0)
                sTitle = "역상 경보 시간";
            else if (di6 == 1)
                sTitle = "과냉 경보 시간";
            SetupControllerValue_SingleMatchedValue(
                sTitle, txtSetupReverseOrOverCooling.Text, Res2Str("sec"), 221, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        /// <summary>
        /// The title follows DI7's function: code 0 gets the INT title and code 1 the door title.
        /// Other codes still open the dialog, with an empty title.
        /// </summary>
        private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
        {
            int di7 = controller.recent_data[13];
            string sTitle = string.Empty;
            if (di7 == 0)
                sTitle = "INT 경보 시간";
            else if (di7 == 1)
                sTitle = "도어 경보 시간";
            SetupControllerValue_SingleMatchedValue(
                sTitle, txtSetupINTOrDoor.Text, Res2Str("sec"), 222, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), 223, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        /// <summary>
        /// Code 0 (unused) is part of the list, unlike the timers, where 0 is an extra special
        /// value next to a numeric range.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24]
                , 224, true, items);
        }

        /// <summary>
        /// Code 4, input-triggered defrost, is offered only while DI5 is DEF (4), because DEF is
        /// the input that would trigger it. The two lists are otherwise identical.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            int iDI5 = controller.recent_data[11];
            ListValueItems items;
            if (iDI5 == 4)
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, Res2Str("cycle_temp"));
                items.Add(3, Res2Str("comp_run_time"));
                items.Add(4, Res2Str("input"));
                items.Add(5, Res2Str("time"));
                items.Add(6, Res2Str("time_temp"));
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25]
                    , 225, true, items);
            }
            else
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, Res2Str("cycle_temp"));
                items.Add(3, Res2Str("comp_run_time"));
                items.Add(5, Res2Str("time"));
                items.Add(6, Res2Str("time_temp"));
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25]
                    , 225, true, items);
            }
        }

        /// <summary>
        /// This overload takes the clicked control as its first argument instead of a title string.
        /// The codes match the defrost-stop decoding in UpdateUI.
        /// </summary>
        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("time"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("time_temp"));
            items.Add(3, Res2Str("input"));
            SetupControllerListValue(sender, controller.recent_data[26],
                226, true, items);
        }

        /// <summary>
        /// Writes the defrost cycle in whole hours with scale 1 and a range of 1~24.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 1, 24);
        }

        /// <summary>
        /// The value written here, in minutes, is also the length that UpdateUI gives every slot in
        /// the schedule chart.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 228, 1, "1~60분", 1, 60);
        }

        /// <summary>
        /// Only 1 counts as used. That value also makes UpdateUI show the defrost-temperature row.
        /// </summary>
        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[29],
                229, true, items);
        }

        /// <summary>
        /// The start and end defrost temperatures use scale 10 because UpdateUI shows addresses 230
        /// and 231 in tenths.
        /// </summary>
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 230, 10, "-50.0~150.0℃", -50.0, 150.0);
            
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 231, 10, "-50.0~150.0℃", -50.0, 150.0);
        }

        private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("airblow_delay_after_defrost"), txtSetupDefrostAfterAirblow.Text, Res2Str("sec"), 232, 1,
                "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("cooling_delay_after_defrost"), txtSetupDefrostAfterCooling.Text,
                Res2Str("sec"), 233, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
            
        }

        private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 234, 1, 
                "1~240분", 1, 240);
        }

        /// <summary>
        /// Calibration offsets are limited to ±9.9℃, which is ±99 tenths and fits the signed byte
        /// that UpdateUI reads for addresses 235 and 236.
        /// </summary>
        private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 235, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 236, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Labels are built from the "count" resource, while UpdateUI shows the literal 회 for the
        /// same codes.
        /// </summary>
        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, string.Format("32{0}", Res2Str("count")));
            items.Add(1, string.Format("64{0}", Res2Str("count")));
            items.Add(2, string.Format("128{0}", Res2Str("count")));
            SetupControllerListValue(sender, controller.recent_data[66],
                266, true, items);
        }

        /// <summary>
        /// Uses -501 as the special value instead of 0, so 0.0℃ remains a valid alarm threshold.
        /// The last argument compares the cached raw value with -501.
        /// </summary>
        private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_low_temper"), txtSetupLowTemperWarn.Text, "℃", 237, 10, "범위:-50.0~150.0℃",
                -50.0, 150.0, true, -501, Res2Str("unused"), controller.recent_data[37] == -501);
        }

        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_high_temper"), txtSetupHiTemperWarn.Text, "℃",
                238, 10, "범위:-50.0~150.0℃",
                -50.0, 150.0, true, -501, Res2Str("unused"), controller.recent_data[38] == -501);
        }

        /// <summary>
        /// The overload that takes sender works on address 239 in occurrences per hour, 1~20, with
        /// 0 meaning unused.
        /// </summary>
        private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "회/H", 239, 1, "범위:1~20회/H", 1, 20, true, 0, Res2Str("unused"), controller.recent_data[39] == 0);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~2{1}", Res2Str("range"), Res2Str("step"));
            // 제어기 허용 범위에 맞춰 1~2로 제한
            SetupControllerValue_SingleMatchedValue(
                Res2Str("heating_step"), txtSetupHeatingStep.Text, Res2Str("step"), 269, 1, sRange,
                1, 2, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        private void btnSetupHeatingShift_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[70],
                270, true, items);
        }

        /// <summary>
        /// The heating delay allows 1~255 s, and 0 is the unused value.
        /// </summary>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~255{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"), 271, 1, sRange, 1, 255, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        /// <summary>
        /// Enabling this sensor (address 272) also makes btnSetupTemper_Click limit the set
        /// temperature to the sensor's bounds.
        /// </summary>
        private void btnSetupOutsideControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("outside_control_sensor"), controller.recent_data[72],
                272, true, items);
        }

        /// <summary>
        /// The lower bound may go no higher than 0.1℃ below the current upper bound
        /// (recent_data[75], address 275), so lower stays below upper. An upper raw value of 50
        /// gives a maximum of 4.9℃.
        /// </summary>
        private void btnSetupOutsideControlSensorLower_Click(object sender, RoutedEventArgs e)
        {
            int nMax = controller.recent_data[75];
            string sRange = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (nMax - 1) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_control_sensor_lower"), txtSetupOutsideControlSensorLower.Text,
                "℃", 274, 10, sRange, -80.0, (nMax - 1) * 0.1);
        }

        /// <summary>
        /// The upper bound must be at least 0.1℃ above the current lower bound (recent_data[74]). A
        /// lower raw value of 20 gives a minimum of 2.1℃, with 100.0℃ as the top.
        /// </summary>
        private void btnSetupOutsideControlSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            int nMin = controller.recent_data[74];
            string sRange = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (nMin + 1) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_control_sensor_upper"), txtSetupOutsideControlSensorUpper.Text,
                "℃", 275, 10, sRange, (nMin + 1) * 0.1, 
                100.0);
        }

        private void btnSetupOutsideDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("outside_defrost_sensor"), controller.recent_data[73],
                273, true, items);
        }

        /// <summary>
        /// Same rule for the outside defrost sensor: the lower bound at 276 stays at least 0.1℃
        /// below the upper bound read from recent_data[77].
        /// </summary>
        private void btnSetupOutsideDefrostSensorLower_Click(object sender, RoutedEventArgs e)
        {
            int nMax = controller.recent_data[77];
            string sRange = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (nMax - 1) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_lower"), txtSetupOutsideDefrostSensorLower.Text,
                "℃", 276, 10, sRange, -80.0, (nMax - 1) * 0.1);
        }

        /// <summary>
        /// The upper bound at 277 stays at least 0.1℃ above the lower bound read from
        /// recent_data[76].
        /// </summary>
        private void btnSetupOutsideDefrostSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            int nMin = controller.recent_data[76];
            string sRange = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (nMin + 1) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_upper"), txtSetupOutsideDefrostSensorUpper.Text,
                "℃", 277, 10, sRange, (nMin + 1) * 0.1,
                100.0);
        }

        /// <summary>
        /// Choosing 1 (dp_fan) makes UpdateUI show the DP fan run button and rename the door title
        /// on the next block.
        /// </summary>
        private void btnSetupDO6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("door"));
            items.Add(1, Res2Str("dp_fan"));
            SetupControllerListValue(sender, controller.recent_data[78], 278, true, items);
        }

        /// <summary>
        /// Address 279 sets the DP fan to stop (0) or run (1). Its button is visible only while DO6
        /// is assigned to the DP fan.
        /// </summary>
        private void btnSetupDPFanRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));
            SetupControllerListValue(sender, controller.recent_data[79], 279, true, items);
        }

        private void btnSetupLOCK_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("normal_control"));
            items.Add(1, Res2Str("output_off"));
            SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
        }

        /// <summary>
        /// The count of 1~9 matches the nine hour and minute slots at addresses 281..298 that
        /// UpdateUI feeds to the schedule chart.
        /// </summary>
        private void btnSetupDefrostScheduleCount_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("count"), 280, 1, Range2Str("1~9", Res2Str("count")), 1, 9);
        }

        /// <summary>
        /// Opens the schedule chart modally for this controller. While ShowDialog blocks,
        /// defrostScheduleWnd stays non-null, so every UpdateUI call refreshes the chart. Clearing
        /// the field after the dialog closes stops those refreshes.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

            // Edits made in the chart come back as a byte buffer through ChangeDefrostTime, which
            // turns them into register writes.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += 
                new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);

            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the chart's buffer: bytes 0-1 are a UInt16 in the machine's byte order, followed
        /// by one byte each for the controller id, equipment number, slot number (count), hour and
        /// minute. The buffer must hold at least 7 bytes.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one defrost slot as two register writes, the hour first and then the minute at
        /// the next address, each with the same log text. Nothing is written when no controller is
        /// attached, and any exception is logged instead of thrown.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo,
            byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort wAddr = 0;
                    // Slot n maps to address 281 + 2(n - 1), the same layout UpdateUI reads. Slot
                    // 3 writes its hour to 285 and its minute to 286. A count outside 1..9 matches
                    // no case and leaves wAddr at 0.
                    switch (count)
                    {
                        case 1:
                            wAddr = 281;
                            break;
                        case 2:
                            wAddr = 283;
                            break;
                        case 3:
                            wAddr = 285;
                            break;
                        case 4:
                            wAddr = 287;
                            break;
                        case 5: 
                            wAddr = 289;
                            break;
                        case 6:
                            wAddr = 291;
                            break;
                        case 7:
                            wAddr = 293;
                            break;
                        case 8:
                            wAddr = 295;
                            break;
                        case 9:
                            wAddr = 297;
                            break;
                    }
                    // The log text reads, in Korean, "changed the defrost time of slot n to
                    // HH:MM", with hour and minute padded to two digits. Count 3, hour 5 and
                    // minute 0 give "3회 제상시간을 05시00분으로 변경했습니다."
                    string sLog = string.Format("{0}회 제상시간을 {1:D2}시{2:D2}분으로 변경했습니다.", count, hour, minute);
                    SetValueForController(wAddr, hour, sLog);
                    SetValueForController((ushort)(wAddr + 1), minute, sLog);
                }
            }
            catch (Exception ee)
            {
                Logging.PrintLog("DV_UC1CycleSepV330::SetDefrostTimeForDWController() : " + ee.Message + "\n" + ee.StackTrace);
            }
        }

        /// <summary>
        /// Returns the view to a blank state: the animations stop, both buttons and the LEDs are
        /// set to all-clear, and the setting and live-value texts are emptied. It writes no graph
        /// points and does not touch the remote-stop blinker.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            {
                // Passing 0x00 as both the state byte and the mask turns each LED off, whatever
                // bit it would normally test.
                SetLEDForSystem(0x00, 0x00, imgOutputAirblow);
                SetLEDForSystem(0x00, 0x00, imgOutputMagnet);
                SetLEDForSystem(0x00, 0x00, imgOutputComp);
                SetLEDForSystem(0x00, 0x00, imgOutputHeater1);
                SetLEDForSystem(0x00, 0x00, imgOutputHeater2);
                SetLEDForSystem(0x00, 0x00, imgOutputDoor);
                SetLEDForSystem(0x00, 0x00, imgOutputDefrost);
                SetLEDForSystem(0x00, 0x00, imgOutputAlarm);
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
                UpdateTextBlock(txtSetupDI8, "");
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
                UpdateTextBlock(txtSetupTitleRemoteTime, "");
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
                UpdateTextBlock(txtSetupLOCK, "");
            }
        }   
    }
}
