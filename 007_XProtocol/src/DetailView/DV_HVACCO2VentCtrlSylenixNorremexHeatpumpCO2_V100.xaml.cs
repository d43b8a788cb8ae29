/*
 * Shows one HVAC controller's live readings, alarms and settings, and writes changed settings back
 * to it. UpdateUI takes a raw register image and decodes registers by number through
 * Util.CalAddress into LEDs, texts, state borders and a three-line realtime chart. It also stores
 * two stop flags that a one-second timer turns into blinking labels. Click handlers read the
 * current setting from controller.recent_data, where the index is the register number minus 200,
 * then open an edit dialog or a confirmation and send the result. While the defrost schedule
 * window is open, UpdateUI feeds it and its edits come back through ChangeDefrostTime.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Common;
using Util;

using XControls;
using XProtocol.SetupWindows;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2VentCtrlSylenixNorremexHeatpumpCO2_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2VentCtrlSylenixNorremexHeatpumpCO2_V100 : BaseDetailView
    {
        /// <summary>
        /// Signatures used to queue graph, row-height and border updates onto an element's
        /// dispatcher through BeginInvoke. Each one matches the parameter list of the matching
        /// ...Call method, which is what BeginInvoke passes the queued arguments to.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Time series for CO₂, temperature and humidity, in that order. Init hands each collection
        /// to realtimePlotter as the data behind one line. UpdateRealtimeGraphCall trims old points
        /// from the front and appends one point to each with a single shared timestamp.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;
        // 색상 추가시 로직도 수정!
        System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Border styles fetched from the view's resources in Init. SetHVACStateCall switches a
        /// border between them. A missing resource key leaves the field null, because the indexer
        /// gives null and the as-cast keeps it.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// Written by UpdateUI from bits 64 and 128 of the byte at addrPos of register 245, and
        /// read by stopFlickerTimer_Tick. While a flag is true its label blinks; when it is false
        /// the next tick hides the label.
        /// </summary>
        private bool bHaronStop = false;
        private bool bRemoteStop = false;
        /// <summary>
        /// One-second UI-thread timer that does nothing but blink the two stop labels. Init creates
        /// it, and the Loaded and Unloaded handlers start and stop it.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// Non-null only while the defrost schedule dialog opened by btnDefrostSchedule_Click is
        /// showing. UpdateUI tests it to decide whether to push the controller clock and the ten
        /// defrost slots into that dialog's chart.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Parameterless constructor: it sets no controller and no name text. Of the handlers that
        /// use controller, only imgPower_MouseUp and imgForcedDefrost_MouseUp test it for null
        /// before use.
        /// </summary>
        public DV_HVACCO2VentCtrlSylenixNorremexHeatpumpCO2_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent must run first so the named elements exist before the controller
        /// name is written into txtDetailController. Init then wires the chart and the timer.
        /// </summary>
        public DV_HVACCO2VentCtrlSylenixNorremexHeatpumpCO2_V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Builds the chart series, loads the on and off border styles and starts the blink timer.
        /// Both constructors call it exactly once, after InitializeComponent, because it uses
        /// realtimePlotter, dateAxis and Resources.
        /// </summary>
        private void Init()
        {
            // Colours are indexed by series: 0 for CO₂, 1 for temperature and 2 for humidity,
            // matching the order of the AddLineGraph calls below.
            rt_colors = new System.Windows.Media.Color[3];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0, 255, 54);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(42, 0, 255);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Each line gets its own data source over one collection, a width of 2 and a legend
            // label. This order fixes which UpdateRealtimeGraph argument lands on which line:
            // value1 is CO₂, value2 is temperature and value3 is humidity.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            hvacOnStyle = Resources["HVACStateON"] as Style;
            hvacOffStyle = Resources["HVACStateOFF"] as Style;

            // The one-second interval makes each stop label spend one second shown and one second
            // hidden while its flag is set.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Started here and again on every Loaded. Unloaded stops it, so a view removed from
            // the visual tree stops toggling its labels, and loading it again resumes the
            // blinking.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Runs on the UI thread once per interval and flips each stop label between Visible and
        /// Hidden while its flag is set, giving a two-second blink period. A cleared flag forces
        /// the label Hidden on the next tick, so the label can stay on screen for up to a second
        /// after UpdateUI clears the flag.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Hidden rather than Collapsed keeps the label's layout space, so the surrounding
                // elements do not shift as the label blinks or when it is forced off.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

            // The remote-stop label follows the same rule as the halon label above, driven by its
            // own flag.
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Wraps one collection so the plotter takes X from each item's Date, converted through
        /// dateAxis, and Y from its Rate. The plotter is given the same collection instance that
        /// UpdateRealtimeGraphCall later trims and appends to.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> nds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            nds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            nds.SetYMapping(ci => ci.Rate);

            return nds;
        }

        /// <summary>
        /// Tests one bit of src[index]: any set bit under mask gives N.C., otherwise N.O. For
        /// example, src[index] = 0x06 with mask 4 gives N.C., and with mask 1 gives N.O.
        /// </summary>
        private void SetContactPoint(byte[] src, int index, byte mask, TextBlock txt)
        {
            if ((src[index] & mask) > 0)
                UpdateTextBlock(txt, "N.C.");
            else
                UpdateTextBlock(txt, "N.O.");
        }

        /// <summary>
        /// Decodes one register image. Util.CalAddress turns a register number into a byte position
        /// or a 16-bit value read from data. Except for one dependency, the order of the steps only
        /// affects display: CO₂, temperature and humidity must be read before the final
        /// UpdateRealtimeGraph call. A null or empty array returns before anything on screen
        /// changes.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            byte[] bytes = new byte[2];
            // s16 and u16 are scratch values reused for every register. Each one is formatted into
            // text before the next read overwrites it.
            Int16 s16;
            UInt16 u16;
            string strValue;

            // Graph inputs start at 0.0 and are filled from registers 229 to 231 further down.
            // They are handed to the chart only at the end of the method.
            double temper_value = 0.0;
            double humi_value = 0.0;
            double co2_value = 0.0;

            int addrPos = 0;
            // Register 207 carries output flags in the byte at addrPos + 1. Each mask from 1 to
            // 128 tests one bit and drives one output LED. For example, a byte of 0x09 lights only
            // the supply fan (1) and compressor 1 (8).
            addrPos = Util.CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[addrPos + 1], 1, imgOutputSupplyFan);
            SetLEDForSystem(data[addrPos + 1], 2, imgOutputReturnFan);
            SetLEDForSystem(data[addrPos + 1], 4, imgOutputCSV1);
            SetLEDForSystem(data[addrPos + 1], 8, imgOutputComp1);
            SetLEDForSystem(data[addrPos + 1], 16, imgOutputCSV2);
            SetLEDForSystem(data[addrPos + 1], 32, imgOutputComp2);
            SetLEDForSystem(data[addrPos + 1], 64, imgOutputHSV1);
            SetLEDForSystem(data[addrPos + 1], 128, imgOutputHeater1);
            // Register 208 carries the next eight output flags, using the same byte position and
            // the same 1-to-128 bit order.
            addrPos = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[addrPos + 1], 1, imgOutputHSV2);
            SetLEDForSystem(data[addrPos + 1], 2, imgOutputHeater2);
            SetLEDForSystem(data[addrPos + 1], 4, imgOutputDHHeater1);
            SetLEDForSystem(data[addrPos + 1], 8, imgOutputDHHeater2);
            SetLEDForSystem(data[addrPos + 1], 16, imgOutputHumi1);
            SetLEDForSystem(data[addrPos + 1], 32, imgOutputHumi2);
            SetLEDForSystem(data[addrPos + 1], 64, imgOutputWaterSupply);
            SetLEDForSystem(data[addrPos + 1], 128, imgOutputFreezeProtectionHeater);
            // Only bit 1 of register 209 is used, for the CO₂ fan output.
            addrPos = Util.CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[addrPos + 1], 1, imgOutputCO2Fan);
            // Temperatures arrive as signed tenths of a degree. A raw 235 shows as 23.5℃ and a raw
            // -15 as -1.5℃, and the F1 format keeps exactly one decimal.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            strValue = string.Format("{0:F1}℃", (s16 * 0.1));
            UpdateTextBlock(curFreezeProtection, strValue);
            // NH3, VOC and illumination readings are whole units and are shown without scaling.
            // For example, a raw 12 in register 214 shows as 12ppm.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            strValue = string.Format("{0}ppm", s16);
            UpdateTextBlock(curNH3, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            strValue = string.Format("{0}%LEL", s16);
            UpdateTextBlock(curVOC, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            strValue = string.Format("{0}lux", s16);
            UpdateTextBlock(curIllumination, strValue);
            // Analog output levels in registers 217 to 220 are read unsigned and shown as whole
            // percent. Their titles come from the output assignments in registers 316 to 319,
            // decoded later in this method.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtAO1, string.Format("{0}%", u16));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtAO2, string.Format("{0}%", u16));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            UpdateTextBlock(txtAO3, string.Format("{0}%", u16));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            UpdateTextBlock(txtAO4, string.Format("{0}%", u16));
            // Registers 224 to 228 give the current stage of cooling, heating, humidifying,
            // dehumidifying and the dehumidifying heater. Each is shown as the number followed by
            // the localized step word, for example 2 followed by that word.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            strValue = string.Format("{0}{1}", s16, Res2Str("step"));
            UpdateTextBlock(txtCoolingStep, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            strValue = string.Format("{0}{1}", s16, Res2Str("step"));
            UpdateTextBlock(txtHeatingStep, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            strValue = string.Format("{0}{1}", s16, Res2Str("step"));
            UpdateTextBlock(txtHumiStep, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            strValue = string.Format("{0}{1}", s16, Res2Str("step"));
            UpdateTextBlock(txtDehumiStep, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            strValue = string.Format("{0}{1}", s16, Res2Str("step"));
            UpdateTextBlock(txtDehumiHeaterStep, strValue);
            // The CO₂ reading is kept unscaled for the chart, in ppm.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            co2_value = s16;
            strValue = string.Format("{0}ppm", s16);
            UpdateTextBlock(curCO2, strValue);

            // Temperature is kept after the ×0.1 scaling, so the chart plots degrees rather than
            // raw tenths. A raw 218 is plotted as 21.8.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            temper_value = s16 * 0.1;
            strValue = string.Format("{0:F1}℃", temper_value);
            UpdateTextBlock(curTemper, strValue);

            // Humidity is scaled the same way and plotted in percent.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            humi_value = s16 * 0.1;
            strValue = string.Format("{0:F1}%", humi_value);
            UpdateTextBlock(curHumid, strValue);

            // Offset
            addrPos = Util.CalAddress.mGetConverterAddressPos(245);
            // Register 245 is the state word. In the byte at addrPos + 1, bit 1 drives the power
            // button image, bit 64 the forced-defrost image, and bits 2, 4, 8, 16 and 32 the run,
            // cooling, heating, humidify and dehumidify borders. In the byte at addrPos, bit 32
            // marks schedule stop and bits 64 and 128 set the two blinking stop flags.
            SetImagePowerButton(imgPower, data[addrPos + 1], 1);
            SetImageDefrostButton(imgForcedDefrost, data[addrPos + 1], 64);
            // Each branch only chooses on or off. SetHVACState queues the style change on the
            // border's dispatcher, so it is applied asynchronously rather than at this point.
            if ((data[addrPos + 1] & 2) > 0)
            {
                SetHVACState(bdRun, true);
            }
            else
            {
                SetHVACState(bdRun, false);
            }
            if ((data[addrPos + 1] & 4) > 0)
            {
                SetHVACState(bdCooing, true);
            }
            else
            {
                SetHVACState(bdCooing, false);
            }
            if ((data[addrPos + 1] & 8) > 0)
            {
                SetHVACState(bdHeating, true);
            }
            else
            {
                SetHVACState(bdHeating, false);
            }
            if ((data[addrPos + 1] & 16) > 0)
            {
                SetHVACState(bdHumid, true);
            }
            else
            {
                SetHVACState(bdHumid, false);
            }
            if ((data[addrPos + 1] & 32) > 0)
            {
                SetHVACState(bdDehumid, true);
            }
            else
            {
                SetHVACState(bdDehumid, false);
            }
            if ((data[addrPos] & 32) > 0)
            {
                SetHVACState(bdScheduleStop, true);
            }
            else
            {
                SetHVACState(bdScheduleStop, false);
            }
            // The flags are only stored here. stopFlickerTimer_Tick reads them on its next tick,
            // so a change shows on screen within about one second.
            bHaronStop = ((data[addrPos] & 64) > 0);
            bRemoteStop = ((data[addrPos] & 128) > 0);

            // Warning
            addrPos = Util.CalAddress.mGetConverterAddressPos(246);
            // Register 246 spreads warnings over both bytes. The byte at addrPos + 1 holds the
            // sensor and measurement warnings in bits 1 to 64. The byte at addrPos holds the low
            // and high temperature and humidity warnings and the four compressor warnings.
            SetLEDForWarning(data[addrPos + 1], 1, imgWarnFreezeProtection);
            SetLEDForWarning(data[addrPos + 1], 2, imgWarnNH3Sensor);
            SetLEDForWarning(data[addrPos + 1], 4, imgWarnVOCSensor);
            SetLEDForWarning(data[addrPos + 1], 8, imgWarnIlluminationSensor);
            SetLEDForWarning(data[addrPos + 1], 16, imgWarnTemper);
            SetLEDForWarning(data[addrPos + 1], 32, imgWarnHumi);
            SetLEDForWarning(data[addrPos + 1], 64, imgWarnCO2);
            SetLEDForWarning(data[addrPos + 0], 1, imgWarnLowTemper);
            SetLEDForWarning(data[addrPos + 0], 2, imgWarnHighTemper);
            SetLEDForWarning(data[addrPos + 0], 4, imgWarnLowHumi);
            SetLEDForWarning(data[addrPos + 0], 8, imgWarnHighHumi);
            SetLEDForWarning(data[addrPos + 0], 16, imgWarnCoolingComp1);
            SetLEDForWarning(data[addrPos + 0], 32, imgWarnCoolingComp2);
            SetLEDForWarning(data[addrPos + 0], 64, imgWarnHeatingComp1);
            SetLEDForWarning(data[addrPos + 0], 128, imgWarnHeatingComp2);
            // Register 247 continues with the humidifier, fan, water and heater warnings in the
            // byte at addrPos + 1, and the CO₂ return-fan warning in bit 1 of the byte at addrPos.
            addrPos = Util.CalAddress.mGetConverterAddressPos(247);
            SetLEDForWarning(data[addrPos + 1], 1, imgWarnHumidifier);
            SetLEDForWarning(data[addrPos + 1], 2, imgWarnSAFan);
            SetLEDForWarning(data[addrPos + 1], 4, imgWarnRAFan);
            SetLEDForWarning(data[addrPos + 1], 8, imgWarnWaterLeak);
            SetLEDForWarning(data[addrPos + 1], 16, imgWarnWaterLevel);
            SetLEDForWarning(data[addrPos + 1], 32, imgWarnWaterShortage);
            SetLEDForWarning(data[addrPos + 1], 64, imgWarnDP);
            SetLEDForWarning(data[addrPos + 1], 128, imgWarnFreezeProtectionHeater);
            SetLEDForWarning(data[addrPos + 0], 1, imgWarnCO2RAFan);

            // S/W
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            // Setpoint 248 and the other tenth-scaled values from here to 254 follow the same ×0.1
            // rule as the live readings. For example, a raw 50 in register 250 shows as 5.0℃. The
            // matching edit buttons pass a scale of 10 for these same registers.
            strValue = string.Format("{0:F1}℃", (s16 * 0.1));
            UpdateTextBlock(txtSetupTemper, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            strValue = string.Format("{0:F1}%", (s16 * 0.1));
            UpdateTextBlock(txtSetupHumid, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            strValue = string.Format("{0:F1}℃", (s16 * 0.1));
            UpdateTextBlock(txtSetupCoolingDev, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            strValue = string.Format("{0:F1}℃", (s16 * 0.1));
            UpdateTextBlock(txtSetupHeatingDev, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            strValue = string.Format("{0:F1}%", (s16 * 0.1));
            UpdateTextBlock(txtSetupHumiDev, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            strValue = string.Format("{0:F1}%", (s16 * 0.1));
            UpdateTextBlock(txtSetupDehumiDev, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            strValue = string.Format("{0:F1}℃", (s16 * 0.1));
            UpdateTextBlock(txtSetupHeaterDev, strValue);
            // Fan proportions 255 and 256 and the five damper positions 257 to 261 are whole
            // percent with no scaling.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupSAFanProp, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupRAFanProp, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupOADamper, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupEADamper, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupRADamper, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupSADamper, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupMixDamper, strValue);
            // For delays 263 to 271, a raw 0 means the function is off and shows the localized
            // unused word. Any other value is a count of seconds, so 30 shows as 30 followed by
            // the seconds word. The edit handlers pass this same 0 as their matched value.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (u16 == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", u16, Res2Str("sec")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (u16 == 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", u16, Res2Str("sec")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            if (u16 == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", u16, Res2Str("sec")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            if (u16 == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", u16, Res2Str("sec")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            if (u16 == 0)
                UpdateTextBlock(txtSetupHumidDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidDelay, string.Format("{0}{1}", u16, Res2Str("sec")));
            // The remaining delays build strValue first and then write it, with the same
            // 0-means-unused rule.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupDehumiHeaterDelay, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupDamperDelay, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupSwitchingDelay, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, strValue);
            // Register 272 is in signed tenths and uses 0 as its off value, so 0.0℃ is never
            // displayed. The smallest value shown is a raw 1, displayed as 0.1℃, which is the
            // lower bound btnSetupDeHumidStopTemp_Click passes.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 272);
            if (s16 == 0)
                UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", (s16 * 0.1)));
            // Register 273 uses code 0 for unused and code 1 for used. These are the two codes
            // btnSetupHumiInCooling_Click offers.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else if (u16 == 1)
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupHumiInCooling, strValue);

            // Stage modes 274 to 278 share one code table: 0 is unused, 1 and 2 are the number of
            // steps, and 3 is proportional control. btnSetupCoolingStep_Click and its four
            // siblings offer the same four codes.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else if (u16 == 1)
                strValue = "1" + Res2Str("step");
            else if (u16 == 2)
                strValue = "2" + Res2Str("step");
            else if (u16 == 3)
                strValue = Res2Str("proportion");
            UpdateTextBlock(txtSetupCoolingStep, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 275);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else if (u16 == 1)
                strValue = "1" + Res2Str("step");
            else if (u16 == 2)
                strValue = "2" + Res2Str("step");
            else if (u16 == 3)
                strValue = Res2Str("proportion");
            UpdateTextBlock(txtSetupHeatingStep, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 276);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else if (u16 == 1)
                strValue = "1" + Res2Str("step");
            else if (u16 == 2)
                strValue = "2" + Res2Str("step");
            else if (u16 == 3)
                strValue = Res2Str("proportion");
            UpdateTextBlock(txtSetupHumidStep, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else if (u16 == 1)
                strValue = "1" + Res2Str("step");
            else if (u16 == 2)
                strValue = "2" + Res2Str("step");
            else if (u16 == 3)
                strValue = Res2Str("proportion");
            UpdateTextBlock(txtSetupDehumiStep, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else if (u16 == 1)
                strValue = "1" + Res2Str("step");
            else if (u16 == 2)
                strValue = "2" + Res2Str("step");
            else if (u16 == 3)
                strValue = Res2Str("proportion");
            UpdateTextBlock(txtSetupDehumiHeaterStep, strValue);
            // Register 279 turns defrost on (1) or off (0). Register 281, read next, is the
            // defrost duration in whole minutes.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else if (u16 == 1)
                strValue = Res2Str("used");
            UpdateTextBlock(txtDefrostSetupOperation, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            strValue = string.Format("{0}{1}", u16, Res2Str("minute"));
            // From here u16 still holds the register 281 duration. The slot calls below pass it as
            // the third argument to every slot, so all ten slots share this duration.
            UpdateTextBlock(txtDefrostSetupTime, strValue);

            // Runs only while the defrost dialog is open. It pushes the controller clock from the
            // low bytes of registers 200 and 201, then all ten slots. Slot n takes its hour from
            // register 281 + n and its minute from register 291 + n.
            if (defrostScheduleWnd != null)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 200), Util.CalAddress.mGetConverterAddrToLowByte(data, 201));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, Util.CalAddress.mGetConverterAddrToLowByte(data, 282), Util.CalAddress.mGetConverterAddrToLowByte(data, 292), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, Util.CalAddress.mGetConverterAddrToLowByte(data, 283), Util.CalAddress.mGetConverterAddrToLowByte(data, 293), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, Util.CalAddress.mGetConverterAddrToLowByte(data, 284), Util.CalAddress.mGetConverterAddrToLowByte(data, 294), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, Util.CalAddress.mGetConverterAddrToLowByte(data, 285), Util.CalAddress.mGetConverterAddrToLowByte(data, 295), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, Util.CalAddress.mGetConverterAddrToLowByte(data, 286), Util.CalAddress.mGetConverterAddrToLowByte(data, 296), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, Util.CalAddress.mGetConverterAddrToLowByte(data, 287), Util.CalAddress.mGetConverterAddrToLowByte(data, 297), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, Util.CalAddress.mGetConverterAddrToLowByte(data, 288), Util.CalAddress.mGetConverterAddrToLowByte(data, 298), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, Util.CalAddress.mGetConverterAddrToLowByte(data, 289), Util.CalAddress.mGetConverterAddrToLowByte(data, 299), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, Util.CalAddress.mGetConverterAddrToLowByte(data, 290), Util.CalAddress.mGetConverterAddrToLowByte(data, 300), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, Util.CalAddress.mGetConverterAddrToLowByte(data, 291), Util.CalAddress.mGetConverterAddrToLowByte(data, 301), u16);

                // Register 280 is the slot-enable mask, where bit n - 1 enables slot n. Reading it
                // here replaces the duration held in u16, which is why it comes after the ten
                // SetDefrostTime calls.
                u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
                for (int iloop = 1; iloop <= 10; iloop++)
                {
                    // Subtraction binds tighter than the shift, so this is 1 << (iloop - 1). Slot
                    // 1 uses 0x0001 and slot 10 uses 0x0200, and a mask of 0x0005 enables only
                    // slots 1 and 3.
                    ushort mask = (ushort)(1 << iloop - 1);
                    defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed(iloop, ((u16 & mask) > 0));
                }
            }
            // Sensor enables 302 to 305 both set the setup text and show or hide the matching row
            // in the current-values panel. A disabled sensor's live reading therefore takes no
            // space.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            if (u16 == 0)
            {
                strValue = Res2Str("unused");
                ShowTHCurrentInCurValuesPanel(rdeFreezeProtection, false);
            }
            else if (u16 == 1)
            {
                strValue = Res2Str("used");
                ShowTHCurrentInCurValuesPanel(rdeFreezeProtection, true);
            }
            UpdateTextBlock(txtSetupFreezeProtectionSensor, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
            if (u16 == 0)
            {
                strValue = Res2Str("unused");
                ShowTHCurrentInCurValuesPanel(rdefNh3, false);
            }
            else if (u16 == 1)
            {
                strValue = Res2Str("used");
                ShowTHCurrentInCurValuesPanel(rdefNh3, true);
            }
            UpdateTextBlock(txtSetupNH3Sensor, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (u16 == 0)
            {
                strValue = Res2Str("unused");
                ShowTHCurrentInCurValuesPanel(rdefVoc, false);
            }
            else if (u16 == 1)
            {
                strValue = Res2Str("used");
                ShowTHCurrentInCurValuesPanel(rdefVoc, true);
            }
            UpdateTextBlock(txtSetupVOCSensor, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (u16 == 0)
            {
                strValue = Res2Str("unused");
                ShowTHCurrentInCurValuesPanel(rdefIllumination, false);
            }
            else if (u16 == 1)
            {
                strValue = Res2Str("used");
                ShowTHCurrentInCurValuesPanel(rdefIllumination, true);
            }
            UpdateTextBlock(txtSetupIlluminationSensor, strValue);
            // Calibration offsets 306 to 311 use the same units and scaling as the readings they
            // correct. Registers 306, 310 and 311 are tenths; 307 to 309 are whole units.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 306);
            strValue = string.Format("{0:F1}℃", (s16 * 0.1));
            UpdateTextBlock(txtSetupFreezeProtectionCal, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 307);
            strValue = string.Format("{0}ppm", s16);
            UpdateTextBlock(txtSetupNH3Cal, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            strValue = string.Format("{0}%LEL", s16);
            UpdateTextBlock(txtSetupVOCCal, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 309);
            strValue = string.Format("{0}lux", s16);
            UpdateTextBlock(txtSetupIlluminationCal, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            strValue = string.Format("{0:F1}℃", (s16 * 0.1));
            UpdateTextBlock(txtSetupTemperCal, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            strValue = string.Format("{0:F1}%", (s16 * 0.1));
            UpdateTextBlock(txtSetupHumiCal, strValue);
            // Alarm thresholds use a sentinel for off instead of 0, so 0.0 remains a usable
            // threshold. The sentinel is -451 for the two temperature limits and -1 for the two
            // humidity limits. The edit handlers pass the same sentinels as their matched value.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            if (s16 == -451)
                UpdateTextBlock(txtSetupLowTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTempAlarm, string.Format("{0:F1}℃", (s16 * 0.1)));
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            if (s16 == -451)
                UpdateTextBlock(txtSetupHighTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighTempAlarm, string.Format("{0:F1}℃", (s16 * 0.1)));
            // Humidity alarm limits compare the raw value with -1 before scaling. A raw -1 shows
            // as unused, while a raw 0 shows as 0.0%.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 314);
            if (s16 == -1)
                UpdateTextBlock(txtSetuplowHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetuplowHumidAlarm, string.Format("{0:F1}%", (s16 * 0.1)));
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 315);
            if (s16 == -1)
                UpdateTextBlock(txtSetupHighHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighHumidAlarm, string.Format("{0:F1}%", (s16 * 0.1)));

            // Output assignments 316 to 319 share one table of 16 codes, 0 to 15. Each decoded
            // text is written both as the title over the live AO level and in the setup list. The
            // table must stay in step with the lists in btnSetupAO1Output_Click and its siblings.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else if (u16 == 1)
                strValue = Res2Str("cooling");
            else if (u16 == 2)
                strValue = Res2Str("heating");
            else if (u16 == 3)
                strValue = Res2Str("humidify");
            else if (u16 == 4)
                strValue = Res2Str("dehumi");
            else if (u16 == 5)
                strValue = Res2Str("heater");
            else if (u16 == 6)
                strValue = Res2Str("temper_record");
            else if (u16 == 7)
                strValue = Res2Str("humi_record");
            else if (u16 == 8)
                strValue = Res2Str("sa_fan");
            else if (u16 == 9)
                strValue = Res2Str("ra_fan");
            else if (u16 == 10)
                strValue = Res2Str("oa_damper");
            else if (u16 == 11)
                strValue = Res2Str("ea_damper");
            else if (u16 == 12)
                strValue = Res2Str("ra_damper");
            else if (u16 == 13)
                strValue = Res2Str("sa_damper");
            else if (u16 == 14)
                strValue = Res2Str("mix_damper");
            else if (u16 == 15)
                strValue = Res2Str("co2_return_fan");
            // Writing the title and the setup text from one string keeps the live panel heading
            // and the settings list showing the same assignment.
            UpdateTextBlock(txtAO1Title, strValue);
            UpdateTextBlock(txtSetupAO1Output, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else if (u16 == 1)
                strValue = Res2Str("cooling");
            else if (u16 == 2)
                strValue = Res2Str("heating");
            else if (u16 == 3)
                strValue = Res2Str("humidify");
            else if (u16 == 4)
                strValue = Res2Str("dehumi");
            else if (u16 == 5)
                strValue = Res2Str("heater");
            else if (u16 == 6)
                strValue = Res2Str("temper_record");
            else if (u16 == 7)
                strValue = Res2Str("humi_record");
            else if (u16 == 8)
                strValue = Res2Str("sa_fan");
            else if (u16 == 9)
                strValue = Res2Str("ra_fan");
            else if (u16 == 10)
                strValue = Res2Str("oa_damper");
            else if (u16 == 11)
                strValue = Res2Str("ea_damper");
            else if (u16 == 12)
                strValue = Res2Str("ra_damper");
            else if (u16 == 13)
                strValue = Res2Str("sa_damper");
            else if (u16 == 14)
                strValue = Res2Str("mix_damper");
            else if (u16 == 15)
                strValue = Res2Str("co2_return_fan");
            UpdateTextBlock(txtAO2Title, strValue);
            UpdateTextBlock(txtSetupAO2Output, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else if (u16 == 1)
                strValue = Res2Str("cooling");
            else if (u16 == 2)
                strValue = Res2Str("heating");
            else if (u16 == 3)
                strValue = Res2Str("humidify");
            else if (u16 == 4)
                strValue = Res2Str("dehumi");
            else if (u16 == 5)
                strValue = Res2Str("heater");
            else if (u16 == 6)
                strValue = Res2Str("temper_record");
            else if (u16 == 7)
                strValue = Res2Str("humi_record");
            else if (u16 == 8)
                strValue = Res2Str("sa_fan");
            else if (u16 == 9)
                strValue = Res2Str("ra_fan");
            else if (u16 == 10)
                strValue = Res2Str("oa_damper");
            else if (u16 == 11)
                strValue = Res2Str("ea_damper");
            else if (u16 == 12)
                strValue = Res2Str("ra_damper");
            else if (u16 == 13)
                strValue = Res2Str("sa_damper");
            else if (u16 == 14)
                strValue = Res2Str("mix_damper");
            else if (u16 == 15)
                strValue = Res2Str("co2_return_fan");
            UpdateTextBlock(txtAO3Title, strValue);
            UpdateTextBlock(txtSetupAO3Output, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else if (u16 == 1)
                strValue = Res2Str("cooling");
            else if (u16 == 2)
                strValue = Res2Str("heating");
            else if (u16 == 3)
                strValue = Res2Str("humidify");
            else if (u16 == 4)
                strValue = Res2Str("dehumi");
            else if (u16 == 5)
                strValue = Res2Str("heater");
            else if (u16 == 6)
                strValue = Res2Str("temper_record");
            else if (u16 == 7)
                strValue = Res2Str("humi_record");
            else if (u16 == 8)
                strValue = Res2Str("sa_fan");
            else if (u16 == 9)
                strValue = Res2Str("ra_fan");
            else if (u16 == 10)
                strValue = Res2Str("oa_damper");
            else if (u16 == 11)
                strValue = Res2Str("ea_damper");
            else if (u16 == 12)
                strValue = Res2Str("ra_damper");
            else if (u16 == 13)
                strValue = Res2Str("sa_damper");
            else if (u16 == 14)
                strValue = Res2Str("mix_damper");
            else if (u16 == 15)
                strValue = Res2Str("co2_return_fan");
            UpdateTextBlock(txtAO4Title, strValue);
            UpdateTextBlock(txtSetupAO4Output, strValue);
            // Output corrections 320 to 323 are signed whole percent with no scaling, so a raw -5
            // shows as -5%.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupAO1Correction, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupAO2Correction, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupAO3Correction, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupAO4Correction, strValue);
            // Register 324 packs the four output directions into the byte at addrPos + 1: bit 1
            // for AO1, bit 2 for AO2, bit 4 for AO3 and bit 8 for AO4. A set bit is shown as
            // reverse and a clear bit as direct.
            addrPos = Util.CalAddress.mGetConverterAddressPos(324) + 1;
            UpdateTextBlock(txtSetupAO1Direction, ((data[addrPos] & 1) > 0) ? Res2Str("reverse") : Res2Str("direct"));
            UpdateTextBlock(txtSetupAO2Direction, ((data[addrPos] & 2) > 0) ? Res2Str("reverse") : Res2Str("direct"));
            UpdateTextBlock(txtSetupAO3Direction, ((data[addrPos] & 4) > 0) ? Res2Str("reverse") : Res2Str("direct"));
            UpdateTextBlock(txtSetupAO4Direction, ((data[addrPos] & 8) > 0) ? Res2Str("reverse") : Res2Str("direct"));
            // Record limits 325 to 328 are tenths: temperature in ℃ for 325 and 326, humidity in %
            // for 327 and 328.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            strValue = string.Format("{0:F1}℃", (s16 * 0.1));
            UpdateTextBlock(txtSetupRecordTempLowerLimit, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            strValue = string.Format("{0:F1}℃", (s16 * 0.1));
            UpdateTextBlock(txtSetupRecordTempUpperLimit, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            strValue = string.Format("{0:F1}%", (s16 * 0.1));
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 328);
            strValue = string.Format("{0:F1}%", (s16 * 0.1));
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, strValue);

            // Register 329 holds contact types for fifteen inputs. The byte at addrPos + 1 carries
            // eight of them, and the decrement below moves to the byte at addrPos for the other
            // seven. A set bit shows N.C and a clear bit shows NO.
            addrPos = Util.CalAddress.mGetConverterAddressPos(329) + 1;
            UpdateTextBlock(txtCPSF, ((data[addrPos] & 1) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPRF, ((data[addrPos] & 2) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPCoolingComp1, ((data[addrPos] & 4) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPCoolingComp2, ((data[addrPos] & 8) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPHeatingComp1, ((data[addrPos] & 16) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPHeatingComp2, ((data[addrPos] & 32) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPWaterLeak, ((data[addrPos] & 64) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPDP, ((data[addrPos] & 128) > 0) ? "N.C" : "NO");
            // Steps back to the other byte of register 329 for the remaining seven inputs, reusing
            // masks 1 to 64.
            --addrPos;
            UpdateTextBlock(txtCPHumi, ((data[addrPos] & 1) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPFreezeHeater, ((data[addrPos] & 2) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPWaterLevel1, ((data[addrPos] & 4) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPWaterLevel2, ((data[addrPos] & 8) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPHalon, ((data[addrPos] & 16) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPRemoteStop, ((data[addrPos] & 32) > 0) ? "N.C" : "NO");
            UpdateTextBlock(txtCPCO2ReturnFan, ((data[addrPos] & 64) > 0) ? "N.C" : "NO");

            // Alarm delays 331 to 345 follow the same rule as the operation delays: 0 shows as
            // unused, and any other value shows as seconds.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 333);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingComp1Alarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 334);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingComp2Alarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 335);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingComp1Alarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 336);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingComp2Alarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupWaterLeakAlarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 339);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumiAlarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 340);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupFreezeHeaterAlarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 341);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupWaterLevel1Alarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 342);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupWaterLevel2Alarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 343);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 344);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 345);
            if (u16 == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCO2FanAlarm, strValue);
            // Running-hour counters 349 to 360 are unsigned 16-bit values, so a counter can
            // display up to 65535 hours.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 349);
            UpdateTextBlock(txtSAFanAccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 350);
            UpdateTextBlock(txtRAFanAccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 352);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 353);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 354);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 355);
            UpdateTextBlock(txtDehumiHeater1AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 356);
            UpdateTextBlock(txtDehumiHeater2AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 357);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 358);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 359);
            UpdateTextBlock(txtFreezeHeaterAccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 360);
            UpdateTextBlock(txtCO2FanAccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));
            // Freeze-protection setpoint 380 and its deviation 381 are tenths of a degree,
            // matching the scale of 10 in their edit handlers.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 380);
            strValue = string.Format("{0:F1}℃", (s16 * 0.1));
            UpdateTextBlock(txtSetupFreezeProtection, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 381);
            strValue = string.Format("{0:F1}℃", (s16 * 0.1));
            UpdateTextBlock(txtSetupFreezeProtectionDev, strValue);
            // Alternation modes 382 and 383 use 0 for sequential shift and 1 for integral shift.
            // These are the two codes their edit handlers offer.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 382);
            if (u16 == 0)
                strValue = Res2Str("seq_shift");
            else if (u16 == 1)
                strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingAlternation, strValue);
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 383);
            if (u16 == 0)
                strValue = Res2Str("seq_shift");
            else if (u16 == 1)
                strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, strValue);
            // CO₂ setpoint 384 and deviation 385 are whole ppm, matching the scale of 1 in
            // btnSetupCO2_Click and btnSetupCO2Dev_Click.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 384);
            strValue = string.Format("{0}ppm", s16);
            UpdateTextBlock(txtSetupCO2, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            strValue = string.Format("{0}ppm", s16);
            UpdateTextBlock(txtSetupCO2Dev, strValue);
            // Upper limits 386 to 388 for NH3, VOC and illumination. The lower-limit edit handlers
            // use these values as their maximum.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            strValue = string.Format("{0}ppm", s16);
            UpdateTextBlock(txtSetupNH3Upper, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 387);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupVOCUpper, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 388);
            strValue = string.Format("{0}lux", s16);
            UpdateTextBlock(txtSetupIlluminationUpper, strValue);

            // Lower limits 389 to 391. The upper-limit edit handlers use these values as their
            // minimum.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 389);
            strValue = string.Format("{0}ppm", s16);
            UpdateTextBlock(txtSetupNH3Lower, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 390);
            strValue = string.Format("{0}%", s16);
            UpdateTextBlock(txtSetupVOCLower, strValue);
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 391);
            strValue = string.Format("{0}lux", s16);
            UpdateTextBlock(txtSetupIlluminationLower, strValue);
            // Register 392 is the CO₂ calibration offset in whole ppm.
            s16 = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 392);
            strValue = string.Format("{0}ppm", s16);
            UpdateTextBlock(txtSetupCO2Cal, strValue);

            // Hands the three values read above to the chart. The call only queues the work on the
            // plotter's dispatcher and returns at once.
            UpdateRealtimeGraph(co2_value, temper_value, humi_value);
        }

        /// <summary>
        /// Row heights must be changed on the row's own thread. A caller on another thread queues
        /// the change with BeginInvoke, and the owning thread applies it immediately.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess() == false)
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
            else
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
        }

        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            // A height of 45 shows the row at a fixed size, and 0 hides it while keeping it in the
            // grid, so the row indexes of other elements do not shift.
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Always queues the append with BeginInvoke, even when called on the UI thread. The
        /// collections the chart reads are therefore changed only on the plotter's dispatcher
        /// thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3);
        }

        /// <summary>
        /// Runs on the plotter's thread. It trims each series to the configured time window, then
        /// appends one point per series stamped with the time taken on entry. Exceptions are logged
        /// and swallowed, so a failed append loses at most one set of points without stopping later
        /// updates.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // Taken once so that all three new points share one timestamp, which the duplicate
            // check below relies on.
            DateTime dtm = DateTime.Now;

            try
            {
                // Points are appended in time order, so the oldest is always at index 0. The loop
                // drops items from the front until the first one lies inside the window, and an
                // empty series ends it. With RealtimeGraphWidth = 10, the window is 600 seconds,
                // so a point 601 seconds old is removed.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same front trim for the temperature series, against the same window.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same front trim for the humidity series.
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Skips the whole append when the newest CO₂ point is not older than dtm, for
                // example two updates within the clock's resolution or the clock set back. Only
                // the CO₂ series is checked, because all three always receive the same timestamp.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (dtm <= item.Date)
                        return;
                }

                // The three points are added together with the shared dtm. The check above then
                // protects all three series from duplicate timestamps at once.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dtm, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dtm, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = dtm, Rate = value3 });
            }
            catch (Exception e)
            {
                Util.Logging.PrintLog("DV_HVACCO2VentCtrl_DDC470_V140::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Always queued with BeginInvoke, so the style is set later on the border's thread whether
        /// UpdateUI or InitializeUI made the call.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// true applies hvacOnStyle and false applies hvacOffStyle, both loaded from resources in
        /// Init.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Toggles power. It passes register 245, the last known state word from recent_data[45],
        /// and bit 1, the same bit UpdateUI reads for the power image. A missing controller shows
        /// an error and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue((ushort)245, (ushort)controller.recent_data[45], (ushort)1);
        }

        /// <summary>
        /// Forced defrost uses the same state register 245, with bit 64, which UpdateUI reads for
        /// the defrost button image.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangeDefrostValue((ushort)245, (ushort)controller.recent_data[45], 64);
        }

        /// <summary>
        /// Temperature setpoint 248 is edited in ℃ with a scale of 10, matching the ×0.1 that
        /// UpdateUI applies to this register. The range text and the min and max arguments are
        /// separate literals and must be changed together.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -40.0~80.0℃", Res2Str("range"));

            SetupControllerValue(sender, "℃", 248, 10, rangeText, -40, 80);
        }

        /// <summary>
        /// Humidity setpoint 249 uses tenths like the temperature setpoint, with 0 to 100% as its
        /// bounds.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            SetupControllerValue(sender, "%", 249, 10, rangeText, 0, 100);
        }

        /// <summary>
        /// CO₂ setpoint 384 is whole ppm, so its scale is 1, with bounds from 0 to 3000.
        /// </summary>
        private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0~3000ppm", Res2Str("range"));

            SetupControllerValue(sender, "ppm", 384, 1, rangeText, 0, 3000);
        }

        /// <summary>
        /// Freeze-protection setpoint 380 is in tenths of a degree, with bounds from -40 to 30℃.
        /// </summary>
        private void btnSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -40.0~30.0℃", Res2Str("range"));

            SetupControllerValue(sender, "℃", 380, 10, rangeText, -40, 30);
        }

        /// <summary>
        /// Deviations 250, 251, 254 and 381 share the bounds 0.1 to 20.0℃ and the scale of 10, so
        /// the smallest value offered is one raw tenth.
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));

            SetupControllerValue(sender, "℃", 250, 10, rangeText, 0.1, 20.0);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));

            SetupControllerValue(sender, "℃", 251, 10, rangeText, 0.1, 20.0);
        }

        /// <summary>
        /// Humidity and dehumidify deviations 252 and 253 start at 1.0% rather than 0.1, with the
        /// same scale of 10.
        /// </summary>
        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 1.0~20.0%", Res2Str("range"));

            SetupControllerValue(sender, "%", 252, 10, rangeText, 1.0, 20.0);
        }

        private void btnSetupDehumiDev_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 1.0~20.0%", Res2Str("range"));

            SetupControllerValue(sender, "%", 253, 10, rangeText, 1.0, 20.0);
        }

        private void btnSetupHeaterDev_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));

            SetupControllerValue(sender, "℃", 254, 10, rangeText, 0.1, 20.0);
        }

        private void btnSetupFreezeProtectionDev_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));

            SetupControllerValue(sender, "℃", 381, 10, rangeText, 0.1, 20.0);
        }

        /// <summary>
        /// CO₂ deviation 385 is whole ppm from 1 to 300.
        /// </summary>
        private void btnSetupCO2Dev_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 1~300ppm", Res2Str("range"));

            SetupControllerValue(sender, "ppm", 385, 1, rangeText, 1, 300);
        }

        /// <summary>
        /// Fan proportions and damper positions 255 to 261 are whole percent, so each uses a scale
        /// of 1 with bounds from 0 to 100.
        /// </summary>
        private void btnSetupSAFanProp_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0~100%", Res2Str("range"));

            SetupControllerValue(sender, "%", 255, 1, rangeText, 0, 100);
        }

        private void btnSetupRAFanProp_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0~100%", Res2Str("range"));

            SetupControllerValue(sender, "%", 256, 1, rangeText, 0, 100);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0~100%", Res2Str("range"));

            SetupControllerValue(sender, "%", 257, 1, rangeText, 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0~100%", Res2Str("range"));

            SetupControllerValue(sender, "%", 258, 1, rangeText, 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0~100%", Res2Str("range"));

            SetupControllerValue(sender, "%", 259, 1, rangeText, 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0~100%", Res2Str("range"));

            SetupControllerValue(sender, "%", 260, 1, rangeText, 0, 100);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0~100%", Res2Str("range"));

            SetupControllerValue(sender, "%", 261, 1, rangeText, 0, 100);
        }

        /// <summary>
        /// Uses the overload that takes a title and the current text instead of sender. The
        /// trailing arguments make raw 0 the single matched value, labelled unused as UpdateUI
        /// shows it, and say whether register 263, at recent_data[63], holds it now.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 263, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        /// <summary>
        /// Stop delay 264 follows the same pattern and checks recent_data[64] for the unused value.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 264, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 265, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 266, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 267, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        /// <summary>
        /// From here the handlers compute the recent_data index as addr - 200, the mapping the
        /// earlier handlers write as literals. For example, 268 reads recent_data[68].
        /// </summary>
        private void btnSetupDehumiHeaterDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 268;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 269;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupSwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 270;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Pump-down 271 allows up to 600 seconds, wider than the 250-second limit of the other
        /// delays.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 271;
            string rangeText = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Register 272 is in tenths, so it uses a scale of 10. Its matched value 0 is the off code
        /// that UpdateUI shows as unused.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 272;
            string rangeText = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "℃", addr, 10, rangeText, 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// List edits pass the current raw value and a code-to-text table. The codes must match the
        /// ones UpdateUI decodes for register 273.
        /// </summary>
        private void btnSetupHumiInCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 273;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        /// <summary>
        /// The four stage codes 0 to 3 match the table UpdateUI uses for registers 274 to 278. The
        /// same table is built in each of the five stage handlers.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 274;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("step1"));
            TextValues.Add(2, Res2Str("step2"));
            TextValues.Add(3, Res2Str("proportion"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 275;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("step1"));
            TextValues.Add(2, Res2Str("step2"));
            TextValues.Add(3, Res2Str("proportion"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 276;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("step1"));
            TextValues.Add(2, Res2Str("step2"));
            TextValues.Add(3, Res2Str("proportion"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        private void btnSetupDehumiStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 277;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("step1"));
            TextValues.Add(2, Res2Str("step2"));
            TextValues.Add(3, Res2Str("proportion"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        private void btnSetupDehumiHeaterStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 278;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("step1"));
            TextValues.Add(2, Res2Str("step2"));
            TextValues.Add(3, Res2Str("proportion"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        /// <summary>
        /// Alternation registers 382 and 383 offer codes 0 and 1, the same two that UpdateUI
        /// decodes.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 382;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("sequencial_switching"));
            TextValues.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 383;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("sequencial_switching"));
            TextValues.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        /// <summary>
        /// Defrost operation 279 offers code 0 for unused and code 1 for used.
        /// </summary>
        private void btnDefrostSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 279;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        /// <summary>
        /// Defrost duration 281 is whole minutes from 1 to 200. UpdateUI also passes this value as
        /// every slot's length to the open schedule chart.
        /// </summary>
        private void btnDefrostSetupTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 1~200{1}", Res2Str("range"), Res2Str("minute"));

            SetupControllerValue(sender, Res2Str("minute"), 281, 1, rangeText, 1, 200);
        }

        /// <summary>
        /// Refuses while the controller is running. Otherwise it opens the schedule chart modally.
        /// The field is set before ShowDialog so UpdateUI can feed the chart while it is open, and
        /// it is cleared once the dialog closes so that feeding stops.
        /// </summary>
        private void btnDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }

            defrostScheduleWnd = new ScheduleChartWnd();
            // Ten slots with per-slot used flags, matching the ten hour and minute register pairs
            // and the ten low bits of mask register 280.
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.IsShowScheduleUsed = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Chart edits come back through ChangeDefrostTime. The handler is attached to a new
            // window each time the dialog opens, so subscriptions do not accumulate.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the chart's 8-byte message. Bytes 0 and 1 are the converter id, read by
        /// BitConverter in the machine's byte order. Then one byte each follows for controller id,
        /// eqpNo, slot number, hour, minute and the used flag. A buffer shorter than 8 bytes throws
        /// here.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;

            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;
            byte used = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];
            used = buffer[7];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute, used);
        }

        /// <summary>
        /// 디프로스트 시간 설정
        /// </summary>
        /// <param name="converter_id">컨버터ID</param>
        /// <param name="controller_id">컨트롤러ID</param>
        /// <param name="eqpNo">LineNumber/Group번호</param>
        /// <param name="count">디프로스트 번호 (1~10)</param>
        /// <param name="hour">시간</param>
        /// <param name="minute">분</param>
        /// <param name="used">사용여부</param>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute, byte used)
        {
            // Writes the slot's hour and minute, then updates that slot's bit in the enable mask.
            // A null controller does nothing. Exceptions are logged and swallowed, so a failed
            // write shows no message here.
            try
            {
                if (controller != null)
                {
                    UInt16 time_addr = 0;
                    UInt16 minute_addr = 0;
                    // Slot n maps to hour register 281 + n and minute register 291 + n. For
                    // example, slot 4 writes 285 and 295, the same pairs UpdateUI reads into the
                    // chart.
                    switch (count)
                    {
                        case 1: time_addr = 282; minute_addr = 292; break;
                        case 2: time_addr = 283; minute_addr = 293; break;
                        case 3: time_addr = 284; minute_addr = 294; break;
                        case 4: time_addr = 285; minute_addr = 295; break;
                        case 5: time_addr = 286; minute_addr = 296; break;
                        case 6: time_addr = 287; minute_addr = 297; break;
                        case 7: time_addr = 288; minute_addr = 298; break;
                        case 8: time_addr = 289; minute_addr = 299; break;
                        case 9: time_addr = 290; minute_addr = 300; break;
                        case 10: time_addr = 291; minute_addr = 301; break;
                    }

                    string message;
                    message = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    // The hour is written first without a message. The minute write carries the
                    // confirmation text built above.
                    SetValueForController(time_addr, (double)hour);
                    SetValueForController(minute_addr, (double)minute, message);

                    // Starts from the last known mask in register 280, at recent_data[80], and
                    // changes only this slot's bit. With count 3 the mask is 0x0004: used = 0
                    // turns 0x0007 into 0x0003, and used = 1 leaves 0x0007 as it is. 0xFFFF - mask
                    // equals the 16-bit complement of the mask.
                    UInt16 nUsed = (UInt16)controller.recent_data[80];
                    UInt16 mask = (UInt16)(1 << count - 1);
                    if (used > 0)
                        nUsed |= mask;
                    else
                        nUsed &= (UInt16)(0xFFFF - mask);

                    SetValueForController(280, (double)nUsed);
                }
            }
            catch (Exception e)
            {
                Logging.PrintLog("DV_Rack110UC110RV21::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Alarm delays 331 to 345 use the same edit as the operation delays: 1 to 250 seconds,
        /// with raw 0 as the unused choice.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 331;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 332;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupCoolingComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 333;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupCoolingComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupHeatingComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 335;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupHeatingComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 336;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupWaterLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 337;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 338;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupHumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 339;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupFreezeHeaterAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 340;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupWaterLevel1Alarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 341;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupWaterLevel2Alarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 342;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupCO2FanAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 345;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Halon 343 and remote 344 follow the same pattern; the order of the handlers in the class
        /// has no effect.
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 343;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 344;
            string rangeText = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), addr, 1, rangeText, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// High temperature alarm 313 uses raw -451 as its off value, the same sentinel UpdateUI
        /// tests. The check on recent_data[113] compares the raw, unscaled word.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -45.0~80.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "℃", 313, 10, rangeText, -45.0, 80.0, true, -451.0, Res2Str("unused"), controller.recent_data[113] == -451);
        }

        /// <summary>
        /// Low temperature alarm 312 uses the same -451 off value, checked on recent_data[112].
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -45.0~80.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "℃", 312, 10, rangeText, -45.0, 90.0, true, -451.0, Res2Str("unused"), controller.recent_data[112] == -451);
        }

        /// <summary>
        /// The humidity alarms 315 and 314 use raw -1 as their off value, so a threshold of 0.0%
        /// can still be set.
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "%", 315, 10, rangeText, 0.0, 100.0, true, -1.0, Res2Str("unused"), controller.recent_data[115] == -1);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "%", 314, 10, rangeText, 0.0, 100.0, true, -1.0, Res2Str("unused"), controller.recent_data[114] == -1);
        }

        /// <summary>
        /// Record limits 325 to 328 go through ParameterSetupControllerValue rather than
        /// SetupControllerValue. Their scale of 10 matches the tenths shown for these registers.
        /// </summary>
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            string rangeText = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", addr, 10, rangeText, -50.0, 100.0);
        }

        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 326;
            string rangeText = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", addr, 10, rangeText, -50.0, 100.0);
        }

        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 327;
            string rangeText = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", addr, 10, rangeText, 0.0, 100.0);
        }

        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 328;
            string rangeText = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", addr, 10, rangeText, 0.0, 100.0);
        }

        /// <summary>
        /// Output assignment for AO1 at register 316. The 16 codes must stay in step with the
        /// decode table in UpdateUI, which prints the same text as the AO1 title.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 316;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("cooling"));
            TextValues.Add(2, Res2Str("heating"));
            TextValues.Add(3, Res2Str("humidify"));
            TextValues.Add(4, Res2Str("dehumi"));
            TextValues.Add(5, Res2Str("heater"));
            TextValues.Add(6, Res2Str("temper_record"));
            TextValues.Add(7, Res2Str("humi_record"));
            TextValues.Add(8, Res2Str("sa_fan"));
            TextValues.Add(9, Res2Str("ra_fan"));
            TextValues.Add(10, Res2Str("oa_damper"));
            TextValues.Add(11, Res2Str("ea_damper"));
            TextValues.Add(12, Res2Str("ra_damper"));
            TextValues.Add(13, Res2Str("sa_damper"));
            TextValues.Add(14, Res2Str("mix_damper"));
            TextValues.Add(15, Res2Str("co2_return_fan"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        /// <summary>
        /// AO2 at register 317 uses the identical table.
        /// </summary>
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 317;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("cooling"));
            TextValues.Add(2, Res2Str("heating"));
            TextValues.Add(3, Res2Str("humidify"));
            TextValues.Add(4, Res2Str("dehumi"));
            TextValues.Add(5, Res2Str("heater"));
            TextValues.Add(6, Res2Str("temper_record"));
            TextValues.Add(7, Res2Str("humi_record"));
            TextValues.Add(8, Res2Str("sa_fan"));
            TextValues.Add(9, Res2Str("ra_fan"));
            TextValues.Add(10, Res2Str("oa_damper"));
            TextValues.Add(11, Res2Str("ea_damper"));
            TextValues.Add(12, Res2Str("ra_damper"));
            TextValues.Add(13, Res2Str("sa_damper"));
            TextValues.Add(14, Res2Str("mix_damper"));
            TextValues.Add(15, Res2Str("co2_return_fan"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        /// <summary>
        /// AO3 at register 318 uses the identical table.
        /// </summary>
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("cooling"));
            TextValues.Add(2, Res2Str("heating"));
            TextValues.Add(3, Res2Str("humidify"));
            TextValues.Add(4, Res2Str("dehumi"));
            TextValues.Add(5, Res2Str("heater"));
            TextValues.Add(6, Res2Str("temper_record"));
            TextValues.Add(7, Res2Str("humi_record"));
            TextValues.Add(8, Res2Str("sa_fan"));
            TextValues.Add(9, Res2Str("ra_fan"));
            TextValues.Add(10, Res2Str("oa_damper"));
            TextValues.Add(11, Res2Str("ea_damper"));
            TextValues.Add(12, Res2Str("ra_damper"));
            TextValues.Add(13, Res2Str("sa_damper"));
            TextValues.Add(14, Res2Str("mix_damper"));
            TextValues.Add(15, Res2Str("co2_return_fan"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        /// <summary>
        /// AO4 at register 319 uses the identical table.
        /// </summary>
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 319;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("cooling"));
            TextValues.Add(2, Res2Str("heating"));
            TextValues.Add(3, Res2Str("humidify"));
            TextValues.Add(4, Res2Str("dehumi"));
            TextValues.Add(5, Res2Str("heater"));
            TextValues.Add(6, Res2Str("temper_record"));
            TextValues.Add(7, Res2Str("humi_record"));
            TextValues.Add(8, Res2Str("sa_fan"));
            TextValues.Add(9, Res2Str("ra_fan"));
            TextValues.Add(10, Res2Str("oa_damper"));
            TextValues.Add(11, Res2Str("ea_damper"));
            TextValues.Add(12, Res2Str("ra_damper"));
            TextValues.Add(13, Res2Str("sa_damper"));
            TextValues.Add(14, Res2Str("mix_damper"));
            TextValues.Add(15, Res2Str("co2_return_fan"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        /// <summary>
        /// Output corrections 320 to 323 are whole percent from -20 to 20, with a scale of 1.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -20~20%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", 320, 1, rangeText, -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -20~20%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", 321, 1, rangeText, -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -20~20%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", 322, 1, rangeText, -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -20~20%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", 323, 1, rangeText, -20, 20);
        }

        /// <summary>
        /// All four direction buttons share register 324 and differ only in the bit: 1, 2, 4 and 8
        /// for AO1 to AO4, the same bits UpdateUI reads.
        /// </summary>
        private void btnSetupAO1Direction_Click(object sender, RoutedEventArgs e)
        {
            ChangeAODirection(Res2Str("ao1_direction"), 324, 1);
        }

        private void btnSetupAO2Direction_Click(object sender, RoutedEventArgs e)
        {
            ChangeAODirection(Res2Str("ao2_direction"), 324, 2);
        }

        private void btnSetupAO3Direction_Click(object sender, RoutedEventArgs e)
        {
            ChangeAODirection(Res2Str("ao3_direction"), 324, 4);
        }

        private void btnSetupAO4Direction_Click(object sender, RoutedEventArgs e)
        {
            ChangeAODirection(Res2Str("ao4_direction"), 324, 8);
        }

        /// <summary>
        /// Toggles one bit of register 324 after a yes/no prompt. It refuses while the controller
        /// is running. It starts from the last known register value so the other three bits are
        /// written back unchanged, and shows the manager's error text if the write reports failure.
        /// </summary>
        private void ChangeAODirection(string name, ushort address, ushort mask)
        {
            if (controller.IsRunning)
            {
                System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }

            // Register 324 is read from recent_data[124], the register number minus 200.
            UInt16 chg_value = (UInt16)controller.recent_data[address - 200];
            bool bDirect = ((chg_value & mask) > 0);

            MessageBoxResult mbResult;
            // The prompt and the confirmation text are both chosen from the bit's state before the
            // change.
            if (bDirect)
                mbResult = MessageBox.Show(name + Res2Str("would_you_like_to_change_the_forward_direction"), Res2Str("direction"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                mbResult = MessageBox.Show(name + Res2Str("would_you_like_to_change_the_reverse_direction"), Res2Str("direction"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (mbResult == MessageBoxResult.No)
                return;

            // A set bit is cleared and a clear bit is set. With mask 4, 0x0D becomes 0x09 and 0x09
            // becomes 0x0D.
            if (bDirect)
                chg_value &= (UInt16)(0xFFFF - mask);
            else
                chg_value |= mask;

            if (SetValueForController(address, chg_value, string.Format(Res2Str("changed_message"), name, (bDirect ? Res2Str("direct") : Res2Str("reverse")))) == false)
                System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
        }

        /// <summary>
        /// Temperature and humidity calibrations 310 and 311 are tenths from -20.0 to 20.0, with a
        /// scale of 10.
        /// </summary>
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", 310, 10, rangeText, -20.0, 20.0);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -20.0~20.0%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "%", 311, 10, rangeText, -20.0, 20.0);
        }

        /// <summary>
        /// CO₂ calibration 392 is whole ppm from -200 to 200.
        /// </summary>
        private void btnSetupCO2Cal_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -200~200ppm", Res2Str("range"));

            ParameterSetupControllerValue(sender, "ppm", 392, 1, rangeText, -200, 200);
        }

        /// <summary>
        /// Sensor enables 302 to 305 offer code 0 for unused and code 1 for used. UpdateUI also
        /// uses these codes to show or hide the live reading rows.
        /// </summary>
        private void btnSetupNH3Sensor_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 303;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        private void btnSetupVOCSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        private void btnSetupIlluminationSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 305;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        private void btnSetupFreezeProtectionSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 302;

            ListValueItems TextValues = new ListValueItems();
            TextValues.Add(0, Res2Str("unused"));
            TextValues.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, TextValues);
        }

        /// <summary>
        /// NH3, VOC and illumination calibrations 307 to 309 are whole units; illumination has the
        /// wider -4000 to 4000 lux range.
        /// </summary>
        private void btnSetupNH3Cal_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -20~20ppm", Res2Str("range"));

            ParameterSetupControllerValue(sender, "ppm", 307, 1, rangeText, -20, 20);
        }

        private void btnSetupVOCCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -20~20%LEL", Res2Str("range"));

            ParameterSetupControllerValue(sender, "%LEL", 308, 1, rangeText, -20, 20);
        }

        private void btnSetupIlluminationCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -4000~4000lux", Res2Str("range"));

            ParameterSetupControllerValue(sender, "lux", 309, 1, rangeText, -4000, 4000);
        }

        /// <summary>
        /// Freeze-protection calibration 306 is in tenths of a degree.
        /// </summary>
        private void btnSetupFreezeProtectionCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeText = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", 306, 10, rangeText, -20.0, 20.0);
        }

        /// <summary>
        /// The NH3 upper limit's minimum is the current lower limit from register 389, at
        /// recent_data[189], which keeps the range offered at or above it. For example, a lower
        /// limit of 30 gives a range of 30~100ppm.
        /// </summary>
        private void btnSetupNH3Upper_Click(object sender, RoutedEventArgs e)
        {
            double temper = controller.recent_data[189];
            string rangeText = string.Format("{0} : {1}~100ppm", Res2Str("range"), temper);

            ParameterSetupControllerValue(sender, "ppm", 386, 1, rangeText, temper, 100);
        }

        /// <summary>
        /// The NH3 lower limit's maximum is the current upper limit from register 386, at
        /// recent_data[186]. An upper limit of 80 gives a range of 0~80ppm.
        /// </summary>
        private void btnSetupNH3Lower_Click(object sender, RoutedEventArgs e)
        {
            double temper = controller.recent_data[186];
            string rangeText = string.Format("{0} : 0~{1}ppm", Res2Str("range"), temper);

            ParameterSetupControllerValue(sender, "ppm", 389, 1, rangeText, 0, temper);
        }

        /// <summary>
        /// The VOC upper limit 387 starts at the current lower limit from register 390.
        /// </summary>
        private void btnSetupVOCUpper_Click(object sender, RoutedEventArgs e)
        {
            double temper = controller.recent_data[190];
            string rangeText = string.Format("{0} : {1}~100%LEL", Res2Str("range"), temper);

            ParameterSetupControllerValue(sender, "%LEL", 387, 1, rangeText, temper, 100);
        }

        /// <summary>
        /// The VOC lower limit 390 is capped by the current upper limit from register 387.
        /// </summary>
        private void btnSetupVOCLower_Click(object sender, RoutedEventArgs e)
        {
            double temper = controller.recent_data[187];
            string rangeText = string.Format("{0} : 0~{1}%LEL", Res2Str("range"), temper);

            ParameterSetupControllerValue(sender, "%LEL", 390, 1, rangeText, 0, temper);
        }

        /// <summary>
        /// The illumination upper limit 388 starts at the current lower limit from register 391 and
        /// is capped at 20000 lux.
        /// </summary>
        private void btnSetupIlluminationUpper_Click(object sender, RoutedEventArgs e)
        {
            double temper = controller.recent_data[191];
            string rangeText = string.Format("{0} : {1}~20000lux", Res2Str("range"), temper);

            ParameterSetupControllerValue(sender, "lux", 388, 1, rangeText, temper, 20000);
        }

        /// <summary>
        /// The illumination lower limit 391 is capped by the current upper limit from register 388.
        /// </summary>
        private void btnSetupIlluminationLower_Click(object sender, RoutedEventArgs e)
        {
            double temper = controller.recent_data[188];
            string rangeText = string.Format("{0} : 0~{1}lux", Res2Str("range"), temper);

            ParameterSetupControllerValue(sender, "lux", 391, 1, rangeText, 0, temper);
        }

        /// <summary>
        /// Loads the weekly schedule into the dialog and writes it back on OK. Register 361 is the
        /// use flag, and 362 is a day mask with 0x01 for Sunday up to 0x40 for Saturday. Each day
        /// has start and end registers holding combo indexes, Sunday at 363 and 364 up to Saturday
        /// at 375 and 376.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();
            // recent_data[161] is register 361. Any non-zero value ticks the use box.
            if (controller.recent_data[161] > 0)
                wnd.chkUseSchedule.IsChecked = true;
            if ((controller.recent_data[162] & 0x01) > 0)
                wnd.chkSundayUse.IsChecked = true;
            // Times are stored as combo box indexes, so the same index is written back on save.
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[163];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[164];

            if ((controller.recent_data[162] & 0x02) > 0)
                wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[165];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[166];

            if ((controller.recent_data[162] & 0x04) > 0)
                wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[167];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[168];

            if ((controller.recent_data[162] & 0x08) > 0)
                wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[169];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[170];

            if ((controller.recent_data[162] & 0x10) > 0)
                wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[171];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[172];

            if ((controller.recent_data[162] & 0x20) > 0)
                wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[173];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[174];

            if ((controller.recent_data[162] & 0x40) > 0)
                wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[175];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[176];

            if (wnd.ShowDialog().Value == true)
            {
                // Index 45 holds register 245, the state word. Bit 0 is read here as the running
                // flag, and a running controller blocks the write.
                int nStatus = controller.recent_data[45];
                bool isRunning = ((nStatus & 0x01) > 0);

                if (isRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                UInt16 value = 0;
                // The use flag is written first, then each day's start and end, and the day mask
                // 362 last.
                SetValueForController(361, (wnd.chkUseSchedule.IsChecked.Value ? 1 : 0));

                value = (UInt16)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(363, value);
                value = (UInt16)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(364, value);

                value = (UInt16)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(365, value);
                value = (UInt16)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(366, value);

                value = (UInt16)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(367, value);
                value = (UInt16)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(368, value);

                value = (UInt16)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(369, value);
                value = (UInt16)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(370, value);

                value = (UInt16)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(371, value);
                value = (UInt16)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(372, value);

                value = (UInt16)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(373, value);
                value = (UInt16)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(374, value);

                value = (UInt16)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(375, value);
                value = (UInt16)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(376, value);

                // Rebuilds the mask from the day boxes. With Sunday and Wednesday ticked the mask
                // is 0x01 | 0x08 = 0x09.
                value = 0;
                value |= (UInt16)(wnd.chkSundayUse.IsChecked.Value ? 0x01 : 0);
                value |= (UInt16)(wnd.chkMondayUse.IsChecked.Value ? 0x02 : 0);
                value |= (UInt16)(wnd.chkTuesdayUse.IsChecked.Value ? 0x04 : 0);
                value |= (UInt16)(wnd.chkWednsdayUse.IsChecked.Value ? 0x08 : 0);
                value |= (UInt16)(wnd.chkThursdayUse.IsChecked.Value ? 0x10 : 0);
                value |= (UInt16)(wnd.chkFridayUse.IsChecked.Value ? 0x20 : 0);
                value |= (UInt16)(wnd.chkSaturdayUse.IsChecked.Value ? 0x40 : 0);

                SetValueForController(362, value);
            }
        }

        /// <summary>
        /// Returns the view to a blank, all-off state. It sets the state borders off, draws the
        /// buttons for a zero state, clears the stop flags and hides their labels, empties the
        /// setup and live texts, and gives every LED a zero byte.
        /// </summary>
        public override void InitializeUI()
        {
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            SetHVACState(bdRun, false);
            SetHVACState(bdScheduleStop, false);
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            // Clearing the flags stops the next tick from showing the labels. ShowControl hides
            // them at once instead of waiting for that tick.
            bHaronStop = false;
            bRemoteStop = false;

            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            UpdateTextBlock(txtCO2FanAccumTime, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtDefrostSetupOperation, "");
            UpdateTextBlock(txtDefrostSetupTime, "");
            UpdateTextBlock(txtDehumiHeater1AccumTime, "");
            UpdateTextBlock(txtDehumiHeater2AccumTime, "");
            UpdateTextBlock(txtDehumiHeaterStep, "");
            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtFreezeHeaterAccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtOutageRecovery, "");
            UpdateTextBlock(txtRAFanAccumTime, "");
            UpdateTextBlock(txtSAFanAccumTime, "");
            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO1Direction, "");
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Correction, "");
            UpdateTextBlock(txtSetupAO2Direction, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO3Correction, "");
            UpdateTextBlock(txtSetupAO3Direction, "");
            UpdateTextBlock(txtSetupAO3Output, "");
            UpdateTextBlock(txtSetupAO4Correction, "");
            UpdateTextBlock(txtSetupAO4Direction, "");
            UpdateTextBlock(txtSetupAO4Output, "");
            UpdateTextBlock(txtSetupCO2, "");
            UpdateTextBlock(txtSetupCO2Cal, "");
            UpdateTextBlock(txtSetupCO2Dev, "");
            UpdateTextBlock(txtSetupCO2FanAlarm, "");
            UpdateTextBlock(txtSetupCoolingAlternation, "");
            UpdateTextBlock(txtSetupCoolingComp1Alarm, "");
            UpdateTextBlock(txtSetupCoolingComp2Alarm, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingDev, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDamperDelay, "");
            UpdateTextBlock(txtSetupDehumiDev, "");
            UpdateTextBlock(txtSetupDeHumidStopTemp, "");
            UpdateTextBlock(txtSetupDehumiHeaterDelay, "");
            UpdateTextBlock(txtSetupDehumiHeaterStep, "");
            UpdateTextBlock(txtSetupDehumiStep, "");
            UpdateTextBlock(txtSetupDPAlarm, "");
            UpdateTextBlock(txtSetupEADamper, "");
            UpdateTextBlock(txtSetupFreezeHeaterAlarm, "");
            UpdateTextBlock(txtSetupFreezeProtection, "");
            UpdateTextBlock(txtSetupFreezeProtectionCal, "");
            UpdateTextBlock(txtSetupFreezeProtectionDev, "");
            UpdateTextBlock(txtSetupFreezeProtectionSensor, "");
            UpdateTextBlock(txtSetupHalonAlarm, "");
            UpdateTextBlock(txtSetupHeaterDev, "");
            UpdateTextBlock(txtSetupHeatingAlternation, "");
            UpdateTextBlock(txtSetupHeatingComp1Alarm, "");
            UpdateTextBlock(txtSetupHeatingComp2Alarm, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingDev, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHighHumidAlarm, "");
            UpdateTextBlock(txtSetupHighTempAlarm, "");
            UpdateTextBlock(txtSetupHumiAlarm, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumidDelay, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupHumiInCooling, "");
            UpdateTextBlock(txtSetupIlluminationCal, "");
            UpdateTextBlock(txtSetupIlluminationLower, "");
            UpdateTextBlock(txtSetupIlluminationSensor, "");
            UpdateTextBlock(txtSetupIlluminationUpper, "");
            UpdateTextBlock(txtSetuplowHumidAlarm, "");
            UpdateTextBlock(txtSetupLowTempAlarm, "");
            UpdateTextBlock(txtSetupMixDamper, "");
            UpdateTextBlock(txtSetupNH3Cal, "");
            UpdateTextBlock(txtSetupNH3Lower, "");
            UpdateTextBlock(txtSetupNH3Sensor, "");
            UpdateTextBlock(txtSetupNH3Upper, "");
            UpdateTextBlock(txtSetupOADamper, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupRADamper, "");
            UpdateTextBlock(txtSetupRAFanProp, "");
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, "");
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, "");
            UpdateTextBlock(txtSetupRecordTempLowerLimit, "");
            UpdateTextBlock(txtSetupRecordTempUpperLimit, "");
            UpdateTextBlock(txtSetupRemoteAlarm, "");
            UpdateTextBlock(txtSetupRFAlarm, "");
            UpdateTextBlock(txtSetupSADamper, "");
            UpdateTextBlock(txtSetupSAFanProp, "");
            UpdateTextBlock(txtSetupSFAlarm, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupSwitchingDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupVOCCal, "");
            UpdateTextBlock(txtSetupVOCLower, "");
            UpdateTextBlock(txtSetupVOCSensor, "");
            UpdateTextBlock(txtSetupVOCUpper, "");
            UpdateTextBlock(txtSetupWaterLeakAlarm, "");
            UpdateTextBlock(txtSetupWaterLevel1Alarm, "");
            UpdateTextBlock(txtSetupWaterLevel2Alarm, "");

            // A zero byte fails every mask test, so each output LED gets its off state whatever
            // mask is passed.
            SetLEDForSystem(0, 1, imgOutputCO2Fan);
            SetLEDForSystem(0, 1, imgOutputComp1);
            SetLEDForSystem(0, 2, imgOutputComp2);
            SetLEDForSystem(0, 1, imgOutputCSV1);
            SetLEDForSystem(0, 2, imgOutputCSV2);
            SetLEDForSystem(0, 2, imgOutputDHHeater1);
            SetLEDForSystem(0, 1, imgOutputDHHeater2);
            SetLEDForSystem(0, 2, imgOutputFreezeProtectionHeater);
            SetLEDForSystem(0, 2, imgOutputHeater1);
            SetLEDForSystem(0, 1, imgOutputHeater2);
            SetLEDForSystem(0, 2, imgOutputHSV1);
            SetLEDForSystem(0, 2, imgOutputHSV2);
            SetLEDForSystem(0, 1, imgOutputHumi1);
            SetLEDForSystem(0, 2, imgOutputHumi2);
            SetLEDForSystem(0, 2, imgOutputReturnFan);
            SetLEDForSystem(0, 1, imgOutputSupplyFan);
            SetLEDForSystem(0, 2, imgOutputWaterSupply);

            // The same zero-byte rule puts every warning LED in its off state.
            SetLEDForWarning(0, 1, imgWarnCO2);
            SetLEDForWarning(0, 2, imgWarnCO2RAFan);
            SetLEDForWarning(0, 16, imgWarnCoolingComp1);
            SetLEDForWarning(0, 32, imgWarnCoolingComp2);
            SetLEDForWarning(0, 64, imgWarnDP);
            SetLEDForWarning(0, 1, imgWarnFreezeProtection);
            SetLEDForWarning(0, 2, imgWarnFreezeProtectionHeater);
            SetLEDForWarning(0, 16, imgWarnHeatingComp1);
            SetLEDForWarning(0, 32, imgWarnHeatingComp2);
            SetLEDForWarning(0, 64, imgWarnHighHumi);
            SetLEDForWarning(0, 1, imgWarnHighTemper);
            SetLEDForWarning(0, 2, imgWarnHumi);
            SetLEDForWarning(0, 16, imgWarnHumidifier);
            SetLEDForWarning(0, 32, imgWarnIlluminationSensor);
            SetLEDForWarning(0, 64, imgWarnLowHumi);
            SetLEDForWarning(0, 1, imgWarnLowTemper);
            SetLEDForWarning(0, 2, imgWarnNH3Sensor);
            SetLEDForWarning(0, 16, imgWarnRAFan);
            SetLEDForWarning(0, 32, imgWarnSAFan);
            SetLEDForWarning(0, 64, imgWarnTemper);
            SetLEDForWarning(0, 1, imgWarnVOCSensor);
            SetLEDForWarning(0, 2, imgWarnWaterLeak);
            SetLEDForWarning(0, 16, imgWarnWaterLevel);
            SetLEDForWarning(0, 32, imgWarnWaterShortage);

            // The live AO levels and titles, the current stage texts and the contact-type texts
            // are emptied last.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAO1Title, "");
            UpdateTextBlock(txtAO2Title, "");
            UpdateTextBlock(txtAO3Title, "");
            UpdateTextBlock(txtAO4Title, "");
            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");
            UpdateTextBlock(txtDehumiHeaterStep, "");
            UpdateTextBlock(txtCPCO2ReturnFan, "");
            UpdateTextBlock(txtCPCoolingComp1, "");
            UpdateTextBlock(txtCPCoolingComp2, "");
            UpdateTextBlock(txtCPDP, "");
            UpdateTextBlock(txtCPFreezeHeater, "");
            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPHeatingComp1, "");
            UpdateTextBlock(txtCPHeatingComp2, "");
            UpdateTextBlock(txtCPHumi, "");
            UpdateTextBlock(txtCPRemoteStop, "");
            UpdateTextBlock(txtCPRF, "");
            UpdateTextBlock(txtCPSF, "");
            UpdateTextBlock(txtCPWaterLeak, "");
            UpdateTextBlock(txtCPWaterLevel1, "");
            UpdateTextBlock(txtCPWaterLevel2, "");
        }
    }
}
