/*
 * Shows one temperature/humidity controller's live readings, relay and alarm states and stored
 * settings, and lets the user edit those settings. UpdateUI takes a raw register block and decodes
 * it through Util.CalAddress. It fills text blocks, LED images and HVAC border styles, then feeds
 * the live temperature and humidity into two time-windowed series on a DynamicDataDisplay chart.
 * The click handlers build a range caption or a value list and pass a register address to
 * base-class setup helpers, reading current values from controller.recent_data at index address
 * minus 200. InitializeUI blanks the display again.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Ink;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_THIC4M_V10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_THIC4M_V10 : XProtocol.DetailView.BaseDetailView
    {
        /// <summary>
        /// Live temperature points in time order, oldest first. UpdateRealtimeGraphCall trims old
        /// points from the front and appends at the back, adding a point here in the same step as
        /// rtgraph_col2 with the same timestamp.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Live humidity points, kept by the same trimming and appending rules as rtgraph_col1.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Border styles for an active and an inactive HVAC function, looked up from this control's
        /// resources by the full constructor. They stay null when only the parameterless
        /// constructor ran.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// Builds only the XAML tree and leaves controller, the HVAC styles and the graph
        /// collections unset. The full constructor below is the one that prepares them.
        /// </summary>
        public DV_THIC4M_V10()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wires the view to a controller and prepares the chart. The constructor must run before
        /// UpdateUI, because UpdateUI relies on the styles and collections created here.
        /// </summary>
        public DV_THIC4M_V10(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // Shows the controller name passed in by the caller. The name is not derived from
            // ctrl.
            UpdateTextBlock(txtDetailController, controllerName);

            this.controller = ctrl;

            // The "as Style" casts yield null rather than throwing when a resource key is missing
            // or holds another type.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // Index 0 colours the first series added (temperature) and index 1 the second
            // (humidity), so the array order must match the AddLineGraph order below.
            Color[] colors = new Color[2];

            colors[0] = Color.FromRgb(255, 161, 0);
            colors[1] = Color.FromRgb(75, 250, 6);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // The plotter draws from these two collections, so the Add and RemoveAt calls in
            // UpdateRealtimeGraphCall are what change the curves. Res2Str supplies the localized
            // legend names.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("humi"));

            // Moves the chart legend to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Delegate type that lets UpdateRealtimeGraphCall be queued on the plotter's dispatcher
        /// with its two double arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Queues the graph update on the plotter's UI thread with BeginInvoke and returns without
        /// waiting. UpdateUI can therefore run on another thread while the collections are changed
        /// only on the UI thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Runs on the UI thread. It drops points older than the configured window from both
        /// series, then appends one new point to each unless the clock has not moved past the
        /// newest point. Any exception is logged and swallowed, so one bad update leaves the chart
        /// as it was.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // The same timestamp is taken once and used for both new points, so the temperature
            // and humidity curves share x values.
            DateTime now = DateTime.Now;

            try
            {
                // Points are appended in time order, so the oldest is always at index 0. The loop
                // removes from the front until it meets a point inside the window or the list is
                // empty. Example: with RealtimeGraphWidth 5, the window is 300 seconds, so a point
                // 301 seconds old is removed and one 299 seconds old stops the loop.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem temp_item = rtgraph_col1[0];

                        if ((DateTime.Now - temp_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Same trimming as above for the humidity series, using the same window read from
                // XProtocolManager.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem temp_item = rtgraph_col2[0];

                        if ((DateTime.Now - temp_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Only the temperature series is checked. Both series always receive their points
                // together, so its newest timestamp stands for both.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem temp_item = rtgraph_col1[rtgraph_col1.Count - 1];

                    // If the newest point is not older than now (two calls within one clock tick,
                    // or the clock set back), both new samples are dropped. This keeps the x
                    // values strictly increasing.
                    if (now <= temp_item.Date) return;
                }

                // The temperature point is added first and the humidity point right after with the
                // same Date, so a failure between the two is the only way the series could differ
                // in length.
                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = value1
                });
                // Humidity point paired with the temperature point above.
                rtgraph_col2.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = value2
                });
            }
            catch (Exception e)
            {
                // The failure is written to the log with its stack trace. Nothing is rethrown, so
                // the dispatcher keeps running.
                Util.Logging.PrintLog("DV_THSensor::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Wraps a collection as a chart data source. The result reads the live collection, so
        /// later changes to it are what the plot shows.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X is the item's Date converted by dateAxis, so the values line up with the chart's
            // time axis. Y is the stored value unchanged, already scaled to degrees or percent by
            // UpdateUI.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Delegate type used to queue SetHVACStateCall on a border's dispatcher.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Posts the style change to the border's own dispatcher and returns at once. UpdateUI can
        /// call it from any thread.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
            
        }
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            // true selects the HVACStateON style and false the HVACStateOFF style. If a resource
            // was missing, the border gets a null style.
            if (bHVACState) bd.Style = hvacOnStyle;
            else bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Decodes one full register block into the display. Registers are read by address through
        /// Util.CalAddress: flag words give positions into data, and value registers give signed or
        /// unsigned 16-bit numbers. A null or empty block leaves the view unchanged. The graph is
        /// updated last, with the live values read at 209 and 210.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Returns before any index is computed, so an empty block never reaches the data[v +
            // 1] reads below.
            if (data == null) return;
            if (data.Length == 0) return;

            Int16 v2;
            UInt16 v1;
            string v3;

            // Byte position of a flag register inside data. It is reused for addresses 207, 224
            // and 225. Each register's two bytes are at v and v + 1.
            int v = 0;

            //OUT LED
            v = Util.CalAddress.mGetConverterAddressPos(207);

            // Bits 0x01, 0x02, 0x04 and 0x08 of the byte at v + 1 drive the four output LEDs, one
            // bit each.
            SetLEDForSystem(data[v + 1], 0x01, imgOutput1);
            SetLEDForSystem(data[v + 1], 0x02, imgOutput2);
            SetLEDForSystem(data[v + 1], 0x04, imgOutput3);
            SetLEDForSystem(data[v + 1], 0x08, imgOutput4);
            //FLOAT1
            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 209);            
            // Register 209 holds tenths of a degree as a signed value. Example: raw 235 becomes
            // 23.5 and shows "23.5℃", and raw -52 becomes -5.2. This value is kept for the graph
            // at the end.
            double sRealTemper = (double)v2 * 0.1;
            v3 = String.Format("{0:F1}℃", sRealTemper);
            // Format F1 always shows one decimal, matching the 0.1 resolution of the register.
            UpdateTextBlock(txtKeyValue1, v3);
            //FLOAT2
            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            // Register 210 holds the live humidity in tenths of a percent. Example: raw 456 shows
            // "45.6%". It is also kept for the graph.
            double sRealHumi = (double)v2 * 0.1;
            v3 = String.Format("{0:F1}%", sRealHumi);
            UpdateTextBlock(txtKeyValue2, v3);
            //LED RH-1
            v = Util.CalAddress.mGetConverterAddressPos(224);

            // The power button image follows bit 0x01 of the byte at v + 1 of register 224.
            // imgPower_MouseUp later sends that same 0x0001 mask back for this address.
            SetImagePowerButton(imgPower, data[v + 1], 0x01);

            // Cooling is bit 0x80 of the byte at v + 1, while heating, humidify and dehumidify are
            // bits 0x01, 0x02 and 0x04 of the byte at v + 0. Each sets its border to the ON or OFF
            // style.
            if ((data[v + 1] & 0x80) > 0)SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);

            if ((data[v + 0] & 0x01) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);

            if ((data[v + 0] & 0x02) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);

            if ((data[v + 0] & 0x04) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);

            //ERROR LED
            v = Util.CalAddress.mGetConverterAddressPos(225);

            // Register 225 packs twelve alarm flags. Eight sensor and device faults sit in the
            // byte at v + 1, one bit each from 0x01 to 0x80.
            SetLEDForWarning(data[v + 1], 0x01, imgWarnTemperSensor);
            SetLEDForWarning(data[v + 1], 0x02, imgWarnHumiSensor);
            SetLEDForWarning(data[v + 1], 0x04, imgWarnTemperHumiSensor);
            SetLEDForWarning(data[v + 1], 0x08, imgWarnFan);
            SetLEDForWarning(data[v + 1], 0x10, imgWarnCooling);
            SetLEDForWarning(data[v + 1], 0x20, imgWarnHeating);
            SetLEDForWarning(data[v + 1], 0x40, imgWarnHumidify);
            SetLEDForWarning(data[v + 1], 0x80, imgWarnDeHumidify);

            // The four high and low limit alarms use the low four bits of the byte at v + 0.
            SetLEDForWarning(data[v + 0], 0x01, imgWarnHighTemper);
            SetLEDForWarning(data[v + 0], 0x02, imgWarnLowTemper);
            SetLEDForWarning(data[v + 0], 0x04, imgWarnHighHumi);
            SetLEDForWarning(data[v + 0], 0x08, imgWarnLowHumi);

            //temper, humidity
            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 228);            
            // Setpoints at 228 and 229 are signed tenths, shown with one decimal like the live
            // values.
            v3 = String.Format("{0:F1}℃", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupTemper, v3);

            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            v3 = String.Format("{0:F1}%", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupHumi, v3);
            //cooling, heating, humidity, dehumidifier
            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            // For the four deviation registers (230 to 233), a raw 0 is shown as the localized
            // "unused" text. Any other value is tenths, for example raw 15 shows "1.5℃". The edit
            // dialogs allow 0.1 and up, which is raw 1 or more, so 0 never clashes with a real
            // setting.
            if (v2 == 0) v3 = Res2Str("unused");
            else v3 = String.Format("{0:F1}℃", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupCoolingDeviation, v3);

            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            if (v2 == 0) v3 = Res2Str("unused");
            else v3 = String.Format("{0:F1}℃", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupHeatingDeviation, v3);

            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            if (v2 == 0) v3 = Res2Str("unused");
            else v3 = String.Format("{0:F1}%", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupHumiDeviation, v3);

            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
            if (v2 == 0) v3 = Res2Str("unused");
            else v3 = String.Format("{0:F1}%", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupDeHumiDeviation, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            // Registers 234 and 235 are whole seconds, shown as number plus the localized "sec"
            // text. 0 means unused, and the dialog range 1 to 250 keeps real values away from 0.
            if (v1 == 0) v3 = Res2Str("unused");
            else v3 = String.Format("{0}{1}", v1, Res2Str("sec"));
            UpdateTextBlock(txtSetupOutageRecovery, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (v1 == 0) v3 = Res2Str("unused");
            else v3 = String.Format("{0}{1}", v1, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, v3);
            //delay
            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            // The four delays at 236 to 239 have no unused state, so even 0 is shown as a number
            // of seconds.
            v3 = String.Format("{0}{1}", v1, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            v3 = String.Format("{0}{1}", v1, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            v3 = String.Format("{0}{1}", v1, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumiDelay, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            v3 = String.Format("{0}{1}", v1, Res2Str("sec"));
            UpdateTextBlock(txtSetupDeHumiDelay, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            // Register 240 uses the same rule as 234 and 235: 0 is shown as "unused", anything
            // else as seconds.
            if (v1 == 0) v3 = Res2Str("unused");
            else v3 = String.Format("{0}{1}", v1, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, v3);

            //fan type
            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            // Fan type: 0 shows "always" and 1 shows "auto". Any other value leaves v3 holding the
            // text built for the previous register.
            if (v1 == 0) v3 = Res2Str("always");
            else if (v1 == 1) v3 = Res2Str("auto");
            UpdateTextBlock(txtSetupFanType, v3);

            //fan, comp, heater, humidity, dehumi
            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            // Alarm delays at 242 to 246 follow the same rule: 0 shows "unused", anything else
            // shows whole seconds.
            if (v1 == 0) v3 = Res2Str("unused");
            else v3 = String.Format("{0}{1}", v1, Res2Str("sec"));
            UpdateTextBlock(txtSetupFanAlarmDelay, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (v1 == 0) v3 = Res2Str("unused");
            else v3 = String.Format("{0}{1}", v1, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarmDelay, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            if (v1 == 0) v3 = Res2Str("unused");
            else v3 = String.Format("{0}{1}", v1, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeaterAlarmDelay, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            if (v1 == 0) v3 = Res2Str("unused");
            else v3 = String.Format("{0}{1}", v1, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumiAlarmDelay, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            if (v1 == 0) v3 = Res2Str("unused");
            else v3 = String.Format("{0}{1}", v1, Res2Str("sec"));
            UpdateTextBlock(txtSetupDeHumiAlarmDelay, v3);

            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            // For the two temperature alarm limits, -401 marks unused. The editable range -40.0 to
            // 100.0 is raw -400 to 1000 in tenths, so -401 sits one step below the lowest real
            // value.
            if (v2 == -401) v3 = Res2Str("unused");
            else v3 = String.Format("{0:F1}℃", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupHighTemperAlarm, v3);

            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            if (v2 == -401) v3 = Res2Str("unused");
            else v3 = String.Format("{0:F1}℃", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupLowTemperAlarm, v3);

            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            // For the humidity alarm limits, -1 marks unused. This is one step below raw 0, the
            // bottom of the 0.0 to 100.0 range.
            if (v2 == -1) v3 = Res2Str("unused");
            else v3 = String.Format("{0:F1}%", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupHighHumiAlarm, v3);

            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            if (v2 == -1) v3 = Res2Str("unused");
            else v3 = String.Format("{0:F1}%", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupLowHumiAlarm, v3);

            //accumulate time
            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            // Accumulated run times at 251 to 255 are unsigned whole hours with no scaling. The
            // largest value shown is 65535.
            v3 = String.Format("{0}{1}", v1, Res2Str("hours"));
            UpdateTextBlock(txtFanAccumTime, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            v3 = String.Format("{0}{1}", v1, Res2Str("hours"));
            UpdateTextBlock(txtCoolingAccumTime, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            v3 = String.Format("{0}{1}", v1, Res2Str("hours"));
            UpdateTextBlock(txtHeatingAccumTime, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 254);
            v3 = String.Format("{0}{1}", v1, Res2Str("hours"));
            UpdateTextBlock(txtHumiAccumTime, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 255);
            v3 = String.Format("{0}{1}", v1, Res2Str("hours"));
            UpdateTextBlock(txtDehumiAccumTime, v3);

            //output setting
            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 256);
            // Output function code: 0 to 4 name a device. Every other value, including 5, shows
            // "warning". The same list order is used by the btnSetupOutPut handlers.
            if (v1 == 0) v3 = Res2Str("fan");
            else if (v1 == 1) v3 = Res2Str("comp");
            else if (v1 == 2) v3 = Res2Str("heater");
            else if (v1 == 3) v3 = Res2Str("humidify");
            else if (v1 == 4) v3 = Res2Str("dehumi");
            else v3 = Res2Str("warning");
            // Each output's function is shown twice, beside its LED and in the settings area.
            UpdateTextBlock(txtOutput1, v3);
            UpdateTextBlock(txtSetupOutPut1, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 257);
            if (v1 == 0) v3 = Res2Str("fan");
            else if (v1 == 1) v3 = Res2Str("comp");
            else if (v1 == 2) v3 = Res2Str("heater");
            else if (v1 == 3) v3 = Res2Str("humidify");
            else if (v1 == 4) v3 = Res2Str("dehumi");
            else v3 = Res2Str("warning");
            UpdateTextBlock(txtOutput2, v3);
            UpdateTextBlock(txtSetupOutPut2, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 258);
            if (v1 == 0) v3 = Res2Str("fan");
            else if (v1 == 1) v3 = Res2Str("comp");
            else if (v1 == 2) v3 = Res2Str("heater");
            else if (v1 == 3) v3 = Res2Str("humidify");
            else if (v1 == 4) v3 = Res2Str("dehumi");
            else v3 = Res2Str("warning");
            UpdateTextBlock(txtOutput3, v3);
            UpdateTextBlock(txtSetupOutPut3, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 259);
            if (v1 == 0) v3 = Res2Str("fan");
            else if (v1 == 1) v3 = Res2Str("comp");
            else if (v1 == 2) v3 = Res2Str("heater");
            else if (v1 == 3) v3 = Res2Str("humidify");
            else if (v1 == 4) v3 = Res2Str("dehumi");
            else v3 = Res2Str("warning");
            UpdateTextBlock(txtOutput4, v3);
            UpdateTextBlock(txtSetupOutPut4, v3);
            //input setting
            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            // Input function uses the same codes 0 to 4 as the outputs, but every other value
            // shows "remote".
            if (v1 == 0) v3 = Res2Str("fan");
            else if (v1 == 1) v3 = Res2Str("comp");
            else if (v1 == 2) v3 = Res2Str("heater");
            else if (v1 == 3) v3 = Res2Str("humidify");
            else if (v1 == 4) v3 = Res2Str("dehumi");
            else v3 = Res2Str("remote");
            UpdateTextBlock(txtSetupInput1, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (v1 == 0) v3 = Res2Str("fan");
            else if (v1 == 1) v3 = Res2Str("comp");
            else if (v1 == 2) v3 = Res2Str("heater");
            else if (v1 == 3) v3 = Res2Str("humidify");
            else if (v1 == 4) v3 = Res2Str("dehumi");
            else v3 = Res2Str("remote");
            UpdateTextBlock(txtSetupInput2, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (v1 == 0) v3 = Res2Str("fan");
            else if (v1 == 1) v3 = Res2Str("comp");
            else if (v1 == 2) v3 = Res2Str("heater");
            else if (v1 == 3) v3 = Res2Str("humidify");
            else if (v1 == 4) v3 = Res2Str("dehumi");
            else v3 = Res2Str("remote");
            UpdateTextBlock(txtSetupInput3, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            // Contact type for inputs 1 to 3: 0 shows normally open and any non-zero value shows
            // normally closed.
            if (v1 == 0) v3 = "N.O";
            else v3 = "N.C";
            UpdateTextBlock(txtSetupInput1Con, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (v1 == 0) v3 = "N.O";
            else v3 = "N.C";
            UpdateTextBlock(txtSetupInput2Con, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            if (v1 == 0) v3 = "N.O";
            else v3 = "N.C";
            UpdateTextBlock(txtSetupInput3Con, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            // Register 266: 0 shows "manual" and any non-zero value shows "auto".
            if (v1 == 0) v3 = Res2Str("manual");
            else v3 = Res2Str("auto");
            UpdateTextBlock(txtSetupCompReleseAlarm, v3);
            //else
            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            // Unsigned tenths of a second. Example: raw 15 shows "1.5" followed by the localized
            // "sec" text.
            v3 = String.Format("{0:F1}{1}", (double)(v1 * 0.1), Res2Str("sec"));
            UpdateTextBlock(txtTempDisplayInterval, v3);

            v1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            // Filter depth code: 0, 1 and 2 show 32, 64 and 128 samples. Any other value leaves v3
            // holding the previous register's text.
            if (v1 == 0) v3 = String.Format("32{0}", Res2Str("count"));
            else if (v1 == 1) v3 = String.Format("64{0}", Res2Str("count"));
            else if (v1 == 2) v3 = String.Format("128{0}", Res2Str("count"));
            UpdateTextBlock(txtSensorFilering, v3);

            // Calibration offsets at 269 and 270 are signed tenths, so a raw -20 shows "-2.0℃".
            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            v3 = String.Format("{0:F1}℃", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupSensorCal1, v3);

            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            v3 = String.Format("{0:F1}%", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupSensorCal2, v3);

            // The display limits at 272 to 275 are also the bounds the setpoint and limit edit
            // dialogs read from recent_data[72] to recent_data[75].
            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
            v3 = String.Format("{0:F1}℃", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupTemperMax, v3);

            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
            v3 = String.Format("{0:F1}℃", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupTemperMin, v3);

            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            v3 = String.Format("{0:F1}%", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupHumiMax, v3);

            v2 = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            v3 = String.Format("{0:F1}%", (double)(v2 * 0.1));
            UpdateTextBlock(txtSetupHumiMin, v3);

            // Runs after every text update, with the live values from 209 and 210. Only the
            // queueing happens here; the points are added later on the UI thread.
            UpdateRealtimeGraph(sRealTemper, sRealHumi);
        }

        /// <summary>
        /// The allowed setpoint range comes from the controller's own limits: the minimum at
        /// recent_data[73] (address 273) and the maximum at recent_data[72] (272). Example: raw
        /// -100 and 500 give the caption "-10.0~50.0℃".
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:{1:F1}~{2:F1}℃", this.Res2Str("range"), (double)controller.recent_data[73] * 0.1, (double)controller.recent_data[72] * 0.1);

            // Scale 10 matches the tenths unit that UpdateUI uses to display register 228. The
            // same two bounds appear in the caption and go to the validator.
            SetupControllerValue(sender, "℃", (UInt16)228, 10.0F, caption_text, (double)controller.recent_data[73] * 0.1, (double)controller.recent_data[72] * 0.1);
        }

        /// <summary>
        /// Same as the temperature setpoint, using the humidity limits at recent_data[75] (minimum)
        /// and recent_data[74] (maximum).
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:{1:F1}~{2:F1}%", this.Res2Str("range"), (double)controller.recent_data[75] * 0.1, (double)controller.recent_data[74] * 0.1);

            SetupControllerValue(sender, "%", (UInt16)229, 10.0F, caption_text, (double)controller.recent_data[75] * 0.1, (double)controller.recent_data[74] * 0.1);
        }

        /// <summary>
        /// Deviation edit for register 230 with a fixed 0.1 to 9.9 range at scale 10. The extra
        /// arguments give 0 as the value that stands for "unused" and whether the cached
        /// recent_data[30] currently holds it.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:0.1~9.9℃", this.Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)230, 10.0F, caption_text, 
                0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[30] == 0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:0.1~9.9℃", this.Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)231, 10.0F, caption_text,
                0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupHumiDeviation_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:0.1~40.0%", this.Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "%", (UInt16)232, 10.0F, caption_text,
                0.1, 40.0F, false, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupDeHumiDeviation_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:0.1~40.0%", this.Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "%", (UInt16)233, 10.0F, caption_text,
                0.1, 40.0F, false, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        /// <summary>
        /// Seconds are entered unscaled (scale 1) within 1 to 250. Unlike most "unused" editors
        /// here, this one passes true as the flag before the unused value.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)234, 1.0F, caption_text,
                1.0F, 250.0F, true, 0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)235, 1.0F, caption_text,
                1.0F, 250.0F, true, 0, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));

            // The plain delays at 236 to 239 use ParameterSetupControllerValue, which gets no
            // unused value. This matches UpdateUI always showing them as seconds.
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)236, 1.0F, caption_text,
                1.0F, 250.0F);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));

            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)237, 1.0F, caption_text,
                1.0F, 250.0F);
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));

            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)238, 1.0F, caption_text,
                1.0F, 250.0F);
        }

        private void btnSetupDeHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));

            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)239, 1.0F, caption_text,
                1.0F, 250.0F);
        }

        /// <summary>
        /// Compressor delay is edited like the alarm delays: seconds from 1 to 250, with 0 as the
        /// unused value checked against recent_data[40].
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)240, 1.0F, caption_text,
                1.0F, 250.0F, false, 0, Res2Str("unused"), controller.recent_data[40] == 0);
        }

        /// <summary>
        /// The list keys are the raw codes UpdateUI decodes for register 241: 0 is always and 1 is
        /// auto.
        /// </summary>
        private void btnSetupFanType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, Res2Str("always"));
            lstSetupValue.Add(1, Res2Str("auto"));

            // The current selection comes from recent_data[41], that is, address 241 minus 200.
            // This list call passes false where the other list handlers pass true.
            SetupControllerListValue(sender, controller.recent_data[41], (UInt16)241, false, lstSetupValue);
        }

        private void btnSetupFanAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)242, 1.0F, caption_text,
                1.0F, 250.0F, false, 0, Res2Str("unused"), controller.recent_data[42] == 0);
        }

        private void btnSetupCompAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)243, 1.0F, caption_text,
                1.0F, 250.0F, false, 0, Res2Str("unused"), controller.recent_data[43] == 0);
        }

        private void btnSetupHeaterAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)244, 1.0F, caption_text,
                1.0F, 250.0F, false, 0, Res2Str("unused"), controller.recent_data[44] == 0);
        }

        private void btnSetupHumiAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)245, 1.0F, caption_text,
                1.0F, 250.0F, false, 0, Res2Str("unused"), controller.recent_data[45] == 0);
        }

        private void btnSetupDeHumiAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string caption_text = String.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)246, 1.0F, caption_text,
                1.0F, 250.0F, false, 0, Res2Str("unused"), controller.recent_data[46] == 0);
        }

        /// <summary>
        /// The unused value -401 and its check against recent_data[47] match the sentinel UpdateUI
        /// uses for register 247.
        /// </summary>
        private void btnSetupHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sUnit = "℃";
            string caption_text = String.Format("{0}:-40.0~100.0{1}", this.Res2Str("range"), sUnit);

            SetupControllerValue_SingleMatchedValue(sender, sUnit, (UInt16)247, 10.0F, caption_text,
                -40.0F, 100.0F, false, -401, Res2Str("unused"), controller.recent_data[47] == -401);
        }

        private void btnSetupLowTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sUnit = "℃";
            string caption_text = String.Format("{0}:-40.0~100.0{1}", this.Res2Str("range"), sUnit);

            SetupControllerValue_SingleMatchedValue(sender, sUnit, (UInt16)248, 10.0F, caption_text,
                -40.0F, 100.0F, false, -401, Res2Str("unused"), controller.recent_data[48] == -401);
        }

        /// <summary>
        /// Humidity alarm limits use -1 as the unused value, just below the 0.0 to 100.0 range.
        /// </summary>
        private void btnSetupHighHumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sUnit = "%";
            string caption_text = String.Format("{0}:0.0~100.0%", this.Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, sUnit, (UInt16)249, 10.0F, caption_text,
                0.0F, 100.0F, false, -1, Res2Str("unused"), controller.recent_data[49] == -1);
        }

        private void btnSetupLowHumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sUnit = "%";
            string caption_text = String.Format("{0}:0.0~100.0%", this.Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, sUnit, (UInt16)250, 10.0F, caption_text,
                0.0F, 100.0F, false, -1, Res2Str("unused"), controller.recent_data[50] == -1);
        }

        /// <summary>
        /// Output function list with codes 0 to 5. It matches UpdateUI, where every code above 4
        /// shows "warning".
        /// </summary>
        private void btnSetupOutPut1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(256);

            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, Res2Str("fan"));
            lstSetupValue.Add(1, Res2Str("comp"));
            lstSetupValue.Add(2, Res2Str("heater"));
            lstSetupValue.Add(3, Res2Str("humidify"));
            lstSetupValue.Add(4, Res2Str("dehumi"));
            lstSetupValue.Add(5, Res2Str("warning"));

            // Subtracting 200 turns the register address into the index used by
            // controller.recent_data. For example, 256 reads recent_data[56].
            SetupControllerListValue(sender, controller.recent_data[start_addr - 200], start_addr, true, lstSetupValue);
        }

        private void btnSetupOutPut2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(257);

            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, Res2Str("fan"));
            lstSetupValue.Add(1, Res2Str("comp"));
            lstSetupValue.Add(2, Res2Str("heater"));
            lstSetupValue.Add(3, Res2Str("humidify"));
            lstSetupValue.Add(4, Res2Str("dehumi"));
            lstSetupValue.Add(5, Res2Str("warning"));

            SetupControllerListValue(sender, controller.recent_data[start_addr - 200], start_addr, true, lstSetupValue);
        }

        private void btnSetupOutPut3_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(258);

            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, Res2Str("fan"));
            lstSetupValue.Add(1, Res2Str("comp"));
            lstSetupValue.Add(2, Res2Str("heater"));
            lstSetupValue.Add(3, Res2Str("humidify"));
            lstSetupValue.Add(4, Res2Str("dehumi"));
            lstSetupValue.Add(5, Res2Str("warning"));

            SetupControllerListValue(sender, controller.recent_data[start_addr - 200], start_addr, true, lstSetupValue);
        }

        private void btnSetupOutPut4_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(259);

            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, Res2Str("fan"));
            lstSetupValue.Add(1, Res2Str("comp"));
            lstSetupValue.Add(2, Res2Str("heater"));
            lstSetupValue.Add(3, Res2Str("humidify"));
            lstSetupValue.Add(4, Res2Str("dehumi"));
            lstSetupValue.Add(5, Res2Str("warning"));

            SetupControllerListValue(sender, controller.recent_data[start_addr - 200], start_addr, true, lstSetupValue);
        }

        /// <summary>
        /// Input function list, where code 5 is "remote" instead of "warning".
        /// </summary>
        private void btnSetupInput1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(260);

            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, Res2Str("fan"));
            lstSetupValue.Add(1, Res2Str("comp"));
            lstSetupValue.Add(2, Res2Str("heater"));
            lstSetupValue.Add(3, Res2Str("humidify"));
            lstSetupValue.Add(4, Res2Str("dehumi"));
            lstSetupValue.Add(5, Res2Str("remote"));

            SetupControllerListValue(sender, controller.recent_data[start_addr - 200], start_addr, true, lstSetupValue);
        }

        private void btnSetupInput2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(261);

            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, Res2Str("fan"));
            lstSetupValue.Add(1, Res2Str("comp"));
            lstSetupValue.Add(2, Res2Str("heater"));
            lstSetupValue.Add(3, Res2Str("humidify"));
            lstSetupValue.Add(4, Res2Str("dehumi"));
            lstSetupValue.Add(5, Res2Str("remote"));

            SetupControllerListValue(sender, controller.recent_data[start_addr - 200], start_addr, true, lstSetupValue);
        }

        private void btnSetupInput3_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(262);

            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, Res2Str("fan"));
            lstSetupValue.Add(1, Res2Str("comp"));
            lstSetupValue.Add(2, Res2Str("heater"));
            lstSetupValue.Add(3, Res2Str("humidify"));
            lstSetupValue.Add(4, Res2Str("dehumi"));
            lstSetupValue.Add(5, Res2Str("remote"));

            SetupControllerListValue(sender, controller.recent_data[start_addr - 200], start_addr, true, lstSetupValue);
        }

        /// <summary>
        /// Contact type choices for input 1: 0 is normally open, 1 is normally closed.
        /// </summary>
        private void btnSetupInput1Con_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(263);

            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, Res2Str("N.O"));
            lstSetupValue.Add(1, Res2Str("N.C"));

            SetupControllerListValue(sender, controller.recent_data[start_addr - 200], start_addr, true, lstSetupValue);
        }

        private void btnSetupInput2Con_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(264);

            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, Res2Str("N.O"));
            lstSetupValue.Add(1, Res2Str("N.C"));

            SetupControllerListValue(sender, controller.recent_data[start_addr - 200], start_addr, true, lstSetupValue);
        }

        private void btnSetupInput3Con_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(265);

            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, Res2Str("N.O"));
            lstSetupValue.Add(1, Res2Str("N.C"));

            SetupControllerListValue(sender, controller.recent_data[start_addr - 200], start_addr, true, lstSetupValue);
        }

        /// <summary>
        /// List for register 266: 0 is manual and 1 is auto.
        /// </summary>
        private void btnSetupCompReleseAlarm_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(266);

            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, Res2Str("manual"));
            lstSetupValue.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[start_addr - 200], start_addr, true, lstSetupValue);
        }

        /// <summary>
        /// Interval in seconds with scale 10, so 0.1 to 5.0 seconds corresponds to raw 1 to 50 in
        /// the tenths that UpdateUI displays.
        /// </summary>
        private void btnTempDisplayInterval_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string caption_text = String.Format("{0}:0.1~5.0{1}", this.Res2Str("range"), unit_str);

            ParameterSetupControllerValue(sender, unit_str, (UInt16)267, 10.0F, caption_text,
                0.1, 5.0F);
        }

        /// <summary>
        /// Filter depth list whose keys 0, 1 and 2 are the codes UpdateUI shows as 32, 64 and 128.
        /// </summary>
        private void btnSensorFilering_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(268);

            XProtocol.SetupWindows.ListValueItems lstSetupValue = new XProtocol.SetupWindows.ListValueItems();

            lstSetupValue.Add(0, String.Format("32{0}", Res2Str("count")));
            lstSetupValue.Add(1, String.Format("64{0}", Res2Str("count")));
            lstSetupValue.Add(2, String.Format("128{0}", Res2Str("count")));

            SetupControllerListValue(sender, controller.recent_data[start_addr - 200], start_addr, true, lstSetupValue);
        }

        /// <summary>
        /// Temperature calibration takes signed values from -9.9 to 9.9 at scale 10.
        /// </summary>
        private void btnSetupSensorCal1_Click(object sender, RoutedEventArgs e)
        {
            string sUnit = "℃";
            string caption_text = String.Format("{0}:-9.9~9.9{1}", this.Res2Str("range"), sUnit);

            ParameterSetupControllerValue(sender, sUnit, (UInt16)269, 10.0F, caption_text,
                -9.9, 9.9);
        }

        /// <summary>
        /// Humidity calibration allows -20.0 to 20.0 percent at scale 10.
        /// </summary>
        private void btnSetupSensorCal2_Click(object sender, RoutedEventArgs e)
        {
            string sUnit = "%";
            string caption_text = String.Format("{0}:-20.0~20.0%", this.Res2Str("range"));

            ParameterSetupControllerValue(sender, sUnit, (UInt16)270, 10.0F, caption_text,
                (double)(-20.0F), (double)20.0F);
        }

        /// <summary>
        /// The maximum cannot go below the current minimum (address 273, recent_data[73]). Example:
        /// raw 0 there gives the range 0.0 to 150.0.
        /// </summary>
        private void btnSetupTemperMax_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(272);

            string sUnit = "℃";
            double lowVal = (double)(controller.recent_data[73] * 0.1);
            double highVal = 150.0F;
            string caption_text = String.Format("{0}:{1:F1}~150.0{2}", this.Res2Str("range"), lowVal, sUnit);

            ParameterSetupControllerValue(sender, sUnit, start_addr, 10.0F, caption_text, lowVal, highVal);
        }

        /// <summary>
        /// The minimum cannot go above the current maximum (address 272, recent_data[72]), and its
        /// lower bound is fixed at -40.0.
        /// </summary>
        private void btnSetupTemperMin_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(273);

            string sUnit = "℃";
            double lowVal = -40.0F;
            double highVal = (double)(controller.recent_data[72] * 0.1);
            string caption_text = String.Format("{0}:-40.0~{1:F1}{2}", this.Res2Str("range"), highVal, sUnit);

            ParameterSetupControllerValue(sender, sUnit, start_addr, 10.0F, caption_text, lowVal, highVal);
        }

        /// <summary>
        /// The humidity maximum is bounded below by the current humidity minimum at
        /// recent_data[75], and above by 100.0.
        /// </summary>
        private void btnSetupHumiMax_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(274);
            
            string sUnit = "%";
            double lowVal = (controller.recent_data[75] * 0.1);
            double highVal = 100.0F;
            string caption_text = String.Format("{0}:{1:F1}~100.0{2}", this.Res2Str("range"), lowVal, sUnit);

            ParameterSetupControllerValue(sender, sUnit, start_addr, 10.0F, caption_text, lowVal, highVal);
        }

        /// <summary>
        /// The humidity minimum is bounded above by the current humidity maximum at
        /// recent_data[74], and below by 0.0.
        /// </summary>
        private void btnSetupHumiMin_Click(object sender, RoutedEventArgs e)
        {
            UInt16 start_addr = (UInt16)(275);

            string sUnit = "%";
            double lowVal = 0.0F;
            double highVal = (double)(controller.recent_data[74] * 0.1);
            string caption_text = String.Format("{0}:0.0~{1:F1}{2}", this.Res2Str("range"), highVal, sUnit);

            ParameterSetupControllerValue(sender, sUnit, start_addr, 10.0F, caption_text, lowVal, highVal);
        }

        /// <summary>
        /// Power button handler. It needs a controller, because it reads the cached power word, so
        /// a missing controller shows an error box and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Sends the cached value of register 224 (recent_data[24]) with mask 0x0001, the same
            // bit UpdateUI reads for the power image.
            SetupChangePowerValue(224, (UInt16)controller.recent_data[24], 0x0001);
        }

        /// <summary>
        /// Resets the view to a blank state: every LED gets value 0 with mask 0, and every listed
        /// text block gets an empty string. The graph series are not cleared.
        /// </summary>
        public override void InitializeUI()
        {
             // Passing 0 with mask 0 means no bit can be set, so each LED is drawn in its off
             // state.
             SetLEDForSystem(0, 0x00, imgOutput1);
             SetLEDForSystem(0, 0x00, imgOutput2);
             SetLEDForSystem(0, 0x00, imgOutput3);
             SetLEDForSystem(0, 0x00, imgOutput4);

             SetLEDForSystem(0, 0x00, imgWarnTemperSensor);
             SetLEDForSystem(0, 0x00, imgWarnHumiSensor);
             SetLEDForSystem(0, 0x00, imgWarnTemperHumiSensor);
             SetLEDForSystem(0, 0x00, imgWarnFan);
             SetLEDForSystem(0, 0x00, imgWarnCooling);
             SetLEDForSystem(0, 0x00, imgWarnHeating);
             SetLEDForSystem(0, 0x00, imgWarnHumidify);
             SetLEDForSystem(0, 0x00, imgWarnDeHumidify);
             SetLEDForSystem(0, 0x00, imgWarnHighTemper);
             SetLEDForSystem(0, 0x00, imgWarnLowTemper);
             SetLEDForSystem(0, 0x00, imgWarnHighHumi);
             SetLEDForSystem(0, 0x00, imgWarnLowHumi);
             SetLEDForSystem(0, 0x00, imgWarnHighTemper);

             // Empty strings clear the output labels, live values, run times and setup values
             // until the next UpdateUI call.
             UpdateTextBlock(txtOutput1, "");
             UpdateTextBlock(txtOutput2, "");
             UpdateTextBlock(txtOutput3, "");
             UpdateTextBlock(txtOutput4, "");

             UpdateTextBlock(txtKeyValue1, "");
             UpdateTextBlock(txtKeyValue2, "");

             UpdateTextBlock(txtFanAccumTime, "");
             UpdateTextBlock(txtCoolingAccumTime, "");
             UpdateTextBlock(txtHeatingAccumTime, "");
             UpdateTextBlock(txtHumiAccumTime, "");
             UpdateTextBlock(txtDehumiAccumTime, "");

             UpdateTextBlock(txtSetupTemper, "");
             UpdateTextBlock(txtSetupCoolingDeviation, "");
             UpdateTextBlock(txtSetupHeatingDeviation, "");
             UpdateTextBlock(txtSetupHumi, "");
             UpdateTextBlock(txtSetupHumiDeviation, "");
             UpdateTextBlock(txtSetupDeHumiDeviation, "");
             UpdateTextBlock(txtSetupOutageRecovery, "");
             UpdateTextBlock(txtSetupStopDelay, "");
             UpdateTextBlock(txtSetupCoolingDelay, "");
             UpdateTextBlock(txtSetupHeatingDelay, "");
             UpdateTextBlock(txtSetupDeHumiDelay, "");
             UpdateTextBlock(txtSetupCompDelay, "");
             UpdateTextBlock(txtSetupFanType, "");
             UpdateTextBlock(txtSetupSensorCal1, "");
             UpdateTextBlock(txtSetupSensorCal2, "");
             UpdateTextBlock(txtSetupTemperMax, "");
             UpdateTextBlock(txtSetupTemperMin, "");
             UpdateTextBlock(txtSetupHumiMax, "");
             UpdateTextBlock(txtSetupHumiMin, "");
             UpdateTextBlock(txtSetupOutPut1, "");
             UpdateTextBlock(txtSetupOutPut2, "");
             UpdateTextBlock(txtSetupOutPut3, "");
             UpdateTextBlock(txtSetupOutPut4, "");
             UpdateTextBlock(txtSetupInput1, "");
             UpdateTextBlock(txtSetupInput2, "");
             UpdateTextBlock(txtSetupInput3, "");
             UpdateTextBlock(txtSetupInput1Con, "");
             UpdateTextBlock(txtSetupInput2Con, "");
             UpdateTextBlock(txtSetupInput3Con, "");
             UpdateTextBlock(txtTempDisplayInterval, "");
             UpdateTextBlock(txtSensorFilering, "");
             UpdateTextBlock(txtSetupFanAlarmDelay, "");
             UpdateTextBlock(txtSetupCompAlarmDelay, "");
             UpdateTextBlock(txtSetupHumiAlarmDelay, "");
             UpdateTextBlock(txtSetupDeHumiAlarmDelay, "");
             UpdateTextBlock(txtSetupHeaterAlarmDelay, "");
             UpdateTextBlock(txtSetupHighTemperAlarm, "");
             UpdateTextBlock(txtSetupLowTemperAlarm, "");
             UpdateTextBlock(txtSetupHighHumiAlarm, "");
             UpdateTextBlock(txtSetupLowHumiAlarm, "");
        }
    }
}
