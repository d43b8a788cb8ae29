/*
 * Shows the live state of one device controller and lets the user edit its settings. UpdateUI
 * receives a raw byte block and reads fixed register addresses through Util.CalAddress. It turns
 * them into text, LED images, animation states, a flickering remote-stop label run by a background
 * thread, and a rolling temperature graph. The Setup click handlers take current values from
 * controller.recent_data and hand them to base-class edit dialogs that target the same addresses.
 * While the defrost schedule window is open, UpdateUI feeds it and ChangeDefrostTime writes its
 * edits back. InitializeUI puts texts, buttons and LEDs back to an empty state.
 */
namespace XProtocol.DetailView
{
    using System;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using Common;
    using Microsoft.Research.DynamicDataDisplay;
    using Microsoft.Research.DynamicDataDisplay.DataSources;
    using SetupWindows;
    using XControls;

    public partial class DV_UC1CycleSepV330 : BaseDetailView
    {
        /// <summary>
        /// Phase toggle read by RemoteFlicker. True means the next step shows the remote-stop text
        /// and sleeps 1500 ms; false means it hides the text and sleeps 500 ms. Both the flicker
        /// thread and UpdateUI write it, with no locking.
        /// </summary>
        bool bFlicker = false;
        /// <summary>
        /// Background thread running RemoteFlicker. It stays null until address 261 first reads 1.
        /// After that UpdateUI replaces it with a new thread only when the old one is no longer
        /// alive.
        /// </summary>
        Thread thFlicker = null;
        /// <summary>
        /// Loop condition for RemoteFlicker. UpdateUI sets it true just before starting the thread
        /// and false when address 261 reads 0, so the loop ends after the sleep it is currently in.
        /// </summary>
        bool bthFlicker = false;
        /// <summary>
        /// Signature used to re-post RemoteVisibility onto txtRemoteStop's dispatcher when it is
        /// called from a non-UI thread such as the flicker thread.
        /// </summary>
        private delegate void UPdateRemoteVisibility(bool bVal);

        /// <summary>
        /// Signature used to post one temperature sample to UpdateRealtimeGraphCall on the
        /// plotter's dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// Time-ordered samples behind the single plotted line. They are appended and trimmed only
        /// inside UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Builds the view without assigning controller. The setup handlers dereference
        /// controller.recent_data without a null check, so they need the constructor that takes a
        /// controller.
        /// </summary>
        public DV_UC1CycleSepV330()
            : base()
        {
            InitializeComponent();

            // Init must run after InitializeComponent, because it uses realtimePlotter and
            // dateAxis, which only exist once the markup has been loaded.
            Init();
        }

        /// <summary>
        /// Binds the view to one controller and shows its name in txtDetailController. The
        /// controller is stored before Init runs, and every later recent_data read in this class
        /// goes through it.
        /// </summary>
        public DV_UC1CycleSepV330(Controller ctrl, string controllerName)
            : base()
        {
            InitializeComponent();

            UpdateTextBlock(this.txtDetailController, controllerName);
            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Registers one line graph on realtimePlotter, fed by a new empty rtgraph_col1. It is
        /// drawn in the single color from clrs at thickness 2 and labelled with the localized
        /// "temper" text. The legend is placed on the right. Called once per constructor; calling
        /// it again would add a second line.
        /// </summary>
        private void Init()
        {
            // The array holds one color and only clrs[0] is read.
            Color[] clrs = { Color.FromRgb((byte)0xFF, (byte)0xA1, (byte)0x00) };

            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // The collection passed here is the one UpdateRealtimeGraphCall later appends to, so
            // those samples are what this line draws.
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col1), clrs[0], 2, Res2Str("temper"));

            this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the sample collection in an EnumerableDataSource that maps each item's Date to the
        /// x axis and its Rate to the y axis. No copy is taken, so the plot reads whatever the
        /// collection holds.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X values go through dateAxis.ConvertToDouble, so the points use the same numeric
            // date scale as the plotter's date axis.
            source.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            // Y is the stored Rate as is; UpdateUI has already scaled it to degrees (raw 235
            // becomes 23.5).
            source.SetYMapping(ci => ci.Rate);

            return source;
        }

