/*
 * Shows one air-conditioning controller's live state and its settings, and sends changed settings
 * back to it. UpdateUI receives a raw register dump, turns each register address into a byte
 * position with Util.CalAddress, scales or maps the value, and writes text, LEDs, animations,
 * blinking labels and two realtime graph series. The many button handlers each open a setup dialog
 * for one register address, using the controller's recent_data cache for the current value.
 * UpdateUI also stores the dehumidify type in bMode, which decides which step list the
 * dehumidify-step button offers. Graph points, state borders and row heights are changed through
 * the owning Dispatcher, so UpdateUI can run off the UI thread.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Input;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.AIRCONCOTRAN_V100;
namespace XProtocol.DetailView {
    /// <summary>
    /// DV_SELRALOR2_V103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SELRALOR2_V103 : BaseDetailView
    {
        /// <summary>
        /// Dehumidify type as last decoded by UpdateUI from register 281: 1 gives COOLING, 2 gives
        /// HEATING and 0 gives UNUSERD; btnSetupDehumidStep picks its list from this value.
        /// </summary>
        private enum MODE { COOLING = 0, HEATING, UNUSERD };
        /// <summary>
        /// The delegate types below wrap private methods so that Dispatcher.BeginInvoke can re-post
        /// them to the UI thread with their arguments packed in an object array.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        private delegate void ShowButtonDelegate(RowDefinition control, bool b);
        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Line colours for the two realtime series: index 0 for temperature and index 1 for
        /// humidity, matching the order of the AddLineGraph calls in Init.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Temperature points plotted by the first line graph; UpdateRealtimeGraphCall trims old
        /// entries from the front and appends new ones at the end, always in step with
        /// rtgraph_col2.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Humidity points for the second line graph; it gets exactly one point each time
        /// rtgraph_col1 gets one, so both series have the same timestamps.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// One-second timers that make the remote-stop and halon-stop labels blink while the
        /// matching status byte in UpdateUI is nonzero.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer tFlickerRemoteStop, tFlickerHaronStop;
        /// <summary>
        /// Border styles loaded from the view's resources in Init and applied by
        /// SetAirConStateCall; a missing resource key leaves the field null because of the 'as'
        /// cast.
        /// </summary>
        private Style AirConOnStyle = null, AirConOffStyle = null;
        /// <summary>
        /// Added to nearly every setting and status address in UpdateUI. Nothing in this class
        /// changes it from zero. Registers 244, 207 and 275 are read without it.
        /// </summary>
        private int nOffset = 0;
        private MODE bMode = MODE.COOLING;

        /// <summary>
        /// Runs Init after InitializeComponent, so named XAML elements such as realtimePlotter and
        /// dateAxis already exist when the graphs are built.
        /// </summary>
        public DV_SELRALOR2_V103()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init so the click handlers can read controller.recent_data,
        /// and shows the given name in the header text block.
        /// </summary>
        public DV_SELRALOR2_V103(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Builds the blink timers, the two realtime line graphs and the cached on/off styles. It
        /// must run after InitializeComponent because it uses XAML-declared elements and resources.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stops the timer when the view is unloaded so the tick handler no longer toggles a
            // label that is gone. The same is done for the halon timer below.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new System.Windows.Threading.DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += new EventHandler(tFlickerHaronStop_Tick);
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(255, 161, 0);
            rt_colors[1] = Color.FromRgb(75, 250, 6);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each line graph gets its own data source over one of the observable collections.
            // Later changes to those collections are what move the plot.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            // Places the legend that now lists the temperature and humidity series on the right
            // side of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;
        }

        /// <summary>
        /// Wraps a collection as a plot source. X is each item's Date turned into a number by
        /// dateAxis, so points line up with the date axis. Y is the item's Rate value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Sets a grid row to 40 pixels when b is true and collapses it to 0 otherwise. Off the UI
        /// thread it re-posts itself through the row's Dispatcher with the same arguments.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess() == true)
            {
                if (b == true)
                    control.Height = new GridLength(40);
                else
                    control.Height = new GridLength(0);
            }
            else
            {
                control.Dispatcher.BeginInvoke(new ShowButtonDelegate(ShowGrid), new object[] { control, b });
            }
        }

        /// <summary>
        /// Shows the row for the humidifier current with a height of 45 pixels, or collapses it to
        /// 0. When called off the UI thread, the work goes through the panel's Dispatcher to
        /// ShowHumidCurrentInCurValuesPanelCall.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess() == true)
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), new object[] { bShow });
        }

        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow == true)
                HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }

        /// <summary>
        /// Hides the parameter panel when any bit in compare is also set in value, and shows it
        /// otherwise. For example, value 0x05 with compare 0x04 hides it.
        /// </summary>
        private void ShowParameterSetup(byte value, byte compare)
        {
            if ((value & compare) > 0)
                ShowControl(bdParameterPanel, false);
            else
                ShowControl(bdParameterPanel, true);
        }

        /// <summary>
        /// Decodes a full register dump into the display. Each field repeats one pattern: get the
        /// byte position of the register, read a 16-bit word or the single byte at position + 1,
        /// scale it, and write the text. Only null and empty arrays are rejected. A shorter array
        /// makes the indexing throw.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Scratch buffer that mSet2ByteData fills with a register's two bytes before
            // BitConverter turns them into a 16-bit value. It is reused for every word read below.
            byte[] tmp = new byte[2];
            short nValue = 0;
            ushort uValue = 0;
            double value = 0;
            string strValue = "";
            // Current temperature and humidity, kept until the end of the method so the realtime
            // graph receives the same values shown in curTemper and curHumid.
            double temper_value = 0, humid_value = 0;
            int convIndex = 0;

            // Set temperature is a signed word in tenths, so it can go below zero. A raw value of
            // 235 shows as "23.5℃".
            convIndex = Util.CalAddress.mGetConverterAddressPos(246 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            value = nValue * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(247 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            // Set humidity is read as unsigned, because humidity cannot be negative. A raw 550
            // shows as "55%".
            uValue = BitConverter.ToUInt16(tmp, 0);
            value = uValue * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, strValue);

            // For single-byte settings, position + 1 selects the byte that holds the value. A byte
            // of 15 shows as a deviation of "1.5℃".
            convIndex = Util.CalAddress.mGetConverterAddressPos(248 + nOffset) + 1;
            value = data[convIndex] * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(249 + nOffset) + 1;
            value = data[convIndex] * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(250 + nOffset) + 1;
            value = data[convIndex] * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(251 + nOffset) + 1;
            value = data[convIndex] * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, strValue);

            // Delay settings hold whole seconds in one byte, and 0 means the delay is switched
            // off. Example: 0 shows the "unused" text and 30 shows "30" plus the seconds label.
            convIndex = Util.CalAddress.mGetConverterAddressPos(252 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(253 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(254 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(255 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(256 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, strValue);

            // Signed tenths, like the set temperature, matching the -20.0 to 85.0 ℃ range offered
            // by btnSetupDehumidLowTemper.
            convIndex = Util.CalAddress.mGetConverterAddressPos(257 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            value = nValue * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidLowTemper, strValue);

            // Temperature and humidity corrections are signed tenths so they can be negative. For
            // example, raw -15 shows "-1.5℃", inside the ±9.9 range their buttons allow.
            convIndex = Util.CalAddress.mGetConverterAddressPos(346 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            value = nValue * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperCorrection, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(347 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            value = nValue * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCorrection, strValue);

            // Current correction is signed tenths of an ampere: raw 12 shows "1.2A".
            convIndex = Util.CalAddress.mGetConverterAddressPos(261 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            value = nValue * 0.1;
            strValue = value.ToString() + "A";
            UpdateTextBlock(txtSetupAmperCorrection, strValue);

            // Halon time is read as a full unsigned word, unlike the one-byte alarm times after
            // it, so values above 255 can be shown. Its button allows up to 600 seconds. Zero
            // still shows the "unused" text.
            convIndex = Util.CalAddress.mGetConverterAddressPos(262 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            if (uValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = uValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHalonTime, strValue);

            // The alarm times from here up to the remote time use the same one-byte rule: zero
            // shows the "unused" text and any other value shows as seconds.
            convIndex = Util.CalAddress.mGetConverterAddressPos(263 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirblowTime, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(264 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp1Time, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(265 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLP1Time, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(266 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHP1Time, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(267 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp2Time, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(268 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLP2Time, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(269 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHP2Time, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(270 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeaterTime, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(271 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWaterLeak, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(272 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteTime, strValue);

            // Voltage code 0 to 3 maps to the same four labels btnSetupVoltage offers. Codes above
            // 3 match no branch.
            convIndex = Util.CalAddress.mGetConverterAddressPos(276 + nOffset) + 1;
            if (data[convIndex] == (byte)0x00)
                strValue = "220V";
            else if (data[convIndex] == (byte)0x01)
                strValue = "380V";
            else if (data[convIndex] == (byte)0x02)
                strValue = "400V";
            else if (data[convIndex] == (byte)0x03)
                strValue = "440V";
            UpdateTextBlock(txtSetupVoltage, strValue);

            // Capacity and drain count are raw bytes shown as they are. Their setup buttons limit
            // them to 2–45 Kg and 7–15 counts.
            convIndex = Util.CalAddress.mGetConverterAddressPos(277 + nOffset) + 1;
            strValue = data[convIndex].ToString() + "Kg";
            UpdateTextBlock(txtSetupCapacity, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(278 + nOffset) + 1;
            strValue = data[convIndex].ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupDrainCount, strValue);

            // Humidifier type: 1 and 2 get named labels, and every other value shows "OFF", which
            // matches the OFF entry at code 0 in btnSetupHumidType.
            convIndex = Util.CalAddress.mGetConverterAddressPos(279 + nOffset) + 1;
            if (data[convIndex] == 1)
                strValue = Res2Str("electrode");
            else if (data[convIndex] == 2)
                strValue = Res2Str("heat_type");
            else
                strValue = "OFF";
            UpdateTextBlock(txtSetupHumidType, strValue);

            // Cooling step codes: 0 unused, 1–2 the step count with the step label, 3
            // proportional. This is the same list btnSetupCoolingStep offers.
            convIndex = Util.CalAddress.mGetConverterAddressPos(280 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else if (data[convIndex] > 0 && data[convIndex] < 3)
                strValue = data[convIndex].ToString() + Res2Str("step");
            else if (data[convIndex] == 3)
                strValue = Res2Str("proportion");
            UpdateTextBlock(txtSetupCoolingStep, strValue);

            // The dehumidify type decides how register 282's step byte is read, and it is stored
            // in bMode for btnSetupDehumidStep. When the type is unused, the step field is simply
            // shown as unused.
            convIndex = Util.CalAddress.mGetConverterAddressPos(281 + nOffset) + 1;
            if (data[convIndex] == 0)
            {
                bMode = MODE.UNUSERD;
                strValue = Res2Str("unused");
                UpdateTextBlock(txtSetupDehumidType, strValue);
                UpdateTextBlock(txtSetupDehumidStep, Res2Str("unused"));
            }
            else if (data[convIndex] == 1)
            {
                bMode = MODE.COOLING;
                strValue = Res2Str("cooling");
                UpdateTextBlock(txtSetupDehumidType, strValue);

                // With cooling dehumidify, steps 1–2 are counts and 3 is proportional. Any other
                // code shows the literal text "unknown".
                convIndex = Util.CalAddress.mGetConverterAddressPos(282 + nOffset) + 1;
                if (data[convIndex] == 0)
                    strValue = Res2Str("unused");
                else if (data[convIndex] > 0 && data[convIndex] < 3)
                    strValue = data[convIndex].ToString() + Res2Str("step");
                else if (data[convIndex] == 3)
                    strValue = Res2Str("proportion");
                else
                    strValue = "unknown";
                UpdateTextBlock(txtSetupDehumidStep, strValue);
            }
            else if (data[convIndex] == 2)
            {
                bMode = MODE.HEATING;
                strValue = Res2Str("heating");
                UpdateTextBlock(txtSetupDehumidType, strValue);

                // With heating dehumidify, the step scale is wider: 1–5 are counts and 6 is
                // proportional. So a byte of 3 reads "3" plus the step label here, but would be
                // proportional under cooling.
                convIndex = Util.CalAddress.mGetConverterAddressPos(282 + nOffset) + 1;
                if (data[convIndex] == 0)
                    strValue = Res2Str("unused");
                else if (data[convIndex] > 0 && data[convIndex] < 6)
                    strValue = data[convIndex].ToString() + Res2Str("step");
                else if (data[convIndex] == 6)
                    strValue = Res2Str("proportion");
                UpdateTextBlock(txtSetupDehumidStep, strValue);
            }

            // Heating step uses the same 0–6 scale as heating dehumidify, matching the seven
            // entries in btnSetupHeatingStep.
            convIndex = Util.CalAddress.mGetConverterAddressPos(283 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else if (data[convIndex] > 0 && data[convIndex] < 6)
                strValue = data[convIndex].ToString() + Res2Str("step");
            else if (data[convIndex] == 6)
                strValue = Res2Str("proportion");
            UpdateTextBlock(txtSetupHeatingStep, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(284 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else if (data[convIndex] > 0 && data[convIndex] < 3)
                strValue = data[convIndex].ToString() + Res2Str("step");
            else if (data[convIndex] == 3)
                strValue = Res2Str("proportion");
            UpdateTextBlock(txtSetupHumidStep, strValue);

            // Switching modes share one encoding for cooling, heating and humidify: 0 is the
            // sequential-shift label and 1 is the integral-shift label.
            convIndex = Util.CalAddress.mGetConverterAddressPos(285 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("seq_shift");
            else if (data[convIndex] == 1)
                strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingSwitching, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(286 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("seq_shift");
            else if (data[convIndex] == 1)
                strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingSwitching, strValue);

            // Analog output assignments: a zero word shows the cooling label, and the byte codes
            // 1–5 pick the other labels. These six codes match the list built in btnSetupAo1
            // through btnSetupAo4.
            convIndex = Util.CalAddress.mGetConverterAddressPos(287 + nOffset) + 1;
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            if (uValue == 0)
                strValue = Res2Str("cooling_prop");
            else if (data[convIndex] == 1)
                strValue = Res2Str("heating_prop");
            else if (data[convIndex] == 2)
                strValue = Res2Str("humi_prop");
            else if (data[convIndex] == 3)
                strValue = Res2Str("air_blow_prop");
            else if (data[convIndex] == 4)
                strValue = Res2Str("temper_prop");
            else if (data[convIndex] == 5)
                strValue = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo1, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(288 + nOffset) + 1;
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            if (uValue == 0)
                strValue = Res2Str("cooling_prop");
            else if (data[convIndex] == 1)
                strValue = Res2Str("heating_prop");
            else if (data[convIndex] == 2)
                strValue = Res2Str("humi_prop");
            else if (data[convIndex] == 3)
                strValue = Res2Str("air_blow_prop");
            else if (data[convIndex] == 4)
                strValue = Res2Str("temper_prop");
            else if (data[convIndex] == 5)
                strValue = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo2, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(289 + nOffset) + 1;
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            if (uValue == 0)
                strValue = Res2Str("cooling_prop");
            else if (data[convIndex] == 1)
                strValue = Res2Str("heating_prop");
            else if (data[convIndex] == 2)
                strValue = Res2Str("humi_prop");
            else if (data[convIndex] == 3)
                strValue = Res2Str("air_blow_prop");
            else if (data[convIndex] == 4)
                strValue = Res2Str("temper_prop");
            else if (data[convIndex] == 5)
                strValue = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo3, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(290 + nOffset) + 1;
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex - 1);
            uValue = BitConverter.ToUInt16(tmp, 0);
            if (uValue == 0)
                strValue = Res2Str("cooling_prop");
            else if (data[convIndex] == 1)
                strValue = Res2Str("heating_prop");
            else if (data[convIndex] == 2)
                strValue = Res2Str("humi_prop");
            else if (data[convIndex] == 3)
                strValue = Res2Str("air_blow_prop");
            else if (data[convIndex] == 4)
                strValue = Res2Str("temper_prop");
            else if (data[convIndex] == 5)
                strValue = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo4, strValue);

            // Accumulated running hours are unsigned words shown without scaling, so they run from
            // 0 to 65535 hours.
            convIndex = Util.CalAddress.mGetConverterAddressPos(291 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            strValue = uValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(292 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            strValue = uValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(293 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            strValue = uValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(294 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            strValue = uValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(295 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            strValue = uValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(296 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            strValue = uValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(297 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            strValue = uValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater5AccumTime, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(298 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            strValue = uValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid1AccumTime, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(299 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            strValue = uValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid2AccumTime, strValue);

            // A raw value of -201 is the marker for an unused high-temperature alarm. In tenths it
            // is -20.1, just below the -20.0 lower limit. btnSetupHighTemper passes -20.1 as its
            // minimum and -201 as its "unused" value.
            convIndex = Util.CalAddress.mGetConverterAddressPos(300 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            if (nValue == -201)
                strValue = Res2Str("unused");
            else
            {
                value = nValue * 0.1;
                strValue = value.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHighTemper, strValue);

            // Humidity alarms use -1 as their unused marker, which is -0.1%, one step below zero.
            // This matches the -0.1 lower bound and the -1 special value in btnSetupHighHumid and
            // btnSetupLowHumid.
            convIndex = Util.CalAddress.mGetConverterAddressPos(301 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            if (nValue == -1)
                strValue = Res2Str("unused");
            else
            {
                value = nValue * 0.1;
                strValue = value.ToString() + "%";
            }
            UpdateTextBlock(txtSetupHighHumid, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(302 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            if (nValue == -201)
                strValue = Res2Str("unused");
            else
            {
                value = nValue * 0.1;
                strValue = value.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupLowTemper, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(303 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            if (nValue == -1)
                strValue = Res2Str("unused");
            else
            {
                value = nValue * 0.1;
                strValue = value.ToString() + "%";
            }
            UpdateTextBlock(txtSetupLowHumid, strValue);

            // Humidify-during-cooling uses 0 for unused and 1 for used. Other values match no
            // branch.
            convIndex = Util.CalAddress.mGetConverterAddressPos(304 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else if (data[convIndex] == 1)
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(306 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("seq_shift");
            else if (data[convIndex] == 1)
                strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidSwitching, strValue);

            // Unlike the other delays, the humidify delay is read as a 16-bit word.
            convIndex = Util.CalAddress.mGetConverterAddressPos(307 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            uValue = BitConverter.ToUInt16(tmp, 0);
            if (uValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = uValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumiDelay, strValue);

            // Signed tenths, shown as temperature, matching the -20.0 to 85.0 ℃ range in
            // btnSetupDehumidHighTemper.
            convIndex = Util.CalAddress.mGetConverterAddressPos(308 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            value = nValue * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidHighTemper, strValue);


            // ON/OFF setting
            int pos = Util.CalAddress.mGetConverterAddressPos(244);
            // Register 244 is read at a fixed address. Its second byte drives the power image, and
            // its bits 0x04, 0x08, 0x10 and 0x20 light the cooling, heating, humidify and
            // dehumidify state borders. imgPower_MouseUp sends this same register back from
            // recent_data[44].
            SetImagePowerButton(imgPower, data[pos + 1], 1);
            if ((data[pos + 1] & (byte)0x04) > 0)
                SetAirConState(bdCooing, true);
            else
                SetAirConState(bdCooing, false);
            if ((data[pos + 1] & (byte)0x08) > 0)
                SetAirConState(bdHeating, true);
            else
                SetAirConState(bdHeating, false);
            if ((data[pos + 1] & (byte)0x10) > 0)
                SetAirConState(bdHumid, true);
            else
                SetAirConState(bdHumid, false);
            if ((data[pos + 1] & (byte)0x20) > 0)
                SetAirConState(bdDeHumid, true);
            else
                SetAirConState(bdDeHumid, false);

            // Warning bits span two registers, and both bytes of each are used. Register 242's
            // second byte carries unit faults such as the air blower and sensors. Its first byte
            // carries the temperature and humidity limit and low-pressure instability flags.
            convIndex = Util.CalAddress.mGetConverterAddressPos(242 + nOffset) + 1;
            SetLEDForWarning(data[convIndex], (byte)0x01, imgWarnAirBlower);
            SetLEDForWarning(data[convIndex], (byte)0x02, imgWarnComp1);
            SetLEDForWarning(data[convIndex], (byte)0x04, imgWarnComp2);
            SetLEDForWarning(data[convIndex], (byte)0x08, imgWarnTemperSensor);
            SetLEDForWarning(data[convIndex], (byte)0x10, imgWarnHumidSensor);
            SetLEDForWarning(data[convIndex], (byte)0x20, imgWarnWaterLeakCheck);
            convIndex = Util.CalAddress.mGetConverterAddressPos(242 + nOffset);
            SetLEDForWarning(data[convIndex], (byte)0x01, imgWarnHighTemper);
            SetLEDForWarning(data[convIndex], (byte)0x02, imgWarnLowTemper);
            SetLEDForWarning(data[convIndex], (byte)0x08, imgWarnLowHumid);
            SetLEDForWarning(data[convIndex], (byte)0x10, imgWarnHighHumid);
            SetLEDForWarning(data[convIndex], (byte)0x40, imgWarnLP1unstable);
            SetLEDForWarning(data[convIndex], (byte)0x80, imgWarnLP2unstable);
            // Register 243 follows the same split: pressure, heater and current faults sit in the
            // second byte, and the water supply and level faults use the low four bits of the
            // first byte.
            convIndex = Util.CalAddress.mGetConverterAddressPos(243 + nOffset) + 1;
            SetLEDForWarning(data[convIndex], (byte)0x01, imgWarnLP1Ckeck);
            SetLEDForWarning(data[convIndex], (byte)0x02, imgWarnHP1Ckeck);
            SetLEDForWarning(data[convIndex], (byte)0x04, imgWarnLP2Ckeck);
            SetLEDForWarning(data[convIndex], (byte)0x08, imgWarnHP2Ckeck);
            SetLEDForWarning(data[convIndex], (byte)0x10, imgWarnHeater);
            SetLEDForWarning(data[convIndex], (byte)0x20, imgWarnAmpereLack);
            SetLEDForWarning(data[convIndex], (byte)0x40, imgWarnDrainCheck);
            SetLEDForWarning(data[convIndex], (byte)0x80, imgWarnOverAmpereCheck);
            convIndex = Util.CalAddress.mGetConverterAddressPos(243 + nOffset);
            SetLEDForWarning(data[convIndex], (byte)0x01, imgWarnWaterSupplyP);
            SetLEDForWarning(data[convIndex], (byte)0x02, imgWarnWaterLevelConnectCheck);
            SetLEDForWarning(data[convIndex], (byte)0x04, imgWarnWaterSupplyE);
            SetLEDForWarning(data[convIndex], (byte)0x08, imgWarnWaterHumid);

            // Register 207 is the output bitmap, read at a fixed address. Bits 0x01–0x40 of the
            // second byte and bits 0x01–0x40 of the first byte light the fourteen output LEDs in
            // the order listed.
            pos = Util.CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[pos + 1], (byte)0x01, imgOutputAirBlower);
            SetLEDForSystem(data[pos + 1], (byte)0x02, imgOutputSol1);
            SetLEDForSystem(data[pos + 1], (byte)0x04, imgOutputComp1);
            SetLEDForSystem(data[pos + 1], (byte)0x08, imgOutputSol2);
            SetLEDForSystem(data[pos + 1], (byte)0x10, imgOutputComp2);
            SetLEDForSystem(data[pos + 1], (byte)0x20, imgOutputHeater1);
            SetLEDForSystem(data[pos + 1], (byte)0x40, imgOutputHeater2);
            SetLEDForSystem(data[pos], (byte)0x01, imgOutputHeater3);
            SetLEDForSystem(data[pos], (byte)0x02, imgOutputHeater4);
            SetLEDForSystem(data[pos], (byte)0x04, imgOutputHeater5);
            SetLEDForSystem(data[pos], (byte)0x08, imgOutputHumid1);
            SetLEDForSystem(data[pos], (byte)0x10, imgOutputHumid2);
            SetLEDForSystem(data[pos], (byte)0x20, imgOutputWaterSupply);
            SetLEDForSystem(data[pos], (byte)0x40, imgOutputDrain);

            // The stream animation runs when either humidifier output (first byte 0x08 or 0x10) is
            // on.
            if ((data[pos] & 0x08) > 0 || (data[pos] & 0x10) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);
            // The air blower bit alone drives the blower, exhaust and intake animations together.
            if ((data[pos + 1] & 0x01) > 0)
            {
                UpdateAnimation(ani, "AirBlower", true);
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);
            }
            else
            {
                UpdateAnimation(ani, "AirBlower", false);
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }
            // The evaporator animates when any solenoid or compressor output of either cycle is
            // on. Each cycle's pipe animates only for its own solenoid or compressor bit.
            if ((data[pos + 1] & 0x02) > 0 || (data[pos + 1] & 0x04) > 0 || (data[pos + 1] & 0x08) > 0 ||
                (data[pos + 1] & 0x10) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
            if ((data[pos + 1] & 0x02) > 0 || (data[pos + 1] & 0x04) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);
            if ((data[pos + 1] & 0x08) > 0 || (data[pos + 1] & 0x10) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);
            if ((data[pos + 1] & 0x02) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            if ((data[pos + 1] & 0x08) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            // Each compressor bit also drives its condenser and condenser-fan animations, so those
            // three always run together for a cycle.
            if ((data[pos + 1] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Cycle1Compressor", true);
                UpdateAnimation(ani, "Cycle1Condensor", true);
                UpdateAnimation(ani, "Cycle1CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1Compressor", false);
                UpdateAnimation(ani, "Cycle1Condensor", false);
                UpdateAnimation(ani, "Cycle1CondFan", false);
            }
            if ((data[pos + 1] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Cycle2Compressor", true);
                UpdateAnimation(ani, "Cycle2Condensor", true);
                UpdateAnimation(ani, "Cycle2CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2Compressor", false);
                UpdateAnimation(ani, "Cycle2Condensor", false);
                UpdateAnimation(ani, "Cycle2CondFan", false);
            }
            // Heater animation runs while any of the five heater outputs is on: bits 0x20 and 0x40
            // of the second byte, or bits 0x01 to 0x04 of the first byte.
            if ((data[pos + 1] & 0x20) > 0 || (data[pos + 1] & 0x40) > 0 || (data[pos] & 0x01) > 0 ||
                (data[pos] & 0x02) > 0 || (data[pos] & 0x04) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            // Live temperature and humidity are signed tenths. They are kept in temper_value and
            // humid_value, so raw 231 gives 23.1 both in curTemper and on the graph.
            convIndex = Util.CalAddress.mGetConverterAddressPos(211 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            temper_value = nValue * 0.1;
            strValue = temper_value.ToString() + "℃";
            UpdateTextBlock(curTemper, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(212 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            humid_value = nValue * 0.1;
            strValue = humid_value.ToString() + "%";
            UpdateTextBlock(curHumid, strValue);

            // Humidifier current in tenths of an ampere: raw 35 shows "3.5A".
            convIndex = Util.CalAddress.mGetConverterAddressPos(213 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            value = nValue * 0.1;
            strValue = value.ToString() + "A";
            UpdateTextBlock(curHumidCurrent, strValue);

            // Live analog output levels are single bytes shown directly as percent.
            convIndex = Util.CalAddress.mGetConverterAddressPos(222 + nOffset) + 1;
            strValue = data[convIndex].ToString() + "%";
            UpdateTextBlock(txtAO1, strValue);
            convIndex = Util.CalAddress.mGetConverterAddressPos(223 + nOffset) + 1;
            strValue = data[convIndex].ToString() + "%";
            UpdateTextBlock(txtAO2, strValue);
            convIndex = Util.CalAddress.mGetConverterAddressPos(224 + nOffset) + 1;
            strValue = data[convIndex].ToString() + "%";
            UpdateTextBlock(txtAO3, strValue);
            convIndex = Util.CalAddress.mGetConverterAddressPos(225 + nOffset) + 1;
            strValue = data[convIndex].ToString() + "%";
            UpdateTextBlock(txtAO4, strValue);

            // A nonzero remote-stop byte starts the blink timer, which then toggles the label
            // every second. A zero byte stops the timer and hides the label, so it never stays
            // visible after the condition clears.
            convIndex = Util.CalAddress.mGetConverterAddressPos(214 + nOffset) + 1;
            if (data[convIndex] > 0)
            {
                if (tFlickerRemoteStop.IsEnabled == false)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // The halon-stop flag follows the same blink rule with its own timer and label.
            convIndex = Util.CalAddress.mGetConverterAddressPos(215 + nOffset) + 1;
            if (data[convIndex] > 0)
            {
                if (tFlickerHaronStop.IsEnabled == false)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }

            // Operating mode codes 0–4 match the five entries in btnSetupMode. The value is shown
            // as text only, and bMode is not affected by it.
            convIndex = Util.CalAddress.mGetConverterAddressPos(309 + nOffset) + 1;
            if (data[convIndex] == 0)
            {
                strValue = Res2Str("isothermal_isohumidity");
            }
            else if (data[convIndex] == 1)
            {
                strValue = Res2Str("cooling_mode");
            }
            else if (data[convIndex] == 2)
            {
                strValue = Res2Str("heating_mode");
            }
            else if (data[convIndex] == 3)
            {
                strValue = Res2Str("dehumi_mode");
            }
            else if (data[convIndex] == 4)
            {
                strValue = Res2Str("air_blow_mode");
            }
            UpdateTextBlock(txtSetupMode, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(310 + nOffset) + 1;
            strValue = data[convIndex].ToString() + "%";
            UpdateTextBlock(txtSetupAirblowOut, strValue);

            // A nonzero schedule word shows the schedule panel and the "used" text. Zero hides the
            // panel, so its contents are only reachable while scheduling is on.
            convIndex = Util.CalAddress.mGetConverterAddressPos(313 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            if (nValue == 0)
            {
                strValue = Res2Str("unused");
                ShowControl(bdSchedule, false);
            }
            else
            {
                strValue = Res2Str("used");
                ShowControl(bdSchedule, true);
            }
            UpdateTextBlock(txtSchedule, strValue);

            // Compressor hunting count: zero shows "OFF" and any other byte shows as a count. The
            // matching button uses 0 as its OFF value.
            convIndex = Util.CalAddress.mGetConverterAddressPos(348 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = "OFF";
            else
                strValue = data[convIndex].ToString() + "회";
            UpdateTextBlock(txtSetupCompHunting, strValue);

            // Remaining times are shown as raw seconds with no unused case, so 0 shows as "0" plus
            // the seconds label.
            convIndex = Util.CalAddress.mGetConverterAddressPos(216 + nOffset) + 1;
            strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtremainingtime, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(217 + nOffset) + 1;
            strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtremainingdelaytime, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(350 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[convIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(txtcompdelay, strValue);

            // Register 351 is the lowest allowed set temperature. Its cached value
            // recent_data[151] becomes the lower bound in btnSetupTemper, while btnTempersetlower
            // refuses to edit it.
            convIndex = Util.CalAddress.mGetConverterAddressPos(351 + nOffset);
            Util.CalAddress.mSet2ByteData(data, tmp, convIndex);
            nValue = BitConverter.ToInt16(tmp, 0);
            value = nValue * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txttempersetlower, strValue);

            convIndex = Util.CalAddress.mGetConverterAddressPos(349 + nOffset) + 1;
            if (data[convIndex] == 0)
                strValue = Res2Str("remote");
            else if (data[convIndex] == 1)
                strValue = Res2Str("humidify");
            UpdateTextBlock(txtSetupDI11InPut, strValue);

            // Register 275 holds one contact-polarity bit per input: a set bit shows "N.C" and a
            // clear bit shows "N.O". Bits 0x01–0x80 of the second byte and 0x01–0x04 of the first
            // byte match the masks 0x0001–0x0400 written by btnInputContact1 to btnInputContact11.
            convIndex = Util.CalAddress.mGetConverterAddressPos(275);
            UpdateTextBlock(txtCPHalon, (data[convIndex + 1] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPAirblower, (data[convIndex + 1] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp1, (data[convIndex + 1] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtLP1, (data[convIndex + 1] & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtHP1, (data[convIndex + 1] & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp2, (data[convIndex + 1] & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtLP2, (data[convIndex + 1] & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtHP2, (data[convIndex + 1] & 0x80) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHeating, (data[convIndex] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWL, (data[convIndex] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHumi, (data[convIndex] & 0x04) > 0 ? "N.C" : "N.O");

            // The graph is fed last, using the live temperature and humidity decoded above.
            UpdateRealtimeGraph(temper_value, humid_value);
        }

        /// <summary>
        /// Always posts the update to the plotter's Dispatcher, even from the UI thread, so the
        /// points are added after UpdateUI returns.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2 });
        }

        /// <summary>
        /// Runs on the UI thread. It drops points older than RealtimeGraphWidth minutes from the
        /// front of each series, then appends one timestamped point to both. Exceptions are logged
        /// instead of rethrown, so a bad update never stops the caller's dispatch loop.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime now = DateTime.Now;

            try
            {
                RealtimeGraphItem item;
                while (true)
                {
                    // Points are kept in time order, so trimming stops at the first one still
                    // inside the window. With RealtimeGraphWidth 10, anything older than 600
                    // seconds is removed.
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > (XProtocol.XProtocolManager.Instance().RealtimeGraphWidth * 60))
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > (XProtocol.XProtocolManager.Instance().RealtimeGraphWidth * 60))
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // A new point is added only if now is later than the last temperature point.
                // Because both series are always appended together, checking rtgraph_col1 alone
                // also guards rtgraph_col2 against duplicate or backward timestamps.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                        return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
            }
            catch (Exception e)
            {
                Util.Logging.PrintLog("DV_SELRALOR2_V103::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Toggles power by sending register 244 with its cached word recent_data[44] and mask 1.
        /// Without a controller it shows an error and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        private void btnSetupTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The lower bound is read live from recent_data[151], the cached minimum at register
            // 351, shown in tenths. For example, 100 gives a range text and minimum of 10, with 85
            // as the fixed maximum. The factor 10 pairs with the ×0.1 UpdateUI uses for register
            // 246.
            string range = string.Format("{0}:{1}~85.0℃", Res2Str("range"), controller.recent_data[151] * 0.1);
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 246,
                10, range, controller.recent_data[151] * 0.1, 85);
        }

        private void btnSetupHumid_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Humidity, like temperature, is edited with factor 10, matching the tenths display in
            // UpdateUI, over 0 to 99.9%.
            string range = string.Format("{0}:0~99.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 247,
                10, range, 0, 99.9);
        }

        private void btnSetupCoolingDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // All four deviations are one-byte tenths, so factor 10 with the 0.1–5.0 ℃ or 0.1–9.9
            // % limits fits inside a single byte.
            string range = string.Format("{0}:0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 248,
                10, range, 0.1, 5.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 249,
                10, range, 0.1, 5.0);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 250,
                10, range, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 251,
                10, range, 0.1, 9.9);
        }

        /// <summary>
        /// Offers the five operating modes with codes 0–4 and preselects the current value from
        /// recent_data[109]. Register N's cached value is consistently at recent_data[N − 200] in
        /// these handlers.
        /// </summary>
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("isothermal_isohumidity"));
            items.Add(1, Res2Str("cooling_mode"));
            items.Add(2, Res2Str("heating_mode"));
            items.Add(3, Res2Str("dehumi_mode"));
            items.Add(4, Res2Str("air_blow_mode"));
            SetupControllerListValue(Res2Str("set_mode"), controller.recent_data[109], 309, true, items);
        }

        private void btnSetupPowerCutReturn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Delay dialogs take 1–250 seconds plus a separate special value 0 labelled unused,
            // the same 0 that UpdateUI shows as unused. The last argument tells the dialog whether
            // the cached value currently equals that special value.
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 252, 1,
                range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 253, 1,
                range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 254, 1,
                range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 255, 1,
                range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Humidify delay follows the same dialog rule at register 307, using recent_data[107]
            // as the cached value, even though UpdateUI reads this one as a 16-bit word.
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumiDelay.Text, Res2Str("sec"), 307, 1,
                range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 256, 1,
                range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        /// <summary>
        /// The dehumidify temperature limits go through ParameterSetupControllerValue, the helper
        /// also used for capacity, drain count and the corrections, with factor 10 for tenths.
        /// </summary>
        private void btnSetupDehumidLowTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("dehumi_low_temper"), txtSetupDehumidLowTemper.Text, "℃", 257, 10, range, -20, 85);
        }

        private void btnSetupDehumidHighTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("dehumi_high_temper"), txtSetupDehumidHighTemper.Text, "℃", 308, 10, range, -20, 85);
        }

        /// <summary>
        /// Humidifier type list uses codes 0–2. UpdateUI shows anything that is not 1 or 2 as OFF,
        /// the same label used for code 0 here.
        /// </summary>
        private void btnSetupHumidType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));
            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[79], 279, true, items);
        }

        private void btnSetupCoolingStep_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[80], 280, true, items);
        }

        /// <summary>
        /// Heating step offers seven codes: 0 unused, 1–5 step counts and 6 proportional, matching
        /// the 0–6 scale decoded in UpdateUI.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[83], 283, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[84], 284, true, items);
        }

        /// <summary>
        /// Changing the dehumidify type here only changes bMode after the next UpdateUI decodes
        /// register 281, so the step list follows once new data arrives.
        /// </summary>
        private void btnSetupDehumidType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling_defrost"));
            items.Add(2, Res2Str("heating_defrost"));
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[81], 281, true, items);
        }

        /// <summary>
        /// The step list depends on bMode: cooling offers four codes ending with proportional at 3,
        /// heating offers seven ending at 6. When bMode is UNUSERD the click does nothing.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (bMode == MODE.COOLING)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("proportion"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[82], 282, true, items);
            }
            else if (bMode == MODE.HEATING)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("step5"));
                items.Add(6, Res2Str("proportion"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[82], 282, true, items);
            }
        }

        /// <summary>
        /// The switching handlers share the two-entry shift list at codes 0 and 1, writing
        /// registers 285, 286 and 306.
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[85], 285, true, items);
        }

        private void btnSetupHeatingSwitching_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[86], 286, true, items);
        }

        private void btnSetupHumidSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[106], 306, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[104], 304, true, items);
        }

        /// <summary>
        /// Air-blow output is a plain percentage with factor 1, so 0–100 is stored as is.
        /// </summary>
        private void btnSetupAirblowOut_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("airblow_out"), txtSetupAirblowOut.Text, "%", 310, 1, range, 0, 100);
        }

        /// <summary>
        /// Hunting count is 0–20 with 0 as the special OFF value, matching how UpdateUI shows
        /// register 348.
        /// </summary>
        private void btnSetupCompHunting_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~20회", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue("콤프 헌팅", txtSetupCompHunting.Text, "회", 348, 1,
                range, 0, 20, true, 0, "OFF", controller.recent_data[148] == 0);
        }

        private void btnDI11Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("remote"));
            items.Add(1, Res2Str("humidify"));
            SetupControllerListValue("DI11 입력모드", controller.recent_data[149], 349, true, items);
        }

        private void btnCompDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The compressor delay dialog allows 0 to 250 seconds, with 0 as the special unused
            // value.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtcompdelay.Text, Res2Str("sec"), 350, 1,
                range, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[150] == 0);
        }

        /// <summary>
        /// The lowest set temperature is read only here: the button always shows an error and sends
        /// nothing.
        /// </summary>
        private void btnTempersetlower_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MessageBox.Show(" 제어 불가 ", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void btnSetupHalonTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Alarm-time dialogs use 0 to 600 seconds with 0 as the unused value. Each reads its
            // own register and the cached recent_data entry 200 below it.
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonTime.Text, Res2Str("sec"), 262, 1,
                range, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        private void btnSetupAirblowTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_air_blower"), txtSetupAirblowTime.Text, Res2Str("sec"), 263, 1,
                range, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnSetupComp1Time_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupComp1Time.Text, Res2Str("sec"), 264, 1,
                range, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnSetupLP1Time_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupLP1Time.Text, Res2Str("sec"), 265, 1,
                range, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        private void btnSetupHP1Time_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHP1Time.Text, Res2Str("sec"), 266, 1,
                range, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        private void btnSetupComp2Time_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Time.Text, Res2Str("sec"), 267, 1,
                range, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        private void btnSetupLP2Time_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupLP2Time.Text, Res2Str("sec"), 268, 1,
                range, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        private void btnSetupHP2Time_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHP2Time.Text, Res2Str("sec"), 269, 1,
                range, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        private void btnSetupHeaterTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeaterTime.Text, Res2Str("sec"), 270, 1,
                range, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        private void btnSetupWaterLeak_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupWaterLeak.Text, Res2Str("sec"), 271, 1,
                range, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        private void btnSetupRemoteTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), 272, 1,
                range, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[72] == 0);
        }

        /// <summary>
        /// Temperature alarms use factor 10 with -201 as the unused marker. Example: entering -20.1
        /// stands for that marker, while -20.0 to 80.0 are real limits.
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemper.Text, "℃", 300, 10, range,
                -20.1, 80, true, -201, Res2Str("unused"), controller.recent_data[100] == -201);
        }

        private void btnSetupLowTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemper.Text, "℃", 302, 10, range,
                -20.1, 80, true, -201, Res2Str("unused"), controller.recent_data[102] == -201);
        }

        /// <summary>
        /// Humidity alarms use -1 as the unused marker, which is -0.1% at factor 10. The dialog
        /// therefore allows -0.1 up to 99.9.
        /// </summary>
        private void btnSetupHighHumid_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:-0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumid.Text, "%", 301, 10, range,
                -0.1, 99.9, true, -1, Res2Str("unused"), controller.recent_data[101] == -1);
        }

        private void btnSetupLowHumid_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:-0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetupLowHumid.Text, "%", 303, 10, range,
                -0.1, 99.9, true, -1, Res2Str("unused"), controller.recent_data[103] == -1);
        }

        /// <summary>
        /// Voltage codes 0 to 3 match the four labels UpdateUI shows for register 276.
        /// </summary>
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0x00, "220V");
            items.Add(0x01, "380V");
            items.Add(0x02, "400V");
            items.Add(0x03, "440V");
            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[76], 276, true, items);
        }

        /// <summary>
        /// Capacity is stored as whole kilograms with factor 1. The same pattern sets the drain
        /// count at register 278.
        /// </summary>
        private void btnSetupCapacity_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:2~45Kg", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "Kg", 277, 1, range, 2, 45);
        }

        private void btnSetupDrainCount_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:7~15{1}", Res2Str("range"), Res2Str("count"));
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 278, 1, range, 7, 15);
        }

        /// <summary>
        /// The corrections are signed values in tenths at factor 10, limited to ±9.9 in their own
        /// unit.
        /// </summary>
        private void btnSetupTemperCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", 346, 10, range, -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9~9.9%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 347, 10, range, -9.9, 9.9);
        }

        private void btnSetupAmperCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9~9.9A", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", 261, 10, range, -9.9, 9.9);
        }

        /// <summary>
        /// The four analog output handlers share the same six-entry list with codes 0–5, writing
        /// registers 287 to 290.
        /// </summary>
        private void btnSetupAo1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));
            items.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO1", controller.recent_data[87], 287, true, items);
        }

        private void btnSetupAo2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));
            items.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO2", controller.recent_data[88], 288, true, items);
        }

        private void btnSetupAo3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));
            items.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO3", controller.recent_data[89], 289, true, items);
        }

        private void btnSetupAo4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));
            items.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO4", controller.recent_data[90], 290, true, items);
        }

        /// <summary>
        /// Each contact button flips one bit of the polarity word at register 275, passing the same
        /// mask as both the bit and its value, with "N.C" and "N.O" as the two labels. Contacts 1
        /// to 8 use bits 0x01 to 0x80, the second byte that UpdateUI reads.
        /// </summary>
        private void btnInputContact1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort dist = 275;
            ushort bit = 0x01;
            SettingBitValue2(sender, dist, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort dist = 275;
            ushort bit = 0x02;
            SettingBitValue2(sender, dist, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact3_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort dist = 275;
            ushort bit = 0x04;
            SettingBitValue2(sender, dist, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact4_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort dist = 275;
            ushort bit = 0x08;
            SettingBitValue2(sender, dist, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact5_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort dist = 275;
            ushort bit = 0x10;
            SettingBitValue2(sender, dist, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact6_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort dist = 275;
            ushort bit = 0x20;
            SettingBitValue2(sender, dist, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact7_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort dist = 275;
            ushort bit = 0x40;
            SettingBitValue2(sender, dist, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact8_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort dist = 275;
            ushort bit = 0x80;
            SettingBitValue2(sender, dist, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Masks 0x0100 and up fall in the upper byte, which UpdateUI reads from the first byte of
        /// the pair. For example, 0x0100 here matches bit 0x01 of that byte, shown in txtCPHeating.
        /// </summary>
        private void btnInputContact9_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort dist = 275;
            ushort bit = 0x0100;
            SettingBitValue2(sender, dist, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact10_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort dist = 275;
            ushort bit = 0x0200;
            SettingBitValue2(sender, dist, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact11_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ushort dist = 275;
            ushort bit = 0x0400;
            SettingBitValue2(sender, dist, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Schedule on or off at register 313. When on, UpdateUI shows the schedule panel where
        /// btnScheduleSetting lives.
        /// </summary>
        private void btnSetupSchedule_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("스케줄 사용유무", controller.recent_data[113], 313, true, items);
        }

        /// <summary>
        /// Always posts to the border's Dispatcher, so UpdateUI and InitializeUI can call it from
        /// any thread. The style change happens later on the UI thread.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), new object[] { bd, bAirContate });
        }

        /// <summary>
        /// Swaps between the two cached styles. If either resource was missing in Init, the border
        /// gets a null Style.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate == true)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }

        /// <summary>
        /// Each tick flips the label's visibility, so with a one-second interval it is shown one
        /// second and hidden the next.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        private void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Opens the schedule setup window as a modal dialog owned by the main window, sharing this
        /// view's controller so it talks to the same device.
        /// </summary>
        private void btnScheduleSetting_Click(object sender, RoutedEventArgs e)
        {
            SetupWnd_AIRCON_RALVITIX_V100 wnd = new SetupWnd_AIRCON_RALVITIX_V100();
            wnd.Owner = Application.Current.MainWindow;
            wnd.controller = controller;
            wnd.ShowDialog();
        }

        /// <summary>
        /// Returns the view to a blank state: stops the animations, turns off the four state
        /// borders, clears text fields, and passes zeros to the power image. Output and warning
        /// LEDs are all reset through SetLEDForSystem with zero value and mask, although UpdateUI
        /// sets the warning LEDs with SetLEDForWarning.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputHeater5);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);
            SetLEDForSystem(0, 0, imgOutputDrain);

            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHumiDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupDehumidHighTemper, "");
            UpdateTextBlock(txtSetupHumidType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupDehumidType, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupCoolingSwitching, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            UpdateTextBlock(txtSetupHumidSwitching, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupAirblowTime, "");
            UpdateTextBlock(txtSetupComp1Time, "");
            UpdateTextBlock(txtSetupComp2Time, "");
            UpdateTextBlock(txtSetupHeaterTime, "");
            UpdateTextBlock(txtSetupWaterLeak, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighHumid, "");
            UpdateTextBlock(txtSetupLowHumid, "");
            UpdateTextBlock(txtSetupLP1Time, "");
            UpdateTextBlock(txtSetupHP1Time, "");
            UpdateTextBlock(txtSetupLP2Time, "");
            UpdateTextBlock(txtSetupHP2Time, "");
            UpdateTextBlock(txtSchedule, "");

            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnWaterLeakCheck);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowHumid);
            SetLEDForSystem(0, 0, imgWarnHighHumid);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnAmpereLack);
            SetLEDForSystem(0, 0, imgWarnDrainCheck);
            SetLEDForSystem(0, 0, imgWarnOverAmpereCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyP);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyE);
            SetLEDForSystem(0, 0, imgWarnWaterHumid);
            SetLEDForSystem(0, 0, imgWarnLP1unstable);
            SetLEDForSystem(0, 0, imgWarnLP2unstable);
            SetLEDForSystem(0, 0, imgWarnLP1Ckeck);
            SetLEDForSystem(0, 0, imgWarnHP1Ckeck);
            SetLEDForSystem(0, 0, imgWarnLP2Ckeck);
            SetLEDForSystem(0, 0, imgWarnHP2Ckeck);

            UpdateTextBlock(txtSetupVoltage, "");
            UpdateTextBlock(txtSetupCapacity, "");
            UpdateTextBlock(txtSetupDrainCount, "");
            UpdateTextBlock(txtSetupTemperCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupAmperCorrection, "");
            UpdateTextBlock(txtSetupAo1, "");
            UpdateTextBlock(txtSetupAo2, "");
            UpdateTextBlock(txtSetupAo3, "");
            UpdateTextBlock(txtSetupAo4, "");
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");

            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPAirblower, "");
            UpdateTextBlock(txtCPComp1, "");
            UpdateTextBlock(txtCPComp2, "");
            UpdateTextBlock(txtCPHeating, "");
            UpdateTextBlock(txtCPHumi, "");
            UpdateTextBlock(txtCPWL, "");
            UpdateTextBlock(txtLP1, "");
            UpdateTextBlock(txtHP1, "");
            UpdateTextBlock(txtLP2, "");
            UpdateTextBlock(txtHP2, "");

            UpdateTextBlock(txtSetupMode, "");
            UpdateTextBlock(txtSetupAirblowOut, "");
            UpdateTextBlock(txtSetupCompHunting, "");
            UpdateTextBlock(txtremainingtime, "");
            UpdateTextBlock(txtremainingdelaytime, "");
            UpdateTextBlock(txtcompdelay, "");
            UpdateTextBlock(txttempersetlower, "");
            UpdateTextBlock(txtSetupDI11InPut, "");

            // The power image gets value 0 and mask 0, where UpdateUI passes the register byte and
            // mask 1.
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
