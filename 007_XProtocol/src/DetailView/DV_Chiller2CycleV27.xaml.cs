/*
 * Shows and edits the live state of a two-compressor chiller controller in a WPF detail view.
 * UpdateUI decodes one data block by address. Setup parameters 200 to 222 become formatted text,
 * the bit words at 223 and 224 drive status LEDs, the power button and the plant animation, and
 * the temperatures at 225 and 226 are displayed and passed to the realtime graph. Graph points are
 * queued onto the plotter's dispatcher, trimmed to a time window and appended to two observable
 * collections that Init binds to line graphs. The setup buttons open value or list dialogs for the
 * same addresses, taking current values from the displayed text or from controller.recent_data. A
 * one-second timer blinks the remote-stop text while address 227 is nonzero, and warmup_name
 * carries the label chosen from address 221 into the dialog for address 222.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Facilities;
using System.Windows.Threading;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller2CycleV27.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller2CycleV27 : BaseDetailView
    {
        /// <summary>
        /// Points for the series drawn in rt_colors[0] and labelled "temper", fed from address 225.
        /// Points are appended in time order, and the front-trimming loop in
        /// UpdateRealtimeGraphCall relies on that order.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Points for the second series, labelled "room_temp" and fed from address 226. A point is
        /// appended only when bit 0x02 of the show mask is set.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Line colours, in the same order as the two collections: index 0 for the first series,
        /// index 1 for the second.
        /// </summary>
        Color[] rt_colors = null;

        //Freeze Protectidon
        string warmup_name = string.Empty;
        /// <summary>
        /// Blinks txtRemoteStop while the controller reports a nonzero value at address 227.
        /// UpdateUI enables and disables it, and the Unloaded handler stops it.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;		//v2.7

        /// <summary>
        /// Parameterless constructor: controller and the name label stay unset, so only the timer,
        /// colours and graph series are prepared.
        /// </summary>
        public DV_Chiller2CycleV27()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller whose recent_data the setup handlers read, shows its name, then
        /// runs the shared Init.
        /// </summary>
        public DV_Chiller2CycleV27(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }
        

        /// <summary>
        /// Shared setup for both constructors. It must run after InitializeComponent because it
        /// uses realtimePlotter from the markup.
        /// </summary>
        void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            // One-second interval, so the text is visible for one second and hidden for the next.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping here keeps the timer from ticking after the view is unloaded; UpdateUI
            // enables it again if address 227 is still nonzero.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            //realtime graph
            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(255, 161, 0);
            rt_colors[1] = Color.FromRgb(75, 250, 6);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each collection gets its own data source with line thickness 2. Adding to a
            // collection later is what makes a new point appear on the chart.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("room_temp"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// The state is read back from the control on each tick, so the blink alternates from
        /// whatever visibility the text currently has.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible) ShowControl(txtRemoteStop, false);
            else ShowControl(txtRemoteStop, true);
        }
        
        /// <summary>
        /// Wraps a point collection for the chart. X is the point's Date converted through dateAxis
        /// so it lines up with the time axis, and Y is its Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Decodes one controller data block per call and returns without drawing for a null or
        /// empty block. currentTemp and currentRealTemp are filled on the way, so the graph gets
        /// both values at the end of each full pass.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // iTemp holds signed 16-bit reads and iValue2 unsigned ones; both are reused for each
            // address in turn.
            short iTemp;
            ushort iValue2;
            string valueString;

            double currentTemp = 0;
            double currentRealTemp = 0;

            // Setup
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // Signed temperatures are stored in tenths: raw 235 gives "23.5℃" and raw -123 gives
            // "-12.3℃".
            valueString = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupTemper, valueString);

            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            valueString = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupCoolingTolerance, valueString);

            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            valueString = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupRealTemper, valueString);

            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            valueString = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupRealTemperTolerance, valueString);

            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 204);
            // Raw 19 or below, negatives included, is shown as "unused" instead of a temperature,
            // so the lowest threshold displayed is raw 20, "2.0℃". The setup handler for this
            // address uses 19 as its matched value.
            if (iTemp <= 19) valueString = Res2Str("unused"); else valueString = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupLowTempAlarm, valueString);

            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            if (iTemp <= 19) valueString = Res2Str("unused"); else valueString = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupHighTempAlarm, valueString);

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 206);
            // Zero marks the delay as unused. Any other value is whole seconds, so 30 gives "30"
            // followed by the localized seconds text.
            if (iValue2 == 0) valueString = Res2Str("unused"); else valueString = string.Format("{0}{1}", iValue2, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, valueString);

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 207);
            // For the pump-down time, zero is shown as the fixed text "LP" rather than a localized
            // word.
            if (iValue2 == 0) valueString = "LP"; else valueString = string.Format("{0}{1}", iValue2, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDownTime, valueString);

            // Calibration offsets are read as signed bytes in tenths, so raw -5 gives "-0.5℃"; the
            // setup dialog allows -9.9 to 9.9.
            sbyte iTemp2 = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 208);
            valueString = string.Format("{0:F1}℃", iTemp2 * 0.1);
            UpdateTextBlock(txtSetupSensorCal, valueString);

            iTemp2 = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 209);
            valueString = string.Format("{0:F1}℃", iTemp2 * 0.1);
            UpdateTextBlock(txtSetupInletCal, valueString);

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 210);
            valueString = string.Format("{0}{1}", iValue2, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerCutReturnTime, valueString);

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
            valueString = string.Format("{0}{1}", iValue2, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelayTime, valueString);

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            valueString = string.Format("{0}{1}", iValue2, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, valueString);

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 213);
            // Only 0 and 1 have names; any other value shows the literal "unknown".
            if (iValue2 == 0) valueString = Res2Str("stop2"); else if (iValue2 == 1) valueString = Res2Str("run"); else valueString = "unknown";
            UpdateTextBlock(txtSetupCooling1Step, valueString);

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 214);
            if (iValue2 == 0) valueString = Res2Str("stop2"); else if (iValue2 == 1) valueString = Res2Str("run"); else valueString = "unknown";
            UpdateTextBlock(txtSetupCooling2Step, valueString);

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            valueString = string.Format("{0}{1}", iValue2, Res2Str("sec"));
            UpdateTextBlock(txtSetupCondensingStartDelay, valueString);

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            valueString = string.Format("{0}{1}", iValue2, Res2Str("sec"));
            UpdateTextBlock(txtSetupCondensingStopDelay, valueString);

            // Address 217 is skipped here. The CP operation mode has no text field, and its dialog
            // reads recent_data[17] instead.
            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            valueString = string.Format("{0}{1}", iValue2, Res2Str("sec"));
            UpdateTextBlock(txtSetupSupercoolingAlarm, valueString);

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (iValue2 == 0) valueString = Res2Str("unused"); else valueString = string.Format("{0}{1}", iValue2, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, valueString);

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (iValue2 == 0) valueString = Res2Str("unused"); else valueString = string.Format("{0}{1}", iValue2, Res2Str("minute"));
            UpdateTextBlock(txtSetupLPAlarm, valueString);

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 221); // 0x80 비트를 버리고 시행하도록 변경 - 프로토콜 사항
            // The chosen mode also sets warmup_name, which labels the address 222 row here and
            // becomes the dialog title in btnSetupWarmupTemper_Click. An unrecognized value sets
            // both to "unknown".
            if (iValue2 == 0)
            {
                UpdateTextBlock(txtSetupFreezingWarmupRun, Res2Str("warmingup"));
                warmup_name = Res2Str("warmingup_temper");
                UpdateTextBlock(txtSetupWarmupTemperName, warmup_name);
            }
            else if (iValue2 == 1)
            {
                UpdateTextBlock(txtSetupFreezingWarmupRun, Res2Str("freeze"));
                warmup_name = Res2Str("freeze_protection_temper");
                UpdateTextBlock(txtSetupWarmupTemperName, warmup_name);
            }
            else
            {
                UpdateTextBlock(txtSetupFreezingWarmupRun, "unknown");
                warmup_name = "unknown";
                UpdateTextBlock(txtSetupWarmupTemperName, "unknown");
            }

            // The warm-up temperature uses the same tenths scaling; its label was set from address
            // 221 just above.
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            valueString = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupWarmupTemper, valueString);


            // System State
            int nPos = Util.CalAddress.mGetConverterAddressPos(223);
            // Address 223 is a bit word read as two bytes starting at nPos. Bit 1 of the byte at
            // nPos + 1 drives the power button, the same bit imgPower_MouseUp passes when
            // toggling.
            SetImagePowerButton(imgPower, data[nPos + 1], 1);

            // The outputs are split across both bytes: bits 2, 4, 8, 32 and 64 of byte nPos + 1,
            // and bits 1, 2 and 4 of byte nPos. The animation below reuses these masks.
            SetLEDForSystem(data[nPos + 1], 2, imgSystemPump);
            SetLEDForSystem(data[nPos + 1], 4, imgSystemComp1);
            SetLEDForSystem(data[nPos + 1], 8, imgSystemSol1);
            SetLEDForSystem(data[nPos + 1], 32, imgSystemRoomHeater);
            SetLEDForSystem(data[nPos + 1], 64, imgSystemManualPump);

            SetLEDForSystem(data[nPos], 1, imgSystemComp2);
            SetLEDForSystem(data[nPos], 2, imgSystemSol2);
            SetLEDForSystem(data[nPos], 4, imgSystemCondensingPump);


            // System Animation
            if ((data[nPos + 1] & 2) > 0) UpdateAnimation(ani, "Pump", true);
            else UpdateAnimation(ani, "Pump", false);

            if ((data[nPos + 1] & 4) > 0) UpdateAnimation(ani, "Compressor1", true);
            else UpdateAnimation(ani, "Compressor1", false);

            if ((data[nPos] & 1) > 0) UpdateAnimation(ani, "Compressor2", true);
            else UpdateAnimation(ani, "Compressor2", false);

            if ((data[nPos + 1] & 8) > 0) UpdateAnimation(ani, "SolenoidValve1", true);
            else UpdateAnimation(ani, "SolenoidValve1", false);

            if ((data[nPos] & 2) > 0) UpdateAnimation(ani, "SolenoidValve2", true);
            else UpdateAnimation(ani, "SolenoidValve2", false);

            // Pipe1 animates when either bit 4 or bit 8 of byte nPos + 1 is set, and Pipe2 when
            // either bit 1 or bit 2 of byte nPos is set. For example, byte nPos + 1 = 0x0C turns
            // on Compressor1, SolenoidValve1 and Pipe1.
            if ((data[nPos + 1] & 4) > 0 || (data[nPos + 1] & 8) > 0) UpdateAnimation(ani, "Pipe1", true);
            else UpdateAnimation(ani, "Pipe1", false);

            if ((data[nPos] & 1) > 0 || (data[nPos] & 2) > 0) UpdateAnimation(ani, "Pipe2", true);
            else UpdateAnimation(ani, "Pipe2", false);

            // Defrost follows bit 32 of byte nPos, a bit that has no LED of its own above.
            if ((data[nPos] & 32) > 0) UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);


            // Warning
            nPos = Util.CalAddress.mGetConverterAddressPos(224);
            // Address 224 is a second bit word. All eight bits of byte nPos + 1 and the low seven
            // bits of byte nPos each light one warning LED; bit 128 of byte nPos is not shown.
            SetLEDForWarning(data[nPos + 1], 1, imgWarnComp2);
            SetLEDForWarning(data[nPos + 1], 2, imgWarnLP1);
            SetLEDForWarning(data[nPos + 1], 4, imgWarnPump);
            SetLEDForWarning(data[nPos + 1], 8, imgWarnComp1);
            SetLEDForWarning(data[nPos + 1], 16, imgWarnReverse);
            SetLEDForWarning(data[nPos + 1], 32, imgWarnWaterCircular);
            SetLEDForWarning(data[nPos + 1], 64, imgWarnTempSensor);
            SetLEDForWarning(data[nPos + 1], 128, imgWarnLP2);

            SetLEDForWarning(data[nPos], 1, imgWarnLowTemp);
            SetLEDForWarning(data[nPos], 2, imgWarnLP1Uncomportable);
            SetLEDForWarning(data[nPos], 4, imgWarnLP2Uncomportable);
            SetLEDForWarning(data[nPos], 8, imgWarnRoomTempSensor);
            SetLEDForWarning(data[nPos], 16, imgWarnSuperCooling);
            SetLEDForWarning(data[nPos], 32, imgWarnCondensing);
            SetLEDForWarning(data[nPos], 64, imgWarnHighTemp);


            // Controller display
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            // The scaled value is kept for the realtime graph call at the end as well as
            // displayed.
            currentTemp = iTemp * 0.1;
            valueString = string.Format("{0:F1}℃", currentTemp);
            UpdateTextBlock(curTemper, valueString);

            iTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            currentRealTemp = iTemp * 0.1;
            valueString = string.Format("{0:F1}℃", currentRealTemp);
            UpdateTextBlock(curRealTemper, valueString);	//v2.7

            iValue2 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 227);
            // A nonzero value starts the blink only if the timer is idle, so repeated blocks leave
            // a running timer alone. Zero stops it and hides the text, so it ends hidden rather
            // than in the last blink phase.
            if (iValue2 > 0) { if (!tFlickerRemoteStop.IsEnabled) tFlickerRemoteStop.IsEnabled = true; }
            else { tFlickerRemoteStop.IsEnabled = false; ShowControl(txtRemoteStop, false); }

            // Realtime graph
            UpdateRealtimeGraph(currentTemp, currentRealTemp, 0x03);
        }

        /// <summary>
        /// Queues the point asynchronously on the plotter's dispatcher, so the bound collections
        /// are changed on that dispatcher's thread. UpdateUI passes mask 0x03, so both series
        /// receive the point.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, byte bShowValues)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, bShowValues);

        }
        /// <summary>
        /// Matches UpdateRealtimeGraphCall so BeginInvoke can forward the three values as
        /// arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, byte bShowValues);
        /// <summary>
        /// Trims old points, then appends one timestamped point per series. The time is taken once
        /// in d so both new points share the same Date.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2, byte bShowValues)
        {
            DateTime d = DateTime.Now;

            try
            {
                // 최초 1회는 무조건 그림
                while (true)
                {
                    // Drops points older than RealtimeGraphWidth minutes from the front; with a
                    // width of 10, anything over 600 seconds old goes. Because points are appended
                    // in time order, the loop stops at the first point still inside the window.
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                // The second series is trimmed separately because it may hold fewer points when
                // bit 0x02 was not set.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }


                // If the newest first-series point is not older than d, the call returns without
                // adding to either series. Two calls within the same clock reading therefore add
                // only one point.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (d <= item.Date) return;         // 전 화면 Refresh 되는 것을 방지
                }

                // Bit 0x01 of the mask is not tested: the first series gets a point whenever the
                // timestamp check passes.
                RealtimeGraphItem item1 = new RealtimeGraphItem();
                item1.Date = d;
                item1.Rate = value1;
                rtgraph_col1.Add(item1);

                if ((bShowValues & 0x02) > 0)
                {
                    RealtimeGraphItem item2 = new RealtimeGraphItem();
                    item2.Date = d;
                    item2.Rate = value2;
                    rtgraph_col2.Add(item2);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with message and stack trace and swallowed, so the exception
                // does not propagate out of the dispatcher callback.
                Util.Logging.PrintLog("DV_Chiller2CycleV24::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Setup handlers pass the label, the displayed text, the unit, the address, a scale and
        /// the allowed range. The scale 10 mirrors the 0.1 that UpdateUI applies when formatting
        /// this address.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("-45.0~80.0", "℃");
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, rangeMessage, -45, 80);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("0.2~9.9", "℃");
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, rangeMessage, 0.2, 9.9);
        }

        private void btnSetupRealTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("-45.0~80.0", "℃");
            SetupControllerValue(Res2Str("room_temp"), txtSetupRealTemper.Text, "℃", 202, 10, rangeMessage, -45, 80);
        }

        private void btnSetupRealTemperTolerance_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("0.2~9.9", "℃");
            SetupControllerValue(Res2Str("room_temp_dev"), txtSetupRealTemperTolerance.Text, "℃", 203, 10, rangeMessage, 0.2, 9.9);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("2.0~80.0", "℃");
            // Besides the 2.0 to 80.0 range, these arguments give 19 as a single matched value
            // labelled "unused". The last argument says whether recent_data[4], which pairs with
            // address 204, currently equals 19.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 204, 10, rangeMessage, 2, 80, true, 19, Res2Str("unused"), (controller.recent_data[4] == 19));	//v2.7, temper -45 ~ 2.0 도 고려하여 재작성.
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("2.0~80.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 205, 10, rangeMessage, 2, 80, true, 19, Res2Str("unused"), (controller.recent_data[5] == 19));	//v2.7, temper -45 ~ 2.0 도 고려하여 재작성.
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("1~240", Res2Str("sec"));
            // Delay values use scale 1, with 0 as the matched "unused" value, matching the zero
            // case in UpdateUI.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 206, 1, rangeMessage, 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[6] == 0));
        }

        private void btnSetupPumpDownTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("1~240", Res2Str("sec"));
            // The matched value 0 is labelled "LP" here, the same text UpdateUI shows for a zero
            // pump-down time.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDownTime.Text, Res2Str("sec"), 207, 1, rangeMessage, 1, 250, true, 0, "LP",  (controller.recent_data[7] == 0));
        }

        private void btnSetupSensorCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("-9.9~9.9", "℃");
            // Calibration and time parameters go through ParameterSetupControllerValue with the
            // same argument layout as SetupControllerValue.
            ParameterSetupControllerValue(Res2Str("sensor_cal"), txtSetupSensorCal.Text, "℃", 208, 10, rangeMessage, -9.9, 9.9);
        }

        private void btnSetupInletCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("-9.9~9.9", "℃");
            ParameterSetupControllerValue(Res2Str("inlet_temper_cal"), txtSetupInletCal.Text, "℃", 209, 10, rangeMessage, -9.9, 9.9);
        }

        private void btnSetupPowerCutReturnTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("1~240", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturnTime.Text, Res2Str("sec"), 210, 1, rangeMessage, 1, 240);
        }

        private void btnSetupStopDelayTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("1~240", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelayTime.Text, Res2Str("sec"), 211, 1, rangeMessage, 1, 240);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("1~240", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 212, 1, rangeMessage, 1, 240);
        }

        private void btnSetupCooling1Step_Click(object sender, RoutedEventArgs e)
        {
            // List setups offer the choices 0 and 1 and pass the current raw value from
            // recent_data at the index that pairs with the address (13 for 213).
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop2"));
            items.Add(1, Res2Str("run"));

            SetupControllerListValue(Res2Str("cooling_step1"), controller.recent_data[13], 213, true, items);
        }

        private void btnSetupCooling2Step_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop2"));
            items.Add(1, Res2Str("run"));

            SetupControllerListValue(Res2Str("cooling_step2"), controller.recent_data[14], 214, true, items);
        }

        private void btnSetupCondensingStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("1~240", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("condenser_start_delay"), txtSetupCondensingStartDelay.Text, Res2Str("sec"), 215, 1, rangeMessage, 1, 240);
        }

        private void btnSetupCondensingStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("1~240", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("condenser_stop_delay"), txtSetupCondensingStopDelay.Text, Res2Str("sec"), 216, 1, rangeMessage, 1, 240);
        }

        /// <summary>
        /// Address 217 has no text field in UpdateUI, so its current value comes only from
        /// recent_data[17].
        /// </summary>
        private void btnSetupCPOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));

            SetupControllerListValue(Res2Str("cp_run"), controller.recent_data[17], 217, true, items);
        }

        private void btnSetupSupercoolingAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("1~240", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("supercooling_alarm"), txtSetupSupercoolingAlarm.Text, Res2Str("sec"), 218, 1, rangeMessage, 1, 240);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 219, 1, rangeMessage, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[19] == 0));
        }

        private void btnSetupLPAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("1~60", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLPAlarm.Text, Res2Str("minute"), 220, 1, rangeMessage, 1, 60, true, 0, Res2Str("unused"), (controller.recent_data[20] == 0));
        }

        /// <summary>
        /// Changing this mode also changes the label UpdateUI gives address 222 on the next block.
        /// </summary>
        private void btnSetupFreezingWarmupRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("warmingup"));
            items.Add(1, Res2Str("freeze_protection"));

            SetupControllerListValue(Res2Str("warmingup_freeze_protect"), controller.recent_data[21], 221, true, items);
        }

        private void btnSetupWarmupTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMessage = Range2Str("-45.0~80.0", "℃");
            // warmup_name is the dialog title, so the title follows the mode last read from
            // address 221; it is not set until UpdateUI has run.
            ParameterSetupControllerValue(warmup_name, txtSetupWarmupTemper.Text, "℃", 222, 10, rangeMessage, -45, 80);
        }

        /// <summary>
        /// Toggles the power bit by passing address 223, the current word from recent_data[23] and
        /// mask 1, the bit UpdateUI uses for imgPower.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A view built with the parameterless constructor has no controller; this guard shows
            // an error box instead of reading recent_data.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(223, (ushort)controller.recent_data[23], 1);
        }

        /// <summary>
        /// Blanks the view before data arrives. It stops the animation, resets each LED with zero
        /// value and mask, empties the text fields and resets the power button. The remote-stop
        /// timer and the graph collections are not touched here.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetLEDForSystem(0, 0, this.imgSystemPump);
            SetLEDForSystem(0, 0, this.imgSystemComp1);
            SetLEDForSystem(0, 0, this.imgSystemSol1);
            SetLEDForSystem(0, 0, this.imgSystemRoomHeater);
            SetLEDForSystem(0, 0, this.imgSystemManualPump);
            SetLEDForSystem(0, 0, this.imgSystemComp2);
            SetLEDForSystem(0, 0, this.imgSystemSol2);
            SetLEDForSystem(0, 0, this.imgSystemCondensingPump);

            SetLEDForSystem(0, 0, this.imgWarnComp2);
            SetLEDForSystem(0, 0, this.imgWarnLP1);
            SetLEDForSystem(0, 0, this.imgWarnPump);
            SetLEDForSystem(0, 0, this.imgWarnComp1);
            SetLEDForSystem(0, 0, this.imgWarnReverse);
            SetLEDForSystem(0, 0, this.imgWarnWaterCircular);
            SetLEDForSystem(0, 0, this.imgWarnTempSensor);
            SetLEDForSystem(0, 0, this.imgWarnLP2);
            SetLEDForSystem(0, 0, this.imgWarnLowTemp);
            SetLEDForSystem(0, 0, this.imgWarnLP1Uncomportable);
            SetLEDForSystem(0, 0, this.imgWarnLP2Uncomportable);
            SetLEDForSystem(0, 0, this.imgWarnRoomTempSensor);
            SetLEDForSystem(0, 0, this.imgWarnSuperCooling);
            SetLEDForSystem(0, 0, this.imgWarnCondensing);
            SetLEDForSystem(0, 0, this.imgWarnHighTemp);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curRealTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupRealTemper, "");
            UpdateTextBlock(txtSetupRealTemperTolerance, "");
            UpdateTextBlock(txtSetupLowTempAlarm, "");
            UpdateTextBlock(txtSetupHighTempAlarm, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDownTime, "");
            UpdateTextBlock(txtSetupSensorCal, "");
            UpdateTextBlock(txtSetupInletCal, "");
            UpdateTextBlock(txtSetupPowerCutReturnTime, "");
            UpdateTextBlock(txtSetupStopDelayTime, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCooling1Step, "");
            UpdateTextBlock(txtSetupCooling2Step, "");
            UpdateTextBlock(txtSetupCondensingStartDelay, "");
            UpdateTextBlock(txtSetupCondensingStopDelay, "");
            UpdateTextBlock(txtSetupSupercoolingAlarm, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupLPAlarm, "");
            UpdateTextBlock(txtSetupFreezingWarmupRun, "");
            UpdateTextBlock(txtSetupWarmupTemper, "");

            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
