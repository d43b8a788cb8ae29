/*
 * Shows the live readings, outputs, alarms and setup values of one controller, and lets the user
 * change its settings. UpdateUI takes a raw register snapshot and looks up each value by register
 * address through CalAddress. It formats that value, with Res2Str units and labels, into text
 * blocks, LED images and on/off borders, and at the end it pushes nine readings into the realtime
 * graph. UpdateUI also sets two flags that a one-second DispatcherTimer reads to blink the two
 * stop labels. The click handlers open setup dialogs through base-class helpers and pass the
 * register address to write plus the current value from controller.recent_data, whose index in
 * this class is the register address minus 200 (252 reads recent_data[52]). InitializeUI returns
 * every field to a blank, all-off state.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Util;
using Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;
using XLanguage;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2VentCtrl_DDC470_V140.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V140 : BaseDetailView
    {
        /// <summary>
        /// Holds one line colour per graph series. Entry i is paired with rtgraph_col(i+1) in Init,
        /// so the array must keep nine entries in the same order as the AddLineGraph calls.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Holds the time-stamped points of the first series, the current temperature.
        /// UpdateRealtimeGraphCall trims old points from the front and appends new ones at the
        /// back. This collection is also the one checked to skip a second point with the same or an
        /// earlier timestamp.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Holds the humidity series; it is trimmed and appended in step with rtgraph_col1 so all
        /// nine lists share the same timestamps.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Holds the CO₂ series; it gets the unscaled ppm reading, not a 0.1-scaled value.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        /// <summary>
        /// Holds the outdoor temperature series. It is fed the scaled value even when the outdoor
        /// sensor is disabled and the text shows "-".
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        /// <summary>
        /// Holds the mixed temperature series; this and the mixed humidity series below take the
        /// last two values passed to UpdateRealtimeGraph.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col9;

        /// <summary>
        /// Holds the border styles for an active and an inactive cooling, heating, humidify or
        /// dehumidify state. Init reads them from the resources once, and SetHVACStateCall assigns
        /// one of them on each update.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// Holds the blink flags for the two stop labels. UpdateUI rewrites both flags on every
        /// snapshot, and the timer tick only reads them. A change therefore shows within about one
        /// timer interval.
        /// </summary>
        private bool bHaronStop = false;
        private bool bRemoteStop = false;
        /// <summary>
        /// Drives the blinking of txtHaronStop and txtRemoteStop at one tick per second; see
        /// stopFlickerTimer_Tick.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Assigns no controller. The power and forced-defrost handlers check for a null
        /// controller, but the setup handlers read controller.recent_data directly.
        /// </summary>
        public DV_HVACCO2VentCtrl_DDC470_V140()
            : base()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Shows the controller name and stores the controller before Init runs, so the graph,
        /// styles and timer are ready before the first UpdateUI call can use them.
        /// </summary>
        public DV_HVACCO2VentCtrl_DDC470_V140(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(this.txtDetailController, controllerName);
            this.controller = ctrl;
            Init();
        }

        private void Init()
        {
            // Sets the nine series colours by index. Index 0 colours the temperature line, and
            // index 8 colours the mixed humidity line.
            rt_colors = new Color[9];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(75, 95, 95);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            rt_colors[7] = Color.FromRgb(120, 88, 0);
            rt_colors[8] = Color.FromRgb(88, 0, 120);
            // Creates the nine point buffers before they are wrapped in data sources. The plotter
            // keeps references to these exact instances, so they must not be replaced later, only
            // cleared or appended.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();
            // Adds each series to the plotter at line width 2 with a Res2Str legend label. The
            // order of these calls sets the legend order and matches the order of the arguments to
            // UpdateRealtimeGraph.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            // The CO₂ legend uses a fixed string with a subscript two instead of a Res2Str key.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oa_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("ea_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("ea_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("mix_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, Res2Str("mix_humi"));
            // Places the plotter legend at the right edge of the chart.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // Looks up the two styles by resource key. The `as` cast yields null if a resource is
            // not a Style, and SetHVACStateCall would then clear the border style.
            this.hvacOnStyle = this.Resources["HVACStateON"] as Style;
            this.hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The timer is started here and runs while the view is loaded. Only the flags set in
            // UpdateUI decide what it shows.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            // Wires the tick handler before the interval is set and before Start, so the first
            // tick, one second after Start, already toggles the labels.
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Restarts the timer when the view is shown again after Unloaded stopped it, so
            // blinking resumes on a reloaded view.
            Loaded += (s, e) => stopFlickerTimer.Start();
            // Stops the timer when the view leaves the visual tree so ticks do not keep running
            // for a detached view.
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Blinks each stop label while its flag is set and hides it otherwise. Each tick flips the
        /// visibility once, so at one-second intervals a label shows for one second and hides for
        /// the next: a two-second cycle.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                // Uses Hidden rather than Collapsed, so the label keeps its layout space and the
                // surrounding layout does not jump on each blink.
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible) txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Forces the label hidden when the flag clears, so it cannot stay stuck visible if
                // the flag dropped during the visible half of a blink.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }
            // Repeats the same blink logic for the remote stop label, driven by bRemoteStop.
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible) txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Wraps a point buffer in a data source for the plotter, mapping each item's Date to X and
        /// its Rate to Y. The plotter reads the collection through this source, so points added to
        /// the buffer later are what the chart draws.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Converts the DateTime through dateAxis, so the X values share the time axis scale. A
            // point stamped one minute later sits one minute further right.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Writes "N.C." when the masked bit of src[index] is set and "N.O." when it is clear. For
        /// example, src[index] = 0x05 with mask 0x04 gives "N.C.", and with mask 0x02 gives "N.O.".
        /// </summary>
        private void SetContactPoint(byte[] src, int index, byte mask, System.Windows.Controls.TextBlock txt)
        {
            if ((src[index] & mask) > 0) UpdateTextBlock(txt, "N.C.");
            else UpdateTextBlock(txt, "N.O.");
        }

        /// <summary>
        /// Parses one register snapshot and refreshes every indicator, in this order: outputs, stop
        /// flags, live readings, step displays, mode icons, buttons, alarms, setup values, and
        /// finally the graph. Each value is found through CalAddress by register address rather
        /// than by fixed byte offsets. A snapshot shorter than the highest address used would fail
        /// on the array index.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Returns on a null or empty snapshot before any indexing, leaving every control and
            // both blink flags as they were.
            if (data == null) return;
            if (data.Length == 0) return;
            byte[] b = new byte[2];
            Int16 s16Val;
            UInt16 u16Val;
            string strVal;
            // Receives, for each bit-field read below, the byte position that CalAddress returns
            // for a register address. The code then tests single bits in data[tempPos + 1] and,
            // for some registers, also in data[tempPos].
            int tempPos = 0;

            //운전상태 표시 
            tempPos = CalAddress.mGetConverterAddressPos(207);
            // Each mask tests one bit of the byte at pos+1 of address 207 and drives one output
            // LED. For example, a byte of 0x05 lights the supply fan and Sol1 LEDs and leaves the
            // other six off.
            SetLEDForSystem(data[tempPos + 1], 0x01, imgOutputSupplyFan);
            SetLEDForSystem(data[tempPos + 1], 0x02, imgOutputReturnFan);
            SetLEDForSystem(data[tempPos + 1], 0x04, imgOutputSol1);
            SetLEDForSystem(data[tempPos + 1], 0x08, imgOutputComp1);
            SetLEDForSystem(data[tempPos + 1], 0x10, imgOutputSol2);
            SetLEDForSystem(data[tempPos + 1], 0x20, imgOutputComp2);
            SetLEDForSystem(data[tempPos + 1], 0x40, imgOutputSol3);
            SetLEDForSystem(data[tempPos + 1], 0x80, imgOutputComp3);
            // Address 208 carries the next eight output bits, from the lamp through HH1, in the
            // same byte position.
            tempPos = CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[tempPos + 1], 0x01, imgOutputLamp);
            SetLEDForSystem(data[tempPos + 1], 0x02, imgOutputDefrost);
            SetLEDForSystem(data[tempPos + 1], 0x04, imgOutputRH1);
            SetLEDForSystem(data[tempPos + 1], 0x08, imgOutputRH2);
            SetLEDForSystem(data[tempPos + 1], 0x10, imgOutputRH3);
            SetLEDForSystem(data[tempPos + 1], 0x20, imgOutputRH4);
            SetLEDForSystem(data[tempPos + 1], 0x40, imgOutputCO2Fan);
            SetLEDForSystem(data[tempPos + 1], 0x80, imgOutputHH1);
            // Only three bits of address 209 are used: HH2, water leak and water supply. Higher
            // bits are ignored.
            tempPos = CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[tempPos + 1], 0x01, imgOutputHH2);
            SetLEDForSystem(data[tempPos + 1], 0x02, imgOutputWaterLeak);
            SetLEDForSystem(data[tempPos + 1], 0x04, imgOutputWaterSupply);

            //외부정지
            tempPos = CalAddress.mGetConverterAddressPos(306);
            // The halon stop check runs only while the byte at pos+1 of address 306 is nonzero.
            // Otherwise the flag clears. The same address is shown later in the setup section as a
            // time in seconds.
            if (data[tempPos + 1] != 0)
            {
                tempPos = CalAddress.mGetConverterAddressPos(212);
                // bInput is bit 0x01 of address 212, and bContactPoint is bit 0x10 of the byte at
                // pos itself (not pos+1) of address 292. The flag is set when the two bits are
                // equal. So an input of 1 with a contact bit of 1 starts the blink, as does an
                // input of 0 with a contact bit of 0.
                bool bInput = ((data[tempPos + 1] & 0x01) > 0);
                tempPos = CalAddress.mGetConverterAddressPos(292);
                bool bContactPoint = ((data[tempPos] & 0x10) > 0);
                if (bInput == bContactPoint) bHaronStop = true;
                else bHaronStop = false;
            }
            else bHaronStop = false;
            // The remote stop check mirrors the halon one: it is enabled by address 307 and
            // compares input bit 0x02 of address 212 with bit 0x20 of address 292.
            tempPos = CalAddress.mGetConverterAddressPos(307);
            if (data[tempPos + 1] != 0)
            {
                tempPos = CalAddress.mGetConverterAddressPos(212);
                bool bInput = ((data[tempPos + 1] & 0x02) > 0);
                tempPos = CalAddress.mGetConverterAddressPos(292);
                bool bContactPoint = ((data[tempPos] & 0x20) > 0);
                if (bInput == bContactPoint) bRemoteStop = true;
                else bRemoteStop = false;
            }
            else bRemoteStop = false;

            //현재온도 표시 
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 213);
            // Reads the temperature as signed tenths of a degree, so negative values work. A raw
            // 235 becomes 23.5℃, and a raw -35 becomes -3.5℃. The same scaled value goes to the
            // graph at the end.
            double temperValue = s16Val * 0.1;
            strVal = string.Format("{0:F1}℃", temperValue);
            UpdateTextBlock(this.curTemper, strVal);

            //현재습도 표시 
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 214);
            // Reads the humidity as unsigned tenths of a percent. A raw 655 shows as 65.5%.
            double humiValue = u16Val * 0.1;
            strVal = string.Format("{0:F1}%", humiValue);
            UpdateTextBlock(this.curHumid, strVal);

            //아날로그 출력 표시 
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The four analog outputs are shown as raw whole percentages with no scaling. A raw 40
            // shows as "40%".
            UpdateTextBlock(this.txtAO1, string.Format("{0}%", u16Val));
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(this.txtAO2, string.Format("{0}%", u16Val));
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(this.txtAO3, string.Format("{0}%", u16Val));
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(this.txtAO4, string.Format("{0}%", u16Val));

            //현재 CO2 표시 
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 222);
            // Reads CO₂ as a signed, unscaled value, so a raw 450 shows as "450ppm". The double is
            // kept for the graph call.
            double CO2Value = s16Val;
            strVal = string.Format("{0}ppm", CO2Value);
            UpdateTextBlock(this.curCO2, strVal);

            //AI Sensor 값 
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 360);
            // Address 360 picks the suffix for the value at 223: 1 gives ℃ and 2 gives bar, and
            // anything else shows "-". The value is not scaled. F1 on an integer just appends
            // ".0", so a raw 12 shows as "12.0bar".
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 223);
            if (u16Val == 1) strVal = string.Format("{0:F1}℃", s16Val);
            else if (u16Val == 2) strVal = string.Format("{0:F1}bar", s16Val);
            else strVal = "-";
            UpdateTextBlock(this.txtAI4, strVal);

            //제습스텝
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274);
            // The dehumidify step follows the dehumidify method at 274. Method 1 borrows the
            // cooling step setting at 273, and method 2 borrows the heating step setting at 275.
            // Any other method shows "-".
            if (u16Val == 1)
            {
                u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
                // Cooling step values from 4 up are the proportional choices in
                // btnSetupCoolingStep_Click, so a percentage from 238 is shown. Values 1 to 3 show
                // the step count from 225 with the Res2Str step suffix.
                if (u16Val >= 4)
                {
                    u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);
                    UpdateTextBlock(this.txtDehumiStep, string.Format("{0}%", u16Val));
                }
                else if (u16Val >= 1)
                {
                    u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
                    UpdateTextBlock(this.txtDehumiStep, string.Format("{0}{1}", u16Val, Res2Str("step")));
                }
                else
                {
                    UpdateTextBlock(this.txtDehumiStep, "-");
                }
            }
            else if (u16Val == 2)
            {
                // With the heating-based method, the proportional threshold moves to 5, because
                // the heating step list has four fixed steps before its proportional entries.
                u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
                if (u16Val >= 5)
                {
                    u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);
                    UpdateTextBlock(this.txtDehumiStep, string.Format("{0}%", u16Val));
                }
                else if (u16Val >= 1)
                {
                    u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
                    UpdateTextBlock(this.txtDehumiStep, string.Format("{0}{1}", u16Val, Res2Str("step")));
                }
                else
                {
                    UpdateTextBlock(this.txtDehumiStep, "-");
                }
            }
            else
            {
                UpdateTextBlock(this.txtDehumiStep, "-");
            }
            // Shows the cooling step from the cooling step setting at 273. From 4 up it shows the
            // percentage at 235, for 1 to 3 it shows the count at 226, and for 0 it shows "-".
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (u16Val >= 4)
            {
                u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 235);
                UpdateTextBlock(this.txtCoolingStep, string.Format("{0}%", u16Val));
            }
            else if (u16Val >= 1)
            {
                u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 226);
                UpdateTextBlock(this.txtCoolingStep, string.Format("{0}{1}", u16Val, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(this.txtCoolingStep, "-");
            }
            // For heating, the threshold is 5 (percentage from 236), for 1 to 4 it shows the count
            // from 227, and for 0 it shows "-".
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            if (u16Val >= 5)
            {
                u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 236);
                UpdateTextBlock(this.txtHeatingStep, string.Format("{0}%", u16Val));
            }
            else if (u16Val >= 1)
            {
                u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 227);
                UpdateTextBlock(this.txtHeatingStep, string.Format("{0}{1}", u16Val, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(this.txtHeatingStep, "-");
            }
            // For humidify, the threshold is 3, because the humidify step list has two fixed
            // steps. The percentage comes from 237 and the count from 228.
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276);
            if (u16Val >= 3)
            {
                u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 237);
                UpdateTextBlock(this.txtHumiStep, string.Format("{0}%", u16Val));
            }
            else if (u16Val >= 1)
            {
                u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 228);
                UpdateTextBlock(this.txtHumiStep, string.Format("{0}{1}", u16Val, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(this.txtHumiStep, "-");
            }

            //현재 외기온도 표시 
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 229);
            // The outdoor temperature is scaled by 0.1 like the room temperature, but its text is
            // replaced by "-" when the outdoor sensor enable at 361 is 0. The graph still receives
            // the scaled number.
            double OAtemperValue = s16Val * 0.1;
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
            if (u16Val == 0) strVal = "-";
            else strVal = string.Format("{0:F1}℃", OAtemperValue);
            UpdateTextBlock(this.curOutdoorTemper, strVal);
            //현재 외기습도 표시 
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 230);
            double OAhumiValue = s16Val * 0.1;
            // Re-reads the same enable register at 361 because u16Val was not kept from the line
            // above; outdoor humidity uses the same switch as outdoor temperature.
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
            if (u16Val == 0) strVal = "-";
            else strVal = string.Format("{0:F1}%", OAhumiValue);
            UpdateTextBlock(this.curOutdoorHumi, strVal);

            //현재 배기온도 표시 
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 231);
            // Exhaust temperature and humidity are gated by the enable register at 362 in the same
            // way.
            double EAtemperValue = s16Val * 0.1;
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
            if (u16Val == 0) strVal = "-";
            else strVal = string.Format("{0:F1}℃", EAtemperValue);
            UpdateTextBlock(this.curExhaustTemper, strVal);
            //현재 배기습도 표시 
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 232);
            double EAhumiValue = s16Val * 0.1;
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
            if (u16Val == 0) strVal = "-";
            else strVal = string.Format("{0:F1}%", EAhumiValue);
            UpdateTextBlock(this.curExhaustHumi, strVal);

            //현재 혼합온도 표시 
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 233);
            // Mixed temperature and humidity are gated by the enable register at 363 in the same
            // way.
            double MAtemperValue = s16Val * 0.1;
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
            if (u16Val == 0) strVal = "-";
            else strVal = string.Format("{0:F1}℃", MAtemperValue);
            UpdateTextBlock(this.curMixedTemper, strVal);
            //현재 혼합습도 표시 
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 234);
            double MAhumiValue = s16Val * 0.1;
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
            if (u16Val == 0) strVal = "-";
            else strVal = string.Format("{0:F1}%", MAhumiValue);
            UpdateTextBlock(this.curMixedHumi, strVal);

            //야간모드 표시 
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 239);
            // Any nonzero value at 239 shows the night mode icon, and zero hides it.
            if (u16Val == 0) ShowControl(imgNightMode, false);
            else ShowControl(imgNightMode, true);

            //제상남은시간 표시
            bool bUnit = CalAddress.mGetDataBit(data, 244, 2);
            // Bit 2 of address 244 chooses which countdown to show. When the bit is set, the
            // stop-to-defrost time is shown from 240 (minutes) and 241 (seconds). When it is
            // clear, the start-to-defrost time is shown from 242 (hours) and 243 (minutes).
            if (bUnit)
            {
                strVal = string.Format("{0} : {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"), CalAddress.mGetConverterAddrToUInt16(data, 240), Res2Str("minute"), CalAddress.mGetConverterAddrToUInt16(data, 241), Res2Str("sec"));
            }
            else
            {
                strVal = string.Format("{0} : {1}{2} {3}{4}", Res2Str("remain_time_start_to_defrost"), CalAddress.mGetConverterAddrToUInt16(data, 242), Res2Str("hours"), CalAddress.mGetConverterAddrToUInt16(data, 243), Res2Str("minute"));
            }
            UpdateTextBlock(this.txtDefrostTime, strVal);

            //정전복귀표시 
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 244);
            // A nonzero outage recovery count at 244 takes priority. Otherwise a nonzero stop
            // delay count at 245 is shown, and when both are zero the text is cleared.
            if (u16Val > 0) UpdateTextBlock(this.txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("outage_recovery"), u16Val, Res2Str("sec")));
            else
            {
                u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 245);
                if (u16Val > 0) UpdateTextBlock(this.txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("stop_delay"), u16Val, Res2Str("sec")));
                else UpdateTextBlock(this.txtOutageRecovery, "");
            }
            //전원버튼 및 강제제상 버튼 상태 표시 
            tempPos = CalAddress.mGetConverterAddressPos(252);
            // At address 252, bit 0x01 drives the power button image and bit 0x02 drives the
            // forced defrost image. The click handlers below send the same masks, 1 and 2, to the
            // base helpers.
            SetImagePowerButton(imgPower, data[tempPos + 1], 0x01);
            SetImageDefrostButton(imgForcedDefrost, data[tempPos + 1], 0x02);
            // Bits 0x04 to 0x20 of the same byte switch the cooling, heating, humidify and
            // dehumidify borders between the ON and OFF styles. For example, 0x14 turns on cooling
            // and humidify.
            if ((data[tempPos + 1] & 0x04) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);
            if ((data[tempPos + 1] & 0x08) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);
            if ((data[tempPos + 1] & 0x10) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);
            if ((data[tempPos + 1] & 0x20) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);

            //경보표시 
            tempPos = CalAddress.mGetConverterAddressPos(253);
            // Alarm bits come from both bytes of address 253. Three come from pos+1, and eight
            // come from pos, covering the temperature sensor through humidify.
            SetLEDForWarning(data[tempPos + 1], 0x01, imgWarnSupplyFan);
            SetLEDForWarning(data[tempPos + 1], 0x02, imgWarnReturnFan);
            SetLEDForWarning(data[tempPos + 1], 0x10, imgWarnCO2Sensor);
            SetLEDForWarning(data[tempPos], 0x01, imgWarnTemperSensor);
            SetLEDForWarning(data[tempPos], 0x02, imgWarnHumiSensor);
            SetLEDForWarning(data[tempPos], 0x04, imgWarnComp1);
            SetLEDForWarning(data[tempPos], 0x08, imgWarnComp2);
            SetLEDForWarning(data[tempPos], 0x10, imgWarnComp3);
            SetLEDForWarning(data[tempPos], 0x20, imgWarnLamp);
            SetLEDForWarning(data[tempPos], 0x40, imgWarnHeating);
            SetLEDForWarning(data[tempPos], 0x80, imgWarnHumidify);
            tempPos = CalAddress.mGetConverterAddressPos(254);
            // Address 254 uses all eight bits at pos+1 for the water and limit alarms, and six
            // bits at pos for the pressure and extra sensor faults. Bit 0x02 at pos is not shown.
            SetLEDForWarning(data[tempPos + 1], 0x01, imgWarnWaterLeak);
            SetLEDForWarning(data[tempPos + 1], 0x02, imgWarnWaterLevelSensor);
            SetLEDForWarning(data[tempPos + 1], 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(data[tempPos + 1], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[tempPos + 1], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[tempPos + 1], 0x20, imgWarnLowHumi);
            SetLEDForWarning(data[tempPos + 1], 0x40, imgWarnHighHumi);
            SetLEDForWarning(data[tempPos + 1], 0x80, imgWarnWaterSupply);
            SetLEDForWarning(data[tempPos], 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(data[tempPos], 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[tempPos], 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[tempPos], 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[tempPos], 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[tempPos], 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[tempPos], 0x80, imgWarnMixedHumiSensor);

            #region 설정값 표시 

            //정전복귀시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 256);
            // In the setup delays, 0 means disabled and is shown as the Res2Str unused label. This
            // matches the 0.0 sentinel that the matching click handlers pass to
            // SetupControllerValue_SingleMatchedValue.
            if (u16Val == 0) UpdateTextBlock(this.txtSetupPowerReturn, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupPowerReturn, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //정지 지연 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 257);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupStopDelay, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //냉방 지연 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 258);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupCoolingDelay, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //난방 지연 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 259);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHeatingDelay, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //가습 지연 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 260);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupHumidDelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHumidDelay, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //Pump down 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 261);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupPumpDown, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupPumpDown, string.Format("{0}{1}", u16Val, Res2Str("sec")));

            //고온알람 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 262);
            // The temperature alarms use a raw -201 as their disabled marker, not 0, so 0.0℃ stays
            // a valid setting. Any other raw value is scaled, so 350 shows as 35.0℃.
            if (s16Val == -201) UpdateTextBlock(this.txtSetupHighTempAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHighTempAlarm, string.Format("{0:F1}℃", s16Val * 0.1));
            //저온알람 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 263);
            if (s16Val == -201) UpdateTextBlock(this.txtSetupLowTempAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupLowTempAlarm, string.Format("{0:F1}℃", s16Val * 0.1));
            //고습알람 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 264);
            // The humidity alarms use a raw -1 as their disabled marker, which keeps 0.0%
            // selectable.
            if (s16Val == -1) UpdateTextBlock(this.txtSetupHighHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHighHumidAlarm, string.Format("{0:F1}%", s16Val * 0.1));
            //저습알람 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 265);
            if (s16Val == -1) UpdateTextBlock(this.txtSetuplowHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetuplowHumidAlarm, string.Format("{0:F1}%", s16Val * 0.1));
            //제습 종료 물온도 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 266);
            // For the dehumidify stop temperature, a raw 0 means disabled, which fits its dialog
            // range starting at 0.1℃.
            if (s16Val == 0) UpdateTextBlock(this.txtSetupDeHumidStopTemp, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", s16Val * 0.1));
            //설정온도 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 267);
            // The setpoints are signed tenths, so a raw 225 shows as 22.5℃. btnSetupTemper_Click
            // passes the factor 10.0 for the same register.
            UpdateTextBlock(this.txtSetupTemper, string.Format("{0:F1}℃", s16Val * 0.1));
            //설정습도 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 268);
            UpdateTextBlock(this.txtSetupHumid, string.Format("{0:F1}%", s16Val * 0.1));
            //냉방편차 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 269);
            // The deviations are unsigned tenths: a raw 5 shows as 0.5℃, the lowest value the 0.1
            // to 5.0 dialog range allows.
            UpdateTextBlock(this.txtSetupCoolingDeviation, string.Format("{0:F1}℃", u16Val * 0.1));
            //난방편차 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 270);
            UpdateTextBlock(this.txtSetupHeatingDeviation, string.Format("{0:F1}℃", u16Val * 0.1));
            //가습편차 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 271);
            UpdateTextBlock(this.txtSetupHumidifyDeviation, string.Format("{0:F1}%", u16Val * 0.1));
            //제습편차 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, string.Format("{0:F1}%", u16Val * 0.1));
            //냉방 스텝 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            // Decodes the cooling step setting in the same numbering as the list in
            // btnSetupCoolingStep_Click: 5 is inverse proportional, 4 is direct proportional, 1 to
            // 3 are step counts, and 0 is unused.
            if (u16Val == 5) UpdateTextBlock(this.txtSetupCoolingStep, Res2Str("inverse_prop"));
            else if (u16Val == 4) UpdateTextBlock(this.txtSetupCoolingStep, Res2Str("direct_prop"));
            else if (u16Val >= 1) UpdateTextBlock(this.txtSetupCoolingStep, string.Format("{0}{1}", u16Val, Res2Str("step")));
            else UpdateTextBlock(this.txtSetupCoolingStep, Res2Str("unused"));
            //제습 방식 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274);
            // The dehumidify method codes match btnSetupDehumidAlternation_Click: 1 is the
            // cooling-based method, 2 is the heating-based method, and anything else is unused.
            if (u16Val == 2) UpdateTextBlock(this.txtSetupDehumidAlternation, Res2Str("heating_defrost"));
            else if (u16Val == 1) UpdateTextBlock(this.txtSetupDehumidAlternation, Res2Str("cooling_defrost"));
            else UpdateTextBlock(this.txtSetupDehumidAlternation, Res2Str("unused"));
            //난방 스텝 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            // The heating step codes are shifted by one compared with cooling because heating
            // offers four fixed steps: 6 is inverse, 5 is direct, 1 to 4 are counts, and 0 is
            // unused.
            if (u16Val == 6) UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("inverse_prop"));
            else if (u16Val == 5) UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("direct_prop"));
            else if (u16Val >= 1) UpdateTextBlock(this.txtSetupHeatingStep, string.Format("{0}{1}", u16Val, Res2Str("step")));
            else UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("unused"));
            //가습 스텝 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276);
            // The humidify step codes offer two fixed steps: 4 is inverse, 3 is direct, 1 and 2
            // are counts, and 0 is unused.
            if (u16Val == 4) UpdateTextBlock(this.txtSetupHumidStep, Res2Str("inverse_prop"));
            else if (u16Val == 3) UpdateTextBlock(this.txtSetupHumidStep, Res2Str("direct_prop"));
            else if (u16Val >= 1) UpdateTextBlock(this.txtSetupHumidStep, string.Format("{0}{1}", u16Val, Res2Str("step")));
            else UpdateTextBlock(this.txtSetupHumidStep, Res2Str("unused"));
            //냉방 가변설정 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 277);
            // Only the exact value 1 reads as used. Any other value, including 2 and above, is
            // shown as unused.
            if (u16Val == 1) UpdateTextBlock(this.txtSetupCoolingHumid, Res2Str("used"));
            else UpdateTextBlock(this.txtSetupCoolingHumid, Res2Str("unused"));
            //접점정보 표시
            tempPos = CalAddress.mGetConverterAddressPos(300);
            // Address 300 holds one contact type bit per output. Eight bits come from pos+1 and
            // four from pos, and SetContactPoint shows each as "N.C." or "N.O.".
            SetContactPoint(data, tempPos + 1, 0x01, this.txtCPSF);
            SetContactPoint(data, tempPos + 1, 0x02, this.txtCPRF);
            SetContactPoint(data, tempPos + 1, 0x04, this.txtCPComp1);
            SetContactPoint(data, tempPos + 1, 0x08, this.txtCPComp2);
            SetContactPoint(data, tempPos + 1, 0x10, this.txtCPComp3);
            SetContactPoint(data, tempPos + 1, 0x20, this.txtCPLamp);
            SetContactPoint(data, tempPos + 1, 0x40, this.txtCPRH);
            SetContactPoint(data, tempPos + 1, 0x80, this.txtCPHH);
            SetContactPoint(data, tempPos, 0x01, this.txtCPWaterLeak);
            SetContactPoint(data, tempPos, 0x02, this.txtCPDP);
            SetContactPoint(data, tempPos, 0x10, this.txtCPHalon);
            SetContactPoint(data, tempPos, 0x20, this.txtCPRemote);
            //급기팬고장 감지시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 302);
            // Each fault detection time is in seconds, with 0 shown as unused. This matches the
            // 0.0 sentinel in the corresponding click handler.
            if (u16Val == 0) UpdateTextBlock(this.txtSetupSFAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupSFAlarm, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //배기팬고장 감지시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 303);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupRFAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupRFAlarm, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //COMP1 경보시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 304);
            // The compressor and lamp alarm times at 304 to 307 are read with the plain 16-bit
            // reader rather than the IgnoreHighBit variant that is used for the other alarm times.
            if (u16Val == 0) UpdateTextBlock(this.txtSetupCompAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupCompAlarm, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //COMP2 경보시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupComp2Alarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupComp2Alarm, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //COMP3 경보시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupComp3Alarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupComp3Alarm, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //램프 경보시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupLampAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupLampAlarm, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //난방 경보시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 308);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupHeatingAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHeatingAlarm, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //가습 경보시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 309);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHumidAlarm, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //누수 경보시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 310);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupLeakAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupLeakAlarm, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //차압 경보시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 311);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupDPAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupDPAlarm, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //할론 2차 경보시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupHalonAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHalonAlarm, string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //원격정지 경보시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupRemoteAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupRemoteAlarm, string.Format("{0}{1}", u16Val, Res2Str("sec")));

            //COMP1 누적시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 322);
            // The accumulated run times are raw 16-bit hour counts. Address 325 is not read
            // between COMP3 and heating #1.
            UpdateTextBlock(this.txtComp1AccumTime, string.Format("{0}{1}", u16Val, Res2Str("hours")));
            //COMP2 누적시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(this.txtComp2AccumTime, string.Format("{0}{1}", u16Val, Res2Str("hours")));
            //COMP3 누적시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(this.txtComp3AccumTime, string.Format("{0}{1}", u16Val, Res2Str("hours")));
            //난방#1 누적시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(this.txtHeating1AccumTime, string.Format("{0}{1}", u16Val, Res2Str("hours")));
            //난방#2 누적시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(this.txtHeating2AccumTime, string.Format("{0}{1}", u16Val, Res2Str("hours")));
            //난방#3 누적시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 328);
            UpdateTextBlock(this.txtHeating3AccumTime, string.Format("{0}{1}", u16Val, Res2Str("hours")));
            //난방#4 누적시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 329);
            UpdateTextBlock(this.txtHeating4AccumTime, string.Format("{0}{1}", u16Val, Res2Str("hours")));
            //CO2팬 누적시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 330);
            UpdateTextBlock(this.txtCO2FanAccumTime, string.Format("{0}{1}", u16Val, Res2Str("hours")));
            //가습#1 누적시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 331);
            UpdateTextBlock(this.txtHumi1AccumTime, string.Format("{0}{1}", u16Val, Res2Str("hours")));
            //가습#2 누적시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 332);
            UpdateTextBlock(this.txtHumi2AccumTime, string.Format("{0}{1}", u16Val, Res2Str("hours")));

            //출력설정1 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 333);
            // Decodes the role of AO1 from 0 to 12, in the same order as the list built in
            // btnSetupAO1Output_Click. Any code outside 0 to 12 shows "-". The two lists must
            // change together.
            if (u16Val == 0) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("cooling"));
            else if (u16Val == 1) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("heating"));
            else if (u16Val == 2) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("humidify"));
            else if (u16Val == 3) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("temper"));
            else if (u16Val == 4) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("humi"));
            else if (u16Val == 5) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("oa_damper"));
            else if (u16Val == 6) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("ea_damper"));
            else if (u16Val == 7) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("ra_damper"));
            else if (u16Val == 8) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("sa_damper"));
            else if (u16Val == 9) UpdateTextBlock(this.txtSetupAO1Output, "CO₂");
            else if (u16Val == 10) UpdateTextBlock(this.txtSetupAO1Output, "CO₂REC");
            else if (u16Val == 11) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("co2_damper"));
            else if (u16Val == 12) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("fan_rate"));
            else UpdateTextBlock(this.txtSetupAO1Output, "-");
            //출력설정2 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 334);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("cooling"));
            else if (u16Val == 1) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("heating"));
            else if (u16Val == 2) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("humidify"));
            else if (u16Val == 3) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("temper"));
            else if (u16Val == 4) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("humi"));
            else if (u16Val == 5) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("oa_damper"));
            else if (u16Val == 6) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("ea_damper"));
            else if (u16Val == 7) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("ra_damper"));
            else if (u16Val == 8) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("sa_damper"));
            else if (u16Val == 9) UpdateTextBlock(this.txtSetupAO2Output, "CO₂");
            else if (u16Val == 10) UpdateTextBlock(this.txtSetupAO2Output, "CO₂REC");
            else if (u16Val == 11) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("co2_damper"));
            else if (u16Val == 12) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("fan_rate"));
            else UpdateTextBlock(this.txtSetupAO2Output, "-");
            //출력설정3 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 335);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("cooling"));
            else if (u16Val == 1) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("heating"));
            else if (u16Val == 2) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("humidify"));
            else if (u16Val == 3) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("temper"));
            else if (u16Val == 4) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("humi"));
            else if (u16Val == 5) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("oa_damper"));
            else if (u16Val == 6) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("ea_damper"));
            else if (u16Val == 7) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("ra_damper"));
            else if (u16Val == 8) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("sa_damper"));
            else if (u16Val == 9) UpdateTextBlock(this.txtSetupAO3Output, "CO₂");
            else if (u16Val == 10) UpdateTextBlock(this.txtSetupAO3Output, "CO₂REC");
            else if (u16Val == 11) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("co2_damper"));
            else if (u16Val == 12) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("fan_rate"));
            else UpdateTextBlock(this.txtSetupAO3Output, "-");
            //출력설정4 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 336);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("cooling"));
            else if (u16Val == 1) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("heating"));
            else if (u16Val == 2) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("humidify"));
            else if (u16Val == 3) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("temper"));
            else if (u16Val == 4) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("humi"));
            else if (u16Val == 5) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("oa_damper"));
            else if (u16Val == 6) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("ea_damper"));
            else if (u16Val == 7) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("ra_damper"));
            else if (u16Val == 8) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("sa_damper"));
            else if (u16Val == 9) UpdateTextBlock(this.txtSetupAO4Output, "CO₂");
            else if (u16Val == 10) UpdateTextBlock(this.txtSetupAO4Output, "CO₂REC");
            else if (u16Val == 11) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("co2_damper"));
            else if (u16Val == 12) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("fan_rate"));
            else UpdateTextBlock(this.txtSetupAO4Output, "-");
            //출력보정#1 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 337);
            // The output corrections are signed whole percentages, so a raw -5 shows as "-5%".
            // They are read without scaling because their click handlers pass a factor of 1.0.
            UpdateTextBlock(this.txtSetupAO1Correction, string.Format("{0}%", s16Val));
            //출력보정#2 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(this.txtSetupAO2Correction, string.Format("{0}%", s16Val));
            //출력보정#3 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(this.txtSetupAO3Correction, string.Format("{0}%", s16Val));
            //출력보정#4 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(this.txtSetupAO4Correction, string.Format("{0}%", s16Val));
            //온도하한 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 341);
            // The record limits are signed tenths, so a raw -500 shows as -50.0℃, the lower end of
            // the dialog range.
            UpdateTextBlock(this.txtSetupRecordTempLowerLimit, string.Format("{0:F1}℃", s16Val * 0.1));
            //온도상한 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 342);
            UpdateTextBlock(this.txtSetupRecordTempUpperLimit, string.Format("{0:F1}℃", s16Val * 0.1));
            //습도하한 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 343);
            UpdateTextBlock(this.txtSetupRecordHumidLowerLimit, string.Format("{0:F1}%", s16Val * 0.1));
            //습도상한 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 344);
            UpdateTextBlock(this.txtSetupRecordHumidUpperLimit, string.Format("{0:F1}%", s16Val * 0.1));
            //DO18출력 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);
            // The DO18 setting is 0 for one Res2Str label and 1 for the other. The same text is
            // written to both txtVariable and the setup field, so the two always agree.
            if (u16Val == 0) strVal = Res2Str("wl");
            else if (u16Val == 1) strVal = Res2Str("dehumi");
            UpdateTextBlock(this.txtVariable, strVal);
            UpdateTextBlock(this.txtSetupDO18Output, strVal);
            //냉방시절환 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 347);
            // The switching modes for cooling, heating and humidify share one code set: 0 is
            // sequential, 1 is integral shift, and anything else is "-".
            if (u16Val == 0) UpdateTextBlock(this.txtSetupCoolingAlternation, Res2Str("sequencial_switching"));
            else if (u16Val == 1) UpdateTextBlock(this.txtSetupCoolingAlternation, Res2Str("integral_shift"));
            else UpdateTextBlock(this.txtSetupCoolingAlternation, "-");
            //난방시절환 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 348);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupHeatingAlternation, Res2Str("sequencial_switching"));
            else if (u16Val == 1) UpdateTextBlock(this.txtSetupHeatingAlternation, Res2Str("integral_shift"));
            else UpdateTextBlock(this.txtSetupHeatingAlternation, "-");
            //가습시절환 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
            if (u16Val == 0) UpdateTextBlock(this.txtSetupHumidAlternation, Res2Str("sequencial_switching"));
            else if (u16Val == 1) UpdateTextBlock(this.txtSetupHumidAlternation, Res2Str("integral_shift"));
            else UpdateTextBlock(this.txtSetupHumidAlternation, "-");
            //DAMPER OA 1.10 표시  
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 353);
            // The damper settings are plain whole percentages and match the 0 to 100 dialog ranges
            // with a factor of 1.0.
            UpdateTextBlock(this.txtSetupOADamper, string.Format("{0}%", u16Val));
            //DAMPER RA 1.11 표시  
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 354);
            UpdateTextBlock(this.txtSetupRADamper, string.Format("{0}%", u16Val));
            //DAMPER EA 1.12 표시  
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            UpdateTextBlock(this.txtSetupEADamper, string.Format("{0}%", u16Val));
            //DAMPER SA 1.14 표시  
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            UpdateTextBlock(this.txtSetupSADamper, string.Format("{0}%", u16Val));
            //AI#4 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 360);
            // The AI4 function code matches btnSetupAI4Sensor_Click, and it also picks the unit
            // suffix used for txtAI4 earlier in this method.
            if (u16Val == 1) UpdateTextBlock(this.txtSetupAI4Sensor, Res2Str("temp_monitoring"));
            else if (u16Val == 2) UpdateTextBlock(this.txtSetupAI4Sensor, Res2Str("pressure_monitoring"));
            else UpdateTextBlock(this.txtSetupAI4Sensor, Res2Str("unused"));
            //OA-TEMP/RH-SENSOR 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
            // The sensor enables at 361, 362 and 363 are the same registers that gate the outdoor,
            // exhaust and mixed readings above. A value of 1 shows used, and anything else shows
            // unused.
            if (u16Val == 1) UpdateTextBlock(this.txtSetupOutdoorSensor, Res2Str("used"));
            else UpdateTextBlock(this.txtSetupOutdoorSensor, Res2Str("unused"));
            //EA-TEMP/RH-SENSOR 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
            if (u16Val == 1) UpdateTextBlock(this.txtSetupExhaustSensor, Res2Str("used"));
            else UpdateTextBlock(this.txtSetupExhaustSensor, Res2Str("unused"));
            //MA-TEMP/RH-SENSOR 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
            if (u16Val == 1) UpdateTextBlock(this.txtSetupMixSensor, Res2Str("used"));
            else UpdateTextBlock(this.txtSetupMixSensor, Res2Str("unused"));
            //외기온도보정 표시  
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 364);
            // The sensor corrections are signed tenths, so a raw -12 shows as -1.2℃.
            UpdateTextBlock(this.txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", s16Val * 0.1));
            //외기습도보정 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(this.txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", s16Val * 0.1));
            //배기온도보정 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(this.txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", s16Val * 0.1));
            //배기습도보정 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(this.txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", s16Val * 0.1));
            //혼합온도보정 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(this.txtSetupMixTempCorrection, string.Format("{0:F1}℃", s16Val * 0.1));
            //혼합습도보정 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 369);
            UpdateTextBlock(this.txtSetupMixHumidCorrection, string.Format("{0:F1}%", s16Val * 0.1));
            //CO2설정 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 373);
            // The CO₂ setpoint and deviation are unscaled ppm values, matching the factor of 1.0
            // in their click handlers.
            UpdateTextBlock(this.txtSetupCO2, string.Format("{0}ppm", u16Val));
            //CO2편차 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 374);
            UpdateTextBlock(this.txtSetupCO2Deviation, string.Format("{0}ppm", u16Val));
            //AI보정 온도하한 표시 
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 375);
            // The AI range temperature limits are signed tenths. The humidity limits below are
            // unsigned tenths, and the CO₂ limits are unscaled ppm.
            UpdateTextBlock(this.txtAIRangeSetupTemperLowerLimit, string.Format("{0:F1}℃", s16Val * 0.1));
            //AI보정 온도상한 표시 
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 376);
            UpdateTextBlock(this.txtAIRangeSetupTemperUpperLimit, string.Format("{0:F1}℃", s16Val * 0.1));
            //AI보정 습도하한 표시 
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 377);
            UpdateTextBlock(this.txtAIRangeSetupHumiLowerLimit, string.Format("{0:F1}%", u16Val * 0.1));
            //AI보정 습도상한 표시 
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 378);
            UpdateTextBlock(this.txtAIRangeSetupHumiUpperLimit, string.Format("{0:F1}%", u16Val * 0.1));
            //AI보정 CO2하한 표시 
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 379);
            UpdateTextBlock(this.txtAIRangeSetupCO2LowerLimit, string.Format("{0}ppm", u16Val));
            //AI보정 CO2상한 표시 
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 380);
            UpdateTextBlock(this.txtAIRangeSetupCO2UpperLimit, string.Format("{0}ppm", u16Val));
            //온도보정 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 381);
            // The room temperature correction is signed, but the humidity correction below is read
            // unsigned. A raw 20 shows as 2.0%.
            UpdateTextBlock(this.txtSetupTempCorrection, string.Format("{0:F1}℃", s16Val * 0.1));
            //습도보정 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 382);
            UpdateTextBlock(this.txtSetupHumidCorrection, string.Format("{0:F1}%", u16Val * 0.1));
            //CO2보정 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 383);
            UpdateTextBlock(this.txtSetupCO2Correction, string.Format("{0}ppm", s16Val));
            //제상주기 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 385);
            // A defrost cycle of 0 hours shows as unused. This matches the 0.0 sentinel in
            // btnDefrostSetupCycle_Click, whose normal range is 1 to 24 hours.
            if (u16Val == 0) UpdateTextBlock(this.txtDefrostSetupCycle, Res2Str("unused"));
            else UpdateTextBlock(this.txtDefrostSetupCycle, string.Format("{0}{1}", u16Val, Res2Str("hours")));
            //제상시간 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 386);
            UpdateTextBlock(this.txtDefrostSetupTime, string.Format("{0}{1}", u16Val, Res2Str("minute")));
            //Night사용 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 388);
            // Only a value of exactly 1 at 388 shows night mode as used.
            UpdateTextBlock(this.txtNightSetupUse, (u16Val == 1) ? Res2Str("used") : Res2Str("unused"));
            //Night온도 표시
            s16Val = CalAddress.mGetConverterAddrToInt16(data, 389);
            UpdateTextBlock(this.txtNightSetupTemper, string.Format("{0:F1}℃", s16Val * 0.1));
            //Night습도 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 390);
            UpdateTextBlock(this.txtNightSetupHumid, string.Format("{0:F1}%", u16Val * 0.1));
            //야간시작 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 391);
            // The night start and stop are whole hours (0 to 23 in their dialogs), shown with the
            // hour2 suffix.
            UpdateTextBlock(this.txtNightSetupStartTime, string.Format("{0}{1}", u16Val, Res2Str("hour2")));
            //야간종료 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 392);
            UpdateTextBlock(this.txtNightSetupStopTime, string.Format("{0}{1}", u16Val, Res2Str("hour2")));
            //송풍OP모드 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 394);
            // Zero at 394 is manual, and any nonzero value shows interlock. The list dialog offers
            // only 0 and 1.
            UpdateTextBlock(this.txtSetupAirBlowOPMode, (u16Val == 0) ? Res2Str("manual") : Res2Str("interlock2"));
            //제상형태 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 395);
            // The defrost type is two-valued: 0 is natural, and any nonzero value shows as heater.
            UpdateTextBlock(this.txtDefrostSetupMode, (u16Val == 0) ? Res2Str("natural") : Res2Str("heater"));
            //제상송풍지연 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 396);
            // For the delay after defrost, 0 shows as unused and other values show as seconds. The
            // alarm delay at 861 uses minutes instead.
            UpdateTextBlock(this.txtDefrostSetupAirBlowDelay, (u16Val == 0) ? Res2Str("unused") : string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //CO2Sensor 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 397);
            // For the CO₂ sensor source, 0 shows AI and any other value shows the comm label.
            UpdateTextBlock(this.txtSetupCO2Sensor, (u16Val == 0) ? "AI" : Res2Str("comm"));
            //유량제어 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 398);
            // The fan rate control mode has three codes (0 cooling, 1 heating, 2 constant
            // temperature), and anything else shows "-".
            if (u16Val == 0) UpdateTextBlock(this.txtFanPropSetupMode, Res2Str("cooling_mode"));
            else if (u16Val == 1) UpdateTextBlock(this.txtFanPropSetupMode, Res2Str("heating_mode"));
            else if (u16Val == 2) UpdateTextBlock(this.txtFanPropSetupMode, Res2Str("constant_temp_mode"));
            else UpdateTextBlock(this.txtFanPropSetupMode, "-");
            //최소운전 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 399);
            // The minimum and maximum fan rate are whole percentages. Their click handlers use
            // each one as the bound of the other.
            UpdateTextBlock(this.txtFanPropSetupRunMin, string.Format("{0}%", u16Val));
            //최대운전 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 400);
            UpdateTextBlock(this.txtFanPropSetupRunMax, string.Format("{0}%", u16Val));
            //제상운전 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 401);
            // Defrost operation 0 means cycle-based, and any nonzero value means based on
            // compressor run time.
            UpdateTextBlock(this.txtDefrostSetupOperation, (u16Val == 0) ? Res2Str("cycle") : Res2Str("comp_run_time"));
            //냉각지연 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 402);
            UpdateTextBlock(this.txtDefrostSetupCoolingDelay, (u16Val == 0) ? Res2Str("unused") : string.Format("{0}{1}", u16Val, Res2Str("sec")));
            //제상고온경보지연 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 403);
            UpdateTextBlock(this.txtDefrostSetupAlarmDelay, (u16Val == 0) ? Res2Str("unused") : string.Format("{0}{1}", u16Val, Res2Str("minute")));
            //램프 표시
            u16Val = CalAddress.mGetConverterAddrToUInt16(data, 404);
            // The lamp setting codes match btnSetupLamp_Click: 0 unused, 1 manual, 2 auto, and
            // anything else "-".
            if (u16Val == 0) UpdateTextBlock(this.txtSetupLamp, Res2Str("unused"));
            else if (u16Val == 1) UpdateTextBlock(this.txtSetupLamp, Res2Str("manual"));
            else if (u16Val == 2) UpdateTextBlock(this.txtSetupLamp, Res2Str("auto"));
            else UpdateTextBlock(this.txtSetupLamp, "-");
            #endregion

            // Feeds the nine readings computed above to the graph in the same order as the
            // AddLineGraph calls in Init. The outdoor, exhaust and mixed values are passed even
            // when their text was replaced by "-".
            UpdateRealtimeGraph(temperValue, humiValue, CO2Value, OAtemperValue, OAhumiValue, EAtemperValue, EAhumiValue, MAtemperValue, MAhumiValue);
        }

        /// <summary>
        /// Runs the row height change directly when already on the row's dispatcher thread.
        /// Otherwise it queues the change with BeginInvoke and returns at once.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), new object[] { rdef, bShow });
        }

        delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            // Sets a fixed 45-pixel row to show the row and a zero-height row to hide it, so the
            // row's content stays in the grid but takes no space.
            if (bShow) rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// 실시간 Graph 보여주기 
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9)
        {
            // Queues the graph update on the plotter's dispatcher without waiting, so UpdateUI
            // returns before the points are added.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5, value6, value7, value8, value9 });
        }
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9);
        /// <summary>
        /// First drops, from the front of every buffer, the points older than the configured
        /// window. Then it appends one point per series, all stamped with the same `now`. Any
        /// exception is logged rather than raised into the dispatcher.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9)
        {
            // Captures the time once so all nine new points share one timestamp and the series
            // stay aligned point for point.
            DateTime now = DateTime.Now;
            try
            {
                RealtimeGraphItem item;
                // Removes the oldest point while it is older than the window and stops at the
                // first point still inside it. This relies on points being appended in time order,
                // so the front holds the oldest.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        // RealtimeGraphWidth is taken as minutes: a width of 5 gives a 300-second
                        // window, so a point stamped 301 seconds ago is removed. The current time
                        // is re-read on each pass.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60.0)
                            rtgraph_col1.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                // The same trimming repeats for each of the other eight buffers, each with its own
                // loop over its own collection.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60.0)
                            rtgraph_col2.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60.0)
                            rtgraph_col3.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60.0)
                            rtgraph_col4.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        item = rtgraph_col5[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60.0)
                            rtgraph_col5.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        item = rtgraph_col6[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60.0)
                            rtgraph_col6.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        item = rtgraph_col7[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60.0)
                            rtgraph_col7.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        item = rtgraph_col8[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60.0)
                            rtgraph_col8.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col9.Count > 0)
                    {
                        item = rtgraph_col9[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60.0)
                            rtgraph_col9.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                // Skips the whole append when `now` is not later than the last temperature point.
                // Two updates in the same clock tick, or a clock that moved back, therefore cannot
                // add a duplicate or out-of-order point.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date) return;
                }
                // Appends to all nine buffers in one pass, after the single check on col1, so the
                // buffers grow together.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = value6 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = value7 });
                rtgraph_col8.Add(new RealtimeGraphItem() { Date = now, Rate = value8 });
                rtgraph_col9.Add(new RealtimeGraphItem() { Date = now, Rate = value9 });
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace with the class and method name. The graph then
                // keeps whatever points were already added.
                Util.Logging.PrintLog("DV_HVACCO2VentCtrl_DDC470_V140::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Queues the style change on the border's dispatcher, so UpdateUI and InitializeUI can
        /// call it from any thread.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
        }

        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Assigns the ON or OFF style that Init loaded from the resources.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState) bd.Style = this.hvacOnStyle;
            else bd.Style = this.hvacOffStyle;
        }

        /// <summary>
        /// Shows an error box without a controller. Otherwise it passes register 252, the current
        /// value recent_data[52] and mask 1, which is the same bit UpdateUI reads for the power
        /// image.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else SetupChangePowerValue(252, (ushort)this.controller.recent_data[52], 1);
        }

        /// <summary>
        /// Works like the power handler but with mask 2, the forced defrost bit of register 252.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else SetupChangeDefrostValue(252, (ushort)this.controller.recent_data[52], 2);
        }

        /// <summary>
        /// Factor 10.0 pairs with the 0.1 display scaling of register 267, so an entry of 23.5℃
        /// corresponds to a raw 235. The allowed range is -20.0 to 80.0℃.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 267, 10.0,
                string.Format("{0}:-20.0~80.0℃",Res2Str("range")), -20.0, 80.0);
        }

        /// <summary>
        /// The humidity setpoint is stored in tenths like the temperature setpoint, with a range of
        /// 0.0 to 100.0%.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 268, 10.0,
                string.Format("{0}:0.0~100.0%",Res2Str("range")), 0.0, 100.0);
        }

        /// <summary>
        /// Takes the range of the CO₂ setpoint from the current AI CO₂ limits at recent_data[179]
        /// and [180], the values of registers 379 and 380. With limits 0 and 2000, the dialog
        /// allows 0 to 2000ppm.
        /// </summary>
        private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1}~{2}ppm",Res2Str("range"), controller.recent_data[179], controller.recent_data[180]);
            SetupControllerValue(Res2Str("co2_set"), txtSetupCO2.Text, "ppm", 373, 1.0,
                strRange, (double)controller.recent_data[179], (double)controller.recent_data[180]);
        }

        /// <summary>
        /// The list keys 0 to 2 are the same codes UpdateUI decodes for register 404, so the dialog
        /// and the display stay consistent.
        /// </summary>
        private void btnSetupLamp_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("manual"));
            listValueItems.Add(2, Res2Str("auto"));
            SetupControllerListValue(Res2Str("lamp_set"), controller.recent_data[204], 404, false, listValueItems);
        }

        /// <summary>
        /// The night use list offers 0 and 1, and UpdateUI shows only 1 as used.
        /// </summary>
        private void btnNightSetupUse_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("night_mode_use"), controller.recent_data[188], 388, false, listValueItems);
        }

        /// <summary>
        /// The night temperature uses the same tenths scaling and -20.0 to 80.0℃ range as the day
        /// setpoint.
        /// </summary>
        private void btnNightSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("night_mode_temper"), txtNightSetupTemper.Text, "℃", 389, 10.0,
                string.Format("{0}:-20.0~80.0℃",Res2Str("range")), -20.0, 80.0);
        }

        private void btnNightSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("night_mode_humi"), txtNightSetupHumid.Text, "%", 390, 10.0,
                string.Format("{0}:0.0~100.0%",Res2Str("range")), 0.0, 100.0);
        }

        /// <summary>
        /// The night start hour is written unscaled as a whole hour from 0 to 23. The stop hour
        /// below uses the same range.
        /// </summary>
        private void btnNightSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("night_mode_start_time"), txtNightSetupStartTime.Text, Res2Str("hour"), 391, 1.0,
                string.Format("{0}:0~23{1}",Res2Str("range"),Res2Str("hour")), 0.0, 23.0);
        }

        private void btnNightSetupStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("night_mode_finish_time"), txtNightSetupStopTime.Text, Res2Str("hour"), 392, 1.0,
                string.Format("{0}:0~23{1}",Res2Str("range"),Res2Str("hour")), 0.0, 23.0);
        }

        /// <summary>
        /// The mode list keys match the three codes decoded for register 398.
        /// </summary>
        private void btnFanPropSetupMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("cooling_mode"));
            listValueItems.Add(1, Res2Str("heating_mode"));
            listValueItems.Add(2, Res2Str("constant_temp_mode"));
            SetupControllerListValue(Res2Str("fan_rate"), controller.recent_data[198], 398, false, listValueItems);
        }

        /// <summary>
        /// Bounds the minimum fan rate by the current maximum, recent_data[200] (register 400). If
        /// the maximum is 80, the range text reads 0~80% and the dialog rejects values above 80.
        /// </summary>
        private void btnFanPropSetupRunMin_Click(object sender, RoutedEventArgs e)
        {
            int maxValue = controller.recent_data[200];
            string strRange = string.Format("{0}:0~{1}%", Res2Str("range"), maxValue);
            SetupControllerValue(Res2Str("fan_rate_min_run"), txtFanPropSetupRunMin.Text, "%", 399, 1.0,
                strRange, 0.0, (double)maxValue);
        }

        /// <summary>
        /// Bounds the maximum fan rate from below by the current minimum, recent_data[199]
        /// (register 399). A minimum of 30 allows 30 to 100%.
        /// </summary>
        private void btnFanPropSetupRunMax_Click(object sender, RoutedEventArgs e)
        {
            int minValue = controller.recent_data[199];
            string strRange = string.Format("{0}:{1}~100%",Res2Str("range"), minValue);
            SetupControllerValue(Res2Str("fan_rate_max_run"), txtFanPropSetupRunMax.Text, "%", 400, 1.0,
                strRange, (double)minValue, 100.0);
        }

        /// <summary>
        /// The deviations are in tenths. The range starts at 0.1, so 0.0 cannot be entered through
        /// this dialog.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 269, 10.0,
                string.Format("{0}:0.1~5.0℃",Res2Str("range")), 0.1, 5.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 270, 10.0,
                string.Format("{0}:0.1~5.0℃",Res2Str("range")), 0.1, 5.0);
        }

        /// <summary>
        /// The humidify and dehumidify deviations allow 0.1 to 9.9%, a wider range than the 5.0℃
        /// limit for temperature.
        /// </summary>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 271, 10.0,
                string.Format("{0}:0.1~9.9%",Res2Str("range")), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 272, 10.0,
                string.Format("{0}:0.1~9.9%",Res2Str("range")), 0.1, 9.9);
        }

        /// <summary>
        /// The CO₂ deviation is unscaled, from 0 to 1000ppm.
        /// </summary>
        private void btnSetupCO2Deviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("co2_dev"), txtSetupCO2Deviation.Text, "ppm", 374, 1.0,
                string.Format("{0}:0~1000ppm",Res2Str("range")), 0.0, 1000.0);
        }

        /// <summary>
        /// Each damper handler writes its own register (353 OA, 355 EA, 354 RA, 356 SA) as a whole
        /// percentage.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("oa_damper"), txtSetupOADamper.Text, "%", 353, 1.0,
                string.Format("{0}:0~100%",Res2Str("range")), 0.0, 100.0);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ea_damper"), txtSetupEADamper.Text, "%", 355, 1.0,
                string.Format("{0}:0~100%",Res2Str("range")), 0.0, 100.0);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), txtSetupRADamper.Text, "%", 354, 1.0,
                string.Format("{0}:0~100%",Res2Str("range")), 0.0, 100.0);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), txtSetupSADamper.Text, "%", 356, 1.0,
                string.Format("{0}:0~100%",Res2Str("range")), 0.0, 100.0);
        }

        /// <summary>
        /// The defrost type list has two entries, while UpdateUI shows any nonzero value as heater.
        /// </summary>
        private void btnDefrostSetupMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("natural"));
            listValueItems.Add(1, Res2Str("heater"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[195], 395, false, listValueItems);
        }

        /// <summary>
        /// The defrost operation list keys match the codes decoded for register 401.
        /// </summary>
        private void btnDefrostSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("cycle"));
            listValueItems.Add(1, Res2Str("comp_run_time"));
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[201], 401, false, listValueItems);
        }

        /// <summary>
        /// Passes 0.0 as the sentinel with the unused label, and says whether recent_data[185] is
        /// currently 0. A value of 0 is also how UpdateUI marks the cycle as unused, outside the
        /// normal range of 1 to 24 hours.
        /// </summary>
        private void btnDefrostSetupCycle_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtDefrostSetupCycle.Text, Res2Str("hours"), 385, 1.0,
                string.Format("{0}:1~24{1}",Res2Str("range"),Res2Str("hours")), 1.0, 24.0, false, 0.0, Res2Str("unused"), controller.recent_data[185] == 0);
        }

        /// <summary>
        /// The defrost time has no disabled marker, so it is a plain range of 1 to 200 minutes.
        /// </summary>
        private void btnDefrostSetupTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtDefrostSetupTime.Text, Res2Str("minute"), 386, 1.0,
                string.Format("{0}:1~200{1}",Res2Str("range"),Res2Str("minute")), 1.0, 200.0);
        }

        /// <summary>
        /// The delays after defrost use 1 to 360 seconds, with 0 as the unused sentinel, and check
        /// their current value in recent_data[196] and [202].
        /// </summary>
        private void btnDefrostSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtDefrostSetupAirBlowDelay.Text, Res2Str("sec"), 396, 1.0,
                string.Format("{0}:1~360{1}",Res2Str("range"),Res2Str("sec")), 1.0, 360.0, false, 0.0, Res2Str("unused"), controller.recent_data[196] == 0);
        }

        private void btnDefrostSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtDefrostSetupCoolingDelay.Text, Res2Str("sec"), 402, 1.0,
                string.Format("{0}:1~360{1}",Res2Str("range"),Res2Str("sec")), 1.0, 360, false, 0.0, Res2Str("unused"), controller.recent_data[202] == 0);
        }

        /// <summary>
        /// The high temperature alarm delay after defrost is in minutes (1 to 240), with 0 as
        /// unused, read from recent_data[203].
        /// </summary>
        private void btnDefrostSetupAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_temper_alarm_delay_after_defrost"), txtDefrostSetupAlarmDelay.Text, Res2Str("minute"), 403, 1.0,
                string.Format("{0}:1~240{1}",Res2Str("range"),Res2Str("minute")), 1.0, 240.0, false, 0.0, Res2Str("unused"), controller.recent_data[203] == 0);
        }

        /// <summary>
        /// The delay group at 256 to 261 allows 1 to 250 seconds, with 0 as unused. Unlike the
        /// defrost handlers, it passes true as the flag argument.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 256, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 257, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 258, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 259, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 260, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 261, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[61] == 0);
        }

        /// <summary>
        /// The dehumidify stop temperature is in tenths (factor 10.0), with 0 as its unused
        /// sentinel, which is why its range starts at 0.1℃.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 266, 10.0,
                string.Format("{0}:0.1~30.0℃",Res2Str("range")), 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        /// <summary>
        /// The list keys 0 to 5 are the cooling step codes, and the same numbering drives the step
        /// and percentage choice in UpdateUI.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("step1"));
            listValueItems.Add(2, Res2Str("step2"));
            listValueItems.Add(3, Res2Str("step3"));
            listValueItems.Add(4, Res2Str("direct_prop"));
            listValueItems.Add(5, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[73], 273, true, listValueItems);
        }

        /// <summary>
        /// The heating list has four fixed steps, so its proportional entries are 5 and 6, matching
        /// UpdateUI's threshold of 5.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("step1"));
            listValueItems.Add(2, Res2Str("step2"));
            listValueItems.Add(3, Res2Str("step3"));
            listValueItems.Add(4, Res2Str("step4"));
            listValueItems.Add(5, Res2Str("direct_prop"));
            listValueItems.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[75], 275, true, listValueItems);
        }

        /// <summary>
        /// The humidify list has two fixed steps, so its proportional entries are 3 and 4, matching
        /// UpdateUI's threshold of 3.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("step1"));
            listValueItems.Add(2, Res2Str("step2"));
            listValueItems.Add(3, Res2Str("direct_prop"));
            listValueItems.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[76], 276, true, listValueItems);
        }

        /// <summary>
        /// The three switching handlers share the same two codes and write registers 347, 348 and
        /// 349.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("sequencial_switching"));
            listValueItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[147], 347, true, listValueItems);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("sequencial_switching"));
            listValueItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[148], 348, true, listValueItems);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("sequencial_switching"));
            listValueItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[149], 349, true, listValueItems);
        }

        /// <summary>
        /// The dehumidify method codes 1 and 2 select which step setting UpdateUI uses for the
        /// dehumidify step display.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("cooling_defrost"));
            listValueItems.Add(2, Res2Str("heating_defrost"));
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[74], 274, true, listValueItems);
        }

        /// <summary>
        /// Writes register 277. UpdateUI shows only the code 1 as used.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[77], 277, true, listValueItems);
        }

        /// <summary>
        /// The DO18 function codes 0 and 1 match the two labels UpdateUI writes to both DO18 text
        /// blocks.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("wl"));
            listValueItems.Add(1, Res2Str("dehumi"));
            SetupControllerListValue(Res2Str("do18_output"), controller.recent_data[145], 345, true, listValueItems);
        }

        /// <summary>
        /// The fan operation mode has codes 0 and 1, and UpdateUI shows any nonzero value with the
        /// interlock label.
        /// </summary>
        private void btnSetupAirBlowOPMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("manual"));
            listValueItems.Add(1, Res2Str("interlock2"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[194], 394, true, listValueItems);
        }

        /// <summary>
        /// The fan fault times allow 1 to 250 seconds, with 0 as unused, and read their current
        /// value from recent_data[102] and [103].
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 302, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 303, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        /// <summary>
        /// The COMP1 and lamp alarm times allow up to 600 seconds, while COMP2, COMP3 and the other
        /// alarm times stop at 250.
        /// </summary>
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupCompAlarm.Text, Res2Str("sec"), 304, 1.0,
                string.Format("{0}:1~600{1}",Res2Str("range"),Res2Str("sec")), 1.0, 600.0, true, 0.0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Alarm.Text, Res2Str("sec"), 305, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp3_alarm_time"), txtSetupComp3Alarm.Text, Res2Str("sec"), 306, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupLampAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lamp2_alarm_time"), txtSetupLampAlarm.Text, Res2Str("sec"), 307, 1.0,
                string.Format("{0}:1~600{1}",Res2Str("range"),Res2Str("sec")), 1.0, 600.0, true, 0.0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 308, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 309, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 310, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[110] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 311, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[111] == 0);
        }

        /// <summary>
        /// The halon and remote alarm times write registers 314 and 315, and read their current
        /// values from recent_data[114] and [115].
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"), 314, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[114] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 315, 1.0,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        /// <summary>
        /// The temperature alarms use -201.0 as the sentinel, the same raw value UpdateUI treats as
        /// unused for registers 262 and 263. The current state is tested on recent_data[62].
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 262, 10.0,
                string.Format("{0}:-20.0~80.0℃",Res2Str("range")), -20.0, 80.0, true, -201.0, Res2Str("unused"), controller.recent_data[62] == -201);
        }

        /// <summary>
        /// The low temperature alarm accepts up to 90.0℃, a higher limit than the high temperature
        /// alarm's 80.0℃.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 263, 10.0,
                string.Format("{0}:-20.0~90.0℃",Res2Str("range")), -20.0, 90, true, -201.0, Res2Str("unused"), controller.recent_data[63] == -201);
        }

        /// <summary>
        /// The humidity alarms use -1.0 as the sentinel, matching UpdateUI's raw -1 check for
        /// registers 264 and 265.
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 264, 10.0,
                string.Format("{0}:0.0~100.0%",Res2Str("range")), 0.0, 100.0, true, -1.0, Res2Str("unused"), controller.recent_data[64] == -1);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 265, 10.0,
                string.Format("{0}:0.0~100.0%",Res2Str("range")), 0.0, 100.0, true, -1.0, Res2Str("unused"), controller.recent_data[65] == -1);
        }

        /// <summary>
        /// The record and correction values go through ParameterSetupControllerValue instead of
        /// SetupControllerValue. They are stored in tenths within -50.0 to 100.0℃.
        /// </summary>
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupRecordTempLowerLimit.Text, "℃", 341, 10.0,
                string.Format("{0}:-50.0~100.0℃",Res2Str("range")), -50.0, 100.0);
        }

        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_humi_upper_limit"), txtSetupRecordTempUpperLimit.Text, "℃", 342, 10.0,
                string.Format("{0}:-50.0~100.0℃",Res2Str("range")), -50.0, 100.0);
        }

        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_humi_lower_limit"), txtSetupRecordHumidLowerLimit.Text, "%", 343, 10.0,
                string.Format("{0}:0.0~100.0%",Res2Str("range")), 0.0, 100.0);
        }

        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_humi_upper_limit"), txtSetupRecordHumidUpperLimit.Text, "%", 344, 10.0,
                string.Format("{0}:0.0~100.0%",Res2Str("range")), 0.0, 100.0);
        }

        /// <summary>
        /// The sensor corrections are signed tenths from -20.0 to 20.0, so an entry of -1.2
        /// corresponds to a raw -12.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 381, 10.0,
                string.Format("{0}:-20.0~20.0℃",Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 382, 10.0,
                string.Format("{0}:-20.0~20.0%",Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 364, 10.0,
                string.Format("{0}:-20.0~20.0℃",Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 365, 10.0,
                string.Format("{0}:-20.0~20.0%",Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 366, 10.0,
                string.Format("{0}:-20.0~20.0℃",Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 367, 10.0,
                string.Format("{0}:-20.0~20.0%",Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 368, 10.0,
                string.Format("{0}:-20.0~20.0℃",Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 369, 10.0,
                string.Format("{0}:-20.0~20.0%",Res2Str("range")), -20.0, 20.0);
        }

        /// <summary>
        /// The CO₂ correction is unscaled, from -200 to 200ppm.
        /// </summary>
        private void btnSetupCO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("co2_cal"), txtSetupCO2Correction.Text, "ppm", 383, 1.0,
                string.Format("{0}:-200~200ppm",Res2Str("range")), -200.0, 200.0);
        }

        /// <summary>
        /// The thirteen entries must stay in the same order as UpdateUI's decoding of register 333.
        /// The three AO handlers below repeat the list for 334, 335 and 336.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("cooling"));
            listValueItems.Add(1, Res2Str("heating"));
            listValueItems.Add(2, Res2Str("humidify"));
            listValueItems.Add(3, Res2Str("temper"));
            listValueItems.Add(4, Res2Str("humi"));
            listValueItems.Add(5, Res2Str("oa_damper"));
            listValueItems.Add(6, Res2Str("ea_damper"));
            listValueItems.Add(7, Res2Str("ra_damper"));
            listValueItems.Add(8, Res2Str("sa_damper"));
            listValueItems.Add(9, "CO₂");
            listValueItems.Add(10, "CO₂REC");
            listValueItems.Add(11, Res2Str("co2_damper"));
            listValueItems.Add(12, Res2Str("fan_rate"));
            SetupControllerListValue(Res2Str("ao1_output"), controller.recent_data[133], 333, true, listValueItems);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("cooling"));
            listValueItems.Add(1, Res2Str("heating"));
            listValueItems.Add(2, Res2Str("humidify"));
            listValueItems.Add(3, Res2Str("temper"));
            listValueItems.Add(4, Res2Str("humi"));
            listValueItems.Add(5, Res2Str("oa_damper"));
            listValueItems.Add(6, Res2Str("ea_damper"));
            listValueItems.Add(7, Res2Str("ra_damper"));
            listValueItems.Add(8, Res2Str("sa_damper"));
            listValueItems.Add(9, "CO₂");
            listValueItems.Add(10, "CO₂REC");
            listValueItems.Add(11, Res2Str("co2_damper"));
            listValueItems.Add(12, Res2Str("fan_rate"));
            SetupControllerListValue(Res2Str("ao2_output"), controller.recent_data[134], 334, true, listValueItems);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("cooling"));
            listValueItems.Add(1, Res2Str("heating"));
            listValueItems.Add(2, Res2Str("humidify"));
            listValueItems.Add(3, Res2Str("temper"));
            listValueItems.Add(4, Res2Str("humi"));
            listValueItems.Add(5, Res2Str("oa_damper"));
            listValueItems.Add(6, Res2Str("ea_damper"));
            listValueItems.Add(7, Res2Str("ra_damper"));
            listValueItems.Add(8, Res2Str("sa_damper"));
            listValueItems.Add(9, "CO₂");
            listValueItems.Add(10, "CO₂REC");
            listValueItems.Add(11, Res2Str("co2_damper"));
            listValueItems.Add(12, Res2Str("fan_rate"));
            SetupControllerListValue(Res2Str("ao3_output"), controller.recent_data[135], 335, true, listValueItems);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("cooling"));
            listValueItems.Add(1, Res2Str("heating"));
            listValueItems.Add(2, Res2Str("humidify"));
            listValueItems.Add(3, Res2Str("temper"));
            listValueItems.Add(4, Res2Str("humi"));
            listValueItems.Add(5, Res2Str("oa_damper"));
            listValueItems.Add(6, Res2Str("ea_damper"));
            listValueItems.Add(7, Res2Str("ra_damper"));
            listValueItems.Add(8, Res2Str("sa_damper"));
            listValueItems.Add(9, "CO₂");
            listValueItems.Add(10, "CO₂REC");
            listValueItems.Add(11, Res2Str("co2_damper"));
            listValueItems.Add(12, Res2Str("fan_rate"));
            SetupControllerListValue(Res2Str("ao4_output"), controller.recent_data[136], 336, true, listValueItems);
        }

        /// <summary>
        /// The AO corrections are whole signed percentages from -20 to 20, with factor 1.0.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 337, 1.0,
                string.Format("{0}:-20~20%",Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 338, 1.0,
                string.Format("{0}:-20~20%",Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 339, 1.0,
                string.Format("{0}:-20~20%",Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 340, 1.0,
                string.Format("{0}:-20~20%",Res2Str("range")), -20.0, 20.0);
        }

        /// <summary>
        /// The sensor enable handlers write the registers that also gate the outdoor, exhaust and
        /// mixed reading displays.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_oa_sensor"), controller.recent_data[161], 361, true, listValueItems);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_ea_sensor"), controller.recent_data[162], 362, true, listValueItems);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_mix_sensor"), controller.recent_data[163], 363, true, listValueItems);
        }

        /// <summary>
        /// The CO₂ source list uses a fixed CO₂ title and codes 0 (AI) and 1 (comm).
        /// </summary>
        private void btnSetupCO2Sensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, "AI");
            listValueItems.Add(1, Res2Str("comm"));
            SetupControllerListValue("CO₂", controller.recent_data[197], 397, true, listValueItems);
        }

        /// <summary>
        /// The AI4 function codes 1 and 2 also pick the ℃ or bar suffix of txtAI4.
        /// </summary>
        private void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValueItems = new SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("temp_monitoring"));
            listValueItems.Add(2, Res2Str("pressure_monitoring"));
            SetupControllerListValue("AI4", controller.recent_data[160], 360, true, listValueItems);
        }

        /// <summary>
        /// The upper bound is the current upper limit recent_data[176] (register 376) scaled by
        /// 0.1. A stored 1500 allows entries up to 150.0℃, so the lower limit cannot pass the upper
        /// one.
        /// </summary>
        private void btnAIRangeSetupTemperLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            int maxValue = controller.recent_data[176];
            string strRange = string.Format(Res2Str("range")+":0.0~{0:F1}℃", maxValue * 0.1);
            ParameterSetupControllerValue(Res2Str("ai_sensor_temper_lower_limit"), txtAIRangeSetupTemperLowerLimit.Text, "℃", 375, 10.0,
                strRange, -50.0, maxValue * 0.1);
        }

        /// <summary>
        /// The lower bound is the current lower limit recent_data[175] (register 375) scaled by
        /// 0.1, and the fixed top is 150.0℃.
        /// </summary>
        private void btnAIRangeSetupTemperUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            int minValue = controller.recent_data[175];
            string strRange = string.Format(Res2Str("range")+":{0:F1}~150.0℃", minValue * 0.1);
            ParameterSetupControllerValue(Res2Str("ai_sensor_temper_upper_limit"), txtAIRangeSetupTemperUpperLimit.Text, "℃", 376, 10.0,
                strRange, minValue * 0.1, 150.0);
        }

        /// <summary>
        /// The humidity range limits bound each other in the same way through recent_data[178] and
        /// [177], in tenths of a percent.
        /// </summary>
        private void btnAIRangeSetupHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            int maxValue = controller.recent_data[178];
            string strRange = string.Format(Res2Str("range")+":0.0~{0:F1}%", maxValue * 0.1);
            ParameterSetupControllerValue(Res2Str("ai_sensor_humi_lower_limit"), txtAIRangeSetupHumiLowerLimit.Text, "%", 377, 10.0,
                strRange, 0.0, maxValue * 0.1);
        }

        private void btnAIRangeSetupHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            int minValue = controller.recent_data[177];
            string strRange = string.Format(Res2Str("range")+":{0:F1}~100.0%", minValue * 0.1);
            ParameterSetupControllerValue(Res2Str("ai_sensor_humi_upper_limit"), txtAIRangeSetupHumiUpperLimit.Text, "%", 378, 10.0,
                strRange, minValue * 0.1, 100.0);
        }

        /// <summary>
        /// The CO₂ limits are unscaled. The lower limit is capped by the current upper limit,
        /// recent_data[180].
        /// </summary>
        private void btnAIRangeSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            int maxValue = controller.recent_data[180];
            string strRange = string.Format(Res2Str("range")+":0~{0}ppm", maxValue);
            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_lower_limit"), txtAIRangeSetupCO2LowerLimit.Text, "ppm", 379, 1.0,
                strRange, 0.0, (double)maxValue);
        }

        /// <summary>
        /// The upper CO₂ limit takes its lower bound from the current lower limit,
        /// recent_data[179].
        /// </summary>
        private void btnAIRangeSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            int minValue = controller.recent_data[179];
            string strRange = string.Format(Res2Str("range")+":{0}~10000ppm", minValue);
            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_upper_limit"), txtAIRangeSetupCO2UpperLimit.Text, "%", 380, 1.0,
                strRange, (double)minValue, 1000.0);
        }

        /// <summary>
        /// Loads the dialog from recent_data: 170 is the master enable, 93 to 99 are the per-day
        /// enables, and 79 to 85 and 86 to 92 are the start and end hours. Each hour is used
        /// directly as the combo box SelectedIndex, so index 8 means hour 8.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ScheduleWndForHVAC wnd = new XProtocol.SetupWindows.ScheduleWndForHVAC();
            // Check boxes are only set to true, never cleared, so a new dialog starts unchecked
            // and a value of 0 leaves the box unchecked.
            if (controller.recent_data[170] > 0) wnd.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[93] > 0) wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[79];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[86];

            if (controller.recent_data[94] > 0) wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[80];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[87];

            if (controller.recent_data[95] > 0) wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[81];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[88];

            if (controller.recent_data[96] > 0) wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[82];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[89];

            if (controller.recent_data[97] > 0) wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[83];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[90];

            if (controller.recent_data[98] > 0) wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[84];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[91];

            if (controller.recent_data[99] > 0) wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[85];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[92];


            // Writes nothing unless the dialog is confirmed.
            if ((bool)wnd.ShowDialog())
            {
                // Refuses the change while power bit 0x01 of register 252 is set. The user must
                // turn the unit off first, and then none of the schedule registers is written.
                int tempVal = controller.recent_data[52];
                bool on = (tempVal & 0x01) > 0;
                if (on)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                ushort val = 0;
                // The master enable goes to register 370 as 1 or 0.
                SetValueForController(370, (double)(wnd.chkUseSchedule.IsChecked.Value ? 1 : 0));
                // The start hours go to registers 279 (Sunday) through 285 (Saturday), each the
                // selected combo index.
                val = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(279, (double)val);
                val = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(280, (double)val);
                val = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(281, (double)val);
                val = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(282, (double)val);
                val = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(283, (double)val);
                val = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(284, (double)val);
                val = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(285, (double)val);

                // The end hours go to registers 286 through 292 in the same Sunday-to-Saturday
                // order.
                val = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(286, (double)val);
                val = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(287, (double)val);
                val = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(288, (double)val);
                val = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(289, (double)val);
                val = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(290, (double)val);
                val = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(291, (double)val);
                val = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(292, (double)val);

                // The per-day enables go to registers 293 through 299 as 1 or 0.
                val = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(293, (double)val);
                val = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(294, (double)val);
                val = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(295, (double)val);
                val = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(296, (double)val);
                val = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(297, (double)val);
                val = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(298, (double)val);
                val = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only this last write passes the changed_schedule message, so the confirmation
                // comes once, after all fifteen registers have been sent.
                SetValueForController(299, (double)val, Res2Str("changed_schedule"));
            }
            
        }

        /// <summary>
        /// Returns the view to its blank state: the HVAC borders are off, the buttons show the off
        /// image, the stop labels are hidden, and every value and setup text block is emptied. The
        /// graph buffers are not cleared.
        /// </summary>
        public override void InitializeUI()
        {
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            // Passing value 0 with mask 0 shows the power and defrost buttons in their unset
            // state.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            // Hides the two stop labels right away. Whether they blink again depends on the flags
            // the next UpdateUI sets.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            #region 설정값 표시 
            // Empties every setup text block in the same group that UpdateUI fills in its setup
            // region.
            UpdateTextBlock(this.txtSetupTemper, "");
            UpdateTextBlock(this.txtSetupHumid, "");
            UpdateTextBlock(this.txtSetupCO2, "");
            UpdateTextBlock(this.txtSetupLamp, "");
            UpdateTextBlock(this.txtNightSetupUse, "");
            UpdateTextBlock(this.txtNightSetupTemper, "");
            UpdateTextBlock(this.txtNightSetupHumid, "");
            UpdateTextBlock(this.txtNightSetupStartTime, "");
            UpdateTextBlock(this.txtNightSetupStopTime, "");
            UpdateTextBlock(this.txtFanPropSetupMode, "");
            UpdateTextBlock(this.txtFanPropSetupRunMin, "");
            UpdateTextBlock(this.txtFanPropSetupRunMax, "");
            UpdateTextBlock(this.txtSetupCoolingDeviation, "");
            UpdateTextBlock(this.txtSetupHeatingDeviation, "");
            UpdateTextBlock(this.txtSetupHumidifyDeviation, "");
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(this.txtSetupCO2Deviation, "");
            UpdateTextBlock(this.txtSetupOADamper, "");
            UpdateTextBlock(this.txtSetupEADamper, "");
            UpdateTextBlock(this.txtSetupRADamper, "");
            UpdateTextBlock(this.txtSetupSADamper, "");
            UpdateTextBlock(this.txtDefrostSetupMode, "");
            UpdateTextBlock(this.txtDefrostSetupOperation, "");
            UpdateTextBlock(this.txtDefrostSetupCycle, "");
            UpdateTextBlock(this.txtDefrostSetupTime, "");
            UpdateTextBlock(this.txtDefrostSetupAirBlowDelay, "");
            UpdateTextBlock(this.txtDefrostSetupCoolingDelay, "");
            UpdateTextBlock(this.txtDefrostSetupAlarmDelay, "");
            UpdateTextBlock(this.txtSetupPowerReturn, "");
            UpdateTextBlock(this.txtSetupStopDelay, "");
            UpdateTextBlock(this.txtSetupCoolingDelay, "");
            UpdateTextBlock(this.txtSetupHeatingDelay, "");
            UpdateTextBlock(this.txtSetupHumidDelay, "");
            UpdateTextBlock(this.txtSetupPumpDown, "");
            UpdateTextBlock(this.txtSetupDeHumidStopTemp, "");
            UpdateTextBlock(this.txtSetupCoolingStep, "");
            UpdateTextBlock(this.txtSetupHeatingStep, "");
            UpdateTextBlock(this.txtSetupHumidStep, "");
            UpdateTextBlock(this.txtSetupCoolingAlternation, "");
            UpdateTextBlock(this.txtSetupHeatingAlternation, "");
            UpdateTextBlock(this.txtSetupHumidAlternation, "");
            UpdateTextBlock(this.txtSetupDehumidAlternation, "");
            UpdateTextBlock(this.txtSetupCoolingHumid, "");
            UpdateTextBlock(this.txtSetupDO18Output, "");
            UpdateTextBlock(this.txtSetupAirBlowOPMode, "");
            UpdateTextBlock(this.txtSetupSFAlarm, "");
            UpdateTextBlock(this.txtSetupRFAlarm, "");
            UpdateTextBlock(this.txtSetupCompAlarm, "");
            UpdateTextBlock(this.txtSetupComp2Alarm, "");
            UpdateTextBlock(this.txtSetupComp3Alarm, "");
            UpdateTextBlock(this.txtSetupLampAlarm, "");
            UpdateTextBlock(this.txtSetupHeatingAlarm, "");
            UpdateTextBlock(this.txtSetupHumidAlarm, "");
            UpdateTextBlock(this.txtSetupLeakAlarm, "");
            UpdateTextBlock(this.txtSetupDPAlarm, "");
            UpdateTextBlock(this.txtSetupHalonAlarm, "");
            UpdateTextBlock(this.txtSetupRemoteAlarm, "");
            UpdateTextBlock(this.txtSetupLowTempAlarm, "");
            UpdateTextBlock(this.txtSetupHighTempAlarm, "");
            UpdateTextBlock(this.txtSetuplowHumidAlarm, "");
            UpdateTextBlock(this.txtSetupHighHumidAlarm, "");
            UpdateTextBlock(this.txtSetupRecordTempUpperLimit, "");
            UpdateTextBlock(this.txtSetupRecordTempLowerLimit, "");
            UpdateTextBlock(this.txtSetupRecordHumidUpperLimit, "");
            UpdateTextBlock(this.txtSetupRecordHumidLowerLimit, "");
            UpdateTextBlock(this.txtSetupTempCorrection, "");
            UpdateTextBlock(this.txtSetupHumidCorrection, "");
            UpdateTextBlock(this.txtSetupOutdoorTempCorrection, "");
            UpdateTextBlock(this.txtSetupOutdoorHumidCorrection, "");
            UpdateTextBlock(this.txtSetupExhaustTempCorrection, "");
            UpdateTextBlock(this.txtSetupExhaustHumidCorrection, "");
            UpdateTextBlock(this.txtSetupMixTempCorrection, "");
            UpdateTextBlock(this.txtSetupMixHumidCorrection, "");
            UpdateTextBlock(this.txtSetupCO2Correction, "");
            UpdateTextBlock(this.txtSetupOutdoorSensor, "");
            UpdateTextBlock(this.txtSetupExhaustSensor, "");
            UpdateTextBlock(this.txtSetupMixSensor, "");
            UpdateTextBlock(this.txtSetupCO2Sensor, "");
            UpdateTextBlock(this.txtSetupAI4Sensor, "");
            UpdateTextBlock(this.txtSetupAO1Output, "");
            UpdateTextBlock(this.txtSetupAO2Output, "");
            UpdateTextBlock(this.txtSetupAO3Output, "");
            UpdateTextBlock(this.txtSetupAO4Output, "");
            UpdateTextBlock(this.txtSetupAO1Correction, "");
            UpdateTextBlock(this.txtSetupAO2Correction, "");
            UpdateTextBlock(this.txtSetupAO3Correction, "");
            UpdateTextBlock(this.txtSetupAO4Correction, "");
            UpdateTextBlock(this.txtAIRangeSetupTemperLowerLimit, "");
            UpdateTextBlock(this.txtAIRangeSetupTemperUpperLimit, "");
            UpdateTextBlock(this.txtAIRangeSetupHumiLowerLimit, "");
            UpdateTextBlock(this.txtAIRangeSetupHumiUpperLimit, "");
            UpdateTextBlock(this.txtAIRangeSetupCO2LowerLimit, "");
            UpdateTextBlock(this.txtAIRangeSetupCO2UpperLimit, "");
            #endregion
            
            // Empties the live reading texts, including the outdoor, exhaust and mixed readings
            // that UpdateUI can show as "-".
            UpdateTextBlock(this.curTemper, "");
            UpdateTextBlock(this.curHumid, "");
            UpdateTextBlock(this.curCO2, "");
            UpdateTextBlock(this.curOutdoorTemper, "");
            UpdateTextBlock(this.curOutdoorHumi, "");
            UpdateTextBlock(this.curExhaustTemper, "");
            UpdateTextBlock(this.curExhaustHumi, "");
            UpdateTextBlock(this.curMixedTemper, "");
            UpdateTextBlock(this.curMixedHumi, "");
            // Passes a value of 0, so every masked bit tests clear and every output LED is drawn
            // off, whatever mask is given.
            SetLEDForSystem(0, 0x01, imgOutputSupplyFan);
            SetLEDForSystem(0, 0x02, imgOutputReturnFan);
            SetLEDForSystem(0, 0x04, imgOutputSol1);
            SetLEDForSystem(0, 0x08, imgOutputComp1);
            SetLEDForSystem(0, 0x10, imgOutputSol2);
            SetLEDForSystem(0, 0x20, imgOutputComp2);
            SetLEDForSystem(0, 0x40, imgOutputSol3);
            SetLEDForSystem(0, 0x80, imgOutputComp3);
            SetLEDForSystem(0, 0x01, imgOutputLamp);
            SetLEDForSystem(0, 0x02, imgOutputDefrost);
            SetLEDForSystem(0, 0x04, imgOutputRH1);
            SetLEDForSystem(0, 0x08, imgOutputRH2);
            SetLEDForSystem(0, 0x10, imgOutputRH3);
            SetLEDForSystem(0, 0x20, imgOutputRH4);
            SetLEDForSystem(0, 0x40, imgOutputCO2Fan);
            SetLEDForSystem(0, 0x80, imgOutputHH1);
            SetLEDForSystem(0, 0x01, imgOutputHH2);
            SetLEDForSystem(0, 0x02, imgOutputWaterLeak);
            SetLEDForSystem(0, 0x04, imgOutputWaterSupply);
            // The warning LEDs are likewise given 0, so each one is drawn in its off state.
            SetLEDForWarning(0, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(0, 0x02, imgWarnReturnFan);
            SetLEDForWarning(0, 0x10, imgWarnCO2Sensor);
            SetLEDForWarning(0, 0x20, imgWarnTemperSensor);
            SetLEDForWarning(0, 0x40, imgWarnHumiSensor);
            SetLEDForWarning(0, 0x80, imgWarnComp1);
            SetLEDForWarning(0, 0x01, imgWarnComp2);
            SetLEDForWarning(0, 0x02, imgWarnComp3);
            SetLEDForWarning(0, 0x04, imgWarnLamp);
            SetLEDForWarning(0, 0x08, imgWarnHeating);
            SetLEDForWarning(0, 0x10, imgWarnHumidify);
            SetLEDForWarning(0, 0x20, imgWarnWaterLeak);
            SetLEDForWarning(0, 0x40, imgWarnWaterLevelSensor);
            SetLEDForWarning(0, 0x80, imgWarnLowWaterLevel);
            SetLEDForWarning(0, 0x01, imgWarnLowTemper);
            SetLEDForWarning(0, 0x02, imgWarnHighTemper);
            SetLEDForWarning(0, 0x04, imgWarnLowHumi);
            SetLEDForWarning(0, 0x08, imgWarnHighHumi);
            SetLEDForWarning(0, 0x10, imgWarnWaterSupply);
            SetLEDForWarning(0, 0x20, imgWarnDifferentailPressure);
            SetLEDForWarning(0, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 0x80, imgWarnMixedHumiSensor);
            // Clears the analog output, AI4, step, defrost time, contact point and run time texts
            // that UpdateUI writes on each snapshot.
            UpdateTextBlock(this.txtAO1, "");
            UpdateTextBlock(this.txtAO2, "");
            UpdateTextBlock(this.txtAO3, "");
            UpdateTextBlock(this.txtAO4, "");
            UpdateTextBlock(this.txtAI4, "");
            UpdateTextBlock(this.txtDehumiStep, "");
            UpdateTextBlock(this.txtCoolingStep, "");
            UpdateTextBlock(this.txtHeatingStep, "");
            UpdateTextBlock(this.txtHumiStep, "");
            UpdateTextBlock(this.txtDefrostTime, "");
            UpdateTextBlock(this.txtCPSF, "");
            UpdateTextBlock(this.txtCPRF, "");
            UpdateTextBlock(this.txtCPComp1, "");
            UpdateTextBlock(this.txtCPComp2, "");
            UpdateTextBlock(this.txtCPComp3, "");
            UpdateTextBlock(this.txtCPLamp, "");
            UpdateTextBlock(this.txtCPRH, "");
            UpdateTextBlock(this.txtCPHH, "");
            UpdateTextBlock(this.txtCPWaterLeak, "");
            UpdateTextBlock(this.txtCPDP, "");
            UpdateTextBlock(this.txtCPHalon, "");
            UpdateTextBlock(this.txtCPRemote, "");
            UpdateTextBlock(this.txtComp1AccumTime, "");
            UpdateTextBlock(this.txtComp2AccumTime, "");
            UpdateTextBlock(this.txtComp3AccumTime, "");
            UpdateTextBlock(this.txtCO2FanAccumTime, "");
            UpdateTextBlock(this.txtHumi1AccumTime, "");
            UpdateTextBlock(this.txtHumi2AccumTime, "");
            UpdateTextBlock(this.txtHeating1AccumTime, "");
            UpdateTextBlock(this.txtHeating2AccumTime, "");
            UpdateTextBlock(this.txtHeating3AccumTime, "");
            UpdateTextBlock(this.txtHeating4AccumTime, "");
            
        }

    }
}
