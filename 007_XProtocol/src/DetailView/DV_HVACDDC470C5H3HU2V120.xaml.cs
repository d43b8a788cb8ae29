/*
 * Shows one HVAC controller's live status, setpoints and an eight-line trend chart, and sends
 * setting changes back to the controller. UpdateUI decodes a raw byte block, mostly
 * high-byte-first 16-bit words scaled by 0.1, into LEDs, labels and mode borders. It also sets two
 * stop flags, which a one-second DispatcherTimer reads to blink the stop banners, and it queues
 * eight readings to the chart through the dispatcher. Click handlers either pass a register
 * number, scale and range to base-class setup helpers or, for the weekly schedule, build and send
 * eight-byte frames themselves. Current values for those handlers come from
 * controller.recent_data.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.SetupWindows;
using Util;
using System.Collections.ObjectModel;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_HVACDDC470C5H3HU2V120.xaml
    /// </summary>
    public partial class DV_HVACDDC470C5H3HU2V120 : BaseDetailView
    {
        /// <summary>
        /// Line colours for the eight chart series, in the same order as the AddLineGraph calls in
        /// Init: entry k colours the series fed by rtgraph_col(k+1). Reordering this array
        /// recolours the lines without changing their legend text, so the two lists must be edited
        /// together.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Point buffers for the eight chart series. Init registers them in this order: room
        /// temperature, room humidity, then temperature and humidity for outdoor, exhaust and mixed
        /// air. UpdateRealtimeGraph takes its eight values in that same order.
        /// UpdateRealtimeGraphCall trims old points from the front and appends one point with a
        /// shared timestamp to each buffer, so the buffers stay in ascending time order.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        ObservableCollection<RealtimeGraphItem> rtgraph_col8;

        // Style
        private Style hvacOnStyle = null;
        /// <summary>
        /// Together with hvacOnStyle, these are the two Border styles that SetHVACStateCall swaps
        /// between for the cooling, heating, humidifying and dehumidifying indicators. Both are
        /// filled from this view's resources in Init.
        /// </summary>
        private Style hvacOffStyle = null;

        /// <summary>
        /// Written by UpdateUI and read by stopFlickerTimer_Tick. While it is true the halon stop
        /// banner blinks; while it is false the banner is hidden. No lock is taken between the
        /// writer and the reader; the flag is a plain bool that the tick reads once per second.
        /// </summary>
        private bool bHaronStop = false;
        /// <summary>
        /// Same role as bHaronStop, for txtRemoteStop. It is driven by bit 0x02 of data[0x1C] and
        /// bit 0x20 of data[0xBB].
        /// </summary>
        private bool bRemoteStop = false;
        /// <summary>
        /// Created and started in Init with a one-second interval. The Loaded and Unloaded handlers
        /// registered there restart and stop it as the view enters and leaves the visual tree.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Designer and XAML constructor: it builds the visual tree and the chart but leaves
        /// controller unset. The click handlers that read controller.recent_data therefore depend
        /// on the other constructor having supplied a controller.
        /// </summary>
        public DV_HVACDDC470C5H3HU2V120()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Shows the controller name and stores the controller before Init runs. The setup handlers
        /// later read controller.recent_data and controller.ID from this field, and the schedule
        /// frames carry that ID as their first byte.
        /// </summary>
        public DV_HVACDDC470C5H3HU2V120(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, because it uses realtimePlotter, the legend,
        /// this.Resources and the txt banners, which come from the markup. It wires the chart
        /// series first and the blink timer last.
        /// </summary>
        private void Init()
        {
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(0xFF, 0x00, 0x00); // 온도
            rt_colors[1] = Color.FromRgb(0x00, 0xFF, 0x36); // 습도
            rt_colors[2] = Color.FromRgb(0x2A, 0x00, 0xFF);
            rt_colors[3] = Color.FromRgb(0xA7, 0x96, 0xFF);
            rt_colors[4] = Color.FromRgb(0x4B, 0x5F, 0x5F);
            rt_colors[5] = Color.FromRgb(0x5A, 0xAA, 0x6B);
            rt_colors[6] = Color.FromRgb(0xFF, 0xBA, 0x00);
            rt_colors[7] = Color.FromRgb(0x78, 0x58, 0x00);

            // Each collection is handed live to its data source below. Later Add and RemoveAt
            // calls in UpdateRealtimeGraphCall therefore act on the same collection the plot
            // reads, with no further registration.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Eight series with line width 2 and legend text from Res2Str. Colour k goes with
            // collection k+1, and the parameter order of UpdateRealtimeGraph(value1 … value8)
            // follows this same list, so inserting a series means updating all three places.
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("oa_temper"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("oa_humi"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("ea_temper"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("ea_humi"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("mix_temp"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("mix_humi"));

            // Moves the plot legend to the right edge of the plot area.
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // The `as` cast gives null instead of throwing when a key holds something other than a
            // Style. A null style would later make SetHVACStateCall clear the border's style
            // rather than apply one.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The timer runs while the view is loaded, so the banners keep blinking or stay hidden
            // without any further call.
            stopFlickerTimer = new DispatcherTimer();
            // The tick handler applies the two stop flags that UpdateUI writes. Apart from
            // InitializeUI's ShowControl calls, it is the only code in this class that changes the
            // banners' Visibility.
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // One tick per second, so a blinking banner is visible for one second and hidden for
            // the next: a two-second cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Ties the timer to the view's presence on screen. The Start call above already runs
            // it before the first Loaded event, and Unloaded stops it so a removed view does not
            // keep ticking.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Runs on the UI thread once per tick. For each banner, a true flag flips it between
        /// Visible and Hidden, and a false flag forces Hidden. Hidden keeps the element's layout
        /// space, so the surrounding panel does not shift while a banner blinks. Example: a banner
        /// that is Hidden when bHaronStop turns true becomes Visible on the next tick and Hidden on
        /// the one after.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                if (this.txtHaronStop.Visibility == System.Windows.Visibility.Visible) this.txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else this.txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

            // The remote banner is handled independently of the halon banner, so both can blink at
            // the same time.
            if (bRemoteStop)
            {
                if (this.txtRemoteStop.Visibility == System.Windows.Visibility.Visible) this.txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else this.txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Wraps a collection for the plotter. X is each item's Date converted to a double by
        /// dateAxis, and Y is its Rate. The mappings are lambdas, so dateAxis is consulted each
        /// time a point is mapped, not when the source is built.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// 사용자에게 보여지는 View의 UI를 최신상태로 업데이트 해준다.
        /// </summary>
        /// <param name="data">Controller의 데이터</param>
        public override void UpdateUI(byte[] data)
        {
            // Only null and empty arrays are screened. Every later read indexes the block
            // directly, up to data[0x15C], so a non-empty array shorter than that throws
            // IndexOutOfRangeException partway through and leaves some labels updated and others
            // stale.
            if (data == null) return;
            if (data.Length == 0) return;

            // Two-byte scratch buffer reused for every word. The device places each word's high
            // byte at the lower offset. Copying the higher offset into [0] and the lower into [1]
            // lets BitConverter, which treats [0] as the low byte on a little-endian host, rebuild
            // the value. Example: data[0x1D]=0x00 and data[0x1E]=0xFA give 250, shown as 25.0℃;
            // 0xFF and 0x9C give −100, shown as −10.0℃.
            byte[] TempArry = new byte[2];
            string str;
            double tDouble = 0;
            // The eight chart values are kept in locals because they are handed to
            // UpdateRealtimeGraph at the end. A sensor whose label shows "-" still sends its
            // scaled raw word to the chart.
            double curTemp = 0;
            double curHumi = 0;
            double outTemp = 0;
            double outHumi = 0;
            double exhTemp = 0;
            double exhHumi = 0;
            double mixTemp = 0;
            double mixHumi = 0;
            string dehumidstep = string.Empty;
            string coolstep = string.Empty;
            string heatstep = string.Empty;
            string humistep = string.Empty;
            bool[] vark = new bool[4];

            //----------------------
            // for Output LED
            //----------------------
            SetLEDForSystem(data[0x12], 0x01, imgOutputSupplyFan);
            // Output LEDs: each call tests one bit mask against a status byte. data[0x12] carries
            // eight outputs, data[0x14] eight more and data[0x16] three. These are the even,
            // low-byte halves of their words; the odd high bytes beside them are not read here.
            SetLEDForSystem(data[0x12], 0x02, imgOutputReturnFan);
            SetLEDForSystem(data[0x12], 0x04, imgOutputSol1);
            SetLEDForSystem(data[0x12], 0x08, imgOutputComp1);
            SetLEDForSystem(data[0x12], 0x10, imgOutputSol2);
            SetLEDForSystem(data[0x12], 0x20, imgOutputComp2);
            SetLEDForSystem(data[0x12], 0x40, imgOutputSol3);
            SetLEDForSystem(data[0x12], 0x80, imgOutputComp3);

            SetLEDForSystem(data[0x14], 0x01, imgOutputSol4);
            SetLEDForSystem(data[0x14], 0x02, imgOutputComp4);
            SetLEDForSystem(data[0x14], 0x04, imgOutputSol5);
            SetLEDForSystem(data[0x14], 0x08, imgOutputComp5);
            SetLEDForSystem(data[0x14], 0x10, imgOutputHeater1);
            SetLEDForSystem(data[0x14], 0x20, imgOutputHeater2);
            SetLEDForSystem(data[0x14], 0x40, imgOutputHeater3);
            SetLEDForSystem(data[0x14], 0x80, imgOutputHumi1);
            SetLEDForSystem(data[0x16], 0x01, imgOutputHumi2);
            SetLEDForSystem(data[0x16], 0x02, imgOutputVariable);
            SetLEDForSystem(data[0x16], 0x04, imgOutputWaterSupply);

            //'함론운전 정지 Display
            if (data[0xD8] != 0) // 함론 운전정지기능을 사용하는지?
            {
                // The halon stop feature counts as enabled when data[0xD8] is nonzero; that byte
                // is also the low byte of the delay shown in txtSetupHalonAlarm. Stop is declared
                // when the run bit (data[0x1C] & 0x01) equals the off-input bit (data[0xBB] &
                // 0x10), either both set or both clear. Example: 0x01 and 0x10 mean stop; 0x01 and
                // 0x00 mean normal running.
                bool IsOn = (data[0x1C] & 0x01) > 0;     // 현재 운전상태
                bool IsOff = (data[0xBB] & 0x10) > 0;    // Off Digital Input 단자 번호
                if (IsOn == IsOff) bHaronStop = true;         // 상태가 같으면 함론 정지상태이다.
                else bHaronStop = false;
            }
            else
            {
                // Clearing the flag when the feature is off makes the next tick hide the banner,
                // even if it was mid-blink.
                bHaronStop = false;
            }

            //'리모트운전 정지 Display
            if (data[0xDA] != 0) // 리모트 운전정지기능을 사용하는지?
            {
                // The remote check mirrors the halon one. data[0xDA] is the low byte of the delay
                // shown in txtSetupRemoteAlarm, the run bit is 0x02 of data[0x1C], and the
                // off-input bit is 0x20 of data[0xBB]. Equal bits mean remote stop.
                bool IsOn = (data[0x1C] & 0x02) > 0;     // 현재 운전상태
                bool IsOff = (data[0xBB] & 0x20) > 0;    // Off Digital Input 단자 번호
                if (IsOn == IsOff) bRemoteStop = true;         // 상태가 같으면 리모트 정지상태이다.
                else bRemoteStop = false;
            }
            else
            {
                bRemoteStop = false;
            }

            //---------------------------------
            // for Temperature Humidity Analog Data
            //---------------------------------
            TempArry[0] = data[0x1E];
            TempArry[1] = data[0x1D];
            // Room temperature is decoded as signed, so words from 0x8000 upward are negative. F1
            // always prints one decimal, for example 250 gives "25.0℃" and 0 gives "0.0℃". Most
            // other labels use plain ToString, which drops a trailing zero.
            short ds = BitConverter.ToInt16(TempArry, 0);
            curTemp = ds * 0.1;
            str = String.Format("{0:F1}℃", curTemp);
            UpdateTextBlock(curTemper, str);

            TempArry[0] = data[0x20];
            TempArry[1] = data[0x1F];
            // Room humidity is unsigned, so 0x03E8 = 1000 gives "100.0%". A value above 0x7FFF
            // would still show as a large positive number rather than a negative one.
            ushort US = BitConverter.ToUInt16(TempArry, 0);
            curHumi = US * 0.1;
            str = String.Format("{0:F1}%", curHumi);
            UpdateTextBlock(curHumid, str);

            // The four analog output levels are shown as raw unsigned integers with no 0.1
            // scaling. For example, a word of 0x0032 shows as "50%".
            TempArry[0] = data[0x22];
            TempArry[1] = data[0x21];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + "%";
            UpdateTextBlock(txtAO1, str);

            TempArry[0] = data[0x24];
            TempArry[1] = data[0x23];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + "%";
            UpdateTextBlock(txtAO2, str);

            TempArry[0] = data[0x26];
            TempArry[1] = data[0x25];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + "%";
            UpdateTextBlock(txtAO3, str);

            TempArry[0] = data[0x28];
            TempArry[1] = data[0x27];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + "%";
            UpdateTextBlock(txtAO4, str);

            // The analog input value is signed and scaled by 0.1. Its unit comes from the
            // input-type byte at 0x12E, which txtSetupAI1Input also shows: 0 gives the unused
            // text, 1 appends ℃, and any other value appends bar. Example: type 2 and a word of 35
            // show "3.5bar". ToString uses the current culture's decimal separator and drops a
            // trailing .0.
            TempArry[0] = data[0x2C];
            TempArry[1] = data[0x2B];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            if (data[0x12E] == 0x00) str = Res2Str("unused");
            else if (data[0x12E] == 0x01) str = tDouble.ToString() + "℃";
            else str = tDouble.ToString() + "bar";
            UpdateTextBlock(txtAI1, str);

            // AI2 to AI4 repeat the AI1 pattern with their own words and type bytes 0x130, 0x132
            // and 0x134.
            TempArry[0] = data[0x2E];
            TempArry[1] = data[0x2D];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            if (data[0x130] == 0x00) str = Res2Str("unused");
            else if (data[0x130] == 0x01) str = tDouble.ToString() + "℃";
            else str = tDouble.ToString() + "bar";
            UpdateTextBlock(txtAI2, str);

            TempArry[0] = data[0x30];
            TempArry[1] = data[0x2F];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            if (data[0x132] == 0x00) str = Res2Str("unused");
            else if (data[0x132] == 0x01) str = tDouble.ToString() + "℃";
            else str = tDouble.ToString() + "bar";
            UpdateTextBlock(txtAI3, str);

            TempArry[0] = data[0x32];
            TempArry[1] = data[0x31];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            if (data[0x134] == 0x00) str = Res2Str("unused");
            else if (data[0x134] == 0x01) str = tDouble.ToString() + "℃";
            else str = tDouble.ToString() + "bar";
            UpdateTextBlock(txtAI4, str);

            // The four running stage counts for dehumidifying, cooling, heating and humidifying
            // are unsigned and unscaled. Each gets the localized step suffix, so a word of 2 shows
            // as "2" followed by Res2Str("step").
            TempArry[0] = data[0x38];
            TempArry[1] = data[0x37];
            US = BitConverter.ToUInt16(TempArry, 0);
            dehumidstep = US.ToString() + Res2Str("step");
            UpdateTextBlock(txtDehumiStep, dehumidstep);

            TempArry[0] = data[0x3A];
            TempArry[1] = data[0x39];
            US = BitConverter.ToUInt16(TempArry, 0);
            coolstep = US.ToString() + Res2Str("step");
            UpdateTextBlock(txtCoolingStep, coolstep);

            TempArry[0] = data[0x3C];
            TempArry[1] = data[0x3B];
            US = BitConverter.ToUInt16(TempArry, 0);
            heatstep = US.ToString() + Res2Str("step");
            UpdateTextBlock(txtHeatingStep, heatstep);

            TempArry[0] = data[0x3E];
            TempArry[1] = data[0x3D];
            US = BitConverter.ToUInt16(TempArry, 0);
            humistep = US.ToString() + Res2Str("step");
            UpdateTextBlock(txtHumiStep, humistep);

            // The outdoor readings are gated by data[0x136], the same byte txtSetupOutdoorSensor
            // shows. Zero replaces both outdoor temperature and humidity with "-", and any nonzero
            // value shows them. outTemp and outHumi are assigned before the check, so the chart
            // still receives them.
            TempArry[0] = data[0x40];
            TempArry[1] = data[0x3F];
            ds = BitConverter.ToInt16(TempArry, 0);
            outTemp = ds * 0.1;
            if (data[0x136] == 0x00) str = "-";
            else str = outTemp.ToString() + "℃";
            UpdateTextBlock(curOutdoorTemper, str);

            TempArry[0] = data[0x42];
            TempArry[1] = data[0x41];
            US = BitConverter.ToUInt16(TempArry, 0);
            outHumi = US * 0.1;
            if (data[0x136] == 0x00) str = "-";
            else str = outHumi.ToString() + "%";
            UpdateTextBlock(curOutdoorHumi, str);

            // The exhaust readings, gated by data[0x138], and the mixed-air readings, gated by
            // data[0x13A], follow the same pattern as the outdoor pair.
            TempArry[0] = data[0x44];
            TempArry[1] = data[0x43];
            ds = BitConverter.ToInt16(TempArry, 0);
            exhTemp = ds * 0.1;
            if (data[0x138] == 0x00) str = "-";
            else str = exhTemp.ToString() + "℃";
            UpdateTextBlock(curExhaustTemper, str);

            TempArry[0] = data[0x46];
            TempArry[1] = data[0x45];
            US = BitConverter.ToUInt16(TempArry, 0);
            exhHumi = US * 0.1;
            if (data[0x138] == 0x00) str = "-";
            else str = exhHumi.ToString() + "%";
            UpdateTextBlock(curExhaustHumi, str);

            TempArry[0] = data[0x48];
            TempArry[1] = data[0x47];
            ds = BitConverter.ToInt16(TempArry, 0);
            mixTemp = ds * 0.1;
            if (data[0x13A] == 0x00) str = "-";
            else str = mixTemp.ToString() + "℃";
            UpdateTextBlock(curMixedTemper, str);

            TempArry[0] = data[0x4A];
            TempArry[1] = data[0x49];
            US = BitConverter.ToUInt16(TempArry, 0);
            mixHumi = US * 0.1;
            if (data[0x13A] == 0x00) str = "-";             //'습도 Sensor 유무설정이 무 일때에는 Display 하지 않는다.
            else str = mixHumi.ToString() + "%";
            UpdateTextBlock(curMixedHumi, str);

            // Bit 0x01 of data[0x5C] drives the power image. btnSchedule_Click tests the same bit
            // through recent_data[0x2c] to refuse changes while running; index 0x2c lines up with
            // bytes 0x5B–0x5C, because 3 + 2 × 0x2C = 0x5B.
            SetImagePowerButton(imgPower, data[0x5C], 0x01);

            // Bits 0x02, 0x04, 0x08 and 0x10 of the same byte light the cooling, heating,
            // humidifying and dehumidifying borders. SetHVACState queues each style change through
            // BeginInvoke, so the borders change after UpdateUI returns, not at this line.
            if ((data[0x5C] & 0x02) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);

            if ((data[0x5C] & 0x04) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);

            if ((data[0x5C] & 0x08) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);

            if ((data[0x5C] & 0x10) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);

            //---------------------
            // for Warning LED
            //---------------------
            SetLEDForWarning(data[0x5E], 0x01, imgWarnSupplyFan);
            // In the warning words at 0x5D–0x5E and 0x5F–0x60, both bytes carry flags, unlike the
            // output LEDs. The high bytes 0x5D and 0x5F hold the compressor, sensor and pressure
            // warnings; the low bytes hold fan, analog input, water and limit warnings.
            SetLEDForWarning(data[0x5E], 0x02, imgWarnReturnFan);
            SetLEDForWarning(data[0x5E], 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(data[0x5E], 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(data[0x5E], 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(data[0x5E], 0x80, imgWarnAI4Sensor);
            SetLEDForWarning(data[0x5D], 0x01, imgWarnTemperSensor);
            SetLEDForWarning(data[0x5D], 0x02, imgWarnHumiSensor);
            SetLEDForWarning(data[0x5D], 0x04, imgWarnComp1);
            SetLEDForWarning(data[0x5D], 0x08, imgWarnComp2);
            SetLEDForWarning(data[0x5D], 0x10, imgWarnComp3);
            SetLEDForWarning(data[0x5D], 0x20, imgWarnComp4);
            SetLEDForWarning(data[0x5D], 0x40, imgWarnHeater);
            SetLEDForWarning(data[0x5D], 0x80, imgWarnHumidifier);

            SetLEDForWarning(data[0x60], 0x01, imgWarnWaterLeak);
            SetLEDForWarning(data[0x60], 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(data[0x60], 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(data[0x60], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[0x60], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[0x60], 0x20, imgWarnLowHumi);
            SetLEDForWarning(data[0x60], 0x40, imgWarnHighHumi);
            SetLEDForWarning(data[0x60], 0x80, imgWarnWaterSupply);
            SetLEDForWarning(data[0x5F], 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(data[0x5F], 0x02, imgWarnComp5);
            SetLEDForWarning(data[0x5F], 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[0x5F], 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[0x5F], 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[0x5F], 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[0x5F], 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[0x5F], 0x80, imgWarnMixedHumiSensor);

            //---------------------
            // for Setup Button
            //---------------------
            TempArry[0] = data[0x7A];
            // Setpoint temperature: signed, scaled by 0.1. In each handler here that reads
            // recent_data, the index is the write register minus 0xC8, and that index lines up
            // with the word decoded at data[3 + 2 × index]. For btnSetupTemper_Click: 0x103 − 0xC8
            // = 0x3B, and 3 + 2 × 0x3B = 0x79, the bytes read here.
            TempArry[1] = data[0x79];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, str);

            TempArry[0] = data[0x7C];
            TempArry[1] = data[0x7B];
            US = BitConverter.ToUInt16(TempArry, 0);
            tDouble = US * 0.1;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, str);

            // The four deviations are read from single low bytes and scaled by 0.1, so 15 shows as
            // "1.5℃" or "1.5%". The setup buttons accept 0.1 to 9.9 and send with scale 10.0.
            tDouble = data[0x7E] * 0.1;
            str = tDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, str);

            tDouble = data[0x80] * 0.1;
            str = tDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, str);

            tDouble = data[0x82] * 0.1;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, str);

            tDouble = data[0x84] * 0.1;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, str);

            // The accumulated run times are unsigned whole hours, so a counter can show 0 to
            // 65535, each followed by the localized hours text.
            TempArry[0] = data[0xE8];
            TempArry[1] = data[0xE7];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, str);

            TempArry[0] = data[0xEA];
            TempArry[1] = data[0xE9];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, str);

            TempArry[0] = data[0xEC];
            TempArry[1] = data[0xEB];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp3AccumTime, str);

            TempArry[0] = data[0xEE];
            TempArry[1] = data[0xED];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp4AccumTime, str);

            TempArry[0] = data[0xF0];
            TempArry[1] = data[0xEF];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp5AccumTime, str);

            TempArry[0] = data[0xF2];
            TempArry[1] = data[0xF1];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating1AccumTime, str);

            TempArry[0] = data[0xF4];
            TempArry[1] = data[0xF3];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating2AccumTime, str);

            TempArry[0] = data[0xF6];
            TempArry[1] = data[0xF5];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating3AccumTime, str);

            TempArry[0] = data[0xFA];
            TempArry[1] = data[0xF9];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumi1AccumTime, str);

            TempArry[0] = data[0xFC];
            TempArry[1] = data[0xFB];
            US = BitConverter.ToUInt16(TempArry, 0);
            str = US.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumi2AccumTime, str);

            // Holds the unit text that is appended after the value, or an empty string when the
            // value is shown as unused.
            string _suffixStr = string.Empty;

            // Delay settings: 0 shows the localized unused text with no unit; anything else shows
            // the count followed by the seconds suffix, so 0x00 0x1E gives "30" plus
            // Res2Str("sec"). btnSetupPowerReturn_Click writes register 0xF8, which lines up with
            // these bytes: 0xF8 − 0xC8 = 0x30, and 3 + 2 × 0x30 = 0x63.
            TempArry[0] = data[0x64];
            TempArry[1] = data[0x63];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0)
            { str = Res2Str("unused"); _suffixStr = ""; }
            else
            { str = US.ToString(); _suffixStr = Res2Str("sec"); }
            str += _suffixStr;
            UpdateTextBlock(txtSetupPowerReturn, str);

            TempArry[0] = data[0x66];
            TempArry[1] = data[0x65];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0)
            { str = Res2Str("unused"); _suffixStr = ""; }
            else
            { str = US.ToString(); _suffixStr = Res2Str("sec"); }
            str += _suffixStr;
            UpdateTextBlock(txtSetupStopDelay, str);

            TempArry[0] = data[0x68];
            TempArry[1] = data[0x67];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0)
            { str = Res2Str("unused"); _suffixStr = ""; }
            else
            { str = US.ToString(); _suffixStr = Res2Str("sec"); }
            str += _suffixStr;
            UpdateTextBlock(txtSetupCoolingDelay, str);

            TempArry[0] = data[0x6A];
            TempArry[1] = data[0x69];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0)
            { str = Res2Str("unused"); _suffixStr = ""; }
            else
            { str = US.ToString(); _suffixStr = Res2Str("sec"); }
            str += _suffixStr;
            UpdateTextBlock(txtSetupHeatingDelay, str);

            TempArry[0] = data[0x6C];
            TempArry[1] = data[0x6B];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0)
            { str = Res2Str("unused"); _suffixStr = ""; }
            else
            { str = US.ToString(); _suffixStr = Res2Str("sec"); }
            str += _suffixStr;
            UpdateTextBlock(txtSetupHumidDelay, str);

            TempArry[0] = data[0x6E];
            TempArry[1] = data[0x6D];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0)
            { str = Res2Str("unused"); _suffixStr = ""; }
            else
            { str = US.ToString(); _suffixStr = Res2Str("sec"); }
            str += _suffixStr;
            UpdateTextBlock(txtSetupPumpDown, str);

            // The high and low temperature alarms are signed. The exact word −201 (0xFF37) is
            // shown as unused, and any other value is scaled. Example: 0xFF38 = −200 shows "-20℃",
            // and 0x0190 = 400 shows "40℃".
            TempArry[0] = data[0x70];
            TempArry[1] = data[0x6F];
            ds = BitConverter.ToInt16(TempArry, 0);
            if (ds == -201)
            {
                str = Res2Str("unused");
                _suffixStr = "";
            }
            else
            {
                tDouble = ds * 0.1;
                str = tDouble.ToString();
                _suffixStr = "℃";
            }
            str += _suffixStr;
            UpdateTextBlock(txtSetupHighTempAlarm, str);

            TempArry[0] = data[0x72];
            TempArry[1] = data[0x71];
            ds = BitConverter.ToInt16(TempArry, 0);
            if (ds == -201)
            {
                str = Res2Str("unused");
                _suffixStr = "";
            }
            else
            {
                tDouble = ds * 0.1;
                str = tDouble.ToString();
                _suffixStr = "℃";
            }
            str += _suffixStr;
            UpdateTextBlock(txtSetupLowTempAlarm, str);

            // The humidity alarms use −1 (0xFFFF) as the unused marker instead of −201. A word of
            // 0 therefore still shows as "0%", and 0x0320 = 800 shows "80%".
            TempArry[0] = data[0x74];
            TempArry[1] = data[0x73];
            ds = BitConverter.ToInt16(TempArry, 0);
            if (ds == -1)
            {
                str = Res2Str("unused");
                _suffixStr = "";
            }
            else
            {
                tDouble = ds * 0.1;
                str = tDouble.ToString();
                _suffixStr = "%";
            }
            str += _suffixStr;
            UpdateTextBlock(txtSetupHighHumidAlarm, str);

            TempArry[0] = data[0x76];
            TempArry[1] = data[0x75];
            ds = BitConverter.ToInt16(TempArry, 0);
            if (ds == -1)
            {
                str = Res2Str("unused");
                _suffixStr = "";
            }
            else
            {
                tDouble = ds * 0.1;
                str = tDouble.ToString();
                _suffixStr = "%";
            }
            str += _suffixStr;
            UpdateTextBlock(txtSetuplowHumidAlarm, str);

            // The dehumidify stop temperature has no unused marker. It pairs with
            // btnSetupDeHumidStopTemp_Click, register 0x102: 0x102 − 0xC8 = 0x3A, and 3 + 2 × 0x3A
            // = 0x77, the word read here.
            TempArry[0] = data[0x78];
            TempArry[1] = data[0x77];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupDeHumidStopTemp, str);

            // 용량제어 단계 제어
            TempArry[0] = data[0x86];
            // Cooling stage setting: 0 is unused, 1–5 show the number with the step suffix, and 6
            // and 7 are the direct and inverse proportional modes. These match the list
            // btnSetupCoolingStep_Click offers for register 0x109: 0x109 − 0xC8 = 0x41, and 3 + 2
            // × 0x41 = 0x85.
            TempArry[1] = data[0x85];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0) str = Res2Str("unused");
            else if (US > 0 && US < 6) str = US.ToString() + Res2Str("step");
            else if (US == 6) str = Res2Str("direct_prop");
            else if (US == 7) str = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupCoolingStep, str);

            // Dehumidify alternation is read from the single low byte 0x88: 0 is unused, 1 is
            // cooling and 2 is heating. These are the same three choices
            // btnSetupDehumidAlternation_Click offers for register 0x10A.
            if (data[0x88] == 0) str = Res2Str("unused");
            else if (data[0x88] == 1) str = Res2Str("cooling");
            else if (data[0x88] == 2) str = Res2Str("heating");
            UpdateTextBlock(txtSetupDehumidAlternation, str);

            TempArry[0] = data[0x8A];
            // Heating stage setting: 0 is unused, 1–3 are steps, 4 is direct proportional and 5 is
            // inverse proportional. This matches btnSetupHeatingStep_Click and register 0x10B,
            // which lines up with bytes 0x89–0x8A.
            TempArry[1] = data[0x89];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0) str = Res2Str("unused");
            else if (US > 0 && US < 4) str = US.ToString() + Res2Str("step");
            else if (US == 4) str = Res2Str("direct_prop");
            else if (US == 5) str = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupHeatingStep, str);

            TempArry[0] = data[0x8C];
            TempArry[1] = data[0x85];
            US = BitConverter.ToUInt16(TempArry, 0);
            // Humidifying stage setting: 0 is unused, 1–2 are steps, and 3 and 4 are the
            // proportional modes, the same values btnSetupHumidStep_Click lists.
            if (US == 0) str = Res2Str("unused");
            else if (US > 0 && US < 3) str = US.ToString() + Res2Str("step");
            else if (US == 3) str = Res2Str("direct_prop");
            else if (US == 4) str = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupHumidStep, str);

            // The cooling-humidity option is the low byte 0x8E: 0 is unused and 1 is used.
            // Register 0x10D lines up with it: 0x10D − 0xC8 = 0x45, and 3 + 2 × 0x45 = 0x8D.
            if (data[0x8E] == 0) str = Res2Str("unused");
            else if (data[0x8E] == 1) str = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, str);

            // 경보 유지, 지연 시간
            TempArry[0] = data[0xC0];
            // Alarm hold and delay times: 0 shows unused, and anything else shows the seconds
            // value. For example, 0x003C gives "60" followed by the seconds suffix. The matching
            // buttons accept 0 to 250 seconds.
            TempArry[1] = data[0xBF];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", US.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, str);

            TempArry[0] = data[0xC2];
            TempArry[1] = data[0xC1];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", US.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, str);

            TempArry[0] = data[0xC4];
            TempArry[1] = data[0xC3];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", US.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, str);

            TempArry[0] = data[0xCC];
            TempArry[1] = data[0xCB];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", US.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, str);

            TempArry[0] = data[0xCE];
            TempArry[1] = data[0xCD];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", US.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidAlarm, str);

            TempArry[0] = data[0xD0];
            TempArry[1] = data[0xCF];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", US.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupLeakAlarm, str);

            TempArry[0] = data[0xD2];
            TempArry[1] = data[0xD1];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", US.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, str);

            TempArry[0] = data[0xD8];
            // This word's low byte, data[0xD8], is also the switch tested at the top of UpdateUI
            // for the halon stop banner. The remote alarm word that follows shares data[0xDA] with
            // the remote stop check in the same way.
            TempArry[1] = data[0xD7];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", US.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, str);

            TempArry[0] = data[0xDA];
            TempArry[1] = data[0xD9];
            US = BitConverter.ToUInt16(TempArry, 0);
            if (US == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", US.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, str);

            // 작동보정
            TempArry[0] = data[0xE4];
            // The room sensor corrections are signed and scaled by 0.1, so 0xFFF1 = −15 shows
            // "-1.5℃". The correction buttons send with scale 10.0 within −9.9 to 9.9 ℃ and −20.0
            // to 20.0 %.
            TempArry[1] = data[0xE3];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupTempCorrection, str);
            TempArry[0] = data[0xE6];
            TempArry[1] = data[0xE5];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCorrection, str);

            // AO출력설정
            TempArry[0] = data[0xFE];
            // Analog output function, one byte per output: 0–4 map to localized names, and 5–8 to
            // the fixed labels OA, EA, RA and SA. This is the same order as the nine-entry lists
            // in the AO output buttons. TempArry[0] is used here only as a one-byte holder.
            if (TempArry[0] == 0x00) str = Res2Str("cooling");
            else if (TempArry[0] == 0x01) str = Res2Str("heating");
            else if (TempArry[0] == 0x02) str = Res2Str("humidify");
            else if (TempArry[0] == 0x03) str = Res2Str("temper");
            else if (TempArry[0] == 0x04) str = Res2Str("humi");
            else if (TempArry[0] == 0x05) { str = "OA"; vark[0] = true; }
            else if (TempArry[0] == 0x06) { str = "EA"; vark[1] = true; }
            else if (TempArry[0] == 0x07) { str = "RA"; vark[2] = true; }
            else if (TempArry[0] == 0x08) { str = "SA"; vark[3] = true; }
            UpdateTextBlock(txtSetupAO1Output, str);

            TempArry[0] = data[0x100];
            if (TempArry[0] == 0x00) str = Res2Str("cooling");
            else if (TempArry[0] == 0x01) str = Res2Str("heating");
            else if (TempArry[0] == 0x02) str = Res2Str("humidify");
            else if (TempArry[0] == 0x03) str = Res2Str("temper");
            else if (TempArry[0] == 0x04) str = Res2Str("humi");
            else if (TempArry[0] == 0x05) { str = "OA"; vark[0] = true; }
            else if (TempArry[0] == 0x06) { str = "EA"; vark[1] = true; }
            else if (TempArry[0] == 0x07) { str = "RA"; vark[2] = true; }
            else if (TempArry[0] == 0x08) { str = "SA"; vark[3] = true; }
            UpdateTextBlock(txtSetupAO2Output, str);

            TempArry[0] = data[0x102];
            if (TempArry[0] == 0x00) str = Res2Str("cooling");
            else if (TempArry[0] == 0x01) str = Res2Str("heating");
            else if (TempArry[0] == 0x02) str = Res2Str("humidify");
            else if (TempArry[0] == 0x03) str = Res2Str("temper");
            else if (TempArry[0] == 0x04) str = Res2Str("humi");
            else if (TempArry[0] == 0x05) { str = "OA"; vark[0] = true; }
            else if (TempArry[0] == 0x06) { str = "EA"; vark[1] = true; }
            else if (TempArry[0] == 0x07) { str = "RA"; vark[2] = true; }
            else if (TempArry[0] == 0x08) { str = "SA"; vark[3] = true; }
            UpdateTextBlock(txtSetupAO3Output, str);

            TempArry[0] = data[0x104];
            if (TempArry[0] == 0x00) str = Res2Str("cooling");
            else if (TempArry[0] == 0x01) str = Res2Str("heating");
            else if (TempArry[0] == 0x02) str = Res2Str("humidify");
            else if (TempArry[0] == 0x03) str = Res2Str("temper");
            else if (TempArry[0] == 0x04) str = Res2Str("humi");
            else if (TempArry[0] == 0x05) { str = "OA"; vark[0] = true; }
            else if (TempArry[0] == 0x06) { str = "EA"; vark[1] = true; }
            else if (TempArry[0] == 0x07) { str = "RA"; vark[2] = true; }
            else if (TempArry[0] == 0x08) { str = "SA"; vark[3] = true; }
            UpdateTextBlock(txtSetupAO4Output, str);

            TempArry[0] = data[0x106];
            TempArry[1] = data[0x105];
            // The output corrections are signed and unscaled, matching the 1.0 scale and −50 to 50
            // % range in the AO correction buttons. For example, 0xFFF6 = −10 shows "-10%".
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Correction, str);
            TempArry[0] = data[0x108];
            TempArry[1] = data[0x107];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupAO2Correction, str);
            TempArry[0] = data[0x10A];
            TempArry[1] = data[0x109];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupAO3Correction, str);
            TempArry[0] = data[0x10C];
            TempArry[1] = data[0x10B];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupAO4Correction, str);

            // The temperature and humidity limits are signed and scaled by 0.1. The buttons accept
            // −50.0 to 100.0 ℃ for temperature and 0.0 to 100.0 % for humidity.
            TempArry[0] = data[0x10E];
            TempArry[1] = data[0x10D];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupTempLowerLimit, str);

            TempArry[0] = data[0x110];
            TempArry[1] = data[0x10F];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupTempUpperLimit, str);

            TempArry[0] = data[0x112];
            TempArry[1] = data[0x111];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupHumidLowerLimit, str);

            TempArry[0] = data[0x114];
            TempArry[1] = data[0x113];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupHumidUpperLimit, str);

            // The DO18 option byte 0x116 selects between the two texts wl and dehumi. The same
            // string fills both txtVariable and txtSetupDO18Output, so the output label and the
            // setup label always agree.
            if (data[0x116] == 0x00) str = Res2Str("wl");
            else if (data[0x116] == 0x01) str = Res2Str("dehumi");
            UpdateTextBlock(txtVariable, str);
            UpdateTextBlock(txtSetupDO18Output, str);

            // Integral Shift Alternation
            if (data[0x11A] == 0) str = Res2Str("seq_shift");
            else str = Res2Str("integral_shift");
            // Alternation modes for cooling, heating and humidifying: zero shows seq_shift and any
            // nonzero byte shows integral_shift. The alternation buttons offer exactly these two
            // entries, with values 0 and 1.
            UpdateTextBlock(txtSetupCoolingAlternation, str);

            if (data[0x11C] == 0) str = Res2Str("seq_shift");
            else str = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, str);

            if (data[0x11E] == 0) str = Res2Str("seq_shift");
            else str = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidAlternation, str);

            // Damper
            UpdateTextBlock(txtSetupOADamper, data[0x126].ToString() + "%");
            // The damper positions are single low bytes shown raw as percentages, matching the 1.0
            // scale and 0–100 range of the damper buttons. For example, btnSetupRADamper_Click
            // writes 0x15A, which lines up with bytes 0x127–0x128.
            UpdateTextBlock(txtSetupRADamper, data[0x128].ToString() + "%");
            UpdateTextBlock(txtSetupEADamper, data[0x12A].ToString() + "%");
            UpdateTextBlock(txtSetupSADamper, data[0x12C].ToString() + "%");

            // The analog input type bytes are the same ones that chose the units for txtAI1–txtAI4
            // earlier. Here they are spelled out as unused, temperature sensor or pressure sensor.
            if (data[0x12E] == 0x00) str = Res2Str("unused");
            else if (data[0x12E] == 0x01) str = Res2Str("temper_sensor");
            else if (data[0x12E] == 0x02) str = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI1Input, str);

            if (data[0x130] == 0x00) str = Res2Str("unused");
            else if (data[0x130] == 0x01) str = Res2Str("temper_sensor");
            else if (data[0x130] == 0x02) str = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI2Input, str);

            if (data[0x132] == 0x00) str = Res2Str("unused");
            else if (data[0x132] == 0x01) str = Res2Str("temper_sensor");
            else if (data[0x132] == 0x02) str = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI3Input, str);

            if (data[0x134] == 0x00) str = Res2Str("unused");
            else if (data[0x134] == 0x01) str = Res2Str("temper_sensor");
            else if (data[0x134] == 0x02) str = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI4Input, str);

            // Sensor presence bytes for the outdoor, exhaust and mixed-air sensors: 0 is unused
            // and 1 is used. The same bytes earlier decided whether those readings showed "-".
            if (data[0x136] == 0x00) str = Res2Str("unused");
            else if (data[0x136] == 0x01) str = Res2Str("used");
            UpdateTextBlock(txtSetupOutdoorSensor, str);

            if (data[0x138] == 0x00) str = Res2Str("unused");
            else if (data[0x138] == 0x01) str = Res2Str("used");
            UpdateTextBlock(txtSetupExhaustSensor, str);

            if (data[0x13A] == 0x00) str = Res2Str("unused");
            else if (data[0x13A] == 0x01) str = Res2Str("used");
            UpdateTextBlock(txtSetupMixSensor, str);

            // The external sensor corrections are signed and scaled by 0.1. They pair with the
            // correction buttons for registers 0x164 to 0x169, for example 0x164 − 0xC8 = 0x9C,
            // and 3 + 2 × 0x9C = 0x13B.
            TempArry[0] = data[0x13C];
            TempArry[1] = data[0x13B];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupOutdoorTempCorrection, str);
            TempArry[0] = data[0x13E];
            TempArry[1] = data[0x13D];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, str);
            TempArry[0] = data[0x140];
            TempArry[1] = data[0x13F];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupExhaustTempCorrection, str);
            TempArry[0] = data[0x142];
            TempArry[1] = data[0x141];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupExhaustHumidCorrection, str);
            TempArry[0] = data[0x144];
            TempArry[1] = data[0x143];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupMixTempCorrection, str);
            TempArry[0] = data[0x146];
            TempArry[1] = data[0x145];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString() + "%";
            UpdateTextBlock(txtSetupMixHumidCorrection, str);

            // The output lower limits are fetched through CalAddress with 0x16D to 0x170. These
            // are the same numbers, 365 to 368, that btnSetupAO1Lower_Click through
            // btnSetupAO4Lower_Click write to. Each value is shown unscaled with a percent sign.
            ds = CalAddress.mGetConverterAddrToInt16(data, 0x16D);
            UpdateTextBlock(txtSetupAO1Lower, String.Format("{0}%", ds));

            ds = CalAddress.mGetConverterAddrToInt16(data, 0x16E);
            UpdateTextBlock(txtSetupAO2Lower, String.Format("{0}%", ds));

            ds = CalAddress.mGetConverterAddrToInt16(data, 0x16F);
            UpdateTextBlock(txtSetupAO3Lower, String.Format("{0}%", ds));

            ds = CalAddress.mGetConverterAddrToInt16(data, 0x170);
            UpdateTextBlock(txtSetupAO4Lower, String.Format("{0}%", ds));

            // The analog input corrections are signed, scaled by 0.1 and shown without a unit,
            // because the input may be a temperature or a pressure. The matching buttons write
            // registers 0x171 to 0x174 with an empty unit.
            TempArry[0] = data[0x156];
            TempArry[1] = data[0x155];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString();
            UpdateTextBlock(txtSetupAI1SensorCorrection, str);
            TempArry[0] = data[0x158];
            TempArry[1] = data[0x157];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString();
            UpdateTextBlock(txtSetupAI2SensorCorrection, str);
            TempArry[0] = data[0x15A];
            TempArry[1] = data[0x159];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString();
            UpdateTextBlock(txtSetupAI3SensorCorrection, str);
            TempArry[0] = data[0x15C];
            TempArry[1] = data[0x15B];
            ds = BitConverter.ToInt16(TempArry, 0);
            tDouble = ds * 0.1;
            str = tDouble.ToString();
            UpdateTextBlock(txtSetupAI4SensorCorrection, str);

            // Runs last, after all labels are queued. The eight readings go through the
            // dispatcher, so the chart point is appended after this method returns.
            UpdateRealtimeGraph(curTemp, curHumi, outTemp, outHumi, exhTemp, exhHumi, mixTemp, mixHumi);
        }

        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Runs the row change inline when the caller is on the row's thread; otherwise it queues
        /// the change with BeginInvoke, so it completes later.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), new object[] { rdef, bShow });
        }

        /// <summary>
        /// A shown row is fixed at 45 pixels, and a hidden row collapses to height 0 rather than
        /// being removed.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow) rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8);
        /// <summary>
        /// This always queues through BeginInvoke, even when called on the UI thread. Points
        /// therefore arrive in the order UpdateUI produced them, but only after the caller returns.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5, value6, value7, value8 });
        }

        /// <summary>
        /// Runs on the plotter's dispatcher. It first drops points older than the configured window
        /// from the front of each buffer, then appends one point per series, unless the clock has
        /// not advanced since the last point.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            // Read once, so all eight series get an identical timestamp for this update.
            DateTime dt = DateTime.Now;

            try
            {
                // Pruning relies on the buffers being in time order: it stops at the first point
                // that is still inside the window. RealtimeGraphWidth is multiplied by 60, so with
                // a width of 10 the window is 600 seconds, and a point 601 seconds old is removed.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem this_obj = rtgraph_col1[0];
                    if ((DateTime.Now - this_obj.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem this_obj = rtgraph_col2[0];
                    if ((DateTime.Now - this_obj.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem this_obj = rtgraph_col3[0];
                    if ((DateTime.Now - this_obj.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else break;
                }

                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem this_obj = rtgraph_col4[0];
                    if ((DateTime.Now - this_obj.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else break;
                }

                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem this_obj = rtgraph_col5[0];
                    if ((DateTime.Now - this_obj.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else break;
                }

                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem this_obj = rtgraph_col6[0];
                    if ((DateTime.Now - this_obj.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else break;
                }

                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem this_obj = rtgraph_col7[0];
                    if ((DateTime.Now - this_obj.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else break;
                }

                while (rtgraph_col8.Count > 0)
                {
                    RealtimeGraphItem this_obj = rtgraph_col8[0];
                    if ((DateTime.Now - this_obj.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else break;
                }

                // Skips the update when the new time is not later than the last stored point, for
                // example when two updates arrive within the same clock reading. Only col1 is
                // checked, because all eight buffers receive their points together below.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem pre_data = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= pre_data.Date) return;
                }
                
                // These eight appends take place on the dispatcher thread. Because each collection
                // is bound live to its data source, the plot picks up the new points from them.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = dt, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = dt, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = dt, Rate = value6 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = dt, Rate = value7 });
                rtgraph_col8.Add(new RealtimeGraphItem() { Date = dt, Rate = value8 });
            }
            catch (Exception e)
            {
                // A failure while trimming or appending is logged with its message and stack trace
                // and then swallowed, so later updates keep being queued.
                Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// The style change is always queued through BeginInvoke, so calls from UpdateUI and
        /// InitializeUI do not touch the Border directly.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
        }

        /// <summary>
        /// Applies one of the two styles loaded in Init. If that style is null, the assignment
        /// clears the border's style.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState) bd.Style = hvacOnStyle;
            else bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Register 0x103, scale 10.0, range −20.0 to 80.0 ℃. The 10.0 mirrors the 0.1 that
        /// UpdateUI uses for txtSetupTemper, and the register lines up with the bytes UpdateUI
        /// reads at 0x79–0x7A.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x103, 10.0, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x104, 10.0, Range2Str("0.0~100.0", "%"), 0, 100.0);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x105, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x106, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x107, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x108, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// The damper buttons use scale 1.0 because UpdateUI shows the damper bytes unscaled. The
        /// four registers 0x159 to 0x15C are OA, RA, EA and SA in register order, which is not the
        /// order the handlers appear in.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x159, 1.0, Range2Str("0~100", "%"), 0, 100.0);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x15b, 1.0, Range2Str("0~100", "%"), 0, 100.0);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x15a, 1.0, Range2Str("0~100", "%"), 0, 100.0);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x15c, 1.0, Range2Str("0~100", "%"), 0, 100.0);
        }

        /// <summary>
        /// recent_data[0x30] is 0xF8 − 0xC8. The last argument tells the helper whether the current
        /// value is 0, the value UpdateUI shows as unused. The entry range is 1 to 250 seconds,
        /// with 0 offered separately as the unused choice.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xf8, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x30] == 0x00);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xf9, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x31] == 0x00);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xfa, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x32] == 0x00);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xfb, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x33] == 0x00);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xfc, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x34] == 0x00);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xfd, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[0x35] == 0x00);
        }

        /// <summary>
        /// Uses ParameterSetupControllerValue, the other base helper, as do the alarm thresholds,
        /// limits and corrections below. The unit, register, scale and range arguments follow the
        /// same order as SetupControllerValue.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x102, 10.0, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0);
        }

        /// <summary>
        /// Offers the eight cooling stage values 0 to 7, the same mapping UpdateUI uses for
        /// txtSetupCoolingStep. The current selection comes from recent_data[0x41], and the chosen
        /// value goes to register 0x109.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("direct_prop"));
            items.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, this.controller.recent_data[0x41], 0x109, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("direct_prop"));
            items.Add(5, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, this.controller.recent_data[0x43], 0x10b, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, this.controller.recent_data[0x44], 0x10c, true, items);
        }

        /// <summary>
        /// The three alternation buttons share the same two-entry list and differ only in the
        /// recent_data index (0x8B, 0x8C, 0x8D) and the register (0x153, 0x154, 0x155).
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, this.controller.recent_data[0x8B], 0x153, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, this.controller.recent_data[0x8C], 0x154, true, items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, this.controller.recent_data[0x8D], 0x155, true, items);
        }

        /// <summary>
        /// Values 0 to 2 match the byte at 0x88 that UpdateUI turns into unused, cooling or
        /// heating.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));

            SetupControllerListValue(sender, this.controller.recent_data[0x42], 0x10a, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, this.controller.recent_data[0x45], 0x10d, true, items);
        }

        /// <summary>
        /// The choice written to register 0x151 is the byte UpdateUI shows in both txtVariable and
        /// txtSetupDO18Output.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));

            SetupControllerListValue(sender, this.controller.recent_data[0x89], 0x151, true, items);
        }

        /// <summary>
        /// The alarm delay buttons allow 0 to 250 seconds. They also pass 0 as the value shown as
        /// unused, and they flag whether recent_data currently holds 0 at the index matching their
        /// register.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x126, 1.0, Range2Str("0~250", Res2Str("sec")), 0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x5e] == 0x00);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x127, 1.0, Range2Str("0~250", Res2Str("sec")), 0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x5f] == 0x00);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x128, 1.0, Range2Str("0~250", Res2Str("sec")), 0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x60] == 0x00);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x12c, 1.0, Range2Str("0~250", Res2Str("sec")), 0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x64] == 0x00);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x12d, 1.0, Range2Str("0~250", Res2Str("sec")), 0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x65] == 0x00);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x12e, 1.0, Range2Str("0~250", Res2Str("sec")), 0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x66] == 0x00);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x12f, 1.0, Range2Str("0~250", Res2Str("sec")), 0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x67] == 0x00);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x132, 1.0, Range2Str("0~250", Res2Str("sec")), 0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x6a] == 0x00);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x133, 1.0, Range2Str("0~250", Res2Str("sec")), 0, 250.0, true, 0, Res2Str("unused"), this.controller.recent_data[0x6b] == 0x00);
        }

        /// <summary>
        /// The low and high temperature alarm thresholds use scale 10.0 and −20.0 to 80.0 ℃.
        /// UpdateUI shows the raw word −201 for these registers as unused.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0xff, 10.0, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0xfe, 10.0, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x101, 10.0, Range2Str("0.0~100.0", "%"), 0, 100.0);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x100, 10.0, Range2Str("0.0~100.0", "%"), 0, 100.0);
        }

        /// <summary>
        /// The temperature limits accept −50.0 to 100.0 ℃, which is wider than the −20.0 to 80.0 ℃
        /// accepted for the setpoint.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x14e, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x14d, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x150, 10.0, Range2Str("0.0~100.0", "%"), 0, 100.0);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14f, 10.0, Range2Str("0.0~100.0", "%"), 0, 100.0);
        }

        /// <summary>
        /// The outdoor, exhaust and mixed sensor buttons write 0 or 1 to registers 0x161 to 0x163.
        /// UpdateUI reads these bytes to decide whether the matching readings show "-".
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, this.controller.recent_data[0x99], 0x161, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, this.controller.recent_data[0x9a], 0x162, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, this.controller.recent_data[0x9b], 0x163, true, items);
        }

        /// <summary>
        /// The input type chosen here also picks the unit UpdateUI appends to txtAI1: ℃ for 1 and
        /// bar for 2.
        /// </summary>
        private void btnSetupAI1Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper_sensor"));
            items.Add(2, Res2Str("pressure_sensor"));

            SetupControllerListValue(sender, this.controller.recent_data[0x95], 0x15d, true, items);
        }

        private void btnSetupAI2Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper_sensor"));
            items.Add(2, Res2Str("pressure_sensor"));

            SetupControllerListValue(sender, this.controller.recent_data[0x96], 0x15e, true, items);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper_sensor"));
            items.Add(2, Res2Str("pressure_sensor"));

            SetupControllerListValue(sender, this.controller.recent_data[0x97], 0x15f, true, items);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper_sensor"));
            items.Add(2, Res2Str("pressure_sensor"));

            SetupControllerListValue(sender, this.controller.recent_data[0x98], 0x160, true, items);
        }

        /// <summary>
        /// The nine entries follow the same order that UpdateUI uses when it decodes the function
        /// byte for txtSetupAO1Output, with 5 to 8 as the fixed labels OA, EA, RA and SA.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");

            SetupControllerListValue(sender, this.controller.recent_data[0x7d], 0x145, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");

            SetupControllerListValue(sender, this.controller.recent_data[0x7e], 0x146, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");

            SetupControllerListValue(sender, this.controller.recent_data[0x7f], 0x147, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");

            SetupControllerListValue(sender, this.controller.recent_data[0x80], 0x148, true, items);
        }

        /// <summary>
        /// Scale 1.0 matches the unscaled signed word that UpdateUI shows in txtSetupAO1Correction,
        /// so entering −10 should read back as "-10%".
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x149, 1.0, Range2Str("-50~50", "%"), -50.0, 50.0);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14a, 1.0, Range2Str("-50~50", "%"), -50.0, 50.0);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14b, 1.0, Range2Str("-50~50", "%"), -50.0, 50.0);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14c, 1.0, Range2Str("-50~50", "%"), -50.0, 50.0);
        }

        /// <summary>
        /// The room temperature correction uses a narrower range (−9.9 to 9.9 ℃) than the humidity
        /// correction (−20.0 to 20.0 %). The outdoor, exhaust and mixed correction buttons use the
        /// same two ranges.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x138, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x139, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x164, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x165, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x166, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x167, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x168, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x169, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        /// <summary>
        /// No unit is passed, because the input may be configured as either a temperature or a
        /// pressure sensor.
        /// </summary>
        private void btnSetupAI1SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 0x171, 10.0, Range2Str("-20.0~20.0", ""), -20.0, 20.0);
        }

        private void btnSetupAI2SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 0x172, 10.0, Range2Str("-20.0~20.0", ""), -20.0, 20.0);
        }

        private void btnSetupAI3SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 0x173, 10.0, Range2Str("-20.0~20.0", ""), -20.0, 20.0);
        }

        private void btnSetupAI4SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "", 0x174, 10.0, Range2Str("-20.0~20.0", ""), -20.0, 20.0);
        }

        /// <summary>
        /// Guards against a missing controller with an error box. Otherwise it passes register
        /// 0xF4, the current value recent_data[0x2c] (0xF4 − 0xC8), and mask 1, which is the run
        /// bit that imgPower shows from data[0x5C].
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(0xf4, (ushort)this.controller.recent_data[0x2c], 1);
        }

        /// <summary>
        /// Fills the schedule dialog from recent_data, and after OK sends 22 single-register
        /// frames: the schedule switch, seven start times, seven end times and seven day flags. The
        /// send is refused when the run bit is set.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();

            // Checkboxes are only set when the stored value is above zero. A zero value leaves
            // each box at the dialog's initial state.
            if (this.controller.recent_data[0xa2] > 0) wnd.chkUseSchedule.IsChecked = true;

            // 일요일
            // 사용 안함
            if (this.controller.recent_data[0x55] > 0) wnd.chkSundayUse.IsChecked = true;
            // 시작
            wnd.cmbSundayStartTime.SelectedIndex = this.controller.recent_data[0x47];
            // 종료
            wnd.cmbSundayEndTime.SelectedIndex = this.controller.recent_data[0x4e];

            // 월요일
            // 사용 안함
            if (this.controller.recent_data[0x56] > 0) wnd.chkMondayUse.IsChecked = true;
            // 시작
            wnd.cmbMondayStartTime.SelectedIndex = this.controller.recent_data[0x48];
            // 종료
            wnd.cmbMondayEndTime.SelectedIndex = this.controller.recent_data[0x4f];

            // 화요일
            // 사용 안함
            if (this.controller.recent_data[0x57] > 0) wnd.chkTuesdayUse.IsChecked = true;
            // 시작
            wnd.cmbTuesdayStartTime.SelectedIndex = this.controller.recent_data[0x49];
            // 종료
            wnd.cmbTuesdayEndTime.SelectedIndex = this.controller.recent_data[0x50];

            // 수요일
            // 사용 안함
            if (this.controller.recent_data[0x58] > 0) wnd.chkWednsdayUse.IsChecked = true;
            // 시작
            wnd.cmbWednsdayStartTime.SelectedIndex = this.controller.recent_data[0x4a];
            // 종료
            wnd.cmbWednsdayEndTime.SelectedIndex = this.controller.recent_data[0x51];

            // 목요일
            // 사용 안함
            if (this.controller.recent_data[0x59] > 0) wnd.chkThursdayUse.IsChecked = true;
            // 시작
            wnd.cmbThursdayStartTime.SelectedIndex = this.controller.recent_data[0x4b];
            // 종료
            wnd.cmbThursdayEndTime.SelectedIndex = this.controller.recent_data[0x52];

            // 금요일
            // 사용 안함
            if (this.controller.recent_data[0x5a] > 0) wnd.chkFridayUse.IsChecked = true;
            // 시작
            wnd.cmbFridayStartTime.SelectedIndex = this.controller.recent_data[0x4c];
            // 종료
            wnd.cmbFridayEndTime.SelectedIndex = this.controller.recent_data[0x53];

            // 토요일
            // 사용 안함
            if (this.controller.recent_data[0x5b] > 0) wnd.chkSaturdayUse.IsChecked = true;
            // 시작
            wnd.cmbSaturdayStartTime.SelectedIndex = this.controller.recent_data[0x4d];
            // 종료
            wnd.cmbSaturdayEndTime.SelectedIndex = this.controller.recent_data[0x54];

            // ShowDialog returns a nullable bool. Value is true only when the dialog was accepted,
            // so a cancelled dialog sends nothing.
            if (wnd.ShowDialog().Value)
            {
                // The run-state check happens after the dialog closes, so when the unit is running
                // the user's edits are discarded after the message box.
                int Value = controller.recent_data[0x2c];
                bool IsOn = (Value & 0x1) > 0;
                if (IsOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                ushort us1 = 0;
                ushort us2 = 0;
                // First frame: controller ID, function byte 6, then register 1 × 256 + 106 = 362
                // (0x16A = 0xA2 + 0xC8, the recent_data index read for chkUseSchedule), then the
                // value 0 or 1 as the high and low bytes.
                byte[] TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                TransferData[2] = 1;
                TransferData[3] = 106;
                TransferData[4] = 0;
                TransferData[5] = (byte)((wnd.chkUseSchedule.IsChecked.Value) ? 0x1 : 0x0);

                // The checksum covers the first six bytes. Byte 6 receives crc16[1], which is the
                // high byte of the returned value on a little-endian host, and byte 7 receives
                // crc16[0].
                ushort CRC16 = 0;
                byte[] crc16 = new byte[2];
                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                // Start-time frames use registers 271 to 277 for Sunday to Saturday. BitConverter
                // splits each number, and the higher index goes first, so 271 = 0x010F gives
                // [2]=0x01 and [3]=0x0F. The crc16 array is reused here as scratch space.
                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 271;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                // The combo box index is sent as the value. An index of −1 cast to ushort becomes
                // 0xFFFF.
                us1 = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 272;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 273;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 274;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 275;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 276;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 277;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                // End-time frames use registers 278 to 284 for Sunday to Saturday. These are 0x4E
                // to 0x54 plus 0xC8, the same indices used to fill the end-time combo boxes.
                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 278;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 279;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 280;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 281;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 282;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 283;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 284;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                // Day-use frames use registers 285 to 291 and send 1 for a checked box and 0
                // otherwise. Their recent_data indices, 0x55 to 0x5B, are the ones read for the
                // day checkboxes.
                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 285;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)((wnd.chkSundayUse.IsChecked.Value) ? 0x1 : 0x0);
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 286;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)((wnd.chkMondayUse.IsChecked.Value) ? 0x1 : 0x0);
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 287;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)((wnd.chkTuesdayUse.IsChecked.Value) ? 0x1 : 0x0);
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 288;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)((wnd.chkWednsdayUse.IsChecked.Value) ? 0x1 : 0x0);
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 289;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)((wnd.chkThursdayUse.IsChecked.Value) ? 0x1 : 0x0);
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 290;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)((wnd.chkFridayUse.IsChecked.Value) ? 0x1 : 0x0);
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                SetCommandForController(TransferData, TransferData.Length);

                TransferData = new byte[8];
                TransferData[0] = controller.ID;
                TransferData[1] = 6;
                us2 = 291;
                crc16 = BitConverter.GetBytes(us2);
                TransferData[2] = crc16[1];
                TransferData[3] = crc16[0];
                us1 = (ushort)((wnd.chkSaturdayUse.IsChecked.Value) ? 0x1 : 0x0);
                crc16 = BitConverter.GetBytes(us1);
                TransferData[4] = crc16[1];
                TransferData[5] = crc16[0];

                CRC16 = (UInt16)CRC.GetCRC16(TransferData, 6);
                crc16 = BitConverter.GetBytes(CRC16);
                TransferData[6] = crc16[1];
                TransferData[7] = crc16[0];
                // Only this final frame carries the extra arguments: 0x10F, which equals 271, the
                // first start-time register, and the changed_schedule message text.
                SetCommandForController(TransferData, TransferData.Length, 0x10f, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Resets the view to an empty state: borders off, power image cleared, banners hidden
        /// through ShowControl, and readings and counters blanked. Labels not listed here, such as
        /// most setup values, keep their text until the next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            SetImagePowerButton(imgPower, 0x0, 0x0);

            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curOutdoorTemper, "");
            UpdateTextBlock(curOutdoorHumi, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curExhaustHumi, "");
            UpdateTextBlock(curMixedTemper, "");
            UpdateTextBlock(curMixedHumi, "");

            // Every call passes a zero status byte, so every mask tests false and the LED goes to
            // its off state whatever mask is given.
            SetLEDForSystem(0x0, 0x01, imgOutputSupplyFan);
            SetLEDForSystem(0x0, 0x02, imgOutputReturnFan);
            SetLEDForSystem(0x0, 0x04, imgOutputSol1);
            SetLEDForSystem(0x0, 0x08, imgOutputComp1);
            SetLEDForSystem(0x0, 0x10, imgOutputSol2);
            SetLEDForSystem(0x0, 0x20, imgOutputComp2);
            SetLEDForSystem(0x0, 0x40, imgOutputSol3);
            SetLEDForSystem(0x0, 0x80, imgOutputComp3);
            SetLEDForSystem(0x0, 0x01, imgOutputSol4);
            SetLEDForSystem(0x0, 0x02, imgOutputComp4);
            SetLEDForSystem(0x0, 0x04, imgOutputHeater1);
            SetLEDForSystem(0x0, 0x08, imgOutputHeater2);
            SetLEDForSystem(0x0, 0x10, imgOutputHeater3);
            SetLEDForSystem(0x0, 0x20, imgOutputSol5);
            SetLEDForSystem(0x0, 0x40, imgOutputComp5);
            SetLEDForSystem(0x0, 0x80, imgOutputHumi1);
            SetLEDForSystem(0x0, 0x01, imgOutputHumi2);
            SetLEDForSystem(0x0, 0x02, imgOutputVariable);
            SetLEDForSystem(0x0, 0x04, imgOutputWaterSupply);

            SetLEDForWarning(0x0, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(0x0, 0x02, imgWarnReturnFan);
            SetLEDForWarning(0x0, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(0x0, 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(0x0, 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(0x0, 0x80, imgWarnAI4Sensor);
            SetLEDForWarning(0x0, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(0x0, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(0x0, 0x04, imgWarnComp1);
            SetLEDForWarning(0x0, 0x08, imgWarnComp2);
            SetLEDForWarning(0x0, 0x10, imgWarnComp3);
            SetLEDForWarning(0x0, 0x20, imgWarnComp4);
            SetLEDForWarning(0x0, 0x40, imgWarnHeater);
            SetLEDForWarning(0x0, 0x80, imgWarnHumidifier);
            SetLEDForWarning(0x0, 0x01, imgWarnWaterLeak);
            SetLEDForWarning(0x0, 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0x0, 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(0x0, 0x08, imgWarnLowTemper);
            SetLEDForWarning(0x0, 0x10, imgWarnHighTemper);
            SetLEDForWarning(0x0, 0x20, imgWarnLowHumi);
            SetLEDForWarning(0x0, 0x40, imgWarnHighHumi);
            SetLEDForWarning(0x0, 0x80, imgWarnWaterSupply);
            SetLEDForWarning(0x0, 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(0x0, 0x02, imgWarnComp5);
            SetLEDForWarning(0x0, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0x0, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0x0, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0x0, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0x0, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(0x0, 0x80, imgWarnMixedHumiSensor);
            
            // Blanks the analog values, stage counts and run-hour counters that UpdateUI fills
            // from the live block.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAI1, "");
            UpdateTextBlock(txtAI2, "");
            UpdateTextBlock(txtAI3, "");
            UpdateTextBlock(txtAI4, "");
            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");
            UpdateTextBlock(txtComp5AccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
        }

        /// <summary>
        /// Register 365 (0x16D) is the same number UpdateUI passes to CalAddress for
        /// txtSetupAO1Lower. The three following handlers use 366 to 368 in the same way.
        /// </summary>
        private void btnSetupAO1Lower_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 365, 1.0, Range2Str("0~100", "%"), 0, 100.0);
        }

        private void btnSetupAO2Lower_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 366, 1.0, Range2Str("0~100", "%"), 0, 100.0);
        }

        private void btnSetupAO3Lower_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 367, 1.0, Range2Str("0~100", "%"), 0, 100.0);
        }

        private void btnSetupAO4Lower_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 368, 1.0, Range2Str("0~100", "%"), 0, 100.0);
        }
    }
}
