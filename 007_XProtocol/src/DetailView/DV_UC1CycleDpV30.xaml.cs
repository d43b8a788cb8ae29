/*
 * Turns each status frame received from one controller into the text, LEDs, animations and live
 * temperature chart of its detail view, and turns clicks on that view into setup dialogs for the
 * controller's settings. UpdateUI is the central path: it decodes two-byte words from the frame,
 * formats them for display, sets the visibility of the optional sensor rows, starts or stops the
 * remote-stop blinking thread, and posts one chart sample to the dispatcher. The chart state is
 * four ObservableCollection series created in Init and bound to the plotter, which
 * UpdateRealtimeGraphCall trims and appends to on the UI thread. The flicker thread and UpdateUI
 * share the bFlicker, bthFlicker and thFlicker fields. The click handlers read the controller's
 * recent_data to pass the current value or sentinel state into the base class setup dialogs.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC1CycleDpV30.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC1CycleDpV30 : BaseDetailView
    {
        /// <summary>
        /// The four chart series, in plot order: inner temperature, defrost temperature, discharge
        /// temperature and material temperature. Init creates them and binds them to the plotter;
        /// UpdateRealtimeGraphCall trims and appends to them, so they must only be touched on the
        /// plotter's dispatcher thread.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;

        /// <summary>
        /// Builds the view without a controller or name text; the controller field stays as the
        /// base class leaves it, so the handlers that first check controller for null show an error
        /// rather than sending anything.
        /// </summary>
        public DV_UC1CycleDpV30()
            : base()
        {
            this.InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// The controller name is written and the controller stored before Init, so the chart is
        /// set up on a view that already knows its controller.
        /// </summary>
        public DV_UC1CycleDpV30(Controller ctrl, string controllerName)
            : base()
        {
            this.InitializeComponent();
            this.UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;
            this.Init();
        }

        /// <summary>
        /// Creates the four chart series and attaches one line graph per series to realtimePlotter;
        /// it must run after InitializeComponent because it uses the realtimePlotter and dateAxis
        /// elements.
        /// </summary>
        void Init()
        {
            // One color per series, used by index in the AddLineGraph calls below: index 0 goes
            // with rtgraph_col1, and so on through index 3.
            Color[] plotColors = new Color[] {
                Color.FromRgb(255,161,0),
                Color.FromRgb(75,250,6),
                Color.FromRgb(255,3,199),
                Color.FromRgb(3,15,255)
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // The order of these calls sets the legend order; each graph is two units thick and
            // reads its points from the series passed in.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), plotColors[0], 2, Res2Str("temper"));            
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), plotColors[1], 2, "제상온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), plotColors[2], 2, Res2Str("discharge_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), plotColors[3], 2, "품온온도");
            // Moves the chart legend to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a series in a DynamicDataDisplay data source that reads the same collection the
        /// update code appends to, so added or removed items are what the line graph plots.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source1 = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X comes from the sample time converted through the date axis, so points sit on that
            // axis's time scale; Y is the stored temperature in degrees.
            source1.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source1.SetYMapping(ci => ci.Rate);

            return source1;
        }

        /// <summary>
        /// Delegate type that lets RemoteVisibility re-post itself to the dispatcher with its bool
        /// argument.
        /// </summary>
        delegate void UPdateRemoteVisibility(bool bVal);
        /// <summary>
        /// Shows or hides the remote-stop text from any thread: on the UI thread it sets Visibility
        /// at once, otherwise it posts the same call with BeginInvoke and returns before the change
        /// is applied.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (this.txtRemoteStop.CheckAccess() == true)
            {
                // Hidden rather than Collapsed keeps the text's layout space, so the surrounding
                // layout does not shift while it blinks.
                if (bVal == true) this.txtRemoteStop.Visibility = Visibility.Visible;
                else this.txtRemoteStop.Visibility = Visibility.Hidden;
            }
            else
            {
                // BeginInvoke is asynchronous, so a caller on the flicker thread never blocks on
                // the UI thread; the posted call runs the CheckAccess branch again and then takes
                // the direct path.
                this.txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), new object[] { bVal });
            }
        }

        /// <summary>
        /// Next blink phase: true means the next loop pass shows the text, false means it hides it.
        /// </summary>
        bool bFlicker = false;
        /// <summary>
        /// The background thread that runs RemoteFlicker; null until the first start, and kept
        /// after it ends so UpdateUI can test IsAlive.
        /// </summary>
        Thread thFlicker = null;
        /// <summary>
        /// Loop flag read by RemoteFlicker; UpdateUI sets it to true before starting the thread and
        /// to false to make the loop end.
        /// </summary>
        bool bthFlicker = false;
        /// <summary>
        /// Blinking loop run on thFlicker: it alternates RemoteVisibility(true) and
        /// RemoteVisibility(false) until bthFlicker turns false, which it checks only between
        /// sleeps.
        /// </summary>
        public void RemoteFlicker()
        {
            while (bthFlicker == true)
            {
                if (bFlicker == true)
                {
                    RemoteVisibility(true);
                    bFlicker = false;
                    // One cycle lasts 2 seconds: 1500 ms shown, then 500 ms hidden. Starting with
                    // bFlicker true, the first pass shows the text.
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
        /// Decodes one controller frame and updates the whole view. Values are two-byte words in
        /// fixed positions, with the high byte first; a few flags are read as single bytes. Frames
        /// of length zero or null return early, and any frame shorter than the highest index read,
        /// data[148], throws IndexOutOfRangeException partway through, leaving the fields before
        /// that point updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null and empty frames are ignored and the view keeps its last state.
            if (data == null) return;
            if (data.Length == 0) return;
            // Two-byte scratch buffer reused for every word; each pair is written into it swapped
            // before it is decoded.
            byte[] buf = new byte[2];
            Int16 val_sint;
            UInt16 val_uint;
            string strVal = "";
            double currInnerTemper;
            double currDefrostTemper;
            double currDischargeTemper;
            double currMaterialTemper;
            // Collects which optional chart series get a new point: 0x01 defrost sensor, 0x02
            // discharge sensor, 0x04 material sensor. The inner temperature series is always added
            // to.
            byte bGraphShowValues = 0x00;

            // data[4] goes to buf[0] and data[3] to buf[1], so on a little-endian host
            // BitConverter reads data[3] as the high byte. Example: data[3] = 0xFF and data[4] =
            // 0x9C give 0xFF9C, which is -100 as Int16.
            buf[0] = data[4];
            buf[1] = data[3];
            val_sint = BitConverter.ToInt16(buf, 0);
            // Temperatures are sent in tenths of a degree: -100 shows as "-10.0℃" and 253 as
            // "25.3℃".
            strVal = String.Format("{0:F1}℃", val_sint * 0.1);
            UpdateTextBlock(this.txtSetupTemper, strVal);

            buf[0] = data[6];
            buf[1] = data[5];
            val_uint = BitConverter.ToUInt16(buf, 0);
            strVal = String.Format("{0:F1}℃", val_uint * 0.1);
            UpdateTextBlock(this.txtSetupCoolingTolerance, strVal);

            buf[0] = data[8];
            buf[1] = data[7];
            val_uint = BitConverter.ToUInt16(buf, 0);
            // For this and the other time or tolerance settings below, 0 shows the localized
            // "unused" text instead of a number.
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0:F1}℃", val_uint * 0.1);
            UpdateTextBlock(this.txtSetupHeatingTolerance, strVal);

            buf[0] = data[10];
            buf[1] = data[9];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupPowerReturn, strVal);

            buf[0] = data[12];
            buf[1] = data[11];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupStopWait, strVal);

            buf[0] = data[14];
            buf[1] = data[13];
            val_uint = BitConverter.ToUInt16(buf, 0);
            // Maps the word to one of three mode labels; the label text then goes into the air
            // blow type field.
            if (val_uint == 0) strVal = Res2Str("manual");
            else if (val_uint == 1) strVal = Res2Str("auto");
            else if (val_uint == 2) strVal = "교반";
            UpdateTextBlock(this.txtSetupAirBlowType, strVal);

            buf[0] = data[20];
            buf[1] = data[19];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupCoolingWait, strVal);

            buf[0] = data[24];
            buf[1] = data[23];
            // Read as signed because -1 has its own meaning here: -1 shows "LP", 0 shows unused,
            // and any other value shows as a count of seconds.
            val_sint = BitConverter.ToInt16(buf, 0);
            if (val_sint == -1) strVal = "LP";
            else if (val_sint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_sint);
            UpdateTextBlock(this.txtSetupPumpDown, strVal);

            buf[0] = data[26];
            buf[1] = data[25];
            val_uint = BitConverter.ToUInt16(buf, 0);
            // The DI5 setting fills two places: the title of the matching alarm time row, with a
            // fixed suffix appended, and the DI5 value field; DI6 and DI7 below work the same way.
            if (val_uint == 0) strVal = Res2Str("defrost");
            else if (val_uint == 1) strVal = "OP";
            UpdateTextBlock(this.txtSetupTitleDefrostOrOPTime, strVal + "경보시간");
            UpdateTextBlock(this.txtSetupDI5, strVal);

            buf[0] = data[28];
            buf[1] = data[27];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = "역상";
            else if (val_uint == 1) strVal = "과냉";
            UpdateTextBlock(this.txtSetupTitleReverseOrOverCooling, strVal + "경보시간");
            UpdateTextBlock(this.txtSetupDI6, strVal);

            buf[0] = data[30];
            buf[1] = data[29];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = "INT";
            else if (val_uint == 1) strVal = "도어";
            UpdateTextBlock(this.txtSetupTitleINTOrDoor, strVal + "경보시간");
            UpdateTextBlock(this.txtSetupDI7, strVal);

            buf[0] = data[32];
            buf[1] = data[31];
            val_sint = BitConverter.ToInt16(buf, 0);
            // -501 is the material temperature's "unused" sentinel; it is one tenth below the
            // -50.0℃ lower limit, since -501 × 0.1 = -50.1.
            if (val_sint == -501) strVal = Res2Str("unused");
            else strVal = String.Format("{0:F1}℃", val_sint * 0.1);
            UpdateTextBlock(this.txtSetupMaterialTemper, strVal);

            buf[0] = data[36];
            buf[1] = data[35];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupPreCoolingAirBlowTime, strVal);

            buf[0] = data[38];
            buf[1] = data[37];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupCompTime, strVal);

            buf[0] = data[40];
            buf[1] = data[39];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupLowPressureTime, strVal);

            buf[0] = data[42];
            buf[1] = data[41];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupCoolingAirblowTime, strVal);

            buf[0] = data[44];
            buf[1] = data[43];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupDefrostOrOPTime, strVal);

            buf[0] = data[46];
            buf[1] = data[45];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupReverseOrOverCooling, strVal);

            buf[0] = data[48];
            buf[1] = data[47];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupINTOrDoor, strVal);

            buf[0] = data[50];
            buf[1] = data[49];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupRemoteTime, strVal);

            buf[0] = data[52];
            buf[1] = data[51];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else if (val_uint == 1) strVal = Res2Str("heater");
            else if (val_uint == 2) strVal = Res2Str("natural");
            else if (val_uint == 3) strVal = "핫가스";
            UpdateTextBlock(this.txtSetupDefrostType, strVal);

            buf[0] = data[54];
            buf[1] = data[53];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("cycle");
            else if (val_uint == 1) strVal = Res2Str("temper");
            else if (val_uint == 2) strVal = "주기온도";
            else if (val_uint == 3) strVal = "콤프적산";
            else if (val_uint == 4) strVal = "입력";
            UpdateTextBlock(this.txtSetupDefrostRun, strVal);

            buf[0] = data[56];
            buf[1] = data[55];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("hours");
            else if (val_uint == 1) strVal = Res2Str("temper");
            else if (val_uint == 2) strVal = "시간온도";
            UpdateTextBlock(this.txtSetupDefrostStop, strVal);

            buf[0] = data[58];
            buf[1] = data[57];
            val_uint = BitConverter.ToUInt16(buf, 0);
            strVal = String.Format("{0}시간", val_uint);
            UpdateTextBlock(this.txtSetupDefrostCycle, strVal);

            buf[0] = data[60];
            buf[1] = data[59];
            val_uint = BitConverter.ToUInt16(buf, 0);
            strVal = String.Format("{0}분", val_uint);
            UpdateTextBlock(this.txtSetupDefrostTime, strVal);

            buf[0] = data[62];
            buf[1] = data[61];
            // The defrost sensor word sets both the label and the visibility of the defrost row;
            // only value 1 also adds the defrost temperature to the chart through bit 0x01.
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0)
            {
                strVal = Res2Str("unused");
                ShowRowDefinition(rdfDefrost, false);
            }
            else if (val_uint == 1)
            {
                strVal = Res2Str("used");
                ShowRowDefinition(rdfDefrost, true);
                bGraphShowValues |= 0x01;
            }

            UpdateTextBlock(this.txtSetupDefrostSensor, strVal);

            buf[0] = data[64];
            buf[1] = data[63];
            val_sint = BitConverter.ToInt16(buf, 0);
            strVal = String.Format("{0:F1}℃", val_sint * 0.1);
            UpdateTextBlock(this.txtSetupDefrostStartTemper, strVal);

            buf[0] = data[66];
            buf[1] = data[65];
            val_sint = BitConverter.ToInt16(buf, 0);
            strVal = String.Format("{0:F1}℃", val_sint * 0.1);
            UpdateTextBlock(this.txtSetupDefrostEndTemper, strVal);

            buf[0] = data[68];
            buf[1] = data[67];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupDefrostAfterAirblow, strVal);

            buf[0] = data[70];
            buf[1] = data[69];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupDefrostAfterCooling, strVal);

            buf[0] = data[72];
            buf[1] = data[71];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}분", val_uint);
            UpdateTextBlock(this.txtSetupDefrostAfterHiTemper, strVal);

            buf[0] = data[74];
            buf[1] = data[73];
            val_sint = BitConverter.ToInt16(buf, 0);
            strVal = String.Format("{0:F1}℃", val_sint * 0.1);
            UpdateTextBlock(this.txtSetupInteriorCal, strVal);

            buf[0] = data[76];
            buf[1] = data[75];
            val_sint = BitConverter.ToInt16(buf, 0);
            strVal = String.Format("{0:F1}℃", val_sint * 0.1);
            UpdateTextBlock(this.txtSetupDefrostCal, strVal);

            buf[0] = data[78];
            buf[1] = data[77];
            val_sint = BitConverter.ToInt16(buf, 0);
            // Alarm limits are whole degrees, not tenths, and -51 is their sentinel for unused:
            // -51 shows the unused text, -50 shows "-50℃".
            if (val_sint == -51) strVal = Res2Str("unused");
            else strVal = String.Format("{0}℃", val_sint);
            UpdateTextBlock(this.txtSetupLowTemperWarn, strVal);

            buf[0] = data[80];
            buf[1] = data[79];
            val_sint = BitConverter.ToInt16(buf, 0);
            if (val_sint == -51) strVal = Res2Str("unused");
            else strVal = String.Format("{0}℃", val_sint);
            UpdateTextBlock(this.txtSetupHiTemperWarn, strVal);

            buf[0] = data[82];
            buf[1] = data[81];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}회/H", val_uint);
            UpdateTextBlock(this.txtSetupLPInstability, strVal);

            // The four accumulated run times are shown in whole hours with no sentinel, so 0
            // displays as zero hours.
            buf[0] = data[84];
            buf[1] = data[83];
            val_uint = BitConverter.ToUInt16(buf, 0);
            strVal = String.Format("{0}시간", val_uint);
            UpdateTextBlock(this.txtPreCoolingAirblowAccumTime, strVal);

            buf[0] = data[86];
            buf[1] = data[85];
            val_uint = BitConverter.ToUInt16(buf, 0);
            strVal = String.Format("{0}시간", val_uint);
            UpdateTextBlock(this.txtCompAccumTime, strVal);

            buf[0] = data[88];
            buf[1] = data[87];
            val_uint = BitConverter.ToUInt16(buf, 0);
            strVal = String.Format("{0}시간", val_uint);
            UpdateTextBlock(this.txtDefrostAccumTime, strVal);

            buf[0] = data[90];
            buf[1] = data[89];
            val_uint = BitConverter.ToUInt16(buf, 0);
            strVal = String.Format("{0}시간", val_uint);
            UpdateTextBlock(this.txtCoolingAirblowAccumTime, strVal);

            buf[0] = data[114];
            buf[1] = data[113];
            val_sint = BitConverter.ToInt16(buf, 0);
            // The current readings are kept as doubles in degrees because they are both shown here
            // and passed to the chart at the end of the method.
            currInnerTemper = val_sint * 0.1;
            strVal = String.Format("{0:F1}℃", currInnerTemper);
            UpdateTextBlock(this.curInnerTemper, strVal);

            buf[0] = data[116];
            buf[1] = data[115];
            val_sint = BitConverter.ToInt16(buf, 0);
            currDefrostTemper = val_sint * 0.1;
            strVal = String.Format("{0:F1}℃", currDefrostTemper);
            UpdateTextBlock(this.curDefrostTemper, strVal);

            buf[0] = data[126];
            buf[1] = data[125];
            // The remote word drives the blinking thread: 0 hides the text and stops the thread, 1
            // starts it if no live thread exists.
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0)
            {
                RemoteVisibility(false);
                // Clearing bthFlicker is what ends the RemoteFlicker loop; the thread only sees it
                // when its current sleep ends.
                this.bFlicker = false;      this.bthFlicker = false;
                if (this.thFlicker != null && this.thFlicker.IsAlive == true)
                {
                    // Waits at most 500 ms for the thread to end; because the loop may sleep up to
                    // 1500 ms, the join can time out and the thread then ends on its own.
                    this.thFlicker.Join (500);
                }
            }
            else if (val_uint == 1)
            {
                // A new thread is made only when none has run yet or the last one has finished, so
                // repeated frames with value 1 do not stack threads.
                if (this.thFlicker == null || this.thFlicker.IsAlive == false)
                {
                    this.bFlicker = true;
                    this.bthFlicker = true;
                    this.thFlicker = new Thread(RemoteFlicker);
                    // Background thread so a blinking view does not keep the process alive at
                    // exit.
                    this.thFlicker.IsBackground = true;
                    this.thFlicker.Start();
                }
            }

            buf[0] = data[128];
            buf[1] = data[127];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}초", val_uint);
            UpdateTextBlock(this.txtSetupCompWait, strVal);

            buf[0] = data[130];
            buf[1] = data[129];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}분", val_uint);
            UpdateTextBlock(this.txtSetupAgitationRun, strVal);

            buf[0] = data[132];
            buf[1] = data[131];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = Res2Str("unused");
            else strVal = String.Format("{0}분", val_uint);
            UpdateTextBlock(this.txtSetupAgitationStop, strVal);

            buf[0] = data[134];
            buf[1] = data[133];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = "전체정지";
            else if (val_uint == 1) strVal = "개별정지";
            UpdateTextBlock(this.txtSetupAlarmRun, strVal);

            buf[0] = data[136];
            buf[1] = data[135];
            val_uint = BitConverter.ToUInt16(buf, 0);
            if (val_uint == 0) strVal = "32회";
            else if (val_uint == 1) strVal = "64회";
            else if (val_uint == 2) strVal = "128회";
            UpdateTextBlock(this.txtSetupSensorSensitivity, strVal);

            buf[0] = data[138];
            buf[1] = data[137];
            val_sint = BitConverter.ToInt16(buf, 0);
            strVal = String.Format("{0:F1}℃", val_sint * 0.1);
            UpdateTextBlock(this.txtSetupDischargeCal, strVal);

            buf[0] = data[140];
            buf[1] = data[139];
            val_sint = BitConverter.ToInt16(buf, 0);
            strVal = String.Format("{0:F1}℃", val_sint * 0.1);
            UpdateTextBlock(this.txtSetupMaterialCal, strVal);

            buf[0] = data[142];
            buf[1] = data[141];
            val_sint = BitConverter.ToInt16(buf, 0);
            currDischargeTemper = val_sint * 0.1;
            strVal = String.Format("{0:F1}℃", currDischargeTemper);
            UpdateTextBlock(this.curDischargeTemper, strVal);

            buf[0] = data[144];
            buf[1] = data[143];
            val_sint = BitConverter.ToInt16(buf, 0);
            currMaterialTemper = val_sint * 0.1;
            strVal = String.Format("{0:F1}℃", currMaterialTemper);
            UpdateTextBlock(this.curMaterialTemper, strVal);

            // The sensor flags here are tested as single bytes, the low byte of their word, and
            // any non-zero value counts as used.
            if (data[146] == 0)
            {
                strVal = Res2Str("unused");
                ShowRowDefinition(rdfDischarge, false);
            }
            else
            {
                strVal = Res2Str("used");
                ShowRowDefinition(rdfDischarge, true);
                bGraphShowValues |= 0x02;
            }
            UpdateTextBlock(this.txtSetupDischargeSensor, strVal);

            if (data[148] == 0)
            {
                strVal = Res2Str("unused");
                ShowRowDefinition(rdfMaterial, false);
            }
            else
            {
                strVal = Res2Str("used");
                ShowRowDefinition(rdfMaterial, true);
                bGraphShowValues |= 0x04;
            }
            UpdateTextBlock(this.txtSetupMaterialSensor, strVal);

            // data[92] holds state bits: 0x01 for the power button image and 0x02 for the forced
            // defrost image; 0x02 also picks the remaining-time text below.
            SetImagePowerButton(this.imgPower, data[92], 0x01);
            SetImageDefrostButton(this.imgForcedDefrost, data[92], 0x02);

            // data[110] holds one output bit per LED; bits 0x01 to 0x40 are used and 0x80 is not
            // read.
            SetLEDForSystem(data[110], 0x01, imgOutputPreCoolingAirblow);
            SetLEDForSystem(data[110], 0x02, imgOutputMagnet);
            SetLEDForSystem(data[110], 0x04, imgOutputComp);
            SetLEDForSystem(data[110], 0x08, imgOutputCoolingAirblow);
            SetLEDForSystem(data[110], 0x10, imgOutputDoor);
            SetLEDForSystem(data[110], 0x20, imgOutputSubHeater);
            SetLEDForSystem(data[110], 0x40, imgOutputDefrost);

            // Warnings span two bytes: all eight bits of data[94] and bits 0x01 to 0x20 of
            // data[93].
            SetLEDForWarning(data[94], 0x01, imgWarnPreCoolingAirblow);
            SetLEDForWarning(data[94], 0x02, imgWarnComp);
            SetLEDForWarning(data[94], 0x04, imgWarnLP);
            SetLEDForWarning(data[94], 0x08, imgWarnCoolingAirblow);
            SetLEDForWarning(data[94], 0x10, imgWarnOP);
            SetLEDForWarning(data[94], 0x20, imgWarnReverse);
            SetLEDForWarning(data[94], 0x40, imgWarnOverCooling);
            SetLEDForWarning(data[94], 0x80, imgWarnINT);
            SetLEDForWarning(data[93], 0x01, imgWarnDefrost);
            SetLEDForWarning(data[93], 0x02, imgWarnInnerTemper);
            SetLEDForWarning(data[93], 0x04, imgWarnDefrostTemper);
            SetLEDForWarning(data[93], 0x08, imgWarnHiTemper);
            SetLEDForWarning(data[93], 0x10, imgWarnLowTemper);
            SetLEDForWarning(data[93], 0x20, imgWarnLPInstability);

            // The defrost animation runs when any of three bits is set: the defrost output (0x40),
            // the sub-heater output (0x20) or the forced defrost state in data[92] (0x02).
            if ((data[110] & 0x40) > 0 || (data[92] & 0x02) > 0 || (data[110] & 0x20) > 0) UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);
            
            if ((data[110] & 0x02) > 0) UpdateAnimation(this.ani, "SolenoidValve", true);
            else UpdateAnimation(this.ani, "SolenoidValve", false);

            // The compressor output bit (0x04) drives the compressor and condenser animations here
            // and the pipe animation below, so all three start and stop together.
            if ((data[110] & 0x04) > 0)
            {
                UpdateAnimation(this.ani, "Compressor", true);
                UpdateAnimation(this.ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(this.ani, "Compressor", false);
                UpdateAnimation(this.ani, "Condensor", false);
            }
                
            if ((data[110] & 0x04) > 0) UpdateAnimation(this.ani, "Pipe", true);
            else UpdateAnimation(this.ani, "Pipe", false);

            if ((data[110] & 0x10) > 0) UpdateAnimation(this.ani, "Door", true);
            else UpdateAnimation(this.ani, "Door", false);

            if ((data[110] & 0x01) > 0) UpdateAnimation(this.ani, "Evaporator", true);
            else UpdateAnimation(this.ani, "Evaporator", false);

            // During forced defrost the text shows the time left to its end from data[118] and
            // data[120]; otherwise it shows the time to the next start from data[122] and
            // data[124]. Each is one byte, the low byte of its word.
            if ((data[92] & 0x02) > 0)
            {
                UpdateTextBlock(this.txtDefrostingTime, string.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {
                UpdateTextBlock(this.txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1}분 남음", data[122], data[124]));
            }

            // Runs last, after all the current temperatures are decoded and the sensor flags have
            // built bGraphShowValues.
            UpdateRealtimeGraph(currInnerTemper, currDefrostTemper, currDischargeTemper, currMaterialTemper, bGraphShowValues);
        }

        /// <summary>
        /// Delegate type used to post ShowRowDefinitionCall to a row's dispatcher.
        /// </summary>
        delegate void ShowRowDefinitionDelegate (RowDefinition rdef, bool bShow);
        /// <summary>
        /// Shows or hides a grid row from any thread, using the same CheckAccess and BeginInvoke
        /// pattern as RemoteVisibility.
        /// </summary>
        private void ShowRowDefinition(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess() == true) ShowRowDefinitionCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowRowDefinitionDelegate(ShowRowDefinitionCall), new object[] {rdef, bShow});
        }

        private void ShowRowDefinitionCall(RowDefinition rdef, bool bShow)
        {
            // A shown row is fixed at 45 units high; height 0 hides the row and everything in it
            // while keeping the row in the grid.
            if (bShow) rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Always posts through the plotter's dispatcher, even on the UI thread, so the series
        /// collections are only changed on that thread; the call returns before the sample is
        /// added.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            (realtimePlotter).Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, bShowValues });
        }

        /// <summary>
        /// Delegate type for posting the four temperatures and the series bit mask to the plotter's
        /// dispatcher.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, byte bShowValues);
        /// <summary>
        /// Trims old points and then adds one new sample. Points older than RealtimeGraphWidth
        /// minutes are dropped from each line by the age of its own points; a width of 10 drops
        /// anything older than 600 s. Exceptions are swallowed, so a
        /// failed update loses that sample and does not stop later updates.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            // One timestamp is taken for the whole sample so every series added in this call gets
            // the same X value.
            DateTime updateTime = DateTime.Now;
            try
            {
                // Each series is trimmed from its front while its oldest point is too old; this
                // works because points are only appended with later times, so index 0 is always
                // the oldest point in that series.
                foreach (ObservableCollection<RealtimeGraphItem> col in new[] { rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4 })
                {
                    while (col != null && col.Count > 0 && (DateTime.Now - col[0].Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60)) col.RemoveAt(0);
                }

                // The newest inner temperature point serves as the last sample time; if the clock
                // has not moved past it, the sample is dropped so no two points share or reverse a
                // time.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (updateTime <= item.Date)
                        return;
                }

                // The inner temperature series gets a point every call; the other three get one
                // only when their bit in bShowValues is set, so a disabled sensor leaves a gap
                // that ages out.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = updateTime, Rate = value1 });
                if ((bShowValues & 0x01) > 0) rtgraph_col2.Add(new RealtimeGraphItem() { Date = updateTime, Rate = value2 });
                if ((bShowValues & 0x02) > 0) rtgraph_col3.Add(new RealtimeGraphItem() { Date = updateTime, Rate = value3 });
                if ((bShowValues & 0x04) > 0) rtgraph_col4.Add(new RealtimeGraphItem() { Date = updateTime, Rate = value4 });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets the view to a blank state: animation stopped, buttons and LEDs given zero state,
        /// and every text field emptied. It does not touch the chart series, the row heights or the
        /// flicker thread.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops the whole animation group at once instead of one part at a time as UpdateUI
            // does.
            RunAnimation(ani, false);
            SetImagePowerButton(this.imgPower, 0, 0);
            SetImageDefrostButton(this.imgForcedDefrost, 0, 0);

            // Zero bits with mask 0 give every LED the state of an unset bit.
            SetLEDForSystem(0, 0, imgOutputPreCoolingAirblow);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputDoor);
            SetLEDForSystem(0, 0, imgOutputMagnet);
            SetLEDForSystem(0, 0, imgOutputSubHeater);
            SetLEDForSystem(0, 0, imgOutputCoolingAirblow);

            SetLEDForSystem(0, 0, imgWarnPreCoolingAirblow);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnDefrost);
            SetLEDForSystem(0, 0, imgWarnDefrostTemper);
            SetLEDForSystem(0, 0, imgWarnHiTemper);
            SetLEDForSystem(0, 0, imgWarnCoolingAirblow);
            SetLEDForSystem(0, 0, imgWarnInnerTemper);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLPInstability);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnReverse);

            // Empty text rather than a placeholder, so fields stay blank until the next frame
            // fills them.
            UpdateTextBlock (txtDefrostingTime, "");
            UpdateTextBlock (curInnerTemper, "");
            UpdateTextBlock (curDefrostTemper, "");
            UpdateTextBlock (txtSetupAgitationRun, "");
            UpdateTextBlock (txtSetupAgitationStop, "");
            UpdateTextBlock (txtSetupPreCoolingAirBlowTime, "");
            UpdateTextBlock (txtSetupAirBlowType, "");
            UpdateTextBlock (txtSetupAlarmRun, "");
            UpdateTextBlock (txtSetupCompTime, "");
            UpdateTextBlock (txtSetupCompWait, "");
            UpdateTextBlock (txtSetupCoolingTolerance, "");
            UpdateTextBlock (txtSetupCoolingWait, "");
            UpdateTextBlock (txtSetupDefrostAfterAirblow, "");
            UpdateTextBlock (txtSetupDefrostAfterCooling, "");
            UpdateTextBlock (txtSetupDefrostAfterHiTemper, "");
            UpdateTextBlock (txtSetupDefrostCal, "");
            UpdateTextBlock (txtSetupDefrostCycle, "");
            UpdateTextBlock (txtSetupDefrostEndTemper, "");
            UpdateTextBlock (txtSetupDefrostOrOPTime, "");
            UpdateTextBlock (txtSetupDefrostRun, "");
            UpdateTextBlock (txtSetupDefrostSensor, "");
            UpdateTextBlock (txtSetupDefrostStartTemper, "");
            UpdateTextBlock (txtSetupDefrostStop, "");
            UpdateTextBlock (txtSetupDefrostTime, "");
            UpdateTextBlock (txtSetupDefrostType, "");
            UpdateTextBlock (txtSetupDI5, "");
            UpdateTextBlock (txtSetupDI6, "");
            UpdateTextBlock (txtSetupDI7, "");
            UpdateTextBlock (txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupCoolingAirblowTime, ""); 
            UpdateTextBlock (txtSetupHiTemperWarn, "");
            UpdateTextBlock (txtSetupInteriorCal, "");
            UpdateTextBlock (txtSetupINTOrDoor, "");
            UpdateTextBlock(txtSetupLowPressureTime, "");
            UpdateTextBlock (txtSetupLowTemperWarn, "");
            UpdateTextBlock (txtSetupLPInstability, "");
            UpdateTextBlock (txtSetupPowerReturn, "");
            UpdateTextBlock (txtSetupPumpDown, "");
            UpdateTextBlock (txtSetupRemoteTime, "");
            UpdateTextBlock (txtSetupReverseOrOverCooling, "");
            UpdateTextBlock (txtSetupSensorSensitivity, "");
            UpdateTextBlock (txtSetupStopWait, "");
            UpdateTextBlock (txtSetupTemper, "");
            UpdateTextBlock (txtSetupTitleDefrostOrOPTime, "");
            UpdateTextBlock (txtSetupTitleINTOrDoor, "");
            UpdateTextBlock (txtSetupTitleReverseOrOverCooling, "");
}

        /// <summary>
        /// Sends the power toggle for the current controller; without a controller it shows an
        /// error box and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The current state word comes from recent_data[44]; the 1 matches the power bit 0x01
            // that UpdateUI reads from data[92].
            this.SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Same path as the power button, but with 2, matching the forced defrost bit 0x02 in
            // data[92].
            this.SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Temperature setting entered in degrees with scale 10, matching the tenths UpdateUI
            // shows; the hint text and the two limits state the same range, -50 to 150.
            this.SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 0xc8, 10, "범위:-50.0~150.0℃", -50, 150);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 0xc9, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The last argument is true when the stored value equals 0, the sentinel UpdateUI
            // shows as unused, so the dialog can show the unused choice as the current one.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 0xca, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            // The dialog starts on recent_data[5], the same setting UpdateUI reads from data[13]
            // and data[14]; this handler offers two choices, and the _1 variant below offers a
            // third with value 2.
            this.SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 0xcd, true, items);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Two special values for pump down besides the 1 to 250 second range: 0 for unused and
            // -1 for LP, matching the cases decoded in UpdateUI.
            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(-1, "LP");

            this.SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 0xd2, 1, "범위:1 ~ 250초", 1, 250, true, listValues, controller.recent_data[10]);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 0xcb, 1, "범위:1 ~ 250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopWait.Text, Res2Str("sec"), 0xcc, 1, "범위:1 ~ 250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));

            this.SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 0xcd, true, items);
        }

        private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingWait.Text, Res2Str("sec"), 0xd0, 1, "범위:1 ~ 900초", 1, 900, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
        {
            // The lower limit passed here is 0 while the hint text starts at 1; the other defrost
            // cycle handler passes the same values except an upper limit of 250.
            this.ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 0xe3, 1, "1 ~ 24시간", 0, 24);
        }

        private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompWait.Text, Res2Str("sec"), 0x106, 1, "범위:1 ~ 250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("교반운전", txtSetupAgitationRun.Text, Res2Str("minute"), 0x107, 1, "범위:1 ~ 60분", 1, 60, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("교반정지", txtSetupAgitationStop.Text, Res2Str("minute"), 0x108, 1, "범위:1 ~ 60분", 1, 60, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop_whole_system"));
            items.Add(1, Res2Str("indivisual_stop"));

            this.SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[65], 0x109, true, items);
        }

        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("defrost"));
            items.Add(1, "OP");

            this.SetupControllerListValue("DI5설정", controller.recent_data[11], 0xd3, true, items);
        }

        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("rp"));
            items.Add(1, Res2Str("supercooling"));

            this.SetupControllerListValue("DI6설정", controller.recent_data[12], 0xd4, true, items);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "INT");
            items.Add(1, Res2Str("door"));

            this.SetupControllerListValue("DI7설정", controller.recent_data[13], 0xd5, true, items);
        }

        private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            // Each alarm time handler follows the same pattern: seconds from 1 to 250 with 0 as
            // unused, and the unused state taken from its own recent_data word.
            this.SetupControllerValue_SingleMatchedValue("예냉 송풍경보시간", txtSetupPreCoolingAirBlowTime.Text, Res2Str("sec"), 0xd8, 1, "범위:1 ~ 250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("콤프 송풍경보시간", txtSetupCompTime.Text, Res2Str("sec"), 0xd9, 1, "범위:1 ~ 250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("저압 송풍경보시간", txtSetupLowPressureTime.Text, Res2Str("sec"), 0xda, 1, "범위:1 ~ 250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("냉장송풍 송풍경보시간", txtSetupCoolingAirblowTime.Text, Res2Str("sec"), 0xdb, 1, "범위:1 ~ 250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
        {
            // The dialog title is the current alarm title text with its last three characters
            // removed; a title of three characters or fewer becomes an empty string instead of
            // throwing.
            string setupTitle = this.txtSetupTitleDefrostOrOPTime.Text.ToString();
            this.SetupControllerValue_SingleMatchedValue(setupTitle.Substring (0, setupTitle.Length - 3 > 0 ? setupTitle.Length - 3 : 0 ), txtSetupDefrostOrOPTime.Text, Res2Str("sec"), 0xdc, 1, "범위:1 ~ 250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
        {
            string setupTitle = this.txtSetupTitleReverseOrOverCooling.Text.ToString();
            this.SetupControllerValue_SingleMatchedValue(setupTitle.Substring (0, setupTitle.Length - 3 > 0 ? setupTitle.Length - 3 : 0) , txtSetupReverseOrOverCooling.Text, Res2Str("sec"), 0xdd, 1, "범위:1 ~ 250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
        {
            string setupTitle = this.txtSetupTitleINTOrDoor.Text.ToString();
            this.SetupControllerValue_SingleMatchedValue(setupTitle.Substring (0, setupTitle.Length - 3 > 0 ? setupTitle.Length - 3 : 0) , txtSetupINTOrDoor.Text, Res2Str("sec"), 0xde, 1, "범위:1 ~ 250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), 0xdf, 1, "범위:1 ~ 250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));

            this.SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 0xe0, true, items);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            // The choice list depends on the DI5 text: only when it matches this literal does the
            // list include the fifth option, value 4; otherwise it offers values 0 to 3.
            if (txtSetupDI5.Text.ToString().Equals("제상"))
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, "주기온도");
                items.Add(3, Res2Str("comp_run_time"));
                items.Add(4, "입력");
                this.SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 0xe1, true, items);
            }
            else
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, "주기온도");
                items.Add(3, Res2Str("comp_run_time"));

                this.SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 0xe1, true, items);
            }
        }

        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "시간");
            items.Add(1, Res2Str("temper"));
            items.Add(2, "시간온도");

            this.SetupControllerListValue("제상정지", controller.recent_data[26], 0xe2, true, items);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Unlike btnSetupDefrostCycle_Click_1, this handler allows up to 250 while its hint
            // text says 24.
            this.ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 0xe3, 1, "1 ~ 24시간", 0, 250);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 0xe4, 1, "1 ~ 60분", 0, 60);
        }

        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            this.SetupControllerListValue("제상센서", controller.recent_data[29], 0xe5, true, items);
        }

        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            // Defrost start and end temperatures use scale 10 and the same -50 to 150 range as the
            // set temperature.
            this.ParameterSetupControllerValue("제상시작온도", txtSetupDefrostStartTemper.Text, "℃", 0xe6, 10, "-50.0 ~ 150.0℃", -50, 150);
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("제상마감온도", txtSetupDefrostEndTemper.Text, "℃", 0xe7, 10, "-50.0 ~ 150.0℃", -50, 150);
        }

        private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostAfterAirblow.Text, Res2Str("sec"), 0xe8, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostAfterCooling.Text, Res2Str("sec"), 0xe9, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("제상후 고온경보지연", txtSetupDefrostAfterHiTemper.Text, Res2Str("minute"), 0xea, 1, "범위:1~240분", 1, 240, true, 0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets are limited to ±9.9℃ at scale 10, so the controller receives
            // tenths, as UpdateUI shows them.
            this.ParameterSetupControllerValue("실내보정", txtSetupInteriorCal.Text, "℃", 0xeb, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("제상보정", txtSetupDefrostCal.Text, "℃", 0xec, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "32회");
            items.Add(1, "64회");
            items.Add(2, "128회");

            this.SetupControllerListValue("센서감도", controller.recent_data[66], 0x10a, true, items);
        }

        private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            // Alarm limits use scale 1 and the sentinel -51, one below the lower limit, matching
            // the whole-degree decoding in UpdateUI.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperWarn.Text, "℃", 0xed, 1, "범위:-50 ~ 150℃", -50, 150, true, -51, Res2Str("unused"), controller.recent_data[37] == -51);
        }

        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarn.Text, "℃", 0xee, 1, "범위:-50 ~ 150℃", -50, 150, true, -51, Res2Str("unused"), controller.recent_data[38] == -51);
        }

        private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("LP불안정횟수", txtSetupLPInstability.Text, "회/H", 0xef, 1, "범위:1 ~ 20회", 1, 20, true, 0, Res2Str("unused"), controller.recent_data[39] == 0);
        }

        private void btnSetupMaterialTemper_Click(object sender, RoutedEventArgs e)
        {
            // The material temperature uses scale 10 with -501 as its sentinel, the value UpdateUI
            // shows as unused.
            this.SetupControllerValue_SingleMatchedValue("품온설정", txtSetupMaterialTemper.Text, "℃", 0xd6, 10, "범위:-50.0~150.0℃", -50, 150, false, -501, Res2Str("unused"), controller.recent_data[14] == -501);
        }

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // The discharge and material sensor switches are two-item lists; turning one on makes
            // UpdateUI show its row and add its chart series from the next frame.
            this.SetupControllerListValue("토출센서", controller.recent_data[71], 0x10f, true, items);
        }

        private void btnSetupMaterialSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            this.SetupControllerListValue("품온센서", controller.recent_data[72], 0x110, true, items);
        }

        private void btnSetupDischargeCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("토출보정", txtSetupDischargeCal.Text, "℃", 0x10b, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupMaterialCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("품온보정", txtSetupMaterialCal.Text, "℃", 0x10c, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
    }
}
