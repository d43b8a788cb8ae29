/*
 * Decodes a controller's register snapshot into a WPF detail view and sends single register
 * changes back when the operator edits settings. UpdateUI reads fixed register numbers from the
 * byte array and fills text blocks, LED images, the power button and the fan animation, then
 * queues one point on each of four chart series. Init must run after InitializeComponent and
 * before any UpdateUI call, because it creates the four series collections, binds them to the
 * plotter and loads the fan storyboard. Click handlers read current values from
 * controller.recent_data, pairing recent_data[n] with register n + 200, and pass ranges and scales
 * to base-class setup helpers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using System.Windows.Media.Animation;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ET_CYVITIX_V101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ET_CYVITIX_V101 : BaseDetailView
    {
        /// <summary>
        /// First of four parallel chart series. UpdateRealtimeGraphCall appends one item to each
        /// collection per update, all with the same Date, and removes their heads together, so
        /// index i refers to the same sample in every series. Series 1 to 4 hold current
        /// temperature, current humidity and the two discharge temperatures, in the order UpdateUI
        /// passes them.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        /// <summary>
        /// Line colours in the same order as rtgraph_col1..4. Init reads entries 0 to 3 when it
        /// adds the line graphs, so the array needs four entries.
        /// </summary>
        private System.Windows.Media.Color[] rt_colors;
        /// <summary>
        /// Last fan bit seen by UpdateUI (bit 0x01 of register 207). The storyboard is started or
        /// stopped only when an incoming bit differs from this cached value, so repeated packets
        /// with the fan on do not restart the animation. InitializeUI sets it back to false.
        /// </summary>
        bool bRunFan = false;
        /// <summary>
        /// Fan animation taken from the control's resources by Init. It stays null until Init has
        /// run.
        /// </summary>
        Storyboard sbRunFan = null;
        /// <summary>
        /// Leaves controller unset and the controller name text untouched. imgPower_MouseUp shows
        /// an error message when controller is null.
        /// </summary>
        public DV_ET_CYVITIX_V101()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// InitializeComponent has to come first so that txtDetailController, realtimePlotter and
        /// the resource dictionary exist before they are used. controller is assigned here, before
        /// Init.
        /// </summary>
        public DV_ET_CYVITIX_V101(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Builds the chart and fan animation state that UpdateUI and InitializeUI depend on. Both
        /// constructors call it once, after InitializeComponent. Calling it again would add four
        /// more line graphs to the plotter.
        /// </summary>
        private void Init()
        {
            // Colour components are plain 0-255 bytes. Index 0 goes with the temperature series
            // and index 3 with the second discharge series.
            rt_colors = new System.Windows.Media.Color[4];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);

            // The collections are created before AddLineGraph because each data source wraps the
            // instance it is given. Assigning a new collection to one of these fields later would
            // leave the plotter bound to the old instance.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // Each call binds one collection with line width 2 and a legend label looked up by
            // resource key. The order here fixes which value UpdateRealtimeGraph feeds to which
            // coloured line.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("control_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("control_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("discharge1"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("discharge2"));

            // Moves the plotter's legend to the right-hand side of the chart area.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // The cast throws if the "sbRunFan" resource exists but is not a Storyboard. If the
            // key is absent the indexer yields null, and the first UpdateStoryBoard call would
            // then fail at sb.CheckAccess.
            sbRunFan = (Storyboard)this.Resources["sbRunFan"];
        }

        /// <summary>
        /// Lets callers on any thread start or stop a storyboard. CheckAccess is true only on the
        /// thread that owns the storyboard's dispatcher, and then the change is made at once.
        /// Otherwise BeginInvoke queues UpdateSotryBoardCall with the same two arguments and
        /// returns without waiting.
        /// </summary>
        private void UpdateStoryBoard(Storyboard sb, bool b)
        {
            if (sb.CheckAccess()) UpdateSotryBoardCall(sb, b);
            else sb.Dispatcher.BeginInvoke(new Action<Storyboard, bool>(UpdateSotryBoardCall), sb, b);
        }
        /// <summary>
        /// b true calls Begin, which starts the animation from its beginning. b false calls Stop.
        /// UpdateUI calls this only on a change of the fan bit, so Begin does not restart a running
        /// animation on every packet.
        /// </summary>
        private void UpdateSotryBoardCall(Storyboard sb, bool b)
        {
            if (b) sb.Begin();
            else sb.Stop();
        }

        /// <summary>
        /// Wraps one series collection in a data source for the plotter. The source holds the
        /// collection itself, so the items UpdateRealtimeGraphCall adds and removes are the ones
        /// the line graph reads.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> res = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The X mapping converts each item's DateTime through dateAxis so points line up with
            // the date axis. The Y mapping plots Rate unchanged.
            res.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            res.SetYMapping(ci => ci.Rate);
            return res;
        }

        /// <summary>
        /// Refreshes the whole view from one register snapshot. Every value is read by register
        /// number through Util.CalAddress, and the order of the sections matters in only two
        /// places: the AO "-" override and the graph update at the end. A null or empty array
        /// returns before any control changes. Other lengths are not checked here, so the array
        /// must reach the highest register read, 361.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            byte[] conv = new byte[2];
            short sval;
            ushort uval;
            string setupValue;
            int index = 0;
            string text = string.Empty;
            //date
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            // The timestamp comes from six registers in the order 205, 204, 203 (shown with a "20"
            // prefix on the first and slashes between) and then 200, 201, 202 (shown with colons).
            // D2 pads single digits, so a register value of 7 appears as "07".
            text = string.Format("20{0:D2}/", uval);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            text += string.Format("{0:D2}/", uval);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            text += string.Format("{0:D2} ", uval);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 200);
            text += string.Format("{0:D2}:", uval);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            text += string.Format("{0:D2}:", uval);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            text += string.Format("{0:D2}", uval);
            UpdateTextBlock(txtDate, text);

            // mGetConverterAddressPos gives the position of register 207 in data, and + 1 selects
            // the next byte of that register. That byte carries the eight output bits tested
            // below.
            index = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            // Each call gets the same byte and a one-bit mask from 0x01 to 0x80. For example, byte
            // 0x05 has the fan mask 0x01 and the compressor mask 0x04 set and no others.
            SetLEDForSystem(data[index], 0x1, imgOutputFan);
            SetLEDForSystem(data[index], 0x2, imgOutputSV);
            SetLEDForSystem(data[index], 0x4, imgOutputComp);
            SetLEDForSystem(data[index], 0x8, imgOutputTemperDamper);
            SetLEDForSystem(data[index], 0x10, imgOutputHumiDamper);
            SetLEDForSystem(data[index], 0x20, imgOutputHumi);
            SetLEDForSystem(data[index], 0x40, imgOutputDehumi);
            SetLEDForSystem(data[index], 0x80, imgOutputInjection1);
            #region Run fan
            // Compares the new fan bit with the cached one. For example, cached false and byte
            // 0x01 starts the storyboard once. Later packets with 0x01 leave it running, and the
            // first packet without bit 0x01 stops it.
            if (bRunFan != ((data[index] & 0x01) > 0))
            {
                bRunFan = (data[index] & 0x01) > 0;
                UpdateStoryBoard(sbRunFan, bRunFan);
            }
            #endregion

            // Register 208 uses the same +1 byte, and only bit 0x01 is tested, for the second
            // injection output.
            index = Util.CalAddress.mGetConverterAddressPos(208) + 1;
            SetLEDForSystem(data[index], 0x1, imgOutputInjection2);

            #region UPDATE PARAM09
            // Signed registers hold tenths, so sval * 0.1 with F1 gives one decimal. For example,
            // 253 shows "25.3℃" and -15 shows "-1.5℃". Reading as Int16 is what lets temperatures
            // below zero display correctly.
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            UpdateTextBlock(txtTemper1, string.Format("{0:F1}℃", sval * 0.1));
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            UpdateTextBlock(txtHumi1, string.Format("{0:F1}%", sval * 0.1));
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            // The four analogue outputs are whole percents shown without scaling. Any of them can
            // be overwritten with "-" further down when its mode register reads 0.
            UpdateTextBlock(txtAO1, string.Format("{0}%", sval));
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            UpdateTextBlock(txtAO2, string.Format("{0}%", sval));
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            UpdateTextBlock(txtAO3, string.Format("{0}%", sval));
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            UpdateTextBlock(txtAO4, string.Format("{0}%", sval));
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            // The discharge temperatures are kept in locals as well as shown, because the last
            // line of UpdateUI sends them to chart series 3 and 4.
            double dValCurDischarge1 = sval * 0.1;
            UpdateTextBlock(txtCurDischarge1, string.Format("{0:F1}℃", dValCurDischarge1));
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            double dValCurDischarge2 = sval * 0.1;
            UpdateTextBlock(txtCurDischarge2, string.Format("{0:F1}℃", dValCurDischarge2));
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            // Registers 226 and 227 are the second sensor's temperature and humidity, scaled by
            // 0.1 like the first pair at 213 and 214.
            UpdateTextBlock(txtTemper2, string.Format("{0:F1}℃", sval * 0.1));
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            UpdateTextBlock(txtHumi2, string.Format("{0:F1}%", sval * 0.1));
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            // The current temperature and humidity are also kept as locals for chart series 1 and
            // 2.
            double dValCurTemper = sval * 0.1;
            UpdateTextBlock(txtCurTemper, string.Format("{0:F1}℃", dValCurTemper));
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            double dValCurHumi = sval * 0.1;
            UpdateTextBlock(txtCurHumi, string.Format("{0:F1}%", dValCurHumi));
            // Damper positions are unsigned whole percents with no scaling.
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            UpdateTextBlock(txtCurTemperDamper, string.Format("{0}%", uval));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            UpdateTextBlock(txtCurHumiDamper, string.Format("{0}%", uval));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            // A zero countdown hides the whole restart panel. Any other value shows it with the
            // seconds unit, so 45 shows "45" followed by the "sec" resource text. While the panel
            // is hidden, txtCompRestartTime keeps its last text.
            if (uval == 0) ShowControl(stkCompRestart, false);
            else
            {
                ShowControl(stkCompRestart, true);
                UpdateTextBlock(txtCompRestartTime, string.Format("{0}{1}", uval, Res2Str("sec")));
            }

            // Bit 0x01 of register 244's second byte drives the power button image. It is the same
            // register and mask that imgPower_MouseUp passes when toggling power.
            index = Util.CalAddress.mGetConverterAddressPos(244) + 1;
            SetImagePowerButton(imgPower, data[index], 0x01);
            index = Util.CalAddress.mGetConverterAddressPos(245) + 1;
            // Register 245's second byte holds eight warning bits, one per mask from 0x01 to 0x80.
            SetLEDForWarning(data[index], 0x01, imgWarnAirblower);
            SetLEDForWarning(data[index], 0x02, imgWarnComp);
            SetLEDForWarning(data[index], 0x04, imgWarnLP);
            SetLEDForWarning(data[index], 0x08, imgWarnHP);
            SetLEDForWarning(data[index], 0x10, imgWarnCompOverheat);
            SetLEDForWarning(data[index], 0x20, imgWarnTemperDamper);
            SetLEDForWarning(data[index], 0x40, imgWarnHumiDamper);
            SetLEDForWarning(data[index], 0x80, imgWarnHumi);
            // Stepping index back one position reaches register 245's other byte, which holds
            // eight more warnings with the same masks. This works only because index still points
            // at 245's second byte from the line above.
            index--;
            SetLEDForWarning(data[index], 0x01, imgWarnDehumi);
            SetLEDForWarning(data[index], 0x02, imgWarnLPUnstable);
            SetLEDForWarning(data[index], 0x04, imgWarnLowTemper);
            SetLEDForWarning(data[index], 0x08, imgWarnHighTemper);
            SetLEDForWarning(data[index], 0x10, imgWarnLowHumi);
            SetLEDForWarning(data[index], 0x20, imgWarnHighHumi);
            SetLEDForWarning(data[index], 0x40, imgWarnSensor1Temper);
            SetLEDForWarning(data[index], 0x80, imgWarnSensor1Humi);
            // Register 246's second byte uses only masks 0x01 to 0x20, for the six sensor and
            // discharge warnings.
            index = Util.CalAddress.mGetConverterAddressPos(246) + 1;
            SetLEDForWarning(data[index], 0x01, imgWarnSensor2Temper);
            SetLEDForWarning(data[index], 0x02, imgWarnSensor2Humi);
            SetLEDForWarning(data[index], 0x04, imgWarnDischarge1);
            SetLEDForWarning(data[index], 0x08, imgWarnDischarge2);
            SetLEDForWarning(data[index], 0x10, imgWarnDischarge1Overheat);
            SetLEDForWarning(data[index], 0x20, imgWarnDischarge2Overheat);

            // For these second-count settings (248 to 253, skipping 252), zero means the function
            // is off. For example, 0 shows the "unused" text and 30 shows "30" plus the seconds
            // unit. The matching setup handlers pass 0 as their single matched value.
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupOutageRecovery, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompRestart, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, setupValue);
            // The high and low temperature alarms use -201 as the unused marker. In tenths that is
            // -20.1℃, one step below the settable minimum of -20.0, and it matches the -201
            // passed by btnSetupAlarmHighTemper_Click and btnSetupAlarmLowTemper_Click.
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            if (sval == -201) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupAlarmHighTemper, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            if (sval == -201) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupAlarmLowTemper, setupValue);
            // The humidity alarms use -1, which is -0.1% in tenths, one step below 0%. It matches
            // the -1 passed by the humidity alarm setup handlers.
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sval == -1) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0:F1}%", sval * 0.1);
            UpdateTextBlock(txtSetupAlarmHighHumi, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            if (sval == -1) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0:F1}%", sval * 0.1);
            UpdateTextBlock(txtSetupAlarmLowHumi, setupValue);

            // The main setpoints 258 to 260 have no unused case, so every value, zero included, is
            // shown scaled by 0.1.
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupTemper, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            setupValue = string.Format("{0:F1}%", sval * 0.1);
            UpdateTextBlock(txtSetupHumi, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupTemperDev, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            // For the humidity and dehumidify deviations, raw 0 shows "unused".
            // btnSetupHumiDev_Click and btnSetupDehumiDev_Click pass 0 as their matched value,
            // with an entry range that starts at 0.1.
            if (sval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0:F1}%", sval * 0.1);
            UpdateTextBlock(txtSetupHumiDev, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            if (sval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0:F1}%", sval * 0.1);
            UpdateTextBlock(txtSetupDehumiDev, setupValue);
            // Alarm delay registers 287 to 295 and 298 follow the same rule: 0 shows "unused", any
            // other value shows whole seconds.
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 287);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmAirblower, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 288);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLP, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmHP, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 290);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmComp, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 291);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmCompOverheat, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 292);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmTemperDamper, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 293);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmHumiDamper, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 294);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmHumi, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 295);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmDehumi, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmRemote, setupValue);

            #region parameter setup
            // Calibration offsets are signed tenths. A shown -20.0℃ corresponds to a raw value of
            // -200, which is the lower end of the range the calibration handlers offer.
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 305);
            setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupSensor1TemperCal, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 306);
            setupValue = string.Format("{0:F1}%", sval * 0.1);
            UpdateTextBlock(txtSetupSensor1HumiCal, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            // Running-hour totals are read unsigned, so they span 0 to 65535 hours and are never
            // shown negative.
            setupValue = string.Format("{0}{1}", uval, Res2Str("hours"));
            UpdateTextBlock(txtAccumAirblower, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            setupValue = string.Format("{0}{1}", uval, Res2Str("hours"));
            UpdateTextBlock(txtAccumComp, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
            setupValue = string.Format("{0}{1}", uval, Res2Str("hours"));
            UpdateTextBlock(txtAccumTemperDamper, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 310);
            setupValue = string.Format("{0}{1}", uval, Res2Str("hours"));
            UpdateTextBlock(txtAccumHumiDamper, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 311);
            setupValue = string.Format("{0}{1}", uval, Res2Str("hours"));
            UpdateTextBlock(txtAccumHumi, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 312);
            setupValue = string.Format("{0}{1}", uval, Res2Str("hours"));
            UpdateTextBlock(txtAccumDehumi, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            // Mode 0 shows "unused" and overwrites txtAO1 with "-". This overwrite has to come
            // after the percent written from register 215 earlier in this call, or that percent
            // would replace the dash. Codes 1 and 2 match the list built in btnSetupAO1_Click.
            if (uval == 0)
            {
                setupValue = Res2Str("unused");
                UpdateTextBlock(txtAO1, "-");
            }
            else if (uval == 1) setupValue = Res2Str("temper");
            else if (uval == 2) setupValue = Res2Str("humi");
            UpdateTextBlock(txtSetupAO1, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            // Same mode decoding for the second analogue output; a 0 replaces the percent from
            // register 216.
            if (uval == 0)
            {
                setupValue = Res2Str("unused");
                UpdateTextBlock(txtAO2, "-");
            }
            else if (uval == 1) setupValue = Res2Str("temper");
            else if (uval == 2) setupValue = Res2Str("humi");
            UpdateTextBlock(txtSetupAO2, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            // Same mode decoding for the third analogue output; a 0 replaces the percent from
            // register 217.
            if (uval == 0)
            {
                setupValue = Res2Str("unused");
                UpdateTextBlock(txtAO3, "-");
            }
            else if (uval == 1) setupValue = Res2Str("temper");
            else if (uval == 2) setupValue = Res2Str("humi");
            UpdateTextBlock(txtSetupAO3, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            // Same mode decoding for the fourth analogue output; a 0 replaces the percent from
            // register 218.
            if (uval == 0)
            {
                setupValue = Res2Str("unused");
                UpdateTextBlock(txtAO4, "-");
            }
            else if (uval == 1) setupValue = Res2Str("temper");
            else if (uval == 2) setupValue = Res2Str("humi");
            UpdateTextBlock(txtSetupAO4, setupValue);
            // Analogue output calibrations are signed whole percents, matching the 1.0 scale and
            // the -20 to 20 range in the AO calibration handlers.
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            setupValue = string.Format("{0}%", sval);
            UpdateTextBlock(txtSetupAO1Cal, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            setupValue = string.Format("{0}%", sval);
            UpdateTextBlock(txtSetupAO2Cal, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            setupValue = string.Format("{0}%", sval);
            UpdateTextBlock(txtSetupAO3Cal, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            setupValue = string.Format("{0}%", sval);
            UpdateTextBlock(txtSetupAO4Cal, setupValue);
            // Damper lower and upper limits are whole percents. The handlers for registers 326 to
            // 329 use each limit as the bound of its partner.
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            setupValue = string.Format("{0}%", sval);
            UpdateTextBlock(txtSetupTemperDamperLower, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            setupValue = string.Format("{0}%", sval);
            UpdateTextBlock(txtSetupTemperDamperUpper, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 328);
            setupValue = string.Format("{0}%", sval);
            UpdateTextBlock(txtSetupHumiDamperLower, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            setupValue = string.Format("{0}%", sval);
            UpdateTextBlock(txtSetupHumiDamperUpper, setupValue);
            // The damper temperature and humidity setpoints and deviations are tenths, matching
            // the 10.0 scale their handlers pass.
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupTemperDamper, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupTemperDamperDev, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            setupValue = string.Format("{0:F1}%", sval * 0.1);
            UpdateTextBlock(txtSetupHumiDamper, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            setupValue = string.Format("{0:F1}%", sval * 0.1);
            UpdateTextBlock(txtSetupHumiDamperDev, setupValue);

            // The second sensor's calibration offsets use the same signed-tenths rule as registers
            // 305 and 306.
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupSensor2TemperCal, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            setupValue = string.Format("{0:F1}%", sval * 0.1);
            UpdateTextBlock(txtSetupSensor2HumiCal, setupValue);
            // The codes decoded here are the same index-to-label pairs that
            // btnSetupAirblowType_Click offers: 0 is manual and 1 is auto.
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 344);
            if (uval == 0) setupValue = Res2Str("manual");
            else if (uval == 1) setupValue = Res2Str("auto");
            UpdateTextBlock(txtSetupAirblowType, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 345);
            // The sensor number is appended to the localized word, so code 0 shows the "sensor"
            // text followed by "1".
            if (uval == 0) setupValue = Res2Str("sensor") + "1";
            else if (uval == 1) setupValue = Res2Str("sensor") + "2";
            UpdateTextBlock(txtSetupTemperControl, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 346);
            if (uval == 0) setupValue = Res2Str("sensor") + "1";
            else if (uval == 1) setupValue = Res2Str("sensor") + "2";
            UpdateTextBlock(txtSetupHumiControl, setupValue);
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 347);
            if (uval == 0) setupValue = Res2Str("indivisual");
            else if (uval == 1) setupValue = Res2Str("temper_humi");
            UpdateTextBlock(txtSetupCompStop, setupValue);
            // Code 0 shows the literal "ON/OFF", not a resource string, in the same way
            // btnSetupDamperControlType_Click builds its list.
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 350);
            if (uval == 0) setupValue = "ON/OFF";
            else if (uval == 1) setupValue = Res2Str("proportion");
            UpdateTextBlock(txtSetupDamperControlType, setupValue);
            // The low-pressure instability setting is a count: 0 shows "unused", and a value such
            // as 3 shows "3" followed by the "count" text.
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);
            if (uval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0}{1}", uval, Res2Str("count"));
            UpdateTextBlock(txtSetupAlarmLPUnstable, setupValue);

            // The injection output mode has three codes, 0 unused, 1 time and 2 temperature,
            // matching btnSetupInjectionOutput_Click.
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 352);
            if (uval == 0) setupValue = Res2Str("unused");
            else if (uval == 1) setupValue = Res2Str("time");
            else if (uval == 2) setupValue = Res2Str("temper");
            UpdateTextBlock(txtSetupInjectionOutput, setupValue);
            // For the stop and output temperatures, raw 0 shows "unused". Their setup range starts
            // at 0.1℃ (raw 1), which leaves 0 free to act as the marker.
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
            if (sval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupComp1StopTemper, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
            if (sval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupInjection1OutputTemper, setupValue);
            // The stop deviations have no unused case and are always formatted as tenths.
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
            setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupInjection1StopDev, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            if (sval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupComp2StopTemper, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            if (sval == 0) setupValue = Res2Str("unused");
            else setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupInjection2OutputTemper, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupInjection2StopDev, setupValue);
            // The injection delay is whole seconds with no unused case, matching the 1 to 250
            // range of its handler.
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 359);
            setupValue = string.Format("{0}{1}", uval, Res2Str("sec"));
            UpdateTextBlock(txtSetupInjectionDelay, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupDischarge1Cal, setupValue);
            sval = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            setupValue = string.Format("{0:F1}℃", sval * 0.1);
            UpdateTextBlock(txtSetupDischarge2Cal, setupValue);
            #endregion
            #endregion
            // The chart update is left until every field has been decoded, using the four locals
            // saved above. It is queued with BeginInvoke, so the point is added after UpdateUI
            // returns even when this runs on the UI thread.
            UpdateRealtimeGraph(dValCurTemper, dValCurHumi, dValCurDischarge1, dValCurDischarge2);
        }
        /// <summary>
        /// Hands the four values to the plotter's dispatcher, so the ObservableCollections bound to
        /// the chart are only changed on that dispatcher's thread. BeginInvoke returns at once.
        /// Several calls in quick succession are handled in order, and each takes its timestamp
        /// when it runs.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2, double value3, double value4)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4);
        }
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4);
        /// <summary>
        /// Keeps a sliding time window on the four series. First it drops samples older than
        /// RealtimeGraphWidth minutes from the front of every series, then it appends one sample
        /// per series stamped with the current time. Any exception is logged instead of being
        /// rethrown into the dispatcher.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4)
        {
            // The timestamp is taken once, so all four new items share exactly the same Date.
            DateTime date = DateTime.Now;
            try

            {
                RealtimeGraphItem rt;
                // Removes from the head while the oldest sample is older than the window. For
                // example, with RealtimeGraphWidth 5 the cutoff is 300 seconds, so a head sample
                // 301 seconds old is removed and the loop tests the next one. The loop stops at
                // the first younger sample or when the series is empty.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        rt = rtgraph_col1[0];
                        if ((DateTime.Now - rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            // One item is removed from every series, not only from series 1, so
                            // the four series keep equal lengths and aligned indices.
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                        }
                        else break;
                    }
                    else break;
                }
                // If the newest stored sample is not older than date, the method returns without
                // appending. This keeps X values strictly increasing, for example when two queued
                // calls read the same clock value.
                if (rtgraph_col1.Count > 0)
                {
                    rt = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date <= rt.Date) return;
                }
                // Applies the same age test to series 2's head. With aligned series that head
                // shares its Date with series 1's head, so this removes items only if the clock
                // has passed the cutoff since the first loop.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        rt = rtgraph_col2[0];
                        if ((DateTime.Now - rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                        }
                        else break;
                    }
                    else break;
                }

                // All four appends use the shared date, which keeps the series aligned for the
                // next trim.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = date, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = date, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = date, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem { Date = date, Rate = value4 });
            }
            catch (Exception E)
            {
                // The class name and method name are included so that log lines from this view can
                // be told apart from other views.
                Util.Logging.PrintLog(string.Format("DV_ET_CYVITIX_V101::UpdateRealtimeGraphCall() : {0}\n{1}", E.Message, E.StackTrace));
            }
        }


        #region base control event
        /// <summary>
        /// Each setup handler builds the range text shown to the user and passes the unit, register
        /// number, scale, that text and the numeric bounds to a base-class helper. A scale of 10.0
        /// pairs with the 0.1 factor UpdateUI applies to the same register, so the -20.0 to 80.0
        /// range here corresponds to raw -200 to 800.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 258, 10.0, stp, -20.0, 80.0);
        }
        /// <summary>
        /// Humidity setpoint for register 259, tenths from 0 to 100.0%.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 259, 10.0, stp, 0.0, 100.0);
        }
        /// <summary>
        /// Temperature deviation for register 260. The range starts at 0.1, so a zero deviation
        /// cannot be entered here.
        /// </summary>
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 260, 10.0, stp, 0.1, 10.0);
        }
        /// <summary>
        /// Here the helper also gets a matched value of 0 with the "unused" label, which pairs with
        /// UpdateUI showing "unused" when register 261 reads 0. The other arguments match
        /// btnSetupHumi_Click except for the 0.1 lower bound.
        /// </summary>
        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:0.1~10.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", 261, 10.0, stp, 0.1, 10.0, false, 0, Res2Str("unused"));
        }
        /// <summary>
        /// Same pattern as btnSetupHumiDev_Click, for register 262.
        /// </summary>
        private void btnSetupDehumiDev_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:0.1~10.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", 262, 10.0, stp, 0.1, 10.0, false, 0, Res2Str("unused"));
        }
        /// <summary>
        /// Damper temperature setpoint for register 334, using the same range and scale as the main
        /// temperature setpoint.
        /// </summary>
        private void btnSetupTemperDamper_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 334, 10.0, stp, -20.0, 80.0);
        }
        /// <summary>
        /// Damper temperature deviation for register 335, tenths from 0.1 to 10.0.
        /// </summary>
        private void btnSetupTemperDamperDev_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 335, 10.0, stp, 0.1, 10.0);
        }
        /// <summary>
        /// Damper humidity setpoint for register 336, tenths from 0 to 100.0%.
        /// </summary>
        private void btnSetupHumiDamper_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 336, 10.0, stp, 0.0, 100.0);
        }
        /// <summary>
        /// Damper humidity deviation for register 337, tenths from 0.1 to 10.0%.
        /// </summary>
        private void btnSetupHumiDamperDev_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:0.1~10.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 337, 10.0, stp, 0.1, 10.0);
        }
        /// <summary>
        /// Second-count settings use a scale of 1.0, so the entered number is the raw register
        /// value. The literal 00 is simply 0: it is the matched value labelled "unused", the same
        /// zero that UpdateUI shows as "unused" for register 248.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Same second-count pattern for register 249.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// The unit string is fetched once and used for both the range text and the helper call.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 250, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Unlike the other second counts, the compressor restart setting allows up to 600 seconds.
        /// </summary>
        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~600{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 251, 1.0, stp, 1.0, 600.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Same second-count pattern for register 253.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 253, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// List handlers pass the current raw value from recent_data[144] (paired with register
        /// 344) together with the code-to-label list. The codes match the labels UpdateUI shows for
        /// 344.
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[144], 344, true, list);

        }
        /// <summary>
        /// Same list pattern for register 345, with current value recent_data[145] and sensor
        /// choices 1 and 2.
        /// </summary>
        private void btnSetupTemperControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sensor") + "1");
            list.Add(1, Res2Str("sensor") + "2");
            SetupControllerListValue(sender, controller.recent_data[145], 345, true, list);
        }
        /// <summary>
        /// Same list pattern for register 346, with current value recent_data[146] and sensor
        /// choices 1 and 2.
        /// </summary>
        private void btnSetupHumiControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sensor") + "1");
            list.Add(1, Res2Str("sensor") + "2");
            SetupControllerListValue(sender, controller.recent_data[146], 346, true, list);
        }
        /// <summary>
        /// Same list pattern for register 347, with current value recent_data[147].
        /// </summary>
        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("indivisual"));
            list.Add(1, Res2Str("temper_humi"));
            SetupControllerListValue(sender, controller.recent_data[147], 347, true, list);
        }
        /// <summary>
        /// Same list pattern for register 350, with current value recent_data[150]. The first label
        /// is the literal "ON/OFF", as in UpdateUI.
        /// </summary>
        private void btnSetupDamperControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "ON/OFF");
            list.Add(1, Res2Str("proportion"));
            SetupControllerListValue(sender, controller.recent_data[150], 350, true, list);
        }
        /// <summary>
        /// Alarm delay handlers for registers 287 to 295 and 298 all use whole seconds from 1 to
        /// 250, with 0 matched to "unused".
        /// </summary>
        private void btnSetupAlarmAirblower_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 287, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Same alarm delay pattern for register 288.
        /// </summary>
        private void btnSetupAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 288, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Same alarm delay pattern for register 289.
        /// </summary>
        private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 289, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Same alarm delay pattern for register 290.
        /// </summary>
        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 290, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Same alarm delay pattern for register 291.
        /// </summary>
        private void btnSetupAlarmCompOverheat_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 291, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Same alarm delay pattern for register 292.
        /// </summary>
        private void btnSetupAlarmTemperDamper_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 292, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Same alarm delay pattern for register 293.
        /// </summary>
        private void btnSetupAlarmHumiDamper_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 293, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Same alarm delay pattern for register 294.
        /// </summary>
        private void btnSetupAlarmHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 294, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Same alarm delay pattern for register 295.
        /// </summary>
        private void btnSetupAlarmDehumi_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 295, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Same alarm delay pattern for register 298.
        /// </summary>
        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 298, 1.0, stp, 1.0, 250.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// High temperature alarm for register 254, tenths in the main temperature range, with a
        /// negative matched value instead of 0 so that 0.0℃ stays a valid setting.
        /// </summary>
        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string stp = string.Format("{0}:-20.0~80.0{1}", Res2Str("range"), unit);
            // The unused value -201 (-20.1℃) is written as is, not scaled. That is the marker
            // UpdateUI checks for registers 254 and 255.
            SetupControllerValue_SingleMatchedValue(sender, unit, 254, 10.0, stp, -20.0, 80.0, true, -201, Res2Str("unused"));
        }
        /// <summary>
        /// Same as the high temperature alarm but for register 255, using the same -201 marker.
        /// </summary>
        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string stp = string.Format("{0}:-20.0~80.0{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 255, 10.0, stp, -20.0, 80.0, true, -201, Res2Str("unused"));
        }
        private void btnSetupAlarmHighHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            string stp = string.Format("{0}:0~100.0{1}", Res2Str("range"), unit);
            // The unused value -1 (-0.1%) is written as is, the marker UpdateUI checks for
            // registers 256 and 257.
            SetupControllerValue_SingleMatchedValue(sender, unit, 256, 10.0, stp, 0.0, 100.0, true, -1, Res2Str("unused"));
        }
        /// <summary>
        /// Same as the high humidity alarm but for register 257, using the same -1 marker.
        /// </summary>
        private void btnSetupAlarmLowHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            string stp = string.Format("{0}:0~100.0{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 257, 10.0, stp, 0.0, 100.0, true, -1, Res2Str("unused"));
        }
        /// <summary>
        /// Low-pressure instability count for register 351: 1 to 20 counts, scale 1.0, with 0
        /// matched to "unused".
        /// </summary>
        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("count");
            string stp = string.Format("{0}:1~20{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 351, 1.0, stp, 1.0, 20.0, true, 00, Res2Str("unused"));
        }
        /// <summary>
        /// Calibration offsets go through ParameterSetupControllerValue instead of
        /// SetupControllerValue. Tenths from -20.0 to 20.0 correspond to raw -200 to 200.
        /// </summary>
        private void btnSetupSensor1TemperCal_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 305, 10.0, stp, -20.0, 20.0);
        }
        /// <summary>
        /// Same calibration pattern for register 306, in percent.
        /// </summary>
        private void btnSetupSensor1HumiCal_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 306, 10.0, stp, -20.0, 20.0);
        }
        /// <summary>
        /// Same calibration pattern for register 342, the second sensor's temperature.
        /// </summary>
        private void btnSetupSensor2TemperCal_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 342, 10.0, stp, -20.0, 20.0);
        }
        /// <summary>
        /// Same calibration pattern for register 343, the second sensor's humidity.
        /// </summary>
        private void btnSetupSensor2HumiCal_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 343, 10.0, stp, -20.0, 20.0);
        }
        /// <summary>
        /// Same calibration pattern for register 360, the first discharge temperature.
        /// </summary>
        private void btnSetupDischarge1Cal_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 360, 10.0, stp, -20.0, 20.0);
        }
        /// <summary>
        /// Same calibration pattern for register 361, the second discharge temperature.
        /// </summary>
        private void btnSetupDischarge2Cal_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 361, 10.0, stp, -20.0, 20.0);
        }
        /// <summary>
        /// The analogue output mode list has codes 0 to 2, the same codes UpdateUI decodes for
        /// register 318. The current value comes from recent_data[118].
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper"));
            list.Add(2, Res2Str("humi"));
            SetupControllerListValue(sender, controller.recent_data[118], 318, true, list);
        }
        /// <summary>
        /// Same mode list for register 319, with current value recent_data[119].
        /// </summary>
        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper"));
            list.Add(2, Res2Str("humi"));
            SetupControllerListValue(sender, controller.recent_data[119], 319, true, list);

        }
        /// <summary>
        /// Same mode list for register 320, with current value recent_data[120].
        /// </summary>
        private void btnSetupAO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper"));
            list.Add(2, Res2Str("humi"));
            SetupControllerListValue(sender, controller.recent_data[120], 320, true, list);

        }
        /// <summary>
        /// Same mode list for register 321, with current value recent_data[121].
        /// </summary>
        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper"));
            list.Add(2, Res2Str("humi"));
            SetupControllerListValue(sender, controller.recent_data[121], 321, true, list);
        }
        /// <summary>
        /// Analogue output calibration uses scale 1.0, so the whole percent entered is the raw
        /// value, from -20 to 20.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:-20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 322, 1.0, stp, -20.0, 20.0);
        }
        /// <summary>
        /// Same calibration pattern for register 323.
        /// </summary>
        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:-20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 323, 1.0, stp, -20.0, 20.0);
        }
        /// <summary>
        /// Same calibration pattern for register 324.
        /// </summary>
        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:-20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 324, 1.0, stp, -20.0, 20.0);
        }
        /// <summary>
        /// Same calibration pattern for register 325.
        /// </summary>
        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:-20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 325, 1.0, stp, -20.0, 20.0);
        }
        /// <summary>
        /// The upper temperature damper limit may not go below the current lower limit.
        /// recent_data[126] pairs with register 326 and becomes the minimum. For example, with the
        /// lower limit at 30 the offered range is 30 to 100%.
        /// </summary>
        private void btnSetupTemperDamperUpper_Click(object sender, RoutedEventArgs e)
        {
            int lCur = controller.recent_data[126];
            string stp = string.Format("{0}:{1}~100%", Res2Str("range"), lCur);
            ParameterSetupControllerValue(sender, "%", 327, 1.0, stp, lCur, 100.0);
        }
        /// <summary>
        /// The lower limit takes the current upper limit (recent_data[127], paired with register
        /// 327) as its maximum. With the upper limit at 80, the range is 0 to 80%. Together with
        /// the upper handler this keeps lower ≤ upper for values entered here.
        /// </summary>
        private void btnSetupTemperDamperLower_Click(object sender, RoutedEventArgs e)
        {
            int lCur = controller.recent_data[127];
            string stp = string.Format("{0}:0~{1}%", Res2Str("range"), lCur);
            ParameterSetupControllerValue(sender, "%", 326, 1.0, stp, 0.0, lCur);
        }
        /// <summary>
        /// Same bound rule for the humidity damper: the current lower limit in recent_data[128] is
        /// the minimum for register 329.
        /// </summary>
        private void btnSetupHumiDamperUpper_Click(object sender, RoutedEventArgs e)
        {
            int lCur = controller.recent_data[128];
            string stp = string.Format("{0}:{1}~100%", Res2Str("range"), lCur);
            ParameterSetupControllerValue(sender, "%", 329, 1.0, stp, lCur, 100.0);
        }
        /// <summary>
        /// The current humidity damper upper limit in recent_data[129] is the maximum for register
        /// 328.
        /// </summary>
        private void btnSetupHumiDamperLower_Click(object sender, RoutedEventArgs e)
        {
            int lCur = controller.recent_data[129];
            string stp = string.Format("{0}:0~{1}%", Res2Str("range"), lCur);
            ParameterSetupControllerValue(sender, "%", 328, 1.0, stp, 0.0, lCur);
        }
        /// <summary>
        /// Injection output mode, codes 0 to 2, for register 352, with current value
        /// recent_data[152].
        /// </summary>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("time"));
            values.Add(2, Res2Str("temper"));
            SetupControllerListValue(sender, controller.recent_data[152], 352, true, values);
        }
        /// <summary>
        /// The stop and output temperatures use tenths from 0.1 to 150.0℃, and 0.0 is the matched
        /// value labelled "unused". Raw 0 therefore shows "unused" in UpdateUI.
        /// </summary>
        private void btnSetupComp1StopTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string stp = string.Format("{0}:0.1~150.0{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 353, 10.0, stp, 0.1, 150.0, true, 0.0, Res2Str("unused"));
        }
        /// <summary>
        /// Same pattern as btnSetupComp1StopTemper_Click, for register 354.
        /// </summary>
        private void btnSetupInjection1OutputTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string stp = string.Format("{0}:0.1~150.0{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 354, 10.0, stp, 0.1, 150.0, true, 0.0, Res2Str("unused"));
        }
        /// <summary>
        /// Stop deviation for register 355, tenths from 0.1 to 10.0℃, with no unused option.
        /// </summary>
        private void btnSetupInjection1StopDev_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 355, 10.0, stp, 0.1, 10.0);
        }
        /// <summary>
        /// Same pattern as btnSetupComp1StopTemper_Click, for register 356.
        /// </summary>
        private void btnSetupComp2StopTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string stp = string.Format("{0}:0.1~150.0{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 356, 10.0, stp, 0.1, 150.0, true, 0.0, Res2Str("unused"));
        }
        /// <summary>
        /// Same pattern as btnSetupComp1StopTemper_Click, for register 357.
        /// </summary>
        private void btnSetupInjection2OutputTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string stp = string.Format("{0}:0.1~150.0{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 357, 10.0, stp, 0.1, 150.0, true, 0.0, Res2Str("unused"));
        }
        /// <summary>
        /// Stop deviation for register 358, with the same range as register 355.
        /// </summary>
        private void btnSetupInjection2StopDev_Click(object sender, RoutedEventArgs e)
        {
            string stp = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 358, 10.0, stp, 0.1, 10.0);
        }
        /// <summary>
        /// Injection delay in whole seconds from 1 to 250, sent through the parameter helper
        /// without an unused value.
        /// </summary>
        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string stp = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            ParameterSetupControllerValue(sender, unit, 359, 1.0, stp, 1.0, 250.0);
        }


        /// <summary>
        /// Acts as a button that opens a weekly schedule dialog. It fills the dialog from
        /// recent_data[136] to [150], and after OK it writes back only the fields that changed, to
        /// registers 336 to 350, one register per write. The recent_data index and the target
        /// register differ by 200 for each field.
        /// </summary>
        private void chkShowSchedule_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            if (chk == null) return;
            // The checkbox is cleared straight away, so it never stays ticked after the dialog
            // closes.
            chk.IsChecked = false;
            ScheduleWndForMushroomDryerV151 wnd = new ScheduleWndForMushroomDryerV151();
            bool bDirty = false;
            bool bWasUseSchedule = false;
            // Copies of the initial combo selections, one slot per weekday from Sunday (0) to
            // Saturday (6). They are compared with the dialog's final state to decide which
            // registers to write.
            int[] iStartTime = new int[7];
            int[] iEndTime = new int[7];
            // Any value above zero in recent_data[136] counts as "schedule in use".
            if (controller.recent_data[136] > 0)
            {
                wnd.chkUseSchedule.IsChecked = true;
                bWasUseSchedule = true;
            }
            // Start times map straight to combo indices. End times are stored one higher than the
            // combo index, so a stored 18 selects index 17. The write-back adds the 1 again.
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[137];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[144] - 1;
            iStartTime[0] = wnd.cmbSundayStartTime.SelectedIndex;
            iEndTime[0] = wnd.cmbSundayEndTime.SelectedIndex;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[138];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[145] - 1;
            iStartTime[1] = wnd.cmbMondayStartTime.SelectedIndex;
            iEndTime[1] = wnd.cmbMondayEndTime.SelectedIndex;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[139];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[146] - 1;
            iStartTime[2] = wnd.cmbTuesdayStartTime.SelectedIndex;
            iEndTime[2] = wnd.cmbTuesdayEndTime.SelectedIndex;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[140];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[147] - 1;
            iStartTime[3] = wnd.cmbWednsdayStartTime.SelectedIndex;
            iEndTime[3] = wnd.cmbWednsdayEndTime.SelectedIndex;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[141];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[148] - 1;
            iStartTime[4] = wnd.cmbThursdayStartTime.SelectedIndex;
            iEndTime[4] = wnd.cmbThursdayEndTime.SelectedIndex;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[142];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[149] - 1;
            iStartTime[5] = wnd.cmbFridayStartTime.SelectedIndex;
            iEndTime[5] = wnd.cmbFridayEndTime.SelectedIndex;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[143];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[150] - 1;
            iStartTime[6] = wnd.cmbSaturdayStartTime.SelectedIndex;
            iEndTime[6] = wnd.cmbSaturdayEndTime.SelectedIndex;

            // ShowDialog returns true only when the dialog was accepted, so Cancel skips every
            // write.
            if (wnd.ShowDialog().Value)
            {
                // Users with NORMAL authority, and any change while controller.IsRunning is true,
                // are refused with a message box and nothing is written.
                if (OwnerAuthority == UserAuthority.NORMAL)
                {

                    MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                }
                else if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                }

                else
                {
                    ushort val;
                    ushort addr;
                    string msg;


                    // The use-schedule flag goes to register 336 and is the only write that always
                    // carries msg. Once it is sent, bDirty makes every later write in this click
                    // go out without msg.
                    addr = 336;
                    msg = Res2Str("changed_schedule");
                    if (bWasUseSchedule != (bool)wnd.chkUseSchedule.IsChecked)
                    {
                        SetValueForController(addr, (bool)wnd.chkUseSchedule.IsChecked ? 1 : 0, msg);
                        // Each write is followed by a 100 ms pause on the UI thread. If all 15
                        // fields changed (1 flag, 7 starts, 7 ends), the window is blocked for
                        // about 1.5 seconds.
                        System.Threading.Thread.Sleep(100);
                        bDirty = true;
                    }
                    #region schedule start time
                    // Start times go to registers 337 (Sunday) to 343 (Saturday). The first
                    // changed field of this click is sent with msg and the rest without it, and
                    // bDirty records that a write has already gone out.
                    addr = 337;
                    if (iStartTime[0] != wnd.cmbSundayStartTime.SelectedIndex)
                    {
                        val = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Same compare-and-write step for Monday's start time, register 338.
                    addr = 338;
                    if (iStartTime[1] != wnd.cmbMondayStartTime.SelectedIndex)
                    {
                        val = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Same compare-and-write step for Tuesday's start time, register 339.
                    addr = 339;
                    if (iStartTime[2] != wnd.cmbTuesdayStartTime.SelectedIndex)
                    {
                        val = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Same compare-and-write step for Wednesday's start time, register 340.
                    addr = 340;
                    if (iStartTime[3] != wnd.cmbWednsdayStartTime.SelectedIndex)
                    {
                        val = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Same compare-and-write step for Thursday's start time, register 341.
                    addr = 341;
                    if (iStartTime[4] != wnd.cmbThursdayStartTime.SelectedIndex)
                    {
                        val = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Same compare-and-write step for Friday's start time, register 342.
                    addr = 342;
                    if (iStartTime[5] != wnd.cmbFridayStartTime.SelectedIndex)
                    {
                        val = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Same compare-and-write step for Saturday's start time, register 343.
                    addr = 343;
                    if (iStartTime[6] != wnd.cmbSaturdayStartTime.SelectedIndex)
                    {
                        val = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    #endregion
                    #region schedule end time
                    // End times go to registers 344 to 350 with 1 added back, so combo index 17 is
                    // written as 18, which reverses the load step.
                    addr = 344;
                    if (iEndTime[0] != wnd.cmbSundayEndTime.SelectedIndex)
                    {
                        val = (ushort)(wnd.cmbSundayEndTime.SelectedIndex + 1);
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Same end-time step for Monday, register 345.
                    addr = 345;
                    if (iEndTime[1] != wnd.cmbMondayEndTime.SelectedIndex)
                    {
                        val = (ushort)(wnd.cmbMondayEndTime.SelectedIndex + 1);
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Same end-time step for Tuesday, register 346.
                    addr = 346;
                    if (iEndTime[2] != wnd.cmbTuesdayEndTime.SelectedIndex)
                    {
                        val = (ushort)(wnd.cmbTuesdayEndTime.SelectedIndex + 1);
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Same end-time step for Wednesday, register 347.
                    addr = 347;
                    if (iEndTime[3] != wnd.cmbWednsdayEndTime.SelectedIndex)
                    {
                        val = (ushort)(wnd.cmbWednsdayEndTime.SelectedIndex + 1);
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Same end-time step for Thursday, register 348.
                    addr = 348;
                    if (iEndTime[4] != wnd.cmbThursdayEndTime.SelectedIndex)
                    {
                        val = (ushort)(wnd.cmbThursdayEndTime.SelectedIndex + 1);
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Same end-time step for Friday, register 349.
                    addr = 349;
                    if (iEndTime[5] != wnd.cmbFridayEndTime.SelectedIndex)
                    {
                        val = (ushort)(wnd.cmbFridayEndTime.SelectedIndex + 1);
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    // Same end-time step for Saturday, register 350.
                    addr = 350;
                    if (iEndTime[6] != wnd.cmbSaturdayEndTime.SelectedIndex)
                    {
                        val = (ushort)(wnd.cmbSaturdayEndTime.SelectedIndex + 1);
                        if (bDirty) SetValueForController(addr, val);
                        else SetValueForController(addr, val, msg);
                        bDirty = true;
                        System.Threading.Thread.Sleep(100);
                    }
                    #endregion

                }
            }
        }

        #endregion

        /// <summary>
        /// Toggles power through register 244, using the current raw value from recent_data[44] and
        /// mask 0x01, the bit UpdateUI uses for the power image. A null controller shows an error
        /// message instead.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else SetupChangePowerValue(244, (ushort)controller.recent_data[44], 0x01);
        }

        /// <summary>
        /// UI를 초기화(예-이미지,컨트롤속성등)
        /// </summary>
        public override void InitializeUI()
        {
            // Puts the view back to its blank, all-off state. A raw value of 0 gives the power
            // button and every LED a cleared bit.
            SetImagePowerButton(imgPower, 0, 0);
            // Resetting the cached fan bit along with stopping the animation means the next
            // UpdateUI with bit 0x01 set counts as a change and starts the storyboard again.
            bRunFan = false;
            UpdateStoryBoard(sbRunFan, bRunFan);
            // Every output LED gets byte 0 with its usual mask, so no mask bit is set.
            SetLEDForSystem(0, 0x1, imgOutputFan);
            SetLEDForSystem(0, 0x2, imgOutputSV);
            SetLEDForSystem(0, 0x4, imgOutputComp);
            SetLEDForSystem(0, 0x8, imgOutputTemperDamper);
            SetLEDForSystem(0, 0x10, imgOutputHumiDamper);
            SetLEDForSystem(0, 0x20, imgOutputHumi);
            SetLEDForSystem(0, 0x40, imgOutputDehumi);
            SetLEDForSystem(0, 0x80, imgOutputInjection1);
            // The warning masks repeat across groups of eight because UpdateUI reads them from
            // different bytes. With a zero byte each call sees its bit cleared.
            SetLEDForWarning(0, 0x01, imgWarnAirblower);
            SetLEDForWarning(0, 0x02, imgWarnComp);
            SetLEDForWarning(0, 0x04, imgWarnLP);
            SetLEDForWarning(0, 0x08, imgWarnHP);
            SetLEDForWarning(0, 0x10, imgWarnCompOverheat);
            SetLEDForWarning(0, 0x20, imgWarnTemperDamper);
            SetLEDForWarning(0, 0x40, imgWarnHumiDamper);
            SetLEDForWarning(0, 0x80, imgWarnHumi);
            SetLEDForWarning(0, 0x01, imgWarnDehumi);
            SetLEDForWarning(0, 0x02, imgWarnLPUnstable);
            SetLEDForWarning(0, 0x04, imgWarnLowTemper);
            SetLEDForWarning(0, 0x08, imgWarnHighTemper);
            SetLEDForWarning(0, 0x10, imgWarnLowHumi);
            SetLEDForWarning(0, 0x20, imgWarnHighHumi);
            SetLEDForWarning(0, 0x40, imgWarnSensor1Temper);
            SetLEDForWarning(0, 0x80, imgWarnSensor1Humi);
            SetLEDForWarning(0, 0x01, imgWarnSensor2Temper);
            SetLEDForWarning(0, 0x02, imgWarnSensor2Humi);
            SetLEDForWarning(0, 0x04, imgWarnDischarge1);
            SetLEDForWarning(0, 0x08, imgWarnDischarge2);
            SetLEDForWarning(0, 0x10, imgWarnDischarge1Overheat);
            SetLEDForWarning(0, 0x20, imgWarnDischarge2Overheat);

            // The text blocks are blanked, but the four chart series are not touched, so the
            // plotted history survives this reset.
            UpdateTextBlock(txtAccumAirblower, "");
            UpdateTextBlock(txtAccumComp, "");
            UpdateTextBlock(txtAccumDehumi, "");
            UpdateTextBlock(txtAccumHumi, "");
            UpdateTextBlock(txtAccumHumiDamper, "");
            UpdateTextBlock(txtAccumTemperDamper, "");
            UpdateTextBlock(txtCompRestartTime, "");
            UpdateTextBlock(txtCurDischarge1, "");
            UpdateTextBlock(txtCurDischarge2, "");
            UpdateTextBlock(txtCurHumi, "");
            UpdateTextBlock(txtCurHumiDamper, "");
            UpdateTextBlock(txtCurTemper, "");
            UpdateTextBlock(txtCurTemperDamper, "");
            UpdateTextBlock(txtDate, "");
            UpdateTextBlock(txtHumi1, "");
            UpdateTextBlock(txtHumi2, "");
            UpdateTextBlock(txtSetupAirblowType, "");
            UpdateTextBlock(txtSetupAlarmAirblower, "");
            UpdateTextBlock(txtSetupAlarmComp, "");
            UpdateTextBlock(txtSetupAlarmCompOverheat, "");
            UpdateTextBlock(txtSetupAlarmDehumi, "");
            UpdateTextBlock(txtSetupAlarmHighHumi, "");
            UpdateTextBlock(txtSetupAlarmHighTemper, "");
            UpdateTextBlock(txtSetupAlarmHP, "");
            UpdateTextBlock(txtSetupAlarmHumi, "");
            UpdateTextBlock(txtSetupAlarmHumiDamper, "");
            UpdateTextBlock(txtSetupAlarmLowHumi, "");
            UpdateTextBlock(txtSetupAlarmLowTemper, "");
            UpdateTextBlock(txtSetupAlarmLP, "");
            UpdateTextBlock(txtSetupAlarmLPUnstable, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAlarmTemperDamper, "");
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupAO3, "");
            UpdateTextBlock(txtSetupAO4, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAO3Cal, "");
            UpdateTextBlock(txtSetupAO4Cal, "");
            UpdateTextBlock(txtSetupComp1StopTemper, "");
            UpdateTextBlock(txtSetupComp2StopTemper, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompRestart, "");
            UpdateTextBlock(txtSetupCompStop, "");
            UpdateTextBlock(txtSetupDamperControlType, "");
            UpdateTextBlock(txtSetupDehumiDev, "");
            UpdateTextBlock(txtSetupDischarge1Cal, "");
            UpdateTextBlock(txtSetupDischarge2Cal, "");
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupHumiControl, "");
            UpdateTextBlock(txtSetupHumiDamper, "");
            UpdateTextBlock(txtSetupHumiDamperDev, "");
            UpdateTextBlock(txtSetupHumiDamperLower, "");
            UpdateTextBlock(txtSetupHumiDamperUpper, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupInjection1OutputTemper, "");
            UpdateTextBlock(txtSetupInjection1StopDev, "");
            UpdateTextBlock(txtSetupInjection2OutputTemper, "");
            UpdateTextBlock(txtSetupInjection2StopDev, "");
            UpdateTextBlock(txtSetupInjectionDelay, "");
            UpdateTextBlock(txtSetupInjectionOutput, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSensor1HumiCal, "");
            UpdateTextBlock(txtSetupSensor1TemperCal, "");
            UpdateTextBlock(txtSetupSensor2HumiCal, "");
            UpdateTextBlock(txtSetupSensor2TemperCal, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperControl, "");
            UpdateTextBlock(txtSetupTemperDamper, "");
            UpdateTextBlock(txtSetupTemperDamperDev, "");
            UpdateTextBlock(txtSetupTemperDamperLower, "");
            UpdateTextBlock(txtSetupTemperDamperUpper, "");
            UpdateTextBlock(txtSetupTemperDev, "");
            UpdateTextBlock(txtTemper1, "");
            UpdateTextBlock(txtTemper2, "");
        }
    }
}
