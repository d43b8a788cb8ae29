/*
 * Shows the live state and settings of one air-conditioning controller and lets the user change
 * those settings. A caller passes each received frame to UpdateUI, which reads numbered registers
 * through CalAddress, scales and labels them, and pushes text, LED, style and animation changes to
 * the view. The current temperature and humidity from each frame are also added to a two-line
 * chart that keeps only a recent time window. The click handlers open setup dialogs in
 * BaseDetailView, passing the register number, the scale, the range and the current raw value
 * taken from controller.recent_data. InitializeUI blanks the display, and the field bMode is set
 * by UpdateUI and then used by the dehumidify-step handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Common;
using Util;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.AIRCONCOTRAN_V100;
using Microsoft.Research.DynamicDataDisplay.Charts;
using XLanguage;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AIRCON_SELRALOR_V103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AIRCON_SELRALOR_V103 : BaseDetailView
    {
        /// <summary>
        /// Border styles for the cooling, heating, humidify and dehumidify indicators, taken from
        /// the view's resources in Init. If a key is missing or its resource is not a Style, the
        /// field is null and SetAirConStateCall then clears the border's style.
        /// </summary>
        Style AirConOnStyle = null;
        Style AirConOffStyle = null;

        /// <summary>
        /// Delegate used by SetAirConState to queue a style change onto the border's dispatcher.
        /// </summary>
        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Added to most register numbers that UpdateUI reads; it starts at 0, so register 246 is
        /// read as 246. Registers 244, 207 and 275 are read without it.
        /// </summary>
        private int nOffset = 0;
        /// <summary>
        /// Dehumidify modes as UpdateUI decodes them from register 281: byte 0 gives UNUSERD, 1
        /// gives COOLING and 2 gives HEATING.
        /// </summary>
        enum MODE
        {
            COOLING = 0,
            HEATING,
            UNUSERD,
        }
        /// <summary>
        /// Set from register 281 on each frame and read by btnSetupDehumidStep_Click to choose how
        /// many step choices to offer. Until the first frame it holds COOLING, and a byte other
        /// than 0, 1 or 2 leaves the last value in place.
        /// </summary>
        MODE bMode = MODE.COOLING;

        /// <summary>
        /// Chart points for the current temperature (rtgraph_col1) and current humidity
        /// (rtgraph_col2). Both get a point with the same timestamp on each update, so they stay
        /// the same length unless trimming removes different numbers of items.
        /// </summary>
        ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Line colours for the two chart series, indexed in the same order as the two collections.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// One-second timers that make the remote-stop and halon-stop texts blink while their flag
        /// registers are nonzero.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;
        DispatcherTimer tFlickerHaronStop;

        /// <summary>
        /// InitializeComponent has to run before Init, because Init reads realtimePlotter, dateAxis
        /// and the view's resources, which the XAML loader creates. This constructor leaves
        /// controller unset, so imgPower_MouseUp reports an invalid controller.
        /// </summary>
        public DV_AIRCON_SELRALOR_V103()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Stores the controller whose data and setup calls this view uses, shows its name, then
        /// runs the same setup as the parameterless constructor.
        /// </summary>
        public DV_AIRCON_SELRALOR_V103(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Builds the blink timers, the chart series and the indicator styles, once per view. The
        /// timers are created stopped; UpdateUI starts and stops them.
        /// </summary>
        void Init()
        {

            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            // Stops the timer when the view leaves the tree, so it no longer toggles a hidden
            // text; a later UpdateUI with the flag still set turns it on again.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += tFlickerHaronStop_Tick;
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(0xFF, 0xA1, 0x00);//주황
            rt_colors[1] = Color.FromRgb(0x4B, 0xFA, 0x06);//연두

            rtgraph_col1 = new ObservableCollection<XProtocol.DetailView.RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<XProtocol.DetailView.RealtimeGraphItem>();

            // Each series draws from its collection with a two-pixel line and a localized legend
            // name; the first uses rt_colors[0], the second rt_colors[1].
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));

            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // Looked up by key in this view's own resource dictionary, so the keys must exist
            // there and not only in application resources.
            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;


        }
        /// <summary>
        /// Wraps a point collection so the plotter takes X from the item's Date, converted by
        /// dateAxis, and Y from Rate. Because the source is built over the collection itself, later
        /// adds and removes in UpdateRealtimeGraphCall change what is drawn.
        /// </summary>
        protected EnumerableDataSource<XProtocol.DetailView.RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<XProtocol.DetailView.RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        private delegate void ShowButtonDelegate(RowDefinition control, bool b);
        /// <summary>
        /// Shows a grid row at 40 units high or collapses it to 0. When called off the row's thread
        /// it requeues itself on the row's dispatcher with the same arguments, so the height is
        /// only set on the owning thread.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess())
            {
                if (b) control.Height = new GridLength(40);
                else control.Height = new GridLength(0);
            }
            else
            {
                control.Dispatcher.BeginInvoke(new ShowButtonDelegate(ShowGrid), control, b);
            }
        }

        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Shows or hides the humidifier-current row, marshalling to the UI thread when needed; the
        /// height change itself is in ShowHumidCurrentInCurValuesPanelCall.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            // 45 units shows the row, 0 collapses it without removing it from the grid.
            if (bShow) HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }
        /// <summary>
        /// Hides the parameter panel when any bit of compare is set in value, and shows it
        /// otherwise. For example value 0x06 with compare 0x02 hides it, and value 0x04 with
        /// compare 0x02 shows it.
        /// </summary>
        private void ShowParameterSetup(byte value, byte compare)
        {
            if ((value & compare) > 0)
            {
                ShowControl(bdParameterPanel, false);
            }
            else
            { ShowControl(bdParameterPanel, true); }
        }
        /// <summary>
        /// Decodes one frame into every display field, then the LEDs and animations, then the
        /// current values and the chart. Register positions come from CalAddress; reading a word
        /// uses the two bytes at the position, and single-byte settings use the byte at position +
        /// 1, which the contact bits near the end show to be the low byte of the word. A null or
        /// empty frame changes nothing.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Two-byte scratch buffer, refilled before each BitConverter call and reused for every
            // word in the frame.
            byte[] temp = new byte[2];
            short s16;
            ushort u16;
            double f;
            string st;

            double cur_value1, cur_value2;

            int offset = 0;

            // Set temperature is a signed word in tenths of a degree: a raw 250 becomes 25 ℃ and a
            // raw -50 becomes -5 ℃. btnSetupTemper_Click writes it back with scale 10.
            offset = CalAddress.mGetConverterAddressPos(246 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);
            f = s16 * 0.1;
            st = f.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, st);

            // Set humidity is read unsigned, so it cannot show a negative value; a raw 555 shows
            // 55.5 %.
            offset = CalAddress.mGetConverterAddressPos(247 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            f = u16 * 0.1;
            st = f.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, st);

            // The four deviations take one byte in tenths, so their range is 0 to 25.5; a raw byte
            // of 15 shows 1.5.
            offset = CalAddress.mGetConverterAddressPos(248 + nOffset) + 1;
            f = data[offset] * 0.1;
            st = f.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, st);

            offset = CalAddress.mGetConverterAddressPos(249 + nOffset) + 1;
            f = data[offset] * 0.1;
            st = f.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, st);

            offset = CalAddress.mGetConverterAddressPos(250 + nOffset) + 1;
            f = data[offset] * 0.1;
            st = f.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, st);

            offset = CalAddress.mGetConverterAddressPos(251 + nOffset) + 1;
            f = data[offset] * 0.1;
            st = f.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, st);

            // A byte of 0 means the delay is switched off and shows the localized "unused" text,
            // and any other byte is a count of seconds. The setup handlers write 0 for the same
            // "unused" choice.
            offset = CalAddress.mGetConverterAddressPos(252 + nOffset)+1;
            if (data[offset] == 0) st = Res2Str("unused");
            else st = data[offset].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, st);

            offset = CalAddress.mGetConverterAddressPos(253 + nOffset) + 1;
            if (data[offset] == 0) st = Res2Str("unused");
            else st = data[offset].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, st);

            offset = CalAddress.mGetConverterAddressPos(254 + nOffset) + 1;
            if (data[offset] == 0) st = Res2Str("unused");
            else st = data[offset].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, st);

            offset = CalAddress.mGetConverterAddressPos(255 + nOffset) + 1;
            if (data[offset] == 0) st = Res2Str("unused");
            else st = data[offset].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, st);

            offset = CalAddress.mGetConverterAddressPos(256 + nOffset) + 1;
            if (data[offset] == 0) st = Res2Str("unused");
            else st = data[offset].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, st);

            // Dehumidify low-temperature limit, a signed word in tenths of a degree, written back
            // by btnSetupDehumidLowTemper_Click.
            offset = CalAddress.mGetConverterAddressPos(257 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);
            f = s16 * 0.1;
            st = f.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidLowTemper, st);

            // The temperature, humidity and current corrections are signed words in tenths, so
            // negative offsets show correctly; a raw -15 shows -1.5.
            offset = CalAddress.mGetConverterAddressPos(346 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);
            f = s16 * 0.1;
            st = f.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperCorrection, st);

            offset = CalAddress.mGetConverterAddressPos(347 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);
            f = s16 * 0.1;
            st = f.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCorrection, st);

            offset = CalAddress.mGetConverterAddressPos(261 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);
            f = s16 * 0.1;
            st = f.ToString() + "A";
            UpdateTextBlock(txtSetupAmperCorrection, st);

            // From here to register 272 the alarm times are full unsigned words in seconds, with 0
            // shown as "unused"; a raw 600 shows 600 seconds.
            offset = CalAddress.mGetConverterAddressPos(262 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("unused");
            else st = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHalonTime, st);

            offset = CalAddress.mGetConverterAddressPos(263 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("unused");
            else st = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirblowTime, st);

            offset = CalAddress.mGetConverterAddressPos(264 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("unused");
            else st = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp1Time, st);

            offset = CalAddress.mGetConverterAddressPos(265 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("unused");
            else st = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLP1Time, st);

            offset = CalAddress.mGetConverterAddressPos(266 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("unused");
            else st = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHP1Time, st);

            offset = CalAddress.mGetConverterAddressPos(267 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("unused");
            else st = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp2Time, st);

            offset = CalAddress.mGetConverterAddressPos(268 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("unused");
            else st = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLP2Time, st);

            offset = CalAddress.mGetConverterAddressPos(269 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("unused");
            else st = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHP2Time, st);

            offset = CalAddress.mGetConverterAddressPos(270 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("unused");
            else st = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeaterTime, st);

            offset = CalAddress.mGetConverterAddressPos(271 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("unused");
            else st = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWaterLeak, st);

            offset = CalAddress.mGetConverterAddressPos(272 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("unused");
            else st = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteTime, st);

            // Voltage code 0 to 3 picks one of four fixed labels; any other byte leaves st holding
            // the text from the previous field, which is then shown here.
            offset = CalAddress.mGetConverterAddressPos(276 + nOffset) + 1;
            if (data[offset] == 0) st = "220V";
            else if (data[offset] == 1) st = "380V";
            else if (data[offset] == 2) st = "400V";
            else if (data[offset] == 3) st = "440V";
            UpdateTextBlock(txtSetupVoltage, st);

            // Humidifier capacity in kilograms, one byte with no scaling; btnSetupCapacity_Click
            // limits it to 2 to 45.
            offset = CalAddress.mGetConverterAddressPos(277 + nOffset) + 1;
            st = data[offset].ToString() + "Kg";
            UpdateTextBlock(txtSetupCapacity, st);

            offset = CalAddress.mGetConverterAddressPos(278 + nOffset) + 1;
            st = data[offset].ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupDrainCount, st);

            // Only 1 shows "electrode"; 0, 2 and any other value show "heat_type".
            offset = CalAddress.mGetConverterAddressPos(279 + nOffset) + 1;
            if (data[offset] == 1) st = Res2Str("electrode");
            else st = Res2Str("heat_type");
            UpdateTextBlock(txtSetupHumidType, st);

            // Cooling steps: 0 is unused, 1 and 2 are step counts, 3 is proportional control.
            offset = CalAddress.mGetConverterAddressPos(280 + nOffset) + 1;
            if (data[offset] == 0) st = Res2Str("unused");
            else if (data[offset] > 0 && data[offset] < 3) st = data[offset].ToString() + Res2Str("step");
            else if (data[offset] == 3) st = Res2Str("proportion");
            UpdateTextBlock(txtSetupCoolingStep, st);

            // The dehumidify type also sets bMode, and the step register 282 is labelled with the
            // step table that fits the type. With type 0 the step field is shown as unused and
            // register 282 is not read.
            offset = CalAddress.mGetConverterAddressPos(281 + nOffset) + 1;
            if (data[offset] == 0)
            {
                bMode = MODE.UNUSERD;
                st = Res2Str("unused");
                UpdateTextBlock(txtSetupDehumidType, st);
                UpdateTextBlock(txtSetupDehumidStep, Res2Str("unused"));
            }
            else if (data[offset] == 1)
            {
                bMode = MODE.COOLING;
                st = Res2Str("cooling");
                UpdateTextBlock(txtSetupDehumidType, st);

                // Under cooling dehumidify, 1 and 2 are steps, 3 is proportional and anything
                // above shows the fixed text "unknown".
                offset = CalAddress.mGetConverterAddressPos(282 + nOffset) + 1;
                if (data[offset] == 0) st = Res2Str("unused");
                else if (data[offset] > 0 && data[offset] < 3) st = data[offset].ToString() + Res2Str("step");
                else if (data[offset] == 3) st = Res2Str("proportion");
                else st = "unknown";
                UpdateTextBlock(txtSetupDehumidStep, st);
            }
            else if (data[offset] == 2)
            {
                bMode = MODE.HEATING;
                st = Res2Str("heating");
                UpdateTextBlock(txtSetupDehumidType,st);

                // Under heating dehumidify the step table runs up to 5 steps with 6 as
                // proportional, the same table as the heating step below.
                offset = CalAddress.mGetConverterAddressPos(282 + nOffset) + 1;
                if (data[offset] == 0) st = Res2Str("unused");
                else if (data[offset] > 0 && data[offset] < 6) st = data[offset].ToString() + Res2Str("step");
                else if (data[offset] == 6) st = Res2Str("proportion");
                UpdateTextBlock(txtSetupDehumidStep, st);
            }

            // Heating steps: 0 unused, 1 to 5 steps, 6 proportional. For a byte of 4 the label is
            // "4" followed by the localized step word.
            offset = CalAddress.mGetConverterAddressPos(283 + nOffset) + 1;
            if (data[offset] == 0) st = Res2Str("unused");
            else if (data[offset] > 0 && data[offset] < 6) st = data[offset].ToString() + Res2Str("step");
            else if (data[offset] == 6) st = Res2Str("proportion");
            UpdateTextBlock(txtSetupHeatingStep, st);

            offset = CalAddress.mGetConverterAddressPos(284 + nOffset) + 1;
            if (data[offset] == 0) st = Res2Str("unused");
            else if (data[offset] > 0 && data[offset] < 3) st = data[offset].ToString() + Res2Str("step");
            else if (data[offset] == 3) st = Res2Str("proportion");
            UpdateTextBlock(txtSetupHumidStep, st);

            // Switching method for cooling and heating: 0 is sequential shift, 1 is integral
            // shift.
            offset = CalAddress.mGetConverterAddressPos(285 + nOffset) + 1;
            if (data[offset] == 0) st = Res2Str("seq_shift");
            else if (data[offset] == 1) st = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingSwitching, st);

            offset = CalAddress.mGetConverterAddressPos(286 + nOffset) + 1;
            if (data[offset] == 0) st = Res2Str("seq_shift");
            else if (data[offset] == 1) st = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingSwitching, st);


            // Each analog output has a function code. A zero word shows cooling_prop; otherwise
            // the byte at offset picks one of labels 1 to 5, in the same order btnSetupAo1_Click
            // offers them.
            offset = CalAddress.mGetConverterAddressPos(287 + nOffset) + 1;
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("cooling_prop");
            else if (data[offset] == 1) st = Res2Str("heating_prop");
            else if (data[offset] == 2) st = Res2Str("humi_prop");
            else if (data[offset] == 3) st = Res2Str("air_blow_prop");
            else if (data[offset] == 4) st = Res2Str("temper_prop");
            else if (data[offset] == 5) st = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo1, st);
            offset = CalAddress.mGetConverterAddressPos(288 + nOffset) + 1;
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("cooling_prop");
            else if (data[offset] == 1) st = Res2Str("heating_prop");
            else if (data[offset] == 2) st = Res2Str("humi_prop");
            else if (data[offset] == 3) st = Res2Str("air_blow_prop");
            else if (data[offset] == 4) st = Res2Str("temper_prop");
            else if (data[offset] == 5) st = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo2, st);
            offset = CalAddress.mGetConverterAddressPos(289 + nOffset) + 1;
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("cooling_prop");
            else if (data[offset] == 1) st = Res2Str("heating_prop");
            else if (data[offset] == 2) st = Res2Str("humi_prop");
            else if (data[offset] == 3) st = Res2Str("air_blow_prop");
            else if (data[offset] == 4) st = Res2Str("temper_prop");
            else if (data[offset] == 5) st = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo3, st);
            offset = CalAddress.mGetConverterAddressPos(290 + nOffset) + 1;
            CalAddress.mSet2ByteData(data, temp, offset - 1);
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("cooling_prop");
            else if (data[offset] == 1) st = Res2Str("heating_prop");
            else if (data[offset] == 2) st = Res2Str("humi_prop");
            else if (data[offset] == 3) st = Res2Str("air_blow_prop");
            else if (data[offset] == 4) st = Res2Str("temper_prop");
            else if (data[offset] == 5) st = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo4, st);

            // Accumulated running hours for the compressors, heaters and humidifiers, each an
            // unsigned word, so the count stops at 65535.
            offset = CalAddress.mGetConverterAddressPos(291 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            st = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, st);

            offset = CalAddress.mGetConverterAddressPos(292 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            st = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, st);

            offset = CalAddress.mGetConverterAddressPos(293 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            st = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, st);

            offset = CalAddress.mGetConverterAddressPos(294 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            st = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, st);

            offset = CalAddress.mGetConverterAddressPos(295 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            st = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, st);

            offset = CalAddress.mGetConverterAddressPos(296 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            st = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, st);

            offset = CalAddress.mGetConverterAddressPos(297 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            st = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater5AccumTime, st);

            offset = CalAddress.mGetConverterAddressPos(298 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            st = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid1AccumTime, st);

            offset = CalAddress.mGetConverterAddressPos(299 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            u16 = BitConverter.ToUInt16(temp, 0);
            st = u16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid2AccumTime, st);

            // The high and low temperature alarms use -201 as the "unused" marker, which is -20.1
            // ℃ in tenths; any other value is shown in degrees.
            offset = CalAddress.mGetConverterAddressPos(300 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);
            if (s16 == -201) st = Res2Str("unused");
            else
            {
                f = s16 * 0.1;
                st = f.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHighTemper, st);

            // The humidity alarms use 0 as the "unused" marker, so 0.0 % itself cannot be set as a
            // threshold.
            offset = CalAddress.mGetConverterAddressPos(301 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);
            if (s16 == 0) st = Res2Str("unused");
            else
            {
                f = s16 * 0.1;
                st = f.ToString() + "%";
            }
            UpdateTextBlock(txtSetupHighHumid, st);

            offset = CalAddress.mGetConverterAddressPos(302 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);
            if (s16 == -201) st = Res2Str("unused");
            else
            {
                f = s16 * 0.1;
                st = f.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupLowTemper, st);
            
            offset = CalAddress.mGetConverterAddressPos(303 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);
            if (s16 == 0) st = Res2Str("unused");
            else
            {
                f = s16 * 0.1;
                st = f.ToString() + "%";
            }
            UpdateTextBlock(txtSetupLowHumid, st);

            // This flag is inverted: 0 shows "used" and 1 shows "unused", matching the list order
            // in btnSetupCoolingHumid_Click.
            offset = CalAddress.mGetConverterAddressPos(304 + nOffset) + 1;

            if (data[offset] == 0) st = Res2Str("used");
            else if (data[offset] == 1) st = Res2Str("unused");
            UpdateTextBlock(txtSetupCoolingHumid, st);

            // Humidify switching method, with the same 0 and 1 meanings as the cooling and heating
            // switching.
            offset = CalAddress.mGetConverterAddressPos(306 + nOffset) + 1;
            if (data[offset] == 0) st = Res2Str("seq_shift");
            else if (data[offset] == 1) st = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidSwitching, st);

            // The humidify delay is read as a full word, unlike
            // the other single-byte delays.
            offset = CalAddress.mGetConverterAddressPos(307 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset); 
            u16 = BitConverter.ToUInt16(temp, 0);
            if (u16 == 0) st = Res2Str("unused");
            else st = u16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumiDelay, st);

            // Dehumidify high-temperature limit, a signed word in tenths, written back by
            // btnSetupDehumidHighTemper_Click.
            offset = CalAddress.mGetConverterAddressPos(308 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);

            f = s16 * 0.1;
            st = f.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidHighTemper, st);



            // The run-state register is read at fixed 244, without nOffset. Bit 0x01 drives the
            // power button and bits 0x04, 0x08, 0x10 and 0x20 light the cooling, heating, humidify
            // and dehumidify indicators; a low byte of 0x05 shows power on and cooling active.
            offset = CalAddress.mGetConverterAddressPos(244);
            SetImagePowerButton(imgPower, data[offset + 1], (byte)0x01);

            if ((data[offset + 1] & 0x04) > 0) SetAirConState(bdCooing, true);
            else SetAirConState(bdCooing, false);
            if ((data[offset + 1] & 0x08) > 0) SetAirConState(bdHeating, true);
            else SetAirConState(bdHeating, false);

            if ((data[offset + 1] & 0x10) > 0) SetAirConState(bdHumid, true);
            else SetAirConState(bdHumid, false);
            if ((data[offset + 1] & 0x20) > 0) SetAirConState(bdDeHumid, true);
            else SetAirConState(bdDeHumid, false);

            // Alarm bits of register 242: the low byte at position + 1 holds the equipment and
            // sensor alarms, the high byte at the position holds the temperature, humidity and
            // pressure-instability alarms. Each bit drives one LED.
            offset = CalAddress.mGetConverterAddressPos(242 + nOffset) + 1;
            SetLEDForWarning(data[offset], (byte)0x01, imgWarnAirBlower);
            SetLEDForWarning(data[offset], (byte)0x02, imgWarnComp1);
            SetLEDForWarning(data[offset], (byte)0x04, imgWarnComp2);
            SetLEDForWarning(data[offset], (byte)0x08, imgWarnTemperSensor);
            SetLEDForWarning(data[offset], (byte)0x10, imgWarnHumidSensor);
            SetLEDForWarning(data[offset], (byte)0x20, imgWarnWaterLeakCheck);

            offset = CalAddress.mGetConverterAddressPos(242 + nOffset);
            SetLEDForWarning(data[offset], (byte)0x01, imgWarnHighTemper);
            SetLEDForWarning(data[offset], (byte)0x02, imgWarnLowTemper);
            SetLEDForWarning(data[offset], (byte)0x08, imgWarnLowHumid);
            SetLEDForWarning(data[offset], (byte)0x10, imgWarnHighHumid);
            SetLEDForWarning(data[offset], (byte)0x40, imgWarnLP1unstable);
            SetLEDForWarning(data[offset], (byte)0x80, imgWarnLP2unstable);

            // Register 243 continues the alarms: the low byte covers pressure switches, heater,
            // current and drain, and the high byte covers water supply and level.
            offset = CalAddress.mGetConverterAddressPos(243 + nOffset) + 1;
            SetLEDForWarning(data[offset], (byte)0x01, imgWarnLP1Ckeck);
            SetLEDForWarning(data[offset], (byte)0x02, imgWarnHP1Ckeck);
            SetLEDForWarning(data[offset], (byte)0x04, imgWarnLP2Ckeck);
            SetLEDForWarning(data[offset], (byte)0x08, imgWarnHP2Ckeck);
            SetLEDForWarning(data[offset], (byte)0x10, imgWarnHeater);
            SetLEDForWarning(data[offset], (byte)0x20, imgWarnAmpereLack);
            SetLEDForWarning(data[offset], (byte)0x40, imgWarnDrainCheck);
            SetLEDForWarning(data[offset], (byte)0x80, imgWarnOverAmpereCheck);

            offset = CalAddress.mGetConverterAddressPos(243 + nOffset);
            SetLEDForWarning(data[offset], (byte)0x01, imgWarnWaterSupplyP);
            SetLEDForWarning(data[offset], (byte)0x02, imgWarnWaterLevelConnectCheck);
            SetLEDForWarning(data[offset], (byte)0x04, imgWarnWaterSupplyE);
            SetLEDForWarning(data[offset], (byte)0x08, imgWarnWaterHumid);

            // Output relays come from register 207, read without nOffset. The low byte holds
            // blower, solenoids, compressors and heaters 1 and 2, and the high byte holds heaters
            // 3 to 5, both humidifiers, water supply and drain.
            int offset2 = CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[offset2 + 1], (byte)0x01, imgOutputAirBlower);
            SetLEDForSystem(data[offset2 + 1], (byte)0x02, imgOutputSol1);
            SetLEDForSystem(data[offset2 + 1], (byte)0x04, imgOutputComp1);
            SetLEDForSystem(data[offset2 + 1], (byte)0x08, imgOutputSol2);
            SetLEDForSystem(data[offset2 + 1], (byte)0x10, imgOutputComp2);
            SetLEDForSystem(data[offset2 + 1], (byte)0x20, imgOutputHeater1);
            SetLEDForSystem(data[offset2 + 1], (byte)0x40, imgOutputHeater2);
            SetLEDForSystem(data[offset2 + 0], (byte)0x01, imgOutputHeater3);
            SetLEDForSystem(data[offset2 + 0], (byte)0x02, imgOutputHeater4);
            SetLEDForSystem(data[offset2 + 0], (byte)0x04, imgOutputHeater5);
            SetLEDForSystem(data[offset2 + 0], (byte)0x08, imgOutputHumid1);
            SetLEDForSystem(data[offset2 + 0], (byte)0x10, imgOutputHumid2);
            SetLEDForSystem(data[offset2 + 0], (byte)0x20, imgOutputWaterSupply);
            SetLEDForSystem(data[offset2 + 0], (byte)0x40, imgOutputDrain);

            // The stream animation runs while either humidifier output (high byte 0x08 or 0x10) is
            // on.
            if ((data[offset2] & 0x08) > 0 || (data[offset2] & 0x10) > 0) UpdateAnimation(ani, "Stream", true);
            else UpdateAnimation(ani, "Stream", false);

            // The blower output bit drives the blower, exhaust and intake animations together.
            if ((data[offset2 + 1] & 0x01) > 0)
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

            // The evaporator runs while any solenoid or compressor of either cycle is on; a low
            // byte of 0x04 (compressor 1 only) starts it.
            if ((data[offset2 + 1] & 0x02) > 0 || (data[offset2 + 1] & 0x04) > 0 || (data[offset2 + 1] & 0x08) > 0 || (data[offset2 + 1] & 0x10) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Cycle 1 uses solenoid 1 (0x02) and compressor 1 (0x04), cycle 2 uses solenoid 2
            // (0x08) and compressor 2 (0x10); each pipe animates while either of its pair is on.
            if ((data[offset2 + 1] & 0x02) > 0 || (data[offset2 + 1] & 0x04) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);

            if ((data[offset2 + 1] & 0x08) > 0 || (data[offset2 + 1] & 0x10) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);

            if ((data[offset2 + 1] & 0x02) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);

            if ((data[offset2 + 1] & 0x08) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            // A compressor bit runs its compressor, condenser and condenser-fan animations as one
            // group.
            if ((data[offset2 + 1] & 0x04) > 0)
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

            if ((data[offset2 + 1] & 0x10) > 0)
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

            // The heater animation runs while any of the five heater outputs is on; heaters 1 and
            // 2 sit in the low byte and heaters 3 to 5 in the high byte.
            if ((data[offset2 + 1] & 0x20) > 0 || (data[offset2 + 1] & 0x40) > 0 || (data[offset2 + 0] & 0x01)  > 0 || (data[offset2 + 0] & 0x02) > 0 || (data[offset2 + 0] & 0x04) > 0 )
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);
            
            // The current temperature and humidity are signed words in tenths, kept in cur_value1
            // and cur_value2 so the same values are shown and plotted.
            offset = CalAddress.mGetConverterAddressPos(211 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset); 
            s16 = BitConverter.ToInt16(temp, 0);
            cur_value1 = s16 * 0.1;
            st = cur_value1.ToString() + "℃";
            UpdateTextBlock(curTemper, st);


            offset = CalAddress.mGetConverterAddressPos(212 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);
            cur_value2 = s16 * 0.1;
            st = cur_value2.ToString() + "%";
            UpdateTextBlock(curHumid, st);


            // Humidifier current in tenths of an ampere; a raw 32 shows 3.2 A.
            offset = CalAddress.mGetConverterAddressPos(213 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);
            f = s16 * 0.1;
            st = f.ToString() + "A";
            UpdateTextBlock(curHumidCurrent, st);


            // Present output levels of the four analog outputs, each one byte shown as a
            // percentage with no scaling.
            offset = CalAddress.mGetConverterAddressPos(222 + nOffset)+1;
            st = data[offset].ToString() + "%";
            UpdateTextBlock(txtAO1, st);

            offset = CalAddress.mGetConverterAddressPos(223 + nOffset) + 1; 
            st = data[offset].ToString() + "%";
            UpdateTextBlock(txtAO2, st);

            offset = CalAddress.mGetConverterAddressPos(224 + nOffset) + 1;
            st = data[offset].ToString() + "%";
            UpdateTextBlock(txtAO3, st);

            offset = CalAddress.mGetConverterAddressPos(225 + nOffset) + 1;
            st = data[offset].ToString() + "%";
            UpdateTextBlock(txtAO4, st);

            // A nonzero remote-stop byte starts the blink timer; it is only switched on when not
            // already running. A zero byte stops the timer and hides the text, so blinking never
            // leaves it stuck visible.
            offset = CalAddress.mGetConverterAddressPos(214 + nOffset) + 1;
            if (data[offset] > 0)
            {
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // Same blink handling for the halon-stop flag and its text.
            offset = CalAddress.mGetConverterAddressPos(215 + nOffset) + 1;
            if (data[offset] > 0)
            {
                if (!tFlickerHaronStop.IsEnabled)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }

            // Operating mode code 0 to 4; the labels match btnSetupMode_Click, and another value
            // keeps the previous st text.
            offset = CalAddress.mGetConverterAddressPos(309 + nOffset) + 1;
            if (data[offset] == 0)
            {
                st = Res2Str("isothermal_isohumidity");
            }
            else if (data[offset] == 1)
            {
                st = Res2Str("cooling_mode");
            }
            else if (data[offset] == 2)
            {
                st = Res2Str("heating_mode");
            }
            else if (data[offset] == 3)
            {
                st = Res2Str("dehumi_mode");
            }
            else if (data[offset] == 4)
            {
                st = Res2Str("air_blow_mode");
            }
            UpdateTextBlock(txtSetupMode, st);

            offset = CalAddress.mGetConverterAddressPos(310 + nOffset) + 1;
            st = data[offset].ToString() + "%";
            UpdateTextBlock(txtSetupAirblowOut, st);

            // A nonzero schedule word shows the schedule area and "used"; zero hides it. Any
            // nonzero value counts, not only 1.
            offset = CalAddress.mGetConverterAddressPos(313 + nOffset);
            CalAddress.mSet2ByteData(data, temp, offset);
            s16 = BitConverter.ToInt16(temp, 0);
            if (s16 == 0){
                st = Res2Str("unused");
                ShowControl(bdSchedule, false);
            }else{
                st = Res2Str("used");
                ShowControl(bdSchedule, true);
            }
            UpdateTextBlock(txtSchedule, st);

            offset = CalAddress.mGetConverterAddressPos(348 + nOffset) + 1;
            st = data[offset].ToString() + "회";
            UpdateTextBlock(txtSetupCompHunting, st);

            // Remaining times are single bytes, so they show 0 to 255 seconds.
            offset = CalAddress.mGetConverterAddressPos(216 + nOffset) + 1;
            st = data[offset].ToString() + Res2Str("sec");
            UpdateTextBlock(txtremainingtime, st);

            offset = CalAddress.mGetConverterAddressPos(217 + nOffset) + 1;
            st = data[offset].ToString() + Res2Str("sec");
            UpdateTextBlock(txtremainingdelaytime, st);

            offset = CalAddress.mGetConverterAddressPos(350 + nOffset) + 1;
            if (data[offset] == 0) st = Res2Str("unused");
            else st = data[offset].ToString() + Res2Str("sec");
            UpdateTextBlock(txtcompdelay, st);

            offset = CalAddress.mGetConverterAddressPos(349 + nOffset) + 1;
            if (data[offset] == 0) st = Res2Str("remote");
            else if (data[offset] == 1) st = Res2Str("humidify");
            UpdateTextBlock(txtSetupDI11InPut, st);

            // Contact polarity bits of register 275, read without nOffset. Low-byte bits 0x01 to
            // 0x80 belong to contacts 1 to 8 and high-byte bits 0x01 to 0x04 to contacts 9 to 11,
            // which are the word masks 0x100 to 0x400 used by btnInputContact9_Click to
            // btnInputContact11_Click. A set bit shows "N.C".
            offset = CalAddress.mGetConverterAddressPos(275);
            UpdateTextBlock(txtCPHalon, (data[offset + 1] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPAirblower, (data[offset + 1] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp1, (data[offset + 1] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtLP1, (data[offset + 1] & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtHP1, (data[offset + 1] & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp2, (data[offset + 1] & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtLP2, (data[offset + 1] & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtHP2, (data[offset + 1] & 0x80) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHeating, (data[offset] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWL, (data[offset] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHumi, (data[offset] & 0x04) > 0 ? "N.C" : "N.O");
            
            
            // Must come after the current-value reads, since it plots the values decoded from this
            // frame.
            UpdateRealtimeGraph(cur_value1, cur_value2);
           
        }
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Queues the chart update on the plotter's dispatcher, so the collections behind the chart
        /// are changed on its thread whichever thread calls UpdateUI.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Drops old points from the front of each series, then appends one point per series
        /// stamped with the same time. Points are ordered by time, so trimming stops at the first
        /// point still inside the window.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime now = DateTime.Now;


            try
            {
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        XProtocol.DetailView.RealtimeGraphItem item = rtgraph_col1[0];
                        // RealtimeGraphWidth is multiplied by 60 to get seconds; with a width of
                        // 10, points older than 600 seconds are removed.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        XProtocol.DetailView.RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;

                }

                // A new point is skipped when its time is not later than the last temperature
                // point, so X values keep rising even if two updates land on the same clock tick
                // or the clock moves back.
                if (rtgraph_col1.Count > 0)
                {
                    XProtocol.DetailView.RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                        return;
                }

                XProtocol.DetailView.RealtimeGraphItem item1 = new XProtocol.DetailView.RealtimeGraphItem();
                item1.Date = now;
                item1.Rate = value1;
                rtgraph_col1.Add(item1);

                XProtocol.DetailView.RealtimeGraphItem item2 = new XProtocol.DetailView.RealtimeGraphItem();
                item2.Date = now;
                item2.Rate = value2;
                rtgraph_col2.Add(item2);


            }
            catch (System.Exception eee)
            {
                // Errors are logged with the stack trace and not rethrown, so one failed update
                // leaves the view running.
                Logging.PrintLog("DV_AIRCON_SELRALOR_V103::UpdateRealtimeGraphCall() : " + eee.Message + "\n" + eee.StackTrace);
            }

        }

        /// <summary>
        /// Toggles power through register 244 with bit 0x01, the bit UpdateUI reads for the power
        /// button. recent_data is indexed by register minus 200 in every handler here, so 244 uses
        /// index 44.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Set temperature dialog: scale 10 converts the entered degrees to tenths, the same
        /// scaling UpdateUI reads, so 23.5 ℃ corresponds to a raw 235.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 246, 10, sRange, -20.0, 85.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0~99.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 247, 10, sRange, 0, 99.9);
        }

        /// <summary>
        /// The four deviation settings accept 0.1 to 5.0 ℃ or 0.1 to 9.9 %, all in tenths.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 248, 10, sRange, 0.1, 5);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 249, 10, sRange, 0.1, 5);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 250, 10, sRange, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 251, 10, sRange, 0.1, 9.9);
        }

        /// <summary>
        /// The list values 0 to 4 are the raw codes written to register 309; the labels match those
        /// UpdateUI shows for the same codes.
        /// </summary>
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("isothermal_isohumidity"));
            list.Add(1, Res2Str("cooling_mode"));
            list.Add(2, Res2Str("heating_mode"));
            list.Add(3, Res2Str("dehumi_mode"));
            list.Add(4, Res2Str("air_blow_mode"));
            SetupControllerListValue(Res2Str("set_mode"), controller.recent_data[109], 309, true, list);
        }


        /// <summary>
        /// The delay dialogs take 1 to 250 seconds with scale 1, and also offer a single "unused"
        /// choice that writes 0; the last argument tells the dialog whether the current raw value
        /// is already 0.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 252, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 253, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 254, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 255, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        /// <summary>
        /// Humidify delay goes to register 307, which UpdateUI reads as a full word.
        /// </summary>
        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumiDelay.Text, Res2Str("sec"), 307, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 256, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        /// <summary>
        /// Parameter values such as the dehumidify limits, capacity, drain count and corrections go
        /// through ParameterSetupControllerValue rather than SetupControllerValue.
        /// </summary>
        private void btnSetupDehumidLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("dehumi_low_temper"), txtSetupDehumidLowTemper.Text, "℃", 257, 10, sRange, -20, 85.0);
        }

        private void btnSetupDehumidHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("dehumi_high_temper"), txtSetupDehumidHighTemper.Text, "℃", 308, 10, sRange, -20, 85.0);
        }

        /// <summary>
        /// Humidifier type offers only codes 1 and 2; UpdateUI shows any value other than 1 as the
        /// heat type.
        /// </summary>
        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(1, Res2Str("electrode"));
            list.Add(2, Res2Str("heat_type"));
            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[79], 279, true, list);
        }

        /// <summary>
        /// Cooling step codes 0 to 3, the same table UpdateUI decodes for register 280.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[80], 280, true, list);
        }

        /// <summary>
        /// Heating step codes 0 to 6, with 6 as proportional.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("step5"));
            list.Add(6, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[83], 283, true, list);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[84], 284, true, list);
        }

        /// <summary>
        /// Changing the dehumidify type changes bMode on the next frame, which in turn changes the
        /// list btnSetupDehumidStep_Click offers.
        /// </summary>
        private void btnSetupDehumidType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling_defrost"));
            list.Add(2, Res2Str("heating_defrost"));
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[81], 281, true, list);
        }

        /// <summary>
        /// Offers the cooling table (0 to 3) or the heating table (0 to 6) for register 282 based
        /// on the last decoded type. When bMode is UNUSERD nothing opens.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            if (bMode == MODE.COOLING)
            {
                XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
                list.Add(0, Res2Str("unused"));
                list.Add(1, Res2Str("step1"));
                list.Add(2, Res2Str("step2"));
                list.Add(3, Res2Str("proportion"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[82], 282, true, list);
            }
            else if (bMode == MODE.HEATING)
            {
                XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
                list.Add(0, Res2Str("unused"));
                list.Add(1, Res2Str("step1"));
                list.Add(2, Res2Str("step2"));
                list.Add(3, Res2Str("step3"));
                list.Add(4, Res2Str("step4"));
                list.Add(5, Res2Str("step5"));
                list.Add(6, Res2Str("proportion"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[82], 282, true, list);
            }
        }

        /// <summary>
        /// The three switching settings each write 0 for sequential or 1 for integral shift to
        /// their own register.
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("seq_shift"));  
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[85], 285, true, list);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("seq_shift"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[86], 286, true, list);
        }

        private void btnSetupHumidSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("seq_shift"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[106], 306, true, list);
        }

        /// <summary>
        /// Codes are inverted compared with most flags: 0 is "used" and 1 is "unused".
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("used"));
            list.Add(1, Res2Str("unused"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[104], 304, true, list);
        }

        /// <summary>
        /// Air-blow output percentage, 0 to 100 with scale 1.
        /// </summary>
        private void btnSetupAirblowOut_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("airblow_out"), txtSetupAirblowOut.Text, "%", 310, 1, sRange, 0, 100);
        }

        /// <summary>
        /// Compressor hunting count, 0 to 20, to register 348; the title is a fixed string and not
        /// a resource key.
        /// </summary>
        private void btnSetupCompHunting_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0~20회", Res2Str("range"));
            SetupControllerValue("콤프 헌팅", txtSetupCompHunting.Text, "회", 348, 1, sRange, 0, 20);
        }

        /// <summary>
        /// DI11 input mode: 0 selects the remote function and 1 selects humidify, written to
        /// register 349.
        /// </summary>
        private void btnDI11Input_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("remote"));
            list.Add(1, Res2Str("humidify"));
            SetupControllerListValue("DI11 입력모드", controller.recent_data[149], 349, true, list);
        }

        /// <summary>
        /// Compressor delay accepts 0 to 250 seconds, with 0 also offered as "unused".
        /// </summary>
        private void btnCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtcompdelay.Text, Res2Str("sec"), 350, 1, sRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[150] == 0);
        }

        private void btnSetupHalonTime_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            // The alarm times take up to 600 seconds through the dialog, so UpdateUI reads each
            // alarm time register as a full word.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonTime.Text, Res2Str("sec"), 262, 1, sRange, 0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        /// <summary>
        /// The remaining alarm-time dialogs accept 0 to 600 seconds with 0 as "unused", each
        /// writing to its own register from 263 to 272.
        /// </summary>
        private void btnSetupAirblowTime_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_air_blower"), txtSetupAirblowTime.Text, Res2Str("sec"), 263, 1, sRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnSetupComp1Time_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupComp1Time.Text, Res2Str("sec"), 264, 1, sRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnSetupLP1Time_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating") , txtSetupLP1Time.Text, Res2Str("sec"), 265, 1, sRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        private void btnSetupHP1Time_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating") , txtSetupHP1Time.Text, Res2Str("sec"), 266, 1, sRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        private void btnSetupComp2Time_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Time.Text, Res2Str("sec"), 267, 1, sRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        private void btnSetupLP2Time_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupLP2Time.Text, Res2Str("sec"), 268, 1, sRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        private void btnSetupHP2Time_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating") , txtSetupHP2Time.Text, Res2Str("sec"), 269, 1, sRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        private void btnSetupHeaterTime_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating") , txtSetupHeaterTime.Text, Res2Str("sec"), 270, 1, sRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        private void btnSetupWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupWaterLeak.Text, Res2Str("sec"), 271, 1, sRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), 272, 1, sRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[72] == 0);
        }

        /// <summary>
        /// The high and low temperature alarms use -201 as their "unused" value. The lower bound
        /// -20.1 times scale 10 is also -201, the marker UpdateUI turns into "unused".
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemper.Text, "℃", 300, 10, sRange, -20.1, 80, true, -201, Res2Str("unused"), controller.recent_data[100] == -201);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemper.Text, "℃", 302, 10, sRange, -20.1, 80.0, true, -201, Res2Str("unused"), controller.recent_data[102] == -201);
        }

        /// <summary>
        /// The humidity alarms take 0.1 to 99.9 % in tenths, with 0 as their "unused" value.
        /// </summary>
        private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm") , txtSetupHighHumid.Text, "%", 301, 10, sRange, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm") , txtSetupLowHumid.Text, "%", 303, 10, sRange, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        /// <summary>
        /// Voltage codes 0 to 3 map to the same four labels UpdateUI shows for register 276.
        /// </summary>
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, "220V");
            list.Add(1, "380V");
            list.Add(2, "400V");
            list.Add(3, "440V");
            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[76], 276, true, list);
        }

        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:2~45Kg", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "Kg", 277, 1, sRange, 2, 45);
        }

        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:7~15{1}", Res2Str("range"), Res2Str("count"));
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 278, 1, sRange, 7, 15);
        }

        /// <summary>
        /// Corrections accept -10.0 to 10.0 in tenths and are stored signed, so a negative offset
        /// such as -2.5 corresponds to a raw -25.
        /// </summary>
        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-10.0~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", 346, 10, sRange, -10.0, 10.0);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-10.0~10.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 347, 10, sRange, -10.0, 10.0);
        }

        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-9.9~9.9A", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("current_cal") , txtSetupAmperCorrection.Text, "A", 261, 10, sRange, -9.9, 9.9);
        }

        /// <summary>
        /// Each analog output picks one of six function codes 0 to 5, written to registers 287 to
        /// 290 for AO1 to AO4.
        /// </summary>
        private void btnSetupAo1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("air_blow_prop")); 
            list.Add(4, Res2Str("temper_prop"));
            list.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO1", controller.recent_data[87], 287, true, list);
        }

        private void btnSetupAo2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("air_blow_prop"));
            list.Add(4, Res2Str("temper_prop")); 
            list.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO2", controller.recent_data[88], 288, true, list);
        }

        private void btnSetupAo3_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("air_blow_prop"));
            list.Add(4, Res2Str("temper_prop"));
            list.Add(5, Res2Str("humidity_prop")); 
            SetupControllerListValue("AO3", controller.recent_data[89], 289, true, list);
        }

        private void btnSetupAo4_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("air_blow_prop")); 
            list.Add(4, Res2Str("temper_prop")); 
            list.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO4", controller.recent_data[90], 290, true, list);
        }


        /// <summary>
        /// Each contact button flips one bit of register 275; the mask passed twice is the bit to
        /// change and its set value, shown as "N.C" when set. Mask 0x01 is the contact UpdateUI
        /// shows in txtCPHalon.
        /// </summary>
        private void btnInputContact1_Click(object sender, RoutedEventArgs e)
        {
            ushort offset = 275;
            ushort m = 0x01;
            SettingBitValue2(sender, offset, m, m, "N.C", "N.O");
        }

        private void btnInputContact2_Click(object sender, RoutedEventArgs e)
        {
            ushort offset = 275;
            ushort m = 0x02;
            SettingBitValue2(sender, offset, m, m, "N.C", "N.O");
        }

        private void btnInputContact3_Click(object sender, RoutedEventArgs e)
        {
            ushort offset = 275;
            ushort m = 0x04;
            SettingBitValue2(sender, offset, m, m, "N.C", "N.O");
        }

        private void btnInputContact4_Click(object sender, RoutedEventArgs e)
        {
            ushort offset = 275;
            ushort m = 0x08;
            SettingBitValue2(sender, offset, m, m,"N.C", "N.O");
        }

        private void btnInputContact5_Click(object sender, RoutedEventArgs e)
        {
            ushort offset = 275;
            ushort m = 0x10;
            SettingBitValue2(sender, offset, m, m, "N.C", "N.O");
        }

        private void btnInputContact6_Click(object sender, RoutedEventArgs e)
        {
            ushort offset = 275;
            ushort m = 0x20;
            SettingBitValue2(sender, offset, m, m, "N.C", "N.O");
        }

        private void btnInputContact7_Click(object sender, RoutedEventArgs e)
        {
            ushort offset = 275;
            ushort m = 0x40;
            SettingBitValue2(sender, offset, m, m, "N.C", "N.O");
        }

        private void btnInputContact8_Click(object sender, RoutedEventArgs e)
        {
            ushort offset = 275;
            ushort m = 0x80;
            SettingBitValue2(sender, offset, m, m,  "N.C", "N.O");
        }

        /// <summary>
        /// Contacts 9 to 11 use the upper byte of the word, masks 0x100 to 0x400, which UpdateUI
        /// reads as bits 0x01 to 0x04 of the byte at the register position.
        /// </summary>
        private void btnInputContact9_Click(object sender, RoutedEventArgs e)
        {
            ushort offset = 275;
            ushort n = 0x100;
            SettingBitValue2(sender, offset, n, n, "N.C", "N.O");
        }

        private void btnInputContact10_Click(object sender, RoutedEventArgs e)
        {
            ushort offset = 275;
            ushort n = 0x200;
            SettingBitValue2(sender, offset, n, n,  "N.C", "N.O");
        }

        private void btnInputContact11_Click(object sender, RoutedEventArgs e)
        {
            ushort offset = 275;
            ushort n = 0x400;
            SettingBitValue2(sender, offset, n, n,  "N.C", "N.O");
        }

        /// <summary>
        /// Schedule use: 0 unused, 1 used; UpdateUI treats any nonzero value as used and shows the
        /// schedule area.
        /// </summary>
        private void btnSetupSchedule_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue("스케줄 사용유무", controller.recent_data[113], 313, true, list);
        }

        /// <summary>
        /// Each call queues the style change on the border's dispatcher, even when already on the
        /// UI thread, so the change takes effect after the current work on that thread.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
        }
        /// <summary>
        /// Swaps between the two preloaded styles from Init rather than changing single properties.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate) bd.Style = AirConOnStyle;
            else bd.Style = AirConOffStyle;
        }

        /// <summary>
        /// Runs once a second while enabled, flipping the remote-stop text between visible and
        /// hidden to make it blink.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        private void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Opens the schedule setup window as a modal dialog over the main window; it receives the
        /// same controller, and ShowDialog blocks until the window is closed.
        /// </summary>
        private void btnScheduleSetting_Click(object sender, RoutedEventArgs e)
        {
            SetupWnd_AIRCON_RALVITIX_V100 setup = new SetupWnd_AIRCON_RALVITIX_V100();
            setup.Owner = Application.Current.MainWindow;
            setup.controller = this.controller;
            setup.ShowDialog();
        }

        /// <summary>
        /// Returns the view to its blank state: animations stopped, indicators off, text emptied
        /// and LEDs cleared. The warning LEDs are cleared with SetLEDForSystem and a zero mask, the
        /// same call used for the outputs.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid , "");
            UpdateTextBlock(curHumidCurrent ,"");

            // A value of 0 with mask 0 clears each output LED, however SetLEDForSystem treats a
            // zero mask.
            SetLEDForSystem(0x00, (byte)0x00, imgOutputComp1);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputSol1);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputComp2);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputSol2);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputHeater1);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputHeater2);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputHeater3);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputHeater4);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputHeater5);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputAirBlower);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputHumid1);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputHumid2);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputWaterSupply);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputDrain);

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
            

            SetLEDForSystem(0x00, (byte)0x00, imgWarnAirBlower);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnComp1);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnComp2);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnTemperSensor);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnHumidSensor);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnWaterLeakCheck);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnLowTemper);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnHighTemper);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnLowHumid);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnHighHumid);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnHeater);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnAmpereLack);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnDrainCheck);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnOverAmpereCheck);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnWaterSupplyP);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnWaterSupplyE);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnWaterHumid);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnLP1unstable);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnLP2unstable);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnLP1Ckeck);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnHP1Ckeck);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnLP2Ckeck);
            SetLEDForSystem(0x00, (byte)0x00, imgWarnHP2Ckeck);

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
            UpdateTextBlock(txtSetupDI11InPut, "");
            // Mask 0 on a 0 value draws the power button in its off state.
            SetImagePowerButton(imgPower, 0x00, 0x00);

        }
    }
}
