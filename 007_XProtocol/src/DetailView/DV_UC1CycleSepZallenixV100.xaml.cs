/*
 * Shows one refrigeration controller's settings, outputs, alarms and temperatures, and lets the
 * user change its settings. UpdateUI takes a raw register buffer and reads each register by number
 * through the CalAddress helpers. It scales or maps each value to text, drives LEDs and animation
 * parts from bit fields, and last appends the inner temperature to a rolling graph. The setup
 * handlers read current values from controller.recent_data, mostly pairing register 200 + n with
 * recent_data[n], then open dialogs bound to that register. A background thread blinks the remote
 * marker while register 261 is 1. An open defrost schedule window gets live values from UpdateUI
 * and sends new defrost times back through ChangeDefrostTime.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using XControls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_UC1CycleSepZallenixV100 : BaseDetailView
    {

        /// <summary>
        /// Queues the row change on the row's dispatcher, so UpdateUI can call this from whichever
        /// thread delivers data. The height is not changed before this method returns.
        /// </summary>
        private void ValuesVisibilityControl_CurValuesPanel(bool bShowDefrostTemper)
        {
            rdefKeyValue2.Dispatcher.BeginInvoke(new DefrostTemperInCurValuesPanelDelegate(ShowDefrostTemperInCurValuesPanel), bShowDefrostTemper);
        }

        private delegate void DefrostTemperInCurValuesPanelDelegate(bool bShowDefrostTemper);
        /// <summary>
        /// Shows the defrost temperature row at 45 device-independent pixels or gives it height 0.
        /// The row stays in the grid, so the other rows keep their indexes.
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
        /// Posts the append to the plotter's dispatcher so that rtgraph_col1, which feeds the
        /// plot's data source, is changed on the UI thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        private void UpdateRealtimeGraphCall(double value1)
        {
            // The time is taken once, so the stored point and the duplicate check below compare
            // the same instant.
            System.DateTime now = System.DateTime.Now;
            try
            {
                // Trims expired points from the front. Points are appended in time order, so the
                // first point still inside the window ends the scan. RealtimeGraphWidth is
                // multiplied by 60 and compared with seconds: a width of 10 gives a 600-second
                // window, and a point 601 seconds old is removed.
                while (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem realtimeGraphItem = this.rtgraph_col1[0];
                    if ((System.DateTime.Now - realtimeGraphItem.Date).TotalSeconds <= (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                    {
                        break;
                    }
                    
                    this.rtgraph_col1.RemoveAt(0);
                }

                // A point whose time is not later than the newest stored point is dropped. This
                // keeps the X values strictly rising when two calls fall in the same clock tick.
                if (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem obj = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (now <= obj.Date)
                    {
                        return;
                    }
                }

                // The new point is added at the end, which keeps the collection in the time order
                // the trimming loop depends on.
                this.rtgraph_col1.Add(new RealtimeGraphItem
                {
                    Date = now,
                    Rate = value1
                }); 
                
            }
            catch (Exception ex)
            {
                // Any failure is logged with its stack trace and not rethrown. Points already in
                // the collection stay, and later calls still run.
                Logging.PrintLog("DV_UC1CycleSepV330::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region Data Section

        /// <summary>
        /// Points of the single inner-temperature line. Init hands this collection to the plotter's
        /// data source, and UpdateRealtimeGraphCall is the only code that adds or removes points.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        #endregion

        #region initailization
        /// <summary>
        /// The parameterless form sets neither the header text nor controller here.
        /// </summary>
        public DV_UC1CycleSepZallenixV100()
        {
            this.InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// Puts the controller name in the header and stores ctrl. The setup handlers read current
        /// values from ctrl's recent_data, and the power and defrost images check it for null.
        /// </summary>
        public DV_UC1CycleSepZallenixV100(Controller ctrl, string controllerName)
        {
            this.InitializeComponent();

            UpdateTextBlock(this.txtDetailController, controllerName);

            controller = ctrl;

            // Init runs after InitializeComponent because it uses realtimePlotter and dateAxis,
            // which the XAML creates.
            this.Init();
        }

        private void Init()
        {
            // One colour for the one plotted line, RGB 255, 161, 0.
            Color[] array = new Color[]{
			System.Windows.Media.Color.FromRgb(255, 161, 0)
		};
            // A fresh, empty collection on each Init, so the graph starts with no history.
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // The line is 2.0 wide, and its legend label is the resource text for the key temper.
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col1), array[0], 2.0, base.Res2Str("temper"));
            // The legend sits at the right edge of the plot.
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the points for plotting. X is each point's Date converted by dateAxis, so points
        /// line up with the date axis. Y is the stored value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> enumerableDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            enumerableDataSource.SetXMapping((RealtimeGraphItem ci) => this.dateAxis.ConvertToDouble(ci.Date));
            enumerableDataSource.SetYMapping((RealtimeGraphItem ci) => ci.Rate);
            return enumerableDataSource;
        }
        #endregion

        #region RemoteFlickering
        /// <summary>
        /// Phase flag for RemoteFlicker. True means the next step shows the marker, and false means
        /// it hides it.
        /// </summary>
        private bool bFlicker = false;
        /// <summary>
        /// The current blink thread. UpdateUI starts a new one only when this is null or the old
        /// thread is no longer alive.
        /// </summary>
        private Thread thFlicker = null;
        /// <summary>
        /// Loop flag for RemoteFlicker. Clearing it ends the loop the next time the while condition
        /// is tested.
        /// </summary>
        private bool bthFlicker = false;

        private delegate void UPdateRemoteVisibility(bool bVal);
        /// <summary>
        /// Sets the remote marker's visibility. When called off the UI thread, as the blink thread
        /// does, it posts itself to the marker's dispatcher and returns at once. Hidden keeps the
        /// marker's space in the layout, so nearby controls do not move while it blinks.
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
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
        }

        /// <summary>
        /// Body of the blink thread. Each pass flips bFlicker, then either shows the marker and
        /// sleeps 1500 ms or hides it and sleeps 500 ms, so one full blink takes 2 seconds. The
        /// loop checks bthFlicker only between passes.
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
        #endregion

        /// <summary>
        /// Decodes one register snapshot into the view. Each register is looked up by number
        /// through CalAddress, so the blocks can be reordered. The exceptions are u16DTime_temp and
        /// dTempVal, which must be read before the schedule chart and graph use them at the end.
        /// Nothing is sent to the controller here.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer returns at once, so every control keeps its last shown value.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            byte[] tempBuffer = new byte[2];
            Int16 s16_temp;
            UInt16 u16_temp, recent;
            string sTemp = string.Empty;
            double dTempVal;
            // The defrost duration in minutes, kept so that every schedule slot at the end can use
            // it.
            UInt16 u16DTime_temp = 0;

            //설정 영역
            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 200); //설정온도 (사용자메뉴)
            // Signed tenths of a degree, shown with one decimal: a raw -45 shows as -4.5℃.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", s16_temp * 0.1));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 201); //냉각편차 (사용자메뉴)
            // The deviation is unsigned and uses the same 0.1 factor: a raw 20 shows as 2.0℃.
            UpdateTextBlock(txtSetupCoolingTolerance, string.Format("{0:F1}℃", u16_temp * 0.1));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 202); //가열편차 (사용자메뉴)
            // In this block and many below, 0 means the feature is off, and the view shows the
            // unused text instead of a number.
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingTolerance, string.Format("{0:F1}℃", u16_temp * 0.1));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 203); //재가동대기 (드)
            // Time settings are whole seconds, shown with the 초 suffix: a raw 30 shows as 30초.
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 204); //정지대기 (사용자메뉴)
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupStopWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopWait, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 205); //송풍운전방식 (드)
            // Codes 0 to 2 map to resource strings. Any other code shows the literal unknown, not
            // a resource lookup.
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("manual"));
            else if (u16_temp == 1)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("auto"));
            else if (u16_temp == 2)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("mixing"));
            else
                UpdateTextBlock(txtSetupAirBlowType, "unknown");

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 208); //냉각대기 (드)
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupCoolingWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingWait, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 209); //LOCK (드)
            // Only 0 shows normal control. Every non-zero value shows the output-off text.
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupLOCK, Res2Str("normal_control"));
            else
                UpdateTextBlock(txtSetupLOCK, Res2Str("output_off"));


            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 210); //펌프다운 (드)
            // This register is read signed so that -1 can select LP. 0 means off, and positive
            // values are seconds: a raw 45 shows as 45초.
            if (s16_temp == -1)
                UpdateTextBlock(txtSetupPumpDown, "LP");
            else if (s16_temp == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}초", s16_temp));

            //DIN 설정 DI5, DI6, DI7, DI8
            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 211); //ini_d2
            // Codes 0 to 9 name the function given to the input, and any other code shows Unknown.
            // The same table appears for registers 212 to 214 and in the four DI setup dialogs, so
            // a new code has to be added in every one of them.
            if (u16_temp == 0)
                sTemp = "OP";
            else if (u16_temp == 1)
                sTemp = "INT";
            else if (u16_temp == 2)
                sTemp = "OC";
            else if (u16_temp == 3)
                sTemp = "RP";
            else if (u16_temp == 4)
                sTemp = "DEF";
            else if (u16_temp == 5)
                sTemp = "RM";
            else if (u16_temp == 6)
                sTemp = "LOCK";
            else if (u16_temp == 7)
                sTemp = "DOOR";
            else if (u16_temp == 8)
                sTemp = "DPF";
            else if (u16_temp == 9)
                sTemp = "CFS";
            else
                sTemp = "Unknown";

            // The name goes to three places: the title of the matching alarm-time row, the DI
            // setup field and the contact-type panel title.
            UpdateTextBlock(txtSetupTitleDefrostOrOPTime, sTemp); //ini_d2
            UpdateTextBlock(txtSetupDI5, sTemp); //ini_d2
            UpdateTextBlock(txtCPDI5Title, sTemp);

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 212); //ini_d3
            // Same code table as for register 211, applied to DI6.
            if (u16_temp == 0)
                sTemp = "OP";
            else if (u16_temp == 1)
                sTemp = "INT";
            else if (u16_temp == 2)
                sTemp = "OC";
            else if (u16_temp == 3)
                sTemp = "RP";
            else if (u16_temp == 4)
                sTemp = "DEF";
            else if (u16_temp == 5)
                sTemp = "RM";
            else if (u16_temp == 6)
                sTemp = "LOCK";
            else if (u16_temp == 7)
                sTemp = "DOOR";
            else if (u16_temp == 8)
                sTemp = "DPF";
            else if (u16_temp == 9)
                sTemp = "CFS";
            else
                sTemp = "Unknown";

            UpdateTextBlock(txtSetupTitleReverseOrOverCooling, sTemp); //ini_d3
            UpdateTextBlock(txtSetupDI6, sTemp); //ini_d3
            UpdateTextBlock(txtCPDI6Title, sTemp);

            // Same code table, applied to DI7.
            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 213); //ini_d4
            if (u16_temp == 0)
                sTemp = "OP";
            else if (u16_temp == 1)
                sTemp = "INT";
            else if (u16_temp == 2)
                sTemp = "OC";
            else if (u16_temp == 3)
                sTemp = "RP";
            else if (u16_temp == 4)
                sTemp = "DEF";
            else if (u16_temp == 5)
                sTemp = "RM";
            else if (u16_temp == 6)
                sTemp = "LOCK";
            else if (u16_temp == 7)
                sTemp = "DOOR";
            else if (u16_temp == 8)
                sTemp = "DPF";
            else if (u16_temp == 9)
                sTemp = "CFS";
            else
                sTemp = "Unknown";

            UpdateTextBlock(txtSetupTitleINTOrDoor, sTemp); //ini_d4
            UpdateTextBlock(txtSetupDI7, sTemp); //ini_d4
            UpdateTextBlock(txtCPDI7Title, sTemp);

            // Same code table, applied to DI8. Here the name titles the remote alarm-time row.
            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 214); //ini_d5
            if (u16_temp == 0)
                sTemp = "OP";
            else if (u16_temp == 1)
                sTemp = "INT";
            else if (u16_temp == 2)
                sTemp = "OC";
            else if (u16_temp == 3)
                sTemp = "RP";
            else if (u16_temp == 4)
                sTemp = "DEF";
            else if (u16_temp == 5)
                sTemp = "RM";
            else if (u16_temp == 6)
                sTemp = "LOCK";
            else if (u16_temp == 7)
                sTemp = "DOOR";
            else if (u16_temp == 8)
                sTemp = "DPF";
            else if (u16_temp == 9)
                sTemp = "CFS";
            else
                sTemp = "Unknown";

            UpdateTextBlock(txtSetupTitleRemoteTime, sTemp);
            UpdateTextBlock(txtSetupDI8, sTemp);
            UpdateTextBlock(txtCPDI8Title, sTemp);

            //DIN Signal Type
            int valLocation = Util.CalAddress.mGetConverterAddressPos(215);
            // Register 215 packs one contact type per input into the byte at valLocation + 1. A
            // set bit shows N.C. and a clear bit shows N.O. Bits 0x01 to 0x08 are the air-blow,
            // compressor, LP and HP inputs, and 0x10 to 0x80 are DI5 to DI8. For example, a byte
            // of 0x31 makes air blow, DI5 and DI6 read N.C. and the rest N.O.
            UpdateTextBlock(txtCPAirblow, (data[valLocation + 1] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp, (data[valLocation + 1] & 0x02) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPLP, (data[valLocation + 1] & 0x04) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHP, (data[valLocation + 1] & 0x08) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI5, (data[valLocation + 1] & 0x10) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI6, (data[valLocation + 1] & 0x20) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI7, (data[valLocation + 1] & 0x40) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI8, (data[valLocation + 1] & 0x80) > 0 ? "N.C." : "N.O.");

            // Alarm delay times in seconds for the four fixed inputs come first, then DI5 to DI8.
            // 0 shows unused.
            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 216); //송풍용경보시간
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupAirBlowTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAirBlowTime, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 217); //콤프용경보시간
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupCompTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompTime, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 218); //저압용경보시간
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupLowPressureTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowPressureTime, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 219); //고압용경보시간
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupHiPressureTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHiPressureTime, string.Format("{0}초", u16_temp));

            // The rows for registers 220 to 223 are the ones whose titles were set from the DI5 to
            // DI8 codes above.
            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 220); //제상경보시간 진단 ini_d2
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupDefrostOrOPTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostOrOPTime, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 221); //역상경보시간 진단  ini_d3
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupReverseOrOverCooling, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupReverseOrOverCooling, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 222); //INT경보시간 진단  ini_d4
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupINTOrDoor, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupINTOrDoor, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 223); //Remote경보시간 진단  ini_d5
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupRemoteTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRemoteTime, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 224); //제상방식 (드)
            // Defrost type codes 0 to 3 are unused, heater, natural and hot gas. Other codes show
            // unknown.
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
            else if (u16_temp == 1)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (u16_temp == 2)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (u16_temp == 3)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
            else
                UpdateTextBlock(txtSetupDefrostType, "unknown");

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 225); //제상운전 (사용자메뉴)
            // Defrost run codes 0 to 6 map to resource strings. Code 4 (input) can only be chosen
            // in the dialog while DI5 is set to DEF.
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle"));
            else if (u16_temp == 1)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("temper"));
            else if (u16_temp == 2)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle_temp"));
            else if (u16_temp == 3)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("comp_run_time"));
            else if (u16_temp == 4)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("input"));
            else if (u16_temp == 5)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("time"));
            else if (u16_temp == 6)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("time_temp"));
            else
                UpdateTextBlock(txtSetupDefrostRun, "unknown");

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 226); //제상종료제어(드)
            // Four end-of-defrost modes, codes 0 to 3. Other codes show unknown.
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("time"));
            else if (u16_temp == 1)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("temper"));
            else if (u16_temp == 2)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("time_temp"));
            else if (u16_temp == 3)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("input"));
            else
                UpdateTextBlock(txtSetupDefrostStop, "unknown");

            // This value has no zero case: a raw 0 shows as 0 followed by the hours unit.
            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 227); //제상주기시간 (드)
            UpdateTextBlock(txtSetupDefrostCycle, string.Format("{0}{1}", u16_temp, Res2Str("hours")));

            u16DTime_temp = CalAddress.mGetConverterAddrToUInt16(data, 228); //제상시간 (드)
            UpdateTextBlock(txtSetupDefrostTime, string.Format("{0}{1}", u16DTime_temp, Res2Str("minute")));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 229); //제상온도센서 (드)
            // Only the value 1 shows the defrost temperature row and the used text. 0 and every
            // other value hide the row and show unused.
            if (u16_temp == 1)
            {
                ValuesVisibilityControl_CurValuesPanel(true);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("used"));
            }
            else
            {
                ValuesVisibilityControl_CurValuesPanel(false);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("unused"));
            }

            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 230); //제상개시온도
            // Start and end defrost temperatures are signed tenths, like the setpoint.
            UpdateTextBlock(txtSetupDefrostStartTemper, string.Format("{0:F1}℃", s16_temp * 0.1));

            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 231); //제상종료온도
            UpdateTextBlock(txtSetupDefrostEndTemper, string.Format("{0:F1}℃", s16_temp * 0.1));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 232); //제상후 송풍지연
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupDefrostAfterAirblow, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostAfterAirblow, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 233); //제상후 냉각지연
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupDefrostAfterCooling, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostAfterCooling, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 234); //제상후 고내복귀
            UpdateTextBlock(txtSetupDefrostAfterHiTemper, string.Format("{0}{1}", u16_temp, Res2Str("minute")));

            // The helper returns a signed byte, which is then scaled by 0.1, so a raw -5 shows as
            // -0.5℃. The calibration dialogs allow -9.9 to 9.9℃.
            sbyte sByte_temp = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 235);    //고내온도보정
            UpdateTextBlock(txtSetupInteriorCal, string.Format("{0:F1}℃", sByte_temp * 0.1));

            sByte_temp = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 236);            //제상온도보정
            UpdateTextBlock(txtSetupDefrostCal, string.Format("{0:F1}℃", sByte_temp * 0.1));

            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 237); //고내온도하한경보
            // -501 is the off marker for both temperature alarms. It is tested before scaling, so
            // it shows as unused and never as -50.1℃.
            if (s16_temp == -501)
                UpdateTextBlock(txtSetupLowTemperWarn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTemperWarn, string.Format("{0:F1}℃", s16_temp * 0.1));

            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 238); //고내온도상한경보
            if (s16_temp == -501)
                UpdateTextBlock(txtSetupHiTemperWarn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHiTemperWarn, string.Format("{0:F1}℃", s16_temp * 0.1));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 239); //저압
            // Shown as a count per hour. 0 means off.
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupLPInstability, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLPInstability, string.Format("{0}회/H", u16_temp));

            //모니터링영역
            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 240); //송풍터 운전시간
            // Accumulated run times are whole hours taken straight from the register, with no
            // scaling and no zero case.
            UpdateTextBlock(txtAirblowAccumTime, string.Format("{0}{1}", u16_temp, Res2Str("hours")));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 241); //콤프 운전시간
            UpdateTextBlock(txtCompAccumTime, string.Format("{0}{1}", u16_temp, Res2Str("hours")));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 242); //제상 가동시간
            UpdateTextBlock(txtDefrostAccumTime, string.Format("{0}{1}", u16_temp, Res2Str("hours")));

            //설치정보영역
            //OUT_BYTE8 
            valLocation = Util.CalAddress.mGetConverterAddressPos(244);
            // Register 244 holds the command bits. The power and forced-defrost buttons read the
            // byte at valLocation + 1, and the cooling-stop LED reads the byte at valLocation.
            SetImagePowerButton(imgPower, data[valLocation + 1], 1);
            SetImageDefrostButton(imgForcedDefrost, data[valLocation + 1], 2);
            //OP_LIGHTS1 : COOLING STOP
            SetLEDForSystem(data[valLocation], 1, imgOutputCoolingStop);
            valLocation = Util.CalAddress.mGetConverterAddressPos(245);
            // Each warning LED pairs one bit value of register 245 with one image. The byte at
            // valLocation + 1 carries the input alarms, and the byte at valLocation carries the
            // defrost, temperature, pressure-instability, DP and LOCK alarms.
            SetLEDForWarning(data[valLocation + 1], 1, imgWarnAirblow);
            SetLEDForWarning(data[valLocation + 1], 2, imgWarnComp);
            SetLEDForWarning(data[valLocation + 1], 4, imgWarnLP);
            SetLEDForWarning(data[valLocation + 1], 8, imgWarnHP);
            SetLEDForWarning(data[valLocation + 1], 16, imgWarnOP);
            SetLEDForWarning(data[valLocation + 1], 32, imgWarnReverse);
            SetLEDForWarning(data[valLocation + 1], 64, imgWarnOverCooling);
            SetLEDForWarning(data[valLocation + 1], 128, imgWarnINT);

            SetLEDForWarning(data[valLocation], 1, imgWarnDefrost);
            SetLEDForWarning(data[valLocation], 2, imgWarnInnerTemper);
            SetLEDForWarning(data[valLocation], 4, imgWarnDefrostTemper);
            SetLEDForWarning(data[valLocation], 8, imgWarnHiTemper);
            SetLEDForWarning(data[valLocation], 16, imgWarnLowTemper);
            SetLEDForWarning(data[valLocation], 32, imgWarnLPInstability);
            SetLEDForWarning(data[valLocation], 64, imgWarnDP);
            SetLEDForWarning(data[valLocation], 128, imgWarnLOCK);

            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 255);     //고내온도
            // Kept unrounded so the graph at the end of the method gets the full value, not the
            // one-decimal text.
            dTempVal = s16_temp * 0.1;
            UpdateTextBlock(curInnerTemper, string.Format("{0:F1}℃", dTempVal));

            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 256);     //제상온도
            UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", s16_temp * 0.1));

            // Remote run state: 0 hides the marker and stops the blink thread, 1 starts blinking,
            // and any other value leaves the current state as it is.
            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 261);     //리모트운전
            if (u16_temp == 0)
            {
                RemoteVisibility(false);
                bFlicker = false;
                // Clearing bthFlicker ends RemoteFlicker's loop at its next test. Join waits at
                // most 500 ms, returns without error if the thread is still sleeping, and the
                // thread is not aborted.
                bthFlicker = false;
                if (thFlicker != null && thFlicker.IsAlive)
                {
                    thFlicker.Join(500);
                }
            }
            else if (u16_temp == 1)
            {
                // A start is skipped while an earlier thread is still alive, so at most one blink
                // thread runs for this view. IsBackground lets the process exit without waiting
                // for it.
                if (thFlicker == null || !thFlicker.IsAlive)
                {
                    // Both flags are set before Start, so the loop runs and its first step shows
                    // the marker.
                    bFlicker = true;
                    bthFlicker = true;

                    thFlicker = new Thread(new ThreadStart(RemoteFlicker));
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 262); //콤프대기
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupCompWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompWait, string.Format("{0}초", u16_temp));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 263); //교반운전
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupAgitationRun, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAgitationRun, string.Format("{0}{1}", u16_temp, Res2Str("minute")));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 264); //교반정지
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupAgitationStop, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAgitationStop, string.Format("{0}{1}", u16_temp, Res2Str("minute")));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 265); //경보시설정 (드)
            // Alarm reaction codes 0 and 1 stop the whole system or only the affected part. Other
            // codes show unknown.
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupAlarmRun, Res2Str("stop_whole_system"));
            else if (u16_temp == 1)
                UpdateTextBlock(txtSetupAlarmRun, Res2Str("indivisual_stop"));
            else
                UpdateTextBlock(txtSetupAlarmRun, "unknown");

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 266); //센서감도 (드)
            // Sensitivity codes 0 to 2 stand for 32, 64 and 128 counts. This text is a fixed
            // Korean literal, while the setup dialog builds the same labels from the count
            // resource.
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupSensorSensitivity, "32회");
            else if (u16_temp == 1)
                UpdateTextBlock(txtSetupSensorSensitivity, "64회");
            else if (u16_temp == 2)
                UpdateTextBlock(txtSetupSensorSensitivity, "128회");
            else
                UpdateTextBlock(txtSetupSensorSensitivity, "unknown");

            //OUT_BYTE7
            valLocation = Util.CalAddress.mGetConverterAddressPos(253);
            // Register 253 holds the output bits in the byte at valLocation + 1, one LED per bit,
            // from 0x01 (air blow) to 0x80 (alarm).
            SetLEDForSystem(data[valLocation + 1], 1, imgOutputAirblow);
            SetLEDForSystem(data[valLocation + 1], 2, imgOutputMagnet);
            SetLEDForSystem(data[valLocation + 1], 4, imgOutputComp);
            SetLEDForSystem(data[valLocation + 1], 8, imgOutputHeater1);
            SetLEDForSystem(data[valLocation + 1], 16, imgOutputHeater2);
            SetLEDForSystem(data[valLocation + 1], 32, imgOutputDoor);
            SetLEDForSystem(data[valLocation + 1], 64, imgOutputDefrost);
            SetLEDForSystem(data[valLocation + 1], 128, imgOutputAlarm);

            // Both registers are read again as whole 16-bit values for the defrost animation test.
            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 253);
            recent = CalAddress.mGetConverterAddrToUInt16(data, 244);

            // The defrost animation runs if the defrost output bit 0x40 of register 253 or the
            // forced-defrost bit 0x02 of register 244 is set, so either one alone turns it on.
            if ((u16_temp & 0x40) > 0 || (recent & 0x02) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // The position is looked up again for register 253. The remaining parts each follow
            // one output bit: 0x02 the solenoid valve, 0x04 the compressor, condenser and pipe,
            // 0x20 the door, and 0x01 the evaporator.
            valLocation = Util.CalAddress.mGetConverterAddressPos(253);
            if ((data[valLocation + 1] & 0x02) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[valLocation + 1] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }


            // The pipe follows the same compressor bit 0x04 as the two parts above.
            if ((data[valLocation + 1] & 0x04) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            if ((data[valLocation + 1] & 0x20) > 0)
                UpdateAnimation(ani, "Door", true);
            else
                UpdateAnimation(ani, "Door", false);

            if ((data[valLocation + 1] & 0x01) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Back to register 244: bit 0x02 of the byte at valLocation + 1 chooses which
            // countdown text is shown.
            valLocation = Util.CalAddress.mGetConverterAddressPos(244);

            //운전상태에 돌아가고 있는지 체크
            if ((data[valLocation + 1] & 0x02) > 0)
            {
                // The countdown numbers are read straight from fixed byte offsets of data, not
                // through CalAddress. Offsets 118 and 120 hold minutes and seconds to the end of
                // the defrost. Offsets 122 and 124 hold hours and minutes to the next start. Each
                // number is a single byte, from 0 to 255.
                UpdateTextBlock(txtDefrostingTime, string.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {
                UpdateTextBlock(txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1}분 남음", data[122], data[124]));
            }


            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 267); //히터1가동시간
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", u16_temp, Res2Str("hours")));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 268); //히터2가동시간
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", u16_temp, Res2Str("hours")));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 269); //히터단계
            // 0 means heating steps are off. Otherwise the count is shown with the step unit, and
            // the dialog allows 1 or 2.
            if (u16_temp == 0)
                sTemp = Res2Str("unused");
            else
                sTemp = string.Format("{0}{1}", u16_temp, Res2Str("step"));
            UpdateTextBlock(txtSetupHeatingStep, sTemp);

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 270); //히터방식
            // Heater switching codes are 0 for sequential and 1 for integral shift. Other codes
            // show unknown.
            if (u16_temp == 0)
                sTemp = Res2Str("sequencial_switching");
            else if (u16_temp == 1)
                sTemp = Res2Str("integral_shift");
            else
                sTemp = "unknown";
            UpdateTextBlock(txtSetupHeatingShift, sTemp);

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 271); //히터단계별 지연시간
            if (u16_temp == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}초", u16_temp));

            //============================================================================
            u16_temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272); //out_s1     제어용 외기센서
            // Any non-zero value counts as used. The setpoint dialog reads the same register as
            // recent_data[72] to choose between the sensor limits and the fixed range.
            if (u16_temp > 0)
                UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("unused"));

            u16_temp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273); //out_s2       제상용 외기센서
            if (u16_temp > 0)
                UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("unused"));

            // These four limits are signed tenths of a degree. The outside-sensor dialogs use each
            // lower and upper pair so that each limit stays 0.1℃ away from the other.
            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 274);      //os1_us       외부제어하한
            UpdateTextBlock(txtSetupOutsideControlSensorLower, string.Format("{0:F1}℃", s16_temp * 0.1));

            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 275);      //os1_ls       외부제어상한
            UpdateTextBlock(txtSetupOutsideControlSensorUpper, string.Format("{0:F1}℃", s16_temp * 0.1));

            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 276);      //os2_us        외부제상 하한
            UpdateTextBlock(txtSetupOutsideDefrostSensorLower, string.Format("{0:F1}℃", s16_temp * 0.1));

            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 277);      //os2_ls        외부제상 상한
            UpdateTextBlock(txtSetupOutsideDefrostSensorUpper, string.Format("{0:F1}℃", s16_temp * 0.1));

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 278); //DO6 설정
            if (u16_temp == 0)
                sTemp = Res2Str("door"); //Door
            else if (u16_temp == 1)
                sTemp = Res2Str("dp_fan"); //DPF팬
            else
                sTemp = "unknown";
            // The DO6 function name labels both the setup field and the door output title.
            UpdateTextBlock(txtSetupDO6, sTemp);
            UpdateTextBlock(txtTitledoor, sTemp);

            // The DP fan run button is visible only while DO6 is set to the DP fan, value 1.
            if (u16_temp == 1)
                ShowControl(btnSetupDPFanRun, true);
            else
                ShowControl(btnSetupDPFanRun, false);

            u16_temp = CalAddress.mGetConverterAddrToUInt16(data, 279);     //dpf_s        DPF팬 운전
            if (u16_temp == 0)
                sTemp = Res2Str("stop"); //DPF팬 중지
            else if (u16_temp == 1)
                sTemp = Res2Str("run"); //DPF팬 가동
            else
                sTemp = "unknown";
            UpdateTextBlock(txtSetupDPFanRun, sTemp);

            s16_temp = CalAddress.mGetConverterAddrToInt16(data, 280);      //g digt             제상시간 설정횟수
            // The number of defrost schedule slots in use, shown with the count unit. The dialog
            // allows 1 to 9.
            UpdateTextBlock(txtSetupDefrostScheduleCount, string.Format("{0}{1}", s16_temp, Res2Str("count")));

            // The schedule window field is set only while its modal dialog is open. The chart is
            // refreshed live during that time, and this block is skipped otherwise.
            if (defrostScheduleWnd != null)
            {
                // The low bytes of registers 246 and 247 give the chart its current time.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(CalAddress.mGetConverterAddrToLowByte(data, 246), CalAddress.mGetConverterAddrToLowByte(data, 247));

                // Slots 1 to 9 take their hour and minute from the register pairs 281/282 through
                // 297/298, and all slots share the defrost length from register 228. The cast to
                // byte wraps any length above 255.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, CalAddress.mGetConverterAddrToLowByte(data, 281), CalAddress.mGetConverterAddrToLowByte(data, 282), (byte)u16DTime_temp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, CalAddress.mGetConverterAddrToLowByte(data, 283), CalAddress.mGetConverterAddrToLowByte(data, 284), (byte)u16DTime_temp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, CalAddress.mGetConverterAddrToLowByte(data, 285), CalAddress.mGetConverterAddrToLowByte(data, 286), (byte)u16DTime_temp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, CalAddress.mGetConverterAddrToLowByte(data, 287), CalAddress.mGetConverterAddrToLowByte(data, 288), (byte)u16DTime_temp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, CalAddress.mGetConverterAddrToLowByte(data, 289), CalAddress.mGetConverterAddrToLowByte(data, 290), (byte)u16DTime_temp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, CalAddress.mGetConverterAddrToLowByte(data, 291), CalAddress.mGetConverterAddrToLowByte(data, 292), (byte)u16DTime_temp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, CalAddress.mGetConverterAddrToLowByte(data, 293), CalAddress.mGetConverterAddrToLowByte(data, 294), (byte)u16DTime_temp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, CalAddress.mGetConverterAddrToLowByte(data, 295), CalAddress.mGetConverterAddrToLowByte(data, 296), (byte)u16DTime_temp);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, CalAddress.mGetConverterAddrToLowByte(data, 297), CalAddress.mGetConverterAddrToLowByte(data, 298), (byte)u16DTime_temp);
            }
            //----------------------------------------------------------------------------------------------------
            UpdateRealtimeGraph(dTempVal);
        }

        #region setup or func control
        /// <summary>
        /// Power toggle for register 244. The cached recent_data[44] gives the current state.
        /// Without a controller, an error box is shown and nothing is sent.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Uses the same register and cached value as the power button and passes 0x02, the
            // forced-defrost bit that UpdateUI reads from register 244.
            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 0x02);
        }
        #endregion

        #region userMenu
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // When the outside control sensor is in use (recent_data[72] > 0), the setpoint range
            // comes from the stored lower and upper limits, in tenths. For example, with
            // recent_data[74] = -200 and recent_data[75] = 300, the dialog allows -20.0 to 30.0℃.
            // Otherwise the fixed range of -50.0 to 150.0℃ applies.
            if (controller.recent_data[72] > 0)//check minmax
            {
                int iMinTemp = controller.recent_data[74];
                int iMaxTemp = controller.recent_data[75];
                string sTemp = string.Format("{0} : {1:F1}~{2:F1}℃", Res2Str("range"), iMinTemp * 0.1, iMaxTemp * 0.1);
                // The factor 10 matches the 0.1 that UpdateUI applies to register 200.
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, sTemp, iMinTemp * 0.1, iMaxTemp * 0.1 );
            }
            else
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The factor 10 matches the 0.1 that UpdateUI applies to register 201.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The trailing arguments pair the value 0 with the unused text and report whether the
            // cached value already equals 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), (controller.recent_data[2] == 0));
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            // This handler offers only manual and auto. btnSetupAirBlowType_Click_1 also offers
            // mixing for the same register.
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("manual"));
            KeyValueItem.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, KeyValueItem);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("unused"));
            // -1 stands for LP, matching the signed decoding of register 210 in UpdateUI. 0 is the
            // unused choice, and other values are seconds from 1 to 250.
            KeyValueItem.Add(-1, "LP");
            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1, "1~250초", 1, 250, true, KeyValueItem, controller.recent_data[10]);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Power-recovery wait: 1 to 250 seconds, with 0 as the unused choice.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 203, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[3] == 0));
        }

        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopWait.Text, Res2Str("sec"), 204, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[4] == 0));
        }

        private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("manual"));
            KeyValueItem.Add(1, Res2Str("auto"));
            KeyValueItem.Add(2, Res2Str("mixing"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, KeyValueItem);
        }

        private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
        {
            // Cooling wait accepts a wider range, 1 to 900 seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingWait.Text, Res2Str("sec"), 208, 1, "범위:1~900초", 1, 900, true, 0, Res2Str("unused"), (controller.recent_data[8] == 0));
        }

        private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
        {
            // Uses the same register, title and unit as btnSetupDefrostCycle_Click, but passes
            // numeric bounds of 0 to 24.
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 0, 24);
        }

        private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
        {
            // Compressor wait is register 262, so its cached value is at index 62.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompWait.Text, Res2Str("sec"), 262, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[62] == 0));

        }

        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            // Agitation run and stop use fixed Korean titles and minutes from 1 to 60, with 0 as
            // the unused choice.
            SetupControllerValue_SingleMatchedValue("교반운전", txtSetupAgitationRun.Text, Res2Str("minute"), 263, 1, "범위:1~60분", 1, 60, true, 0, Res2Str("unused"), (controller.recent_data[63] == 0));
        }

        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("교반정지", txtSetupAgitationStop.Text, Res2Str("minute"), 264, 1, "범위:1~60분", 1, 60, true, 0, Res2Str("unused"), (controller.recent_data[64] == 0));
        }

        private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("stop_whole_system"));
            KeyValueItem.Add(1, Res2Str("indivisual_stop"));
            // The two choices match the texts UpdateUI shows for register 265.
            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[65], 265, true, KeyValueItem);
        }


        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem;
            // When the cached value at index 25 is 4, the DI5 list offers only DEF. Otherwise it
            // offers all ten function codes.
            if (controller.recent_data[25] == 0x04)
            {
                KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
                KeyValueItem.Add(0x04, "DEF");
                SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, KeyValueItem);
            }
            else
            {
                KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
                KeyValueItem.Add(0, "OP");
                KeyValueItem.Add(1, "INT");
                KeyValueItem.Add(2, "OC");
                KeyValueItem.Add(3, "RP");
                KeyValueItem.Add(4, "DEF");
                KeyValueItem.Add(5, "RM");
                KeyValueItem.Add(6, "LOCK");
                KeyValueItem.Add(7, "DOOR");
                KeyValueItem.Add(8, "DPF");
                KeyValueItem.Add(9, "CFS");
                SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, KeyValueItem);
            }
        }

        /// <summary>
        /// DI6 to DI8 always offer the full code table, each bound to its own register from 212 to
        /// 214.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, "OP");
            KeyValueItem.Add(1, "INT");
            KeyValueItem.Add(2, "OC");
            KeyValueItem.Add(3, "RP");
            KeyValueItem.Add(4, "DEF");
            KeyValueItem.Add(5, "RM");
            KeyValueItem.Add(6, "LOCK");
            KeyValueItem.Add(7, "DOOR");
            KeyValueItem.Add(8, "DPF");
            KeyValueItem.Add(9, "CFS");
            SetupControllerListValue("DI6설정", controller.recent_data[12], 212, true, KeyValueItem);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, "OP");
            KeyValueItem.Add(1, "INT");
            KeyValueItem.Add(2, "OC");
            KeyValueItem.Add(3, "RP");
            KeyValueItem.Add(4, "DEF");
            KeyValueItem.Add(5, "RM");
            KeyValueItem.Add(6, "LOCK");
            KeyValueItem.Add(7, "DOOR");
            KeyValueItem.Add(8, "DPF");
            KeyValueItem.Add(9, "CFS");
            SetupControllerListValue("DI7설정", controller.recent_data[13], 213, true, KeyValueItem);
        }

        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, "OP");
            KeyValueItem.Add(1, "INT");
            KeyValueItem.Add(2, "OC");
            KeyValueItem.Add(3, "RP");
            KeyValueItem.Add(4, "DEF");
            KeyValueItem.Add(5, "RM");
            KeyValueItem.Add(6, "LOCK");
            KeyValueItem.Add(7, "DOOR");
            KeyValueItem.Add(8, "DPF");
            KeyValueItem.Add(9, "CFS");
            SetupControllerListValue("DI8설정", controller.recent_data[14], 214, true, KeyValueItem);
        }

        private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("송풍경보시간", txtSetupAirBlowTime.Text, Res2Str("sec"), 216, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[16] == 0));
        }

        private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프경보시간", txtSetupCompTime.Text, Res2Str("sec"), 217, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[17] == 0));
        }

        private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
        {
            // The low-pressure alarm time allows up to 600 seconds. The other input alarm times
            // stop at 250.
            SetupControllerValue_SingleMatchedValue("저압경보시간", txtSetupLowPressureTime.Text, Res2Str("sec"), 218, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[18] == 0));
        }

        private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("고압경보시간", txtSetupHiPressureTime.Text, Res2Str("sec"), 219, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[19] == 0));
        }

        private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
        {
            // The title depends on the DI5 code cached at index 11. Only codes 0 and 1 have a
            // title. For any other code, a warning is shown and no dialog opens.
            int iVal = controller.recent_data[11];
            string sTemp = string.Empty;
            if (iVal == 0)
                sTemp = ("제상 경보 시간");
            else if (iVal == 1)
                sTemp = ("OP 경보 시간");

            if (sTemp.Length > 0)
                SetupControllerValue_SingleMatchedValue(sTemp, txtSetupDefrostOrOPTime.Text, Res2Str("sec"), 220, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[20] == 0));
            else
                MessageBox.Show("DI5 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
        {
            // The same title rule applies, using the DI6 code at index 12.
            int iVal = controller.recent_data[12];
            string sTemp = string.Empty;
            if (iVal == 0)
                sTemp = ("역상 경보 시간");
            else if (iVal == 1)
                sTemp = ("과냉 경보 시간");

            if (sTemp.Length > 0)
                SetupControllerValue_SingleMatchedValue(sTemp, txtSetupReverseOrOverCooling.Text, Res2Str("sec"), 221, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[21] == 0));
            else
                MessageBox.Show("DI6 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
        {
            // The same title rule applies, using the DI7 code at index 13.
            int iVal = controller.recent_data[13];
            string sTemp = string.Empty;
            if (iVal == 0)
                sTemp = ("INT 경보 시간");
            else if (iVal == 1)
                sTemp = ("도어 경보 시간");

            if (sTemp.Length > 0)
                SetupControllerValue_SingleMatchedValue(sTemp, txtSetupINTOrDoor.Text, Res2Str("sec"), 222, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[22] == 0));
            else
                MessageBox.Show("DI7 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            // The remote alarm time has no code check, and its title always comes from the
            // resources.
            SetupControllerValue_SingleMatchedValue(base.Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), 223, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[23] == 0));
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("unused"));
            KeyValueItem.Add(1, Res2Str("heater"));
            KeyValueItem.Add(2, Res2Str("natural"));
            KeyValueItem.Add(3, Res2Str("hotgas"));
            // Defrost type codes match the texts UpdateUI shows for register 224.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 224, true, KeyValueItem);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            // Option 4 (input) is offered only while the DI5 code at index 11 is 4, which is DEF
            // in the DI table. Otherwise the list skips from 3 to 5.
            int iVal = controller.recent_data[11];
            if (iVal == 0x04)
            {
                XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
                KeyValueItem.Add(0, Res2Str("cycle"));
                KeyValueItem.Add(1, Res2Str("temper"));
                KeyValueItem.Add(2, Res2Str("cycle_temp"));
                KeyValueItem.Add(3, Res2Str("comp_run_time"));
                KeyValueItem.Add(4, Res2Str("input"));
                KeyValueItem.Add(5, Res2Str("time"));
                KeyValueItem.Add(6, Res2Str("time_temp"));
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, KeyValueItem);
            }
            else
            {
                XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
                KeyValueItem.Add(0, Res2Str("cycle"));
                KeyValueItem.Add(1, Res2Str("temper"));
                KeyValueItem.Add(2, Res2Str("cycle_temp"));
                KeyValueItem.Add(3, Res2Str("comp_run_time"));
                KeyValueItem.Add(5, Res2Str("time"));
                KeyValueItem.Add(6, Res2Str("time_temp"));
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, KeyValueItem);
            }
        }

        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("time"));
            KeyValueItem.Add(1, Res2Str("temper"));
            KeyValueItem.Add(2, Res2Str("time_temp"));
            KeyValueItem.Add(3, Res2Str("input"));
            // This overload receives the sender in place of a title string.
            SetupControllerListValue(sender, controller.recent_data[26], 226, true, KeyValueItem);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost length from 1 to 60 minutes. The same value sets every slot's length on the
            // schedule chart.
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 228, 1, "1~60분", 1, 60);
        }

        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("unused"));
            KeyValueItem.Add(1, Res2Str("used"));
            // Only 1 counts as used here, the same value that shows the defrost temperature row in
            // UpdateUI.
            SetupControllerListValue(sender, controller.recent_data[29], 229, true, KeyValueItem);
        }

        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            // Start and end defrost temperatures are stored in tenths, hence the factor 10 with
            // bounds of -50 to 150℃.
            ParameterSetupControllerValue(sender, "℃", 230, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 231, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostAfterAirblow.Text, Res2Str("sec"), 232, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[32] == 0));
        }

        private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostAfterCooling.Text, Res2Str("sec"), 233, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[33] == 0));
        }

        private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // Return to inside temperature after defrost: 1 to 240 minutes.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 234, 1, "1~240분", 1, 240);
        }

        private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets allow ±9.9℃. UpdateUI reads these two registers as signed bytes.
            ParameterSetupControllerValue(sender, "℃", 235, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 236, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            // Codes 0 to 2 get labels of 32, 64 and 128 followed by the count unit.
            KeyValueItem.Add(0, string.Format("32{0}", Res2Str("count")));
            KeyValueItem.Add(1, string.Format("64{0}", Res2Str("count")));
            KeyValueItem.Add(2, string.Format("128{0}", Res2Str("count")));
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, KeyValueItem);
        }

        private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            // Here the matched value is -501, the off marker that UpdateUI checks for registers
            // 237 and 238.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperWarn.Text, "℃", 237, 10, "범위:-50.0~150.0℃", -50, 150, true, -501, Res2Str("unused"), (controller.recent_data[37] == -501));

        }

        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarn.Text, "℃", 238, 10, "범위:-50.0~150.0℃", -50, 150, true, -501, Res2Str("unused"), (controller.recent_data[38] == -501));
        }

        private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
        {
            // Low-pressure instability is counted per hour, from 1 to 20, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, "회/H", 239, 1, "범위:1~20회/H", 1, 20, true, 0, Res2Str("unused"), (controller.recent_data[39] == 0));
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            string sTemp = string.Format("{0} : 1~2{1}", Res2Str("range"), Res2Str("step"));
            // The range caption is built from resources: 1 to 2 steps, with 0 as the unused
            // choice.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_step"), txtSetupHeatingStep.Text, Res2Str("step"), 269, 1, sTemp, 1, 2, true, 0, Res2Str("unused"), (controller.recent_data[69] == 0));
        }

        private void btnSetupHeatingShift_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("sequencial_switching"));
            KeyValueItem.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[70], 270, true, KeyValueItem);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string sTemp = string.Format("{0} : 1~255{1}", Res2Str("range"), Res2Str("sec"));
            // Delay between heater steps: 1 to 255 seconds, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 271, 1, sTemp, 1, 255, true, 0, Res2Str("unused"), (controller.recent_data[71] == 0));
        }

        private void btnSetupOutsideControlSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("unused"));
            KeyValueItem.Add(1, Res2Str("used"));
            // This is the flag that btnSetupTemper_Click reads at index 72 to switch to the sensor
            // limits.
            SetupControllerListValue(Res2Str("outside_control_sensor"), controller.recent_data[72], 272, true, KeyValueItem);
        }

        private void btnSetupOutsideControlSensorLower_Click(object sender, RoutedEventArgs e)
        {
            // The lower limit can rise to the current upper limit minus one tenth. With
            // recent_data[75] = 300, the range is -80.0 to 29.9℃.
            int iTemp = controller.recent_data[75];
            string sTemp = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (iTemp - 0x01) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_control_sensor_lower"), txtSetupOutsideControlSensorLower.Text, "℃", 274, 10, sTemp, -80.0, (iTemp - 0x01) * 0.1);
        }

        private void btnSetupOutsideControlSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            // The upper limit starts one tenth above the current lower limit. With recent_data[74]
            // = -200, the range is -19.9 to 100.0℃.
            int iTemp = controller.recent_data[74];
            string sTemp = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (iTemp + 0x01) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_control_sensor_upper"), txtSetupOutsideControlSensorUpper.Text, "℃", 275, 10, sTemp, (iTemp + 0x01) * 0.1, 100.0);
        }

        private void btnSetupOutsideDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("unused"));
            KeyValueItem.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("outside_defrost_sensor"), controller.recent_data[73], 273, true, KeyValueItem);
        }

        private void btnSetupOutsideDefrostSensorLower_Click(object sender, RoutedEventArgs e)
        {
            // The same rule applies to the defrost sensor pair: the upper limit at index 77 caps
            // the lower one.
            int iTemp = controller.recent_data[77];
            string sTemp = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (iTemp - 0x01) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_lower"), txtSetupOutsideDefrostSensorLower.Text, "℃", 276, 10, sTemp, -80.0, (iTemp - 0x01) * 0.1);
        }

        private void btnSetupOutsideDefrostSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            // The lower limit at index 76 sets the floor for the upper one, one tenth above it.
            int iTemp = controller.recent_data[76];
            string sTemp = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (iTemp + 0x01) * 0.1);
            ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_upper"), txtSetupOutsideDefrostSensorUpper.Text, "℃", 277, 10, sTemp, (iTemp + 0x01) * 0.1, 100.0);
        }

        private void btnSetupDO6_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("door"));
            KeyValueItem.Add(1, Res2Str("dp_fan"));
            // Choosing 1 here makes UpdateUI show the DP fan run button.
            SetupControllerListValue(sender, controller.recent_data[78], 278, true, KeyValueItem);
        }

        private void btnSetupDPFanRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("stop"));
            KeyValueItem.Add(1, Res2Str("run"));
            // DP fan run: 0 is stop and 1 is run. The button for it is visible only while DO6 is
            // set to the DP fan.
            SetupControllerListValue(sender, controller.recent_data[79], 279, true, KeyValueItem);
        }

        private void btnSetupLOCK_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems KeyValueItem = new XProtocol.SetupWindows.ListValueItems();
            KeyValueItem.Add(0, Res2Str("normal_control"));
            KeyValueItem.Add(1, Res2Str("output_off"));
            SetupControllerListValue(sender, controller.recent_data[9], 209, true, KeyValueItem);
        }

        private void btnSetupDefrostScheduleCount_Click(object sender, RoutedEventArgs e)
        {
            // Range2Str builds the caption from 1~9 and the count unit. Nine is also the number of
            // slots UpdateUI sends to the schedule chart.
            ParameterSetupControllerValue(sender, Res2Str("count"), 280, 1, Range2Str("1~9", Res2Str("count")), 1, 9);
        }

        /// <summary>
        /// Non-null only while the schedule dialog below is open. UpdateUI checks this field before
        /// pushing live values into the chart.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A new window is created on each click and tagged with this controller's converter
            // and controller IDs, with equipment number 0.
            defrostScheduleWnd = new ScheduleChartWnd();

            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;

            defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);

            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Times the user sets in the chart come back through ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);

            // ShowDialog blocks until the window closes. The field is cleared afterwards so
            // UpdateUI stops refreshing a closed chart.
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the chart's 7-byte message. Bytes 0 and 1 hold the converter ID, read in
        /// BitConverter's byte order. Bytes 2 to 6 hold the controller ID, equipment number, slot
        /// number, hour and minute. A shorter buffer throws here, before anything is sent.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 ConverterID = 0;
            byte ControllerID = 0;
            byte EqpNo = 0;
            byte Counter = 0;
            byte Hour = 0;
            byte Minute = 0;

            ConverterID = BitConverter.ToUInt16(buffer, 0);
            ControllerID = buffer[2];
            EqpNo = buffer[3];
            Counter = buffer[4];
            Hour = buffer[5];
            Minute = buffer[6];
            SetDefrostTimeForDWController(ConverterID, ControllerID, EqpNo, Counter, Hour, Minute);
        }

        /// <summary>
        /// 지정한 회차의 제상시간(시, 분)을 컨트롤러에 설정한다.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            // Writes are made only when a controller is set. Exceptions are logged and not
            // rethrown, so the chart's callback does not see them.
            try
            {
                if (controller != null)
                {
                    UInt16 wAddr = 0;

                    // Slot n maps to hour register 279 + 2n, with the minute register right after
                    // it. For example, slot 3 gives 285 and 286, the same pair UpdateUI reads for
                    // that slot on the chart.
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

                    // One message describes the change for both writes. The hour and minute are
                    // padded to two digits, so 7:05 reads as 07시05분.
                    string sMsg = string.Format("{0}회 제상시간을 {1:D2}시{2:D2}분으로 변경했습니다.", count, hour, minute);
                    // The hour is written first, then the minute at wAddr + 1.
                    SetValueForController(wAddr, hour, sMsg);
                    SetValueForController((UInt16)(wAddr + 1), minute, sMsg);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_UC1CycleSepV330::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }

        }
        #endregion
        /// <summary>
        /// Returns the view to a blank state. The animation stops, the buttons and LEDs are drawn
        /// with value 0, and the setup and live texts are cleared until UpdateUI fills them again.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            SetLEDForSystem(0, 0, imgOutputCoolingStop);
            SetLEDForSystem(0, 0, imgOutputAirblow);
            SetLEDForSystem(0, 0, imgOutputMagnet);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputDoor);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputAlarm);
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
            // Live readings are cleared along with the setup fields, so no stale temperature stays
            // on screen.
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

            // Heater and outside-sensor fields are cleared like the rest.
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHeatingShift, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");

            UpdateTextBlock(txtSetupOutsideControlSensor, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensor, "");
            UpdateTextBlock(txtSetupOutsideControlSensorLower, "");
            UpdateTextBlock(txtSetupOutsideControlSensorUpper, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensorLower, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensorUpper, "");
            // The schedule count and LOCK fields are cleared last.
            UpdateTextBlock(txtSetupDefrostScheduleCount, "");

            UpdateTextBlock(txtSetupLOCK, "");
        }
    }
}
