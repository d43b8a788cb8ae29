/*
 * Shows one controller's live status and lets the user change its settings. UpdateUI takes a raw
 * byte snapshot and reads each field by register address through CalAddress, then fills LEDs, text
 * blocks and a scrolling temperature graph. The setup click handlers send new values through
 * base-class helpers, with limits and current states taken from controller.recent_data. A
 * background thread blinks the remote-stop label while bit 2 of register 224 is clear. UpdateUI
 * stops that thread once the bit is set again.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TIC2M_V11.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TIC2M_V11 : BaseDetailView
    {
        /// <summary>
        /// Builds the graph without a controller, so controller stays unset.
        /// </summary>
        public DV_TIC2M_V11()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// The controller name label is filled before the controller is stored, and Init then adds
        /// the graph series.
        /// </summary>
        public DV_TIC2M_V11(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;
            Init();
        }
        private void Init()
        {
            // Single-element array; index 0 is the colour of the only line, the module
            // temperature.
            System.Windows.Media.Color[] color1 = {
               System.Windows.Media.Color.FromRgb(0xff, 0xa1, 0x00)};
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // The plotted line reads from rtgraph_col1, so the adds and removals in
            // UpdateRealtimeGraphCall change what is drawn. The legend entry uses the localized
            // "temper" string.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color1[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            
        }
        /// <summary>
        /// Points of the module temperature series, oldest first. Apart from its creation in Init,
        /// only UpdateRealtimeGraphCall changes it, and always on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is each item's Date converted by dateAxis, so the horizontal axis is time. Y is
            // Rate, which holds the temperature in ℃.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }
        /// <summary>
        /// Null or empty data leaves the display unchanged. mGetConverterAddressPos turns a
        /// register address into a byte offset, and pos + 1 and pos + 0 pick the two bytes of that
        /// register for bit tests.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Int16 tempInt16; ushort tempU16; string str;
            double nModuleTemper;
            int pos = 0;

            // Masks 1 and 2 on the byte at pos + 1 drive output LEDs 1 and 2.
            pos = CalAddress.mGetConverterAddressPos(207);                               // Digital Output
            SetLEDForSystem(data[pos + 1], 1, imgOutput1);
            SetLEDForSystem(data[pos + 1], 2, imgOutput2);

            // Signed tenths of a degree: raw 253 gives 25.3℃ and raw -15 gives -1.5℃. The same
            // value feeds the graph at the end of this method.
            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 209);
            nModuleTemper = tempInt16 * 0.1;
            UpdateTextBlock(txtKeyValue1, string.Format("{0:F1}℃", nModuleTemper));      // Module Temperature
            
            // Mask 1 of this byte sets the power button image. When mask 2 is clear, a flicker
            // thread starts, but only if none is alive, so repeated updates never stack threads.
            pos = CalAddress.mGetConverterAddressPos(224);                               // Power & Remote
            SetImagePowerButton(imgPower, data[pos + 1], 1);
            if((data[pos + 1] & 2)==0)
            {
                if (thFlicker == null || !thFlicker.IsAlive)
                {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(RemoteFlicker);
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }
            else
            {
                // Hides the label and clears both flags so the flicker loop ends. Join waits at
                // most 500 ms, while the loop can sleep for 1500 ms. While the old thread is still
                // alive, the IsAlive check above keeps a new one from starting.
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                if (thFlicker != null && thFlicker.IsAlive)
                {
                    thFlicker.Join(500);
                }
            }

            // The byte at pos + 1 holds masks 1, 2, 4 and 16 for the whole, compressor, heater and
            // sensor warnings. The byte at pos + 0 holds masks 1 and 2 for the high and low
            // temperature warnings.
            pos = CalAddress.mGetConverterAddressPos(225);                               // Warning(Alarm)
            SetLEDForWarning(data[pos + 1], 1, imgWarnWhole);
            SetLEDForWarning(data[pos + 1], 2, imgWarnComp);
            SetLEDForWarning(data[pos + 1], 4, imgWarnHeater);
            SetLEDForWarning(data[pos + 1], 16, imgWarnSensor);
            SetLEDForWarning(data[pos + 0], 1, imgWarnHighTemp);
            SetLEDForWarning(data[pos + 0], 2, imgWarnLowTemp);

            // Registers 228 and 229 are signed tenths, formatted like the module temperature.
            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 228);
            str = string.Format("{0:F1}℃", tempInt16 * 0.1);
            UpdateTextBlock(txtSetupTemper, str);           // Temper

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 229);
            str = string.Format("{0:F1}℃", tempInt16 * 0.1);
            UpdateTextBlock(txtSetupCoolingDeviation, str); // Cooling Deviation

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 230);
            // Raw 0 shows the localized "unused" text instead of 0.0℃. This matches the 0 special
            // value that the heating-deviation setup handler uses.
            if (tempInt16 == 0) str = Res2Str("unused"); else str = string.Format("{0:F1}℃", tempInt16 * 0.1);
            UpdateTextBlock(txtSetupHeatingDeviation, str); // Heating Deviation

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 231);
            // Registers 231 to 237 are whole seconds, and 0 means unused. For example, raw 30
            // shows as 30 followed by the localized seconds suffix.
            if (tempInt16 == 0) str = Res2Str("unused"); else str = string.Format("{0}{1}", tempInt16, Res2Str("sec"));
            UpdateTextBlock(txtSetupOutageRecovery, str);   // Outage Recorvery

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 232);
            if (tempInt16 == 0) str = Res2Str("unused"); else str = string.Format("{0}{1}", tempInt16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, str);     // Cooling Delay

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 233);
            if (tempInt16 == 0) str = Res2Str("unused"); else str = string.Format("{0}{1}", tempInt16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, str);     // Heating Delay

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 234);
            if (tempInt16 == 0) str = Res2Str("unused"); else str = string.Format("{0}{1}", tempInt16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, str);        // Comp Delay

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 235);
            if (tempInt16 == 0) str = Res2Str("unused"); else str = string.Format("{0}{1}", tempInt16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarmDelay, str);     // Comp Alarm Delay

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 236);
            if (tempInt16 == 0) str = Res2Str("unused"); else str = string.Format("{0}{1}", tempInt16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeaterAlarmDelay, str);     // Heater Alarm Delay

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 237);
            if (tempInt16 == 0) str = Res2Str("unused"); else str = string.Format("{0}{1}", tempInt16, Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarmDelay, str);     // Remote Alarm Delay

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 238);
            // For the alarm thresholds, any value of -401 or below shows as unused. Raw -400 still
            // shows as -40.0℃, the lowest valid limit.
            if (tempInt16 <= -401 ) str = Res2Str("unused"); else str = string.Format("{0:F1}℃", tempInt16 * 0.1);
            UpdateTextBlock(txtSetupHighTemperAlarm, str);     // High Temper Alarm

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 239);
            if (tempInt16 <= -401) str = Res2Str("unused"); else str = string.Format("{0:F1}℃", tempInt16 * 0.1);
            UpdateTextBlock(txtSetupLowTemperAlarm, str);     // Low Temper Alarm

            // Unsigned counts of hours, so the shown range is 0 to 65535 with no sign.
            tempU16 = CalAddress.mGetConverterAddrToUInt16(data, 240);
            str = string.Format("{0}{1}", tempU16, Res2Str("hours"));
            UpdateTextBlock(txtCompAccumTime, str);            // Comp 누적시간

            tempU16 = CalAddress.mGetConverterAddrToUInt16(data, 241);
            str = string.Format("{0}{1}", tempU16, Res2Str("hours"));
            UpdateTextBlock(txtHeaterAccumTime, str);           // Heater 누적시간

            tempU16 = CalAddress.mGetConverterAddrToUInt16(data, 243);
            // Output function selector: 0 is compressor, 1 is heater and 2 is whole warning. Any
            // other value shows the literal, unlocalized "unknown".
            if (tempU16 == 0) str = Res2Str("comp"); else if (tempU16 == 1) str = Res2Str("heater");
            else if (tempU16 == 2) str = Res2Str("whole_warning"); else str = "unknown";
            UpdateTextBlock(txtOutput1, str);               // Digital Output1

            tempU16 = CalAddress.mGetConverterAddrToUInt16(data, 244);
            // Same selector mapping as output 1, read from register 244.
            if (tempU16 == 0) str = Res2Str("comp"); else if (tempU16 == 1) str = Res2Str("heater");
            else if (tempU16 == 2) str = Res2Str("whole_warning"); else str = "unknown";
            UpdateTextBlock(txtOutput2, str);               // Digital Output2

            // Sensor calibration (253) and the upper and lower control temperature limits (256,
            // 257) are all signed tenths of a degree.
            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 253);
            str = string.Format("{0:F1}℃", tempInt16 * 0.1);
            UpdateTextBlock(txtSetupSensorCal, str);        // Sensor Calibration

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 256);
            str = string.Format("{0:F1}℃", tempInt16 * 0.1);
            UpdateTextBlock(txtSetupTemperMax, str);        // 조절온도 상한치

            tempInt16 = CalAddress.mGetConverterAddrToInt16(data, 257);
            str = string.Format("{0:F1}℃", tempInt16 * 0.1);
            UpdateTextBlock(txtSetupTemperMin, str);        // 조절온도 하한치

            // Runs last, with the register 209 temperature, on every non-empty update.
            UpdateRealtimeGraph(nModuleTemper);
        }

        #region Realtime Graph
        /// <summary>
        /// Queues the update on the plotter's dispatcher without waiting, so UpdateUI may run on
        /// any thread while the collection is only changed on the UI thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        /// <summary>
        /// Drops points from the head while they are older than RealtimeGraphWidth minutes. With a
        /// width of 10, points older than 600 s are removed. Pruning stops at the first newer
        /// point, which relies on points being appended in time order. A timestamp not later than
        /// the last point is skipped, so dates strictly increase. Exceptions are logged and not
        /// rethrown.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime now = DateTime.Now;
            try
            {
                while (rtgraph_col1.Count > 0)
                {
                    var first = rtgraph_col1[0];
                    if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                if (rtgraph_col1.Count > 0)
                {
                    var last = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= last.Date)
                        return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_TIC2M_V11::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion

        #region Setup
        /// <summary>
        /// In every handler here, the recent_data index is the register address minus 200, such as
        /// 224 → 24 and 256 → 56. This handler passes register 224 with its current value and mask
        /// 1 for the power bit.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (null == controller)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue((ushort)224, (ushort)controller.recent_data[24], 1);
        }
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The allowed set-temperature range comes from the controller's current lower limit
            // (index 57) and upper limit (index 56) in tenths. For example, raw -100 and 500 give
            // the range -10.0~50.0℃.
            string range = string.Format("{0}:{1:F1}~{2:F1}℃", Res2Str("range"), controller.recent_data[57] * 0.1, controller.recent_data[56] * 0.1);
            // Temperature registers pass 10, matching the tenths encoding decoded in UpdateUI,
            // while second-based registers pass 1.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 228, 10, range, controller.recent_data[57] * 0.1, controller.recent_data[56] * 0.1);
        }
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 229, 10, Res2Str("range") + ":0.1~20.0℃", 0.1, 20);
        }
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The extra arguments name a special raw value (here 0) labelled "unused". The final
            // argument tells whether the register holds that value right now, read from
            // recent_data at click time.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 230, 10, Res2Str("range") + ":0.1~20.0℃", 0.1, 20, false, 0, Res2Str("unused"), controller.recent_data[30] == 0);
        }
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // The outage recovery range is 1 to 250 s with step 1, and 0 is offered as the unused
            // value.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, Res2Str("sec"), 231, 1, Res2Str("range") + string.Format(":1~250{0}", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Uses the plain helper, so no unused choice is offered, only 1 to 250 s.
            ParameterSetupControllerValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 232, 1, Res2Str("range") + string.Format(":1~250{0}", Res2Str("sec")), 1, 250);
        }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 233, 1, Res2Str("range") + string.Format(":1~250{0}", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // The compressor delay has a wider range of 1 to 600 s, with 0 as the unused value.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 234, 1, Res2Str("range") + string.Format(":1~600{0}", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        private void btnSetupCompAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            // The compressor, heater and remote alarm delays share the same 1 to 250 s range and
            // the same 0 unused value.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_alarm_delay"), txtSetupCompAlarmDelay.Text, Res2Str("sec"), 235, 1, Res2Str("range") + string.Format(":1~250{0}", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[35] == 0);
        }
        private void btnSetupHeaterAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heater_alarm_delay"), txtSetupHeaterAlarmDelay.Text, Res2Str("sec"), 236, 1, Res2Str("range") + string.Format(":1~250{0}", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[36] == 0);
        }
        private void btnSetupRemoteAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("remote") + " " + Res2Str("stop_delay"), txtSetupRemoteAlarmDelay.Text, Res2Str("sec"), 237, 1, Res2Str("range") + string.Format(":1~250{0}", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[37] == 0);
        }
        private void btnSetupHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            // -401 sits one step below the -400 raw limit (-40.0℃), so the unused marker never
            // collides with a valid threshold.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperAlarm.Text, "℃", 238, 10, Res2Str("range") + ":-40.0~150.0℃", -40, 150, true, -401, Res2Str("unused"), controller.recent_data[38] == -401);
        }
        private void btnSetupLowTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same -401 unused marker and -40 to 150 range as the high temperature alarm.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperAlarm.Text, "℃", 239, 10, Res2Str("range") + ":-40.0~150.0℃", -40, 150, true, -401, Res2Str("unused"), controller.recent_data[39] == -401);
        }
        private void btnSetupSensorCal_Click(object sender, RoutedEventArgs e)
        {
            // This overload takes the clicked button instead of a title and the current text.
            // Calibration is limited to -20 to 20℃ in tenths.
            ParameterSetupControllerValue(sender, "℃", 253, 10, Res2Str("range") + ":-20~20℃", -20, 20);
        }
        private void btnSetupTemperMax_Click(object sender, RoutedEventArgs e)
        {
            // The upper and lower control limits share the -40 to 150℃ range and are stored in
            // tenths.
            ParameterSetupControllerValue(sender, "℃", 256, 10, Res2Str("range") + ":-40.0~150.0℃", -40, 150);
        }
        private void btnSetupTemperMin_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 257, 10, Res2Str("range") + ":-40.0~150.0℃", -40, 150);
        }

        #endregion

        /// <summary>
        /// Blanks every text field and resets the power button and all LEDs to state 0. The warning
        /// LEDs are reset through SetLEDForSystem with a zero value.
        /// </summary>
        public override void InitializeUI()
        {
            UpdateTextBlock(txtKeyValue1, "");
            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0, 0, imgOutput1);
            SetLEDForSystem(0, 0, imgOutput2);
            SetLEDForSystem(0, 0, imgWarnWhole);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnSensor);
            SetLEDForSystem(0, 0, imgWarnHighTemp);
            SetLEDForSystem(0, 0, imgWarnLowTemp);
            UpdateTextBlock(txtKeyValue1, "");
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtHeaterAccumTime, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupTemperMax, "");
            UpdateTextBlock(txtSetupTemperMin, "");
            UpdateTextBlock(txtSetupSensorCal, "");
            UpdateTextBlock(txtSetupCompAlarmDelay, "");
            UpdateTextBlock(txtSetupHeaterAlarmDelay, "");
            UpdateTextBlock(txtSetupRemoteAlarmDelay, "");
            UpdateTextBlock(txtSetupLowTemperAlarm, "");
            UpdateTextBlock(txtSetupHighTemperAlarm, "");
        }

        #region Update UI Delegate
        /// <summary>
        /// Signature used to queue UpdateRealtimeGraphCall on the plotter's dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);
        #endregion

        #region Remote Stop and Remote Stop Flicker
        /// <summary>
        /// bFlicker picks the next blink phase; bthFlicker keeps the flicker loop alive. UpdateUI
        /// sets both to start the loop and clears both to stop it.
        /// </summary>
        bool bFlicker = false;
        Thread thFlicker = null;            // Remote Stop Flicker
        bool bthFlicker = false;
        private delegate void UPdateRemoteVisibility(bool bVal);
        /// <summary>
        /// On the label's own thread, it sets Visible or Hidden directly. Hidden keeps the layout
        /// space. From any other thread, it queues itself on the label's dispatcher with the same
        /// argument.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess())
                if (bVal) txtRemoteStop.Visibility = System.Windows.Visibility.Visible; else txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            else txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
        }

        /// <summary>
        /// Shows the label for 1500 ms, then hides it for 500 ms, for a 2 s cycle. After bthFlicker
        /// is cleared, the loop ends once the current sleep finishes.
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

    }
}
