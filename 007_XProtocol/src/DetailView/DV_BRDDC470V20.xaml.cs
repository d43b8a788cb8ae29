/*
 * Shows the live state of one controller and lets the user change its settings. UpdateUI takes a
 * raw status frame: it tests bit flags to drive the LEDs and pipe animations, decodes two-byte
 * words into temperatures, timers and flags for the text blocks, and passes seven readings to
 * UpdateRealtimeGraph. UpdateRealtimeGraph posts those readings to the plotter's dispatcher, where
 * UpdateRealtimeGraphCall trims and appends the seven series that Init built. Button handlers call
 * base-class setup methods with a title, the current text, a unit, a hex code, a scale and limits,
 * and some also pass current raw values from controller.recent_data. Both constructors call Init,
 * which creates the collections UpdateRealtimeGraphCall depends on, and InitializeUI blanks the
 * display again.
 */
using Common;
using System;
using System.Windows;
using Facilities;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Media;
using System.Windows.Controls;
using Microsoft.Research.DynamicDataDisplay;
using System.Windows.Input;
using System.Windows.Shapes;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_BRDDC470V20 : BaseDetailView
    {
        /// <summary>
        /// Seven line colours, one per graph series. Index i colours series i+1 in the order Init
        /// adds them, so reordering the array recolours the matching legend entries.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Each collection is one plotted series of timestamped readings. Init creates all seven
        /// and binds them to the plotter. UpdateRealtimeGraphCall appends to them and removes old
        /// points from their fronts, and it runs on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;
        /// <summary>
        /// Series four and five get points only when UpdateUI reports the matching discharge sensor
        /// setting as used, so they can hold fewer points than the other series.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7 = null;
        /// <summary>
        /// Both constructors look these styles up by key in the view's resources, and
        /// SetRectangleStyle applies them for statuses 2 and 3.
        /// </summary>
        private Style redRunMode = null;
        private Style blueRunMode = null;

        /// <summary>
        /// Has the same signature as SetRectangleStyle, so that method can post itself to the
        /// rectangle's dispatcher.
        /// </summary>
        private delegate void SetRectangleStyleDelegate(Rectangle rec, int status);
        /// <summary>
        /// Applies a run-mode look to a rectangle. Status 1 clears the local style, 2 applies the
        /// red style and 3 the blue one; any other status leaves the style unchanged. Called from a
        /// thread that does not own the rectangle, it queues itself on the rectangle's dispatcher
        /// and does the work there.
        /// </summary>
        private void SetRectangleStyle(Rectangle rec, int status)
        {
            if (rec.CheckAccess())
            {
                switch (status)
                {
                    case 1: rec.Style = null; break;
                    case 2: rec.Style = redRunMode; break;
                    case 3: rec.Style = blueRunMode; break;
                }
            }
            else
            {
                // BeginInvoke is asynchronous, so a caller that reads rec.Style right after this
                // returns still sees the old style.
                rec.Dispatcher.BeginInvoke(new SetRectangleStyleDelegate(SetRectangleStyle), new object[] { rec, status });
            }
        }

        /// <summary>
        /// The parameterless constructor never assigns controller; the power and defrost handlers
        /// check that field for null. Init runs here before the styles are loaded, and Init does
        /// not use them, so the order does not matter to it.
        /// </summary>
        public DV_BRDDC470V20()
        {
            InitializeComponent();
            Init();

            redRunMode = (Style)this.Resources["RedRunMode"];
            blueRunMode = (Style)this.Resources["BlueRunMode"];
        }

        /// <summary>
        /// Binds the view to a controller and shows its name in the header before Init builds the
        /// graph. The styles are loaded first here, but Init does not read them.
        /// </summary>
        public DV_BRDDC470V20(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            redRunMode = (Style)this.Resources["RedRunMode"];
            blueRunMode = (Style)this.Resources["BlueRunMode"];

            UpdateTextBlock(txtDetailController, controllerName);
            // The click handlers and UpdateUI's protocol-key test read this field, so it has to be
            // set before the first frame or click.
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Hides the blue pipe animation and builds the seven real-time series. Each collection is
        /// wrapped in a data source and added to the plotter with its colour, a line thickness of 2
        /// and a localized legend label.
        /// </summary>
        private void Init()
        {
            UpdateAnimation(ani, AniEntity.BluePipeVisible, false);
            rt_colors = new Color[7];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(75, 95, 95);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(0, 255, 54);
            rt_colors[5] = Color.FromRgb(255, 255, 0);
            rt_colors[6] = Color.FromRgb(0, 255, 255);


            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();

            // The order of these calls fixes which collection feeds which labelled line.
            // UpdateRealtimeGraphCall writes value1 to rtgraph_col1, value2 to rtgraph_col2 and so
            // on, so label, colour and value have to stay aligned.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("water_outlet"));    // 냉매 토출수
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("water_inlet"));    // 냉매 흡입수
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("oa_temper"));    // 외기
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("discharge1_sensor"));    // 토출1
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("tank_sensor"));    // 탱크
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("set_134_gas"));    // 냉매가스
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("set_410_gas"));    // 탱크가스
            // Moves the legend to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a live collection as a plot source. X is the item's Date converted through
        /// dateAxis, so points line up with the time axis, and Y is Rate. The collection itself is
        /// passed in, so later Add and RemoveAt calls on it change what the plot draws.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);
            return source;
        }

        /// <summary>
        /// Decodes one raw frame into the whole display. Bit flags in data[18], data[20], data[91]
        /// to data[94] and data[96] drive the LEDs and animations. Two-byte words are read with the
        /// byte at the higher index as the low byte, then scaled and formatted. At the end, seven
        /// current readings go to the graph. The highest index read is data[346], so a frame
        /// shorter than 347 bytes throws IndexOutOfRangeException after the earlier controls have
        /// already been updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves every control as it was.
            if (data == null) return;
            if (data.Length == 0) return;
            // Two-byte scratch buffer reused for every word below. Each block overwrites both
            // bytes before converting, so no value carries over from one field into the next.
            byte[] v = new byte[2];
            // The seven graph readings start at zero, and the current-value blocks below overwrite
            // them before UpdateRealtimeGraph receives them.
            double data1 = 0.0d;
            double data2 = 0.0d;
            double data3 = 0.0d;
            double data4 = 0.0d;
            double data5 = 0.0d;
            double data6 = 0.0d;
            double data7 = 0.0d;

            short short_val;
            string disp;

            // Bit 0x01 is set when the first discharge sensor setting is non-zero, and bit 0x02
            // when the second is. UpdateRealtimeGraphCall adds points to series four and five only
            // for the bits that are set.
            byte bDischargeGraphUseBit = 0;

            // Each call tests one mask against data[18]. The eight masks cover every bit of that
            // byte, one output LED per bit.
            SetLEDForSystem(data[18], 0x01, imgCyclePump);
            SetLEDForSystem(data[18], 0x02, imgHeatingSV);
            SetLEDForSystem(data[18], 0x04, imgDefrostSV);
            SetLEDForSystem(data[18], 0x08, imgPressureSV);
            SetLEDForSystem(data[18], 0x10, imgCoolingSV);
            SetLEDForSystem(data[18], 0x20, imgComp1);
            SetLEDForSystem(data[18], 0x40, imgComp2);
            SetLEDForSystem(data[18], 0x80, imgEvaporatorFan);

            // Seven bits of data[20] are used here; bit 0x80 is not tested.
            SetLEDForSystem(data[20], 0x01, imgFMagnet);
            SetLEDForSystem(data[20], 0x02, imgComp3);
            SetLEDForSystem(data[20], 0x04, imgEvaSubFan);
            SetLEDForSystem(data[20], 0x08, imgTSV1);
            SetLEDForSystem(data[20], 0x10, imgTSV2);
            SetLEDForSystem(data[20], 0x20, img134CompISV);
            SetLEDForSystem(data[20], 0x40, imgCirculationMotor);

            // The animations repeat selected LED bits. Bit 0x01 runs the pump and the pink pipe
            // together, so both stop when the bit clears.
            if ((data[18] & 0x01) > 0)
            {
                UpdateAnimation(ani, AniEntity.Pump, true);
                UpdateAnimation(ani, AniEntity.PinkPipe, true);
            }
            else
            {
                UpdateAnimation(ani, AniEntity.Pump, false);
                UpdateAnimation(ani, AniEntity.PinkPipe, false);
            }

            // Bit 0x20 starts and stops the first compressor and the high red pipe as a pair.
            if ((data[18] & 0x20) > 0)
            {
                UpdateAnimation(ani, AniEntity.Comp1, true);
                UpdateAnimation(ani, AniEntity.HiRedPipe, true);
            }
            else
            {
                UpdateAnimation(ani, AniEntity.Comp1, false);
                UpdateAnimation(ani, AniEntity.HiRedPipe, false);
            }

            if ((data[18] & 0x40) > 0) UpdateAnimation(ani, AniEntity.Comp2, true);
            else UpdateAnimation(ani, AniEntity.Comp2, false);

            if ((data[18] & 0x80) > 0) UpdateAnimation(ani, AniEntity.Fan, true);
            else UpdateAnimation(ani, AniEntity.Fan, false);

            // The low red pipe runs while either data[18] bit 0x40 or data[20] bit 0x02 is set;
            // these are the same bits that light imgComp2 and imgComp3. It stops only when both
            // bits are clear.
            if (((data[18] & 0x40) > 0) || ((data[20] & 0x02) > 0))
            {
                UpdateAnimation(ani, AniEntity.LowRedPipe, true);
            }
            else
            {
                UpdateAnimation(ani, AniEntity.LowRedPipe, false);
            }

            // data[92] carries the power state in bit 0x01 and the defrost state in bit 0x02. The
            // power and defrost click handlers pass back the cached word whose low byte is this
            // one.
            SetImagePowerButton(imgPower, data[92], 0x01);
            SetImageDefrostButton(imgDefrost, data[92], 0x02);

            // System-status LEDs from data[91]; only bits 0x08 and 0x10 are used.
            SetLEDForSystem(data[91], 0x08, imgSystemEvaporatorFan);
            SetLEDForSystem(data[91], 0x10, imgSystemMagnet);

            // Warning LEDs go through SetLEDForWarning rather than SetLEDForSystem, and data[94]
            // supplies all eight of its bits.
            SetLEDForWarning(data[94], 0x01, imgWarnCyclePump);
            SetLEDForWarning(data[94], 0x02, imgWarn134Comp);
            SetLEDForWarning(data[94], 0x04, imgWarn134LP);
            SetLEDForWarning(data[94], 0x08, imgWarn134HP);
            SetLEDForWarning(data[94], 0x10, imgWarn410Comp);
            SetLEDForWarning(data[94], 0x20, imgWarn410LP);
            SetLEDForWarning(data[94], 0x40, imgWarn410HP);
            SetLEDForWarning(data[94], 0x80, imgWarnEvaporatorFan);

            // data[93] supplies eight more warnings, and data[96] supplies the last four in bits
            // 0x01 to 0x08.
            SetLEDForWarning(data[93], 0x01, imgWarnHiTemper);
            SetLEDForWarning(data[93], 0x02, imgWarnHeatingOut);
            SetLEDForWarning(data[93], 0x04, imgWarnHeatingIn);
            SetLEDForWarning(data[93], 0x08, imgWarnOutDoorTemper);
            SetLEDForWarning(data[93], 0x10, imgWarnGas);
            SetLEDForWarning(data[93], 0x20, imgWarnDisCharge1Sensor);
            SetLEDForWarning(data[93], 0x40, imgWarnDisCharge2Sensor);
            SetLEDForWarning(data[93], 0x80, imgWarnCoolingOut);
            SetLEDForWarning(data[96], 0x01, imgWarnCoolingIn);
            SetLEDForWarning(data[96], 0x02, imgWarnLowerTemper);
            SetLEDForWarning(data[96], 0x04, imgWarnCoolingComp);
            SetLEDForWarning(data[96], 0x08, imgWarnReversePhase);

            // 화면 오른쪽의 값을 갱신한다.


            v[0] = data[40];
            v[1] = data[39];
            // BitConverter.ToInt16 reads v in host byte order. On a little-endian host v[0] is the
            // low byte, so data[39] is the high byte. For example, data[39]=0x01 and data[40]=0x2C
            // give 300, shown as 30.0℃, while data[39]=0xFF and data[40]=0x38 give -200, shown as
            // -20.0℃.
            short_val = BitConverter.ToInt16(v, 0);
            data1 = short_val * 0.1d;
            // The F1 format always prints one decimal, unlike the val.ToString() fields further
            // down.
            disp = string.Format("{0:F1}℃", data1);
            UpdateTextBlock(curOut, disp);

            v[0] = data[42];
            v[1] = data[41];
            short_val = BitConverter.ToInt16(v, 0);
            data2 = short_val * 0.1d;
            disp = string.Format("{0:F1}℃", data2);
            UpdateTextBlock(curIn, disp);

            v[0] = data[44];
            v[1] = data[43];
            short_val = BitConverter.ToInt16(v, 0);
            data3 = short_val * 0.1d;
            disp = string.Format("{0:F1}℃", data3);
            UpdateTextBlock(curOutDoorTemper, disp);

            // This word goes into data7, the seventh series, although it is decoded fourth. Its
            // graph line is the one Init labels set_410_gas.
            v[0] = data[46];
            v[1] = data[45];
            short_val = BitConverter.ToInt16(v, 0);
            data7 = short_val * 0.1d;
            disp = string.Format("{0:F1}℃", data7);
            UpdateTextBlock(cur410Gas, disp);

            // data4 and data5 are displayed whatever the sensor settings are. Only their
            // visibility and their graph points depend on the sensor settings decoded further
            // down.
            v[0] = data[48];
            v[1] = data[47];
            short_val = BitConverter.ToInt16(v, 0);
            data4 = short_val * 0.1d;
            disp = string.Format("{0:F1}℃", data4);
            UpdateTextBlock(curDisCharge1, disp);

            v[0] = data[50];
            v[1] = data[49];
            short_val = BitConverter.ToInt16(v, 0);
            data5 = short_val * 0.1d;
            disp = string.Format("{0:F1}℃", data5);
            UpdateTextBlock(curDisCharge2, disp);

            // data6 feeds the sixth series, the one labelled set_134_gas.
            v[0] = data[52];
            v[1] = data[51];
            short_val = BitConverter.ToInt16(v, 0);
            data6 = short_val * 0.1d;
            disp = string.Format("{0:F1}℃", data6);
            UpdateTextBlock(cur134Gas, disp);


            // The setting words from here on use plain ToString with no fixed decimal count. A raw
            // 250 shows as "25℃" and a raw 255 as "25.5℃", with the current culture's decimal
            // separator.
            v[0] = data[100];
            v[1] = data[99];
            short_val = BitConverter.ToInt16(v, 0);
            double val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingOutWater, disp);

            v[0] = data[102];
            v[1] = data[101];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingInWaterDev, disp);

            v[0] = data[112];
            v[1] = data[111];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupPressureSV, disp);

            v[0] = data[114];
            v[1] = data[113];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupPressureSVDev, disp);

            // Timer settings are decoded as unsigned words, range 0 to 65535. A raw 0 shows the
            // localized unused text instead of 0 followed by the unit.
            ushort short_val2 = 0; 
            v[0] = data[116];
            v[1] = data[115];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerCutReturn, disp);

            v[0] = data[118];
            v[1] = data[117];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, disp);

            v[0] = data[124];
            v[1] = data[123];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetupSVStopWait, disp);

            v[0] = data[128];
            v[1] = data[127];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetup134CompWait, disp);

            v[0] = data[130];
            v[1] = data[129];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetup410CompWait, disp);

            // This timer is shown in minutes, while the timers around it are in seconds.
            v[0] = data[132];
            v[1] = data[131];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefaultDefrostTime, disp);

            v[0] = data[134];
            v[1] = data[133];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetup134CompDefrostDelay, disp);

            // Back to signed words scaled by 0.1, so negative temperatures decode correctly.
            v[0] = data[136];
            v[1] = data[135];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetup410CompOperationTemper, disp);

            v[0] = data[138];
            v[1] = data[137];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetup134CompStopTemper, disp);

            v[0] = data[140];
            v[1] = data[139];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetup410CompStopTemper, disp);

            v[0] = data[150];
            v[1] = data[149];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompWarn, disp);

            v[0] = data[152];
            v[1] = data[151];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetupLPWarn, disp);

            v[0] = data[154];
            v[1] = data[153];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetupHPWarn, disp);

            v[0] = data[162];
            v[1] = data[161];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostWarn, disp);

            v[0] = data[164];
            v[1] = data[163];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetupEvaporatorFanWarn, disp);

            v[0] = data[168];
            v[1] = data[167];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetupHPC410Warn, disp);

            v[0] = data[182];
            v[1] = data[181];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetupUrgentStopWarn, disp);

            // For these two alarm temperatures the unused value is raw -201, which scales to
            // -20.1, just below the -20.0 lower limit of their setup buttons. Those buttons pass
            // the same -201 as their special value.
            v[0] = data[184];
            v[1] = data[183];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            if (val == -20.1d) disp = Res2Str("unused");
            else disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemperWarn, disp);

            v[0] = data[186];
            v[1] = data[185];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            if (val == -20.1d) disp = Res2Str("unused");
            else disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupLowerTemperWarn, disp);

            v[0] = data[188];
            v[1] = data[187];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupLowestLimit, disp);

            v[0] = data[190];
            v[1] = data[189];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, disp);

            v[0] = data[192];
            v[1] = data[191];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupUpperLimit, disp);

            // The two percentage settings are signed whole numbers with no scaling, so a raw -5
            // shows as "-5%".
            v[0] = data[194];
            v[1] = data[193];
            short_val = BitConverter.ToInt16(v, 0);
            disp = short_val.ToString() + "%";
            UpdateTextBlock(txtSetupA01Cal, disp);

            v[0] = data[196];
            v[1] = data[195];
            short_val = BitConverter.ToInt16(v, 0);
            disp = short_val.ToString() + "%";
            UpdateTextBlock(txtSetupA02Cal, disp);

            // First discharge sensor setting. A non-zero word marks the sensor used and sets graph
            // bit 0x01.
            v[0] = data[236];
            v[1] = data[235];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0)
            {
                disp = Res2Str("unused");
            }
            else
            {
                bDischargeGraphUseBit |= 0x01;
                disp = Res2Str("used");
            }
            UpdateTextBlock(txtSetupDisCharge1Sensor, disp);

            // The second sensor setting and the first one together decide the layout of the
            // discharge row. In this layout logic the first setting is judged by its low byte
            // data[236] alone.
            ushort short_val3= 0;
            v[0] = data[238];
            v[1] = data[237];
            short_val3 = BitConverter.ToUInt16(v, 0);
            if (short_val3 == 0)
            {
                disp = Res2Str("unused");
                // Neither sensor is in use, so the row collapses to zero pixels.
                if (data[236] == 0)
                {
                    SetRowDefinitionHeight(idfDisCharge, 0, GridUnitType.Pixel);
                }
                else
                {
                    // Only the first sensor is in use, so its value is shown alone under the
                    // discharge1 caption.
                    ShowControl(curDisChargeSlash, false);
                    UpdateTextBlock(txtDisChargeCaption, Res2Str("discharge1"));
                    ShowControl(curDisCharge1, true);
                    ShowControl(curDisCharge2, false);
                    SetRowDefinitionHeight(idfDisCharge, 45, GridUnitType.Pixel);
                }
            }
            else
            {
                // Whenever the second sensor is in use the row is 45 pixels tall. Which values and
                // which caption appear then depends only on the first sensor.
                SetRowDefinitionHeight(idfDisCharge, 45, GridUnitType.Pixel);

                bDischargeGraphUseBit |= 0x02;
                if (data[236] == 0)
                {
                    // Only the second sensor is in use, so its value is shown under the tank
                    // caption.
                    ShowControl(curDisChargeSlash, false);
                    ShowControl(curDisCharge1, false);
                    ShowControl(curDisCharge2, true);
                    UpdateTextBlock(txtDisChargeCaption, Res2Str("tank"));
                }
                else
                {
                    // Both sensors are in use, so both values are shown with the slash between
                    // them under the combined caption.
                    ShowControl(curDisChargeSlash, true);
                    ShowControl(curDisCharge1, true);
                    ShowControl(curDisCharge2, true);
                    UpdateTextBlock(txtDisChargeCaption, Res2Str("discharge1_tank"));
                }
                disp = Res2Str("used");
            }
            UpdateTextBlock(txtSetupDisCharge2Sensor, disp);

            // Calibration offsets are signed tenths, so a raw -15 shows as -1.5℃.
            v[0] = data[244];
            v[1] = data[243];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingOutWaterCal, disp);

            v[0] = data[246];
            v[1] = data[245];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingInWaterCal, disp);

            v[0] = data[248];
            v[1] = data[247];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupOutdoorTemperSensorCal, disp);

            v[0] = data[250];
            v[1] = data[249];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupGasSensorCal, disp);

            v[0] = data[252];
            v[1] = data[251];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupDisCharge1TemperCal, disp);

            v[0] = data[254];
            v[1] = data[253];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupDisCharge2TemperCal, disp);

            v[0] = data[256];
            v[1] = data[255];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetup134GasTemperCal, disp);

            // Accumulated run hours are unsigned and have no unused case, so zero shows as 0
            // followed by the hours text.
            v[0] = data[268];
            v[1] = data[267];
            short_val2 = BitConverter.ToUInt16(v, 0);
            disp = string.Format("{0}{1}", short_val2, Res2Str("hours"));
            UpdateTextBlock(txtCyclePempAccumTime, disp);

            v[0] = data[270];
            v[1] = data[269];
            short_val2 = BitConverter.ToUInt16(v, 0);
            disp = string.Format("{0}{1}", short_val2, Res2Str("hours"));
            UpdateTextBlock(txt134CompAccumTime, disp);

            v[0] = data[272];
            v[1] = data[271];
            short_val2 = BitConverter.ToUInt16(v, 0);
            disp = string.Format("{0}{1}", short_val2, Res2Str("hours"));
            UpdateTextBlock(txt410CompAccumTime, disp);

            v[0] = data[274];
            v[1] = data[273];
            short_val2 = BitConverter.ToUInt16(v, 0);
            disp = string.Format("{0}{1}", short_val2, Res2Str("hours"));
            UpdateTextBlock(txtCycleMotorAccumTime, disp);

            v[0] = data[288];
            v[1] = data[287];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupOutTemper, disp);

            v[0] = data[290];
            v[1] = data[289];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupOutTemperDev, disp);

            v[0] = data[292];
            v[1] = data[291];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupOutGasDev, disp);

            // For this timer, zero again means unused.
            v[0] = data[294];
            v[1] = data[293];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("sec"));
            UpdateTextBlock(txtSetupTemperKeep, disp);

            // This delay is shown in minutes.
            v[0] = data[298];
            v[1] = data[297];
            short_val2 = BitConverter.ToUInt16(v, 0);
            if (short_val2 == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", short_val2, Res2Str("minute"));
            UpdateTextBlock(txtSetupPressureSVCompWait, disp);

            v[0] = data[300];
            v[1] = data[299];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            // How this setting is displayed depends on the controller's protocol key. For the key
            // named here, raw 0 means always open. For any other key, raw 0 means unused and raw
            // 0x97 means always open.
            if (controller.ProtocolKey == "BRDDC470GARNOTIXV116001")
            {
                if (short_val == 0) disp = Res2Str("always_open");
                else disp = val.ToString() + "℃";
                UpdateTextBlock(txtSetupFMagnetDev, disp);
            }
            else
            {
                // 0x97 is 151, which would otherwise read as 15.1℃, just above the 15.0℃ maximum
                // of btnSetupFMagnetDev_Click. That handler's list pairs 0 and 0x97 with these
                // same two labels.
                if (short_val == 0) disp = Res2Str("unused");
                else if (short_val == 0x97) disp = Res2Str("always_open");
                else disp = val.ToString() + "℃";
                UpdateTextBlock(txtSetupFMagnetDev, disp);
            }

            v[0] = data[302];
            v[1] = data[301];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            // For this setting, zero is the unused value whatever the protocol key.
            if (short_val == 0) disp = Res2Str("unused");
            else disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupFMagnetStopDev, disp);

            v[0] = data[306];
            v[1] = data[305];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupOutTemperStopTemper, disp);

            v[0] = data[308];
            v[1] = data[307];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupTSV, disp);

            v[0] = data[310];
            v[1] = data[309];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupTSVDeviation, disp);

            v[0] = data[312];
            v[1] = data[311];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = val.ToString() + "℃";
            UpdateTextBlock(txtSetupFMagnetMinOperation, disp);

            // This setting is a single byte, not a word. data[330] is the low byte of its pair; 0
            // shows as unused, and any other value as a count of minutes.
            if (data[330] == 0) disp = Res2Str("unused");
            else disp = string.Format("{0}{1}", data[330], Res2Str("minute"));
            UpdateTextBlock(txtSetupRerunDelay, disp);

            v[0] = data[332];
            v[1] = data[331];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            // These values and the circulation motor temperatures use F1 formatting, so 25.0℃
            // keeps its decimal.
            disp = string.Format("{0:F1}℃", val);
            UpdateTextBlock(txtSetup134CompISVTemper, disp);

            v[0] = data[334];
            v[1] = data[333];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = string.Format("{0:F1}℃", val);
            UpdateTextBlock(txtSetup134CompISVTemperDeviation, disp);

            // Mode byte: 0 and 1 map to localized texts, and any other value prints the literal
            // "unknown", which is not localized.
            if (data[336] == 0) UpdateTextBlock(txtSetupCirculationMotorMode, Res2Str("temper"));
            else if (data[336] == 1) UpdateTextBlock(txtSetupCirculationMotorMode, Res2Str("always"));
            else UpdateTextBlock(txtSetupCirculationMotorMode, "unknown");

            v[0] = data[338];
            v[1] = data[337];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = string.Format("{0:F1}℃", val);
            UpdateTextBlock(txtSetupCirculationMotorTemper, disp);

            v[0] = data[340];
            v[1] = data[339];
            short_val = BitConverter.ToInt16(v, 0);
            val = short_val * 0.1d;
            disp = string.Format("{0:F1}℃", val);
            UpdateTextBlock(txtSetupCirculationMotorTemperDeviation, disp);

            // Run time is one byte in minutes, 0 to 255, with no unused case.
            disp = string.Format("{0}{1}", data[342], Res2Str("minute"));
            UpdateTextBlock(txtSetupCirculationMotorRunTime, disp);

            // Signed, unscaled seconds with no unused case, so a raw 0 prints as 0 seconds.
            v[0] = data[344];
            v[1] = data[343];
            short_val = BitConverter.ToInt16(v, 0);
            disp = string.Format("{0}{1}", short_val, Res2Str("sec"));
            UpdateTextBlock(txtSetupCirculationMotorStopTime, disp);

            v[0] = data[346];
            v[1] = data[345];
            short_val = BitConverter.ToInt16(v, 0);
            disp = string.Format("{0}{1}", short_val, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostingNDelay, disp);

            // Reached on every frame that gets this far. The graph therefore follows the frame
            // rate, limited only by the timestamp check in UpdateRealtimeGraphCall.
            UpdateRealtimeGraph(data1, data2, data3, data4, data5, data6, data7, bDischargeGraphUseBit);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, byte bDischargeGraphUseBit);
        /// <summary>
        /// Hands the readings to the plotter's dispatcher with BeginInvoke and returns at once.
        /// UpdateUI never waits for the graph, and this method can be called from any thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, byte bDischargeGraphUseBit)
        {
            // The arguments are boxed into an object array. Their order and types have to match
            // the delegate's parameters, or the call fails when the dispatcher runs it.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5, value6, value7, bDischargeGraphUseBit });
        }


        /// <summary>
        /// Runs on the plotter's thread. It first drops points from the front of every series while
        /// the oldest point of the first series is older than RealtimeGraphWidth minutes, then
        /// appends the new readings with one shared timestamp. For example, with a width of 10, a
        /// first point 601 seconds old is removed and one 600 seconds old stays.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, byte bDischargeGraphUseBit)
        {
            // One timestamp for all seven new points, so their X values match.
            DateTime date = DateTime.Now;
            RealtimeGraphItem item;
            try
            {
                // Age is judged from rtgraph_col1 alone. Each pass removes the first item of every
                // non-empty series, and the loop ends when the first series is empty or its oldest
                // point is recent enough.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        // RealtimeGraphWidth is multiplied by 60 and compared with seconds, so it
                        // is read as minutes. The comparison is strict, so a point exactly at the
                        // limit stays.
                        if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        {
                            if ((rtgraph_col1 != null) && (rtgraph_col1.Count > 0)) rtgraph_col1.RemoveAt(0);
                            if ((rtgraph_col2 != null) && (rtgraph_col2.Count > 0)) rtgraph_col2.RemoveAt(0);
                            if ((rtgraph_col3 != null) && (rtgraph_col3.Count > 0)) rtgraph_col3.RemoveAt(0);
                            if ((rtgraph_col4 != null) && (rtgraph_col4.Count > 0)) rtgraph_col4.RemoveAt(0);
                            if ((rtgraph_col5 != null) && (rtgraph_col5.Count > 0)) rtgraph_col5.RemoveAt(0);
                            if ((rtgraph_col6 != null) && (rtgraph_col6.Count > 0)) rtgraph_col6.RemoveAt(0);
                            if ((rtgraph_col7 != null) && (rtgraph_col7.Count > 0)) rtgraph_col7.RemoveAt(0);
                        }
                        else break;
                    }
                    else break;
                }

                // If the clock has not moved past the last point, or has gone back, the new
                // readings are dropped so that the first series stays strictly increasing in time.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date <= item.Date) return;
                }

                // Series one, two, three, six and seven get a point on every accepted call.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = date, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = date, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = date, Rate = value3 });
                // The discharge series get a point only when UpdateUI found the matching sensor
                // setting in use.
                if ((bDischargeGraphUseBit & 0x01) > 0) rtgraph_col4.Add(new RealtimeGraphItem() { Date = date, Rate = value4 });
                if ((bDischargeGraphUseBit & 0x02) > 0) rtgraph_col5.Add(new RealtimeGraphItem() { Date = date, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = date, Rate = value6 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = date, Rate = value7 });
            }
            catch (Exception caught)
            {
                // Any exception here is logged with its stack trace and swallowed, so a failed
                // update loses only that frame's points.
                Util.Logging.PrintLog("DV_BRDDC470V20::UpdateRealtimeGraphCall() : " + caught.Message + "\n" + caught.StackTrace);
            }
        }

        /// <summary>
        /// Each setup handler builds a localized range text and passes the setting's title, its
        /// current display text, its unit, a hex code, a scale, the range text and the numeric
        /// limits to a base-class setup method. Scale 10 pairs with the 0.1 factor UpdateUI applies
        /// to the same setting, and scale 1 with values shown unscaled.
        /// </summary>
        private void btnSetupHeatingOutWater_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0~90.0℃", Res2Str("range"));
            // This is the setting UpdateUI shows from data[99] and data[100].
            SetupControllerValue(Res2Str("boiled_water_outlet"), txtSetupHeatingOutWater.Text, "℃", 0x0f8, 10, strRng, 0, 90);
        }

        /// <summary>
        /// Edits the value UpdateUI shows from data[101] and data[102], limited to 0 through 30.
        /// </summary>
        private void btnSetupHeatingInWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0~30.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("boiled_water_inlet_dev"), txtSetupHeatingInWaterDev.Text, "℃", 0x0f9, 10, strRng, 0, 30);
        }

        /// <summary>
        /// The lower limit is negative here, in line with the signed decoding of data[111] and
        /// data[112].
        /// </summary>
        private void btnSetupPressureSV_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~50.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("pressure_sv"), txtSetupPressureSV.Text, "℃", 0xfe, 10, strRng, -20, 50);
        }

        private void btnSetupPressureSVDev_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0~15.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("pressure_sv_dev"), txtSetupPressureSVDev.Text, "℃", 0xff, 10, strRng, 0, 15);
        }

        /// <summary>
        /// The SingleMatchedValue form adds one special raw value with its own label, here 0 as
        /// unused, and whether the controller's cached value equals it now. In each handler here
        /// that reads recent_data, the index n is the hex code minus 0xC8, and UpdateUI shows that
        /// entry from data[2n+3] and data[2n+4]. For example, 0x100 gives recent_data[56] and
        /// data[115] and data[116].
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 0x100, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        /// <summary>
        /// 0x101 pairs with recent_data[57], which UpdateUI shows from data[117] and data[118].
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 0x101, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        /// <summary>
        /// 0x104 pairs with recent_data[60] and with data[123] and data[124].
        /// </summary>
        private void btnSVStopWait_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("sv_stop_delay"), txtSetupSVStopWait.Text, Res2Str("sec"), 0x104, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        /// <summary>
        /// 0x106 pairs with recent_data[62] and with data[127] and data[128].
        /// </summary>
        private void btn134CompWait_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("set_134_comp_run_delay"), txtSetup134CompWait.Text, Res2Str("sec"), 0x106, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        /// <summary>
        /// 0x107 pairs with recent_data[63] and with data[129] and data[130].
        /// </summary>
        private void btn410CompWait_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("set_410_comp_run_delay"), txtSetup410CompWait.Text, Res2Str("sec"), 0x107, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        /// <summary>
        /// A minutes setting. 0x15b pairs with recent_data[147] and with data[297] and data[298].
        /// </summary>
        private void btnPressureSVCompWait_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pressure_sv_run_delay"), txtSetupPressureSVCompWait.Text, Res2Str("minute"), 0x15b, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[147] == 0);
        }

        /// <summary>
        /// 0x111 pairs with recent_data[73] and with data[149] and data[150]; the two alarm
        /// handlers below follow with 0x112 and 0x113.
        /// </summary>
        private void btnSetupCompWarn_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupCompWarn.Text, Res2Str("sec"), 0x111, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[73] == 0);
        }

        private void btnSetupLPWarn_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLPWarn.Text, Res2Str("sec"), 0x112, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[74] == 0);
        }

        private void btnSetupHPWarn_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupHPWarn.Text, Res2Str("sec"), 0x113, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[75] == 0);
        }

        /// <summary>
        /// 0x117 pairs with recent_data[79] and with data[161] and data[162].
        /// </summary>
        private void btnSetupDefrostWarn_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time"), txtSetupDefrostWarn.Text, Res2Str("sec"), 0x117, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[79] == 0);
        }

        /// <summary>
        /// 0x118 pairs with recent_data[80] and with data[163] and data[164].
        /// </summary>
        private void btnSetupEvaporatorFanWarn_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("evaporator_fan_alarm"), txtSetupEvaporatorFanWarn.Text, Res2Str("sec"), 0x118, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        /// <summary>
        /// 0x121 pairs with recent_data[89] and with data[181] and data[182].
        /// </summary>
        private void btnSetupUrgentStopWarn_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("emergency_stop_sensing"), txtSetupUrgentStopWarn.Text, Res2Str("sec"), 0x121, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[89] == 0);
        }

        /// <summary>
        /// The special value is -201 rather than 0; it is the raw form of the -20.1 that UpdateUI
        /// shows as unused. With scale 10, the user range is -20.0 to 95.0.
        /// </summary>
        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~95.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarn.Text, "℃", 0x122, 10, strRng, -20, 95, true, -201, Res2Str("unused"), controller.recent_data[90] == -201);
        }

        /// <summary>
        /// Same scheme with 0x123, recent_data[91], and data[185] and data[186].
        /// </summary>
        private void btnSetupLowerTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~95.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowerTemperWarn.Text, "℃", 0x123, 10, strRng, -20, 95, true, -201, Res2Str("unused"), controller.recent_data[91] == -201);
        }

        /// <summary>
        /// ParameterSetupControllerValue takes the same arguments as SetupControllerValue, with no
        /// special raw value. This handler edits the word shown from data[287] and data[288].
        /// </summary>
        private void btnSetupOutTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0~90.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("setting_oa_temper"), txtSetupOutTemper.Text, "℃", 0x156, 10, strRng, 0, 90);
        }

        /// <summary>
        /// The upper limit is 9.9, the same as in the range text.
        /// </summary>
        private void btnSetupOutTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("setting_oa_temper_dev"), txtSetupOutTemperDev.Text, "℃", 0x157, 10, strRng, 0, 9.9);
        }

        private void btnSetupOutGasDev_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0~15.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("oa_gas_dev"), txtSetupOutGasDev.Text, "℃", 0x158, 10, strRng, 0, 15);
        }

        /// <summary>
        /// 0x159 pairs with recent_data[145] and with data[293] and data[294].
        /// </summary>
        private void btnSetupTemperKeep_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("temper_maintain_time"), txtSetupTemperKeep.Text, Res2Str("sec"), 0x159, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[145] == 0);
        }

        /// <summary>
        /// Two special values, 0 and 0x97, are offered through a list. The current raw value
        /// recent_data[148] is passed whole so it can be matched against that list. The list
        /// matches the labels UpdateUI uses for any key other than the one it tests.
        /// </summary>
        private void btnSetupFMagnetDev_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0.1~15.0℃", Res2Str("range"));


            ListValueItems listValueItems = new ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(0x97, Res2Str("always_open"));

            SetupControllerValue_MultiMatchedValue(Res2Str("f_sv_dev"), txtSetupFMagnetDev.Text, "℃", 0x15c, 10, strRng, 0.1, 15, true, listValueItems, controller.recent_data[148]);
        }

        /// <summary>
        /// Only 0 is special here, as in UpdateUI's display of data[301] and data[302].
        /// </summary>
        private void btnSetupFMagnetStopDev_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0.1~15.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("f_sv_stop_dev"), txtSetupFMagnetStopDev.Text, "℃", 0x15d, 10, strRng, 0.1, 15, true, 0, Res2Str("unused"), controller.recent_data[149] == 0);
        }

        /// <summary>
        /// Signed limits from -15 to 15. UpdateUI reads this setting from data[305] and data[306].
        /// </summary>
        private void btnSetupOutTemperStopTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -15.0~15.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("oa_stop_temper"), txtSetupOutTemperStopTemper.Text, "℃", 0x15f, 10, strRng, -15, 15);
        }
        /// <summary>
        /// On/off settings use a list of raw values with labels instead of a numeric range. The
        /// current raw value is recent_data[116], the word UpdateUI reads from data[235] and
        /// data[236].
        /// </summary>
        private void btnSetupDisCharge1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("discharge1_sensor"), controller.recent_data[116], 0x13c, true, listValueItems);
        }

        /// <summary>
        /// recent_data[117] is the word from data[237] and data[238], the second sensor setting
        /// that also drives the discharge row layout.
        /// </summary>
        private void btnSetupDisCharge2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("discharge1_tank_sensor"), controller.recent_data[117], 0x13d, true, listValueItems);
        }

        /// <summary>
        /// The calibration handlers use codes 0x140 through 0x146 and all share the -20.0 to 20.0
        /// range.
        /// </summary>
        private void btnSetupHeatingOutWaterCal_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("boiled_water_outlet_cal"), txtSetupHeatingOutWaterCal.Text, "℃", 0x140, 10, strRng, -20, 20);
        }

        private void btnSetupHeatingInWaterCal_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("boiled_water_inlet_cal"), txtSetupHeatingInWaterCal.Text, "℃", 0x141, 10, strRng, -20, 20);
        }

        private void btnSetupOutdoorTemperSensorCal_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTemperSensorCal.Text, "℃", 0x142, 10, strRng, -20, 20);
        }

        private void btnSetupGasSensorCal_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("gas_temper_cal"), txtSetupGasSensorCal.Text, "℃", 0x143, 10, strRng, -20, 20);
        }

        private void btnSetupDisCharge1TemperCal_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("discharge1_temper_cal"), txtSetupDisCharge1TemperCal.Text, "℃", 0x144, 10, strRng, -20, 20);
        }
        private void btnSetupDisCharge2TemperCal_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("tank_temper_cal"), txtSetupDisCharge2TemperCal.Text, "℃", 0x145, 10, strRng, -20, 20);
        }
        /// <summary>
        /// The three limit settings share the -20.0 to 90.0 range and use codes 0x124 to 0x126.
        /// UpdateUI reads them from data[187] through data[192].
        /// </summary>
        private void btnSetupLowestLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~90.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("min_100p"), txtSetupLowestLimit.Text, "℃", 0x124, 10, strRng, -20, 90);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~90.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_temp_50p"), txtSetupTemper.Text, "℃", 0x125, 10, strRng, -20, 90);
        }

        private void btnSetupUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~90.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("upper_limit_0p"), txtSetupUpperLimit.Text, "℃", 0x126, 10, strRng, -20, 90);
        }

        /// <summary>
        /// Scale 1 with a percent unit, so the value goes through as a whole number, matching
        /// UpdateUI's unscaled display.
        /// </summary>
        private void btnSetupA01Cal_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupA01Cal.Text, "%", 0x127, 1, strRng, -50, 50);
        }

        private void btnSetupA02Cal_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupA02Cal.Text, "%", 0x128, 1, strRng, -50, 50);
        }

        /// <summary>
        /// 0x160 pairs with recent_data[152], which UpdateUI shows from data[307] and data[308].
        /// </summary>
        private void btnSetupTSV_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~15.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("t_sv"), txtSetupTSV.Text, "℃", 0x160, 10, strRng, -20, 15);
        }

        private void btnSetupTSVDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("t_sv_dev"), txtSetupTSVDeviation.Text, "℃", 0x161, 10, strRng, 0, 5);
        }

        /// <summary>
        /// Edits the setting UpdateUI reads as the single byte data[330]. 0x16b pairs with
        /// recent_data[163].
        /// </summary>
        private void btnSetupRerunDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("restarting_delay"), txtSetupRerunDelay.Text, Res2Str("minute"), 0x16b, 1, strRng, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[163] == 0);
        }

        /// <summary>
        /// 0x16c pairs with recent_data[164], which UpdateUI formats with F1 from data[331] and
        /// data[332].
        /// </summary>
        private void btnSetup134CompISVTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0.0~150.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_134_comp_isv_temper"), txtSetup134CompISVTemper.Text, "℃", 0x16c, 10, strRng, 0, 150);
        }

        private void btnSetup134CompISVTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_134_comp_isv_temper_dev"), txtSetup134CompISVTemperDeviation.Text, "℃", 0x16d, 10, strRng, 0, 20);
        }

        private void btnSetupCirculationMotorTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 30.0~70.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_circul_motor_temper"), txtSetupCirculationMotorTemper.Text, "℃", 0x16f, 10, strRng, 30, 70);
        }

        private void btnSetupCirculationMotorTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0.0~30.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_circul_motor_temper_dev"), txtSetupCirculationMotorTemperDeviation.Text, "℃", 0x170, 10, strRng, 0, 30);
        }

        /// <summary>
        /// Minutes, 1 to 5, scale 1. UpdateUI shows this setting from the single byte data[342].
        /// </summary>
        private void btnSetupCirculationMotorRunTime_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~5{1}", Res2Str("range"), Res2Str("minute"));
            ParameterSetupControllerValue(Res2Str("circulation_motor_run_time"), txtSetupCirculationMotorRunTime.Text, Res2Str("minute"), 0x171, 1, strRng, 1, 5);
        }

        /// <summary>
        /// The only seconds setting in this view with an upper limit above 250.
        /// </summary>
        private void btnSetupCirculationMotorStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~300{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("circulation_motor_stop_time"), txtSetupCirculationMotorStopTime.Text, Res2Str("sec"), 0x172, 1, strRng, 1, 300);
        }

        /// <summary>
        /// recent_data[166] is the word whose low byte data[336] UpdateUI maps to the two mode
        /// labels.
        /// </summary>
        private void btnSetupCirculationMotorMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValueItems = new ListValueItems();
            listValueItems.Add(0, Res2Str("temper"));
            listValueItems.Add(1, Res2Str("always"));
            SetupControllerListValue(Res2Str("circulation_motor_mode"), controller.recent_data[166], 0x16e, true, listValueItems);
        }

        /// <summary>
        /// No special value here. 0x173 pairs with recent_data[171] and with data[345] and
        /// data[346].
        /// </summary>
        private void btnSetupDefrostingNDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("delay_after_defrost"), txtSetupDefrostingNDelay.Text, Res2Str("sec"), 0x173, 1, strRng, 1, 250);
        }

        private void btnSetupFMagnetMinOperation_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("f_sv_min_run"), txtSetupFMagnetMinOperation.Text, "℃", 0x162, 10, strRng, 0.1, 5);
        }

        /// <summary>
        /// A shorter range, 1 to 30 seconds. 0x109 pairs with recent_data[65] and with data[133]
        /// and data[134].
        /// </summary>
        private void btnSetup134CompDefrostDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~30{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("set_134_comp_defrost_delay"), txtSetup134CompDefrostDelay.Text, Res2Str("sec"), 0x109, 1, strRng, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        /// <summary>
        /// Minutes, 1 to 25. 0x108 pairs with recent_data[64] and with data[131] and data[132].
        /// </summary>
        private void btnSetupDefaultDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~25{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("default_defrost_time"), txtSetupDefaultDefrostTime.Text, Res2Str("minute"), 0x108, 1, strRng, 1, 25, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnSetup134CompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_134_comp_stop_temper"), txtSetup134CompStopTemper.Text, "℃", 0x10b, 10, strRng, 0.1, 30);
        }

        private void btnSetup410CompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_410_comp_stop_temper"), txtSetup410CompStopTemper.Text, "℃", 0x10c, 10, strRng, 0.1, 30);
        }

        /// <summary>
        /// 0x10a pairs with recent_data[66] and with data[135] and data[136].
        /// </summary>
        private void btnSetup410CompOperationTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 0.1~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_410_comp_start_temper"), txtSetup410CompOperationTemper.Text, "℃", 0x10a, 10, strRng, 0.1, 100);
        }

        private void btnSetup134GasTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_134_gas_temper_cal"), txtSetup134GasTemperCal.Text, "℃", 0x146, 10, strRng, -20, 20);
        }

        /// <summary>
        /// 0x11a pairs with recent_data[82], which UpdateUI shows from data[167] and data[168].
        /// </summary>
        private void btnSetupHPC410Warn_Click(object sender, RoutedEventArgs e)
        {
            string strRng = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("hpc_410_sensing_time"), txtSetupHPC410Warn.Text, Res2Str("sec"), 0x11a, 1, strRng, 1, 50, true, 0, Res2Str("unused"), controller.recent_data[82] == 0);
        }

        /// <summary>
        /// Power and defrost share code 0xF4 and the word recent_data[44], whose low byte is
        /// data[92]. The last argument selects the bit: 1 for power and 2 for defrost, the same
        /// masks UpdateUI uses to draw the two buttons.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no cached word to work from, so the user sees an error
            // box and no setup call is made.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The cast reinterprets the cached value as an unsigned 16-bit word before it is
            // passed on.
            SetupChangePowerValue(0xF4, (ushort)(controller.recent_data[44]), 1);
        }

        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Uses the same word as the power button; only the last argument differs.
            SetupChangeDefrostValue(0xF4, (ushort)controller.recent_data[44], 2);
        }

        #region UPDATE_BY_INTERNAL_CALL
        /// <summary>
        /// Returns the view to a blank state. It stops the animations, hides the blue pipe, resets
        /// the power and defrost buttons, empties the text blocks and passes zero value and mask
        /// for each LED listed. The next frame through UpdateUI fills them again. The graph series
        /// are not cleared here, so earlier points stay until they age out.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops every animation at once, then hides the blue pipe again as Init does.
            RunAnimation(ani, false);
            UpdateAnimation(ani, AniEntity.BluePipeVisible, false);

            // Passes zero value and mask for both buttons, where UpdateUI passes data[92] with
            // masks 0x01 and 0x02.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgDefrost, 0, 0);


            // Empty strings blank the setting texts until the next frame.
            UpdateTextBlock(txtSetupHeatingOutWater, "");
            UpdateTextBlock(txtSetupHeatingInWaterDev, "");
            UpdateTextBlock(txtSetupPressureSV, "");
            UpdateTextBlock(txtSetupPressureSVDev, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetup134CompISVTemper, "");
            UpdateTextBlock(txtSetup134CompISVTemperDeviation, "");
            UpdateTextBlock(txtSetupCirculationMotorTemper, "");
            UpdateTextBlock(txtSetupCirculationMotorTemperDeviation, "");
            UpdateTextBlock(txtSetupCirculationMotorRunTime, "");
            UpdateTextBlock(txtSetupCirculationMotorStopTime, "");
            UpdateTextBlock(txtSetupCirculationMotorMode, "");
            UpdateTextBlock(txtSetupSVStopWait, "");
            UpdateTextBlock(txtSetup134CompWait, "");
            UpdateTextBlock(txtSetup410CompWait, "");
            UpdateTextBlock(txtSetup134CompDefrostDelay, "");
            UpdateTextBlock(txtSetupPressureSVCompWait, "");
            UpdateTextBlock(txtSetupRerunDelay, "");
            UpdateTextBlock(txtSetupDefaultDefrostTime, "");
            UpdateTextBlock(txtSetupCompWarn, "");
            UpdateTextBlock(txtSetupLPWarn, "");
            UpdateTextBlock(txtSetupHPWarn, "");
            UpdateTextBlock(txtSetupDefrostWarn, "");
            UpdateTextBlock(txtSetupEvaporatorFanWarn, "");
            UpdateTextBlock(txtSetupUrgentStopWarn, "");
            UpdateTextBlock(txtSetupHiTemperWarn, "");
            UpdateTextBlock(txtSetupLowerTemperWarn, "");
            UpdateTextBlock(txtSetupOutTemper, "");
            UpdateTextBlock(txtSetupOutTemperDev, "");
            UpdateTextBlock(txtSetupOutGasDev, "");
            UpdateTextBlock(txtSetup134CompStopTemper, "");
            UpdateTextBlock(txtSetup410CompOperationTemper, "");
            UpdateTextBlock(txtSetup410CompStopTemper, "");
            UpdateTextBlock(txtSetupTemperKeep, "");
            UpdateTextBlock(txtSetupFMagnetDev, "");
            UpdateTextBlock(txtSetupFMagnetStopDev, "");
            UpdateTextBlock(txtSetupOutTemperStopTemper, "");
            UpdateTextBlock(txtSetupDisCharge1Sensor, "");
            UpdateTextBlock(txtSetupDisCharge2Sensor, "");
            UpdateTextBlock(txtSetupHeatingOutWaterCal, "");
            UpdateTextBlock(txtSetupHeatingInWaterCal, "");
            UpdateTextBlock(txtSetupOutdoorTemperSensorCal, "");
            UpdateTextBlock(txtSetupGasSensorCal, "");
            UpdateTextBlock(txtSetupDisCharge1TemperCal, "");
            UpdateTextBlock(txtSetupDisCharge2TemperCal, "");
            UpdateTextBlock(txtSetup134GasTemperCal, "");
            UpdateTextBlock(txtSetupLowestLimit, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupUpperLimit, "");
            UpdateTextBlock(txtSetupA01Cal, "");
            UpdateTextBlock(txtSetupA02Cal, "");
            UpdateTextBlock(txtSetupDefrostingNDelay, "");

            // The current readings are blanked as well, so stale temperatures do not stay on
            // screen.
            UpdateTextBlock(curOut, "");
            UpdateTextBlock(curIn, "");
            UpdateTextBlock(curOutDoorTemper, "");
            UpdateTextBlock(cur134Gas, "");
            UpdateTextBlock(cur410Gas, "");
            UpdateTextBlock(curDisCharge1, "");
            UpdateTextBlock(curDisCharge2, "");
            UpdateTextBlock(txtSetupTSV, "");
            UpdateTextBlock(txtSetupTSVDeviation, "");
            UpdateTextBlock(txtSetupFMagnetMinOperation, "");
            UpdateTextBlock(txtSetupHPC410Warn, "");
            UpdateTextBlock(txtCycleMotorAccumTime, "");

            // Output LEDs from data[18] and data[20] receive zero value and mask.
            SetLEDForSystem(0, 0, imgCyclePump);
            SetLEDForSystem(0, 0, imgHeatingSV);
            SetLEDForSystem(0, 0, imgDefrostSV);
            SetLEDForSystem(0, 0, imgPressureSV);
            SetLEDForSystem(0, 0, imgCoolingSV);
            SetLEDForSystem(0, 0, imgComp1);
            SetLEDForSystem(0, 0, imgComp2);
            SetLEDForSystem(0, 0, imgEvaporatorFan);

            SetLEDForSystem(0, 0, imgFMagnet);
            SetLEDForSystem(0, 0, imgComp3);
            SetLEDForSystem(0, 0, imgEvaSubFan);
            SetLEDForSystem(0, 0, imgTSV1);
            SetLEDForSystem(0, 0, imgTSV2);

            // Warning LEDs are reset through SetLEDForSystem with the same zero arguments as the
            // output LEDs.
            SetLEDForSystem(0, 0, imgWarnCyclePump);
            SetLEDForSystem(0, 0, imgWarn134Comp);
            SetLEDForSystem(0, 0, imgWarn134LP);
            SetLEDForSystem(0, 0, imgWarn134HP);
            SetLEDForSystem(0, 0, imgWarn410Comp);
            SetLEDForSystem(0, 0, imgWarn410LP);
            SetLEDForSystem(0, 0, imgWarn410HP);
            SetLEDForSystem(0, 0, imgWarnEvaporatorFan);

            SetLEDForSystem(0, 0, imgWarnHiTemper);
            SetLEDForSystem(0, 0, imgWarnHeatingOut);
            SetLEDForSystem(0, 0, imgWarnHeatingIn);
            SetLEDForSystem(0, 0, imgWarnOutDoorTemper);
            SetLEDForSystem(0, 0, imgWarnGas);
            SetLEDForSystem(0, 0, imgWarnDisCharge1Sensor);
            SetLEDForSystem(0, 0, imgWarnDisCharge2Sensor);
            SetLEDForSystem(0, 0, imgWarnCoolingOut);
            SetLEDForSystem(0, 0, imgWarnCoolingIn);
            SetLEDForSystem(0, 0, imgWarnLowerTemper);
            SetLEDForSystem(0, 0, imgWarnCoolingComp);
            SetLEDForSystem(0, 0, imgWarnReversePhase);

            SetLEDForSystem(0, 0, imgSystemEvaporatorFan);
            SetLEDForSystem(0, 0, imgSystemMagnet);

            // The accumulated-hours texts are cleared last.
            UpdateTextBlock(txtCyclePempAccumTime, "");
            UpdateTextBlock(txt134CompAccumTime, "");
            UpdateTextBlock(txt410CompAccumTime, "");
        }
        #endregion
    }
}
