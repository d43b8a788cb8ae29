/*
 * Renders one controller's status frame in a WPF detail view and turns button clicks into setup
 * requests for that controller. UpdateUI takes a raw byte array and decodes big-endian 16-bit
 * words into the setup text blocks. It also drives output and warning LEDs and equipment
 * animations from bit masks, starts or stops a background thread that blinks the remote-stop text,
 * and feeds the interior temperature into a rolling realtime graph. Work that may run off the UI
 * thread is routed through the owning element's Dispatcher before it touches elements. Click
 * handlers read current raw values from controller.recent_data and pass addresses, scales, limits
 * and 'unused' sentinels to the base class setup helpers.
 */
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC1CycleSepV30.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC1CycleSepV30 : BaseDetailView
    {
        /// <summary>
        /// Signature that lets RemoteVisibility queue a call to itself on the dispatcher.
        /// </summary>
        private delegate void UPdateRemoteVisibility(bool bVal);
        /// <summary>
        /// Shows or hides txtRemoteStop from any thread. When the caller owns the element's
        /// dispatcher, it sets Visible or Hidden directly. Otherwise it queues a call to itself
        /// with the same argument through BeginInvoke and returns without waiting. Hidden keeps the
        /// element's layout space, so blinking does not shift neighbouring elements.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess())
                if (bVal)
                    txtRemoteStop.Visibility = Visibility.Visible;
                else
                    txtRemoteStop.Visibility = Visibility.Hidden;
            else
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
        }
        /// <summary>
        /// Phase toggle for RemoteFlicker: true means the next step shows the text, false means it
        /// hides it.
        /// </summary>
        bool bFlicker = false;
        /// <summary>
        /// Blinker thread running RemoteFlicker. UpdateUI creates a new one only when this is null
        /// or no longer alive, so repeated 'on' frames do not start a second blinker.
        /// </summary>
        Thread thFlicker = null;
        /// <summary>
        /// Loop condition for RemoteFlicker. UpdateUI sets it before starting the thread and clears
        /// it to end the loop.
        /// </summary>
        bool bthFlicker = false;
        /// <summary>
        /// Runs on thFlicker and alternates the remote-stop text between shown for 1500 ms and
        /// hidden for 500 ms, a two-second cycle, until bthFlicker is cleared. Each visibility
        /// change goes through RemoteVisibility, which marshals it to the UI thread. The flag is
        /// checked only between sleeps, so the loop can keep running for up to 1.5 s after it is
        /// cleared.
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
        /// Builds the view with no controller or name assigned. Init still creates the graph
        /// series, so UpdateUI can be used on this instance.
        /// </summary>
        public DV_UC1CycleSepV30()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows controllerName in the header and keeps ctrl as controller, which the click
        /// handlers read recent_data from. Init runs after InitializeComponent because it needs
        /// realtimePlotter and dateAxis to exist.
        /// </summary>
        public DV_UC1CycleSepV30(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            this.UpdateTextBlock(this.txtDetailController, controllerName);
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// Creates the graph's only series: an orange line of width 2, labelled with the 'temper'
        /// resource string. It is bound to rtgraph_col1, so points appended later by
        /// UpdateRealtimeGraphCall appear on the plot. The legend is aligned to the right.
        /// </summary>
        private void Init()
        {
            System.Windows.Media.Color[] _color = { System.Windows.Media.Color.FromRgb(255, 161, 0) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), _color[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }
        /// <summary>
        /// Wraps a collection in a data source whose X is the item's Date converted through
        /// dateAxis and whose Y is Rate. Both axes therefore come from the same RealtimeGraphItem.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> rateSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            rateSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            rateSource.SetYMapping(ci => ci.Rate);
            return rateSource;
        }
        /// <summary>
        /// Interior temperature points, oldest first. They are only changed in
        /// UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Decodes one status frame. Null or empty input is ignored, but any other frame is read at
        /// fixed offsets up to index 136 with no length check. Setup register n is a big-endian
        /// word with its high byte at data[2n+3] and its low byte at data[2n+4]. For example,
        /// register 5 uses data[13] and data[14], and register 44's low byte is data[92]. Bytes 92
        /// to 94 and 110 are bit fields. Bytes 118 to 124 are single-byte counts.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // The two bytes are swapped into bTmp because BitConverter reads in host order. On a
            // little-endian host, data[3]=0x00 and data[4]=0xFA give 250, shown as 25℃ after the
            // 0.1 scale. data[3]=0xFF and data[4]=0x38 read as Int16 give -200, shown as -20℃.
            byte[] bTmp = new byte[2];
            bTmp[0] = data[4];
            bTmp[1] = data[3];
            short iTmp = BitConverter.ToInt16(bTmp, 0);
            // Unsigned reader for fields that cannot be negative; signed fields reuse iTmp.
            ushort usTmp = 0;
            double dTmp = (double)iTmp * 0.1;
            String sTmp = dTmp.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupTemper, sTmp);
            bTmp[0] = data[6];
            bTmp[1] = data[5];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            dTmp = (double)usTmp * 0.1;
            sTmp = dTmp.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupCoolingTolerance, sTmp);
            bTmp[0] = data[8];
            bTmp[1] = data[7];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            dTmp = (double)usTmp * 0.1;
            // Zero is this field's 'unused' sentinel. It is tested on the raw word, so the scaled
            // number is never shown for it.
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = dTmp.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupHeatingTolerance, sTmp);
            bTmp[0] = data[10];
            bTmp[1] = data[9];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            // Time fields from here on mostly share one rule: a raw 0 shows the 'unused' text, and
            // any other value is shown as whole seconds with no scaling.
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupPowerReturn, sTmp);
            bTmp[0] = data[12];
            bTmp[1] = data[11];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupStopWait, sTmp);
            bTmp[0] = data[14];
            bTmp[1] = data[13];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            // Enumerated field: raw 0, 1 and 2 each select a label instead of a number.
            if (usTmp == 0)
                sTmp = Res2Str("manual");
            else if (usTmp == 1)
                sTmp = Res2Str("auto");
            else if (usTmp == 2)
                sTmp = "교반";
            this.UpdateTextBlock(this.txtSetupAirBlowType, sTmp);
            bTmp[0] = data[20];
            bTmp[1] = data[19];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupCoolingWait, sTmp);
            bTmp[0] = data[24];
            bTmp[1] = data[23];
            // Pump-down is read as signed so that -1, the word 0xFFFF, selects the LP label. 0
            // means unused, and positive values are seconds.
            iTmp = BitConverter.ToInt16(bTmp, 0);
            if (iTmp == -1)
                sTmp = "LP";
            else if (iTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = iTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupPumpDown, sTmp);
            bTmp[0] = data[26];
            bTmp[1] = data[25];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            // The DI5 mode chooses one label that is used twice: as the DI5 value, and with a
            // fixed suffix appended as the title of the related alarm-time row.
            // btnSetupDefrostOrOPTime_Click trims that title to label its dialog.
            if (usTmp == 0)
                sTmp = Res2Str("defrost");
            else if (usTmp == 1)
                sTmp = "OP";
            this.UpdateTextBlock(this.txtSetupTitleDefrostOrOPTime, sTmp + "경보시간");
            this.UpdateTextBlock(this.txtSetupDI5, sTmp);
            bTmp[0] = data[28];
            bTmp[1] = data[27];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            // Same pattern for DI6: the chosen label feeds both the DI6 value and the title of its
            // alarm-time row.
            if (usTmp == 0)
                sTmp = "역상";
            else if (usTmp == 1)
                sTmp = "과냉";
            this.UpdateTextBlock(this.txtSetupTitleReverseOrOverCooling, sTmp + "경보시간");
            this.UpdateTextBlock(this.txtSetupDI6, sTmp);
            bTmp[0] = data[30];
            bTmp[1] = data[29];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            // Same pattern for DI7 and its alarm-time row title.
            if (usTmp == 0)
                sTmp = "INT";
            else if (usTmp == 1)
                sTmp = "도어";
            this.UpdateTextBlock(this.txtSetupTitleINTOrDoor, sTmp + "경보시간");
            this.UpdateTextBlock(this.txtSetupDI7, sTmp);
            // Registers 16 to 23 follow, read from data[35] to data[50]. Each is unsigned seconds
            // with 0 as 'unused'.
            bTmp[0] = data[36];
            bTmp[1] = data[35];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupAirBlowTime, sTmp);
            bTmp[0] = data[38];
            bTmp[1] = data[37];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupCompTime, sTmp);
            bTmp[0] = data[40];
            bTmp[1] = data[39];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupLowPressureTime, sTmp);
            bTmp[0] = data[42];
            bTmp[1] = data[41];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupHiPressureTime, sTmp);
            bTmp[0] = data[44];
            bTmp[1] = data[43];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupDefrostOrOPTime, sTmp);
            bTmp[0] = data[46];
            bTmp[1] = data[45];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupReverseOrOverCooling, sTmp);
            bTmp[0] = data[48];
            bTmp[1] = data[47];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupINTOrDoor, sTmp);
            bTmp[0] = data[50];
            bTmp[1] = data[49];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupRemoteTime, sTmp);
            bTmp[0] = data[52];
            bTmp[1] = data[51];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            // Defrost type: raw 0 to 3 select four labels, the same four values
            // btnSetupDefrostType_Click offers.
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else if (usTmp == 1)
                sTmp = Res2Str("heater");
            else if (usTmp == 2)
                sTmp = Res2Str("natural");
            else if (usTmp == 3)
                sTmp = "핫가스";
            this.UpdateTextBlock(this.txtSetupDefrostType, sTmp);
            bTmp[0] = data[54];
            bTmp[1] = data[53];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            // Defrost start mode: raw 0 to 4 select five labels. btnSetupDefrostRun_Click offers
            // value 4 only in one DI5 state.
            if (usTmp == 0)
                sTmp = Res2Str("cycle");
            else if (usTmp == 1)
                sTmp = Res2Str("temper");
            else if (usTmp == 2)
                sTmp = "주기온도";
            else if (usTmp == 3)
                sTmp = "콤프적산";
            else if (usTmp == 4)
                sTmp = "입력";
            this.UpdateTextBlock(this.txtSetupDefrostRun, sTmp);
            bTmp[0] = data[56];
            bTmp[1] = data[55];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("hours");
            else if (usTmp == 1)
                sTmp = Res2Str("temper");
            else if (usTmp == 2)
                sTmp = "시간온도";
            this.UpdateTextBlock(this.txtSetupDefrostStop, sTmp);
            bTmp[0] = data[58];
            bTmp[1] = data[57];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            // Defrost cycle and defrost time have no sentinel, so a raw 0 prints as the number 0
            // with its unit.
            sTmp = usTmp.ToString() + Res2Str("hours");
            this.UpdateTextBlock(this.txtSetupDefrostCycle, sTmp);
            bTmp[0] = data[60];
            bTmp[1] = data[59];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            sTmp = usTmp.ToString() + Res2Str("minute");
            this.UpdateTextBlock(this.txtSetupDefrostTime, sTmp);
            bTmp[0] = data[62];
            bTmp[1] = data[61];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            // The defrost-sensor setting also shows or hides the row holding the current defrost
            // temperature. The layout therefore follows the setting on every frame.
            if (usTmp == 0)
            {
                ValuesVisibilityControl_CurValuesPanel(false);
                sTmp = Res2Str("unused");
            }
            else if (usTmp == 1)
            {
                ValuesVisibilityControl_CurValuesPanel(true);
                sTmp = Res2Str("used");
            }
            this.UpdateTextBlock(this.txtSetupDefrostSensor, sTmp);
            bTmp[0] = data[64];
            bTmp[1] = data[63];
            // Defrost start and end temperatures and both calibrations are signed tenths of a
            // degree, like the setpoint.
            iTmp = BitConverter.ToInt16(bTmp, 0);
            dTmp = (double)iTmp * 0.1;
            sTmp = dTmp.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupDefrostStartTemper, sTmp);
            bTmp[0] = data[66];
            bTmp[1] = data[65];
            iTmp = BitConverter.ToInt16(bTmp, 0);
            dTmp = (double)iTmp * 0.1;
            sTmp = dTmp.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupDefrostEndTemper, sTmp);
            bTmp[0] = data[68];
            bTmp[1] = data[67];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupDefrostAfterAirblow, sTmp);
            bTmp[0] = data[70];
            bTmp[1] = data[69];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupDefrostAfterCooling, sTmp);
            bTmp[0] = data[72];
            bTmp[1] = data[71];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("minute");
            this.UpdateTextBlock(this.txtSetupDefrostAfterHiTemper, sTmp);
            bTmp[0] = data[74];
            bTmp[1] = data[73];
            iTmp = BitConverter.ToInt16(bTmp, 0);
            dTmp = (double)iTmp * 0.1;
            sTmp = dTmp.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupInteriorCal, sTmp);
            bTmp[0] = data[76];
            bTmp[1] = data[75];
            iTmp = BitConverter.ToInt16(bTmp, 0);
            dTmp = (double)iTmp * 0.1;
            sTmp = dTmp.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupDefrostCal, sTmp);
            bTmp[0] = data[78];
            bTmp[1] = data[77];
            iTmp = BitConverter.ToInt16(bTmp, 0);
            // Low and high temperature warnings are signed whole degrees, not tenths. They use -51
            // as the 'unused' sentinel, one below the -50 lower limit their setup dialogs pass.
            if (iTmp == -51)
                sTmp = Res2Str("unused");
            else
                sTmp = iTmp.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupLowTemperWarn, sTmp);
            bTmp[0] = data[80];
            bTmp[1] = data[79];
            iTmp = BitConverter.ToInt16(bTmp, 0);
            if (iTmp == -51)
                sTmp = Res2Str("unused");
            else
                sTmp = iTmp.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupHiTemperWarn, sTmp);
            bTmp[0] = data[82];
            bTmp[1] = data[81];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + "회/H";
            this.UpdateTextBlock(this.txtSetupLPInstability, sTmp);
            bTmp[0] = data[84];
            bTmp[1] = data[83];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            // The three accumulated run times are unsigned hour counts with no sentinel.
            sTmp = usTmp.ToString() + Res2Str("hours");
            this.UpdateTextBlock(this.txtAirblowAccumTime, sTmp);
            bTmp[0] = data[86];
            bTmp[1] = data[85];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            sTmp = usTmp.ToString() + Res2Str("hours");
            this.UpdateTextBlock(this.txtCompAccumTime, sTmp);
            bTmp[0] = data[88];
            bTmp[1] = data[87];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            sTmp = usTmp.ToString() + Res2Str("hours");
            this.UpdateTextBlock(this.txtDefrostAccumTime, sTmp);
            // Current interior temperature in signed tenths. It is kept in tmpInnerTemper because
            // it is also the point sent to the realtime graph at the end of this method.
            bTmp[0] = data[114];
            bTmp[1] = data[113];
            iTmp = System.BitConverter.ToInt16(bTmp, 0);
            double tmpInnerTemper = (double)iTmp * 0.1;
            sTmp = tmpInnerTemper.ToString() + "℃";
            this.UpdateTextBlock(this.curInnerTemper, sTmp);
            bTmp[0] = data[116];
            bTmp[1] = data[115];
            iTmp = BitConverter.ToInt16(bTmp, 0);
            dTmp = (double)iTmp * 0.1;
            sTmp = dTmp.ToString() + "℃";
            this.UpdateTextBlock(this.curDefrostTemper, sTmp);

            // Remote-stop state in register 61. A value of 0 hides the text, clears both flags so
            // RemoteFlicker leaves its loop, and waits at most 500 ms for the thread. A value of 1
            // starts a blinker only when none is alive. Any other value leaves the blinker as it
            // is.
            bTmp[0] = data[126];
            bTmp[1] = data[125];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
            {
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                if (thFlicker != null && thFlicker.IsAlive)
                {
                    thFlicker.Join(500);
                }
            }
            else if (usTmp == 1)
            {
                if ((thFlicker == null) || !(thFlicker.IsAlive))
                {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(RemoteFlicker);
                    // A background thread does not keep the process alive, so exiting while the
                    // text is blinking is not blocked.
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }

            bTmp[0] = data[128];
            bTmp[1] = data[127];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupCompWait, sTmp);
            bTmp[0] = data[130];
            bTmp[1] = data[129];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("minute");
            this.UpdateTextBlock(this.txtSetupAgitationRun, sTmp);
            bTmp[0] = data[132];
            bTmp[1] = data[131];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = usTmp.ToString() + Res2Str("minute");
            this.UpdateTextBlock(this.txtSetupAgitationStop, sTmp);
            bTmp[0] = data[134];
            bTmp[1] = data[133];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = "전체정지";
            else if (usTmp == 1)
                sTmp = "개별정지";
            this.UpdateTextBlock(this.txtSetupAlarmRun, sTmp);
            bTmp[0] = data[136];
            bTmp[1] = data[135];
            usTmp = BitConverter.ToUInt16(bTmp, 0);
            if (usTmp == 0)
                sTmp = "32회";
            else if (usTmp == 1)
                sTmp = "64회";
            else if (usTmp == 2)
                sTmp = "128회";
            this.UpdateTextBlock(this.txtSetupSensorSensitivity, sTmp);

            // data[92] drives the power and forced-defrost buttons with 1 and 2. data[110] holds
            // the output bits and data[93] and data[94] the warning bits, one bit per indicator
            // image.
            SetImagePowerButton(this.imgPower, data[92], 1);
            SetImageDefrostButton(this.imgForcedDefrost, data[92], 2);
            SetLEDForSystem(data[110], 0x01, imgOutputAirblow);
            SetLEDForSystem(data[110], 0x02, imgOutputMagnet);
            SetLEDForSystem(data[110], 0x04, imgOutputComp);
            SetLEDForSystem(data[110], 0x10, imgOutputDoor);
            SetLEDForSystem(data[110], 0x20, imgOutputSubHeater);
            SetLEDForSystem(data[110], 0x40, imgOutputDefrost);
            SetLEDForWarning(data[94], 0x01, imgWarnAirblow);
            SetLEDForWarning(data[94], 0x02, imgWarnComp);
            SetLEDForWarning(data[94], 0x04, imgWarnLP);
            SetLEDForWarning(data[94], 0x08, imgWarnHP);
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
            // The Defrost animation runs if any of three bits is set: the data[110] bits that
            // light imgOutputDefrost (0x40) and imgOutputSubHeater (0x20), or the forced-defrost
            // bit 0x02 of data[92].
            if ((data[110] & 0x40) > 0 || (data[92] & 0x02) > 0 || (data[110] & 0x20) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);
            if ((data[110] & 0x02) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);
            // Compressor bit 0x04 drives three animations: Compressor and Condensor here, and Pipe
            // just below.
            if ((data[110] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            if ((data[110] & 0x04) > 0) UpdateAnimation(ani, "Pipe", true);
            else UpdateAnimation(ani, "Pipe", false);
            if ((data[110] & 0x10) > 0) UpdateAnimation(ani, "Door", true);
            else UpdateAnimation(ani, "Door", false);
            if ((data[110] & 0x01) > 0) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false);
            // Bit 0x02 of data[92], the same bit passed for the forced-defrost button, selects one
            // of two message formats. The first is filled from data[118] and data[120], the second
            // from data[122] and data[124], each byte printed as a decimal number.
            if ((data[92] & 0x02) > 0)
            {
                this.UpdateTextBlock(this.txtDefrostingTime, String.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {
                this.UpdateTextBlock(this.txtDefrostingTime, String.Format("제상시작까지 {0}시간 {1}분 남음", data[122], data[124]));
            }

            // The graph point is queued last and uses the interior temperature already scaled to
            // degrees.
            UpdateRealtimeGraph(tmpInnerTemper);
        }

        private delegate void DefrostTemperInCurValuesPanelDelegate(bool bShowDefrostTemper);
        /// <summary>
        /// Callable from any thread. It always queues ShowDefrostTemperInCurValuesPanel on
        /// rdefKeyValue2's dispatcher instead of checking access, so UpdateUI never waits for the
        /// row change.
        /// </summary>
        private void ValuesVisibilityControl_CurValuesPanel(bool bShowDefrostTemper)
        {
            rdefKeyValue2.Dispatcher.BeginInvoke(new DefrostTemperInCurValuesPanelDelegate(ShowDefrostTemperInCurValuesPanel), bShowDefrostTemper);
        }
        /// <summary>
        /// Shows the grid row by giving it a fixed height of 45 device-independent units, and hides
        /// it by setting the height to 0, which also removes its space.
        /// </summary>
        private void ShowDefrostTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
            if (bShowMaterialTemper)
                rdefKeyValue2.Height = new GridLength(45);
            else
                rdefKeyValue2.Height = new GridLength(0);
        }


        private delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Queues the point on realtimePlotter's dispatcher, because rtgraph_col1 is bound to the
        /// plot and a bound WPF collection has to be changed on the UI thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {

            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);

        }
        /// <summary>
        /// Trims, then appends. Items are removed from the front while they are older than the
        /// configured window. Because points are added in time order, the loop stops at the first
        /// recent one. A new point is added only when the clock is past the newest point's Date.
        /// Any exception is logged with its stack trace, and that point is lost.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // The clock is read once, so the duplicate check and the stored Date use the same
            // instant. The pruning loop reads the clock again on each pass.
            DateTime tmp = DateTime.Now;
            try
            {
                RealtimeGraphItem tmpItem;
                while (rtgraph_col1.Count > 0)
                {
                    tmpItem = rtgraph_col1[0];
                    // RealtimeGraphWidth is read on every pass and multiplied by 60, so it is in
                    // minutes. With a width of 10, points more than 600 s old are dropped.
                    if ((DateTime.Now - tmpItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                if (rtgraph_col1.Count > 0)
                {
                    tmpItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Returns without adding when the clock has not moved past the newest point,
                    // for example two calls within one clock tick.
                    if ((tmp <= tmpItem.Date)) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = tmp,
                    Rate = value1
                });
            }
            catch (Exception e)
            {
                Util.Logging.PrintLog("DV_UC1CycleSepV30::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Power toggle. With no controller, a modal error box is shown. Otherwise the handler
        /// sends address 244, the current raw value of register 44 (whose low byte is data[92]),
        /// and 1, the same third argument UpdateUI passes for imgPower.
        /// </summary>
        private void imgPower_MouseUp(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(
                    Res2Str("control_invalid_controller"),
                    Res2Str("error"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
            else
                SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Same as the power handler, but it passes 0x02, the data[92] bit UpdateUI tests for
        /// forced defrost.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(
                    Res2Str("control_invalid_controller"),
                    Res2Str("error"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
            else
                SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], (byte)0x02);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Setpoint: address 200 with scale 10, the inverse of the 0.1 UpdateUI applies to
            // register 0, and limits of -50 to 150.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0f, "범위:-50~150℃", -50.0f, 150.0f);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10.0f, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Passes false for the flag that every other single-match handler here sets to true.
            // It also passes 0 as the 'unused' value and whether recent_data[2] is currently 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10.0f, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            // Offers two modes. btnSetupAirBlowType_Click_1 writes the same address and offers
            // these two plus value 2, which UpdateUI can also display.
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, items);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Two special values, 0 and -1, are listed with labels instead of seconds, mirroring
            // how UpdateUI decodes register 10. Other values are given limits of 1 to 250.
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(-1, "LP");
            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1.0f, "범위:1~250초", 1.0f, 250.0f, true, items, controller.recent_data[10]);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Single-match pattern: title, current text, unit, address 200+n, scale 1, range text
            // and limits. These are followed by the sentinel 0 with its 'unused' label and whether
            // recent_data[n] currently equals it. In every handler here, the address and the
            // recent_data index differ by 200.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 203, 1.0f, "범위:1~250초", 1.0f, 250.0f, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopWait.Text, Res2Str("sec"), 204, 1.0f, "범위:1~250초", 1.0f, 250.0f, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, items);
        }

        private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingWait.Text, Res2Str("sec"), 208, 1.0f, "범위:1~900초", 1.0f, 900.0f, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
        {
            // Same address, unit and range text as btnSetupDefrostCycle_Click, but the lower limit
            // passed is 0 instead of 1.
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1.0f, "1 ~ 24시간", 0.0f, 24.0f);
        }

        private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
        {
            // Registers 62 to 66 follow the 40s block. In UpdateUI their words sit at data[127] to
            // data[136].
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompWait.Text, Res2Str("sec"), 262, 1.0f, "범위:1~250초", 1.0f, 250.0f, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("교반운전", txtSetupAgitationRun.Text, Res2Str("minute"), 263, 1.0f, "범위:1~60분", 1.0f, 60.0f, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("교반정지", txtSetupAgitationStop.Text, Res2Str("minute"), 264, 1.0f, "범위:1~60분", 1.0f, 60.0f, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("stop_whole_system"));
            items.Add(1, Res2Str("indivisual_stop"));
            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[65], 265, true, items);
        }

        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("defrost"));
            items.Add(1, "OP");
            // Changing DI5 renames the alarm-time row. Once UpdateUI shows the new value, it also
            // changes whether btnSetupDefrostRun_Click offers value 4.
            SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, items);
        }

        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("rp"));
            items.Add(1, Res2Str("supercooling"));
            SetupControllerListValue("DI6설정", controller.recent_data[12], 212, true, items);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "INT");
            items.Add(1, Res2Str("door"));
            SetupControllerListValue("DI7설정", controller.recent_data[13], 213, true, items);
        }

        private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("송풍경보시간", txtSetupAirBlowTime.Text, Res2Str("sec"), 216, 1.0f, "범위:1~250초", 1.0f, 250.0f, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프경보시간", txtSetupCompTime.Text, Res2Str("sec"), 217, 1.0f, "범위:1~250초", 1.0f, 250.0f, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("저압경보시간", txtSetupLowPressureTime.Text, Res2Str("sec"), 218, 1.0f, "범위:1~250초", 1.0f, 250.0f, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("고압경보시간", txtSetupHiPressureTime.Text, Res2Str("sec"), 219, 1.0f, "범위:1~250초", 1.0f, 250.0f, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
        {
            String str = this.txtSetupTitleDefrostOrOPTime.Text.ToString();

            // The dialog title is the row title without its last three characters. A title of
            // three characters or fewer becomes empty rather than throwing.
            SetupControllerValue_SingleMatchedValue(str.Substring(0, (str.Length - 3 > 0 ? str.Length - 3 : 0)), txtSetupDefrostOrOPTime.Text, Res2Str("sec"), 220, 1.0f, "범위:1~250초", 1.0f, 250.0f, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
        {
            String str = this.txtSetupTitleReverseOrOverCooling.Text.ToString();

            SetupControllerValue_SingleMatchedValue(str.Substring(0, (str.Length - 3 > 0 ? str.Length - 3 : 0)), txtSetupReverseOrOverCooling.Text, Res2Str("sec"), 221, 1.0f, "범위:1~250초", 1.0f, 250.0f, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
        {
            String str = this.txtSetupTitleINTOrDoor.Text.ToString();

            SetupControllerValue_SingleMatchedValue(str.Substring(0, (str.Length - 3 > 0 ? str.Length - 3 : 0)), txtSetupINTOrDoor.Text, Res2Str("sec"), 222, 1.0f, "범위:1~250초", 1.0f, 250.0f, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("remote_alarm"), txtSetupRemoteTime.Text, Res2Str("sec"), 223, 1.0f, "범위:1~250초", 1.0f, 250.0f, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 224, true, items);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items;
            // Value 4 is offered only when the DI5 text equals the literal tested here. Otherwise
            // the list is the same.
            if (txtSetupDI5.Text.ToString().Equals("제상"))
            {
                items = new XProtocol.SetupWindows.ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, "주기온도");
                items.Add(3, Res2Str("comp_run_time"));
                items.Add(4, "입력");
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, items);
            }
            else
            {
                items = new XProtocol.SetupWindows.ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, "주기온도");
                items.Add(3, Res2Str("comp_run_time"));
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, items);
            }
        }

        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "시간");
            items.Add(1, Res2Str("temper"));
            items.Add(2, "시간온도");
            SetupControllerListValue("제상정지", controller.recent_data[26], 226, true, items);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1.0f, "1 ~ 24시간", 1.0f, 24.0f);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 228, 1.0f, "1 ~ 60분", 1.0f, 60.0f);
        }

        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("제상센서", controller.recent_data[29], 229, true, items);
        }

        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            // Defrost temperatures use scale 10 because UpdateUI decodes registers 30 and 31 as
            // tenths.
            ParameterSetupControllerValue("제상시작온도", txtSetupDefrostStartTemper.Text, "℃", 230, 10.0f, "-50 ~ 150℃", -50.0f, 150.0f);
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상마감온도", txtSetupDefrostEndTemper.Text, "℃", 231, 10.0f, "-50 ~ 150℃", -50.0f, 150.0f);
        }

        private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostAfterAirblow.Text, Res2Str("sec"), 232, 1.0f, "범위:1~360초", 1.0f, 360.0f, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostAfterCooling.Text, Res2Str("sec"), 233, 1.0f, "범위:1~360초", 1.0f, 360.0f, true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상후 고온경보지연", txtSetupDefrostAfterHiTemper.Text, Res2Str("minute"), 234, 1.0f, "범위:1~240분", 1.0f, 240.0f, true, 0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibrations use scale 10 with limits of -9.9 to 9.9, which corresponds to raw words
            // -99 to 99 in tenths.
            ParameterSetupControllerValue("실내보정", txtSetupInteriorCal.Text, "℃", 235, 10.0f, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상보정", txtSetupDefrostCal.Text, "℃", 236, 10.0f, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "32회");
            items.Add(1, "64회");
            items.Add(2, "128회");
            // Indices 0 to 2 carry the same three labels UpdateUI prints for data[135] and
            // data[136].
            SetupControllerListValue("센서감도", controller.recent_data[66], 266, true, items);
        }

        private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            // The sentinel here is -51, and the flag compares recent_data[37] with -51. The scale
            // is 1 because UpdateUI shows these warnings in whole degrees.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperWarn.Text, "℃", 237, 1.0f, "범위:-50 ~ 150℃", -50.0f, 150.0f, true, -51, Res2Str("unused"), controller.recent_data[37] == -51);
        }

        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarn.Text, "℃", 238, 1.0f, "범위:-50 ~ 150℃", -50.0f, 150.0f, true, -51, Res2Str("unused"), controller.recent_data[38] == -51);
        }

        private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP불안정횟수", txtSetupLPInstability.Text, "회/H", 239, 1.0f, "범위:1 ~ 20회/H", 1.0f, 20.0f, true, 0, Res2Str("unused"), controller.recent_data[39] == 0);
        }

        /// <summary>
        /// 유닛 초기화
        /// </summary>
        public override void InitializeUI()
        {
            // Returns the view to a blank state. Animations are stopped, both buttons and each
            // output and warning LED get zero arguments, and most text blocks UpdateUI fills are
            // set to empty, including the three dynamic row titles. The accumulated time texts,
            // the graph points and the remote-stop blinker are left as they are.
            RunAnimation(ani, false);

            SetImagePowerButton(this.imgPower, 0, 0);
            SetImageDefrostButton(this.imgForcedDefrost, 0, 0);

            SetLEDForSystem(0, 0, this.imgOutputAirblow);
            SetLEDForSystem(0, 0, this.imgOutputComp);
            SetLEDForSystem(0, 0, this.imgOutputDefrost);
            SetLEDForSystem(0, 0, this.imgOutputDoor);
            SetLEDForSystem(0, 0, this.imgOutputMagnet);
            SetLEDForSystem(0, 0, this.imgOutputSubHeater);

            SetLEDForSystem(0, 0, this.imgWarnAirblow);
            SetLEDForSystem(0, 0, this.imgWarnComp);
            SetLEDForSystem(0, 0, this.imgWarnDefrost);
            SetLEDForSystem(0, 0, this.imgWarnDefrostTemper);
            SetLEDForSystem(0, 0, this.imgWarnHiTemper);
            SetLEDForSystem(0, 0, this.imgWarnHP);
            SetLEDForSystem(0, 0, this.imgWarnInnerTemper);
            SetLEDForSystem(0, 0, this.imgWarnINT);
            SetLEDForSystem(0, 0, this.imgWarnLowTemper);
            SetLEDForSystem(0, 0, this.imgWarnLP);
            SetLEDForSystem(0, 0, this.imgWarnLPInstability);
            SetLEDForSystem(0, 0, this.imgWarnOP);
            SetLEDForSystem(0, 0, this.imgWarnOverCooling);
            SetLEDForSystem(0, 0, this.imgWarnReverse);

            this.UpdateTextBlock(this.txtDefrostingTime, "");

            this.UpdateTextBlock(this.curInnerTemper, "");
            this.UpdateTextBlock(this.curDefrostTemper, "");

            this.UpdateTextBlock(this.txtSetupAgitationRun, "");
            this.UpdateTextBlock(this.txtSetupAgitationStop, "");
            this.UpdateTextBlock(this.txtSetupAirBlowTime, "");
            this.UpdateTextBlock(this.txtSetupAirBlowType, "");
            this.UpdateTextBlock(this.txtSetupAlarmRun, "");
            this.UpdateTextBlock(this.txtSetupCompTime, "");
            this.UpdateTextBlock(this.txtSetupCompWait, "");
            this.UpdateTextBlock(this.txtSetupCoolingTolerance, "");
            this.UpdateTextBlock(this.txtSetupCoolingWait, "");
            this.UpdateTextBlock(this.txtSetupDefrostAfterAirblow, "");
            this.UpdateTextBlock(this.txtSetupDefrostAfterCooling, "");
            this.UpdateTextBlock(this.txtSetupDefrostAfterHiTemper, "");
            this.UpdateTextBlock(this.txtSetupDefrostCal, "");
            this.UpdateTextBlock(this.txtSetupDefrostCycle, "");
            this.UpdateTextBlock(this.txtSetupDefrostEndTemper, "");
            this.UpdateTextBlock(this.txtSetupDefrostOrOPTime, "");
            this.UpdateTextBlock(this.txtSetupDefrostRun, "");
            this.UpdateTextBlock(this.txtSetupDefrostSensor, "");
            this.UpdateTextBlock(this.txtSetupDefrostStartTemper, "");
            this.UpdateTextBlock(this.txtSetupDefrostStop, "");
            this.UpdateTextBlock(this.txtSetupDefrostTime, "");
            this.UpdateTextBlock(this.txtSetupDefrostType, "");
            this.UpdateTextBlock(this.txtSetupDI5, "");
            this.UpdateTextBlock(this.txtSetupDI6, "");
            this.UpdateTextBlock(this.txtSetupDI7, "");
            this.UpdateTextBlock(this.txtSetupHeatingTolerance, "");
            this.UpdateTextBlock(this.txtSetupHiPressureTime, "");
            this.UpdateTextBlock(this.txtSetupHiTemperWarn, "");
            this.UpdateTextBlock(this.txtSetupInteriorCal, "");
            this.UpdateTextBlock(this.txtSetupINTOrDoor, "");
            this.UpdateTextBlock(this.txtSetupLowPressureTime, "");
            this.UpdateTextBlock(this.txtSetupLowTemperWarn, "");
            this.UpdateTextBlock(this.txtSetupLPInstability, "");
            this.UpdateTextBlock(this.txtSetupPowerReturn, "");
            this.UpdateTextBlock(this.txtSetupPumpDown, "");
            this.UpdateTextBlock(this.txtSetupRemoteTime, "");
            this.UpdateTextBlock(this.txtSetupReverseOrOverCooling, "");
            this.UpdateTextBlock(this.txtSetupSensorSensitivity, "");
            this.UpdateTextBlock(this.txtSetupStopWait, "");
            this.UpdateTextBlock(this.txtSetupTemper, "");
            this.UpdateTextBlock(this.txtSetupTitleDefrostOrOPTime, "");
            this.UpdateTextBlock(this.txtSetupTitleINTOrDoor, "");
            this.UpdateTextBlock(this.txtSetupTitleReverseOrOverCooling, "");
        }
    }
}
