/*
 * Shows one controller's defrost and temperature settings, status LEDs, equipment animation and a
 * live temperature graph, and lets the user change the settings. UpdateUI decodes a raw byte
 * packet: most fields are 16-bit words with the high byte first, and the words at data[34],
 * data[35] and data[36] are read as bit flags. Each decoded value is formatted into a text block,
 * and the current temperature is queued to the plotter's dispatcher for the graph. Click handlers
 * open setup dialogs that get the shown text, a numeric identifier, a scale and a range, and some
 * also get a raw value from controller.recent_data. InitializeUI blanks the view.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_GARTEVEX3301L_NS_DEFROST_V201.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301L_NS_DEFROST_V201 : BaseDetailView
    {
        /// <summary>
        /// Current-temperature points for the graph, oldest first. They are added and pruned only
        /// inside UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Flips txtRemoteStop's visibility once a second. Init creates and wires it but does not
        /// start it.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;
        public DV_GARTEVEX3301L_NS_DEFROST_V201()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Sets the controller label and the controller before Init. The parameterless constructor
        /// leaves controller as the base class sets it, and UpdateUI returns early while it is
        /// null.
        /// </summary>
        public DV_GARTEVEX3301L_NS_DEFROST_V201(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            System.Windows.Media.Color[] tempC = { System.Windows.Media.Color.FromRgb(255, 161, 0) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // The collection is wrapped while still empty; points added to rtgraph_col1 later
            // reach the plot through this data source, drawn in orange at thickness 2.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), tempC[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            // Each tick inverts the current state, so a running timer makes the text blink with a
            // two-second period.
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }
        delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// X comes from dateAxis.ConvertToDouble, so the plotted points use the same scale as the
        /// time axis. Y is the stored temperature.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }
        /// <summary>
        /// Only null, empty or controller-less input is rejected. Every later read indexes up to
        /// data[48], so a non-empty packet shorter than 49 bytes throws IndexOutOfRangeException.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;
            if (controller == null)
                return;

            // tByte is reused for each word. The higher-index byte goes into tByte[0] so that
            // BitConverter, on a little-endian machine, treats data[n] as the high byte of
            // data[n..n+1].
            byte[] tByte = new byte[2];
            tByte[0] = data[4];
            tByte[1] = data[3]; short btemp; double dotemp;ushort dotemp2;
            // Signed tenths of a degree: data[3]=0x00 and data[4]=0xFA give 250, so 25.0; 0xFF,
            // 0x9C give -100, so -10.0.
            btemp = BitConverter.ToInt16(tByte, 0); dotemp = btemp * 0.1;
            // Unformatted ToString drops trailing zeros, so 25.0 shows as "25℃", while the current
            // temperature later uses F1.
            string value = dotemp.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperMainPanel, value);
            UpdateTextBlock(txtSetupTemper, value);

            tByte[0] = data[6];
            tByte[1] = data[5];
            btemp = BitConverter.ToInt16(tByte, 0); dotemp=btemp * 0.1;
            value = dotemp.ToString() + "℃";
            UpdateTextBlock(txtSetupToleranceTemper, value);

            tByte[0] = data[8];
            tByte[1] = data[7];
            dotemp2 = BitConverter.ToUInt16(tByte, 0); 
            // A raw 0 shows the unused text; any other value is shown as a count followed by the
            // hours string, for example 6 becomes "6" plus that string.
            if (dotemp2 == 0)  value = Res2Str("unused");   //해제
            else value = String.Format("{0}{1}", dotemp2, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostCycle, value);

            tByte[0] = data[10];
            tByte[1] = data[9];
            dotemp2 = BitConverter.ToUInt16(tByte, 0);
            value = dotemp2.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, value);

            tByte[0] = data[12];
            tByte[1] = data[11];
            // Only the single byte data[12] is read, as a signed value: 0xFB is -5, so -0.5℃. The
            // tByte bytes set just above are not used.
            sbyte sin = (sbyte)data[12]; dotemp = sin * 0.1;
            value = dotemp.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorTolerance, value);

            tByte[0] = data[14];
            tByte[1] = data[13];
            dotemp2 = BitConverter.ToUInt16(tByte, 0);
            // Raw values of 19 or less show the unused text. 20 and above are tenths of a degree,
            // so 20 gives "2℃" and 250 gives "25℃". The low and high temperature dialogs use the
            // same 19.
            if (dotemp2 > 19)
            {
               dotemp = dotemp2 * 0.1;
                value = dotemp.ToString() + "℃";
            }
            else value = Res2Str("unused");
            UpdateTextBlock(txtSetupLowTemper, value);

            tByte[0] = data[16];
            tByte[1] = data[15];
            dotemp2 = BitConverter.ToUInt16(tByte, 0);
            if (dotemp2 > 19)
            {
                dotemp = dotemp2 * 0.1;
                value = dotemp.ToString() + "℃";
            }
            else value = Res2Str("unused");
            UpdateTextBlock(txtSetupHiTemper, value);

            tByte[0] = data[20];
            tByte[1] = data[19];
            dotemp2 = BitConverter.ToUInt16(tByte, 0);
            // Two-way choices like this one treat 0 as the first option and any nonzero value as
            // the second, matching items 0 and 1 in the list dialogs.
            if (dotemp2 == 0)  value = Res2Str("natural");
            else value = Res2Str("heater");
            UpdateTextBlock(txtSetupDefrostType, value);

            tByte[0] = data[24];
            tByte[1] = data[23];
            dotemp2 = BitConverter.ToUInt16(tByte, 0);
            if (dotemp2 == 0)  value = Res2Str("unused");   //해제
            else value = dotemp2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowAfterDefrosting, value);

            tByte[0] = data[28];
            tByte[1] = data[27];
            btemp = BitConverter.ToInt16(tByte, 0);
            // This word is signed, and 0 shows as "LP". The pump-down dialog matches 0 to the same
            // "LP" text.
            if (btemp == 0)  value = "LP";
            else value = btemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, value);

            tByte[0] = data[32];
            tByte[1] = data[31];
            dotemp2 = BitConverter.ToUInt16(tByte, 0);
            // Here the marker for unused is 1, not 0. Any other value is shown in tenths of a
            // degree, including 0, which shows "0℃".
            if (dotemp2 == 1) value = Res2Str("unused");
            else
            {
                dotemp = dotemp2 * 0.1;
                value = dotemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingTolerance, value);

            tByte[0] = data[46];
            tByte[1] = data[45];
            dotemp2 = BitConverter.ToUInt16(tByte, 0);
            if (dotemp2 == 0)  value = Res2Str("manual");
            else value = Res2Str("auto");
            UpdateTextBlock(txtSetupAirBlowtType, value);

            tByte[0] = data[48];
            tByte[1] = data[47];
            dotemp2 = BitConverter.ToUInt16(tByte, 0);
            if (dotemp2 == 0)  value = "LP";
            else value = Res2Str("defrost");
            UpdateTextBlock(txtSetupDI1, value);

            // data[34] is the low byte of the word at data[33..34]. It drives the power and
            // defrost images, the system LEDs and the animations below.
            SetImagePowerButton(imgPower, data[34], 1);
            SetImageDefrostButton(imgForcedDefrost, data[34], 2);

            /*   system status : byte0 */
            SetLEDForSystem(data[34], 0x02, imgSystemDefrost);
            SetLEDForSystem(data[34], 0x04, imgSystemSol);
            SetLEDForSystem(data[34], 0x08, imgSystemComp);
            SetLEDForSystem(data[34], 0x10, imgSystemFan);
            SetLEDForSystem(data[34], 0x20, imgSystemDefrostHeater);
            SetLEDForSystem(data[34], 0x40, imgSystemRoomHeater);

            /* warning status : byte1 */
            SetLEDForWarning(data[36], 0x01, imgWarnSensor);
            // Warning bits are split across data[35] and data[36]. Masks not listed here are
            // ignored.
            SetLEDForWarning(data[36], 0x10, imgWarnLowTemper);
            SetLEDForWarning(data[36], 0x20, imgWarnHiTemper);
            SetLEDForWarning(data[36], 0x40, imgWarnComp);
            SetLEDForWarning(data[36], 0x80, imgWarnFan);
            SetLEDForWarning(data[35], 0x10, imgWarnLP);
            SetLEDForWarning(data[35], 0x80, imgWarnLPUnstabled);

            /* sensors */
            tByte[0] = data[38];
            tByte[1] = data[37];
            btemp = BitConverter.ToInt16(tByte, 0); dotemp = btemp * 0.1;
            double dValue1 = dotemp;
            // F1 always keeps one decimal, so 25 shows "25.0℃". The same double is what gets
            // graphed.
            value = string.Format("{0:F1}℃", dValue1);
            UpdateTextBlock(txtCurTemperMainPanel, value);



            // The defrost animation runs when any of bits 0x02, 0x20 or 0x40 is set, for example
            // data[34]=0x20 with no other defrost bit.
            if ((data[34] & 0x02) > 0 || (data[34] & 0x20) > 0 || (data[34] & 0x40) > 0) UpdateAnimation(ani, "Defrost",true);
            else UpdateAnimation(ani, "Defrost", false);

            if ((data[34] & 0x04) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);

            // Compressor and condenser are driven together by the single bit 0x08.
            if ((data[34] & 0x08) > 0) { UpdateAnimation(ani, "Compressor", true); UpdateAnimation(ani, "Condensor", true); }
            else { UpdateAnimation(ani, "Compressor", false); UpdateAnimation(ani, "Condensor", false); }

            if ((data[34] & 0x10) > 0) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false);

            // The pipe animates when either the 0x04 or the 0x08 bit is set, so it stays on while
            // only one of the two runs.
            if ((data[34] & 0x04) > 0 || (data[34] & 0x08) > 0) UpdateAnimation(ani, "Pipe", true);
            else UpdateAnimation(ani, "Pipe", false);

            // Called last, after all text and LED updates for this packet.
            UpdateRealtimeGraph(dValue1);           

        }
        /// <summary>
        /// BeginInvoke queues the call and returns at once, so UpdateUI does not wait for the
        /// graph. The point is added later on the plotter's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        private void UpdateRealtimeGraphCall(double value1)
        {
            // The timestamp for the new point is taken before pruning. Pruning reads the clock
            // again on each pass through the loop.
            DateTime now = DateTime.Now;
            try
            {
                while (rtgraph_col1.Count > 0)
                {
                    var first = rtgraph_col1[0];

                    // RealtimeGraphWidth is multiplied by 60 and compared in seconds. A width of
                    // 10 keeps 600 s of points, and points older than that are removed from the
                    // front until a newer one is found.
                    if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                if (rtgraph_col1.Count > 0)
                {
                    var last = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A new point must be strictly later than the last one. Two calls within the
                    // same clock tick add only the first, so X values keep increasing.
                    if (now <= last.Date)
                        return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
            }
            catch (Exception e)
            {
                // Any exception is logged and swallowed, so one failed update does not stop later
                // ones. Points pruned before the failure stay removed.
                Logging.PrintLog("DV_GARTEVEX3301LV24::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// In these handlers the identifier is 200+k and recent_data[k] is the value they read. k
        /// also counts words from data[3] in UpdateUI: k=0 is data[3..4] and k=22 is data[47..48].
        /// A factor of 10 goes with fields that UpdateUI shows in tenths, and 1 with whole units.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, String.Format("{0}:-45~45℃", Res2Str("range")), -45, 45);
        }
        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("temper_dev"), txtSetupToleranceTemper.Text, "℃", 201, 10, String.Format("{0}:0.2~9.9℃", Res2Str("range")), 0.2, 9.9);
        }
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hour"), 202, 1, String.Format("{0}:0~24{1}", Res2Str("range"), Res2Str("hour")), 0, 24);
        }
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1, String.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute")), 1, 59);
        }
        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            // At factor 10 the range -5~5 spans -50..50, which fits the -128..127 of the signed
            // byte UpdateUI decodes from data[12].
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupSensorTolerance.Text, "℃", 204, 10, String.Format("{0}:-5~5℃", Res2Str("range")), -5, 5);
        }
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // 19 is the raw value that means unused. The last argument is true only when the
            // stored word is exactly 19, while the display already shows unused for anything at 19
            // or below.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 205, 10, String.Format("{0}:2.0~30.0℃", Res2Str("range")), 2, 30.0, true, 19, Res2Str("unused"), controller.recent_data[5]==19);
        }
        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", 206, 10, String.Format("{0}:2.0~30.0℃", Res2Str("range")), 2, 30, true, 19, Res2Str("unused"), controller.recent_data[6]==19);
        }
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            // The current selection is the raw stored word. UpdateUI shows any nonzero value as
            // heater, while this list offers only 0 and 1.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
        }
        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowAfterDefrosting.Text, Res2Str("sec"), 210, 1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, false, 0, Res2Str("unused"), controller.recent_data[10]==0);
        }
        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("continued"));
            items.Add(1, Res2Str("interlock2"));
            // Identifier 211 with recent_data[11] follows the 200+k pattern; UpdateUI shows no
            // text for the matching word at data[25..26].
            SetupControllerListValue("냉동시 송풍제어", controller.recent_data[11], 211, true, items);
        }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // 0 is matched to "LP", the same text UpdateUI shows for a stored 0, and values 1~250
            // are seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 212, 1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, "LP", controller.recent_data[12] == 0);
        }
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Unlike most of the other handlers, the unused marker here is 1, matching the display
            // rule in UpdateUI.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 214, 10, String.Format("{0}:0.2~9.9℃", Res2Str("range")), 0.2, 9.9, false, 1, Res2Str("unused"), controller.recent_data[14]==1);
        }
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[21], 221, true, items);
        }
        private void btnSetupDI1_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, "LP");
            items.Add(1, Res2Str("defrost"));
            SetupControllerListValue("DI1", controller.recent_data[22], 222, true, items);
        }
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Identifier 215 and recent_data[15] follow the 200+k pattern, pointing at the word
            // whose low byte, data[34], carries the power and defrost bits. The last argument 1 is
            // also the one passed to SetImagePowerButton.
            SetupChangePowerValue(215,(ushort)controller.recent_data[15], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // This uses the same identifier and word as the power toggle. It differs only in the
            // last argument, 2, which matches the one passed to SetImageDefrostButton.
            SetupChangeDefrostValue(215,(ushort)controller.recent_data[15],2);
        }

        /// <summary>
        /// Returns the view to a blank state: animations stop, the power image and every LED get
        /// zero flags, and most setting texts are cleared.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            // The last argument 0 differs from the 1 that UpdateUI passes.
            SetImagePowerButton(imgPower, 0, 0);
            /* system status : byte0 */
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, imgSystemRoomHeater);
            /* warning status : byte1 */
            SetLEDForSystem(0, 0, imgWarnSensor);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHiTemper);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLPUnstabled);

            // AirBlowType and DI1 are not cleared here, so they keep their last text until the
            // next packet.
            UpdateTextBlock(txtSetupTemperMainPanel, "");
            UpdateTextBlock(txtCurTemperMainPanel, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupToleranceTemper, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupSensorTolerance, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowAfterDefrosting, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
        }
    }
}