        /// <summary>
        /// Shows or hides txtRemoteStop from any thread. On the UI thread it sets Visibility
        /// directly. Otherwise it re-queues itself with the same argument through BeginInvoke and
        /// returns at once, so the change happens later and asynchronously.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess())
            {
                // Hidden rather than Collapsed keeps the label's layout space, so the flicker does
                // not shift neighbouring controls.
                if (bVal)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                // BeginInvoke does not wait, so the flicker thread's sleeps time the blink
                // independently of when the UI thread applies each change.
                this.txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
            }

        }

        /// <summary>
        /// Body of the flicker thread. It alternates visible for 1500 ms and hidden for 500 ms, a
        /// 2000 ms cycle, until bthFlicker turns false. Because it starts with bFlicker true, the
        /// first step shows the label.
        /// </summary>
        public void RemoteFlicker()
        {
            while (bthFlicker)
            {
                if (bFlicker)
                {
                    RemoteVisibility(true);
                    bFlicker = false;
                    // The sleep sits inside the loop, so clearing bthFlicker can take up to 1500
                    // ms to end the thread.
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
        /// Decodes one register block into the whole view. Null or empty input leaves the view
        /// unchanged. Otherwise each address is read through Util.CalAddress and shown as text,
        /// LED, button image or animation. Address 261 starts or stops the flicker thread. An open
        /// schedule window gets the current time and slots. The inner temperature from address 255
        /// is posted to the graph last.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] temper = new byte[2];

            short tmpShortValue = 0;
            ushort unTmpValue = 0;
            ushort unTmpOperationValue = 0;
            int unTmpPositionOfAddress2 = 0;
            string tmpStrValue = string.Empty;
            double dbRecentCurValue = 0;
            // Keeps the defrost time from address 228 in its own variable, because the schedule
            // window update at the end passes it as every slot's duration.
            ushort unCommonAlarmTime = 0;

            // Signed 16-bit value in tenths: raw 235 shows 23.5℃ and raw -50 shows -5.0℃, using
            // the F1 format.
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(this.txtSetupTemper, string.Format("{0:F1}℃", tmpShortValue * 0.1));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            UpdateTextBlock(this.txtSetupCoolingTolerance, string.Format("{0:F1}℃", unTmpValue * 0.1));
            // Zero is a sentinel that shows the localized "unused" text instead of 0.0℃. Most
            // timer addresses below follow the same zero-means-unused rule.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupHeatingTolerance, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHeatingTolerance, string.Format("{0:F1}℃", unTmpValue * 0.1));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupPowerReturn, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupPowerReturn, string.Format("{0}초", unTmpValue));
            // Air blow type: 0, 1 and 2 map to localized manual, auto and mixing texts; any other
            // value shows the literal "unknown".
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupStopWait, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupStopWait, string.Format("{0}초", unTmpValue));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupAirBlowType, Res2Str("manual"));
            else if (unTmpValue == 1) UpdateTextBlock(this.txtSetupAirBlowType, Res2Str("auto"));
            else if (unTmpValue == 2) UpdateTextBlock(this.txtSetupAirBlowType, Res2Str("mixing"));
            else UpdateTextBlock(this.txtSetupAirBlowType, "unknown");
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupCoolingWait, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupCoolingWait, string.Format("{0}초", unTmpValue));
            // Read as signed so that -1 (raw 0xFFFF) can select the literal "LP". Zero means
            // unused, and any other value is shown as a whole number with a unit suffix.
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            if (tmpShortValue == -1) UpdateTextBlock(this.txtSetupPumpDown, "LP");
            else if (tmpShortValue == 0) UpdateTextBlock(this.txtSetupPumpDown, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupPumpDown, string.Format("{0}초", tmpShortValue));
            // Address 211 picks one label that is written to three places: the alarm-time title,
            // the DI5 setup text and the CP DI5 title. Changing the mapping here changes all three
            // together. Values above 1 show "Unknown".
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
            if (unTmpValue == 0) tmpStrValue = Res2Str("defrost"); // "제상";
            else if (unTmpValue == 1) tmpStrValue = "OP";
            else tmpStrValue = "Unknown";
            UpdateTextBlock(this.txtSetupTitleDefrostOrOPTime, tmpStrValue);
            UpdateTextBlock(this.txtSetupDI5, tmpStrValue);
            UpdateTextBlock(this.txtCPDI5Title, tmpStrValue);
            // Same three-target pattern for address 212, with fixed literal texts for 0 and 1.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            if (unTmpValue == 0) tmpStrValue = "역상";
            else if (unTmpValue == 1) tmpStrValue = "과냉";
            else tmpStrValue = "Unknown";
            UpdateTextBlock(this.txtSetupTitleReverseOrOverCooling, tmpStrValue);
            UpdateTextBlock(this.txtSetupDI6, tmpStrValue);
            UpdateTextBlock(this.txtCPDI6Title, tmpStrValue);
            // Same pattern for address 213, with three known values (0, 1 and 2).
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (unTmpValue == 0) tmpStrValue = "INT";
            else if (unTmpValue == 1) tmpStrValue = "도어";
            else if (unTmpValue == 2) tmpStrValue = Res2Str("dp_fan"); // "DP전";
            else tmpStrValue = "Unknown";
            UpdateTextBlock(this.txtSetupTitleINTOrDoor, tmpStrValue);
            UpdateTextBlock(this.txtSetupDI7, tmpStrValue);
            UpdateTextBlock(this.txtCPDI7Title, tmpStrValue);

            // Each bit of the byte at position + 1 of address 215 selects "N.C." when set and
            // "N.O." when clear for one input. For example, flags 0x05 make Airblow and LP "N.C."
            // and the other six "N.O.".
            unTmpPositionOfAddress2 = Util.CalAddress.mGetConverterAddressPos(215);
            UpdateTextBlock(this.txtCPAirblow, (data[unTmpPositionOfAddress2 + 1] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(this.txtCPComp, (data[unTmpPositionOfAddress2 + 1] & 0x02) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(this.txtCPLP, (data[unTmpPositionOfAddress2 + 1] & 0x04) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(this.txtCPHP, (data[unTmpPositionOfAddress2 + 1] & 0x08) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(this.txtCPDI5, (data[unTmpPositionOfAddress2 + 1] & 0x10) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(this.txtCPDI6, (data[unTmpPositionOfAddress2 + 1] & 0x20) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(this.txtCPDI7, (data[unTmpPositionOfAddress2 + 1] & 0x40) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(this.txtCPRemote, (data[unTmpPositionOfAddress2 + 1] & 0x80) > 0 ? "N.C." : "N.O.");

            // Addresses 216 to 223 are alarm times with the zero-means-unused rule. Other values
            // are shown as whole numbers with a unit suffix.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupAirBlowTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupAirBlowTime, string.Format("{0}초", unTmpValue));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupCompTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupCompTime, string.Format("{0}초", unTmpValue));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupLowPressureTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupLowPressureTime, string.Format("{0}초", unTmpValue));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupHiPressureTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHiPressureTime, string.Format("{0}초", unTmpValue));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupDefrostOrOPTime, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupDefrostOrOPTime, string.Format("{0}초", unTmpValue));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupReverseOrOverCooling, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupReverseOrOverCooling, string.Format("{0}초", unTmpValue));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupINTOrDoor, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupINTOrDoor, string.Format("{0}초", unTmpValue));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (unTmpValue == 0) UpdateTextBlock(txtSetupRemoteTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupRemoteTime, string.Format("{0}초", unTmpValue));
            // Defrost type: 0 shows unused and 1 to 3 show heater, natural and hotgas. Any other
            // value shows the literal "unknown".
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupDefrostType, Res2Str("unused"));
            else if (unTmpValue == 1) UpdateTextBlock(this.txtSetupDefrostType, Res2Str("heater"));
            else if (unTmpValue == 2) UpdateTextBlock(this.txtSetupDefrostType, Res2Str("natural"));
            else if (unTmpValue == 3) UpdateTextBlock(this.txtSetupDefrostType, Res2Str("hotgas"));
            else UpdateTextBlock(this.txtSetupDefrostType, "unknown");
            // Defrost start mode with seven known values, 0 to 6. Value 4 ("input") is also
            // checked by btnSetupDI5_Click, which then offers only the defrost choice for DI5.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("cycle"));
            else if (unTmpValue == 1) UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("temper"));
            else if (unTmpValue == 2) UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("cycle_temp"));
            else if (unTmpValue == 3) UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("comp_run_time"));
            else if (unTmpValue == 4) UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("input"));
            else if (unTmpValue == 5) UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("time"));
            else if (unTmpValue == 6) UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("time_temp"));
            else UpdateTextBlock(this.txtSetupDefrostRun, "unknown");
            // Defrost stop mode: 0 to 2 are known; anything else shows "unknown".
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupDefrostStop, Res2Str("time"));
            else if (unTmpValue == 1) UpdateTextBlock(this.txtSetupDefrostStop, Res2Str("temper"));
            else if (unTmpValue == 2) UpdateTextBlock(this.txtSetupDefrostStop, Res2Str("time_temp"));
            else UpdateTextBlock(this.txtSetupDefrostStop, "unknown");
            // Defrost cycle in hours, shown as the raw number with no unused case.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(this.txtSetupDefrostCycle, string.Format("{0}{1}", unTmpValue, Res2Str("hours")));
            // Read into unCommonAlarmTime rather than the shared temporary, so the value is still
            // available when the schedule window is updated further down.
            unCommonAlarmTime = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(this.txtSetupDefrostTime, string.Format("{0}{1}", unCommonAlarmTime, Res2Str("minute")));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            // Only the value 1 shows the defrost-temperature row and the "used" text. Every other
            // value, including unexpected ones, hides the row.
            if (unTmpValue == 1)
            {
                ValuesVisibilityControl_CurValuesPanel(true);
                UpdateTextBlock(this.txtSetupDefrostSensor, Res2Str("used"));
            }
            else
            {
                ValuesVisibilityControl_CurValuesPanel(false);
                UpdateTextBlock(this.txtSetupDefrostSensor, Res2Str("unused"));
            }
            // Defrost start and end temperatures are signed tenths, like the set temperature.
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            UpdateTextBlock(this.txtSetupDefrostStartTemper, string.Format("{0:F1}℃", tmpShortValue * 0.1));
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(this.txtSetupDefrostEndTemper, string.Format("{0:F1}℃", tmpShortValue * 0.1));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupDefrostAfterAirblow, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupDefrostAfterAirblow, string.Format("{0}초", unTmpValue));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupDefrostAfterCooling, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupDefrostAfterCooling, string.Format("{0}초", unTmpValue));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            UpdateTextBlock(this.txtSetupDefrostAfterHiTemper, string.Format("{0}{1}", unTmpValue, Res2Str("minute")));
            // Calibration offsets are read through mGetConverterAddrToSByteIgnoreHighBit and
            // scaled by 0.1, so a raw -5 shows -0.5℃.
            sbyte tmpSByteVal = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 235);
            UpdateTextBlock(this.txtSetupInteriorCal, string.Format("{0:F1}℃", tmpSByteVal * 0.1));
            tmpSByteVal = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 236);
            UpdateTextBlock(this.txtSetupDefrostCal, string.Format("{0:F1}℃", tmpSByteVal * 0.1));
            // -51 is the "unused" sentinel, one below the -50 minimum the warning setup dialogs
            // accept. Other values are shown as whole degrees with no 0.1 scaling.
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            if (tmpShortValue == -51) UpdateTextBlock(this.txtSetupLowTemperWarn, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupLowTemperWarn, string.Format("{0}℃", tmpShortValue));
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            if (tmpShortValue == -51) UpdateTextBlock(this.txtSetupHiTemperWarn, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHiTemperWarn, string.Format("{0}℃", tmpShortValue));
            // Zero means unused; otherwise the count is shown with a fixed per-hour suffix.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupLPInstability, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupLPInstability, string.Format("{0}회/H", unTmpValue));
            // Accumulated running hours for addresses 240 to 242, shown without an unused case.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            UpdateTextBlock(this.txtAirblowAccumTime, string.Format("{0}{1}", unTmpValue, Res2Str("hours")));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            UpdateTextBlock(this.txtCompAccumTime, string.Format("{0}{1}", unTmpValue, Res2Str("hours")));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(this.txtDefrostAccumTime, string.Format("{0}{1}", unTmpValue, Res2Str("hours")));

            //CP 244
            unTmpPositionOfAddress2 = Util.CalAddress.mGetConverterAddressPos(244);
            // The low flag byte of address 244 drives both buttons: mask 1 for power and mask 2
            // for forced defrost. The click handlers pass the same masks when writing back.
            SetImagePowerButton(this.imgPower, data[unTmpPositionOfAddress2 + 1], 1);
            SetImageDefrostButton(this.imgForcedDefrost, data[unTmpPositionOfAddress2 + 1], 2);

            //CP 245
            unTmpPositionOfAddress2 = Util.CalAddress.mGetConverterAddressPos(245);
            // Warnings span both bytes of address 245. Position + 1 carries eight flags, and
            // position + 0 carries seven (0x01 to 0x40).
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 1], 0x01, imgWarnAirblow);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 1], 0x02, imgWarnComp);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 1], 0x04, imgWarnLP);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 1], 0x08, imgWarnHP);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 1], 0x10, imgWarnOP);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 1], 0x20, imgWarnReverse);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 1], 0x40, imgWarnOverCooling);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 1], 0x80, imgWarnINT);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 0], 0x01, imgWarnDefrost);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 0], 0x02, imgWarnInnerTemper);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 0], 0x04, imgWarnDefrostTemper);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 0], 0x08, imgWarnHiTemper);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 0], 0x10, imgWarnLowTemper);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 0], 0x20, imgWarnLPInstability);
            SetLEDForWarning(data[unTmpPositionOfAddress2 + 0], 0x40, imgWarnDP);

            // The inner temperature is kept in dbRecentCurValue so the same scaled value feeds
            // both the text and the realtime graph at the end.
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            dbRecentCurValue = tmpShortValue * 0.1;
            UpdateTextBlock(curInnerTemper, string.Format("{0:F1}℃", dbRecentCurValue));
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", tmpShortValue * 0.1));

            // Address 261 controls the remote-stop flicker. 0 hides the label and stops the
            // thread, 1 starts the thread if none is running, and any other value leaves the
            // current state alone.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (unTmpValue == 0)
            {
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                // Join waits at most 500 ms on the calling thread. The flicker thread may be
                // inside its 1500 ms sleep, so it can still be alive afterwards. A 1 that arrives
                // before it exits starts nothing until a later update finds it gone.
                if (thFlicker != null && thFlicker.IsAlive)
                {
                    thFlicker.Join(500);
                }
            }
            else if (unTmpValue == 1)
            {
                // Starting only when no live thread exists prevents two flicker loops from
                // fighting over txtRemoteStop on repeated updates with the value 1.
                if (thFlicker == null || thFlicker.IsAlive == false)
                {
                    bFlicker = true;
                    bthFlicker = true;
                    // bFlicker and bthFlicker are set before Start, so the new thread sees its
                    // loop enabled and shows the label first.
                    thFlicker = new Thread(RemoteFlicker);
                    thFlicker.IsBackground = true; // 이걸해줘야 Main에서 X누르면 같이 종료된다.
                    thFlicker.Start();
                }
            }

            // Addresses 262 to 264 follow the zero-means-unused rule. The two agitation values use
            // a localized minute suffix.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (unTmpValue == 0) UpdateTextBlock(txtSetupCompWait, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompWait, string.Format("{0}초", unTmpValue));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (unTmpValue == 0) UpdateTextBlock(txtSetupAgitationRun, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAgitationRun, string.Format("{0}{1}", unTmpValue, Res2Str("minute")));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (unTmpValue == 0) UpdateTextBlock(txtSetupAgitationStop, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAgitationStop, string.Format("{0}{1}", unTmpValue, Res2Str("minute")));
            // Alarm action: 0 and 1 map to localized whole-system and individual stop texts.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            if (unTmpValue == 0) UpdateTextBlock(txtSetupAlarmRun, Res2Str("stop_whole_system"));
            else if (unTmpValue == 1) UpdateTextBlock(txtSetupAlarmRun, Res2Str("indivisual_stop"));
            else UpdateTextBlock(txtSetupAlarmRun, "unknown");
            // Sensor sensitivity is an index rather than a count: 0, 1 and 2 show the fixed counts
            // 32, 64 and 128.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupSensorSensitivity, "32회");
            else if (unTmpValue == 1) UpdateTextBlock(this.txtSetupSensorSensitivity, "64회");
            else if (unTmpValue == 2) UpdateTextBlock(this.txtSetupSensorSensitivity, "128회");
            else UpdateTextBlock(this.txtSetupSensorSensitivity, "unknown");

            // Output flags from the byte at position + 1 of address 253 drive the eight system
            // LEDs, one bit each from 0x01 to 0x80.
            unTmpPositionOfAddress2 = Util.CalAddress.mGetConverterAddressPos(253);
            SetLEDForSystem(data[unTmpPositionOfAddress2 + 1], 0x01, imgOutputAirblow);
            SetLEDForSystem(data[unTmpPositionOfAddress2 + 1], 0x02, imgOutputMagnet);
            SetLEDForSystem(data[unTmpPositionOfAddress2 + 1], 0x04, imgOutputComp);
            SetLEDForSystem(data[unTmpPositionOfAddress2 + 1], 0x08, imgOutputHeater1);
            SetLEDForSystem(data[unTmpPositionOfAddress2 + 1], 0x10, imgOutputHeater2);
            SetLEDForSystem(data[unTmpPositionOfAddress2 + 1], 0x20, imgOutputDoor);
            SetLEDForSystem(data[unTmpPositionOfAddress2 + 1], 0x40, imgOutputDefrost);
            SetLEDForSystem(data[unTmpPositionOfAddress2 + 1], 0x80, imgOutputAlarm);

            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            unTmpOperationValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            // The defrost animation runs when either the 0x40 bit of the address 253 word or the
            // 0x02 bit of the address 244 word is set. So a forced defrost animates even before
            // the output bit turns on.
            if ((unTmpValue & 0x40) > 0 || (unTmpOperationValue & 0x02) > 0)
            {
                UpdateAnimation(ani, "Defrost", true);
            }
            else
            {
                UpdateAnimation(ani, "Defrost", false);
            }

            // The animation parts reuse the address 253 flag byte behind the output LEDs. 0x02
            // drives the valve, 0x04 drives the compressor, condensor and pipe, 0x20 the door, and
            // 0x01 the evaporator.
            unTmpPositionOfAddress2 = Util.CalAddress.mGetConverterAddressPos(253);
            if ((data[unTmpPositionOfAddress2 + 1] & 0x02) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[unTmpPositionOfAddress2 + 1] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            if ((data[unTmpPositionOfAddress2 + 1] & 0x04) > 0) UpdateAnimation(ani, "Pipe", true);
            else UpdateAnimation(ani, "Pipe", false);

            if ((data[unTmpPositionOfAddress2 + 1] & 0x20) > 0) UpdateAnimation(ani, "Door", true);
            else UpdateAnimation(ani, "Door", false);

            if ((data[unTmpPositionOfAddress2 + 1] & 0x01) > 0) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false);

            unTmpPositionOfAddress2 = Util.CalAddress.mGetConverterAddressPos(244);
            // The same forced-defrost bit (0x02 of address 244) picks the countdown text. When
            // set, it shows time left until defrost ends, from the raw bytes at offsets 118 and
            // 120. Otherwise it shows time until defrost starts, from offsets 122 and 124. These
            // are indexed directly, not through address conversion.
            if ((data[unTmpPositionOfAddress2 + 1] & 0x02) > 0)
            {
                UpdateTextBlock(this.txtDefrostingTime, string.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {
                UpdateTextBlock(this.txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1}분 남음", data[122], data[124]));
            }

            // Accumulated hours for the two heaters, addresses 267 and 268.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            UpdateTextBlock(this.txtHeater1AccumTime, string.Format("{0}{1}", unTmpValue, Res2Str("hours")));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            UpdateTextBlock(this.txtHeater2AccumTime, string.Format("{0}{1}", unTmpValue, Res2Str("hours")));
            // Zero means unused; otherwise the number is shown with a localized step suffix.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (unTmpValue == 0) tmpStrValue = Res2Str("unused");
            else tmpStrValue = string.Format("{0}{1}", unTmpValue, Res2Str("step"));
            UpdateTextBlock(this.txtSetupHeatingStep, tmpStrValue);
            // Heating shift mode: 0 and 1 map to localized texts, and any other value shows
            // "unknown".
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            if (unTmpValue == 0) tmpStrValue = Res2Str("sequencial_switching");
            else if (unTmpValue == 1) tmpStrValue = Res2Str("integral_shift");
            else tmpStrValue = "unknown";
            UpdateTextBlock(this.txtSetupHeatingShift, tmpStrValue);
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            // Heating delay follows the zero-means-unused rule.
            if (unTmpValue == 0) UpdateTextBlock(this.txtSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHeatingDelay, string.Format("{0}초", unTmpValue));
            // For addresses 272 and 273, any value above zero from
            // mGetConverterAddrToUInt16IgnoreHighBit counts as "used"; only zero shows "unused".
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            if (unTmpValue > 0) UpdateTextBlock(this.txtSetupOutsideControlSensor, Res2Str("used"));
            else UpdateTextBlock(this.txtSetupOutsideControlSensor, Res2Str("unused"));
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (unTmpValue > 0) UpdateTextBlock(this.txtSetupOutsideDefrostSensor, Res2Str("used"));
            else UpdateTextBlock(this.txtSetupOutsideDefrostSensor, Res2Str("unused"));
            // Outside sensor bounds at addresses 274 to 277 are signed tenths. Their cached raw
            // values also set the allowed ranges in the matching setup handlers and in
            // btnSetupTemper_Click.
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            UpdateTextBlock(this.txtSetupOutsideControlSensorLower, string.Format("{0:F1}℃", tmpShortValue * 0.1));
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            UpdateTextBlock(this.txtSetupOutsideControlSensorUpper, string.Format("{0:F1}℃", tmpShortValue * 0.1));
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            UpdateTextBlock(this.txtSetupOutsideDefrostSensorLower, string.Format("{0:F1}℃", tmpShortValue * 0.1));
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            UpdateTextBlock(this.txtSetupOutsideDefrostSensorUpper, string.Format("{0:F1}℃", tmpShortValue * 0.1));
            // Address 278 labels both the DO6 setup text and the door title. Only value 1 reveals
            // the DP fan run button; 0 and unknown values hide it.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (unTmpValue == 0) tmpStrValue = Res2Str("door");
            else if (unTmpValue == 1) tmpStrValue = Res2Str("dp_fan");
            else tmpStrValue = "unknown";
            UpdateTextBlock(this.txtSetupDO6, tmpStrValue);
            UpdateTextBlock(this.txtTitledoor, tmpStrValue);
            if (unTmpValue == 1)
                ShowControl(this.btnSetupDPFanRun, true);
            else
                ShowControl(this.btnSetupDPFanRun, false);
            // DP fan run state: 0 and 1 map to localized stop and run texts.
            unTmpValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (unTmpValue == 0) tmpStrValue = Res2Str("stop");
            else if (unTmpValue == 1) tmpStrValue = Res2Str("run");
            else tmpStrValue = "unknown";
            UpdateTextBlock(this.txtSetupDPFanRun, tmpStrValue);
            // The schedule count is shown as the raw signed number with a localized count suffix.
            tmpShortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 280);
            UpdateTextBlock(this.txtSetupDefrostScheduleCount, string.Format("{0}{1}", tmpShortValue, Res2Str("count")));
            // defrostScheduleWnd is non-null only while the modal schedule window from
            // imgSetupDefrostSchedule_MouseUp is open. While it is, every update pushes the
            // current time from the low bytes of addresses 246 and 247, plus nine slots. Slot n
            // takes its hour from address 281 + 2(n - 1) and its minute from the next address.
            if (defrostScheduleWnd != null)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 246), Util.CalAddress.mGetConverterAddrToLowByte(data, 247));
                // The double cast keeps only the low 8 bits of the defrost time. 45 stays 45, but
                // 300 becomes 44, because 300 & 0xFF = 44.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, Util.CalAddress.mGetConverterAddrToLowByte(data, 281), Util.CalAddress.mGetConverterAddrToLowByte(data, 282), (UInt16)(Byte)unCommonAlarmTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, Util.CalAddress.mGetConverterAddrToLowByte(data, 283), Util.CalAddress.mGetConverterAddrToLowByte(data, 284), (UInt16)(Byte)unCommonAlarmTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, Util.CalAddress.mGetConverterAddrToLowByte(data, 285), Util.CalAddress.mGetConverterAddrToLowByte(data, 286), (UInt16)(Byte)unCommonAlarmTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, Util.CalAddress.mGetConverterAddrToLowByte(data, 287), Util.CalAddress.mGetConverterAddrToLowByte(data, 288), (UInt16)(Byte)unCommonAlarmTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, Util.CalAddress.mGetConverterAddrToLowByte(data, 289), Util.CalAddress.mGetConverterAddrToLowByte(data, 290), (UInt16)(Byte)unCommonAlarmTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, Util.CalAddress.mGetConverterAddrToLowByte(data, 291), Util.CalAddress.mGetConverterAddrToLowByte(data, 292), (UInt16)(Byte)unCommonAlarmTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, Util.CalAddress.mGetConverterAddrToLowByte(data, 293), Util.CalAddress.mGetConverterAddrToLowByte(data, 294), (UInt16)(Byte)unCommonAlarmTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, Util.CalAddress.mGetConverterAddrToLowByte(data, 295), Util.CalAddress.mGetConverterAddrToLowByte(data, 296), (UInt16)(Byte)unCommonAlarmTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, Util.CalAddress.mGetConverterAddrToLowByte(data, 297), Util.CalAddress.mGetConverterAddrToLowByte(data, 298), (UInt16)(Byte)unCommonAlarmTime);
            }

            // Posted last so the graph sample matches the inner temperature shown in this same
            // update.
            UpdateRealtimeGraph(dbRecentCurValue);
        }

        /// <summary>
        /// Set only for the lifetime of the modal schedule dialog. UpdateUI checks it for null to
        /// decide whether to refresh the chart.
        /// </summary>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// 에너지 현재수치 패널의 제상온도 표시해야하는지 체크
        /// </summary>
        /// <param name="bShowDefrostTemper"></param>
        private void ValuesVisibilityControl_CurValuesPanel(bool bShowDefrostTemper)
        {
            // Posts the row change to rdefKeyValue2's dispatcher, so UpdateUI can call this from
            // any thread. The height change happens later, asynchronously.
            rdefKeyValue2.Dispatcher.BeginInvoke(new DefrostTemperInCurValuesPanelDelegate(ShowDefrostTemperInCurValuesPanel), bShowDefrostTemper);
        }
        /// <summary>
        /// Signature for posting ShowDefrostTemperInCurValuesPanel with a single show/hide flag.
        /// </summary>
        private delegate void DefrostTemperInCurValuesPanelDelegate(bool bShowDefrostTemper);
        /// <summary>
        /// // 에너지 현재수치 패널의 제상온도 표시여부 결정 실행
        /// </summary>
        /// <param name="bShowMaterialTemper"></param>
        private void ShowDefrostTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
            // A height of 0 hides the row by collapsing it while its content stays in the tree; 45
            // is the fixed visible height.
            if (bShowMaterialTemper)
                this.rdefKeyValue2.Height = new GridLength(45);
            else
                this.rdefKeyValue2.Height = new GridLength(0);
        }

        /// <summary>
        /// Queues one sample for the graph on the plotter's dispatcher and returns before the
        /// sample is stored. All access to rtgraph_col1 therefore happens on that dispatcher.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        /// <summary>
        /// UpdateRealtimeGraph delegate로 호출 UI 갱신
        /// </summary>
        /// <param name="value1"></param>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // One timestamp is taken up front and used for both the duplicate check and the stored
            // sample, so they agree.
            DateTime now = DateTime.Now;

            try
            {
                // Removes samples from the head while they are older than RealtimeGraphWidth
                // minutes; for example, a width of 10 keeps 600 s. The loop stops at the first
                // recent head, which relies on the items being in time order.
                while (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem head = this.rtgraph_col1[0];
                    if ((DateTime.Now - head.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        this.rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // A sample whose time is not later than the last stored one is dropped. This
                // happens when two posts share a clock tick or the clock moves back, and it keeps
                // the x values strictly increasing.
                if (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastValue = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (now <= lastValue.Date) return;
                }

                this.rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
            }
            catch (Exception ex)
            {
                // Any exception is logged with its message and stack trace and then swallowed, so
                // the graph simply misses that sample.
                Util.Logging.PrintLog("DV_UC1CycleSepV330::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }    
        }

        /// <summary>
        /// Toggles power through the base class. When no controller is attached it shows a
        /// localized error box and writes nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes address 244, the cached value at index 44, and bit mask 1. Like the other
            // handlers here, it indexes recent_data by address minus 200. The mask matches the one
            // UpdateUI uses to draw imgPower.
            this.SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Forced-defrost counterpart of imgPower_MouseUp. It uses the same address 244 and cached
        /// index 44, but mask 2.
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
        /// Opens the set-temperature editor for address 200 with scale 10, matching its one-decimal
        /// display. When the outside control sensor (cached address 272) is in use, the limits come
        /// from cached addresses 274 and 275. For example, raw values -300 and 400 give a range of
        /// -30.0 to 40.0℃. Otherwise the fixed range is -50.0 to 150.0℃.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[72] > 0)
            {
                int highLimit = controller.recent_data[74];
                int lowLimit = controller.recent_data[75];
                string msgRange = string.Format("{0} : {1:F1}~{2:F1}℃",
                    Res2Str("range"),
                    highLimit * 0.1,
                    lowLimit * 0.1);
                // The first scaled value is passed as the minimum and the second as the maximum,
                // in the same order they appear in the range text.
                this.SetupControllerValue(Res2Str("set_temp"),
                    this.txtSetupTemper.Text,
                    "℃",
                    200,
                    10,
                    msgRange,
                    highLimit * 0.1,
                    lowLimit * 0.1);
            }
            else
            {
                this.SetupControllerValue(Res2Str("set_temp"),
                    this.txtSetupTemper.Text,
                    "℃",
                    200,
                    10,
                    "-50.0~150.0℃",
                    -50.0,
                    150.0);
            }
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Cooling tolerance has no unused sentinel, so the plain editor is used with scale 10
            // and 0.1 to 9.9℃.
            this.SetupControllerValue(Res2Str("cooling_dev"),
                this.txtSetupCoolingTolerance.Text,
                "℃",
                201,
                10,
                "0.1~9.9℃",
                0.1,
                9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The matched-value editor also gets a flag, the sentinel 0 with its "unused" label,
            // and whether the cached value at index 2 currently equals that sentinel. This handler
            // passes false as the flag, where the other matched-value handlers here pass true.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"),
                this.txtSetupHeatingTolerance.Text,
                "℃",
                202,
                10,
                "범위:0.1~9.9℃",
                0.1,
                9.9,
                false,
                0,
                Res2Str("unused"),
                (controller.recent_data[2] == 0));
        }

        /// <summary>
        /// Offers only manual and auto for address 205. btnSetupAirBlowType_Click_1 targets the
        /// same address and also offers mixing.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("manual"));
            valItems.Add(1, Res2Str("auto"));

            this.SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, valItems);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump down has two special values, 0 for unused and -1 for LP, so it uses the
            // multi-matched editor with both. The cached value at index 10 tells the editor which
            // one, if any, is current.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("unused"));
            valItems.Add(-1, "LP");

            this.SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"),
                this.txtSetupPumpDown.Text, Res2Str("sec"), 210, 1, "1~250초", 1, 250,
                true, valItems,
                controller.recent_data[10]);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Power recovery delay: 1 to 250, with 0 as the unused sentinel; the cached index 3
            // says whether it is currently unused.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"),
                this.txtSetupPowerReturn.Text, Res2Str("sec"), 203, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"),
                (controller.recent_data[3] == 0)
                );
        }

        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay for address 204, using the same matched-value pattern with cached index
            // 4.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"),
                this.txtSetupStopWait.Text, Res2Str("sec"), 204, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"),
                (controller.recent_data[4] == 0)
                );
        }

        private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
        {
            // Three-choice version of the air blow type picker, covering all values UpdateUI can
            // name for address 205.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("manual"));
            valItems.Add(1, Res2Str("auto"));
            valItems.Add(2, Res2Str("mixing"));

            this.SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, valItems);
        }

        private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay allows up to 900, a wider range than most timers here.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"),
                this.txtSetupCoolingWait.Text, Res2Str("sec"), 208, 1, "범위:1~900초", 1, 900,
                true, 0, Res2Str("unused"),
                (controller.recent_data[8] == 0)
                );
        }

        private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
        {
            // Edits address 227, the same defrost cycle as btnSetupDefrostCycle_Click, but passes
            // 0 as the minimum.
            this.ParameterSetupControllerValue(Res2Str("defrost_cycle"),
                this.txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 0, 24);
        }

        private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
        {
            // Compressor delay for address 262, cached at index 62.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"),
                this.txtSetupCompWait.Text, Res2Str("sec"), 262, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"),
                (controller.recent_data[62] == 0)
                );
        }

        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            // The agitation editors use a literal title string instead of a resource key. Their
            // range is 1 to 60 in minutes.
            this.SetupControllerValue_SingleMatchedValue("교반운전",
                this.txtSetupAgitationRun.Text, Res2Str("minute"), 263, 1, "범위:1~60분", 1, 60,
                true, 0, Res2Str("unused"),
                (controller.recent_data[63] == 0)
                );
        }

        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("교반정지",
                this.txtSetupAgitationStop.Text, Res2Str("minute"), 264, 1, "범위:1~60분", 1, 60,
                true, 0, Res2Str("unused"),
                (controller.recent_data[64] == 0)
                );
        }

        private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
        {
            // Alarm action picker for address 265. The list matches the two values UpdateUI names
            // for it.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("stop_whole_system"));
            valItems.Add(1, Res2Str("indivisual_stop"));

            this.SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[65], 265, true, valItems);
        }

        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems valItems;
            // When the cached defrost start mode (address 225) is 4, DI5 is offered only the
            // defrost choice. btnSetupDefrostRun_Click applies the reverse rule, so the two
            // settings cannot leave "input" mode paired with a non-defrost DI5.
            if (controller.recent_data[25] == 4)
            {
                valItems = new ListValueItems();
                valItems.Add(0, Res2Str("defrost"));
                this.SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, valItems);
            }
            else
            {
                valItems = new ListValueItems();
                valItems.Add(0, Res2Str("defrost"));
                valItems.Add(1, "OP");
                this.SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, valItems);
            }
        }

        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            // DI6 picker with two localized choices for address 212.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("rp"));
            valItems.Add(1, Res2Str("supercooling"));

            this.SetupControllerListValue("DI6설정", controller.recent_data[12], 212, true, valItems);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            // DI7 picker with the three values UpdateUI names for address 213.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, "INT");
            valItems.Add(1, Res2Str("door"));
            valItems.Add(2, Res2Str("dp_fan"));

            this.SetupControllerListValue("DI7설정", controller.recent_data[13], 213, true, valItems);
        }

        private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            // Alarm time for address 216, cached at index 16, with a literal title.
            this.SetupControllerValue_SingleMatchedValue("송풍경보시간",
                this.txtSetupAirBlowTime.Text, Res2Str("sec"), 216, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"),
                (controller.recent_data[16] == 0)
                );
        }

        private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("콤프경보시간",
                this.txtSetupCompTime.Text, Res2Str("sec"), 217, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"),
                (controller.recent_data[17] == 0)
                );
        }

        private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
        {
            // The low-pressure alarm time allows up to 600, unlike the 250 limit of the
            // neighbouring alarm times.
            this.SetupControllerValue_SingleMatchedValue("저압경보시간",
                this.txtSetupLowPressureTime.Text, Res2Str("sec"), 218, 1, "범위:1~600초", 1, 600,
                true, 0, Res2Str("unused"),
                (controller.recent_data[18] == 0)
                );
        }

        private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("고압경보시간",
                this.txtSetupHiPressureTime.Text, Res2Str("sec"), 219, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"),
                (controller.recent_data[19] == 0)
                );
        }

        private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
        {
            // The dialog title depends on the cached DI5 mode (index 11), because this alarm time
            // means different things per mode. A mode other than 0 or 1 leaves the title empty,
            // and a warning box is shown instead of opening an editor.
            int tmpVal = controller.recent_data[11];
            string tmpStr = string.Empty;

            if (tmpVal == 0) tmpStr = "제상 경보 시간";
            else if (tmpVal == 1) tmpStr = "OP 경보 시간";
            if(tmpStr.Length > 0)
                this.SetupControllerValue_SingleMatchedValue(tmpStr,
                    this.txtSetupDefrostOrOPTime.Text, Res2Str("sec"), 220, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"),
                (controller.recent_data[20] == 0)
                );
            else
                MessageBox.Show("DI5 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
        {
            // Same title selection as btnSetupDefrostOrOPTime_Click, driven by the cached DI6 mode
            // (index 12) for address 221.
            int tmpVal = controller.recent_data[12];
            string tmpStr = string.Empty;

            if (tmpVal == 0) tmpStr = "역상 경보 시간";
            else if (tmpVal == 1) tmpStr = "과냉 경보 시간";
            if (tmpStr.Length > 0)
                this.SetupControllerValue_SingleMatchedValue(tmpStr,
                    this.txtSetupReverseOrOverCooling.Text, Res2Str("sec"), 221, 1, "범위:1~250초", 1, 250,
                    true, 0, Res2Str("unused"),
                    (controller.recent_data[21] == 0)
                    );
            else
                MessageBox.Show("DI6 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
        {
            // Same title selection, driven by the cached DI7 mode (index 13) for address 222. DI7
            // value 2 is not matched here, so it leads to the warning.
            int tmpVal = controller.recent_data[13];
            string tmpStr = string.Empty;

            if (tmpVal == 0) tmpStr = "INT 경보 시간";
            else if (tmpVal == 1) tmpStr = "도어 경보 시간";
            if (tmpStr.Length > 0)
                this.SetupControllerValue_SingleMatchedValue(tmpStr,
                    this.txtSetupINTOrDoor.Text, Res2Str("sec"), 222, 1, "범위:1~250초", 1, 250,
                    true, 0, Res2Str("unused"),
                    (controller.recent_data[22] == 0)
                    );
            else
                MessageBox.Show("DI7 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            // Remote alarm time for address 223, cached at index 23.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"),
                this.txtSetupRemoteTime.Text, Res2Str("sec"), 223, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"),
                (controller.recent_data[23] == 0)
                );
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // Defrost type picker with the four values UpdateUI names for address 224.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("unused"));
            valItems.Add(1, Res2Str("heater"));
            valItems.Add(2, Res2Str("natural"));
            valItems.Add(3, Res2Str("hotgas"));

            this.SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 224, true, valItems);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            // The cached DI5 mode decides the offered defrost start modes. With DI5 at 0 all seven
            // are offered. Otherwise 4 ("input") is left out, and the remaining keys keep their
            // numeric values (5 and 6 are not renumbered).
            int tmpVal = controller.recent_data[11];
            ListValueItems valItems;

            if (tmpVal == 0)
            {
                valItems = new ListValueItems();
                valItems.Add(0, Res2Str("cycle"));
                valItems.Add(1, Res2Str("temper"));
                valItems.Add(2, Res2Str("cycle_temp"));
                valItems.Add(3, Res2Str("comp_run_time"));
                valItems.Add(4, Res2Str("input"));
                valItems.Add(5, Res2Str("time"));
                valItems.Add(6, Res2Str("time_temp"));

                this.SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, valItems);
            }
            else
            {
                valItems = new ListValueItems();
                valItems.Add(0, Res2Str("cycle"));
                valItems.Add(1, Res2Str("temper"));
                valItems.Add(2, Res2Str("cycle_temp"));
                valItems.Add(3, Res2Str("comp_run_time"));
                valItems.Add(5, Res2Str("time"));
                valItems.Add(6, Res2Str("time_temp"));

                this.SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, valItems);
            }
        }

        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            // Defrost stop picker. This overload takes the sender instead of a title string.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("time"));
            valItems.Add(1, Res2Str("temper"));
            valItems.Add(2, Res2Str("time_temp"));

            this.SetupControllerListValue(sender, controller.recent_data[26], 226, true, valItems);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle for address 227, 1 to 24 hours, through the parameter editor.
            this.ParameterSetupControllerValue(Res2Str("defrost_cycle"),
                this.txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost time for address 228. This is the same value UpdateUI reuses as the duration
            // for every schedule slot.
            this.ParameterSetupControllerValue(Res2Str("defrost_time"),
                this.txtSetupDefrostTime.Text, Res2Str("minute"), 228, 1, "1~60분", 1, 60);
        }

        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            // Defrost sensor on or off for address 229. Choosing 1 makes UpdateUI show the
            // defrost-temperature row.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("unused"));
            valItems.Add(1, Res2Str("used"));

            this.SetupControllerListValue(sender, controller.recent_data[29], 229, true, valItems);
        }

        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 matches the one-decimal display of address 230; the range is -50 to 150℃.
            this.ParameterSetupControllerValue(sender, "℃", 230, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 231, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"),
                this.txtSetupDefrostAfterAirblow.Text, Res2Str("sec"), 232, 1, "범위:1~360초", 1, 360,
                true, 0, Res2Str("unused"),
                (controller.recent_data[32] == 0)
                );
        }

        private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"),
                this.txtSetupDefrostAfterCooling.Text, Res2Str("sec"), 233, 1, "범위:1~360초", 1, 360,
                true, 0, Res2Str("unused"),
                (controller.recent_data[33] == 0)
                );
        }

        private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // Minutes from 1 to 240 for address 234, with no unused sentinel.
            this.ParameterSetupControllerValue(sender, Res2Str("minute"), 234, 1, "1~240분", 1, 240);
        }

        private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets use scale 10 and the range -9.9 to 9.9℃, matching the tenths
            // display of addresses 235 and 236.
            this.ParameterSetupControllerValue(sender, "℃", 235, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 236, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            // The keys are indices 0 to 2, as UpdateUI decodes them, while the shown texts are the
            // counts 32, 64 and 128.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, string.Format("32{0}", Res2Str("count")));
            valItems.Add(1, string.Format("64{0}", Res2Str("count")));
            valItems.Add(2, string.Format("128{0}", Res2Str("count")));

            this.SetupControllerListValue(sender, controller.recent_data[66], 266, true, valItems);
        }

        private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            // The sentinel -51 matches the value UpdateUI shows as unused. It lies just outside
            // the accepted -50 to 150 range, so it cannot be entered as a normal value.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"),
                this.txtSetupLowTemperWarn.Text, "℃", 237, 1, "범위:-50~150℃", -50, 150,
                true, -51, Res2Str("unused"),
                (controller.recent_data[37] == -51)
                );
        }

        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper")
                , this.txtSetupHiTemperWarn.Text, "℃", 238, 1, "범위:-50~150℃", -50, 150,
                true, -51, Res2Str("unused"),
                (controller.recent_data[38] == -51)
                );
        }

        private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
        {
            // Per-hour count from 1 to 20, with 0 as unused. This overload takes the sender
            // instead of a title.
            this.SetupControllerValue_SingleMatchedValue(sender, "회/H", 239, 1, "범위:1~20회/H", 1, 20,
                true, 0, Res2Str("unused"),
                (controller.recent_data[39] == 0)
                );
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // Heating steps are limited to 1 or 2; the range text is built from localized range
            // and step resources.
            string msgRange = string.Format("{0} : 1~2{1}", Res2Str("range"), Res2Str("step"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("heating_step"),
                this.txtSetupHeatingStep.Text, Res2Str("step"), 269, 1, msgRange, 1, 2,
                true, 0, Res2Str("unused"),
                (controller.recent_data[69] == 0)
                );
        }

        private void btnSetupHeatingShift_Click(object sender, RoutedEventArgs e)
        {
            // Heating shift picker for address 270, with the two values UpdateUI names.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("sequencial_switching"));
            valItems.Add(1, Res2Str("integral_shift"));

            this.SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[70], 270, true, valItems);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Heating delay allows up to 255, with 0 as unused, and uses cached index 71.
            string msgRange = string.Format("{0} : 1~255{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 271, 1, msgRange, 1, 255,
                true, 0, Res2Str("unused"),
                (controller.recent_data[71] == 0)
                );
        }

        private void btnSetupOutsideControlSensor_Click(object sender, RoutedEventArgs e)
        {
            // Turns the outside control sensor on or off. This setting also decides which
            // temperature range btnSetupTemper_Click offers.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("unused"));
            valItems.Add(1, Res2Str("used"));

            this.SetupControllerListValue(Res2Str("outside_control_sensor"), controller.recent_data[72], 272, true, valItems);
        }

        private void btnSetupOutsideControlSensorLower_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound's maximum is one raw step below the cached upper bound (address
            // 275). For example, a raw 50 gives a maximum of 4.9℃, which keeps the lower bound
            // strictly below the upper bound.
            int highLimit = controller.recent_data[75];
            string msgRange = string.Format("{0} : -80.0~{1:F1}℃",
                Res2Str("range"),
                (highLimit - 1) * 0.1);

            this.ParameterSetupControllerValue(Res2Str("outside_control_sensor_lower"),
                this.txtSetupOutsideControlSensorLower.Text, "℃", 274, 10, msgRange, -80, (highLimit - 1) * 0.1);
        }

        private void btnSetupOutsideControlSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            // The upper bound's minimum is one raw step above the cached lower bound (address
            // 274). For example, a raw 20 gives a minimum of 2.1℃, and the maximum is fixed at
            // 100℃.
            int lowLimit = controller.recent_data[74];
            string msgRange = string.Format("{0} : {1:F1}~100.0℃",
                Res2Str("range"),
                (lowLimit + 1) * 0.1);

            this.ParameterSetupControllerValue(Res2Str("outside_control_sensor_upper"),
                this.txtSetupOutsideControlSensorUpper.Text, "℃", 275, 10, msgRange, (lowLimit + 1) * 0.1, 100);
        }

        private void btnSetupOutsideDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            // Turns the outside defrost sensor on or off for address 273.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("unused"));
            valItems.Add(1, Res2Str("used"));

            this.SetupControllerListValue(Res2Str("outside_defrost_sensor"), controller.recent_data[73], 273, true, valItems);
        }

        private void btnSetupOutsideDefrostSensorLower_Click(object sender, RoutedEventArgs e)
        {
            // Same one-step rule as the control sensor, using the cached defrost upper bound at
            // index 77.
            int highLimit = controller.recent_data[77];
            string msgRange = string.Format("{0} : -80.0~{1:F1}℃",
                Res2Str("range"),
                (highLimit - 1) * 0.1);

            this.ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_lower"),
                this.txtSetupOutsideDefrostSensorLower.Text, "℃", 276, 10, msgRange, -80, (highLimit - 1) * 0.1);
        }

        private void btnSetupOutsideDefrostSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            // Same one-step rule, using the cached defrost lower bound at index 76.
            int lowLimit = controller.recent_data[76];
            string msgRange = string.Format("{0} : {1:F1}~100.0℃",
                Res2Str("range"),
                (lowLimit + 1) * 0.1);

            this.ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_upper"),
                this.txtSetupOutsideDefrostSensorUpper.Text, "℃", 277, 10, msgRange, (lowLimit + 1) * 0.1, 100);
        }

        private void btnSetupDO6_Click(object sender, RoutedEventArgs e)
        {
            // DO6 picker. Choosing 1 makes UpdateUI reveal the DP fan run button.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("door"));
            valItems.Add(1, Res2Str("dp_fan"));

            this.SetupControllerListValue(sender, controller.recent_data[78], 278, true, valItems);
        }

        private void btnSetupDPFanRun_Click(object sender, RoutedEventArgs e)
        {
            // DP fan run picker for address 279. Its button is only visible while DO6 is set to 1.
            ListValueItems valItems = new ListValueItems();

            valItems.Add(0, Res2Str("stop"));
            valItems.Add(1, Res2Str("run"));

            this.SetupControllerListValue(sender, controller.recent_data[79], 279, true, valItems);
        }

        private void btnSetupDefrostScheduleCount_Click(object sender, RoutedEventArgs e)
        {
            // Schedule count from 1 to 9. This matches the nine slot pairs UpdateUI pushes and
            // SetDefrostTimeForDWController accepts.
            this.ParameterSetupControllerValue(sender,
                Res2Str("count"), 280, 1, Range2Str("1~9", Res2Str("count")), 1, 9);
        }

        /// <summary>
        /// Opens the defrost schedule as a modal dialog tied to this controller. While it is open,
        /// UpdateUI keeps its chart current through defrostScheduleWnd, and edits come back through
        /// ChangeDefrostTime.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            this.defrostScheduleWnd.scheduleChart.eqpNo = 0;
            this.defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            this.defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            this.defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            this.defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // The chart calls ChangeDefrostTime with a packed byte buffer whenever a slot is
            // changed.
            this.defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(this.ChangeDefrostTime);
            // ShowDialog blocks here until the window closes.
            this.defrostScheduleWnd.ShowDialog();
            // Clearing the field afterwards stops UpdateUI from touching the closed window.
            this.defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the schedule chart's buffer. Bytes 0 and 1 hold the converter id, then one byte
        /// each for controller id, eqpNo, slot count, hour and minute, so at least 7 bytes are
        /// needed.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // BitConverter reads in the machine's byte order.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one schedule slot, hour then minute, to the controller. Nothing is written when
        /// no controller is attached. Any exception is logged and swallowed.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort startAddr = 0;
                    string enString = string.Empty;
                    // Slot n maps to address 281 + 2(n - 1) for the hour and the next address for
                    // the minute; for example, slot 4 uses 287 and 288. A count outside 1 to 9
                    // leaves startAddr at 0.
                    switch (count)
                    {
                        case 1: startAddr = 281; break;
                        case 2: startAddr = 283; break;
                        case 3: startAddr = 285; break;
                        case 4: startAddr = 287; break;
                        case 5: startAddr = 289; break;
                        case 6: startAddr = 291; break;
                        case 7: startAddr = 293; break;
                        case 8: startAddr = 295; break;
                        case 9: startAddr = 297; break;
                    }

                    // One message is built for the slot and passed with both writes; D2 pads the
                    // time, so 7 and 5 appear as 07 and 05.
                    enString = string.Format("{0}회 제상시간을 {1:D2}시{2:D2}분으로 변경했습니다.", count, hour, minute);
                    // The hour goes to startAddr and the minute to the next address, the same
                    // pairing UpdateUI reads back for the chart.
                    SetValueForController(startAddr, hour, enString);
                    SetValueForController((ushort)(startAddr + 1), minute, enString);
                }
            }
            catch (System.Exception ex)
            {
                Util.Logging.PrintLog("DV_UC1CycleSepV330::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the view to an empty state. It stops the animation, draws the power and defrost
        /// buttons from zero flags, resets the LEDs and clears the text fields that UpdateUI fills.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            // Zero flags with a zero mask select the off image for every output LED.
            SetLEDForSystem(0, 0, imgOutputAirblow);
            SetLEDForSystem(0, 0, imgOutputMagnet);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputDoor);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputAlarm);

            // The warning LEDs are reset through SetLEDForSystem with zero flags, as the output
            // LEDs are.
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

            // The countdown and current temperatures are cleared separately from the setup texts
            // listed below.
            UpdateTextBlock(this.txtDefrostingTime, "");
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
            UpdateTextBlock(this.txtSetupHeatingStep, "");
            UpdateTextBlock(this.txtSetupHeatingShift, "");
            UpdateTextBlock(this.txtSetupHeatingDelay, "");
            UpdateTextBlock(this.txtSetupOutsideControlSensor, "");
            UpdateTextBlock(this.txtSetupOutsideDefrostSensor, "");
            UpdateTextBlock(this.txtSetupOutsideControlSensorLower, "");
            UpdateTextBlock(this.txtSetupOutsideControlSensorUpper, "");
            UpdateTextBlock(this.txtSetupOutsideDefrostSensorLower, "");
            UpdateTextBlock(this.txtSetupOutsideDefrostSensorUpper, "");
            UpdateTextBlock(this.txtSetupDefrostScheduleCount, "");
        }        
    }
}
